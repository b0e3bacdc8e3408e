/*
 * Tests Misc path conversion, config-file persistence, tabble naming, sidebar sorting and
 * crash-report writing. DiskE uses reflection to swap two private static caches in Misc for
 * memoized fakes, so the path tests need no real drive, and the two path tests call Mount first.
 * The config and crash-report tests read and write real files, so they share disk state between
 * runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static Tabbles_decl;

/// <summary>Disk 1234 mounted as E:, shared under \share: what the volume queries of Windows answer there.</summary>
static class DiskE
{
    internal static void Mount()
    {
        Set("diskIdOfDriveLetterCache", Misc.memoize<string, string, FSharpOption<diskIdAndPrefixToAdd>>("", FSharpFunc<string, FSharpOption<diskIdAndPrefixToAdd>>.FromConverter(
            l => l == "E" ? FSharpOption<diskIdAndPrefixToAdd>.Some(new diskIdAndPrefixToAdd("1234", FSharpOption<string>.Some(@"\share"))) : null)));
        // Disk 1234 yields the single prefix E: with \share. Any other id yields RgppOk with an
        // empty array, which is how an unmounted disk appears.
        Set("pathPrefixCache", Misc.memoize<string, string, resultGetPathPrefixOfDiskId>("", FSharpFunc<string, resultGetPathPrefixOfDiskId>.FromConverter(
            d => resultGetPathPrefixOfDiskId.NewRgppOk(d == "1234" ? new[] { new prefixInfo("E:", FSharpOption<string>.Some(@"\share")) } : new prefixInfo[0]))));
    }

    /// <summary>
    /// GetField returns null for an unknown name, so a renamed Misc field makes SetValue throw
    /// NullReferenceException here.
    /// </summary>
    static void Set(string field, object v) => typeof(Misc).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, v);
}

public class MiscTests
{
    [Fact]
    public void FullPathAndDbPathConvertBothWays()
    {
        DiskE.Mount();
        var dp = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(@"e:\docs\a.txt").Value;
        // Traced: the drive E maps to disk 1234, and \share is put in front of the rest, giving
        // \share\docs\a.txt.
        Assert.Equal(("1234", @"\share\docs\a.txt"), (dp.dpaDiskId, dp.dpaPathInDbFormat));
        // The reverse direction strips \share and puts the E: drive back.
        Assert.Equal(@"E:\docs\a.txt", Misc.getFullLocalPathOfDiskIdAndPathInDbFormat("1234", @"\share\docs\a.txt").Value);
        Assert.Null(Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(@"docs\a.txt"));
    }

    [Fact]
    public void UnmountedDiskKeepsThePartialPath()
    {
        DiskE.Mount();
        // Disk 999 has no prefix in the fake, so the partial path is returned unchanged.
        Assert.Equal(@"\x\a.txt", Misc.getFullPathOrPartialPathIfUnmounted("999", @"\x\a.txt"));
        Assert.True(Misc.getPathPrefixOfDiskIdUncached("not-a-number").IsRgppFailParseUint64);
    }

    [Fact]
    public void SettingIsSavedInTheConfigFileAndReadBack()
    {
        configFile.gWtSideTreeColumn = 321.5;
        Assert.Equal(321.5, configFile.gWtSideTreeColumn);
        // The setter writes through to config.xml, so the value is checked on disk as well as in
        // memory.
        Assert.Contains("gWtSideTreeColumn=\"321.5\"", File.ReadAllText(Path.Combine(Misc.g_config_dir, "config.xml")));
        Assert.Null(configFile.loadVar("never_saved"));
    }

    [Fact]
    public void DamagedConfigFileReadsAsEmptyAndIsRewritten()
    {
        Misc.create_tabble_dirs();
        // Truncated XML that cannot be parsed.
        File.WriteAllText(Path.Combine(Misc.g_config_dir, "config.xml"), "<config");
        Assert.Null(configFile.loadVar("gGlobalShortcutAltC"));
        // With nothing readable, the property falls back to its default of true.
        Assert.True(configFile.gGlobalShortcutAltC);
        configFile.saveVar("x", 1);
        // Saving after the damage works, so the file has been rewritten as valid XML.
        Assert.Equal("1", configFile.loadVar("x").Value);
    }

    [Fact]
    public void FolderTabbleIsNamedByItsNameOrItsFolder()
    {
        char s = Path.DirectorySeparatorChar;
        var ak = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut("1", s + "work" + s + "reports", 1, "Monthly")));
        Assert.Equal("Monthly", Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_fileName, ak));
        Assert.Equal("reports", Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, ak));
    }

    [Fact]
    public void SidebarSortPutsBothFavoritesNamedTabblesFirst()
    {
        phTabble Folder(string name) => phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut("1", @"\" + name, 1, name)));
        // Of the 40 folders, indexes 0 and 20 are named favorites and the rest are t01 to t39.
        var tags = Enumerable.Range(0, 40).Select(i => Folder(i % 20 == 0 ? BelmeVan.Resource1.favorites : "t" + i.ToString("00"))).ToList();
        var sorted = ListModule.SortWith(new mainRec.TabbleNameComparer(), ListModule.OfSeq(tags));
        // Both favorites come first in their list order, followed by t01.
        Assert.Equal(new[] { tags[0], tags[20], tags[1] }, sorted.Take(3));
    }

    [Fact]
    public void CrashReportHoldsSubjectAndBodyAndSilentOnesAreRateLimited()
    {
        var log = FSharpFunc<string, Unit>.FromConverter(_ => null);
        string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Tabbles", "crash_reports.txt");
        CrashReportFsharp.sendNonCrashReport(log, "body text", "the subject");
        Assert.Matches(@"---- \d{4}-\d\d-\d\d \d\d:\d\d:\d\d the subject\r?\nbody text", File.ReadAllText(file));
        // The second silent report, sent right after the first, is dropped because too little time
        // has passed.
        CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(log, "first");
        CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(log, "second");
        var text = File.ReadAllText(file);
        Assert.Contains("first", text);
        Assert.DoesNotContain("second", text);
    }
}
