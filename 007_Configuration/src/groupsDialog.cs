/*
 * Opens a modal window that lists the current user's groups from the database and lets the user
 * create or delete them. A local fill action reloads the group list, and the create and delete
 * handlers call it afterwards so the list shows the change. Selecting a group loads its members in
 * a separate query. Group queries and changes send the user's name and password and pass the
 * returned noAuth flag to failIfNoAuth.
 */
using System.Linq;
using System.Windows;
using Microsoft.FSharp.Core;
using BelmeVan;
using Db;
using static Tabbles_decl;

/// <summary>The window of the user's groups, whom the tabbles are shared with.</summary>
public static partial class groupsDialog
{
  /// <summary>
  /// Lists the user's groups and the members of the selected one; a new group is created with
  /// the typed name, the selected one can be deleted. callback runs when the window closes.
  /// </summary>
  public static void showManageGroupsWindow(Window owner, FSharpFunc<Unit, Unit> callback, userData uid)
  {
    var w = new wndManageGroups();
    Misc.setOwnerSafe(w, owner);
    System.Action fill = () => w.lbGroups.ItemsSource = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, getGroupsOfUserResult[]>.FromConverter(dd =>
    {
      int? noAuth = null;
      var rows = dd.getGroupsOfUser(uid.udUserName, uid.udPassword, ref noAuth).ToArray();
      Misc.failIfNoAuth(noAuth);
      return rows;
    }));
    w.lbGroups.SelectionChanged += (s, e) =>
    {
      var g = w.lbGroups.SelectedItem as getGroupsOfUserResult;
      // A null selection, as when fill replaces the list, clears the members instead of querying.
      w.lbMembers.ItemsSource = g == null ? null : sqlServerInterop.ccr(FSharpFunc<tabblesEntities, getUsersOfGroupResult[]>.FromConverter(dd => dd.getUsersOfGroup(g.id, "%%").ToArray()));
    };
    w.btnNewGroup.Click += (s, e) =>
    {
      string name = w.txtNewGroup.Text.Trim();
      // A blank or whitespace-only name is ignored without any database call.
      if (name == "") return;
      int? error = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, int?>.FromConverter(dd =>
      {
        int? noAuth = null, idGroup = null, err = null;
        dd.createGroup(uid.udUserName, uid.udPassword, ref noAuth, name, ref idGroup, ref err);
        Misc.failIfNoAuth(noAuth);
        return err;
      }));
      // A null or zero error code counts as success; any other code is shown with the group name.
      if (error.HasValue && error.Value != 0)
        MessageBoxUtils.showWithOwner(w, Resource1.groupCouldNotBeCreated.Replace("{G}", name).Replace("{E}", error.Value.ToString()), Resource1.error);
      w.txtNewGroup.Text = "";
      fill();
    };
    w.btnDeleteGroup.Click += (s, e) =>
    {
      var g = w.lbGroups.SelectedItem as getGroupsOfUserResult;
      if (g == null || MessageBox.Show(w, Resource1.confirmdel.Replace("[N]", "1"), Resource1.confirm, MessageBoxButton.YesNo) != MessageBoxResult.Yes) return;
      int? hasPermission = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, int?>.FromConverter(dd =>
      {
        int? noAuth = null, perm = null;
        dd.deleteUserGroup(g.id, uid.udUserName, uid.udPassword, ref noAuth, ref perm);
        Misc.failIfNoAuth(noAuth);
        return perm;
      }));
      // Only an explicit zero is reported as missing permission; the list is refilled either way.
      if (hasPermission.HasValue && hasPermission.Value == 0)
        MessageBoxUtils.showWithOwner(w, Resource1.youMayNotDeleteGroup.Replace("{G}", g.name), Resource1.error);
      fill();
    };
    // The list loads before ShowDialog, which blocks until the window closes, so callback runs
    // only after closing.
    fill();
    w.ShowDialog();
    callback.Invoke(null);
  }
}
