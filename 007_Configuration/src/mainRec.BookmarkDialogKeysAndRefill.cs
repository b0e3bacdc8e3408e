/*
 * Builds the handlers and curried function objects that the bookmark window (wnd_create_bookmark)
 * uses to react to typing and keys and to refill its suggestion lists. Two kinds of chain collect
 * arguments in groups: a tree chain (TreeQuickFillFactory, then stage two, then stage three) and
 * recent-list chains (starting at RecentFillFactory or RecentListFillClosure). Only the last stage
 * of each chain calls quickFillTreeBg or riempi_lista_tabble_recenti_per_dialog_bg, with every
 * argument gathered so far. TextChangedHandler and DropDownRebuildAction hand such factories to
 * mainSplit2.onTextChangedInQuickDialog_RebuildList, together with the window's ts selector and
 * the global Misc.gArrangeModeQuickTag. Key handling goes the other way: KeyEventHandlerFactory5
 * turns a curried F# callback into a WPF KeyEventHandler, and the adder and remover attach or
 * detach such a delegate on the window's PreviewKeyDown.
 */
using System;
using System.Data.Linq;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;
using Microsoft.FSharp.Core;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using BelmeVan;
using static Tabbles_decl;
using System.Windows.Threading;
using static Misc;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using Db;

public static partial class mainRec {
    internal partial class RecentListFillClosure : OptimizedClosures.FSharpFunc<uc_quick_tabble_selector, compact_sort, FSharpList<logicalTabbleWithInitData>, bool, string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>> {
        /// <summary>
        /// Middle group of this recent-list chain: it takes the five per-keystroke arguments and
        /// returns the final stage, which waits for the last four. The first five values come from
        /// this closure's own members, and the closure passes itself along so the final stage can
        /// read them back.
        /// </summary>
        [DebuggerNonUserCode]
        public override FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>> Invoke(uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat) {
            return new mainRec.RecentListFiller(ParentFactory, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles, this, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat);
        }
    }

    /// <summary>
    /// Last stage of the chain begun by RecentListFillClosure. It holds the ten values gathered so
    /// far, and once it gets the matching criterion, window, arrange mode and user data, it makes
    /// one call with all fourteen arguments.
    /// </summary>
    [Serializable]
    internal class RecentListFiller : OptimizedClosures.FSharpFunc<matching_criterion, Window, arrange_mode_quick_dialog, userData, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.RecentListFillFactory Scope;
        public CancellationToken canc;
        public DispatcherPriority dp;
        public ListView lv_recenti;
        public bool devoVedereSoloTabbleNormaliLocali;
        public WrapPanel wp_tabbles;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.RecentListFillClosure PreviousStage;
        public uc_quick_tabble_selector ts;
        public compact_sort cs;
        public FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat;
        public bool ho_digitato_qualcosa;
        public string pat;

        [DebuggerNonUserCode]
        internal RecentListFiller(mainRec.RecentListFillFactory scope, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles, mainRec.RecentListFillClosure previousStage, uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat) {
            this.Scope = scope;
            this.canc = canc;
            this.dp = dp;
            this.lv_recenti = lv_recenti;
            this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
            this.wp_tabbles = wp_tabbles;
            this.PreviousStage = previousStage;
            this.ts = ts;
            this.cs = cs;
            this.aks_che_matchano_col_pat = aks_che_matchano_col_pat;
            this.ho_digitato_qualcosa = ho_digitato_qualcosa;
            this.pat = pat;
        }

        [DebuggerNonUserCode]
        public override Unit Invoke(matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, userData uid) {
            mainRec.RecentListFillClosure stage = this.PreviousStage;
            // The argument order is the order of collection: five values from the previous stage,
            // five stored here, then the four given to this call.
            mainRec.riempi_lista_tabble_recenti_per_dialog_bg(stage.canc, stage.dp, stage.lv_recenti, stage.devoVedereSoloTabbleNormaliLocali, stage.wp_tabbles, this.ts, this.cs, this.aks_che_matchano_col_pat, this.ho_digitato_qualcosa, this.pat, mc, dialog_win, arm, uid);
            // F# represents unit as null, so null is the normal result here and does not mean
            // failure.
            return null;
        }
    }

    /// <summary>
    /// Handler with the TextChanged signature, bound to one bookmark window. It ignores the sender
    /// and the event arguments, so every call does the same work whichever control raised it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class TextChangedHandler {
        public wnd_create_bookmark wnd;

        public TextChangedHandler(wnd_create_bookmark wnd) {
            this.wnd = wnd;
        }

        internal void Invoke(object sender, TextChangedEventArgs e) {
            // Sets the shared gCcs option before the rebuild, so any code that reads it during the
            // rebuild sees Ccsddt_tabbles_to_add_to_files. Setting it afterwards would leave the
            // earlier value in place for that pass.
            Misc.quickDialogState.gCcs = FSharpOption<che_cosa_sto_digitando_da_tastiera>.Some(che_cosa_sto_digitando_da_tastiera.Ccsddt_tabbles_to_add_to_files);
            // Passes a fresh QuickFillStage0 and RecentListFillFactory on every change, with the
            // drop-down setting fixed at Qod_disableDropdownMenu. The generic argument matches the
            // type of that last argument.
            mainSplit2.onTextChangedInQuickDialog_RebuildList<QuickOpenDisableDropDownMenu>(new mainRec.QuickFillStage0(), new mainRec.RecentListFillFactory(), this.wnd.ts, this.wnd, Misc.gArrangeModeQuickTag, QuickOpenDisableDropDownMenu.Qod_disableDropdownMenu);
        }
    }

    /// <summary>
    /// Subscribes a handler to the window's PreviewKeyDown as an F# function value, so code that
    /// works with functions can attach key handlers. It is the counterpart of
    /// PreviewKeyDownRemover.
    /// </summary>
    [Serializable]
    internal class PreviewKeyDownAdder : FSharpFunc<KeyEventHandler, Unit> {
        public wnd_create_bookmark wnd;

        internal PreviewKeyDownAdder(wnd_create_bookmark wnd) {
            this.wnd = wnd;
        }

        public override Unit Invoke(KeyEventHandler eventDelegate) {
            this.wnd.PreviewKeyDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Unsubscribes from PreviewKeyDown as an F# function value. The -= operator removes only a
    /// delegate equal to one already added, meaning the same target and method. So this must get
    /// the very KeyEventHandler the adder got. Removing a delegate that was never added does
    /// nothing.
    /// </summary>
    [Serializable]
    internal class PreviewKeyDownRemover : FSharpFunc<KeyEventHandler, Unit> {
        public wnd_create_bookmark wnd;

        internal PreviewKeyDownRemover(wnd_create_bookmark wnd) {
            this.wnd = wnd;
        }

        public override Unit Invoke(KeyEventHandler eventDelegate) {
            this.wnd.PreviewKeyDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback, which takes an object and then KeyEventArgs, to the
    /// two-argument method a WPF delegate needs.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class KeyEventHandlerAdapter {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback;

        public KeyEventHandlerAdapter(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback) {
            this.callback = callback;
        }

        internal void Invoke(object sender, KeyEventArgs e) {
            // InvokeFast applies both arguments in one step when the callback supports it, rather
            // than first building a function for the sender alone. The Unit result is discarded.
            FSharpFunc<object, KeyEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Each call creates a new adapter and a new delegate. Two calls with the same callback
    /// therefore give delegates that compare unequal, and a second one cannot be used to
    /// unsubscribe the first.
    /// </summary>
    [Serializable]
    internal class KeyEventHandlerFactory5 : FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler> {
        internal KeyEventHandlerFactory5() {
        }

        public override KeyEventHandler Invoke(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback) {
            return new KeyEventHandler(new mainRec.KeyEventHandlerAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Key handler bound to one bookmark window, plus the user data and the close and Escape
    /// callbacks supplied when it is created.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class BookmarkKeyDownHandler {
        public wnd_create_bookmark wnd;
        public userData uid;
        public FSharpFunc<Unit, Unit> dialog_close;
        public FSharpFunc<Unit, Unit> onEscPressed;

        public BookmarkKeyDownHandler(wnd_create_bookmark wnd, userData uid, FSharpFunc<Unit, Unit> dialog_close, FSharpFunc<Unit, Unit> onEscPressed) {
            this.wnd = wnd;
            this.uid = uid;
            this.dialog_close = dialog_close;
            this.onEscPressed = onEscPressed;
        }

        internal void Invoke(object sender, KeyEventArgs e) {
            // Ignores the sender and forwards the event to onTextBoxKeyDownQuick with the window's
            // ts selector, the window itself and the global arrange-mode setting. The two false
            // flags are passed unchanged on every key.
            onTextBoxKeyDownQuick(e, this.wnd.ts, false, false, this.wnd, this.dialog_close, Misc.gArrangeModeQuickTag, this.onEscPressed, this.uid);
        }
    }

    /// <summary>
    /// Head of the tree-filling chain. It takes the cancellation token, the input mode, the
    /// computed suggestion data, the user data and the dispatcher priority, and returns a stage
    /// that waits for the tree view and the typing state.
    /// </summary>
    [Serializable]
    internal class TreeQuickFillFactory : OptimizedClosures.FSharpFunc<CancellationToken, che_cosa_sto_digitando_da_tastiera, suggestedTabblesComputationResult, userData, DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>> {
        internal TreeQuickFillFactory() {
        }

        /// <summary>
        /// The base type is an optimized five-argument function, so callers that supply all five at
        /// once reach this override directly. Supplying fewer goes through the base class, which
        /// builds a partial application.
        /// </summary>
        public override FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>> Invoke(CancellationToken cancToken, che_cosa_sto_digitando_da_tastiera ccsddt, suggestedTabblesComputationResult treeData, userData uid, DispatcherPriority dp) {
            return new mainRec.TreeQuickFillStageTwo(this, cancToken, ccsddt, treeData, uid, dp);
        }
    }

    /// <summary>
    /// Middle stage of the tree chain. It holds the five values from the factory and, given the
    /// tree view, panel, selector, typed flag and pattern, returns the final stage.
    /// </summary>
    [Serializable]
    internal class TreeQuickFillStageTwo : OptimizedClosures.FSharpFunc<TreeView, WrapPanel, uc_quick_tabble_selector, bool, string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.TreeQuickFillFactory Factory;
        public CancellationToken cancToken;
        public che_cosa_sto_digitando_da_tastiera ccsddt;
        public suggestedTabblesComputationResult treeData;
        public userData uid;
        public DispatcherPriority dp;

        [DebuggerNonUserCode]
        internal TreeQuickFillStageTwo(mainRec.TreeQuickFillFactory factory, CancellationToken cancToken, che_cosa_sto_digitando_da_tastiera ccsddt, suggestedTabblesComputationResult treeData, userData uid, DispatcherPriority dp) {
            this.Factory = factory;
            this.cancToken = cancToken;
            this.ccsddt = ccsddt;
            this.treeData = treeData;
            this.uid = uid;
            this.dp = dp;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>> Invoke(TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat) {
            // Passes itself as PreviousStage so the final stage reads the first five arguments
            // from this object.
            return new mainRec.TreeQuickFillStageThree(this.Factory, this.cancToken, this.ccsddt, this.treeData, this.uid, this.dp, this, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat);
        }
    }

    /// <summary>
    /// Final stage of the tree chain. The last five arguments, including the item style and the
    /// drop-down setting, trigger the fill.
    /// </summary>
    [Serializable]
    internal class TreeQuickFillStageThree : OptimizedClosures.FSharpFunc<matching_criterion, Window, arrange_mode_quick_dialog, Style, QuickOpenDisableDropDownMenu, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.TreeQuickFillFactory Factory;
        public CancellationToken cancToken;
        public che_cosa_sto_digitando_da_tastiera ccsddt;
        public suggestedTabblesComputationResult treeData;
        public userData uid;
        public DispatcherPriority dp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.TreeQuickFillStageTwo PreviousStage;
        public TreeView tv;
        public WrapPanel wp_tabbles;
        public uc_quick_tabble_selector ts;
        public bool ho_digitato_qualcosa;
        public string pat;

        [DebuggerNonUserCode]
        internal TreeQuickFillStageThree(mainRec.TreeQuickFillFactory factory, CancellationToken cancToken, che_cosa_sto_digitando_da_tastiera ccsddt, suggestedTabblesComputationResult treeData, userData uid, DispatcherPriority dp, mainRec.TreeQuickFillStageTwo previousStage, TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat) {
            this.Factory = factory;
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
        public override Unit Invoke(matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, Style tviStyle, QuickOpenDisableDropDownMenu disableDropdownMenu) {
            mainRec.TreeQuickFillStageTwo stage = this.PreviousStage;
            // One call with all fifteen arguments in the order collected: five from stage two,
            // five stored here, then the five given to this call.
            mainRec.quickFillTreeBg(stage.cancToken, stage.ccsddt, stage.treeData, stage.uid, stage.dp, this.tv, this.wp_tabbles, this.ts, this.ho_digitato_qualcosa, this.pat, mc, dialog_win, arm, tviStyle, disableDropdownMenu);
            return null;
        }
    }

    /// <summary>
    /// Head of a recent-list chain built from scratch, with the same shape as the chain that
    /// RecentListFillClosure continues. It takes the token, priority, ListView, the
    /// devoVedereSoloTabbleNormaliLocali flag and the WrapPanel.
    /// </summary>
    [Serializable]
    internal class RecentFillFactory : OptimizedClosures.FSharpFunc<CancellationToken, DispatcherPriority, ListView, bool, WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>> {
        internal RecentFillFactory() {
        }

        public override FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>> Invoke(CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles) {
            return new mainRec.RecentFillStageTwo(this, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles);
        }
    }

    /// <summary>
    /// Middle stage: it stores the factory's five values and, given the selector, sort, matched
    /// list, typed flag and pattern, returns the final stage.
    /// </summary>
    [Serializable]
    internal class RecentFillStageTwo : OptimizedClosures.FSharpFunc<uc_quick_tabble_selector, compact_sort, FSharpList<logicalTabbleWithInitData>, bool, string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.RecentFillFactory Factory;
        public CancellationToken canc;
        public DispatcherPriority dp;
        public ListView lv_recenti;
        public bool devoVedereSoloTabbleNormaliLocali;
        public WrapPanel wp_tabbles;

        [DebuggerNonUserCode]
        internal RecentFillStageTwo(mainRec.RecentFillFactory factory, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles) {
            this.Factory = factory;
            this.canc = canc;
            this.dp = dp;
            this.lv_recenti = lv_recenti;
            this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
            this.wp_tabbles = wp_tabbles;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>> Invoke(uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat) {
            // Both this stage and its fields go forward. The final stage reads the first five
            // values through PreviousStage.
            return new mainRec.RecentFillStageThree(this.Factory, this.canc, this.dp, this.lv_recenti, this.devoVedereSoloTabbleNormaliLocali, this.wp_tabbles, this, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat);
        }
    }

    /// <summary>
    /// Final stage of the recent-list chain. It receives the last four arguments and triggers the
    /// fill.
    /// </summary>
    [Serializable]
    internal class RecentFillStageThree : OptimizedClosures.FSharpFunc<matching_criterion, Window, arrange_mode_quick_dialog, userData, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.RecentFillFactory Factory;
        public CancellationToken canc;
        public DispatcherPriority dp;
        public ListView lv_recenti;
        public bool devoVedereSoloTabbleNormaliLocali;
        public WrapPanel wp_tabbles;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.RecentFillStageTwo PreviousStage;
        public uc_quick_tabble_selector ts;
        public compact_sort cs;
        public FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat;
        public bool ho_digitato_qualcosa;
        public string pat;

        [DebuggerNonUserCode]
        internal RecentFillStageThree(mainRec.RecentFillFactory factory, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles, mainRec.RecentFillStageTwo previousStage, uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat) {
            this.Factory = factory;
            this.canc = canc;
            this.dp = dp;
            this.lv_recenti = lv_recenti;
            this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
            this.wp_tabbles = wp_tabbles;
            this.PreviousStage = previousStage;
            this.ts = ts;
            this.cs = cs;
            this.aks_che_matchano_col_pat = aks_che_matchano_col_pat;
            this.ho_digitato_qualcosa = ho_digitato_qualcosa;
            this.pat = pat;
        }

        [DebuggerNonUserCode]
        public override Unit Invoke(matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, userData uid) {
            mainRec.RecentFillStageTwo stage = this.PreviousStage;
            // Same fourteen-argument call and order as in RecentListFiller; only the chain that
            // led here differs.
            mainRec.riempi_lista_tabble_recenti_per_dialog_bg(stage.canc, stage.dp, stage.lv_recenti, stage.devoVedereSoloTabbleNormaliLocali, stage.wp_tabbles, this.ts, this.cs, this.aks_che_matchano_col_pat, this.ho_digitato_qualcosa, this.pat, mc, dialog_win, arm, uid);
            return null;
        }
    }

    /// <summary>
    /// Action that takes and returns unit. It reruns the list rebuild for one window using the tree
    /// and recent factories, and it passes on the stored drop-down setting rather than a fixed one.
    /// Unlike TextChangedHandler it does not set gCcs, so the rebuild runs with whatever value was
    /// last stored there.
    /// </summary>
    [Serializable]
    internal class DropDownRebuildAction : FSharpFunc<Unit, Unit> {
        public wnd_create_bookmark wnd;
        public QuickOpenDisableDropDownMenu disableDropdownMenu;

        internal DropDownRebuildAction(wnd_create_bookmark wnd, QuickOpenDisableDropDownMenu disableDropdownMenu) {
            this.wnd = wnd;
            this.disableDropdownMenu = disableDropdownMenu;
        }

        public override Unit Invoke(Unit unitVar0) {
            // New factory instances are created on each run, so nothing is carried over from one
            // rebuild to the next through these objects.
            mainSplit2.onTextChangedInQuickDialog_RebuildList<QuickOpenDisableDropDownMenu>(new mainRec.TreeQuickFillFactory(), new mainRec.RecentFillFactory(), this.wnd.ts, this.wnd, Misc.gArrangeModeQuickTag, this.disableDropdownMenu);
            return null;
        }
    }
}
