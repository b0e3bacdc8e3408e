/*
 * Builds the quick tabble dialog closure in two stages of partial application. The constructor
 * fixes a QuickDialogContext and five dialog-wide values. Invoke then takes the owner wndUsers and
 * four handler functions, and packs all of them, plus the binder itself, into a new
 * ChooseTabblesForUiClosure. Callers apply that closure to a callback and a userData to get an
 * optional list of phTabble. Because the base is an OptimizedClosures type with five inputs, a
 * caller supplying all five at once reaches Invoke directly, while one-at-a-time application goes
 * through the base class's currying.
 */
using Microsoft.FSharp.Core;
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
  internal partial class QuickDialogBinder : OptimizedClosures.FSharpFunc<wndUsers, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>, FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>>>>, FSharpFunc<FSharpList<AkEntry>, FSharpFunc<FSharpOption<System.Windows.Controls.Button>, FSharpFunc<tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>, FSharpFunc<FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>, FSharpFunc<userData, FSharpOption<FSharpList<phTabble>>>>>
  {
    // Unlike the matching field on ChooseTabblesForUiClosure, this one is not hidden from the
    // debugger. It is forwarded unchanged to each closure.
    public mainRec.QuickDialogContext Context;
    // Fifteen-argument curried function, taking a CancellationToken and a TreeView among others.
    // Every closure built here receives this same function object.
    public FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg;
    // Fourteen-argument curried function working with a ListView and a list of
    // logicalTabbleWithInitData. It is passed through to each closure as is.
    public FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg;
    // Stored once and copied into every closure, so all closures from one binder carry the same
    // purpose value.
    public uiChooseTabblesGeneralPurposeWindowType purpose;
    // Takes an arrange mode, a quickDialogType, a userData and a unit callback. It is forwarded
    // untouched.
    public FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<quickDialogType, FSharpFunc<userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>> computeTabblesForQuickInBg;
    // Every closure built by this binder gets this same FSharpRef. A Size stored into its contents
    // through any one of them is visible to all the others and to the binder.
    public FSharpRef<Size> size_quick_open;
    // Stores its six arguments as given, with no null or range checks. These values stay the same
    // for every Invoke, while the per-call values arrive through Invoke.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal QuickDialogBinder(mainRec.QuickDialogContext a, FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg, uiChooseTabblesGeneralPurposeWindowType purpose, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<quickDialogType, FSharpFunc<userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>> computeTabblesForQuickInBg, FSharpRef<Size> size_quick_open)
    {
      // The context parameter is named a but is stored in Context.
      this.Context = a;
      this.quickFillTreeBg = quickFillTreeBg;
      this.riempi_lista_tabble_recenti_per_dialog_bg = riempi_lista_tabble_recenti_per_dialog_bg;
      this.purpose = purpose;
      this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
      this.size_quick_open = size_quick_open;
    }
    // Receives the five remaining inputs in one call. Single-argument application through the F#
    // base class builds partial functions that end up here once all five are supplied. None of the
    // arguments is stored on the binder itself.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override FSharpFunc<FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>, FSharpFunc<userData, FSharpOption<FSharpList<phTabble>>>> Invoke(wndUsers parent, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>> initComboArrangeQuick, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>> onTextChangedInQuickDialog_RebuildList, FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>>>>> onTextBoxKeyDownQuick, FSharpFunc<FSharpList<AkEntry>, FSharpFunc<FSharpOption<System.Windows.Controls.Button>, FSharpFunc<tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>> openTabbleContextMenu2)
    {
      // The argument order must match the closure's fields: the six stored values, then this
      // binder, then the five Invoke arguments. Each call allocates a fresh closure, so two calls
      // with identical handlers yield distinct objects that still share size_quick_open and
      // Context.
      return new mainRec.ChooseTabblesForUiClosure(this.Context, this.quickFillTreeBg, this.riempi_lista_tabble_recenti_per_dialog_bg, this.purpose, this.computeTabblesForQuickInBg, this.size_quick_open, this, parent, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2);
    }
  }
}
