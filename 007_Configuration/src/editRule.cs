/*
 * Saves a rule from the rule-editing window. The static properties expose mutable cells kept in
 * App.Configuration.EditRuleGlobals, which hold the folder, labels and patterns chosen in the
 * dialog. SaveRule reads these cells, keeping each part only when its flag is set, and reads the
 * window's controls through RunOnDispatcher. It then calls UpdateRule, closes the window and
 * refills the rules list box.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Windows.Media;
using System.Windows.Threading;
using BelmeVan;
using static Tabbles_decl;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class editRule
{
  /// <summary>
  /// Each property returns the FSharpRef cell itself, not its contents, so values written to
  /// .contents are what SaveRule reads later.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharpRef<FSharpOption<Misc.pathAndDiskId>> currentPath
  {
    get
    {
      return App.Configuration.EditRuleGlobals.currentPath;
    }
  }

  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharpRef<FSharpList<phTag>> currentLabels
  {
    get
    {
      return App.Configuration.EditRuleGlobals.currentLabels;
    }
  }

  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharpRef<FSharpList<string>> currentPatterns
  {
    get
    {
      return App.Configuration.EditRuleGlobals.currentPatterns;
    }
  }

  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharpRef<FSharpList<string>> currentPatternsNeg
  {
    get
    {
      return App.Configuration.EditRuleGlobals.currentPatternsNeg;
    }
  }

  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharpRef<FSharpOption<string>> currentPatternEnd
  {
    get
    {
      return App.Configuration.EditRuleGlobals.currentPatternEnd;
    }
  }

  /// <summary>
  /// Each boolean flag decides whether one part of the rule is included; a cleared flag gives an
  /// empty list or None for that part, whatever the shared cells hold.
  /// </summary>
  internal static void SaveRule(wndEditRule wed, FSharpOption<logicalRule> ruleToEdit, FSharpFunc<logicalRule, FSharpFunc<userData, Unit>> uiEditRuleWithDialog, userData uid, bool specificatoUnTabble, bool specificataUnaCartella, bool specificatoUnPattern, bool specificatoUnRegExp, bool specificatoUnPatternNeg, bool specificatoUnPatternEnd, Unit unitVar)
  {
    FSharpList<string> fsharpList;
    if (specificatoUnPattern)
      fsharpList = currentPatterns.contents;
    else
      fsharpList = FSharpList<string>.Empty;
    FSharpList<string> item1 = fsharpList;
    FSharpList<string> fsharpList1;
    if (specificatoUnPatternNeg)
      fsharpList1 = currentPatternsNeg.contents;
    else
      fsharpList1 = FSharpList<string>.Empty;
    FSharpList<string> item2 = fsharpList1;
    FSharpOption<rulePath> item3;
    if (specificataUnaCartella)
    {
      FSharpOption<Misc.pathAndDiskId> currentPath = editRule.currentPath.contents;
      // A set folder flag with no stored path is an error, raised through fail2 rather than saving
      // a rule without a folder.
      if (currentPath != null)
      {
        Misc.pathAndDiskId pathAndDiskId = currentPath.Value;
        // The subfolders checkbox belongs to the window, so it is read on the dispatcher thread as
        // WPF requires.
        item3 = FSharpOption<rulePath>.Some(new rulePath(pathAndDiskId.path, pathAndDiskId.diskId, RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, new SubfoldersCheckedGetter(wed))));
      }
      else
        item3 = Tabbles_decl.fail2<FSharpOption<rulePath>>("n0n99ng9iug");
    }
    else
      item3 = null;
    FSharpOption<rulePath> rulePathOpt = item3;
    FSharpOption<string> piTarget;
    if (specificatoUnRegExp)
      piTarget = RunOnDispatcher<object, FSharpOption<string>>(null, DispatcherPriority.Normal, new RegExpTextGetter(wed));
    else
      piTarget = null;
    FSharpOption<string> regexp = piTarget;
    FSharpList<phTag> fsharpList2;
    if (specificatoUnTabble)
      fsharpList2 = currentLabels.contents;
    else
      fsharpList2 = FSharpList<phTag>.Empty;
    FSharpList<phTag> item4 = fsharpList2;
    // Turns the chosen labels into a list of logicalTagWithColor; with the folder flag cleared
    // this list is empty.
    FSharpList<logicalTagWithColor> fsharpList3 = SeqModule.ToList<logicalTagWithColor>(new TagColorSequence(item4, null, new Color(), null, 0, null));
    FSharpOption<string> fsharpOption1;
    if (specificatoUnPatternEnd)
      fsharpOption1 = currentPatternEnd.contents;
    else
      fsharpOption1 = null;
    FSharpOption<string> patternEnd = fsharpOption1;
    logicalRule ruleEdited = RunOnDispatcher<object, logicalRule>(null, DispatcherPriority.Normal, new LogicalRuleBuilder(wed, uid, item1, item2, rulePathOpt, regexp, fsharpList3, patternEnd));
    // The two branches differ only in whether the original rule is passed to UpdateRule as Some.
    if (ruleToEdit != null)
    {
      logicalRule r = ruleToEdit.Value;
      UpdateRule(wed, uid, item1, item2, rulePathOpt, regexp, item4, patternEnd, FSharpOption<logicalRule>.Some(r));
      // The window is closed only after UpdateRule returns, and the list box is refilled
      // afterwards so it shows the saved rule.
      RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new WindowCloseAction(wed));
      rulesDialog.fillListboxWithRules(uiEditRuleWithDialog, uid);
    }
    else
    {
      UpdateRule(wed, uid, item1, item2, rulePathOpt, regexp, item4, patternEnd, null);
      RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new WindowCloseAction(wed));
      rulesDialog.fillListboxWithRules(uiEditRuleWithDialog, uid);
    }
  }
}
