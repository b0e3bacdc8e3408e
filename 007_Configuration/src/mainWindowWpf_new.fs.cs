/*
 * Connects the rules window and the tabble menus to the F# logic. Each operation is wrapped as an
 * FSharpFunc object that keeps its arguments in fields and passes them to mainRec or rulesDialog
 * when invoked. Click handlers read the selection from Globals.gWndRules.lbRules: editing needs
 * exactly one selected item, while deleting maps every selected item to its rule and runs the
 * deletion through Misc.execInThread. That deletion removes each rule, clears the rules cache,
 * stores the list in rulesDialog.gLastDeletedRules under critSec, and then refills the list box.
 * Attacher and detacher pairs add or remove a MouseButtonEventHandler on a TextBlock, and
 * factories turn a curried F# callback into such a delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;
using BelmeVan;

public static partial class Tabbles_logic
{
  /// <summary>
  /// Holds the arguments for mainRec.openTabbleContextMenu2 so the call can wait until a userData
  /// is supplied; each Invoke reuses the same stored values with the uid it is given.
  /// </summary>
  [Serializable]
  internal class TabbleContextMenuOpener : FSharpFunc<userData, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_logic.QuickOpenDialogHandler menuInitializer;

    public FSharpList<Misc.AkEntry> akas;

    /// <summary>
    /// An FSharpOption of Button; None is represented as null, and the value is passed through
    /// unchanged.
    /// </summary>
    public FSharpOption<Button> plac_target;

    public Misc.tabble_menu_kind menuKind;

    public FSharpOption<wnd_file_panel> filePanel;

    /// <summary>
    /// Passed to openTabbleContextMenu2; when it runs is decided by that method, not here.
    /// </summary>
    public FSharpFunc<Unit, Unit> cleanupCode;

    [DebuggerNonUserCode()]
    internal TabbleContextMenuOpener(QuickOpenDialogHandler a, FSharpList<Misc.AkEntry> akas, FSharpOption<Button> plac_target, Misc.tabble_menu_kind menuKind, FSharpOption<wnd_file_panel> filePanel, FSharpFunc<Unit, Unit> cleanupCode)
    {
      this.menuInitializer = a;
      this.akas = akas;
      this.plac_target = plac_target;
      this.menuKind = menuKind;
      this.filePanel = filePanel;
      this.cleanupCode = cleanupCode;
    }

    [DebuggerNonUserCode()]
    public override Unit Invoke(userData uid)
    {
      Tabbles_logic.QuickOpenDialogHandler menuInitializer = this.menuInitializer;
      FSharpList<Misc.AkEntry> akas = this.akas;
      FSharpOption<Button> plac_target = this.plac_target;
      Misc.tabble_menu_kind menuKind = this.menuKind;
      FSharpOption<wnd_file_panel> filePanel = this.filePanel;
      FSharpFunc<Unit, Unit> cleanupCode = this.cleanupCode;
      mainRec.openTabbleContextMenu2(akas, plac_target, menuKind, filePanel, cleanupCode, uid);
      return null;
    }
  }

  /// <summary>
  /// A five-argument function object handed to initEditSingleRuleDialog; calling it does not create
  /// anything yet, it returns a QuickTabbleCreator that still needs a userData.
  /// </summary>
  [Serializable]
  internal class QuickDialogFactory : OptimizedClosures.FSharpFunc<bool, FSharpOption<string>, uc_quick_tabble_selector, Window, arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>
  {
    internal QuickDialogFactory()
    {
    }

    public override FSharpFunc<userData, Unit> Invoke(bool hideFileNamePattern, FSharpOption<string> prefillName, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
    {
      // The new creator captures this factory along with the five arguments, so each call yields a
      // separate pending action.
      return new Tabbles_logic.QuickTabbleCreator(this, hideFileNamePattern, prefillName, ts, dialog_win, arm);
    }
  }

  /// <summary>
  /// Deferred call to mainRec.ui_create_tabble_on_the_fly, built by QuickDialogFactory; the
  /// captured dialog window and selector are the ones current when the factory was invoked.
  /// </summary>
  [Serializable]
  internal class QuickTabbleCreator : FSharpFunc<userData, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Tabbles_logic.QuickDialogFactory quickDialogFactory;

    public bool hideFileNamePattern;

    public FSharpOption<string> prefillName;

    public uc_quick_tabble_selector ts;

    public Window dialog_win;

    public arrange_mode_quick_dialog arm;

    [DebuggerNonUserCode()]
    internal QuickTabbleCreator(QuickDialogFactory a, bool hideFileNamePattern, FSharpOption<string> prefillName, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
    {
      this.quickDialogFactory = a;
      this.hideFileNamePattern = hideFileNamePattern;
      this.prefillName = prefillName;
      this.ts = ts;
      this.dialog_win = dialog_win;
      this.arm = arm;
    }

    [DebuggerNonUserCode()]
    public override Unit Invoke(userData uid)
    {
      Tabbles_logic.QuickDialogFactory quickDialogFactory = this.quickDialogFactory;
      bool hideFileNamePattern = this.hideFileNamePattern;
      FSharpOption<string> prefillName = this.prefillName;
      uc_quick_tabble_selector ts = this.ts;
      Window dialog_win = this.dialog_win;
      arrange_mode_quick_dialog arm = this.arm;
      mainRec.ui_create_tabble_on_the_fly(hideFileNamePattern, prefillName, ts, dialog_win, arm, uid);
      return null;
    }
  }

  /// <summary>
  /// Two-argument function object that opens the rule editor for a given rule; its body is the same
  /// as RuleEditWithUidHandler's.
  /// </summary>
  [Serializable]
  internal class RuleEditDialogOpener : OptimizedClosures.FSharpFunc<logicalRule, userData, Unit>
  {
    internal RuleEditDialogOpener()
    {
    }

    public override Unit Invoke(logicalRule ru, userData uid)
    {
      mainRec.uiEditRuleWithDialog(ru, uid);
      return null;
    }
  }

  /// <summary>
  /// Mouse handler that opens a blank wndEditRule for a new rule, owned by the rules window and
  /// bound to the uid captured at construction.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class EditRuleClickHandler
  {
    public userData uid;

    public EditRuleClickHandler(userData uid)
    {
      this.uid = uid;
    }

    internal void Invoke(object sender, global::System.Windows.Input.MouseButtonEventArgs e)
    {
      wndEditRule wndEditRule = new wndEditRule();
      Misc.setOwnerSafe(wndEditRule, Globals.gWndRules);
      // Clears the folder label and the target tabble caption so the dialog does not show text
      // from another rule.
      wndEditRule.lblFolder.Text = "";
      wndEditRule.btnTargetTabble.Content = "";
      // The three type arguments fix the curried shapes of the quick-fill and quick-open callbacks
      // and the file panel type; the function objects passed after the window supply list loading,
      // text and file-name matching, the quick dialog and rule editing.
      editRule.initEditSingleRuleDialog<
        FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>,
        FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>,
        wnd_file_panel>(new QuickFillStart(), new QuickOpenStart(), new QuickDialogComputeAction(), Misc.g_size_quick_open, wndEditRule, null, new ListItemsLoader(), new CriterionTextMatcher(), new FileNamePatternMatcher(), new QuickOpenDialogHandler(), new QuickDialogFactory(), new RuleEditDialogOpener(), uid);
      // These assignments come after the init call, so they win over any state that call set:
      // folder and pattern criteria start unchecked, their inputs are disabled, and one-click
      // tagging starts checked.
      wndEditRule.chkFolder.IsChecked = false;
      wndEditRule.chkPattern.IsChecked = false;
      wndEditRule.chkPatternNeg.IsChecked = false;
      wndEditRule.btnFolder.IsEnabled = false;
      wndEditRule.txtFileNamePattern.IsEnabled = false;
      wndEditRule.txtFileNamePatternNeg.IsEnabled = false;
      wndEditRule.txtFileNamePatternEnd.IsEnabled = false;
      wndEditRule.txtRegExp.IsEnabled = false;
      wndEditRule.chkOneClickTagging.IsChecked = true;
      wndEditRule.chkSubfolders.IsEnabled = false;
      wndEditRule.btnTargetTabble.IsEnabled = false;
      wndEditRule.chkMatchFullPath.IsEnabled = false;
      wndEditRule.chkMatchFullPathNeg.IsEnabled = false;
      wndEditRule.chkWholeWord.IsEnabled = false;
      wndEditRule.chkWholeWordNeg.IsEnabled = false;
      // The flag is true only while the modal dialog is open; ShowDialog blocks until the window
      // closes, and then the flag is reset.
      mainSplit2.gHideFileNamePatternToCreateRule = true;
      wndEditRule.ShowDialog();
      mainSplit2.gHideFileNamePatternToCreateRule = false;
    }
  }

  /// <summary>
  /// Adds the given delegate to the TextBlock's MouseLeftButtonDown; its partner,
  /// TextBlockMouseDownDetacher, removes it.
  /// </summary>
  [Serializable]
  internal class TextBlockMouseDownAttacher : FSharpFunc<MouseButtonEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public TextBlock eventTarget;

    internal TextBlockMouseDownAttacher(TextBlock eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(MouseButtonEventHandler eventDelegate)
    {
      this.eventTarget.MouseLeftButtonDown += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Removing only takes effect for a delegate equal to one that was added, so the caller must pass
  /// the same MouseButtonEventHandler it attached.
  /// </summary>
  [Serializable]
  internal class TextBlockMouseDownDetacher : FSharpFunc<MouseButtonEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public TextBlock eventTarget;

    internal TextBlockMouseDownDetacher(TextBlock eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(MouseButtonEventHandler eventDelegate)
    {
      this.eventTarget.MouseLeftButtonDown -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried F# callback (sender, then event args) to the MouseButtonEventHandler
  /// signature.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class MouseDownCallbackHolder
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>> callback;

    public MouseDownCallbackHolder(FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, global::System.Windows.Input.MouseButtonEventArgs e)
    {
      // InvokeFast applies both arguments in one call instead of applying them one at a time.
      FSharpFunc<object, global::System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Each call wraps the callback in a new holder, so two calls with the same callback give
  /// delegates with different targets that are not equal; detaching needs the exact delegate this
  /// returned.
  /// </summary>
  [Serializable]
  internal class MouseDownHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
  {
    internal MouseDownHandlerFactory()
    {
    }

    public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
    {
      return new MouseButtonEventHandler(new MouseDownCallbackHolder(callback).Invoke);
    }
  }

  /// <summary>
  /// Mouse handler that edits the single selected rule in the rules list with the captured uid.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class EditSelectedRuleHandler
  {
    public userData uid;

    public EditSelectedRuleHandler(userData uid)
    {
      this.uid = uid;
    }

    internal void Invoke(object sender, global::System.Windows.Input.MouseButtonEventArgs e)
    {
      IList selectedItems = Globals.gWndRules.lbRules.SelectedItems;
      // With nothing selected, it shows an info message owned by the rules window and stops.
      if (selectedItems.Count == 0)
      {
        MessageBoxUtils.showWithOwner(Globals.gWndRules, Resource1.noRuleSelected, Resource1.infoLong);
        return;
      }
      // With two or more selected, it asks the user to pick one rule; editing only goes ahead when
      // Count is exactly 1.
      if (selectedItems.Count > 1)
      {
        MessageBoxUtils.showWithOwner(Globals.gWndRules, Resource1.editOneRule, Resource1.infoLong);
        return;
      }
      // The hard cast throws InvalidCastException if the item is not a ucRuleListItem; a Rule of
      // None comes back as a null option.
      FSharpOption<logicalRule> logicalRule = ((ucRuleListItem)selectedItems[0]).Rule;
      logicalRule logicalRule2;
      if (logicalRule != null)
      {
        logicalRule2 = logicalRule.Value;
      }
      else
      {
        // An item with no rule goes to fail2 instead of reaching the editor.
        logicalRule2 = Tabbles_decl.fail2<logicalRule>("vfvf98j3euinj3f");
      }
      mainRec.uiEditRuleWithDialog(logicalRule2, uid);
    }
  }

  /// <summary>
  /// Attaches a handler to the edit-rule TextBlock's MouseLeftButtonDown; same pattern as
  /// TextBlockMouseDownAttacher.
  /// </summary>
  [Serializable]
  internal class TextBlockRuleMouseDownAttacher : FSharpFunc<MouseButtonEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public TextBlock eventTarget;

    internal TextBlockRuleMouseDownAttacher(TextBlock eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(MouseButtonEventHandler eventDelegate)
    {
      this.eventTarget.MouseLeftButtonDown += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Detaches a handler added by TextBlockRuleMouseDownAttacher; it needs the same delegate
  /// instance.
  /// </summary>
  [Serializable]
  internal class TextBlockRuleMouseDownDetacher : FSharpFunc<MouseButtonEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public TextBlock eventTarget;

    internal TextBlockRuleMouseDownDetacher(TextBlock eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(MouseButtonEventHandler eventDelegate)
    {
      this.eventTarget.MouseLeftButtonDown -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Same adapter as MouseDownCallbackHolder, used for the rule-item handlers.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ItemMouseDownCallbackHolder
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>> callback;

    public ItemMouseDownCallbackHolder(FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, global::System.Windows.Input.MouseButtonEventArgs e)
    {
      FSharpFunc<object, global::System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Builds a new MouseButtonEventHandler for each callback, so each result is a distinct delegate.
  /// </summary>
  [Serializable]
  internal class ItemMouseDownHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
  {
    internal ItemMouseDownHandlerFactory()
    {
    }

    public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
    {
      return new MouseButtonEventHandler(new ItemMouseDownCallbackHolder(callback).Invoke);
    }
  }

  /// <summary>
  /// Maps an index to the rule of the list item at that position; the index must lie in 0..Count-1
  /// of the captured list.
  /// </summary>
  [Serializable]
  internal class SelectedItemRuleGetter : FSharpFunc<int, logicalRule>
  {
    public IList sourceItems;

    internal SelectedItemRuleGetter(IList sourceItems)
    {
      this.sourceItems = sourceItems;
    }

    public override logicalRule Invoke(int i)
    {
      // Reads from the live SelectedItems list, so this must run before the selection changes;
      // DeleteSelectedRulesHandler maps all indexes at once on the click.
      object obj = this.sourceItems[i];
      ucRuleListItem ucRuleListItem = (ucRuleListItem)obj;
      FSharpOption<logicalRule> logicalRule = ucRuleListItem.Rule;
      if (logicalRule != null)
      {
        return logicalRule.Value;
      }
      // An item whose Rule is None goes to fail2 instead of producing a rule.
      return Tabbles_decl.fail2<logicalRule>("h665vfvf98jsdds3euinj3f");
    }
  }

  /// <summary>
  /// Replaces rulesDialog.gLastDeletedRules with the given list; earlier deletions are not kept.
  /// DeleteRulesAction runs it inside critSec.
  /// </summary>
  [Serializable]
  internal class LastDeletedRulesSetter : FSharpFunc<Unit, Unit>
  {
    public FSharpList<logicalRule> deletedRules;

    internal LastDeletedRulesSetter(FSharpList<logicalRule> deletedRules)
    {
      this.deletedRules = deletedRules;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      rulesDialog.gLastDeletedRules = this.deletedRules;
      return null;
    }
  }

  /// <summary>
  /// Rule editor callback passed to fillListboxWithRules, so the refilled list can open the editor
  /// with the same uid.
  /// </summary>
  [Serializable]
  internal class RuleEditWithUidHandler : OptimizedClosures.FSharpFunc<logicalRule, userData, Unit>
  {
    internal RuleEditWithUidHandler()
    {
    }

    public override Unit Invoke(logicalRule ru, userData uid)
    {
      mainRec.uiEditRuleWithDialog(ru, uid);
      return null;
    }
  }

  /// <summary>
  /// Background work for deleting rules; the list is fixed when the action is created, so later
  /// selection changes do not affect it.
  /// </summary>
  [Serializable]
  internal class DeleteRulesAction : FSharpFunc<Unit, Unit>
  {
    public userData uid;

    public FSharpList<logicalRule> deletedRules;

    internal DeleteRulesAction(userData uid, FSharpList<logicalRule> deletedRules)
    {
      this.uid = uid;
      this.deletedRules = deletedRules;
    }

    /// <summary>
    /// Deletes the rules, keeps them as the last deleted ones (for recover) and refills the rules
    /// list.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      // Each rule is deleted in its own call to dbFunctionsWithTransactions.deleteLogicalRule, in
      // list order.
      foreach (logicalRule ru in this.deletedRules)
      {
        dbFunctionsWithTransactions.deleteLogicalRule(ru);
      }
      // The cache is cleared once after the loop, not after each rule.
      dbFunctionsWithTransactions.clearRulesCache.Invoke(null);
      // Recording happens after the database deletions, so gLastDeletedRules only changes once
      // they have all returned.
      critSec<Unit>(new LastDeletedRulesSetter(this.deletedRules));
      // Refilling comes last, after the deletions and the cache clear.
      rulesDialog.fillListboxWithRules(new RuleEditWithUidHandler(), this.uid);
      return null;
    }
  }

  /// <summary>
  /// Mouse handler that deletes every selected rule in the rules list.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DeleteSelectedRulesHandler
  {
    public userData uid;

    public DeleteSelectedRulesHandler(userData uid)
    {
      this.uid = uid;
    }

    internal void Invoke(object sender, global::System.Windows.Input.MouseButtonEventArgs e)
    {
      IList selectedItems = Globals.gWndRules.lbRules.SelectedItems;
      // With nothing selected, it shows the same message as editing and returns, so the index
      // range below is never empty.
      if (selectedItems.Count == 0)
      {
        MessageBoxUtils.showWithOwner(Globals.gWndRules, Resource1.noRuleSelected, Resource1.infoLong);
        return;
      }
      // Builds the indexes 0..Count-1; with 3 selected items, RangeInt32(0, 1, 2) gives [0; 1; 2].
      FSharpList<int> list = SeqModule.ToList(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(0, 1, selectedItems.Count - 1)));
      // Reads the rules on the calling thread, so the background action gets a finished list and
      // not the live SelectedItems.
      FSharpList<logicalRule> deletedRules = ListModule.Map(new SelectedItemRuleGetter(selectedItems), list);
      // The database work, the cache clear and the refill all run through Misc.execInThread
      // instead of inside the click handler.
      Misc.execInThread.Invoke(new DeleteRulesAction(uid, deletedRules));
    }
  }

  /// <summary>
  /// Attaches a handler to the delete TextBlock's MouseLeftButtonDown.
  /// </summary>
  [Serializable]
  internal class TextBlockDeleteMouseDownAttacher : FSharpFunc<MouseButtonEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public TextBlock eventTarget;

    internal TextBlockDeleteMouseDownAttacher(TextBlock eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(MouseButtonEventHandler eventDelegate)
    {
      this.eventTarget.MouseLeftButtonDown += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Detaches a handler added by TextBlockDeleteMouseDownAttacher; it needs the delegate instance
  /// that was attached.
  /// </summary>
  [Serializable]
  internal class TextBlockDeleteMouseDownDetacher : FSharpFunc<MouseButtonEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public TextBlock eventTarget;

    internal TextBlockDeleteMouseDownDetacher(TextBlock eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(MouseButtonEventHandler eventDelegate)
    {
      this.eventTarget.MouseLeftButtonDown -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Same adapter as MouseDownCallbackHolder, used for the delete handlers.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DeleteCallbackHolder
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>> callback;

    public DeleteCallbackHolder(FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, global::System.Windows.Input.MouseButtonEventArgs e)
    {
      FSharpFunc<object, global::System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Turns a curried callback into a new MouseButtonEventHandler; keep the result to detach it
  /// later.
  /// </summary>
  [Serializable]
  internal class DeleteHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
  {
    internal DeleteHandlerFactory()
    {
    }

    public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
    {
      return new MouseButtonEventHandler(new DeleteCallbackHolder(callback).Invoke);
    }
  }

  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed partial class RuleTagSequence : GeneratedSequenceBase<phTag>
  {
    /// <summary>
    /// Sequence of phTag values tied to a rule; the constructor stores the rule, the current tag,
    /// the enumerator over logicalTagWithColor values, pc and current exactly as given.
    /// </summary>
    public logicalRule Rule;

    public logicalTagWithColor CurrentTag;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public global::System.Collections.Generic.IEnumerator<logicalTagWithColor> @enum;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTag current;

    public RuleTagSequence(logicalRule rule, logicalTagWithColor currentTag, global::System.Collections.Generic.IEnumerator<logicalTagWithColor> @enum, int pc, phTag current)
    {
      this.Rule = rule;
      this.CurrentTag = currentTag;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }
  }
}
