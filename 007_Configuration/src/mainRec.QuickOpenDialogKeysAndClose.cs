/*
 * Function objects and event adapters that drive the quick-open dialog: they rebuild its tree and
 * recent-tabbles list, route its key presses and button presses, and close it, sometimes after
 * storing a result. The list rebuild is curried: ListFactoryClosure takes five arguments and
 * returns RecentListClosure, which takes five more and returns RecentListFillClosure2, whose
 * four-argument call runs riempi_lista_tabble_recenti_per_dialog_bg. RebuildTreeClosure ends the
 * tree rebuild in the same way by calling quickFillTreeBg. Subscriber and unsubscriber pairs add
 * or remove one given delegate on a window or button event, and the handler factories wrap a
 * two-argument curried function in a WPF delegate. CloseWithResultAction and QuickCloseHandler
 * write the main-action result into a FSharpRef shared with their creator, then close the window.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;

public static partial class mainRec
{
    /// <summary>
    /// Final step of the tree rebuild: a five-argument function that, once the matching criterion,
    /// dialog window, arrange mode, item style and drop-down setting are known, fills the tree
    /// through quickFillTreeBg using values captured when it was built.
    /// </summary>
    [Serializable]
    internal class RebuildTreeClosure : OptimizedClosures.FSharpFunc<Misc.matching_criterion, Window, Tabbles_decl.arrange_mode_quick_dialog, Style, Misc.QuickOpenDisableDropDownMenu, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.TreeFillFactoryStageOne RebuildClosure;
        public CancellationToken cancToken;
        public Misc.che_cosa_sto_digitando_da_tastiera KeyboardInput;
        public Misc.suggestedTabblesComputationResult treeData;
        public Tabbles_decl.userData uid;
        public DispatcherPriority dp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.TreeFillFactoryStageTwo FillClosure;
        public TreeView tv;
        public WrapPanel wp_tabbles;
        public BelmeVan.uc_quick_tabble_selector ts;
        public bool ho_digitato_qualcosa;
        public string pat;
        [DebuggerNonUserCode]
        internal RebuildTreeClosure(mainRec.TreeFillFactoryStageOne rebuildClosure, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera keyboardInput, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp, mainRec.TreeFillFactoryStageTwo fillClosure, TreeView tv, WrapPanel wp_tabbles, BelmeVan.uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
        {
            this.RebuildClosure = rebuildClosure;
            this.cancToken = cancToken;
            this.KeyboardInput = keyboardInput;
            this.treeData = treeData;
            this.uid = uid;
            this.dp = dp;
            this.FillClosure = fillClosure;
            this.tv = tv;
            this.wp_tabbles = wp_tabbles;
            this.ts = ts;
            this.ho_digitato_qualcosa = ho_digitato_qualcosa;
            this.pat = pat;
        }

        /// <summary>
        /// Joins the captured state with the five call arguments into the fifteen-argument
        /// quickFillTreeBg call; the tree view, tabbles panel, selector, typed flag and pattern
        /// come from this instance.
        /// </summary>
        [DebuggerNonUserCode]
        public override Unit Invoke(Misc.matching_criterion mc, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm, Style tviStyle, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu)
        {
            TreeFillFactoryStageTwo fill = this.FillClosure;
            mainRec.TreeFillFactoryStageOne stageOneFactory = fill.StageOneFactory;
            CancellationToken cancellation = fill.cancToken;
            Misc.che_cosa_sto_digitando_da_tastiera keyboardInput = fill.ccsddt;
            Misc.suggestedTabblesComputationResult data = fill.treeData;
            Tabbles_decl.userData user = fill.uid;
            DispatcherPriority priority = fill.dp;
            TreeView treeView = this.tv;
            WrapPanel tabblesPanel = this.wp_tabbles;
            BelmeVan.uc_quick_tabble_selector selector = this.ts;
            bool typedSomething = this.ho_digitato_qualcosa;
            string pattern = this.pat;
            mainRec.quickFillTreeBg(cancellation, keyboardInput, data, user, priority, treeView, tabblesPanel, selector, typedSomething, pattern, mc, dialog_win, arm, tviStyle, disableDropdownMenu);
            // Unit has no value to carry, so null stands for it as the return value.
            return null;
        }
    }

    /// <summary>
    /// Entry point of the curried list rebuild; it holds no state, so one instance can be created
    /// fresh on every text change, as TextChangedHandler2 does.
    /// </summary>
    [Serializable]
    internal class ListFactoryClosure : OptimizedClosures.FSharpFunc<CancellationToken, DispatcherPriority, ListView, bool, WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>
    {
        internal ListFactoryClosure()
        {
        }

        /// <summary>
        /// Captures the first five arguments and returns the next stage; nothing is filled until
        /// all fourteen arguments have been supplied over three calls.
        /// </summary>
        public override FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>> Invoke(CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
        {
            return new mainRec.RecentListClosure(this, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles);
        }
    }

    /// <summary>
    /// Second stage of the list rebuild, holding the cancellation token, priority, recent-items
    /// list view, local-only flag and tabbles panel until the selector, sort, matching tabbles,
    /// typed flag and pattern arrive.
    /// </summary>
    [Serializable]
    internal class RecentListClosure : OptimizedClosures.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Tabbles_decl.compact_sort, FSharpList<Tabbles_decl.logicalTabbleWithInitData>, bool, string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>
    {
        /// <summary>
        /// Kept so the final stage can reach back to the entry point; no call here uses it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.ListFactoryClosure ListFactory;
        public CancellationToken canc;
        public DispatcherPriority dp;
        public ListView lv_recenti;
        public bool devoVedereSoloTabbleNormaliLocali;
        public WrapPanel wp_tabbles;
        [DebuggerNonUserCode]
        internal RecentListClosure(mainRec.ListFactoryClosure listFactory, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
        {
            this.ListFactory = listFactory;
            this.canc = canc;
            this.dp = dp;
            this.lv_recenti = lv_recenti;
            this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
            this.wp_tabbles = wp_tabbles;
        }

        /// <summary>
        /// Passes itself along as RecentList, because the final stage reads the first-stage values
        /// through that reference.
        /// </summary>
        [DebuggerNonUserCode]
        public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>> Invoke(BelmeVan.uc_quick_tabble_selector ts, Tabbles_decl.compact_sort cs, FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
        {
            return new mainRec.RecentListFillClosure2(ListFactory, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles, this, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat);
        }
    }

    /// <summary>
    /// Last stage of the list rebuild: a four-argument function that runs the background fill of
    /// the recent-tabbles list once the criterion, window, arrange mode and user data are known.
    /// </summary>
    [Serializable]
    internal class RecentListFillClosure2 : OptimizedClosures.FSharpFunc<Misc.matching_criterion, Window, Tabbles_decl.arrange_mode_quick_dialog, Tabbles_decl.userData, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.ListFactoryClosure ListFactory;
        public CancellationToken canc;
        public DispatcherPriority dp;
        public ListView lv_recenti;
        public bool devoVedereSoloTabbleNormaliLocali;
        public WrapPanel wp_tabbles;
        /// <summary>
        /// Invoke takes the token, priority, list view, local-only flag and tabbles panel from this
        /// stage object rather than from this class's own copies.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.RecentListClosure RecentList;
        public BelmeVan.uc_quick_tabble_selector ts;
        public Tabbles_decl.compact_sort cs;
        public FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat;
        public bool ho_digitato_qualcosa;
        public string pat;
        [DebuggerNonUserCode]
        internal RecentListFillClosure2(mainRec.ListFactoryClosure listFactory, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles, mainRec.RecentListClosure recentList, BelmeVan.uc_quick_tabble_selector ts, Tabbles_decl.compact_sort cs, FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
        {
            this.ListFactory = listFactory;
            this.canc = canc;
            this.dp = dp;
            this.lv_recenti = lv_recenti;
            this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
            this.wp_tabbles = wp_tabbles;
            this.RecentList = recentList;
            this.ts = ts;
            this.cs = cs;
            this.aks_che_matchano_col_pat = aks_che_matchano_col_pat;
            this.ho_digitato_qualcosa = ho_digitato_qualcosa;
            this.pat = pat;
        }

        /// <summary>
        /// Merges the first-stage values (via RecentList), the second-stage values (from this
        /// instance) and the four call arguments into the fourteen arguments of
        /// riempi_lista_tabble_recenti_per_dialog_bg.
        /// </summary>
        [DebuggerNonUserCode]
        public override Unit Invoke(Misc.matching_criterion mc, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm, Tabbles_decl.userData uid)
        {
            RecentListClosure recent = this.RecentList;
            mainRec.ListFactoryClosure listFactory = recent.ListFactory;
            CancellationToken cancellation = recent.canc;
            DispatcherPriority priority = recent.dp;
            ListView recentListView = recent.lv_recenti;
            bool onlyLocalNormalTabbles = recent.devoVedereSoloTabbleNormaliLocali;
            WrapPanel tabblesPanel = recent.wp_tabbles;
            BelmeVan.uc_quick_tabble_selector selector = this.ts;
            Tabbles_decl.compact_sort sort = this.cs;
            FSharpList<Tabbles_decl.logicalTabbleWithInitData> matchingAks = this.aks_che_matchano_col_pat;
            bool typedSomething = this.ho_digitato_qualcosa;
            string pattern = this.pat;
            mainRec.riempi_lista_tabble_recenti_per_dialog_bg(cancellation, priority, recentListView, onlyLocalNormalTabbles, tabblesPanel, selector, sort, matchingAks, typedSomething, pattern, mc, dialog_win, arm, uid);
            return null;
        }
    }

    /// <summary>
    /// Text-changed handler for the quick-combine window; it keeps the drop-down setting and the
    /// window so that each edit can trigger a rebuild of both the tree and the list.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class TextChangedHandler2
    {
        public Misc.QuickOpenDisableDropDownMenu disableDropdownMenu;
        public BelmeVan.wnd_quick_combine wnd;
        public TextChangedHandler2(Misc.QuickOpenDisableDropDownMenu disableDropdownMenu, BelmeVan.wnd_quick_combine wnd)
        {
            this.disableDropdownMenu = disableDropdownMenu;
            this.wnd = wnd;
        }

        /// <summary>
        /// Each edit passes brand-new first-stage factories, so no state from an earlier rebuild
        /// carries over; the selector is read from wnd.ts at event time, and the arrange mode is
        /// always Misc.gArrangeModeQuickOpen.
        /// </summary>
        internal void Invoke(object sender, TextChangedEventArgs e)
        {
            mainSplit2.onTextChangedInQuickDialog_RebuildList(new mainRec.TreeFillFactoryStageOne(), new mainRec.ListFactoryClosure(), this.wnd.ts, this.wnd, Misc.gArrangeModeQuickOpen, this.disableDropdownMenu);
        }
    }

    /// <summary>
    /// Closes the window without writing any result, unlike CloseWithResultAction.
    /// </summary>
    [Serializable]
    internal class CloseWindowAction : FSharpFunc<Unit, Unit>
    {
        public BelmeVan.wnd_quick_combine wnd;
        internal CloseWindowAction(BelmeVan.wnd_quick_combine wnd)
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
    /// Attaches the delegate it receives to the window's PreviewKeyDown, which tunnels, so it runs
    /// before the focused child's own KeyDown handling.
    /// </summary>
    [Serializable]
    internal class PreviewKeyDownSubscriber : FSharpFunc<KeyEventHandler, Unit>
    {
        public BelmeVan.wnd_quick_combine wnd;
        internal PreviewKeyDownSubscriber(BelmeVan.wnd_quick_combine wnd)
        {
            this.wnd = wnd;
        }

        public override Unit Invoke(KeyEventHandler eventDelegate)
        {
            this.wnd.PreviewKeyDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removal only succeeds for the delegate instance that was attached; a delegate newly built by
    /// KeyEventHandlerFactory6 wraps a new target object and compares unequal, so it would leave
    /// the handler attached.
    /// </summary>
    [Serializable]
    internal class PreviewKeyDownUnsubscriber : FSharpFunc<KeyEventHandler, Unit>
    {
        public BelmeVan.wnd_quick_combine wnd;
        internal PreviewKeyDownUnsubscriber(BelmeVan.wnd_quick_combine wnd)
        {
            this.wnd = wnd;
        }

        public override Unit Invoke(KeyEventHandler eventDelegate)
        {
            this.wnd.PreviewKeyDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# function of sender then key arguments to the two-parameter shape a
    /// KeyEventHandler requires.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class KeyEventCallback2
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback;
        public KeyEventCallback2(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// InvokeFast applies both arguments in one step; the function's result is discarded.
        /// </summary>
        internal void Invoke(object sender, KeyEventArgs e)
        {
            FSharpFunc<object, KeyEventArgs>.InvokeFast(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Each call wraps the callback in a new KeyEventCallback2, so two calls with the same callback
    /// produce delegates that are not equal.
    /// </summary>
    [Serializable]
    internal class KeyEventHandlerFactory6 : FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler>
    {
        internal KeyEventHandlerFactory6()
        {
        }

        public override KeyEventHandler Invoke(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
        {
            return new KeyEventHandler(new mainRec.KeyEventCallback2(callback).Invoke);
        }
    }

    /// <summary>
    /// Shares its result reference with its creator, so whoever holds that FSharpRef sees the
    /// outcome after the window closes.
    /// </summary>
    [Serializable]
    internal class CloseWithResultAction : FSharpFunc<Unit, Unit>
    {
        public BelmeVan.wnd_quick_combine wnd;
        public FSharpRef<Misc.quick_dialog_result> result;
        internal CloseWithResultAction(BelmeVan.wnd_quick_combine wnd, FSharpRef<Misc.quick_dialog_result> result)
        {
            this.wnd = wnd;
            this.result = result;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The result is stored before Close so that any code that runs while the window
            // closes, or reads the reference afterward, already finds Qdr_main_action.
            this.result.contents = Misc.quick_dialog_result.Qdr_main_action;
            this.wnd.Close();
            return null;
        }
    }

    /// <summary>
    /// Key handler for the quick-combine window that hands each key event to onTextBoxKeyDownQuick
    /// together with the window, its selector, the Esc callback and a way to close with the
    /// main-action result.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class QuickKeyDownHandler2
    {
        public Tabbles_decl.userData uid;
        public BelmeVan.wnd_quick_combine wnd;
        public FSharpRef<Misc.quick_dialog_result> result;
        public FSharpFunc<Unit, Unit> onEscPressed;
        public QuickKeyDownHandler2(Tabbles_decl.userData uid, BelmeVan.wnd_quick_combine wnd, FSharpRef<Misc.quick_dialog_result> result, FSharpFunc<Unit, Unit> onEscPressed)
        {
            this.uid = uid;
            this.wnd = wnd;
            this.result = result;
            this.onEscPressed = onEscPressed;
        }

        /// <summary>
        /// A new CloseWithResultAction is built on every key press, yet every one writes into the
        /// same result reference held here, so the outcome does not depend on which instance runs.
        /// </summary>
        internal void Invoke(object sender, KeyEventArgs e)
        {
            FSharpFunc<Unit, Unit> closeWithResult = new mainRec.CloseWithResultAction(this.wnd, this.result);
            // The selector is read from wnd.ts at each key press, and the arrange mode is always
            // Misc.gArrangeModeQuickOpen.
            mainRec.onTextBoxKeyDownQuick(e, this.wnd.ts, true, true, this.wnd, closeWithResult, Misc.gArrangeModeQuickOpen, this.onEscPressed, this.uid);
        }
    }

    /// <summary>
    /// Attaches the given handler to the captured button's Click event.
    /// </summary>
    [Serializable]
    internal class ClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal ClickSubscriber(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.eventTarget.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a Click handler; as with the key handlers, only the same delegate instance that was
    /// added is removed.
    /// </summary>
    [Serializable]
    internal class ClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal ClickUnsubscriber(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# function of sender then routed arguments to the RoutedEventHandler
    /// shape.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class RoutedEventCallback4
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public RoutedEventCallback4(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a fresh RoutedEventCallback4 around each callback, so repeated calls give delegates
    /// that are not equal.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory18 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory18()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new mainRec.RoutedEventCallback4(callback).Invoke);
        }
    }

    /// <summary>
    /// Routed-event version of CloseWithResultAction, suitable for hooking straight to a button or
    /// other routed event.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class QuickCloseHandler
    {
        public BelmeVan.wnd_quick_combine wnd;
        public FSharpRef<Misc.quick_dialog_result> result;
        public QuickCloseHandler(BelmeVan.wnd_quick_combine wnd, FSharpRef<Misc.quick_dialog_result> result)
        {
            this.wnd = wnd;
            this.result = result;
        }

        /// <summary>
        /// Sets the result before closing, for the same reason as CloseWithResultAction: code that
        /// reacts to the close must see Qdr_main_action.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            this.result.contents = Misc.quick_dialog_result.Qdr_main_action;
            this.wnd.Close();
        }
    }

    /// <summary>
    /// Despite the name, only the left mouse button is handled, and in the tunneling preview phase,
    /// before the button's own left-button handling.
    /// </summary>
    [Serializable]
    internal class PreviewMouseDownSubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal PreviewMouseDownSubscriber(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            // Attached to PreviewMouseLeftButtonDown; the unsubscriber below removes from this
            // same event, so the pair stays symmetric.
            this.eventTarget.PreviewMouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches a handler from PreviewMouseLeftButtonDown; only the exact delegate instance that
    /// was added is removed.
    /// </summary>
    [Serializable]
    internal class PreviewMouseDownUnsubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal PreviewMouseDownUnsubscriber(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            this.eventTarget.PreviewMouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# function of sender then mouse-button arguments to the
    /// MouseButtonEventHandler shape.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class MouseButtonCallback
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;
        public MouseButtonCallback(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Each call wraps the callback in a new MouseButtonCallback, giving a distinct delegate every
    /// time.
    /// </summary>
    [Serializable]
    internal class MouseButtonHandlerFactory12 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal MouseButtonHandlerFactory12()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new mainRec.MouseButtonCallback(callback).Invoke);
        }
    }

    /// <summary>
    /// Supplies the starting enumerator for a sequence over a panel's children; each call starts a
    /// new pass from the first element.
    /// </summary>
    [Serializable]
    internal class UIElementEnumeratorFactory3 : FSharpFunc<Unit, System.Collections.IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public UIElementCollection inputSequence;
        internal UIElementEnumeratorFactory3(UIElementCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        /// <summary>
        /// Calls GetEnumerator on every invocation, so two passes over the same collection do not
        /// share a position.
        /// </summary>
        public override System.Collections.IEnumerator Invoke(Unit unitVar)
        {
            return this.inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Advances the enumerator; false means the children are exhausted and Current must not be read
    /// again.
    /// </summary>
    [Serializable]
    internal class EnumeratorMoveNext8 : FSharpFunc<System.Collections.IEnumerator, bool>
    {
        internal EnumeratorMoveNext8()
        {
        }

        public override bool Invoke(System.Collections.IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Reads the current child; UIElementCollection only holds UIElement items, so the cast matches
    /// what the collection stores.
    /// </summary>
    [Serializable]
    internal class EnumeratorCurrent4 : FSharpFunc<System.Collections.IEnumerator, UIElement>
    {
        internal EnumeratorCurrent4()
        {
        }

        public override UIElement Invoke(System.Collections.IEnumerator enumerator)
        {
            return (UIElement)enumerator.Current;
        }
    }
}
