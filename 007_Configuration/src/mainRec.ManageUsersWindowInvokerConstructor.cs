/*
 * Builds a two-argument F# closure object, taking a Window and a unit-to-unit callback, by
 * capturing a dialog context, a handler holder and a set of curried F# functions that drive the
 * quick tabble-selection dialog. The constructor only copies its arguments into fields. Nothing is
 * invoked, checked or copied deeper here, so any null is stored as it is. Most captured values
 * have exactly the types of the argument slots of uiChooseTabblesGeneralPurpose, so the captured
 * set matches what that function expects. Because the base type is OptimizedClosures.FSharpFunc,
 * F# code can call the object with both arguments at once instead of through two nested calls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using static Misc;
using static Tabbles_decl;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Threading;

using BelmeVan;

static public partial class mainRec
{
    internal partial class ManageUsersWindowInvoker : OptimizedClosures.FSharpFunc<Window, FSharpFunc<Unit, Unit>, Unit>
    {
        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat the constructor as non-user code, so with
        /// Just My Code enabled, stepping skips over it. Each function parameter is curried, so a
        /// type such as FSharpFunc&lt;CancellationToken, FSharpFunc&lt;DispatcherPriority,
        /// ...&gt;&gt; reads as a function taking a token, then a priority, and so on, ending in
        /// Unit, the F# counterpart of void. All twelve parameters have distinct types, so an
        /// argument placed in the wrong position fails to compile rather than landing in the wrong
        /// field.
        /// </summary>
        [DebuggerNonUserCode]
        internal ManageUsersWindowInvoker(QuickDialogContext2 a, FSharpFunc<CancellationToken,
            FSharpFunc<che_cosa_sto_digitando_da_tastiera,
            FSharpFunc<suggestedTabblesComputationResult,
            FSharpFunc<userData,
            FSharpFunc<DispatcherPriority,
            FSharpFunc<TreeView,
            FSharpFunc<WrapPanel,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<bool,
            FSharpFunc<string,
            FSharpFunc<matching_criterion,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>
            quickFillTreeBg,
            FSharpFunc<CancellationToken,
            FSharpFunc<DispatcherPriority,
            FSharpFunc<ListView,
            FSharpFunc<bool,
            FSharpFunc<WrapPanel,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<compact_sort,
            FSharpFunc<FSharpList<logicalTabbleWithInitData>,
            FSharpFunc<bool,
            FSharpFunc<string,
            FSharpFunc<matching_criterion,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<userData, Unit>>>>>>>>>>>>>>
            riempi_lista_tabble_recenti_per_dialog_bg,
            FSharpFunc<FSharpFunc<CancellationToken,
            FSharpFunc<che_cosa_sto_digitando_da_tastiera,
            FSharpFunc<suggestedTabblesComputationResult,
            FSharpFunc<userData,
            FSharpFunc<DispatcherPriority,
            FSharpFunc<TreeView,
            FSharpFunc<WrapPanel,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<bool,
            FSharpFunc<string,
            FSharpFunc<matching_criterion,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>,
            FSharpFunc<FSharpFunc<CancellationToken,
            FSharpFunc<DispatcherPriority,
            FSharpFunc<ListView,
            FSharpFunc<bool,
            FSharpFunc<WrapPanel,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<compact_sort,
            FSharpFunc<FSharpList<logicalTabbleWithInitData>,
            FSharpFunc<bool,
            FSharpFunc<string,
            FSharpFunc<matching_criterion,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<userData, Unit>>>>>>>>>>>>>>,
            FSharpFunc<uiChooseTabblesGeneralPurposeWindowType,
            FSharpFunc<FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<quickDialogType,
            FSharpFunc<userData,
            FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>,
            FSharpFunc<FSharpRef<Size>,
            FSharpFunc<wndUsers,
            FSharpFunc<FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<che_cosa_sto_digitando_da_tastiera,
            FSharpFunc<Window, Unit>>>,
            FSharpFunc<FSharpFunc<FSharpFunc<CancellationToken,
            FSharpFunc<che_cosa_sto_digitando_da_tastiera,
            FSharpFunc<suggestedTabblesComputationResult,
            FSharpFunc<userData,
            FSharpFunc<DispatcherPriority,
            FSharpFunc<TreeView,
            FSharpFunc<WrapPanel,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<bool,
            FSharpFunc<string,
            FSharpFunc<matching_criterion,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>,
            FSharpFunc<FSharpFunc<CancellationToken,
            FSharpFunc<DispatcherPriority,
            FSharpFunc<ListView,
            FSharpFunc<bool,
            FSharpFunc<WrapPanel,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<compact_sort,
            FSharpFunc<FSharpList<logicalTabbleWithInitData>,
            FSharpFunc<bool,
            FSharpFunc<string,
            FSharpFunc<matching_criterion,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<userData, Unit>>>>>>>>>>>>>>,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>,
            FSharpFunc<FSharpFunc<KeyEventArgs,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<bool,
            FSharpFunc<bool,
            FSharpFunc<Window,
            FSharpFunc<FSharpFunc<Unit, Unit>,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<FSharpFunc<Unit, Unit>,
            FSharpFunc<userData, Unit>>>>>>>>>,
            FSharpFunc<FSharpFunc<FSharpList<AkEntry>,
            FSharpFunc<FSharpOption<Button>,
            FSharpFunc<tabble_menu_kind,
            FSharpFunc<FSharpOption<wnd_file_panel>,
            FSharpFunc<FSharpFunc<Unit, Unit>,
            FSharpFunc<userData, Unit>>>>>>,
            FSharpFunc<FSharpFunc<bool,
            FSharpFunc<FSharpOption<string>,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<userData, Unit>>>>>>,
            FSharpFunc<userData,
            FSharpOption<FSharpList<phTabble>>>>>>>>>>>>>>
        uiChooseTabblesGeneralPurpose,
            FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<quickDialogType, FSharpFunc<userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>
        computeTabblesForQuickInBg,
            FSharpRef<Size> size_quick_open,
            QuickDialogClosure b,
            FSharpFunc<uc_quick_tabble_selector, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>>
        initComboArrangeQuick,
            FSharpFunc<FSharpFunc<CancellationToken,
            FSharpFunc<che_cosa_sto_digitando_da_tastiera,
            FSharpFunc<suggestedTabblesComputationResult,
            FSharpFunc<userData,
            FSharpFunc<DispatcherPriority,
            FSharpFunc<TreeView,
            FSharpFunc<WrapPanel,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<bool,
            FSharpFunc<string,
            FSharpFunc<matching_criterion,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>,
            FSharpFunc<FSharpFunc<CancellationToken,
            FSharpFunc<DispatcherPriority,
            FSharpFunc<ListView,
            FSharpFunc<bool,
            FSharpFunc<WrapPanel,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<compact_sort,
            FSharpFunc<FSharpList<logicalTabbleWithInitData>,
            FSharpFunc<bool,
            FSharpFunc<string,
            FSharpFunc<matching_criterion,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog,
            FSharpFunc<userData, Unit>>>>>>>>>>>>>>,
            FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>
        onTextChangedInQuickDialog_RebuildList,
            FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>>>>
        onTextBoxKeyDownQuick,
            FSharpFunc<FSharpList<AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>
        openTabbleContextMenu2,
            FSharpFunc<bool,
            FSharpFunc<FSharpOption<string>,
            FSharpFunc<uc_quick_tabble_selector,
            FSharpFunc<Window,
            FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>
        ui_create_tabble_on_the_fly)
        {
            // The context parameter a is stored under the name ParentState rather than under its
            // parameter name.
            this.ParentState = a;
            // quickFillTreeBg takes a cancellation token first, then a
            // che_cosa_sto_digitando_da_tastiera value, the suggestion result and userData,
            // followed by WPF targets (TreeView, WrapPanel, selector, Window) and display options.
            // Its full type equals the first parameter of uiChooseTabblesGeneralPurpose.
            this.quickFillTreeBg = quickFillTreeBg;
            // riempi_lista_tabble_recenti_per_dialog_bg targets a ListView instead of a TreeView
            // and also takes a compact_sort and an FSharpList of logicalTabbleWithInitData. Its
            // type equals the second parameter of uiChooseTabblesGeneralPurpose.
            this.riempi_lista_tabble_recenti_per_dialog_bg =
                riempi_lista_tabble_recenti_per_dialog_bg;
            // uiChooseTabblesGeneralPurpose is the widest function here. It first takes eleven
            // curried arguments, including functions shaped like quickFillTreeBg,
            // riempi_lista_tabble_recenti_per_dialog_bg, computeTabblesForQuickInBg,
            // initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList,
            // onTextBoxKeyDownQuick, openTabbleContextMenu2 and ui_create_tabble_on_the_fly, plus
            // a size reference and a wndUsers. It then takes userData and returns an FSharpOption
            // of an FSharpList of phTabble, so a caller must handle None separately from a list,
            // including an empty one.
            this.uiChooseTabblesGeneralPurpose = uiChooseTabblesGeneralPurpose;
            // computeTabblesForQuickInBg has the same type as the fourth argument of
            // uiChooseTabblesGeneralPurpose, and its last argument is a unit-to-unit callback.
            this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
            // FSharpRef<Size> is a mutable reference cell, and only the reference is stored. A
            // Size written through its Value by either this object or the code that created the
            // cell is therefore seen by both. Size is a struct, so the sharing happens through the
            // cell, not through the Size itself.
            this.size_quick_open = size_quick_open;
            // The QuickDialogClosure parameter b is stored as ChildHandlers.
            this.ChildHandlers = b;
            // initComboArrangeQuick takes the selector, a che_cosa_sto_digitando_da_tastiera value
            // and the Window, in that order.
            this.initComboArrangeQuick = initComboArrangeQuick;
            // onTextChangedInQuickDialog_RebuildList is higher-order. It first takes functions of
            // the same types as quickFillTreeBg and riempi_lista_tabble_recenti_per_dialog_bg,
            // then the selector, Window, arrange mode and a QuickOpenDisableDropDownMenu.
            this.onTextChangedInQuickDialog_RebuildList =
                onTextChangedInQuickDialog_RebuildList;
            // onTextBoxKeyDownQuick takes the KeyEventArgs first, then the selector, two bool
            // flags, the Window, a unit-to-unit callback, the arrange mode, a second callback and
            // userData.
            this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
            // openTabbleContextMenu2 takes an FSharpList of AkEntry and optional Button and
            // wnd_file_panel values, where None stands for an absent value.
            this.openTabbleContextMenu2 = openTabbleContextMenu2;
            // ui_create_tabble_on_the_fly takes a bool and an optional string before the selector,
            // Window, arrange mode and userData.
            this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
        }
    }
}
