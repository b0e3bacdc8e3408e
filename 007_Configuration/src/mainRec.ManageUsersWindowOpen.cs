/*
 * Opens the user-management dialog from a two-argument F# closure, and wraps a file panel in a
 * serializable holder. When ManageUsersWindowInvoker is called with an owner window and a
 * completion callback, it gathers the handlers the dialog needs. Some are read from ChildHandlers
 * and others are built fresh from the SharingMenuArgument and InitComboArrangeQuickAction
 * closures. All of them go to usersDialog.showManageUsersWindow along with owner and callback.
 * Each handler is a curried F# function, so its declared type lists its arguments in the order
 * they are applied.
 */
using System;
using System.Security.Cryptography;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using System.Data.Linq;

using Microsoft.Win32;

using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

using System.Xml.Serialization;

using System.Windows.Interop;

using Db;
using BelmeVan;

using System.Threading;
using System.Media;


public static partial class mainRec
{


internal partial class ManageUsersWindowInvoker : OptimizedClosures.FSharpFunc<Window, FSharpFunc<Unit,Unit>, Unit>
{
	/// <summary>
	/// Overriding the two-argument Invoke of the optimized closure base lets F# callers pass owner
	/// and callback in one call, with no partial function built in between. Both values reach
	/// showManageUsersWindow unchanged as its last two arguments.
	/// </summary>
	public override Unit Invoke(Window owner, FSharpFunc<Unit,Unit> callback)
	{
		// Reused from ChildHandlers rather than built here. Its curried type shows that it takes,
		// in order, functions shaped like quickFillTreeBg and
		// riempi_lista_tabble_recenti_per_dialog_bg, then a window-type selector, the compute,
		// size, combo, text-changed, key-down, context-menu and create handlers, a wndUsers and
		// the user data. It returns an optional list of phTabble.
		FSharpFunc<FSharpFunc<CancellationToken,
				FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera,
				FSharpFunc<Misc.suggestedTabblesComputationResult,
				FSharpFunc<Tabbles_decl.userData,
				FSharpFunc<DispatcherPriority,
				FSharpFunc<TreeView,
				FSharpFunc<WrapPanel,
				FSharpFunc<uc_quick_tabble_selector,
				FSharpFunc<bool,
				FSharpFunc<String,
				FSharpFunc<Misc.matching_criterion,
				FSharpFunc<Window,
				FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
				FSharpFunc<System.Windows.Style,
				FSharpFunc<Misc.QuickOpenDisableDropDownMenu,
				Unit>>>>>>>>>>>>>>>,
			FSharpFunc<FSharpFunc<CancellationToken,
				FSharpFunc<DispatcherPriority,
				FSharpFunc<ListView,
				FSharpFunc<bool,
				FSharpFunc<WrapPanel,
				FSharpFunc<uc_quick_tabble_selector,
				FSharpFunc<Tabbles_decl.compact_sort,
				FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>,
				FSharpFunc<bool,
				FSharpFunc<String,
				FSharpFunc<Misc.matching_criterion,
				FSharpFunc<Window,
				FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
				FSharpFunc<Tabbles_decl.userData,
				Unit>>>>>>>>>>>>>>,
			FSharpFunc<Misc.uiChooseTabblesGeneralPurposeWindowType,
			FSharpFunc<FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
				FSharpFunc<Misc.quickDialogType,
				FSharpFunc<Tabbles_decl.userData,
				FSharpFunc<FSharpFunc<Unit,Unit>,
				Unit>>>>,
			FSharpFunc<FSharpRef<System.Windows.Size>,
			FSharpFunc<wndUsers,
			FSharpFunc<FSharpFunc<uc_quick_tabble_selector,
				FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera,
				FSharpFunc<Window,
				Unit>>>,
			FSharpFunc<FSharpFunc<FSharpFunc<CancellationToken,
					FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera,
					FSharpFunc<Misc.suggestedTabblesComputationResult,
					FSharpFunc<Tabbles_decl.userData,
					FSharpFunc<DispatcherPriority,
					FSharpFunc<TreeView,
					FSharpFunc<WrapPanel,
					FSharpFunc<uc_quick_tabble_selector,
					FSharpFunc<bool,
					FSharpFunc<String,
					FSharpFunc<Misc.matching_criterion,
					FSharpFunc<Window,
					FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
					FSharpFunc<System.Windows.Style,
					FSharpFunc<Misc.QuickOpenDisableDropDownMenu,
					Unit>>>>>>>>>>>>>>>,
				FSharpFunc<FSharpFunc<CancellationToken,
					FSharpFunc<DispatcherPriority,
					FSharpFunc<ListView,
					FSharpFunc<bool,
					FSharpFunc<WrapPanel,
					FSharpFunc<uc_quick_tabble_selector,
					FSharpFunc<Tabbles_decl.compact_sort,
					FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>,
					FSharpFunc<bool,
					FSharpFunc<String,
					FSharpFunc<Misc.matching_criterion,
					FSharpFunc<Window,
					FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
					FSharpFunc<Tabbles_decl.userData,
					Unit>>>>>>>>>>>>>>,
				FSharpFunc<uc_quick_tabble_selector,
				FSharpFunc<Window,
				FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
				FSharpFunc<Misc.QuickOpenDisableDropDownMenu,
				Unit>>>>>>,
			FSharpFunc<FSharpFunc<System.Windows.Input.KeyEventArgs,
				FSharpFunc<uc_quick_tabble_selector,
				FSharpFunc<bool,
				FSharpFunc<bool,
				FSharpFunc<Window,
				FSharpFunc<FSharpFunc<Unit,Unit>,
				FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
				FSharpFunc<FSharpFunc<Unit,Unit>,
				FSharpFunc<Tabbles_decl.userData,
				Unit>>>>>>>>>,
			FSharpFunc<FSharpFunc<FSharpList<Misc.AkEntry>,
				FSharpFunc<FSharpOption<System.Windows.Controls.Button>,
				FSharpFunc<Misc.tabble_menu_kind,
				FSharpFunc<FSharpOption<wnd_file_panel>,
				FSharpFunc<FSharpFunc<Unit,Unit>,
				FSharpFunc<Tabbles_decl.userData,
				Unit>>>>>>,
			FSharpFunc<FSharpFunc<bool,
				FSharpFunc<FSharpOption<String>,
				FSharpFunc<uc_quick_tabble_selector,
				FSharpFunc<Window,
				FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
				FSharpFunc<Tabbles_decl.userData,
				Unit>>>>>>,
			FSharpFunc<Tabbles_decl.userData,
			FSharpOption<FSharpList<Tabbles_decl.phTabble>>>>>>>>>>>>>> uiChooseTabblesGeneralPurpose = this.ChildHandlers.uiChooseTabblesGeneralPurpose;
		// A new closure object is created on every Invoke. It is applied to a bool, an optional
		// string, the selector control, a window, the arrange mode and the user data.
		FSharpFunc<bool,
			FSharpFunc<FSharpOption<String>,
			FSharpFunc<uc_quick_tabble_selector,
			FSharpFunc<Window,
			FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
			FSharpFunc<Tabbles_decl.userData,
			Unit>>>>>> ui_create_tabble_on_the_fly = new mainRec.SharingMenuArgumentThirteen();
		// Reused from ChildHandlers. Its last parameter is a unit-to-unit function that the
		// handler receives alongside the arrange mode, dialog type and user data.
		FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
			FSharpFunc<Misc.quickDialogType,
			FSharpFunc<Tabbles_decl.userData,
			FSharpFunc<FSharpFunc<Unit,Unit>,
			Unit>>>> computeTabblesForQuickInBg = this.ChildHandlers.computeTabblesForQuickInBg;
		// The ref cell itself is passed on, not its current Size. Any write to its contents is
		// therefore seen by every holder of the same cell, including the later quick-open dialogs.
		FSharpRef<System.Windows.Size> size_quick_open = this.ChildHandlers.size_quick_open;
		// Reused from ChildHandlers. It takes a CancellationToken first and a DispatcherPriority
		// among its arguments, and targets a TreeView together with a WrapPanel and the selector
		// control.
		FSharpFunc<CancellationToken,
			FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera,
			FSharpFunc<Misc.suggestedTabblesComputationResult,
			FSharpFunc<Tabbles_decl.userData,
			FSharpFunc<DispatcherPriority,
			FSharpFunc<TreeView,
			FSharpFunc<WrapPanel,
			FSharpFunc<uc_quick_tabble_selector,
			FSharpFunc<bool,
			FSharpFunc<String,
			FSharpFunc<Misc.matching_criterion,
			FSharpFunc<Window,
			FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
			FSharpFunc<System.Windows.Style,
			FSharpFunc<Misc.QuickOpenDisableDropDownMenu,
			Unit>>>>>>>>>>>>>>> quickFillTreeBg = this.ChildHandlers.quickFillTreeBg;
		// A new closure object is created on every Invoke. Its optional Button and optional
		// wnd_file_panel arguments can be absent, and it also takes the AkEntry list, a menu kind,
		// a unit callback and the user data.
		FSharpFunc<FSharpList<Misc.AkEntry>,
			FSharpFunc<FSharpOption<System.Windows.Controls.Button>,
			FSharpFunc<Misc.tabble_menu_kind,
			FSharpFunc<FSharpOption<wnd_file_panel>,
			FSharpFunc<FSharpFunc<Unit,Unit>,
			FSharpFunc<Tabbles_decl.userData,
			Unit>>>>>> openTabbleContextMenu2 = new mainRec.SharingMenuArgumentTwelve();
		// Reused from ChildHandlers. It has the same cancellation-and-priority shape as
		// quickFillTreeBg, but it fills a ListView from a list of logicalTabbleWithInitData
		// ordered by a compact_sort value.
		FSharpFunc<CancellationToken,
			FSharpFunc<DispatcherPriority,
			FSharpFunc<ListView,
			FSharpFunc<bool,
			FSharpFunc<WrapPanel,
			FSharpFunc<uc_quick_tabble_selector,
			FSharpFunc<Tabbles_decl.compact_sort,
			FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>,
			FSharpFunc<bool,
			FSharpFunc<String,
			FSharpFunc<Misc.matching_criterion,
			FSharpFunc<Window,
			FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
			FSharpFunc<Tabbles_decl.userData,
			Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg = this.ChildHandlers.riempi_lista_tabble_recenti_per_dialog_bg;
		// A new closure object is created on every Invoke. It needs only the selector control, the
		// typing state and a window.
		FSharpFunc<uc_quick_tabble_selector,
			FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera,
			FSharpFunc<Window,
			Unit>>> initComboArrangeQuick = new mainRec.InitComboArrangeQuickAction();
		// A new closure object is created on every Invoke. Its first two parameters match the
		// types of quickFillTreeBg and riempi_lista_tabble_recenti_per_dialog_bg, so whoever calls
		// it supplies the tree-fill and list-fill functions it rebuilds with.
		FSharpFunc<FSharpFunc<CancellationToken,
				FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera,
				FSharpFunc<Misc.suggestedTabblesComputationResult,
				FSharpFunc<Tabbles_decl.userData,
				FSharpFunc<DispatcherPriority,
				FSharpFunc<TreeView,
				FSharpFunc<WrapPanel,
				FSharpFunc<uc_quick_tabble_selector,
				FSharpFunc<bool,
				FSharpFunc<String,
				FSharpFunc<Misc.matching_criterion,
				FSharpFunc<Window,
				FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
				FSharpFunc<System.Windows.Style,
				FSharpFunc<Misc.QuickOpenDisableDropDownMenu,
				Unit>>>>>>>>>>>>>>>,
			FSharpFunc<FSharpFunc<CancellationToken,
				FSharpFunc<DispatcherPriority,
				FSharpFunc<ListView,
				FSharpFunc<bool,
				FSharpFunc<WrapPanel,
				FSharpFunc<uc_quick_tabble_selector,
				FSharpFunc<Tabbles_decl.compact_sort,
				FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>,
				FSharpFunc<bool,
				FSharpFunc<String,
				FSharpFunc<Misc.matching_criterion,
				FSharpFunc<Window,
				FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
				FSharpFunc<Tabbles_decl.userData,
				Unit>>>>>>>>>>>>>>,
			FSharpFunc<uc_quick_tabble_selector,
			FSharpFunc<Window,
			FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
			FSharpFunc<Misc.QuickOpenDisableDropDownMenu,
			Unit>>>>>> onTextChangedInQuickDialog_RebuildList = new mainRec.SharingMenuArgumentTen();
		// A new closure object is created on every Invoke. It receives the raw KeyEventArgs, two
		// bools and two separate unit-to-unit functions, and the order in which those two
		// functions are applied sets which one fills which role.
		FSharpFunc<System.Windows.Input.KeyEventArgs,
			FSharpFunc<uc_quick_tabble_selector,
			FSharpFunc<bool,
			FSharpFunc<bool,
			FSharpFunc<Window,
			FSharpFunc<FSharpFunc<Unit,Unit>,
			FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog,
			FSharpFunc<FSharpFunc<Unit,Unit>,
			FSharpFunc<Tabbles_decl.userData,
			Unit>>>>>>>>> onTextBoxKeyDownQuick = new mainRec.SharingMenuArgumentEleven();
		// The argument order here is the parameter order of showManageUsersWindow. owner and
		// callback always come last, after the ten handlers and the size cell.
		usersDialog.showManageUsersWindow(quickFillTreeBg,
			riempi_lista_tabble_recenti_per_dialog_bg,
			uiChooseTabblesGeneralPurpose,
			computeTabblesForQuickInBg,
			size_quick_open,
			initComboArrangeQuick,
			onTextChangedInQuickDialog_RebuildList,
			onTextBoxKeyDownQuick,
			openTabbleContextMenu2,
			ui_create_tabble_on_the_fly,
			owner,
			callback);
		// F# represents unit as null, so returning null is the unit result the closure signature
		// requires.
		return null;
	}
}


[Serializable]
internal sealed partial class FilePanelHolder
{


/// <summary>
/// Keeps fp exactly as given, with no check, so a null panel is stored as null.
/// </summary>
public FilePanelHolder(wnd_file_panel fp)
{
	this.FilePanel = fp;
}
/// <summary>
/// A public mutable field, so it can be replaced after construction, and any reader sees whatever
/// reference was assigned last.
/// </summary>
public wnd_file_panel FilePanel;

}

}
