/*
 * Checks that editRule.loadCurrentOfRule copies a rule's include and exclude patterns and its
 * folder into the window's shared ref cells, and that loading None clears them. The cells keep
 * state between calls, so the second load must overwrite what the first one set.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static Tabbles_decl;

public class RulesWindowTests
{
    static FSharpList<string> L(params string[] a) => ListModule.OfArray(a);

    [Fact]
    public void EditedRuleKeepsItsPatternsAndANewRuleStartsWithNone()
    {
        var ru = new logicalRule(1, FSharpOption<rulePath>.Some(new rulePath(@"\Docs", "7", true)), null, FSharpList<logicalTagWithColor>.Empty,
            new ruPattern(L("inv"), false, false), new ruPattern(L("draft", "old"), true, false), FSharpOption<string>.Some(".pdf"), true);

        // Loading Some rule fills each ref cell from that rule.
        editRule.loadCurrentOfRule(FSharpOption<logicalRule>.Some(ru));
        Assert.Equal(L("draft", "old"), editRule.currentPatternsNeg.contents);
        Assert.Equal(L("inv"), editRule.currentPatterns.contents);
        Assert.Equal(@"\Docs", editRule.currentPath.contents.Value.path);
        Assert.Equal("7", editRule.currentPath.contents.Value.diskId);

        // null is None here, the case of a new rule.
        editRule.loadCurrentOfRule(null);
        Assert.Empty(editRule.currentPatternsNeg.contents);
        Assert.Null(editRule.currentPath.contents);
    }
}
