/*
 * Runs RegistrationManager.exe end to end. Each test calls Run with command-line switches, then
 * inspects what the program left in the per-test home folder: the log text, and the registry key
 * folder with its values.xml. The constructor creates a fresh folder and Dispose deletes it, so no
 * test sees another's registry or log. The tests cover registering and unregistering the add-in,
 * replacing an earlier registration, killing a process by name, the usage text and a missing
 * argument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

// Runs RegistrationManager.exe as a child process with HOME set to a fresh folder, so its log
// (HOME/Sytador) and Mono's registry (HOME/.mono/registry) stay inside that folder.
public class ProgramTests : IDisposable
{
    /// <summary>
    /// A new GUID per instance gives each test its own folder, because xUnit creates a new class
    /// instance for every test.
    /// </summary>
    readonly string home = Path.Combine(Path.GetTempPath(), "regmgr-" + Guid.NewGuid().ToString("N"));

    public ProgramTests() { Directory.CreateDirectory(home); }

    /// <summary>
    /// An IOException while deleting the folder is ignored, so a cleanup problem does not fail a
    /// test that passed.
    /// </summary>
    public void Dispose() { try { Directory.Delete(home, true); } catch (IOException) { } }

    string Run(params string[] args)
    {
        // Looks for RegistrationManager.exe in the same folder as the test assembly, turning the
        // CodeBase URI into a local path.
        string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ProgramTests).Assembly.CodeBase).LocalPath), "RegistrationManager.exe");
        // Mono parses the command line like a shell: single quotes keep the backslashes.
        bool mono = Type.GetType("Mono.Runtime") != null;
        // Under Mono each argument is wrapped in single quotes, so C:\old\ is passed as 'C:\old\'
        // and keeps its backslashes. On other runtimes the arguments are joined with spaces and no
        // quoting.
        string joined = string.Join(" ", args.Select(a => mono ? "'" + a + "'" : a));
        // Under Mono, mono is started with the quoted exe path followed by the arguments.
        // Otherwise the exe is started directly.
        var psi = new ProcessStartInfo(mono ? "mono" : exe, mono ? "'" + exe + "' " + joined : joined)
        { UseShellExecute = false, RedirectStandardOutput = true };
        psi.EnvironmentVariables["HOME"] = home;
        using (var p = Process.Start(psi))
        {
            // Output is read to the end before waiting for exit, so a full output pipe cannot
            // block the child while the test waits on it.
            string output = p.StandardOutput.ReadToEnd();
            // Fails the test if the program has not exited within 60 s. The captured output is
            // returned for the usage check.
            Assert.True(p.WaitForExit(60000));
            return output;
        }
    }

    /// <summary>
    /// File.ReadAllText throws if the program never created its log folder or file.
    /// </summary>
    string Log() => File.ReadAllText(Path.Combine(home, "Sytador", "sytador-registration-manager-log.txt"));

    // The add-in key as Mono stores it: folder HKCU\Software\...\Addins\Sytador, values.xml inside.
    string AddinKeyDir() =>
        Directory.Exists(Path.Combine(home, ".mono")) ? Directory.GetDirectories(Path.Combine(home, ".mono"), "*", SearchOption.AllDirectories)
            .FirstOrDefault(d => d.Replace('\\', '/').EndsWith("/office/outlook/addins/sytador", StringComparison.OrdinalIgnoreCase)) : null;

    /// <summary>
    /// Returns the value element with this name, or null when there is none. SingleOrDefault throws
    /// if the name occurs twice, and a missing key folder makes Path.Combine throw on null.
    /// </summary>
    XElement Value(string name) =>
        XDocument.Load(Path.Combine(AddinKeyDir(), "values.xml")).Root.Elements("value").SingleOrDefault(v => (string)v.Attribute("name") == name);

    [Fact]
    public void RegOutlookWritesTheAddinKeys()
    {
        Run("/regoutlook", @"C:\Programs\Sytador\");
        Assert.Equal("Tag emails with Sytador", Value("Description").Value);
        Assert.Equal("Sytador", Value("FriendlyName").Value);
        Assert.Equal("int", (string)Value("LoadBehavior").Attribute("type"));
        Assert.Equal("3", Value("LoadBehavior").Value);
        // The given folder plus outlook and the manifest name becomes a file URI with forward
        // slashes, followed by |vstolocal.
        Assert.Equal("file:///C:/Programs/Sytador/outlook/Sytador.OutlookAddin.vsto|vstolocal", Value("Manifest").Value);
        Assert.Contains("registerOutlookAddin: registry keys created.", Log());
    }

    [Fact]
    public void RegOutlookDropsValuesOfAnEarlierRegistration()
    {
        Run("/regoutlook", @"C:\old\");
        string values = Path.Combine(AddinKeyDir(), "values.xml");
        // A value the program never writes is added to the stored key, so the second run can be
        // shown to remove it.
        File.WriteAllText(values, File.ReadAllText(values).Replace("</values>", "<value name=\"Stale\" type=\"string\">x</value></values>"));
        Run("/regoutlook", @"D:\new\");
        // The stale value must be gone, showing that a new registration drops values it does not
        // write itself.
        Assert.Null(Value("Stale"));
        Assert.Equal("file:///D:/new/outlook/Sytador.OutlookAddin.vsto|vstolocal", Value("Manifest").Value);
    }

    [Fact]
    public void UnregOutlookRemovesTheAddinKeys()
    {
        Run("/regoutlook", @"C:\Programs\Sytador\");
        Assert.NotNull(AddinKeyDir());
        Run("/unregoutlook");
        // Unregistering removes the whole key folder, not only its values.
        Assert.Null(AddinKeyDir());
        Assert.Contains("registry keys deleted.", Log());
    }

    [Fact]
    public void KillEndsTheProcessOfTheGivenName()
    {
        // A copy of sleep under a name no other process has, so only this test's process matches.
        string name = "rmk" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string copy = Path.Combine(home, name);
        File.Copy("/bin/sleep", copy);
        // The chmod is waited for, so the copy is executable before Process.Start runs it.
        Process.Start("chmod", "+x \"" + copy + "\"").WaitForExit();
        using (var victim = Process.Start(new ProcessStartInfo(copy, "300") { UseShellExecute = false }))
        {
            try
            {
                Run("/kill", name);
                // The child must exit within 10 s. The finally block kills it regardless, so a
                // failed test does not leave a 300 s sleep running.
                Assert.True(victim.WaitForExit(10000));
                Assert.Contains("trying to kill process: " + name, Log());
            }
            finally { if (!victim.HasExited) victim.Kill(); }
        }
    }

    [Fact]
    public void NoArgumentsOnlyLogs()
    {
        string output = Run();
        Assert.Contains("invoked registrationmanager with: ", Log());
        Assert.Contains("Usage:", output);
        // No .mono folder means the program wrote no registry key at all.
        Assert.False(Directory.Exists(Path.Combine(home, ".mono")));
    }

    [Fact]
    public void AMissingArgumentIsLoggedAsAnError()
    {
        Run("/regoutlook");
        // With /regoutlook but no folder, reading the missing argument ends in an index exception,
        // which the program logs; no key is created.
        Assert.Contains("exc = System.IndexOutOfRangeException", Log());
        Assert.Null(AddinKeyDir());
    }
}
