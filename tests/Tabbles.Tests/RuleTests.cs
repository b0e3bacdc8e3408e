/*
 * Exercises ruleMatchesFile with rules on folder \Docs\ of disk 7. Rule builds them with no
 * include patterns, and optionally an exclude pattern or a required name ending.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static Tabbles_decl;

public class RuleTests
{
    static readonly ruPattern none = new ruPattern(FSharpList<string>.Empty, false, false);

    /// <summary>
    /// The third rulePath argument is whether subfolders count. The include pattern is always none,
    /// so only the folder, the exclude pattern and the ending select files.
    /// </summary>
    static logicalRule Rule(bool subfolders, ruPattern neg = null, string end = null) =>
        new logicalRule(1, FSharpOption<rulePath>.Some(new rulePath(@"\Docs\", "7", subfolders)), null, FSharpList<logicalTagWithColor>.Empty,
            none, neg ?? none, end == null ? null : FSharpOption<string>.Some(end), false);

    static bool Matches(logicalRule r, string path, string disk = "7") => dbFunctionsWithTransactions.ruleMatchesFile(r, new fileInDbFormat(path, disk, false));

    [Fact]
    public void FolderRuleTakesItsOwnFilesAndSubfoldersOnlyWhenAsked()
    {
        // The folder match ignores case: \docs\ matches \Docs\.
        Assert.True(Matches(Rule(false), @"\docs\a.txt"));
        Assert.False(Matches(Rule(false), @"\Docs\sub\b.txt"));
        Assert.True(Matches(Rule(true), @"\Docs\sub\c.txt"));
        // The same path on disk 8 fails, so the disk id must match as well.
        Assert.False(Matches(Rule(true), @"\Docs\d.txt", "8"));
    }

    [Fact]
    public void ExcludingPatternDropsTheFile()
    {
        var neg = new ruPattern(FSharpList<string>.Cons("draft", FSharpList<string>.Empty), false, false);
        // The exclude pattern draft matches DRAFT, so it also ignores case.
        Assert.False(Matches(Rule(false, neg), @"\Docs\Report-DRAFT.doc"));
        Assert.True(Matches(Rule(false, neg), @"\Docs\Report-final.doc"));
    }

    [Fact]
    public void EndPatternMustEndTheName()
    {
        // .PDF matches scan.pdf regardless of case, but the ending must close the name, so
        // scan.pdf.txt fails.
        Assert.True(Matches(Rule(false, end: ".PDF"), @"\Docs\scan.pdf"));
        Assert.False(Matches(Rule(false, end: ".pdf"), @"\Docs\scan.pdf.txt"));
    }
}
