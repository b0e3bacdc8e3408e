using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using Db;
using static Tabbles_decl;

public static partial class usersDialog
{
    /// <summary>The boxes of the selected users' rights, in the order of flagsSetUserData's fields; an in-between box leaves the right as it is.</summary>
    static CheckBox[] rightBoxes(wndUsers w)
    {
        return new[] { w.chkCanCreateTags, w.chkCanDeleteTags, w.chkCanRenameTags, w.chkCanShareTags, w.chkCanTagFiles, w.chkCanUntagFiles, w.chkIsSupervisor };
    }

    /// <summary>
    /// Another selection of users: their rights are left as they are until a box is set, and the
    /// groups of the logged-in user are listed anew.
    /// </summary>
    [Serializable]
    internal sealed class SelectedUsersChangedHandler
    {
        public wndUsers w;
        public SelectedUsersChangedHandler(wndUsers w) { this.w = w; }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            groupsAltered.Clear();
            w.spGroups.Children.Clear();
            foreach (CheckBox c in rightBoxes(w))
                c.IsChecked = null;
            FSharpList<string> users = SeqModule.ToList(new SelectedUserIdSequence(w, null, null, null, 0, null));
            if (!users.IsEmpty)
                Misc.execInThread.Invoke(new GroupsOfSelectedUsersWork(w, users));
        }
    }

    /// <summary>
    /// One row a group of the logged-in user: its member (admin) box is ticked when every selected
    /// user is a member (an administrator) of it, clear when none is, in between otherwise. A row
    /// whose box is clicked goes into groupsAltered.
    /// </summary>
    [Serializable]
    internal class GroupsOfSelectedUsersWork : FSharpFunc<Unit, Unit>
    {
        public wndUsers w;
        public FSharpList<string> users;
        internal GroupsOfSelectedUsersWork(wndUsers w, FSharpList<string> users) { this.w = w; this.users = users; }
        static bool? allOrNone(int n, int of) { return n == of ? true : n == 0 ? false : (bool?)null; }
        public override Unit Invoke(Unit unitVar0)
        {
            userData uid = Misc.getUid();
            var rows = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, List<Tuple<string, bool?, bool?>>>.FromConverter(dd =>
            {
                int? noAuth = null;
                var groups = dd.getGroupsOfUser(uid.udUserName, uid.udPassword, ref noAuth).ToList();
                Misc.failIfNoAuth(noAuth);
                return groups.Select(g =>
                {
                    var members = dd.getUsersOfGroup(g.id, "%%").Where(u => users.Contains(u.userName)).ToList();
                    return Tuple.Create(g.name, allOrNone(members.Count(u => u.member == 1), users.Length), allOrNone(members.Count(u => u.admin == 1), users.Length));
                }).ToList();
            }));
            return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                // A newer selection lists its own groups.
                if (!SeqModule.ToList(new SelectedUserIdSequence(w, null, null, null, 0, null)).Equals(users))
                    return null;
                foreach (Tuple<string, bool?, bool?> r in rows)
                {
                    var row = new ucGroupUser();
                    row.lblUserId.Text = r.Item1;
                    row.chkMember.IsChecked = r.Item2;
                    row.chkAdmin.IsChecked = r.Item3;
                    RoutedEventHandler altered = (s, a) => groupsAltered.Add(row);
                    row.chkMember.Click += altered;
                    row.chkAdmin.Click += altered;
                    w.spGroups.Children.Add(row);
                }
                return null;
            }));
        }
    }

    /// <summary>
    /// Writes the rights and groups of the selected users in one batch: the rights whose box is
    /// set, the altered groups whose admin box is ticked (as administrators), whose member box
    /// alone is (as members), and whose boxes are both clear (left). The groups are then read again.
    /// </summary>
    [Serializable]
    internal sealed class SaveUserDataClickHandler
    {
        public wndUsers w;
        public SaveUserDataClickHandler(wndUsers w) { this.w = w; }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpList<string> users = SeqModule.ToList(new SelectedUserIdSequence(w, null, null, null, 0, null));
            if (users.IsEmpty)
                return;
            FSharpOption<bool>[] f = rightBoxes(w).Select(c => c.IsChecked == null ? null : FSharpOption<bool>.Some(c.IsChecked.Value)).ToArray();
            var res = dbFunctionsWithTransactions.setUserDataInBatch(users, new dbFunctionsWithTransactions.flagsSetUserData(f[0], f[1], f[2], f[3], f[4], f[5], f[6]),
                SeqModule.ToList(new AdminUserIdSequence(null, null, 0, null)), SeqModule.ToList(new MemberGroupNameSequence(null, null, null, 0, null)),
                groupsAltered.Where(g => Misc.nullableIsFalse(g.chkMember.IsChecked) && Misc.nullableIsFalse(g.chkAdmin.IsChecked)).Select(g => g.lblUserId.Text.Trim()).ToList());
            if (res.Tag == 0)
                new NotSupervisorMessage2(w).Invoke(null);
            else if (res.Tag == 1)
                MessageBoxUtils.showWithOwner(w, Resource1.someUsersYouTriedToModifyAreNotInYourOrg, Resource1.error);
            else
            {
                // The logged-in user's own rights may have changed.
                userData uid = Misc.getUid();
                if (users.Contains(uid.udUserName))
                    MiscAfterDb.updateUidFromDb(uid.udUserName, uid.udPassword);
            }
            new SelectedUsersChangedHandler(w).Invoke(null, null);
        }
    }
}
