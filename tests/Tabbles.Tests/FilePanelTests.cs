/*
 * Checks two file-panel helpers. The search box's hint text counts as an empty pattern and typed
 * text is trimmed. mainRec.PtsVisibilityFilter keeps tag tabbles but drops folder tabbles from the
 * list of open ones.
 */
using Microsoft.FSharp.Collections;
using Xunit;
using static Tabbles_decl;

public class FilePanelTests
{
    [Fact]
    public void SearchBoxHintIsNoFilterAndTypedTextIsTrimmed()
    {
        Assert.Equal("", Misc.trasforma_pattern_togliendo_search(BelmeVan.Resource1.search_tabbles_2));
        Assert.Equal("report", Misc.trasforma_pattern_togliendo_search("  report "));
    }

    [Fact]
    public void CombineTipCountsTheOpenTabblesButNotTheFolders()
    {
        // Wraps a tabble as an open one with filler element data; the filter only looks at the
        // tabble.
        activeTabbleAndData Open(phTabble ak) => new activeTabbleAndData(new active_tabble(ak, HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none)),
            new initTabbleElementData("x", null, false, false, null, false, null, false));
        var tag = Open(phTabble.NewPts(physicalTabbleSet.NewPtsTag(new phTag("work", 1))));
        var folder = Open(phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut("1", @"\work", 1, "work"))));
        // Both copies of the folder are dropped, leaving only the tag.
        var kept = ListModule.Filter(new mainRec.PtsVisibilityFilter(), ListModule.OfSeq(new[] { folder, tag, folder }));
        Assert.Equal(new[] { tag }, kept);
    }
}
