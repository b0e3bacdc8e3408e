/*
 * Decides, for the shell, whether a path gets an overlay by answering at once from a caller-owned
 * path-to-bool cache and then asking sytador over a named pipe whether that answer was right. The
 * first CanShowOverlay_safe call runs InitIfNeeded. That method reads config.xml and, unless
 * overlays are disabled there, starts a log-trimming thread and a pipe-server loop. The loop
 * applies update_your_cache messages to the same cache and notifies the shell. The cache and the
 * init flag are touched only under _gLock, outgoing sends are serialized by _sendLock, and all
 * logging appends to one file under Documents\Sytador. Most failures are logged and sent through
 * CrashReportFsharp rather than thrown.
 */
namespace ZaldeLin
{
    using System.Reflection;
    using System.IO;
    using System.Xml.Linq;
    using System.Runtime.InteropServices;
    using System;
    using System.Threading;
    using System.IO.Pipes;
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;

    /// <summary>
    /// Static helpers shared by the overlay handler: one-time startup, the overlay cache and its
    /// pipe traffic with sytador, config lookup and logging. The cache dictionary is owned by the
    /// caller but is read and written here only under _gLock.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Returns the marker "-null-" for null, so a missing user or machine name stays visible in
        /// the report header.
        /// </summary>
        static string EmptyStringOfNull(string s) =>
            s == null ? "-null-" : s;

        public static string AssemblyVer_safe()
        {
            // Any failure, including a null Version, yields an error text instead of an exception,
            // so preamboloEmail_safe can always build its header.
            try
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch (Exception ex)
            {
                return " Error in assembly ver: " + ex.GetType().ToString() + " --- " + ex.Message + _nl;
            }
        }

        public static string preamboloEmail_safe()
        {
            try
            {
                // Builds the header that is put in front of every silent crash report sent from
                // this class.
                return "overlay handler: " +
                       "username = " + EmptyStringOfNull(System.Environment.UserName) + ", " +
                       "machine = " + EmptyStringOfNull(System.Environment.MachineName) + ", " +
                       "overlay handler ver = " + Common.AssemblyVer_safe() + _nl;
            }
            catch
            {
                return "errore in preambolo overlay" + _nl;
            }
        }

        /// <summary>
        /// Sytador folder under the user's Documents. Overlays are never shown for anything inside
        /// it, and the log and config both live below it.
        /// </summary>
        public static string GetSytadorFolder()
        {
            // SpecialFolder.Personal is the user's Documents folder, so the result is
            // <Documents>\Sytador.
            string myDocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(myDocs, "Sytador");
        }

        /// <summary>
        /// Creates the folder on every call, so logging works even before sytador has made it.
        /// </summary>
        static string GetLogFilePath()
        {
            string sytadorFolder = GetSytadorFolder();
            // CreateDirectory does nothing when the folder already exists, so repeating it on
            // every call is harmless.
            Directory.CreateDirectory(sytadorFolder);
            return Path.Combine(sytadorFolder, "log_overlay_handler.txt");
        }

        /// <summary>
        /// Used only in the initialization log line, next to the assembly version.
        /// </summary>
        public static readonly string DebugSubVersion = "e";

        /// <summary>
        /// Single lock for the cache and the init flag.
        /// </summary>
        static object _gLock = new object();

        /// <summary>
        /// Lock for outgoing pipe sends, which means every send to sytador is serialized without
        /// holding up cache lookups.
        /// </summary>
        static object _sendLock = new object();

        public static void InitIfNeeded(ref bool initialized, Dictionary<string, bool> cache, ref bool overlaysDisabledInConfig)
        {
            // Checking and setting the flag in one locked step lets only the first caller run the
            // setup below. Every later caller skips it, even while the first one is still reading
            // the config, and sees overlaysDisabledInConfig as it stands at that moment.
            bool needInit;
            lock (_gLock)
            {
                needInit = !initialized;
                initialized = true;
            }
            // Wraps Log as an F# function, the form CrashReportFsharp takes for its error
            // callback.
            FSharpFunc<string, Unit> logError = FuncConvert.ToFSharpFunc<string>(new Action<string>(txt => Log(txt)));

            if (needInit)
            {
                Log("________________________________________");
                Log(System.DateTime.Now.ToString() + " initializing ver " + AssemblyVer_safe() + " . debug subversion = " + DebugSubVersion);
                Log("Fsharp is working? " + CrashReportFsharp.debugFsharpIsWorking());

                try
                {
                    Log("Checking if overlays are enabled in config.xml. ");
                    XDocument doc = GetSytadorConfigXdoc();
                    // A config without a disable_overlays attribute counts as enabled. See
                    // SeeIfOverlaysAreDisabledInConfig for the cases that throw.
                    SeeIfOverlaysAreDisabledInConfig(out overlaysDisabledInConfig, doc);
                    Log(overlaysDisabledInConfig ? "Overlays are disabled in config file. Overlay handler is shutting down. " : "Overlays are enabled. ");
                }
                catch (Exception ex)
                {
                    // Any failure while reading or parsing the config is reported and treated as
                    // overlays enabled, so a broken config.xml never turns overlays off.
                    string txt = "overlay: error checking if overlays are disabled in config: " + CrashReportFsharp.stringOfException(ex);
                    Log(txt);
                    CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + txt);
                    overlaysDisabledInConfig = false;
                }

                // When overlays are disabled no background threads start at all: no log trimming
                // and no listener, so sytador's cache updates are never received.
                if (!overlaysDisabledInConfig)
                {
                    // trim log

                    CrashReportFsharp.execInThreadForceNewThreadDur(
                        true,
                        logError,
                        FuncConvert.ToFSharpFunc<Unit>(new Action<Unit>(u =>
                        {
                            try
                            {
                                // The path, and with it the folder creation, is computed once when
                                // the thread starts.
                                string logFilePath = GetLogFilePath();
                                while (true)
                                {
                                    try
                                    {
                                        FileInfo fi = new FileInfo(logFilePath);
                                        // Checks every 600000 ms (10 minutes). Once the file
                                        // passes 1,000,000 bytes, it is deleted whole rather than
                                        // truncated, and the next Log call starts a new file.
                                        if (fi.Length > 1000000L)
                                        {
                                            File.Delete(logFilePath);
                                        }
                                        Thread.Sleep(600000);
                                    }
                                    catch
                                    {
                                        // FileInfo.Length throws when the file does not exist, for
                                        // example after a delete when nothing has been logged yet.
                                        // In that case the loop polls every 2 s instead of every
                                        // 10 minutes.
                                        Thread.Sleep(2000);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Reached only when something outside the inner loop throws, such
                                // as GetLogFilePath. The thread then ends and trimming stops for
                                // the life of the process.
                                string txt = "overlay handler: crash of thread which trims log file :" + CrashReportFsharp.stringOfException(ex);
                                Log(txt);
                                CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + txt);
                            }
                        })));

                    // listen messages from sytador

                    CrashReportFsharp.execInThreadForceNewThreadDur(
                        true,
                        logError,
                        FuncConvert.ToFSharpFunc<Unit>(new Action<Unit>(u =>
                        {
                            // Serves one connection. It waits for sytador, reads the whole XML
                            // document, and disposes the server before any processing, so the
                            // outer loop can create the next pipe server without waiting for cache
                            // updates or shell notifications.
                            Action<NamedPipeServerStream> receiveMessage = pipeServer =>
                            {
                                pipeServer.WaitForConnection();
                                XDocument xd = XDocument.Load(pipeServer);
                                pipeServer.Dispose();
                                // Processing runs on its own thread, so a slow SHChangeNotify or a
                                // bad element does not hold up the listener.
                                CrashReportFsharp.execInThreadForceNewThreadDur(
                                    false,
                                    logError,
                                    FuncConvert.ToFSharpFunc<Unit>(new Action<Unit>(u2 =>
                                    {
                                        try
                                        {
                                            Log("<-  got message from sytador: " + xd.ToString() + " <-");
                                            XElement msg = xd.Root;
                                            // Expected shape: update_your_cache containing file
                                            // elements with path and correct_value attributes. Any
                                            // other root name is only logged.
                                            if (msg.Name == "update_your_cache")
                                            {
                                                foreach (XElement el in msg.Elements("file"))
                                                {
                                                    string path = el.Attribute("path").Value;
                                                    // bool.Parse accepts "true" or "false" in any case.
                                                    // A missing attribute or another value throws, which
                                                    // abandons the remaining file elements of this
                                                    // message but keeps the entries already applied.
                                                    bool val_ = bool.Parse(el.Attribute("correct_value").Value);
                                                    lock (_gLock)
                                                    {
                                                        // Overwrites any earlier value, so the latest
                                                        // message wins. The key is stored exactly as sytador
                                                        // sent it and is later compared with the shell's
                                                        // path using the dictionary's own comparer.
                                                        cache[path] = val_;
                                                    }
                                                    // SHCNF_PATHW means dwItem1 is an unmanaged Unicode
                                                    // path, so the string is copied to HGlobal memory
                                                    // and freed only after SHChangeNotify returns.
                                                    // SHCNF_FLUSH makes that call wait until the
                                                    // notification is delivered.
                                                    IntPtr ptr = Marshal.StringToHGlobalUni(path);
                                                    Shell.SHChangeNotify(Shell.HChangeNotifyEventID.SHCNE_UPDATEITEM, Shell.HChangeNotifyFlags.SHCNF_PATHW | Shell.HChangeNotifyFlags.SHCNF_FLUSH, ptr, IntPtr.Zero);
                                                    Marshal.FreeHGlobal(ptr);
                                                }
                                            }
                                            else
                                            {
                                                Log(">>>>message from sytador unrecognized: " + xd.ToString());
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + "overlay handler: crash subthread: " + CrashReportFsharp.stringOfException(ex));
                                            Log("crash sub thread: " + CrashReportFsharp.stringOfException(ex));
                                        }
                                    })));
                            };

                            // Each iteration creates one pipe server and serves exactly one
                            // message. The loop never exits, so this thread lives as long as the
                            // process.
                            while (true)
                            {
                                try
                                {
                                    // The result has four cases: failed, or created on the first,
                                    // second or third try. The second- and third-try cases also
                                    // carry a text that gets logged.
                                    CrashReportFsharp.createPipeServerResult pipeServerResult = CrashReportFsharp.createPipeServerSafeForExternalProcesses(preamboloEmail_safe(), logError, "ZALDELIN_PIPE_SERVER");
                                    if (pipeServerResult.IsCpsrFailed)
                                    {
                                        var failed = (CrashReportFsharp.createPipeServerResult.CpsrFailed)pipeServerResult;
                                        Log("ERROR: failed creating pipe: " + failed.Item);
                                        // After a failed creation, waits 3 s before the next
                                        // attempt, so the loop does not spin on a persistent
                                        // error.
                                        Thread.Sleep(3000);
                                    }
                                    else if (pipeServerResult.IsCpsrOkSecondTry)
                                    {
                                        var pipeServer2 = (CrashReportFsharp.createPipeServerResult.CpsrOkSecondTry)pipeServerResult;
                                        Log("ERROR: failed creating pipe 1st try, succeded 2nd try: " + pipeServer2.Item2);
                                        receiveMessage(pipeServer2.Item1);
                                    }
                                    else if (pipeServerResult.IsCpsrOkThirdTry)
                                    {
                                        var pipeServer3 = (CrashReportFsharp.createPipeServerResult.CpsrOkThirdTry)pipeServerResult;
                                        Log("ERROR: failed creating pipe 2st try, succeded 3rd try: " + pipeServer3.Item2);
                                        receiveMessage(pipeServer3.Item1);
                                    }
                                    else if (pipeServerResult.IsCpsrOkFirstTry)
                                    {
                                        var pipeServer1 = (CrashReportFsharp.createPipeServerResult.CpsrOkFirstTry)pipeServerResult;
                                        Log("ok: pipe server created first try ");
                                        receiveMessage(pipeServer1.Item);
                                    }
                                    else
                                    {
                                        Log("ERROR: unhandled case cdkkdjfid: ");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Errors from creating the server, waiting for a client or
                                    // loading the XML are reported. After 3 s a new server is
                                    // created, and the message that failed is not retried.
                                    CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + "overlay: error receiving message from sytador - lvdfjvjrhf4if4j4- about to recreate pipe server" + CrashReportFsharp.stringOfException(ex));
                                    Thread.Sleep(3000);
                                    Log(">>>  exception:" + CrashReportFsharp.stringOfException(ex));
                                }
                            }
                        })));
                }
            }
        }

        static void SeeIfOverlaysAreDisabledInConfig(out bool overlaysDisabledInConfig, XDocument doc)
        {
            // doc.Element("config") is null when the root has another name, and the next line then
            // throws NullReferenceException, which InitIfNeeded treats as enabled. For example,
            // disable_overlays="True" gives true, no attribute gives false, and "yes" throws
            // FormatException.
            XElement config = doc.Element("config");
            XAttribute disableAtt = config.Attribute("disable_overlays");
            overlaysDisabledInConfig =
                disableAtt == null
                    ? false
                    : bool.Parse(disableAtt.Value);
        }

        static XDocument GetSytadorConfigXdoc()
        {
            string sytadorFolder = GetSytadorFolder();
            string configFolder = Path.Combine(sytadorFolder, "Config");
            string configPath = Path.Combine(configFolder, "config.xml");
            // Only a missing file, malformed XML or a bad URI are replaced below. Other errors,
            // such as a missing Config folder (DirectoryNotFoundException), reach the caller.
            try
            {
                // Whitespace is preserved so the document matches how sytador reads the same file.
                return XDocument.Load(configPath, LoadOptions.PreserveWhitespace);
            }
            catch (Exception ex) when (ex is UriFormatException || ex is System.Xml.XmlException || ex is FileNotFoundException)
            {
                // probably becauses it doesn't exist
                XElement elementConfig = new XElement("config"); // sytador reads empty xml files as XDocuments whose root element is 'config'
                // The substitute has a bare config root, so SeeIfOverlaysAreDisabledInConfig reads
                // it as overlays enabled.
                XDocument doc2 = new XDocument(
                                             new XDeclaration("1.0", "utf-8", "yes"), // to be consistnet with sytador
                                             elementConfig);
                return doc2;
            }
        }

        // logging

        public static void Log(string txt)
        {
            // Every call reopens the file and appends. All exceptions are swallowed, so logging
            // can never break an overlay query or a background thread.
            try
            {
                string logFilePath = GetLogFilePath();
                using (StreamWriter sw = File.AppendText(logFilePath))
                {
                    // WriteLine adds a line break after the text's own NewLine, so entries are
                    // separated by a blank line.
                    sw.WriteLine(DateTime.Now.ToString() + ": " + txt + System.Environment.NewLine);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared source of the random jitter for retry pauses in RetryOnPipeError.
        /// </summary>
        static Random _rand = new Random();

        /// <summary>
        /// Two line breaks, used to end the header and error texts built above.
        /// </summary>
        static string _nl = System.Environment.NewLine + System.Environment.NewLine;

        public static void RetryOnPipeError(System.Action a, Random rand)
        {
            // cont counts pipe failures so far; exit ends the loop on success, on a null argument,
            // or after the third failure.
            int cont = 0;
            bool exit = false;
            FSharpFunc<string, Unit> f = FuncConvert.ToFSharpFunc<string>(new Action<string>(txt => Log(txt)));
            while (!exit)
            {
                try
                {
                    // A null action is reported and logged once, and not retried.
                    if (a == null)
                    {
                        string txt = "Error: retryOnPipeError received null action";
                        Log(txt);
                        CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(f, preamboloEmail_safe() + txt);
                        exit = true;
                    }
                    else
                    {
                        a();
                        exit = true;
                    }
                }
                catch (Exception ex) when (ex is TimeoutException || ex is IOException)
                {
                    // Without a Random no pause can be computed, so a pipe error is reported and
                    // the action is abandoned.
                    if (rand == null)
                    {
                        string txt = "retryOnPipeError: error: rand is null";
                        CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(f, preamboloEmail_safe() + txt);
                        Log(txt);
                        exit = true;
                    }
                    else
                    {
                        // rand.Next() is never negative, so the pause is 151 to 200 ms. For
                        // example, Next() = 1234 gives 1234 % 50 = 34, so it sleeps 166 ms.
                        Thread.Sleep(200 - (rand.Next() % 50));
                        cont = cont + 1;
                        // Three attempts in all. After the third failure the method returns
                        // without throwing, so callers cannot tell success from giving up.
                        // Exceptions other than TimeoutException and IOException leave the loop
                        // and reach the caller.
                        if (cont >= 3)
                        {
                            Log(">> stopped retrying! ");
                            exit = true;
                        }
                        else
                        {
                            Log("retrying " + cont.ToString());
                        }
                    }
                }
            }
        }

        public static void SendReportIfNull(object o, string idProblem)
        {
            // Only reports and logs, and never throws, so the caller goes on even when o is null.
            FSharpFunc<string, Unit> logError = FuncConvert.ToFSharpFunc<string>(new Action<string>(a => Log(a)));
            if (o == null)
            {
                string txt = "overlay handler: found bug: object is null: " + idProblem;
                CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + txt);
                Log(txt);
            }
        }

        /// <summary>
        /// Shell entry point. It answers at once from the cache, which defaults to false for
        /// unknown paths, and asks sytador in the background whether that answer is right. A wrong
        /// answer is corrected later through update_your_cache and a shell refresh. Any exception
        /// gives false, so no overlay is shown.
        /// </summary>
        public static bool CanShowOverlay_safe(string path, ref bool initialized, Dictionary<string, bool> cache, ref bool overlaysAreDisabledInConfig)
        {
            FSharpFunc<string, Unit> logError = FuncConvert.ToFSharpFunc<string>(new Action<string>(a => Log(a)));
            try
            {
                // Runs on the shell's calling thread, so the very first query also waits for the
                // config read.
                InitIfNeeded(ref initialized, cache, ref overlaysAreDisabledInConfig);
                if (overlaysAreDisabledInConfig)
                {
                    return false;
                }
                else
                {
                    // The trailing backslash makes this match only files inside the Sytador
                    // folder, not the folder itself or a sibling such as "Sytador2". The
                    // comparison ignores case and surrounding spaces.
                    string sytadorFolder = GetSytadorFolder().ToLowerInvariant().Trim();
                    // Example: with the folder at <Documents>\Sytador, a path such as "
                    // <Documents>\SYTADOR\log.txt " matches after lowercasing and trimming, and
                    // gets false. A null path throws here and is answered false by the catch.
                    if (path.ToLowerInvariant().Trim().StartsWith(sytadorFolder + "\\"))
                    {
                        return false;
                    }
                    else
                    {
                        bool cachedValue = GetCachedValue(path, cache);
                        Log("canShowOverlay called for: " + path + ". responding with cached value = " + cachedValue);
                        // The check runs on a separate thread so the shell gets its answer without
                        // waiting on the pipe. The value already returned is the one sent, so
                        // sytador can compare it with the right one.
                        CrashReportFsharp.execInThreadForceNewThreadDur(
                            false,
                            logError,
                            FuncConvert.ToFSharpFunc<Unit>(new Action<Unit>(u => SendMessageToSytadorTellMeIfCachedValueIsCorrect(path, cachedValue, logError))));
                        return cachedValue;
                    }
                }
            }
            catch (Exception e)
            {
                string txt = "overlay: exception in CanShowOverlay: " + CrashReportFsharp.stringOfException(e);
                CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + txt);
                Log(txt);
                return false;
            }
        }

        private static bool GetCachedValue(string path, Dictionary<string, bool> cache)
        {
            // The lookup takes _gLock because the listener's worker threads write into the same
            // dictionary. Paths never seen give false.
            bool x = false;

            lock (_gLock)
            {
                if (cache.ContainsKey(path))
                    x = cache[path];
                else
                    x = false;
            }
            return x;
        }

        /// <summary>
        /// Sends a tell_me_if_cache_is_correct request with the path and cached_value attributes.
        /// Sends are serialized by _sendLock, and the connect timeout is 50 ms. When every retry
        /// fails, the "sent" line is still logged, because RetryOnPipeError does not throw for pipe
        /// errors.
        /// </summary>
        private static void SendMessageToSytadorTellMeIfCachedValueIsCorrect(string path, bool cachedValue, FSharpFunc<string, Unit> logError)
        {
            try
            {
                // A null path makes XAttribute throw ArgumentNullException, which the catch
                // reports, and nothing is sent. A bool attribute is written as "true" or "false".
                XAttribute attribute1 = new XAttribute("path", path);
                XAttribute attribute2 = new XAttribute("cached_value", cachedValue);
                object[] descendants = new object[] { attribute1, attribute2 };
                XElement element = new XElement("tell_me_if_cache_is_correct", descendants);
                // The document is built once outside the retries, so every attempt sends the same
                // content.
                XDocument xd = new XDocument(new object[] { element });
                RetryOnPipeError(
                    () =>
                    {
                        // These checks only report and never stop the send.
                        SendReportIfNull(_sendLock, "_sendLock");
                        lock (_sendLock)
                        {
                            string pipeName = "SYTADOR_PIPE_SERVER_OVERLAY";
                            SendReportIfNull(pipeName, "pipeName");
                            // "." is the local machine; the pipe name must match the server
                            // sytador listens on.
                            using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
                            {
                                SendReportIfNull(pipeClient, "pipeClient");
                                // Throws TimeoutException when no server accepts within 50 ms,
                                // which RetryOnPipeError treats as retryable. Because _sendLock is
                                // held during the wait, other sends queue behind it.
                                pipeClient.Connect(50);
                                SendReportIfNull(xd, "xd");
                                xd.Save(pipeClient);
                                // Waits until sytador has read the whole document before the using
                                // block closes the pipe, so the message is not cut short.
                                pipeClient.WaitForPipeDrain();
                            }
                        }
                    },
                    _rand);
                Log("-> sent message to sytador: tell me if this cached value is correct: " + path + " , cached value = " + cachedValue.ToString() + " ->");
            }
            catch (Exception e)
            {
                string txt = "overlay: exception sending to sytador: " + CrashReportFsharp.stringOfException(e);
                Log(txt);
                CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + txt);
            }
        }
    }
}
