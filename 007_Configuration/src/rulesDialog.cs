using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using static Tabbles_decl;

/// <summary>The rules window's list: the user's rules, filtered by the search box, and the rules deleted last.</summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class rulesDialog
{
  /// <summary>The rules deleted last, which "recover" adds again; set and read inside critSec.</summary>
  public static FSharpList<logicalRule> gLastDeletedRules = FSharpList<logicalRule>.Empty;

  /// <summary>A rule in words: its tabbles, then what a file must be to get them.</summary>
  static string stringOfRule(logicalRule ru)
  {
    var parts = new List<string>();
    if (ru.ruPath != null)
    {
      rulePath p = ru.ruPath.Value;
      parts.Add(Resource1.ruleIn + Misc.getFullPathOrPartialPathIfUnmounted(p.rpDiskId, p.rpPathInDbFormat) + (p.rpSubfolders ? Resource1.ruleAndSubfolders : ""));
    }
    if (!ru.ruPatterns.rpnPatterns.IsEmpty)
      parts.Add(Resource1.ruleNameContains + string.Join(Resource1.ruleOr, ru.ruPatterns.rpnPatterns));
    if (!ru.ruPatternsNeg.rpnPatterns.IsEmpty)
      parts.Add(Resource1.ruleNameDoesNotContain + string.Join(Resource1.ruleOr, ru.ruPatternsNeg.rpnPatterns));
    if (ru.ruRegExp != null)
      parts.Add(Resource1.ruleNameMatches + ru.ruRegExp.Value);
    if (ru.ruPatternEnd != null)
      parts.Add(Resource1.ruleNameEndsWith + ru.ruPatternEnd.Value);
    return string.Join(", ", ru.ruTags.Select(t => t.ltcLt.pgName)) + (ru.ruShowPopup ? Resource1.rulePopup : "") + ": " + string.Join("; ", parts);
  }

  /// <summary>
  /// Fills the rules window with the user's rules whose text contains what the search box holds;
  /// a double click on a rule edits it. The rules are read here, the list is filled on the GUI thread.
  /// </summary>
  public static void fillListboxWithRules(FSharpFunc<logicalRule, FSharpFunc<userData, Unit>> uiEditRuleWithDialog, userData uid)
  {
    FSharpList<logicalRule> rules = dbFunctionsWithTransactions.getRulesOfUserCached();
    RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
    {
      wnd_rules w = Globals.gWndRules;
      string search = w.txtSearch.Text.Trim();
      w.lbRules.Items.Clear();
      foreach (logicalRule ru in rules)
      {
        string text = stringOfRule(ru);
        if (text.IndexOf(search, StringComparison.OrdinalIgnoreCase) < 0)
          continue;
        var item = new ucRuleListItem { Rule = FSharpOption<logicalRule>.Some(ru) };
        item.lbl.Text = text;
        item.MouseDoubleClick += (s, e) => uiEditRuleWithDialog.Invoke(ru).Invoke(uid);
        w.lbRules.Items.Add(item);
      }
      return null;
    }));
  }
}
