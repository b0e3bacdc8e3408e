/*
 * Tests the first-start command line and plug-in loading. PluginFolder compiles the given C#
 * source against the TabblesApi assembly into a randomly named dll in a new temp folder, and
 * loadPlugins reads that folder. Only public IPlugin classes are loaded. startPlugins starts them,
 * and callPlugins calls a method on each plug-in of a given interface; when a plug-in throws, the
 * exception is logged, not passed on.
 */
using System.CodeDom.Compiler;
using System.IO;
using Microsoft.CSharp;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstInstanceCommandLineStartsWithTheSplashOff()
    {
        var r = Tabbles_logic.manageCommandLineTabblesNotRunning(new[] { "tabbles.exe" });
        // The first instance starts with the splash flag off.
        Assert.False(((Tabbles_logic.tabblesStartupResult.TsrStart)r).item.obsolete_clrMustShowSplashScreen);
    }

    static string NewDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    static string PluginFolder(string source)
    {
        string dir = NewDir();
        // The random name means no two compiled plug-ins share an assembly name.
        var p = new CompilerParameters(new[] { typeof(TabblesApi.IPlugin).Assembly.Location }, Path.Combine(dir, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".dll"));
        var res = new CSharpCodeProvider().CompileAssemblyFromSource(p, source);
        // No errors means the source compiled.
        Assert.Empty(res.Errors);
        return dir;
    }

    [Fact]
    public void PublicPluginClassesOfTheFolderAreLoaded()
    {
        string dir = PluginFolder(@"public class P : TabblesApi.IPlugin { public string Name => ""Counter""; public string PluginVersion => ""1"";
            public string RequiredTabblesVersion => ""3""; public string Author => ""me""; }
            class Hidden : TabblesApi.IPlugin { public string Name => ""h""; public string PluginVersion => """"; public string RequiredTabblesVersion => """"; public string Author => """"; }");
        var ok = (Tabbles_logic.PluginLoad.PluginLoadOk)Tabbles_logic.loadPlugins(dir);
        // Single shows that the non-public Hidden class was skipped.
        Assert.Equal("Counter", Assert.Single(ok.item.Item1).Item1.Name);
    }

    [Fact]
    public void StartedListenerPluginIsCalledAndItsFailureIsOnlyLogged()
    {
        string dir = PluginFolder(@"public class L : TabblesApi.IPlugin, TabblesApi.IEventListener { public string Name => ""L""; public string PluginVersion => ""1"";
            public string RequiredTabblesVersion => ""3""; public string Author => ""me"";
            public void onCtsTagged(System.Collections.Generic.IEnumerable<Tabbles_decl.ctInDbFormat> c, System.Collections.Generic.IEnumerable<Tabbles_decl.phTag> t) { }
            public void onCtsUntagged(System.Collections.Generic.IEnumerable<Tabbles_decl.ctInDbFormat> c, System.Collections.Generic.IEnumerable<Tabbles_decl.phTag> t) { }
            public void onAksDeleted(System.Collections.Generic.IEnumerable<Tabbles_decl.phTabble> aks) { throw new System.Exception(""bad plug-in""); }
            public void onAkCreated(Tabbles_decl.phTabble ak) { System.AppDomain.CurrentDomain.SetData(""created"", ""yes""); } }");
        // The throwing plug-in is started like any other.
        Tabbles_logic.startPlugins(Tabbles_logic.loadPlugins(dir));
        // onAksDeleted throws; the test goes on, so callPlugins does not let the exception escape.
        Tabbles_logic.callPlugins<TabblesApi.IEventListener>("onAksDeleted", l => l.onAksDeleted(null));
        Tabbles_logic.callPlugins<TabblesApi.IEventListener>("onAkCreated", l => l.onAkCreated(null));
        // The value set in the AppDomain shows the later call still reached the plug-in.
        Assert.Equal("yes", System.AppDomain.CurrentDomain.GetData("created"));
    }

    [Fact]
    public void MissingFolderLoadsNothingAndANonAssemblyIsALoadError()
    {
        string dir = NewDir();
        // A missing folder is an OK load with no plug-ins.
        Assert.True(((Tabbles_logic.PluginLoad.PluginLoadOk)Tabbles_logic.loadPlugins(Path.Combine(dir, "none"))).item.Item1.IsEmpty);
        File.WriteAllText(Path.Combine(dir, "broken.dll"), "not an assembly");
        // One .dll file that is not an assembly turns the whole load into an error.
        Assert.True(Tabbles_logic.loadPlugins(dir).IsPluginLoadError);
    }
}
