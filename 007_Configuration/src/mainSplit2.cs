/*
 * Rebuilds the quick dialog's tabble list each time the typed text changes, and supplies small F#
 * function objects and a lazy sequence used with file panels. The text-changed handler only
 * schedules work. DispatchQuickDialogRebuild reads the typed text through the dispatcher and picks
 * a matching criterion from the typing kind. It then fills either the flat list or the tree from a
 * cached global result, passing the cancellation token on. The aka predicates test a panel's ats
 * for an entry by structural equality, and UIElementTabbleSequence walks a panel's sp_atb children
 * and yields the selectable tabble of each atb_block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using BelmeVan;
using static Tabbles_decl;
using static Misc;
using static MiscAfterDb;

public static partial class mainSplit2 {
  /// <summary>
  /// Builds nothing itself: it hands a CancelPreviousQuickDialogRebuildAction and a
  /// QuickDialogListRebuildAction, carrying both fill functions, the selector, window and arrange
  /// mode, to execInThreadForceNewThread2.
  /// </summary>
  public static void onTextChangedInQuickDialog_RebuildList<T>(FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>quickFillTreeBg, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>riempi_lista_tabble_recenti_per_dialog_bg, uc_quick_tabble_selector ts, System.Windows.Window dialog_win, arrange_mode_quick_dialog arm, T disableDropdown) {
    execInThreadForceNewThread2(
      new CancelPreviousQuickDialogRebuildAction(),
      new QuickDialogListRebuildAction(
        quickFillTreeBg, riempi_lista_tabble_recenti_per_dialog_bg, ts, dialog_win, arm
      )
    );
  }

  /// <summary>
  /// UI state is read and changed only through gui2 and RunOnDispatcher calls; the fills receive
  /// cancToken so that a newer rebuild can stop them.
  /// </summary>
  internal static void DispatchQuickDialogRebuild(FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>quickFillTreeBg, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>riempi_lista_tabble_recenti_per_dialog_bg, uc_quick_tabble_selector ts, System.Windows.Window dialog_win, arrange_mode_quick_dialog arm, CancellationToken cancToken, userData uid, che_cosa_sto_digitando_da_tastiera ccsddt, Unit unitVar) {
    // The typed text is read at Background priority; an empty string makes atLeastOneCharTyped
    // false, and both fills receive that flag.
    string label_contents = gui2<string>(DispatcherPriority.Background).Invoke(new QuickDialogTypedTextReader(ts));
    bool atLeastOneCharTyped = label_contents.Length > 0;
    matching_criterion againstWhat;

    // Example: ccs_move_tabble matches against gMcQuickUntag, ccs_filter_tag against gMcQuickTag,
    // and ccs_filter_2_tags or any kind not listed falls back to gMcQuickOpen.
    switch (ccsddt) {
      case var _ when ccsddt.Tag == che_cosa_sto_digitando_da_tastiera.Tags.ccs_filter_2_tags:
        againstWhat = gMcQuickOpen;
        break;
      case var _ when (ccsddt.Tag == che_cosa_sto_digitando_da_tastiera.Tags.ccs_favorite_new_tabble || ccsddt.Tag == che_cosa_sto_digitando_da_tastiera.Tags.ccs_filter_tag):
        againstWhat = gMcQuickTag;
        break;
      case var _ when ccsddt.Tag == che_cosa_sto_digitando_da_tastiera.Tags.ccs_move_tabble:
        againstWhat = gMcQuickUntag;
        break;
      default:
        againstWhat = gMcQuickOpen;
        break;
    }

    // Only AmqFlat carries a compact_sort and takes the flat-list path; every other arrange mode
    // goes on to the tree path below.
    if (arm is arrange_mode_quick_dialog.AmqFlat arm_flat) {
      compact_sort compactSort = arm_flat.Item;
      // The flat list is made visible at Normal priority before the cache is read, so it is shown
      // even when nothing is cached.
      RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ShowFlatListAction(ts));
      FSharpOption<FSharpList<logicalTabbleWithInitData>> tabbles = Misc.gQuickDialogTabblesForFlatView;

      // A null FSharpOption is F# None: with no cached flat result the list is shown but not
      // refilled.
      if (tabbles != null) {
        FSharpList<logicalTabbleWithInitData> tabbles_ = tabbles.Value;
        // The cached tags are first passed through CompatibleTabbleSequence, which gets the cancellation
        // token, and then filtered by the typed text under the chosen criterion.
        FSharpList<logicalTabbleWithInitData> tabbles2 =
          ListModule.Filter<logicalTabbleWithInitData>(
            new TabbleNameContainsTextPredicate(
              label_contents, againstWhat
            ),
            SeqModule.ToList<logicalTabbleWithInitData>(
              new mainRec.CompatibleTabbleSequence(cancToken, ccsddt, uid, tabbles_, null, null, 0, null)
            )
          );

        // For every typing kind except tag 0, the list shows only normal local tags (the fill's
        // devoVedereSoloTabbleNormaliLocali).
        bool needGotoFirst2 = ccsddt.Tag != che_cosa_sto_digitando_da_tastiera.Tags.ccs_quick_open;

        // Arguments follow the curried order of the parameter type; needGotoFirst2 and
        // atLeastOneCharTyped are both bool, so swapping them would still compile but change
        // behaviour.
        riempi_lista_tabble_recenti_per_dialog_bg
          .Invoke(cancToken)
          .Invoke(DispatcherPriority.Background)
          .Invoke(ts.lv_recent_tabbles)
          .Invoke(needGotoFirst2)
          .Invoke(ts.wp_tabbles)
          .Invoke(ts)
          .Invoke(compactSort)
          .Invoke(tabbles2)
          .Invoke(atLeastOneCharTyped)
          .Invoke(label_contents)
          .Invoke(againstWhat)
          .Invoke(dialog_win)
          .Invoke(arm)
          .Invoke(uid);
      }

      // Ends here so that flat mode never runs the tree fill.
      return;
    }

    // Shows the tree on the UI thread and returns the Style that the tree fill applies to its item
    // buttons.
    Style button_style = gui2<Style>(DispatcherPriority.Background).Invoke(new ShowTreeAndGetItemStyleFunction(ts));

    FSharpOption<suggestedTabblesComputationResult> oSuggestedTabbles = Misc.gQuickDialogTabblesForTreeView;

    // As in flat mode, None in the tree cache leaves the tree shown but unfilled.
    if (oSuggestedTabbles != null) {
      suggestedTabblesComputationResult suggestedTabbles = oSuggestedTabbles.Value;

      // Unlike the flat fill, the tree fill receives the typing kind itself and is always given
      // Qod_enableDropdownMenu.
      quickFillTreeBg
        .Invoke(cancToken)
        .Invoke(ccsddt)
        .Invoke(suggestedTabbles)
        .Invoke(uid)
        .Invoke(DispatcherPriority.Background)
        .Invoke(ts.tv_cats)
        .Invoke(ts.wp_tabbles)
        .Invoke(ts)
        .Invoke(atLeastOneCharTyped)
        .Invoke(label_contents)
        .Invoke(againstWhat)
        .Invoke(dialog_win)
        .Invoke(arm)
        .Invoke(button_style)
        .Invoke(QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu);
    }
  }

  /// <summary>
  /// True when the active tabble's at_ak equals the target entry's tabble under F# generic
  /// structural equality, not reference equality.
  /// </summary>
  internal class AkaMatchPredicate : FSharpFunc<activeTabbleAndData, bool> {
    public AkEntry Target;

    internal AkaMatchPredicate(AkEntry target) {
      this.Target = target;
    }

    public override bool Invoke(activeTabbleAndData at) {
      phTabble atTabble = at.atdAt.at_ak;
      phTabble akaTabble = Target.tabble;
      return atTabble.Equals(akaTabble, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// True when the panel's ats already contain an entry whose at_ak equals the given entry's tabble,
  /// compared with F# structural equality.
  /// </summary>
  internal class FilePanelHasAka : FSharpFunc<AkEntry, bool> {
    public wnd_file_panel FilePanel;

    internal FilePanelHasAka(wnd_file_panel filePanel) {
      this.FilePanel = filePanel;
    }

    public override bool Invoke(AkEntry aka) {
      return SeqModule.Exists<activeTabbleAndData>(new AkaMatchPredicate(aka), FilePanel.ats);
    }
  }

  /// <summary>
  /// Same test as AkaMatchPredicate; only FilePanelLacksAka uses it.
  /// </summary>
  internal class AkaMatchPredicateForNegation : FSharpFunc<activeTabbleAndData, bool> {
    public AkEntry Target;

    internal AkaMatchPredicateForNegation(AkEntry target) {
      this.Target = target;
    }

    public override bool Invoke(activeTabbleAndData at) {
      phTabble atTabble = at.atdAt.at_ak;
      phTabble akaTabble = Target.tabble;
      return atTabble.Equals(akaTabble, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  internal class FilePanelLacksAka : FSharpFunc<AkEntry, bool> {
    public wnd_file_panel FilePanel;

    internal FilePanelLacksAka(wnd_file_panel filePanel) {
      this.FilePanel = filePanel;
    }

    /// <summary>
    /// Negates the search over ats, so an empty ats yields true for every entry.
    /// </summary>
    public override bool Invoke(AkEntry aka) {
      return !SeqModule.Exists<activeTabbleAndData>(new AkaMatchPredicateForNegation(aka), FilePanel.ats);
    }
  }

  /// <summary>
  /// Each Invoke returns a fresh enumerator of the collection, so every enumeration built from it
  /// starts at the first child.
  /// </summary>
  internal class UIElementEnumeratorFactory : FSharpFunc<Unit, IEnumerator> {
    public UIElementCollection inputSequence;

    internal UIElementEnumeratorFactory(UIElementCollection inputSequence) {
      this.inputSequence = inputSequence;
    }

    public override IEnumerator Invoke(Unit unitVar) {
      return inputSequence.GetEnumerator();
    }
  }

  internal class EnumeratorMoveNextFunc : FSharpFunc<IEnumerator, bool> {
    internal EnumeratorMoveNextFunc() {
    }

    public override bool Invoke(IEnumerator enumerator) {
      return enumerator.MoveNext();
    }
  }

  internal class EnumeratorCurrentFunc : FSharpFunc<IEnumerator, UIElement> {
    internal EnumeratorCurrentFunc() {
    }

    public override UIElement Invoke(IEnumerator enumerator) {
      // UIElementCollection holds UIElements, so this cast matches what the collection contains.
      return (UIElement)enumerator.Current;
    }
  }

  internal sealed partial class UIElementTabbleSequence : GeneratedSequenceBase<ISelectableTabble> {
    public wnd_file_panel FilePanel;
    public UIElement Child;
    public IEnumerator<UIElement> ChildEnumerator;
    public ISelectableTabble Item;
    public IEnumerator<ISelectableTabble> InnerEnumerator;
    /// <summary>
    /// 0 means not started, 1 walking children with no inner enumerator open, 2 inner enumerator
    /// open, 3 a value was just yielded, 4 finished.
    /// </summary>
    public int State;
    public ISelectableTabble CurrentValue;

    public UIElementTabbleSequence(wnd_file_panel filePanel, UIElement child, IEnumerator<UIElement> childEnumerator, ISelectableTabble item, IEnumerator<ISelectableTabble> innerEnumerator, int state, ISelectableTabble currentValue) {
      this.FilePanel = filePanel;
      this.Child = child;
      this.ChildEnumerator = childEnumerator;
      this.Item = item;
      this.InnerEnumerator = innerEnumerator;
      this.State = state;
      this.CurrentValue = currentValue;
    }

    /// <summary>
    /// Returns 1 with the value in LastGenerated, or 0 when done; next is never assigned. Trace for
    /// children [block A, TextBlock, block B]: the first call yields A's tc_ist (state 3); the
    /// second call exhausts A's singleton, skips the TextBlock and yields B's; the third call finds
    /// no more children and returns 0.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<ISelectableTabble> next) {
      switch (State) {
        case 0:
          UIElementCollection children = FilePanel.sp_atb.Children;
          ChildEnumerator = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, UIElement>(
            new UIElementEnumeratorFactory(children),
            new EnumeratorMoveNextFunc(),
            new EnumeratorCurrentFunc()).GetEnumerator();
          State = 1;
          break;
        // Entering in state 1 ends the sequence, because a successful yield always leaves the
        // state at 3.
        case 1:
          return Finish();
        case 2:
          ReleaseInner();
          break;
        // Each inner sequence holds at most one item, so this retry finds nothing and the outer
        // loop resumes.
        case 3:
          Item = null;
          if (TryYieldInner()) {
            return 1;
          }
          ReleaseInner();
          break;
        case 4:
          CurrentValue = null;
          return 0;
      }

      // Children that are not atb_block give an empty inner sequence and are passed over without
      // yielding.
      while (ChildEnumerator.MoveNext()) {
        Child = ChildEnumerator.Current;
        atb_block block = Child as atb_block;
        IEnumerable<ISelectableTabble> items;
        if (block != null) {
          items = SeqModule.Singleton<ISelectableTabble>(Misc.tcOfAtbBlock(block).tc_ist);
        } else {
          items = SeqModule.Empty<ISelectableTabble>();
        }
        InnerEnumerator = items.GetEnumerator();
        State = 2;
        if (TryYieldInner()) {
          return 1;
        }
        ReleaseInner();
      }

      return Finish();
    }

    /// <summary>
    /// On success, the state and CurrentValue are set before returning so that the next call
    /// resumes in case 3.
    /// </summary>
    private bool TryYieldInner() {
      if (InnerEnumerator.MoveNext()) {
        Item = InnerEnumerator.Current;
        State = 3;
        CurrentValue = Item;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Dropping to state 1 before disposing tells Close that the inner enumerator no longer needs
    /// releasing.
    /// </summary>
    private void ReleaseInner() {
      State = 1;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ISelectableTabble>>(InnerEnumerator);
      InnerEnumerator = null;
      Child = null;
    }

    /// <summary>
    /// Moves to state 4 before disposing the children enumerator, so later calls and Close treat
    /// the sequence as finished.
    /// </summary>
    private int Finish() {
      State = 4;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(ChildEnumerator);
      ChildEnumerator = null;
      CurrentValue = null;
      return 0;
    }

    /// <summary>
    /// Each state change comes before its Dispose, so a throwing Dispose cannot repeat: state 3
    /// goes to 1, then to 4, and the loop ends. Only the last exception caught is rethrown, after
    /// both enumerators have had their chance to be disposed.
    /// </summary>
    public override void Close() {
      Exception error = null;
      while (State != 4) {
        try {
          if (State == 2 || State == 3) {
            State = 1;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ISelectableTabble>>(InnerEnumerator);
          }
          if (State == 1) {
            State = 4;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(ChildEnumerator);
          }
          State = 4;
          CurrentValue = null;
        } catch (Exception e) {
          error = e;
        }
      }
      if (error != null) {
        throw error;
      }
    }

    /// <summary>
    /// True while an enumerator may still be open, which tells the runtime that Close has cleanup
    /// to do.
    /// </summary>
    public override bool CheckClose {
      get {
        return State == 1 || State == 2 || State == 3;
      }
    }

    public override ISelectableTabble LastGenerated {
      [DebuggerNonUserCode]
      get {
        return CurrentValue;
      }
    }
  }
}
