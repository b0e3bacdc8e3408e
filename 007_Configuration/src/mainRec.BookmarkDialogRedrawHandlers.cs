/*
 * Connects the bookmark-creation window's WPF events and background work to F# function objects. A
 * worker continuation takes a cancellation token and looks up stored URLs with the same URL and
 * owner. When there are none, it fetches the page title and queues name-box and tutorial-panel
 * changes on the UI dispatcher; otherwise it hides the tutorial panel. Paired subscriber and
 * unsubscriber objects attach or detach a delegate on a TextBox or Button, and factories wrap
 * curried two-argument F# callbacks as WPF delegates through adapter classes. The quick-fill and
 * recent-list classes take a long curried argument list five at a time, carrying earlier groups
 * forward until the final group runs the fill.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using BelmeVan;
using System.Windows;
using System.ServiceModel;
using System.Windows.Controls;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public static partial class mainRec
{
  internal partial class UrlPasteContinuation : FSharpFunc<CancellationToken, Unit>
  {
    /// <summary>
    /// Each ThrowIfCancellationRequested raises OperationCanceledException before the next slow
    /// step or window update, so a run cancelled by then queues no further dispatcher work.
    /// </summary>
    public override Unit Invoke(CancellationToken cancToken)
    {
      cancToken.ThrowIfCancellationRequested();
      // Only whether this F# list is empty matters below; the stored URLs themselves are never
      // read.
      FSharpList<string> sameUrls = dbFunctionsWithTransactions.urlsWithSameUrlAndOwner(this.txtUrl);
      cancToken.ThrowIfCancellationRequested();
      // TailOrNull is null only for the empty F# list, so this branch runs when no match exists; a
      // one-element list has the empty list as its non-null tail and takes the else branch.
      if (sameUrls.TailOrNull == null)
      {
        // WPF controls may only be touched on their dispatcher thread, so every window change here
        // is queued through RunOnDispatcher rather than made from this worker.
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new NameInputDisabler(this.window));
        // The title is fetched on this worker thread, as the callee's name requires; a null option
        // is F#'s None and selects the enabler branch below instead of the updater.
        FSharpOption<string> title = Misc.titleOfUrl_mustExecInThread(this.txtUrl);
        // A cancel that arrives while the title is being fetched is caught here, before the title
        // can be queued for the window.
        cancToken.ThrowIfCancellationRequested();
        if (title != null)
        {
          string value = title.Value;
          // The updater receives the title string unwrapped from the option together with the
          // window captured by this closure.
          Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new NameInputUpdater(this.window, value));
        }
        else
          Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new NameInputEnabler(this.window));
        // The result of the last dispatcher call becomes this method's result on both paths: the
        // panel is shown only when no matching URL exists and hidden otherwise.
        return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new TutorialPanelShower(this.window));
      }
      else
        return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new TutorialPanelHider(this.window));
    }
  }

  /// <summary>
  /// Adds the given delegate to the captured TextBox's TextChanged event. Its partner
  /// TextChangedUnsubscriber removes by delegate equality, so detaching needs the very delegate
  /// instance that was added.
  /// </summary>
  [Serializable]
  internal class TextChangedSubscriber : FSharpFunc<TextChangedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public TextBox eventTarget;

    internal TextChangedSubscriber(TextBox eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(TextChangedEventHandler eventDelegate)
    {
      TextBox textBox = this.eventTarget;
      textBox.TextChanged += eventDelegate;
      // F# compiled code represents Unit's only value as null.
      return null;
    }
  }

  [Serializable]
  internal class TextChangedUnsubscriber : FSharpFunc<TextChangedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public TextBox eventTarget;

    internal TextChangedUnsubscriber(TextBox eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(TextChangedEventHandler eventDelegate)
    {
      TextBox textBox = this.eventTarget;
      textBox.TextChanged -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Bridges a curried F# function (sender, then args) to the two-parameter shape that
  /// TextChangedEventHandler needs.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class TextChangedHandlerAdapter
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback;

    public TextChangedHandlerAdapter(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, TextChangedEventArgs e)
    {
      // InvokeFast passes both arguments in one call, using the two-argument fast path when the
      // callback supports it and applying them one at a time otherwise.
      FSharpFunc<object, TextChangedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Every call builds a fresh adapter and delegate, so two calls with the same callback give
  /// delegates that do not compare equal; unsubscribing needs the instance returned here.
  /// </summary>
  [Serializable]
  internal class TextChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>>, TextChangedEventHandler>
  {
    internal TextChangedHandlerFactory()
    {
    }

    public override TextChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
    {
      return new TextChangedEventHandler(new TextChangedHandlerAdapter(callback).Invoke);
    }
  }

  /// <summary>
  /// Text-changed handler that starts the URL preview for the captured window on every edit.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class TextChangedRedrawHandler
  {
    public wnd_create_bookmark wnd;

    /// <summary>
    /// The ref cell is held by reference, so every invocation of this handler, and any other holder
    /// of the same cell, reads and writes one shared slot for an optional task and its token
    /// source.
    /// </summary>
    public FSharpRef<FSharpOption<Tuple<Task, CancellationTokenSource>>> gPreviousThreadWhichRedraws;

    public TextChangedRedrawHandler(wnd_create_bookmark wnd, FSharpRef<FSharpOption<Tuple<Task, CancellationTokenSource>>> gPreviousThreadWhichRedraws)
    {
      this.wnd = wnd;
      this.gPreviousThreadWhichRedraws = gPreviousThreadWhichRedraws;
    }

    internal void Invoke(object sender, TextChangedEventArgs e)
    {
      // The final null is the unit argument.
      mainRec.StartUrlPreviewThread(this.wnd, this.gPreviousThreadWhichRedraws, null);
    }
  }

  /// <summary>
  /// Unit-taking F# function that runs ValidateAndConfirmBookmark on the captured window; it does
  /// the same work as WindowRefreshHandler, in a form F# code can call directly instead of through
  /// an event.
  /// </summary>
  [Serializable]
  internal class RefreshWindowAction : FSharpFunc<Unit, Unit>
  {
    public BelmeVan.wnd_create_bookmark wnd;

    internal RefreshWindowAction(BelmeVan.wnd_create_bookmark wnd)
    {
      this.wnd = wnd;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // The incoming unit value is passed straight through.
      mainRec.ValidateAndConfirmBookmark(this.wnd, unitVar0);
      return null;
    }
  }

  /// <summary>
  /// Adds the given delegate to the captured Button's Click event; removal through
  /// ButtonClickUnsubscriber also matches by delegate equality.
  /// </summary>
  [Serializable]
  internal class ButtonClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Button eventTarget;

    internal ButtonClickSubscriber(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      Button button = this.eventTarget;
      button.Click += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Removes a Click delegate; removing one that was never added leaves the event unchanged.
  /// </summary>
  [Serializable]
  internal class ButtonClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Button eventTarget;

    internal ButtonClickUnsubscriber(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      Button button = this.eventTarget;
      button.Click -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Same bridge as TextChangedHandlerAdapter, for RoutedEventHandler.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class RoutedEventHandlerAdapter
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    public RoutedEventHandlerAdapter(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Builds a new adapter and delegate on each call, so delegates made from the same callback do
  /// not compare equal.
  /// </summary>
  [Serializable]
  internal class RoutedEventHandlerFactory8 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal RoutedEventHandlerFactory8()
    {
    }

    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      return new RoutedEventHandler(new RoutedEventHandlerAdapter(callback).Invoke);
    }
  }

  /// <summary>
  /// Routed-event handler that ignores its sender and arguments and runs bookmark validation on the
  /// captured window.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class WindowRefreshHandler
  {
    public BelmeVan.wnd_create_bookmark wnd;

    public WindowRefreshHandler(BelmeVan.wnd_create_bookmark wnd)
    {
      this.wnd = wnd;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      // Null is passed as the unit argument.
      mainRec.ValidateAndConfirmBookmark(this.wnd, null);
    }
  }

  /// <summary>
  /// Unit-taking function that closes the captured window.
  /// </summary>
  [Serializable]
  internal class WindowCloseAction : FSharpFunc<Unit, Unit>
  {
    public BelmeVan.wnd_create_bookmark wnd;

    internal WindowCloseAction(BelmeVan.wnd_create_bookmark wnd)
    {
      this.wnd = wnd;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      this.wnd.Close();
      return null;
    }
  }

  /// <summary>
  /// Same shape as TextChangedSubscriber, as a separate type bound to whichever TextBox it is
  /// constructed with.
  /// </summary>
  [Serializable]
  internal class SearchTextChangedSubscriber : FSharpFunc<TextChangedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public TextBox eventTarget;

    internal SearchTextChangedSubscriber(TextBox eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(TextChangedEventHandler eventDelegate)
    {
      TextBox textBox = this.eventTarget;
      textBox.TextChanged += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Detaches a TextChanged delegate from the captured box; the delegate must be the same instance
  /// that was attached.
  /// </summary>
  [Serializable]
  internal class SearchTextChangedUnsubscriber : FSharpFunc<TextChangedEventHandler, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public TextBox eventTarget;

    internal SearchTextChangedUnsubscriber(TextBox eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(TextChangedEventHandler eventDelegate)
    {
      TextBox textBox = this.eventTarget;
      textBox.TextChanged -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Curried-callback bridge for TextChangedEventHandler, identical in behaviour to
  /// TextChangedHandlerAdapter.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [SpecialName]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class SearchTextChangedHandlerAdapter
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback;

    public SearchTextChangedHandlerAdapter(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, TextChangedEventArgs e)
    {
      FSharpFunc<object, TextChangedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Pairs with SearchTextChangedHandlerAdapter; each call yields a distinct delegate.
  /// </summary>
  [Serializable]
  internal class SearchTextChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>>, TextChangedEventHandler>
  {
    internal SearchTextChangedHandlerFactory()
    {
    }

    public override TextChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
    {
      return new TextChangedEventHandler(new SearchTextChangedHandlerAdapter(callback).Invoke);
    }
  }

  /// <summary>
  /// First of three stages that split quickFillTreeBg's fifteen curried arguments into groups of
  /// five. The OptimizedClosures base lets a caller pass five arguments in one call instead of
  /// building a closure per argument. This stage holds no state and returns a stage that captures
  /// the first group.
  /// </summary>
  [Serializable]
  internal class QuickFillStage0 : OptimizedClosures.FSharpFunc<CancellationToken, Misc.che_cosa_sto_digitando_da_tastiera, Misc.suggestedTabblesComputationResult, Tabbles_decl.userData, DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>
  {
    internal QuickFillStage0()
    {
    }

    public override FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>> Invoke(CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
    {
      return new QuickFillStage1(this, cancToken, ccsddt, treeData, uid, dp);
    }
  }

  /// <summary>
  /// Holds the first five arguments (token, typing state, tree data, user data, priority) and takes
  /// the next five: tree view, wrap panel, selector, typed flag and pattern.
  /// </summary>
  [Serializable]
  internal class QuickFillStage1 : OptimizedClosures.FSharpFunc<TreeView, WrapPanel, BelmeVan.uc_quick_tabble_selector, bool, string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public QuickFillStage0 ParentStage;

    public CancellationToken cancToken;

    public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;

    public Misc.suggestedTabblesComputationResult treeData;

    public Tabbles_decl.userData uid;

    public DispatcherPriority dp;

    [DebuggerNonUserCode]
    internal QuickFillStage1(QuickFillStage0 parentStage, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
    {
      this.ParentStage = parentStage;
      this.cancToken = cancToken;
      this.ccsddt = ccsddt;
      this.treeData = treeData;
      this.uid = uid;
      this.dp = dp;
    }

    [DebuggerNonUserCode]
    public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>> Invoke(TreeView tv, WrapPanel wp_tabbles, BelmeVan.uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
    {
      // Passes itself along as PreviousStage together with copies of its own fields, so the next
      // stage holds ten arguments in all.
      return new QuickFillStage2(this.ParentStage, this.cancToken, this.ccsddt, this.treeData, this.uid, this.dp, this, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat);
    }
  }

  /// <summary>
  /// Holds ten captured arguments; calling it with the last five (matching criterion, dialog
  /// window, arrange mode, item style, dropdown setting) runs the fill: 5 + 5 + 5 = 15 arguments.
  /// </summary>
  [Serializable]
  internal class QuickFillStage2 : OptimizedClosures.FSharpFunc<Misc.matching_criterion, Window, Tabbles_decl.arrange_mode_quick_dialog, Style, Misc.QuickOpenDisableDropDownMenu, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public QuickFillStage0 RootStage;

    public CancellationToken cancToken;

    public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;

    public Misc.suggestedTabblesComputationResult treeData;

    public Tabbles_decl.userData uid;

    public DispatcherPriority dp;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public QuickFillStage1 PreviousStage;

    public TreeView tv;

    public WrapPanel wp_tabbles;

    public BelmeVan.uc_quick_tabble_selector ts;

    public bool ho_digitato_qualcosa;

    public string pat;

    [DebuggerNonUserCode]
    internal QuickFillStage2(QuickFillStage0 rootStage, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp, QuickFillStage1 previousStage, TreeView tv, WrapPanel wp_tabbles, BelmeVan.uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
    {
      this.RootStage = rootStage;
      this.cancToken = cancToken;
      this.ccsddt = ccsddt;
      this.treeData = treeData;
      this.uid = uid;
      this.dp = dp;
      this.PreviousStage = previousStage;
      this.tv = tv;
      this.wp_tabbles = wp_tabbles;
      this.ts = ts;
      this.ho_digitato_qualcosa = ho_digitato_qualcosa;
      this.pat = pat;
    }

    [DebuggerNonUserCode]
    public override Unit Invoke(Misc.matching_criterion mc, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm, Style tviStyle, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu)
    {
      // The first five values are read from the previous stage, which holds the same values this
      // object also copied in its constructor.
      QuickFillStage1 previous = this.PreviousStage;
      // All fifteen arguments are passed in their curried order; changing any stage's grouping
      // must keep this order.
      mainRec.quickFillTreeBg(previous.cancToken, previous.ccsddt, previous.treeData, previous.uid, previous.dp, this.tv, this.wp_tabbles, this.ts, this.ho_digitato_qualcosa, this.pat, mc, dialog_win, arm, tviStyle, disableDropdownMenu);
      // Null is returned as unit.
      return null;
    }
  }

  /// <summary>
  /// Same staged pattern for the recent-items list: this object takes token, priority, list view, a
  /// local-normal-only flag and wrap panel, then returns a closure that captures them.
  /// </summary>
  [Serializable]
  internal class RecentListFillFactory : OptimizedClosures.FSharpFunc<CancellationToken, DispatcherPriority, ListView, bool, WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>
  {
    internal RecentListFillFactory()
    {
    }

    public override FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>> Invoke(CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
    {
      // The returned closure takes five more arguments and yields a function of the remaining
      // four, fourteen in total.
      return new RecentListFillClosure(this, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles);
    }
  }

  [Serializable]
  internal partial class RecentListFillClosure : OptimizedClosures.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Tabbles_decl.compact_sort, FSharpList<Tabbles_decl.logicalTabbleWithInitData>, bool, string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public RecentListFillFactory ParentFactory;

    public CancellationToken canc;

    public DispatcherPriority dp;

    public ListView lv_recenti;

    public bool devoVedereSoloTabbleNormaliLocali;

    public WrapPanel wp_tabbles;

    /// <summary>
    /// Only stores the first argument group; nothing is validated, so a null list view or panel is
    /// kept as given.
    /// </summary>
    [DebuggerNonUserCode]
    internal RecentListFillClosure(RecentListFillFactory parentFactory, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
    {
      this.ParentFactory = parentFactory;
      this.canc = canc;
      this.dp = dp;
      this.lv_recenti = lv_recenti;
      this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
      this.wp_tabbles = wp_tabbles;
    }
  }
}
