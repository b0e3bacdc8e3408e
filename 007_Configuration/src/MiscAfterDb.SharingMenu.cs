/*
 * Clears the given menu item and fills it with four entries and a separator. The entries open the
 * tabble properties dialog for all tabbles, the users window, the groups window, and the
 * folder-synchronization management for the panel. The users and groups windows get a callback
 * that rebuilds every file panel without forcing a tree rebuild; the other entries get a callback
 * that does nothing. Most generic parameters are only passed on to the users window.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using BelmeVan;
using static Tabbles_decl;

public static partial class MiscAfterDb
{
    /// <summary>
    /// Refills the Sharing menu of a file panel each time it opens: share all tabbles, the users
    /// and groups windows, and the folder-synchronization groups. After the users or groups
    /// windows close the file panels are rebuilt, since what the user may see can have changed.
    /// </summary>
    public static void openSharingMenu2<a, b, c, d, e, f, g, h, i, j, k, l>(a quickFillTreeBg, b riempi_lista_tabble_recenti_per_dialog_bg, c uiChooseTabblesGeneralPurpose,
        FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<wnd_file_panel, Unit>> onManageSyncGroupsClicked,
        d onAksModifiedInDbUpdateDesktopAndFps,
        FSharpFunc<Misc.tabblesToAlter, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<d, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>> showTabblePropertiesDialog,
        FSharpFunc<Misc.forceRebuildTree, Unit> rebuildAllFilePanels,
        e computeTabblesForQuickInBg, f size_quick_open, g initComboArrangeQuick, h onTextChangedInQuickDialog_RebuildList, i onTextBoxKeyDownQuick,
        j openTabbleContextMenu2, k ui_create_tabble_on_the_fly, l rebuildGroupListWhenSingleTagWasSelected,
        FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<userData, Unit>>> showManageGroupsWindow,
        FSharpFunc<a, FSharpFunc<b, FSharpFunc<c, FSharpFunc<e, FSharpFunc<f, FSharpFunc<g, FSharpFunc<h, FSharpFunc<i, FSharpFunc<j, FSharpFunc<k, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>>>>>>>>> showManageUsersWindow,
        MenuItem me, wnd_file_panel fp)
    {
        // A Unit-returning callback that does nothing; null is how Unit's value appears to C#.
        FSharpFunc<Unit, Unit> nothing = FSharpFunc<Unit, Unit>.FromConverter(_ => null);
        // Rebuilds all file panels with ForceRebuildTreeNo, so the tree is not forced to rebuild.
        // It is handed to the windows as their on-close callback.
        FSharpFunc<Unit, Unit> rebuildPanels = FSharpFunc<Unit, Unit>.FromConverter(_ => rebuildAllFilePanels.Invoke(Misc.forceRebuildTree.ForceRebuildTreeNo));
        // Clearing first keeps the entries from piling up when the same menu item is filled again.
        me.Items.Clear();
        void add(string header, RoutedEventHandler click)
        {
            var mi = new MenuItem { Header = header };
            mi.Click += click;
            me.Items.Add(mi);
        }
        // InvokeFast applies the five curried arguments in one call: all tabbles, a no-op
        // callback, this panel, the modified-handler and another no-op callback.
        add(BelmeVan.Resource1.shareAllTabbles, (s, ev) =>
            FSharpFunc<Misc.tabblesToAlter, FSharpFunc<Unit, Unit>>.InvokeFast(showTabblePropertiesDialog, Misc.tabblesToAlter.TalAllTabbles, nothing, FSharpOption<wnd_file_panel>.Some(fp), onAksModifiedInDbUpdateDesktopAndFps, nothing));
        add(BelmeVan.Resource1.users, (s, ev) =>
        {
            // The users window takes twelve curried arguments, and InvokeFast applies at most five
            // at a time. So they are applied in three steps of five, five and two; this step
            // passes the first five.
            var withDialogs = FSharpFunc<a, b>.InvokeFast(showManageUsersWindow, quickFillTreeBg, riempi_lista_tabble_recenti_per_dialog_bg, uiChooseTabblesGeneralPurpose, computeTabblesForQuickInBg, size_quick_open);
            var withHandlers = FSharpFunc<g, h>.InvokeFast(withDialogs, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly);
            // The last two arguments are the panel as owner window and the panel-rebuilding
            // callback.
            FSharpFunc<Window, FSharpFunc<Unit, Unit>>.InvokeFast(withHandlers, fp, rebuildPanels);
        });
        // The groups window gets the panel, the rebuild callback and the current user's data from
        // Misc.getUid().
        add(BelmeVan.Resource1.groups, (s, ev) => FSharpFunc<Window, FSharpFunc<Unit, Unit>>.InvokeFast(showManageGroupsWindow, fp, rebuildPanels, Misc.getUid()));
        me.Items.Add(new Separator());
        add(BelmeVan.Resource1.folderSynchronization, (s, ev) => FSharpFunc<FSharpFunc<Unit, Unit>, wnd_file_panel>.InvokeFast(onManageSyncGroupsClicked, nothing, fp));
    }
}
