/*
 * Adapts curried F# callbacks to the WPF events of the quick-open dialog and stages the arguments
 * for its background refill routines. The handler factories wrap a curried function in a target
 * object whose Invoke feeds it the sender and then the event args, and the subscriber pair adds or
 * removes such a delegate on one TextBox. The tree and recent-list chains each collect their
 * arguments over three calls, five or four at a time, and only the last call runs quickFillTreeBg
 * or riempi_lista_tabble_recenti_per_dialog_bg. QuickDialogRebuildAction2 passes fresh first
 * stages of both chains, with the window's selector and the shared arrange mode, to the rebuild
 * routine.
 */
using Db;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static Tabbles_decl;
using BelmeVan;


public static partial class mainRec
{
    internal sealed partial class SizeChangedCallbackTarget
    {
        /// <summary>
        /// Applies the curried callback in two steps, sender first and then the event args,
        /// matching the object -&gt; args -&gt; unit shape it was built from.
        /// </summary>
        internal void Invoke(object sender, SizeChangedEventArgs e)
        {
            this.callback.Invoke(sender).Invoke(e);
        }
    }
    /// <summary>
    /// Turns a curried size-changed callback into a SizeChangedEventHandler. Each call makes a new
    /// target object, so two calls with the same callback yield delegates that are not equal, and a
    /// handler can only be detached with the instance that was attached.
    /// </summary>
    [Serializable]
    internal class SizeChangedHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<SizeChangedEventArgs, Microsoft.FSharp.Core.Unit>>, SizeChangedEventHandler>
    {
        internal SizeChangedHandlerFactory2()
        {
        }

        public override SizeChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<SizeChangedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            return new SizeChangedEventHandler(new SizeChangedCallbackTarget(callback).Invoke);
        }
    }

    /// <summary>
    /// Size-changed handler body that records the current size of one quick-open window in the
    /// shared Misc.g_size_quick_open cell, so code outside the window can read the latest size.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class QuickOpenSizeUpdater
    {
        public wnd_quick_combine wnd;

        public QuickOpenSizeUpdater(wnd_quick_combine wnd)
        {
            this.wnd = wnd;
        }

        internal void Invoke(object sender, SizeChangedEventArgs e)
        {
            // ActualWidth and ActualHeight are the rendered size after layout, so each resize
            // overwrites the cell with the newest value; sender and e are not used.
            Misc.g_size_quick_open.contents = new Size(this.wnd.ActualWidth, this.wnd.ActualHeight);
        }
    }

    /// <summary>
    /// First of three stages that gather the fifteen arguments of quickFillTreeBg. Taking the five
    /// leading ones returns a TreeFillStageTwo that holds them, and nothing runs until the third
    /// stage is applied. As an OptimizedClosures subclass, it lets a caller that passes all five at
    /// once reach this Invoke directly instead of building one closure per argument.
    /// </summary>
    [Serializable]
    internal class TreeFillStageOneFactory : OptimizedClosures.FSharpFunc<System.Threading.CancellationToken, Misc.che_cosa_sto_digitando_da_tastiera, Misc.suggestedTabblesComputationResult, userData, DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>>>
    {
        internal TreeFillStageOneFactory()
        {
        }
        public override FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>> Invoke(System.Threading.CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, userData uid, DispatcherPriority dp)
        {
            // StageOneFactory links back to this instance. The returned object carries all the
            // state, so this factory stays stateless and can be created fresh for each use.
            return new TreeFillStageTwo { ccsddt = ccsddt, cancToken = cancToken, dp = dp, StageOneFactory = this, treeData = treeData, uid = uid };
        }
    }
    /// <summary>
    /// Holds the five first-stage values and accepts the next five (tv, wp_tabbles, ts,
    /// ho_digitato_qualcosa and pat), returning the final stage.
    /// </summary>
    [Serializable]
    internal class TreeFillStageTwo : OptimizedClosures.FSharpFunc<TreeView, WrapPanel, uc_quick_tabble_selector, bool, string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TreeFillStageOneFactory StageOneFactory;

        public System.Threading.CancellationToken cancToken;

        public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;

        public Misc.suggestedTabblesComputationResult treeData;

        public userData uid;

        public DispatcherPriority dp;
        [DebuggerNonUserCode]
        internal TreeFillStageTwo()
        {
        }
        [DebuggerNonUserCode]
        public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>> Invoke(TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
        {
            // Besides copying values, it stores this stage as StageTwo; TreeFillStageThree.Invoke
            // reads the first-stage values through that link, so it must be set.
            return new TreeFillStageThree { cancToken = this.cancToken, tv = tv, ho_digitato_qualcosa = ho_digitato_qualcosa, dp = this.dp, StageTwo = this, StageOneFactory = this.StageOneFactory, pat = pat, treeData = this.treeData, ts = ts, uid = this.uid, ccsddt = this.ccsddt, wp_tabbles = wp_tabbles };
        }
    }
    /// <summary>
    /// Final stage: holds ten values and, on receiving mc, dialog_win, arm, tviStyle and
    /// disableDropdownMenu, forwards all fifteen to quickFillTreeBg.
    /// </summary>
    [Serializable]
    internal class TreeFillStageThree : OptimizedClosures.FSharpFunc<Misc.matching_criterion, Window, arrange_mode_quick_dialog, Style, Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TreeFillStageTwo StageTwo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TreeFillStageOneFactory StageOneFactory;

        public System.Threading.CancellationToken cancToken;

        public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;

        public Misc.suggestedTabblesComputationResult treeData;

        public userData uid;

        public DispatcherPriority dp;

        public TreeView tv;

        public WrapPanel wp_tabbles;

        public uc_quick_tabble_selector ts;

        public bool ho_digitato_qualcosa;

        public string pat;
        [DebuggerNonUserCode]
        internal TreeFillStageThree()
        {
        }
        [DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.Unit Invoke(Misc.matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, Style tviStyle, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu)
        {
            // cancToken, ccsddt, treeData, uid and dp are taken from StageTwo; tv, wp_tabbles, ts,
            // ho_digitato_qualcosa and pat come from this stage's own fields.
            TreeFillStageTwo stageTwo = this.StageTwo;
            System.Threading.CancellationToken cancToken = stageTwo.cancToken;
            Misc.che_cosa_sto_digitando_da_tastiera ccsddt = stageTwo.ccsddt;
            Misc.suggestedTabblesComputationResult treeData = stageTwo.treeData;
            userData uid = stageTwo.uid;
            DispatcherPriority dp = stageTwo.dp;
            TreeView tv = this.tv;
            WrapPanel wp_tabbles = this.wp_tabbles;
            uc_quick_tabble_selector ts = this.ts;
            bool ho_digitato_qualcosa = this.ho_digitato_qualcosa;
            string pat = this.pat;
            // The call is positional and grouped as the stages received the values: the five
            // first-stage values, then the five second-stage ones, then this call's five.
            mainRec.quickFillTreeBg(cancToken, ccsddt, treeData, uid, dp, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat, mc, dialog_win, arm, tviStyle, disableDropdownMenu);
            // F# represents unit as null, so returning null is the unit result the base class
            // expects.
            return null;
        }
    }
    /// <summary>
    /// Same staged pattern for riempi_lista_tabble_recenti_per_dialog_bg, which takes fourteen
    /// arguments: five here (canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles),
    /// five in the second stage and four in the third. Unlike the tree chain, userData arrives in
    /// the last stage rather than the first.
    /// </summary>
    [Serializable]
    internal class RecentListStageOneFactory : OptimizedClosures.FSharpFunc<System.Threading.CancellationToken, DispatcherPriority, ListView, bool, WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Microsoft.FSharp.Core.Unit>>>>>>>>>>
    {
        internal RecentListStageOneFactory()
        {
        }
        public override FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Microsoft.FSharp.Core.Unit>>>>>>>>> Invoke(System.Threading.CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
        {
            // Only the first-stage fields and the back link are set here; the later values are
            // filled in as the following stages are applied.
            return new RecentListStageTwo { canc = canc, devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali, dp = dp, StageOneFactory = this, lv_recenti = lv_recenti, wp_tabbles = wp_tabbles };
        }
    }
    /// <summary>
    /// Holds the first five values and takes ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa
    /// and pat. The list is stored as given, so the list the caller passes is the one the fill
    /// routine later receives.
    /// </summary>
    [Serializable]
    internal class RecentListStageTwo : OptimizedClosures.FSharpFunc<uc_quick_tabble_selector, compact_sort, FSharpList<logicalTabbleWithInitData>, bool, string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Microsoft.FSharp.Core.Unit>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RecentListStageOneFactory StageOneFactory;

        public System.Threading.CancellationToken canc;

        public DispatcherPriority dp;

        public ListView lv_recenti;

        public bool devoVedereSoloTabbleNormaliLocali;

        public WrapPanel wp_tabbles;
        [DebuggerNonUserCode]
        internal RecentListStageTwo()
        {
        }
        [DebuggerNonUserCode]
        public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Microsoft.FSharp.Core.Unit>>>> Invoke(uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
        {
            // As in the tree chain, the third stage reads the first-stage values through StageTwo,
            // so that reference is required.
            return new RecentListStageThree { canc = this.canc, cs = cs, aks_che_matchano_col_pat = aks_che_matchano_col_pat, devoVedereSoloTabbleNormaliLocali = this.devoVedereSoloTabbleNormaliLocali, dp = this.dp, ho_digitato_qualcosa = ho_digitato_qualcosa, StageOneFactory = this.StageOneFactory, StageTwo = this, lv_recenti = this.lv_recenti, pat = pat, ts = ts, wp_tabbles = this.wp_tabbles };
        }
    }
    /// <summary>
    /// Final stage: on mc, dialog_win, arm and uid it calls
    /// riempi_lista_tabble_recenti_per_dialog_bg with all fourteen values.
    /// </summary>
    [Serializable]
    internal class RecentListStageThree : OptimizedClosures.FSharpFunc<Misc.matching_criterion, Window, arrange_mode_quick_dialog, userData, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RecentListStageOneFactory StageOneFactory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RecentListStageTwo StageTwo;

        public System.Threading.CancellationToken canc;

        public uc_quick_tabble_selector ts;

        public compact_sort cs;

        public FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat;

        public bool ho_digitato_qualcosa;

        public string pat;

        public DispatcherPriority dp;

        public ListView lv_recenti;

        public bool devoVedereSoloTabbleNormaliLocali;

        public WrapPanel wp_tabbles;
        [DebuggerNonUserCode]
        internal RecentListStageThree()
        {
        }
        [DebuggerNonUserCode]
        public override Microsoft.FSharp.Core.Unit Invoke(Misc.matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, userData uid)
        {
            // ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa and pat come from this stage,
            // while canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali and wp_tabbles come
            // from StageTwo.
            RecentListStageTwo stageTwo = this.StageTwo;
            uc_quick_tabble_selector ts = this.ts;
            compact_sort cs = this.cs;
            FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat = this.aks_che_matchano_col_pat;
            bool ho_digitato_qualcosa = this.ho_digitato_qualcosa;
            string pat = this.pat;
            System.Threading.CancellationToken canc = stageTwo.canc;
            DispatcherPriority dp = stageTwo.dp;
            ListView lv_recenti = stageTwo.lv_recenti;
            bool devoVedereSoloTabbleNormaliLocali = stageTwo.devoVedereSoloTabbleNormaliLocali;
            WrapPanel wp_tabbles = stageTwo.wp_tabbles;
            // Argument order is the first-stage five, the second-stage five, then this call's
            // four; the null return below again stands for unit.
            riempi_lista_tabble_recenti_per_dialog_bg(canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat, mc, dialog_win, arm, uid);
            return null;
        }
    }
    /// <summary>
    /// Unit-to-unit action that rebuilds the quick-open lists for one window. It fixes the window
    /// and disableDropdownMenu at construction, but reads wnd.ts and the shared
    /// Misc.gArrangeModeQuickOpen each time it runs, so later changes to either are picked up.
    /// </summary>
    [Serializable]
    internal class QuickDialogRebuildAction2 : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public Misc.QuickOpenDisableDropDownMenu disableDropdownMenu;

        public wnd_quick_combine wnd;
        internal QuickDialogRebuildAction2(Misc.QuickOpenDisableDropDownMenu disableDropdownMenu, wnd_quick_combine wnd)
        {
            this.disableDropdownMenu = disableDropdownMenu;
            this.wnd = wnd;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            // New first-stage factories are passed on every run; they hold no state, so nothing
            // carries over between rebuilds. The generic argument is the type of
            // disableDropdownMenu.
            mainSplit2.onTextChangedInQuickDialog_RebuildList<Misc.QuickOpenDisableDropDownMenu>(new TreeFillStageOneFactory(), new RecentListStageOneFactory(), this.wnd.ts, this.wnd, Misc.gArrangeModeQuickOpen, this.disableDropdownMenu);
            return null;
        }
    }

    /// <summary>
    /// Attach half of the TextChanged wrapping for one TextBox; together with
    /// TextChangedUnsubscriber2 and TextChangedHandlerFactory2 it lets F# code treat that event as
    /// a first-class value.
    /// </summary>
    [Serializable]
    internal class TextChangedSubscriber2 : FSharpFunc<TextChangedEventHandler, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TextBox eventTarget;
        internal TextChangedSubscriber2(TextBox eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(TextChangedEventHandler eventDelegate)
        {
            // Once attached, the delegate and its target object stay reachable from the TextBox
            // until they are removed.
            this.eventTarget.TextChanged += eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Detaches a delegate from the same TextBox's TextChanged. Removal works by delegate equality,
    /// so it only takes effect when given the attached instance or one with the same target object
    /// and method.
    /// </summary>
    [Serializable]
    internal class TextChangedUnsubscriber2 : FSharpFunc<TextChangedEventHandler, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TextBox eventTarget;
        internal TextChangedUnsubscriber2(TextBox eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(TextChangedEventHandler eventDelegate)
        {
            this.eventTarget.TextChanged -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds one curried callback and exposes it with the (sender, args) signature WPF expects.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class TextChangedCallbackTarget
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public TextChangedCallbackTarget(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, TextChangedEventArgs e)
        {
            // The sender is applied first, yielding a function that then takes the event args.
            this.callback.Invoke(sender).Invoke(e);
        }
    }
    /// <summary>
    /// Wraps a curried callback in a fresh TextChangedCallbackTarget on each call, mirroring
    /// SizeChangedHandlerFactory2, so two calls with one callback give unequal delegates.
    /// </summary>
    [Serializable]
    internal class TextChangedHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Microsoft.FSharp.Core.Unit>>, TextChangedEventHandler>
    {
        internal TextChangedHandlerFactory2()
        {
        }
        public override TextChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            return new TextChangedEventHandler(new TextChangedCallbackTarget(callback).Invoke);
        }
    }

    /// <summary>
    /// Same first-stage shape and argument order as TreeFillStageOneFactory. Its second stage,
    /// however, hands off to RebuildTreeClosure instead of TreeFillStageThree.
    /// </summary>
    [Serializable]
    internal class TreeFillFactoryStageOne : OptimizedClosures.FSharpFunc<System.Threading.CancellationToken, Misc.che_cosa_sto_digitando_da_tastiera, Misc.suggestedTabblesComputationResult, userData, DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>>>
    {
        internal TreeFillFactoryStageOne()
        {
        }
        /// <summary>
        /// Captures the five leading arguments in a TreeFillFactoryStageTwo and runs nothing yet.
        /// As in the other chain, StageOneFactory points back to this instance.
        /// </summary>
        public override FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>> Invoke(System.Threading.CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, userData uid, DispatcherPriority dp)
        {
            return new TreeFillFactoryStageTwo { ccsddt = ccsddt, cancToken = cancToken, dp = dp, StageOneFactory = this, treeData = treeData, uid = uid };
        }
    }
    /// <summary>
    /// Holds the first five values and, given tv, wp_tabbles, ts, ho_digitato_qualcosa and pat,
    /// returns a RebuildTreeClosure. The remaining five tree arguments are then supplied to that
    /// object.
    /// </summary>
    [Serializable]
    internal class TreeFillFactoryStageTwo : OptimizedClosures.FSharpFunc<TreeView, WrapPanel, uc_quick_tabble_selector, bool, string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TreeFillFactoryStageOne StageOneFactory;

        public System.Threading.CancellationToken cancToken;

        public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;

        public Misc.suggestedTabblesComputationResult treeData;

        public userData uid;

        public DispatcherPriority dp;
        [DebuggerNonUserCode]
        internal TreeFillFactoryStageTwo()
        {
        }
        [DebuggerNonUserCode]
        public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>> Invoke(TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
        {
            // Passes every captured value, plus this stage and the new arguments, to RebuildTreeClosure in a
            // single constructor call. The argument order here must match its constructor.
            return new RebuildTreeClosure(this.StageOneFactory, this.cancToken, this.ccsddt, this.treeData, this.uid, this.dp, this, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat);
        }
    }
}
