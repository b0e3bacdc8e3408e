/*
 * Packages the dependencies of the quick tabble dialog as one curried F# function value that takes
 * five handler functions and returns a function of a Window and a unit callback. The constructor
 * stores a context object, two background fill routines, the general-purpose chooser, the
 * background tabble computation and a shared size cell. Invoke takes the five handlers and passes
 * them, the six stored values and this instance into a new mainRec.ManageUsersWindowInvoker, which
 * it returns. Nothing runs in the dialog when the closure is built or invoked here; the work
 * starts only when F# code applies the returned function to a Window and a callback.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;

public static partial class mainRec {

    internal partial class QuickDialogClosure : OptimizedClosures.FSharpFunc<
        FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>>,
        FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>,
        FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>,
        FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>,
        FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>,
        FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>> {

        // DebuggerNonUserCode makes the debugger step over this constructor by default. The
        // constructor only stores its arguments, so it cannot fail on null; any null argument
        // surfaces later, when the invoker or a handler applies it. The six stored values are the
        // fixed part of the dialog setup, and the five handlers that Invoke receives are the
        // varying part.
        [DebuggerNonUserCode]
        internal QuickDialogClosure(
            QuickDialogContext2 context,
            FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg,
            FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg,
            FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>>, FSharpFunc<Misc.uiChooseTabblesGeneralPurposeWindowType, FSharpFunc<FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.quickDialogType, FSharpFunc<Tabbles_decl.userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>, FSharpFunc<FSharpRef<Size>, FSharpFunc<wndUsers, FSharpFunc<FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>>, FSharpFunc<FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>, FSharpFunc<FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>, FSharpFunc<FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>, FSharpFunc<FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>, FSharpFunc<Tabbles_decl.userData, FSharpOption<FSharpList<Tabbles_decl.phTabble>>>>>>>>>>>>>> uiChooseTabblesGeneralPurpose,
            FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.quickDialogType, FSharpFunc<Tabbles_decl.userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>> computeTabblesForQuickInBg,
            FSharpRef<Size> size_quick_open) {
            // Stores the context object, which Invoke passes unchanged as the first argument to
            // every invoker it creates.
            this.Context = context;
            // Its type matches the first parameter of onTextChangedInQuickDialog_RebuildList and
            // of uiChooseTabblesGeneralPurpose, so the same fill routine can be handed to either.
            // The routine takes a CancellationToken, so a background fill can be abandoned when a
            // newer request replaces it.
            this.quickFillTreeBg = quickFillTreeBg;
            // Same shape as the second parameter of onTextChangedInQuickDialog_RebuildList: a
            // cancellable routine that fills a ListView from an FSharpList of logical tabbles
            // under a DispatcherPriority.
            this.riempi_lista_tabble_recenti_per_dialog_bg = riempi_lista_tabble_recenti_per_dialog_bg;
            // After its own leading arguments, this chooser takes the same five handler types that
            // Invoke receives, then a userData, and yields an optional list of phTabble. A None
            // result is a distinct outcome from an empty list, so callers must check for both.
            this.uiChooseTabblesGeneralPurpose = uiChooseTabblesGeneralPurpose;
            // Takes an arrange mode, a quick dialog type, userData and a unit callback. Its
            // argument order must match the function type exactly, because F# applies curried
            // arguments by position.
            this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
            // FSharpRef is a mutable reference cell and a class, so this field holds the same cell
            // the caller passed in. Every invoker built from this closure shares it, and a size
            // written through it is visible to all of them.
            this.size_quick_open = size_quick_open;
        }

        // Deriving from OptimizedClosures.FSharpFunc with five arguments lets F# code that
        // supplies all five handlers at once call this override directly. Partial application goes
        // through the base class instead, which builds intermediate closures until the fifth
        // argument arrives and then calls this method.
        [DebuggerNonUserCode]
        public override FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>> Invoke(
            FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>> initComboArrangeQuick,
            FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>> onTextChangedInQuickDialog_RebuildList,
            FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>> onTextBoxKeyDownQuick,
            FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> openTabbleContextMenu2,
            FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> ui_create_tabble_on_the_fly) {
            // Each call builds a fresh invoker, so handlers given in one call never leak into
            // another. The six stored values and this instance are the same for every invoker from
            // this closure, including the shared size cell. Passing this lets the invoker reuse
            // the whole closure. The order of the arguments must match the invoker's constructor
            // exactly, because several of them have the same function type.
            return new mainRec.ManageUsersWindowInvoker(this.Context, this.quickFillTreeBg, this.riempi_lista_tabble_recenti_per_dialog_bg, this.uiChooseTabblesGeneralPurpose, this.computeTabblesForQuickInBg, this.size_quick_open, this, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly);
        }
    }
}
