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
      parts.Add("in " + Misc.getFullPathOrPartialPathIfUnmounted(p.rpDiskId, p.rpPathInDbFormat) + (p.rpSubfolders ? " and subfolders" : ""));
    }
    if (!ru.ruPatterns.rpnPatterns.IsEmpty)
      parts.Add("name contains " + string.Join(" or ", ru.ruPatterns.rpnPatterns));
    if (!ru.ruPatternsNeg.rpnPatterns.IsEmpty)
      parts.Add("name does not contain " + string.Join(" or ", ru.ruPatternsNeg.rpnPatterns));
    if (ru.ruRegExp != null)
      parts.Add("name matches " + ru.ruRegExp.Value);
    if (ru.ruPatternEnd != null)
      parts.Add("name ends with " + ru.ruPatternEnd.Value);
    return string.Join(", ", ru.ruTags.Select(t => t.ltcLt.pgName)) + (ru.ruShowPopup ? " (popup)" : "") + ": " + string.Join("; ", parts);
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
