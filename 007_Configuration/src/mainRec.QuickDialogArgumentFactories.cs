/*
 * Turns multi-argument calls into F# function values for the quick tabble dialog, the tabble
 * context menu, tabble creation, group-list rebuilding and group management. Most factories take
 * the first batch of arguments and return a handler object that stores them as fields. When the
 * remaining arguments arrive, the handler forwards all of them to a routine in mainRec or
 * mainSplit2. The last two factories need no handler: they call their routine at once. Every
 * object here is marked serializable, and each call returns null, which is how F# represents the
 * unit value.
 */
using System;
using static Tabbles_decl;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using BelmeVan;
using static Misc;
using Db;

using static mainSplit1;
using static mainSplit2;
using System.Windows;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.XPath;
using System.Windows.Controls;

using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

using System.Diagnostics;
using TabblesApi;
using System.Threading;


public static partial class mainRec
{
    /// <summary>
    /// Stateless two-stage function. A caller passes the tree-fill function, the recent-list
    /// function, the selector, the dialog window and the arrange mode. It gets back a function that
    /// still needs a QuickOpenDisableDropDownMenu value before anything runs.
    /// </summary>
    [Serializable]
    internal class SharingMenuArgumentTen : OptimizedClosures.FSharpFunc<FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>>, uc_quick_tabble_selector, Window, arrange_mode_quick_dialog, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>
    {
        internal SharingMenuArgumentTen()
        {
        }

        /// <summary>
        /// Only captures the five arguments in a new handler, so the rebuild is deferred until the
        /// handler receives its last argument. Each call makes a fresh handler, so handlers for
        /// different dialogs never share captured state.
        /// </summary>
        public override FSharpFunc<QuickOpenDisableDropDownMenu, Unit> Invoke(FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
        {
            // Passes this so the handler keeps a reference to the factory that built it.
            return new mainRec.QuickDialogRebuildHandler(this, quickFillTreeBg, riempi_lista_tabble_recenti_per_dialog_bg, ts, dialog_win, arm);
        }
    }

    /// <summary>
    /// Holds the five values captured by SharingMenuArgumentTen and completes the call when given
    /// the dropdown-disable value.
    /// </summary>
    [Serializable]
    internal class QuickDialogRebuildHandler : FSharpFunc<QuickOpenDisableDropDownMenu, Unit>
    {
        /// <summary>
        /// Hidden from debugger variable views.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.SharingMenuArgumentTen Factory;
        /// <summary>
        /// Curried function of fifteen arguments, from CancellationToken through Style and
        /// QuickOpenDisableDropDownMenu, returning unit. It is stored and handed on, never called
        /// in this class.
        /// </summary>
        public FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg;
        /// <summary>
        /// Curried function of fourteen arguments, from CancellationToken through userData. Like
        /// quickFillTreeBg, it is only forwarded.
        /// </summary>
        public FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg;
        public uc_quick_tabble_selector ts;
        public Window dialog_win;
        public arrange_mode_quick_dialog arm;
        /// <summary>
        /// Only assigns fields and checks nothing, so null arguments are stored and reach
        /// onTextChangedInQuickDialog_RebuildList unchanged.
        /// </summary>
        [DebuggerNonUserCode]
        internal QuickDialogRebuildHandler(mainRec.SharingMenuArgumentTen factory, FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> riempi_lista_tabble_recenti_per_dialog_bg, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
        {
            Factory = factory;
            this.quickFillTreeBg = quickFillTreeBg;
            this.riempi_lista_tabble_recenti_per_dialog_bg = riempi_lista_tabble_recenti_per_dialog_bg;
            this.ts = ts;
            this.dialog_win = dialog_win;
            this.arm = arm;
        }

        /// <summary>
        /// Reads the captured fields into locals and passes them with the new argument to the
        /// generic rebuild routine, with the type parameter fixed to QuickOpenDisableDropDownMenu.
        /// Repeated calls reuse the same selector, window and arrange mode, so every rebuild
        /// targets the same dialog.
        /// </summary>
        [DebuggerNonUserCode]
        public override Unit Invoke(QuickOpenDisableDropDownMenu disableDropdown)
        {
            FSharpFunc<CancellationToken, FSharpFunc<che_cosa_sto_digitando_da_tastiera, FSharpFunc<suggestedTabblesComputationResult, FSharpFunc<userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> fillTree = quickFillTreeBg;
            FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>>>>> fillRecentList = riempi_lista_tabble_recenti_per_dialog_bg;
            uc_quick_tabble_selector selector = ts;
            Window window = dialog_win;
            arrange_mode_quick_dialog arrangeMode = arm;
            mainSplit2.onTextChangedInQuickDialog_RebuildList<QuickOpenDisableDropDownMenu>(fillTree, fillRecentList, selector, window, arrangeMode, disableDropdown);
            return null;
        }
    }

    /// <summary>
    /// Takes the key event, selector, both allow flags and window as one five-argument call. It
    /// returns a function that waits for the main-action callback, the arrange mode, the escape
    /// callback and the user data.
    /// </summary>
    [Serializable]
    internal class SharingMenuArgumentEleven : OptimizedClosures.FSharpFunc<KeyEventArgs, uc_quick_tabble_selector, bool, bool, Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>>>
    {
        internal SharingMenuArgumentEleven()
        {
        }

        /// <summary>
        /// Builds the handler without touching the key event, so nothing about the key is read
        /// until the handler's own Invoke runs.
        /// </summary>
        public override FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>>> Invoke(KeyEventArgs ea, uc_quick_tabble_selector ts, bool allow_folder_tabbles, bool allow_extension_tabbles, Window wnd)
        {
            return new mainRec.QuickKeyDownHandler(this, ea, ts, allow_folder_tabbles, allow_extension_tabbles, wnd);
        }
    }

    /// <summary>
    /// Four-argument function whose base class lets callers supply all four values in one Invoke
    /// call. It also supports supplying them one at a time.
    /// </summary>
    [Serializable]
    internal class QuickKeyDownHandler : OptimizedClosures.FSharpFunc<FSharpFunc<Unit, Unit>, arrange_mode_quick_dialog, FSharpFunc<Unit, Unit>, userData, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.SharingMenuArgumentEleven Factory;
        /// <summary>
        /// KeyEventArgs is a class, so the handler holds the same event object the caller received,
        /// not a copy.
        /// </summary>
        public KeyEventArgs ea;
        public uc_quick_tabble_selector ts;
        public bool allow_folder_tabbles;
        public bool allow_extension_tabbles;
        public Window wnd;
        /// <summary>
        /// Only stores the arguments and performs no checks.
        /// </summary>
        [DebuggerNonUserCode]
        internal QuickKeyDownHandler(mainRec.SharingMenuArgumentEleven factory, KeyEventArgs ea, uc_quick_tabble_selector ts, bool allow_folder_tabbles, bool allow_extension_tabbles, Window wnd)
        {
            Factory = factory;
            this.ea = ea;
            this.ts = ts;
            this.allow_folder_tabbles = allow_folder_tabbles;
            this.allow_extension_tabbles = allow_extension_tabbles;
            this.wnd = wnd;
        }

        /// <summary>
        /// Rebuilds the full nine-argument call to onTextBoxKeyDownQuick. The five captured values
        /// come first in factory order, then the four new ones in the order given here; a change to
        /// either order must match that routine's parameter list.
        /// </summary>
        [DebuggerNonUserCode]
        public override Unit Invoke(FSharpFunc<Unit, Unit> closeDialogAndExecuteMainAction, arrange_mode_quick_dialog arm, FSharpFunc<Unit, Unit> on_esc_pressed, userData uid)
        {
            KeyEventArgs keyArgs = ea;
            uc_quick_tabble_selector selector = ts;
            bool allowFolders = allow_folder_tabbles;
            bool allowExtensions = allow_extension_tabbles;
            Window window = wnd;
            mainRec.onTextBoxKeyDownQuick(keyArgs, selector, allowFolders, allowExtensions, window, closeDialogAndExecuteMainAction, arm, on_esc_pressed, uid);
            return null;
        }
    }

    /// <summary>
    /// Five-argument factory for the tabble context menu. It returns a function that needs only the
    /// user data to open the menu.
    /// </summary>
    [Serializable]
    internal class SharingMenuArgumentTwelve : OptimizedClosures.FSharpFunc<FSharpList<AkEntry>, FSharpOption<Button>, tabble_menu_kind, FSharpOption<wnd_file_panel>, FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>
    {
        internal SharingMenuArgumentTwelve()
        {
        }

        /// <summary>
        /// Captures the tabble entries, optional target button, menu kind, optional file panel and
        /// cleanup callback. The menu is not opened here.
        /// </summary>
        public override FSharpFunc<userData, Unit> Invoke(FSharpList<AkEntry> akas, FSharpOption<Button> plac_target, tabble_menu_kind tkm, FSharpOption<wnd_file_panel> mfp, FSharpFunc<Unit, Unit> cleanupCode)
        {
            return new mainRec.TabbleContextMenuHandler2(this, akas, plac_target, tkm, mfp, cleanupCode);
        }
    }

    /// <summary>
    /// Completes the context-menu call once the user data is known.
    /// </summary>
    [Serializable]
    internal class TabbleContextMenuHandler2 : FSharpFunc<userData, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.SharingMenuArgumentTwelve Factory;
        public FSharpList<AkEntry> akas;
        /// <summary>
        /// Option type: a missing button arrives as None and is forwarded unchanged.
        /// </summary>
        public FSharpOption<Button> plac_target;
        public tabble_menu_kind tkm;
        public FSharpOption<wnd_file_panel> mfp;
        /// <summary>
        /// Passed to openTabbleContextMenu2 as given; this class never calls it.
        /// </summary>
        public FSharpFunc<Unit, Unit> cleanupCode;
        [DebuggerNonUserCode]
        internal TabbleContextMenuHandler2(mainRec.SharingMenuArgumentTwelve factory, FSharpList<AkEntry> akas, FSharpOption<Button> plac_target, tabble_menu_kind tkm, FSharpOption<wnd_file_panel> mfp, FSharpFunc<Unit, Unit> cleanupCode)
        {
            Factory = factory;
            this.akas = akas;
            this.plac_target = plac_target;
            this.tkm = tkm;
            this.mfp = mfp;
            this.cleanupCode = cleanupCode;
        }
        /// <summary>
        /// Forwards the five captured values plus uid to openTabbleContextMenu2 in capture order.
        /// </summary>
        [DebuggerNonUserCode]
        public override Unit Invoke(userData uid)
        {
            FSharpList<AkEntry> entries = akas;
            FSharpOption<Button> target = plac_target;
            tabble_menu_kind menuKind = tkm;
            FSharpOption<wnd_file_panel> filePanel = mfp;
            FSharpFunc<Unit, Unit> cleanup = cleanupCode;
            mainRec.openTabbleContextMenu2(entries, target, menuKind, filePanel, cleanup, uid);
            return null;
        }
    }

    /// <summary>
    /// Factory for on-the-fly tabble creation. It captures the dialog context and returns a
    /// function waiting for user data.
    /// </summary>
    [Serializable]
    internal class SharingMenuArgumentThirteen : OptimizedClosures.FSharpFunc<bool, FSharpOption<string>, uc_quick_tabble_selector, Window, arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>
    {
        internal SharingMenuArgumentThirteen()
        {
        }

        /// <summary>
        /// Captures the flag, optional name, selector, window and arrange mode. The creation UI
        /// does not run until the returned handler is invoked.
        /// </summary>
        public override FSharpFunc<userData, Unit> Invoke(bool hideFileNamePattern, FSharpOption<string> prefillName, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
        {
            return new mainRec.CreateTabbleOnTheFlyHandler(this, hideFileNamePattern, prefillName, ts, dialog_win, arm);
        }
    }

    /// <summary>
    /// Completes the on-the-fly creation call with the user data supplied last.
    /// </summary>
    [Serializable]
    internal class CreateTabbleOnTheFlyHandler : FSharpFunc<userData, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.SharingMenuArgumentThirteen Factory;
        public bool hideFileNamePattern;
        /// <summary>
        /// Option type: None means no name is supplied in advance. It is forwarded unchanged either
        /// way.
        /// </summary>
        public FSharpOption<string> prefillName;
        public uc_quick_tabble_selector ts;
        public Window dialog_win;
        public arrange_mode_quick_dialog arm;
        [DebuggerNonUserCode]
        internal CreateTabbleOnTheFlyHandler(mainRec.SharingMenuArgumentThirteen factory, bool hideFileNamePattern, FSharpOption<string> prefillName, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
        {
            Factory = factory;
            this.hideFileNamePattern = hideFileNamePattern;
            this.prefillName = prefillName;
            this.ts = ts;
            this.dialog_win = dialog_win;
            this.arm = arm;
        }
        /// <summary>
        /// Copies the captured fields and calls ui_create_tabble_on_the_fly with uid appended as
        /// the final argument.
        /// </summary>
        [DebuggerNonUserCode]
        public override Unit Invoke(userData uid)
        {
            bool hidePattern = hideFileNamePattern;
            FSharpOption<string> name = prefillName;
            uc_quick_tabble_selector selector = ts;
            Window window = dialog_win;
            arrange_mode_quick_dialog arrangeMode = arm;
            mainRec.ui_create_tabble_on_the_fly(hidePattern, name, selector, window, arrangeMode, uid);
            return null;
        }
    }

    /// <summary>
    /// Unlike the factories above, takes all its arguments at once and runs immediately instead of
    /// returning a handler.
    /// </summary>
    [Serializable]
    internal class SharingMenuArgumentFourteen : OptimizedClosures.FSharpFunc<FSharpOption<FSharpList<getGroupsThatUserCanAssignToTabbleResult>>, phTag, wnd_change_category, Unit>
    {
        internal SharingMenuArgumentFourteen()
        {
        }

        /// <summary>
        /// The groups argument is an option, so None reaches
        /// rebuildGroupListWhenSingleTagWasSelected as is. The result is unit, represented as null.
        /// </summary>
        public override Unit Invoke(FSharpOption<FSharpList<getGroupsThatUserCanAssignToTabbleResult>> groupsThatUserCanAssignToTabble, phTag tag, wnd_change_category wnd)
        {
            mainSplit2.rebuildGroupListWhenSingleTagWasSelected(groupsThatUserCanAssignToTabble, tag, wnd);
            return null;
        }
    }

    /// <summary>
    /// Three-argument function that shows the manage-groups window directly, with no deferred
    /// stage.
    /// </summary>
    [Serializable]
    internal class SharingMenuArgumentFifteen : OptimizedClosures.FSharpFunc<Window, FSharpFunc<Unit, Unit>, userData, Unit>
    {
        internal SharingMenuArgumentFifteen()
        {
        }

        /// <summary>
        /// Passes the owner window, callback and user data straight through to
        /// showManageGroupsWindow and returns unit as null.
        /// </summary>
        public override Unit Invoke(Window owner, FSharpFunc<Unit, Unit> callback, userData uid)
        {
            groupsDialog.showManageGroupsWindow(owner, callback, uid);
            return null;
        }
    }
}
