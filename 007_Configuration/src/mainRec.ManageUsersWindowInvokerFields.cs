/*
 * Holds the captured state of a two-argument F# closure that takes a WPF Window and a unit-to-unit
 * callback and returns unit. Deriving from OptimizedClosures.FSharpFunc lets F# callers pass both
 * arguments in one Invoke call instead of building an intermediate one-argument closure. The
 * fields store curried F# functions, a shared size cell and two linked context objects, so the
 * closure can reach them without taking them as arguments. The types of the function fields, the
 * size cell and a user data value match, in order, the twelve parameters of
 * uiChooseTabblesGeneralPurpose, so the stored values can be handed on to it in that order.
 */
using System;
using Microsoft.FSharp.Core;

public static partial class mainRec {
 [Serializable()]
 internal partial class ManageUsersWindowInvoker : OptimizedClosures.FSharpFunc<System.Windows.Window, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit> {
  /// <summary>
  /// The attribute only hides ParentState from debugger variable windows; the field stays public
  /// and readable from code.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  public mainRec.QuickDialogContext2 ParentState;
  /// <summary>
  /// Curried function of fifteen arguments, from a CancellationToken through a TreeView, WrapPanel
  /// and Style to a QuickOpenDisableDropDownMenu, returning unit. Its type is the first parameter
  /// of both uiChooseTabblesGeneralPurpose and onTextChangedInQuickDialog_RebuildList, so this
  /// field can be passed there directly.
  /// </summary>
  public FSharpFunc<System.Threading.CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<System.Windows.Controls.TreeView, FSharpFunc<System.Windows.Controls.WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<System.Windows.Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>> quickFillTreeBg;
  /// <summary>
  /// Curried function of fourteen arguments that works on a ListView and an F# list of
  /// logicalTabbleWithInitData. Its type is the second parameter of uiChooseTabblesGeneralPurpose
  /// and onTextChangedInQuickDialog_RebuildList, right after the quickFillTreeBg-typed one.
  /// Swapping the two at a call site is a type error, not a silent mistake.
  /// </summary>
  public FSharpFunc<System.Threading.CancellationToken, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<System.Windows.Controls.ListView, FSharpFunc<bool, FSharpFunc<System.Windows.Controls.WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg;
  /// <summary>
  /// Takes twelve curried arguments in this order: the quickFillTreeBg and
  /// riempi_lista_tabble_recenti_per_dialog_bg functions, a window type,
  /// computeTabblesForQuickInBg, a Size reference cell, a wndUsers window, then
  /// initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick,
  /// openTabbleContextMenu2 and ui_create_tabble_on_the_fly, and finally userData. It is the only
  /// field here whose result is not unit. It returns an F# option of a phTabble list, and F#
  /// represents None as null at runtime. C# callers should therefore test it with
  /// FSharpOption.get_IsSome or a null check before reading Value.
  /// </summary>
  public FSharpFunc<FSharpFunc<System.Threading.CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<System.Windows.Controls.TreeView, FSharpFunc<System.Windows.Controls.WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<System.Windows.Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<System.Threading.CancellationToken, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<System.Windows.Controls.ListView, FSharpFunc<bool, FSharpFunc<System.Windows.Controls.WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>, FSharpFunc<Misc.uiChooseTabblesGeneralPurposeWindowType, FSharpFunc<FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.quickDialogType, FSharpFunc<Tabbles_decl.userData, FSharpFunc<FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>>>, FSharpFunc<Microsoft.FSharp.Core.FSharpRef<System.Windows.Size>, FSharpFunc<BelmeVan.wndUsers, FSharpFunc<FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.Unit>>>, FSharpFunc<FSharpFunc<FSharpFunc<System.Threading.CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<System.Windows.Controls.TreeView, FSharpFunc<System.Windows.Controls.WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<System.Windows.Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<System.Threading.CancellationToken, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<System.Windows.Controls.ListView, FSharpFunc<bool, FSharpFunc<System.Windows.Controls.WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>, FSharpFunc<FSharpFunc<System.Windows.Input.KeyEventArgs, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<System.Windows.Window, FSharpFunc<FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>>>>, FSharpFunc<FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel>, FSharpFunc<FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>, FSharpFunc<FSharpFunc<bool, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<string>, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>>>>>>>>>>>> uiChooseTabblesGeneralPurpose;
  /// <summary>
  /// Curried function of an arrange mode, a quick dialog type, user data and a unit-to-unit
  /// callback. It matches the fourth parameter of uiChooseTabblesGeneralPurpose.
  /// </summary>
  public FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.quickDialogType, FSharpFunc<Tabbles_decl.userData, FSharpFunc<FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>>> computeTabblesForQuickInBg;
  /// <summary>
  /// An F# reference cell rather than a plain Size. Because Size is a struct, copying it would
  /// break sharing. Every holder of this same cell sees writes made through its Contents, so
  /// replacing the cell object itself would disconnect this closure from the others. It matches the
  /// fifth parameter of uiChooseTabblesGeneralPurpose.
  /// </summary>
  public FSharpRef<System.Windows.Size> size_quick_open;
  /// <summary>
  /// Also hidden from debugger variable windows only; code can still read ChildHandlers.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  public mainRec.QuickDialogClosure ChildHandlers;
  /// <summary>
  /// Curried function of the selector control, a che_cosa_sto_digitando_da_tastiera value and the
  /// Window. It matches the seventh parameter of uiChooseTabblesGeneralPurpose.
  /// </summary>
  public FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.Unit>>> initComboArrangeQuick;
  /// <summary>
  /// Its first two parameters take functions of the quickFillTreeBg and
  /// riempi_lista_tabble_recenti_per_dialog_bg types. After those come the selector, the Window, an
  /// arrange mode and a QuickOpenDisableDropDownMenu. A call can therefore start with the two
  /// fields above and then supply these four values. It matches the eighth parameter of
  /// uiChooseTabblesGeneralPurpose.
  /// </summary>
  public FSharpFunc<FSharpFunc<System.Threading.CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<System.Windows.Controls.TreeView, FSharpFunc<System.Windows.Controls.WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<System.Windows.Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<System.Threading.CancellationToken, FSharpFunc<System.Windows.Threading.DispatcherPriority, FSharpFunc<System.Windows.Controls.ListView, FSharpFunc<bool, FSharpFunc<System.Windows.Controls.WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>> onTextChangedInQuickDialog_RebuildList;
  /// <summary>
  /// Takes nine curried arguments: the KeyEventArgs, the selector, two bools, the Window, a
  /// unit-to-unit callback, an arrange mode, a second unit-to-unit callback and user data. The two
  /// bools share a type, and so do the two callbacks, so the compiler cannot catch them being
  /// swapped. Position is the only thing that tells them apart. It matches the ninth parameter of
  /// uiChooseTabblesGeneralPurpose.
  /// </summary>
  public FSharpFunc<System.Windows.Input.KeyEventArgs, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<System.Windows.Window, FSharpFunc<FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>>>> onTextBoxKeyDownQuick;
  /// <summary>
  /// Two of its arguments are F# options, a Button and a wnd_file_panel. Pass None, which is null
  /// at runtime, when there is none, and Some to supply one. It matches the tenth parameter of
  /// uiChooseTabblesGeneralPurpose.
  /// </summary>
  public FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel>, FSharpFunc<FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>> openTabbleContextMenu2;
  /// <summary>
  /// Takes a bool, an optional string, the selector, the Window, an arrange mode and user data, and
  /// returns unit. It matches the eleventh parameter of uiChooseTabblesGeneralPurpose, the last one
  /// before userData.
  /// </summary>
  public FSharpFunc<bool, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<string>, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<System.Windows.Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>> ui_create_tabble_on_the_fly;
 }
}
