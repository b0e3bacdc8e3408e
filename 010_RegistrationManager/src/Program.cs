/*
 * Command-line helper that picks an action from its first argument. It can register or unregister
 * a .NET assembly for COM, kill processes by name or by a loaded module file, or write and delete
 * a per-user add-in registry key. Every invocation, every failure caught in Main and any unhandled
 * exception are appended to a text log in a folder under the user's Documents. The static
 * constructor hooks the unhandled-exception handler and creates the shared RegistrationServices
 * instance before Main runs. The logging helpers swallow their own errors, so a failure to log
 * never replaces the exception being logged.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace RegistrationManager
{
    internal abstract class Program
    {
        /// <summary>
        /// Shared by Register and Unregister; it is created once, in the static constructor.
        /// </summary>
        private static readonly RegistrationServices RegistrationServices;

        /// <summary>
        /// Every logging method calls this on each write, so the folder is recreated if it was
        /// deleted in between; CreateDirectory does nothing when the folder already exists.
        /// </summary>
        static string getLogFilePath() {
            // Get the path to My Documents
            string ptMydocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // create a folder under
            string foldername = Path.Combine(ptMydocs, "Sytador");

            // Be shure the dir exists
            Directory.CreateDirectory(foldername);

            // Combine the dir path with the file - name
            string filename = Path.Combine(foldername, "sytador-registration-manager-log.txt");

            return filename;
        }

        static Program()
        {
            // Hooked before RegistrationServices is created, so an exception thrown anywhere
            // outside Main's catch still reaches the log.
            AppDomain.CurrentDomain.UnhandledException += UnhandledException;
            RegistrationServices = new RegistrationServices();
        }

        static void handleException(Exception e) {
            try
            {
                string filename = getLogFilePath();

                // The true argument opens the file in append mode, so entries accumulate across
                // runs; the using block closes the file so the next helper can reopen it.
                using (var logfile = new StreamWriter(filename, true))
                {
                    logfile.Write(DateTime.Now.ToString() + ": ");
                    logfile.WriteLine("  exc = " + e.GetType().ToString());
                    logfile.WriteLine("  exc message = " + e.Message);
                    logfile.WriteLine("  exc stracktrace = " + e.StackTrace);
                    logfile.WriteLine();
                }
            }
            catch
            {
                // suppress further errors
            }
        }

        static void writeToLog(string s) {
            try
            {
                string filename = getLogFilePath();

                using (var logfile = new StreamWriter(filename, true))
                {
                    logfile.Write(DateTime.Now.ToString() + " : ");
                    logfile.WriteLine(s);
                    logfile.WriteLine();
                }
            }
            catch
            {
                // suppress further errors
            }
        }
        
        static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                string filename = getLogFilePath();

                using (var logfile = new StreamWriter(filename, true))
                {
                    // Unlike handleException, this also records the user name and process bitness,
                    // and it writes the exception object's text, which includes its stack trace.
                    logfile.WriteLine("User:{0}, Is64BitProcess: {1}, Time: {2}, Exception: {3}", Environment.UserName, Environment.Is64BitProcess, DateTime.Now, e.ExceptionObject);
                    logfile.WriteLine();
                }
            }
            catch
            {
                // suppress further errors
            }
        }

        static void Main(string[] args) {
            try
            {
                string s = "";
                if (args.Length > 0)
                {
                    // Joins all arguments with semicolons for the log, e.g. {"/reg", "a.dll"}
                    // gives "/reg;a.dll"; Aggregate throws on an empty array, hence the length
                    // check.
                    s = args.Aggregate((a, b) => a + ";" + b);
                }

                writeToLog("invoked registrationmanager with: " + s);

                string verb = args.Length > 0 ? args[0] : "";
                // Matching ignores case under the invariant culture, so /REG behaves like /reg.
                // Every verb except /unregoutlook reads args[1]; if that argument is absent, the
                // IndexOutOfRangeException is caught below and logged.
                switch (verb.ToLower(CultureInfo.InvariantCulture))
                {
                    case "/reg":
                        string s0 = args[1];
                        Register(s0);
                        return;
                    case "/unreg":
                        string s1 = args[1];
                        Unregister(s1);
                        return;
                    case "/kill":
                        string processOrAssembly = args[1];
                        KillProcess(processOrAssembly);
                        return;
                    case "/unlock":
                        string fileName = args[1];
                        Unlock(fileName);
                        return;
                    case "/regoutlook":
                        string installFolder = args[1];
                        registerOutlookAddin(installFolder);
                        return;
                    case "/unregoutlook":
                        unregisterOutlookAddin();
                        return;

                }

                // Reached with no arguments or an unknown verb; the usage line shows the
                // executable's file name.
                string s2 = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
                Console.WriteLine("Usage: {0} [/reg | /unreg | /kill | /unlock ] FileName", s2);
            }
            catch (Exception e) {
                handleException(e);
            }
        }

        private static void registerOutlookAddin(string installFolder)
        {
            // Deleting the key first means values left by an earlier registration do not survive
            // alongside the new ones.
            unregisterOutlookAddin();
            string s = installFolder.Replace(@"\", "/");
            string path = "file:///" + s + "outlook/Sytador.OutlookAddin.vsto|vstolocal";

            writeToLog("registerOutlookAddin: path in weird format: " + path);

            using (var _rk = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\Outlook\Addins\Sytador"))
            {
                _rk.SetValue("Description", Resource1.tagEmailsWithSytador, RegistryValueKind.String);
                _rk.SetValue("FriendlyName", Resource1.sytador, RegistryValueKind.String);
                _rk.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                _rk.SetValue("Manifest", path, RegistryValueKind.String);
            }

            writeToLog("registerOutlookAddin: registry keys created. ");

        }
        private static void unregisterOutlookAddin()
        {
            // The false argument makes the delete do nothing when the key is absent, so this can
            // run before any registration without throwing.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Office\Outlook\Addins\Sytador", false);
            writeToLog("registerOutlookAddin: registry keys deleted. ");
        }

        private static void Register(string filename) {
            var file = Assembly.LoadFrom(filename);
            // SetCodeBase records the assembly's file location in the registry, so COM clients can
            // load it from that path.
            RegistrationServices.RegisterAssembly(file, AssemblyRegistrationFlags.SetCodeBase);
        }

        private static void Unregister(string fileName) {
            var file = Assembly.LoadFrom(fileName);
            RegistrationServices.UnregisterAssembly(file);
        }

        private static void KillProcess(string processName) {

            // Returns an empty array when nothing matches, and then the loop does nothing.
            var processes = Process.GetProcessesByName(processName);

            foreach (var p in processes) {
                // This assumes all returned processes match the given name.
                try
                {
                    // A failure on one process is logged, and the loop continues with the rest.
                    writeToLog("trying to kill process: "+p.ProcessName);
                    p.Kill();
                }
                catch (Exception e) {
                    writeToLog("error in process kill: "+p.ProcessName+", exc "+e.Message+" --- "+e.GetType().ToString()+" --- "+e.StackTrace);
                }
            }
        }

        static IEnumerable<int> GetModuleProcessIds(string fileName)
        {
            // Collects the id of each process that has the given file loaded as a module,
            // comparing full paths without regard to case.
            List<int> ids = new List<int>();

            foreach (Process process in Process.GetProcesses())
                using (process)
                    try
                    {
                        // Reading Modules can throw Win32Exception for processes this one cannot
                        // inspect; those processes are skipped. The break stops at the first
                        // matching module, so each id is added once.
                        foreach (ProcessModule module in process.Modules)
                            using (module)
                                if (module.FileName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    ids.Add(process.Id);
                                    break;
                                }
                    }
                    catch (Win32Exception) { } // ignore access denied errors...

            // Ids are gathered first, so every Process object is disposed before Unlock acts on
            // the ids.
            return ids.ToArray();
        }

        static void Unlock(string fileName)
        {
            // Each process is looked up again by id; if one has exited meanwhile, GetProcessById
            // throws, which ends the loop and is logged by Main's handler.
            foreach (int id in GetModuleProcessIds(fileName))
                using (Process process = Process.GetProcessById(id))
                    process.Kill();
        }

    }
}
