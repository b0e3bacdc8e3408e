/*
 * Carries the state of an F# function object for the quick tabble dialog that takes five curried
 * callbacks and returns a function of a Window and a Unit-to-Unit callback giving Unit. Deriving
 * from OptimizedClosures.FSharpFunc with five arguments lets callers pass all five callbacks in
 * one Invoke call instead of applying them one at a time through intermediate function objects.
 * The fields hold what the object carries from construction to invocation: fill and compute
 * functions, a chooser, a context and a size cell shared by reference.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    [Serializable]
    internal partial class QuickDialogClosure : OptimizedClosures.FSharpFunc<FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<System.Windows.Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>, FSharpFunc<System.Windows.Input.KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>>>>, FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<FSharpOption<System.Windows.Controls.Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>, FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>
    {
        // The attribute hides this context from debugger variable windows, so its contents won't
        // show when the object is inspected; it has no effect on serialization, so under the
        // class's Serializable attribute this field is still serialized like the others.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public QuickDialogContext2 Context;

        // Curried fill function taking fifteen arguments one at a time, from a CancellationToken
        // through a QuickOpenDisableDropDownMenu value, and giving Unit, so its only result is its
        // side effects. Its arguments include a TreeView, a WrapPanel, a Style and a
        // DispatcherPriority. Its type is exactly the first parameter of
        // uiChooseTabblesGeneralPurpose and the first parameter of the second callback this object
        // receives.
        public FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<System.Windows.Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg;

        // Curried fourteen-argument function, also returning Unit, that takes a ListView where
        // quickFillTreeBg takes a TreeView, plus a compact_sort and an F# list of
        // logicalTabbleWithInitData. Its type is exactly the second parameter of
        // uiChooseTabblesGeneralPurpose.
        public FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg;

        // Curried chooser of twelve parameters whose result is an FSharpOption of an F# list of
        // phTabble, so callers must handle None as well as Some. Its first two parameters match
        // quickFillTreeBg and riempi_lista_tabble_recenti_per_dialog_bg, its fourth and fifth
        // match computeTabblesForQuickInBg and size_quick_open, and its seventh to eleventh match,
        // in order, the five callbacks this object is invoked with; the last is a userData.
        public FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<System.Windows.Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, FSharpFunc<Misc.uiChooseTabblesGeneralPurposeWindowType, FSharpFunc<FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Misc.quickDialogType, FSharpFunc<userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>, FSharpFunc<FSharpRef<System.Windows.Size>, FSharpFunc<wndUsers, FSharpFunc<FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>>, FSharpFunc<FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<System.Windows.Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>, FSharpFunc<FSharpFunc<System.Windows.Input.KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>>>>, FSharpFunc<FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<FSharpOption<System.Windows.Controls.Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>, FSharpFunc<FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>, FSharpFunc<userData, FSharpOption<FSharpList<phTabble>>>>>>>>>>>>>> uiChooseTabblesGeneralPurpose;

        // Curried function of an arrange_mode_quick_dialog, a quickDialogType, a userData and an
        // FSharpFunc of Unit to Unit, returning Unit. Its type is exactly the fourth parameter of
        // uiChooseTabblesGeneralPurpose.
        public FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Misc.quickDialogType, FSharpFunc<userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>> computeTabblesForQuickInBg;

        // FSharpRef is a mutable reference cell: every holder of this same cell reads and writes
        // one Size through its Value, so a change made by one holder is seen by all. Copying the
        // field copies the reference, not the Size.
        public FSharpRef<System.Windows.Size> size_quick_open;
    }
}
