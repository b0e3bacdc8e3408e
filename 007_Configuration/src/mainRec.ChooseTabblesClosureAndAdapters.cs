/*
 * Wraps dialog and refresh routines as F# function values, so that code expecting curried F#
 * functions can call them directly. ChooseTabblesForUiClosure holds the callbacks that fill the
 * quick dialog's tree and recent list, react to typing and key presses, and open the tabble
 * context menu. On Invoke it passes them, with values read from its binder at that moment, to
 * MiscAfterDb2.uiChooseTabblesGeneralPurpose and returns that call's optional list of chosen
 * tabbles. The other classes have no fields: each Invoke hands its arguments on unchanged to one
 * routine. All but the manage-groups handler then return null, the runtime form of F# unit; that
 * handler returns its callee's result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Threading;
using System.ServiceModel;
using System.Threading;
using System.Data.OleDb;
using BelmeVan;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;
using static Misc;
using System.Web;

public static partial class mainRec
{
    internal partial class ChooseTabblesForUiClosure : OptimizedClosures.FSharpFunc<FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>, userData, FSharpOption<FSharpList<phTabble>>>
    {
        /// <summary>
        /// Only stores its arguments and runs nothing until Invoke. Invoke takes its context, fill,
        /// recent-list, purpose, compute and size values from the binder, not from the same-named
        /// fields set here. So the binder given here decides what the dialog receives for those
        /// six, while parent and the last four callbacks come from these fields.
        /// </summary>
        [DebuggerNonUserCode()]
        internal ChooseTabblesForUiClosure(QuickDialogContext a, FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg, uiChooseTabblesGeneralPurposeWindowType purpose, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<quickDialogType, FSharpFunc<userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>> computeTabblesForQuickInBg, FSharpRef<Size> size_quick_open, QuickDialogBinder b, wndUsers parent, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>> initComboArrangeQuick, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>> onTextChangedInQuickDialog_RebuildList, FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>>>> onTextBoxKeyDownQuick, FSharpFunc<FSharpList<AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>> openTabbleContextMenu2)
        {
            this.Context = a;
            this.quickFillTreeBg = quickFillTreeBg;
            this.riempi_lista_tabble_recenti_per_dialog_bg = riempi_lista_tabble_recenti_per_dialog_bg;
            this.purpose = purpose;
            this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
            this.size_quick_open = size_quick_open;
            // Binder is the source Invoke reads at call time, so whatever it holds then is what
            // reaches uiChooseTabblesGeneralPurpose.
            this.Binder = b;
            this.parent = parent;
            this.initComboArrangeQuick = initComboArrangeQuick;
            this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
            this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
            this.openTabbleContextMenu2 = openTabbleContextMenu2;
        }

        /// <summary>
        /// Two-argument override of the optimized closure: an F# caller applying both arguments at
        /// once lands here directly instead of building an intermediate partial function first.
        /// ui_create_tabble_on_the_fly and uid are appended after the stored values, and the
        /// callee's Some or None result is returned as is.
        /// </summary>
        [DebuggerNonUserCode()]
        public override FSharpOption<FSharpList<phTabble>> Invoke(FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>> ui_create_tabble_on_the_fly, userData uid)
        {
            QuickDialogContext a;
            FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> b;
            FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> c;
            uiChooseTabblesGeneralPurposeWindowType d;
            FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<quickDialogType, FSharpFunc<userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>> e;
            FSharpRef<Size> f;
            // Copies the binder and this closure's own callbacks into locals, so every argument of
            // the final call is read from one place just before it is made.
            QuickDialogBinder g = Binder;
            wndUsers h = parent;
            FSharpFunc<uc_quick_tabble_selector, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>> i = initComboArrangeQuick;
            FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>> j = onTextChangedInQuickDialog_RebuildList;
            FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>>>> k = onTextBoxKeyDownQuick;
            FSharpFunc<FSharpList<AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>> l = openTabbleContextMenu2;
            // These come from the binder rather than the constructor's fields, so changing only
            // those fields does not alter what the dialog gets.
            a = g.Context;
            b = g.quickFillTreeBg;
            c = g.riempi_lista_tabble_recenti_per_dialog_bg;
            d = g.purpose;
            e = g.computeTabblesForQuickInBg;
            f = g.size_quick_open;
            // The explicit type arguments bind the callee's generic parameters to the tree-fill
            // function type, the recent-list function type, userData and wnd_file_panel. Arguments
            // are positional, so their order must follow the callee's parameter list.
            return MiscAfterDb2.uiChooseTabblesGeneralPurpose<FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, userData, wnd_file_panel>(b, c, d, e, f, h, i, j, k, l, ui_create_tabble_on_the_fly, uid);
        }
    }

    /// <summary>
    /// Stateless adapter that exposes the manage-groups click routine as a two-argument F# closure
    /// taking a continuation and the owning file panel.
    /// </summary>
    [Serializable]
    internal class ManageGroupsClickedHandler : OptimizedClosures.FSharpFunc<FSharpFunc<Unit, Unit>, wnd_file_panel, Unit>
    {
        internal ManageGroupsClickedHandler()
        {
        }

        /// <summary>
        /// Both arguments go through untouched, and the callee's unit result is returned rather
        /// than a literal null, which amounts to the same value at run time.
        /// </summary>
        public override Unit Invoke(FSharpFunc<Unit, Unit> contWhenClosed, wnd_file_panel wndOwner)
        {
            return sync.onManageGroupsClicked<Unit>(contWhenClosed, wndOwner);
        }
    }

    /// <summary>
    /// Adapts onAksModifiedInDbUpdateDesktopAndFps to a two-argument closure. Curried, its type
    /// equals the onAksModifiedInDbUpdateDesktopAndFps parameter that SharingMenuArgumentSix.Invoke
    /// accepts.
    /// </summary>
    [Serializable]
    internal class AksModifiedHandler : OptimizedClosures.FSharpFunc<FSharpList<Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>>, userData, Unit>
    {
        internal AksModifiedHandler()
        {
        }

        /// <summary>
        /// Each tuple in aksActions carries a tabble, a Pulse, an optional second tabble and an
        /// updateTabbleInTree value; the list is passed on whole, with no filtering or reordering
        /// here.
        /// </summary>
        public override Unit Invoke(FSharpList<Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>> aksActions, userData uid)
        {
            onAksModifiedInDbUpdateDesktopAndFps(aksActions, uid);
            // null is how F# unit appears to C#, so this signals completion, not a missing result.
            return null;
        }
    }

    /// <summary>
    /// Five-argument closure that opens the tabble properties dialog. Grouping the arguments in one
    /// Invoke lets F# callers supply all five in a single call.
    /// </summary>
    [Serializable]
    internal class SharingMenuArgumentSix : OptimizedClosures.FSharpFunc<tabblesToAlter, FSharpFunc<Unit, Unit>, FSharpOption<wnd_file_panel>, FSharpFunc<FSharpList<Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>>, FSharpFunc<userData, Unit>>, FSharpFunc<Unit, Unit>, Unit>
    {
        internal SharingMenuArgumentSix()
        {
        }

        /// <summary>
        /// The callbacks close_dialog_if_open, onAksModifiedInDbUpdateDesktopAndFps and cleanupCode
        /// are not called here; they reach the dialog routine as they came.
        /// </summary>
        public override Unit Invoke(tabblesToAlter tabbles, FSharpFunc<Unit, Unit> close_dialog_if_open, FSharpOption<wnd_file_panel> mfp2, FSharpFunc<FSharpList<Tuple<phTabble, Pulse, FSharpOption<phTabble>, updateTabbleInTree>>, FSharpFunc<userData, Unit>> onAksModifiedInDbUpdateDesktopAndFps, FSharpFunc<Unit, Unit> cleanupCode)
        {
            // Fixes the routine's generic parameters to wnd_file_panel and phTabble, matching the
            // optional panel and the tabble type used across this file.
            mainSplit2.showTabblePropertiesDialog<wnd_file_panel, phTabble>(tabbles, close_dialog_if_open, mfp2, onAksModifiedInDbUpdateDesktopAndFps, cleanupCode);
            return null;
        }
    }

    /// <summary>
    /// A single argument needs no optimized closure, so this derives from the plain FSharpFunc and
    /// overrides the one-argument Invoke.
    /// </summary>
    [Serializable]
    internal class RebuildAllFilePanelsAction : FSharpFunc<forceRebuildTree, Unit>
    {
        internal RebuildAllFilePanelsAction()
        {
        }

        public override Unit Invoke(forceRebuildTree frt)
        {
            // frt is passed on as is, so the decision whether trees are rebuilt by force rests
            // with rebuildAllFilePanels.
            rebuildAllFilePanels(frt);
            return null;
        }
    }

    /// <summary>
    /// Four-argument adapter whose curried type equals the computeTabblesForQuickInBg parameter of
    /// ChooseTabblesForUiClosure's constructor, so an instance can be supplied there.
    /// </summary>
    [Serializable]
    internal class ComputeTabblesForQuickAction : OptimizedClosures.FSharpFunc<arrange_mode_quick_dialog, quickDialogType, userData, FSharpFunc<Unit, Unit>, Unit>
    {
        internal ComputeTabblesForQuickAction()
        {
        }

        public override Unit Invoke(arrange_mode_quick_dialog arm, quickDialogType quickType, userData uid, FSharpFunc<Unit, Unit> cont)
        {
            // Fixes the generic parameter to quickDialogType. cont is handed over untouched, so
            // when it runs is up to computeTabblesForQuickInBg.
            mainSplit2.computeTabblesForQuickInBg<quickDialogType>(arm, quickType, uid, cont);
            return null;
        }
    }

    /// <summary>
    /// Three-argument adapter whose curried type equals the initComboArrangeQuick parameter that
    /// ChooseTabblesForUiClosure stores and passes to the dialog routine.
    /// </summary>
    [Serializable]
    internal class InitComboArrangeQuickAction : OptimizedClosures.FSharpFunc<uc_quick_tabble_selector, che_cosa_sto_digitando_da_tastiera, Window, Unit>
    {
        internal InitComboArrangeQuickAction()
        {
        }

        public override Unit Invoke(uc_quick_tabble_selector ts, che_cosa_sto_digitando_da_tastiera ccs, Window dialog_win)
        {
            // The selector control, the typing state and the dialog window are forwarded in the
            // order received; the unit result of the call is dropped and null returned in its
            // place.
            initComboArrangeQuick(ts, ccs, dialog_win);
            return null;
        }
    }
}
