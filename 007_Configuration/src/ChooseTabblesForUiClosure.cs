/*
 * Holds the captured state of a two-argument F# function value that takes a callback and a
 * userData and yields an optional list of phTabble. Its twelve fields fall into two groups. The
 * first six are values copied from the QuickDialogBinder that created it. The rest are that binder
 * itself plus the five arguments passed to the binder's Invoke. Each Invoke on a binder produces a
 * new instance, so one binder can hand out many of these closures, each with its own handlers.
 */
using Microsoft.FSharp.Core;
using System;
using Microsoft.FSharp.Collections;
using System.Windows;
using System.Windows.Controls;
using BelmeVan;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;
using static Misc;
using System.Windows.Input;
using System.Windows.Resources;
using static Tabbles_decl;
using System.ServiceModel;
using TabblesApi;
using System.ServiceModel.Web;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Xceed.Wpf.Toolkit;
using System.Security.Permissions;
using System.Runtime.Remoting.Contexts;



public static partial class mainRec
{
  [global::System.Serializable]
  internal partial class ChooseTabblesForUiClosure : OptimizedClosures.FSharpFunc<FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>, userData, FSharpOption<FSharpList<phTabble>>>
  {
    /// <summary>
    /// The binder passes its own Context in here. The attribute hides the field from debugger
    /// variable windows.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public mainRec.QuickDialogContext Context;
    /// <summary>
    /// Curried over fifteen arguments, among them a CancellationToken, a TreeView, a WrapPanel and
    /// a Style, and returning unit. It is taken from the binder unchanged.
    /// </summary>
    public FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg;
    /// <summary>
    /// Curried over fourteen arguments, including a CancellationToken, a ListView, a compact_sort
    /// and a list of logicalTabbleWithInitData. It is copied from the binder.
    /// </summary>
    public FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg;
    public uiChooseTabblesGeneralPurposeWindowType purpose;
    /// <summary>
    /// Takes an arrange mode, a quickDialogType, a userData and a unit-to-unit callback.
    /// </summary>
    public FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<quickDialogType, FSharpFunc<userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>> computeTabblesForQuickInBg;
    /// <summary>
    /// FSharpRef is a reference cell, so this field and the binder's field point to the same cell.
    /// A Size written through one is seen by the binder and by every other closure it built.
    /// </summary>
    public FSharpRef<Size> size_quick_open;
    /// <summary>
    /// The QuickDialogBinder that built this closure. It is also hidden from the debugger.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public mainRec.QuickDialogBinder Binder;
    /// <summary>
    /// Owner window that arrived as the first argument of the binder's Invoke. This field and the
    /// four below can differ between closures from the same binder.
    /// </summary>
    public wndUsers parent;
    public FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>> initComboArrangeQuick;
    /// <summary>
    /// Takes two functions typed like quickFillTreeBg and
    /// riempi_lista_tabble_recenti_per_dialog_bg. It returns a function over selector, window,
    /// arrange mode and QuickOpenDisableDropDownMenu.
    /// </summary>
    public FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>> onTextChangedInQuickDialog_RebuildList;
    /// <summary>
    /// Takes key event args, the selector, two flags, the window, two unit callbacks, the arrange
    /// mode and userData.
    /// </summary>
    public FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>>>> onTextBoxKeyDownQuick;
    public FSharpFunc<FSharpList<AkEntry>, FSharpFunc<FSharpOption<System.Windows.Controls.Button>, FSharpFunc<tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>> openTabbleContextMenu2;
  }
}
