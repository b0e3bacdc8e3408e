using Microsoft.FSharp.Collections;
using Xunit;
using static Tabbles_decl;

public class TaggingNoticeTests
{
    [Fact]
    public void NewRuleWithItsPopupAndNoTabbleReachesThePopupWithNoTabbleAdded()
    {
        // A new rule as the rule editor starts it: one-click tagging on, no tabble, no criterion.
        var none = new ruPattern(FSharpList<string>.Empty, false, false);
        var rule = new logicalRule(1, null, null, FSharpList<logicalTagWithColor>.Empty, none, none, null, true);
        var uid = new userData(1, null, null, null, null, null, null, null, 0, "", 0, "u", "p", null, null, false);
        var res = SeqModule.ToList(new dbFunctionsWithTransactions.ApplyRulesToFileSequence(new mainRec.AfterTaggingHandler(), new fileInDbFormat(@"\Docs\a.txt", "7", false),
            new mainRec.AlwaysFalse(), uid, FSharpList<logicalRule>.Cons(rule, FSharpList<logicalRule>.Empty), null, null, 0, null));

        Assert.Equal(1, SeqModule.Sum(new dbFunctionsWithTransactions.AppliedFlagSequence(res, null, null, 0, 0)));
        // One popup rule, whose list of added tabbles is empty (the program joins these lists).
        Assert.True(Assert.Single(new dbFunctionsWithTransactions.ShowPopupTagsSequence(res, null, null, null, null, 0, null)).IsEmpty);
    }
}
