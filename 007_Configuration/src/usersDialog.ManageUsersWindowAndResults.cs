/*
 * Defines tagged result classes for activating and deleting users, and builds the modal
 * manage-users window around them. The user list is rebuilt on a background thread, whose query
 * results are posted back with RunOnDispatcher, because WPF controls may only be changed on their
 * own thread. Each new rebuild cancels the one recorded in the shared gThreadRebuildingUserList
 * before recording itself. The directory-service import reads domain accounts away from the UI
 * thread and then builds its window on the dispatcher. showManageUsersWindow wires every handler,
 * clears groupsAltered, fills the list once, shows the window and runs the callback when it
 * closes.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Threading;
using System.Threading.Tasks;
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
    /// <summary>Outcome of activating one user with a key. Tags: 0 not supervisor, 1 user not in your organisation, 2 ok, 3 the user's authentication failed, 4 key used by another user, 5 key invalid.</summary>
    [Serializable]
    public class resultActivateUsers : IEquatable<resultActivateUsers>, IComparable<resultActivateUsers>, IComparable
    {
        /// <summary>
        /// Integer tags matching the values each case passes to the base constructor, so callers
        /// can switch on Tag instead of testing the subclass type.
        /// </summary>
        public static class Tags
        {
            public const int RauFailNotSupervisor = 0, RauFailUserNotInYourOrg = 1, RauOk = 2, RauFailAuthFailureUserSubord = 3, RauFailLicenseUsedByAnotherUser = 4, RauFailLicenseInvalid = 5;
        }
        internal readonly int _tag;
        internal resultActivateUsers(int tag) { _tag = tag; }
        public int Tag => _tag;
        /// <summary>
        /// The one case without data is a single shared instance of the base class; every other
        /// case is a subclass carrying its user name or key.
        /// </summary>
        public static readonly resultActivateUsers RauFailNotSupervisor = new resultActivateUsers(0);
        public static resultActivateUsers NewRauFailUserNotInYourOrg(string username) { return new RauFailUserNotInYourOrg(username); }
        public static resultActivateUsers NewRauOk(string username, string serial) { return new RauOk(username, serial); }
        public static resultActivateUsers NewRauFailAuthFailureUserSubord(string username) { return new RauFailAuthFailureUserSubord(username); }
        public static resultActivateUsers NewRauFailLicenseUsedByAnotherUser(string serial) { return new RauFailLicenseUsedByAnotherUser(serial); }
        public static resultActivateUsers NewRauFailLicenseInvalid(string serial) { return new RauFailLicenseInvalid(serial); }
        /// <summary>
        /// The subclass constructors are internal, so outside this assembly cases are made only
        /// through the New… factories above.
        /// </summary>
        public class RauFailUserNotInYourOrg : resultActivateUsers { internal readonly string _username; internal RauFailUserNotInYourOrg(string u) : base(1) { _username = u; } }
        public class RauOk : resultActivateUsers { internal readonly string _username, _serial; internal RauOk(string u, string s) : base(2) { _username = u; _serial = s; } }
        public class RauFailAuthFailureUserSubord : resultActivateUsers { internal readonly string _username; internal RauFailAuthFailureUserSubord(string u) : base(3) { _username = u; } }
        public class RauFailLicenseUsedByAnotherUser : resultActivateUsers { internal readonly string _serial; internal RauFailLicenseUsedByAnotherUser(string s) : base(4) { _serial = s; } }
        public class RauFailLicenseInvalid : resultActivateUsers { internal readonly string _serial; internal RauFailLicenseInvalid(string s) : base(5) { _serial = s; } }
        /// <summary>
        /// A null argument sorts before any instance, giving 1; otherwise ordering is left to
        /// CompareActivateUsersByTag.
        /// </summary>
        public int CompareTo(resultActivateUsers o) { return o == null ? 1 : CompareActivateUsersByTag(this, o, null); }
        /// <summary>
        /// The cast throws InvalidCastException for an object of another type; a null argument
        /// casts to null and so also gives 1.
        /// </summary>
        public int CompareTo(object o) { return CompareTo((resultActivateUsers)o); }
        public bool Equals(resultActivateUsers o) { return EqualsActivateUsers(this, o, null); }
        /// <summary>
        /// Equality and the hash both go to outside helpers, so anyone changing one must keep the
        /// other consistent with it.
        /// </summary>
        public override bool Equals(object o) { return EqualsActivateUsers(this, o, null); }
        public override int GetHashCode() { return HashActivateUsers(this, null); }
    }

    /// <summary>A user of the users window's list; name is the user name.</summary>
    [Serializable]
    public sealed class userDataSource
    {
        internal readonly string name;
        internal readonly int id;
        /// <summary>
        /// Read-only views of the two fields; the constructor's parameters carry these property
        /// names while the fields are named name and id.
        /// </summary>
        public string udsName => name;
        public int udsId => id;
        public userDataSource(string udsName, int udsId) { name = udsName; id = udsId; }
        /// <summary>
        /// Returning the name means any place that turns the entry into text shows the user name.
        /// </summary>
        public override string ToString() { return name; }
    }

    /// <summary>Outcome of deleting one subordinate user.</summary>
    [Serializable]
    public class resultDeleteUsersSupervisor
    {
        /// <summary>
        /// Tag is 0 for RdusOk and 1 for RdusFailUserNotInYourOrg, as set by their constructors.
        /// </summary>
        public readonly int Tag;
        internal resultDeleteUsersSupervisor(int tag) { Tag = tag; }
        public static resultDeleteUsersSupervisor NewRdusOk(string username) { return new RdusOk(username); }
        public static resultDeleteUsersSupervisor NewRdusFailUserNotInYourOrg(string username) { return new RdusFailUserNotInYourOrg(username); }
        public class RdusOk : resultDeleteUsersSupervisor { internal readonly string _username; internal RdusOk(string u) : base(0) { _username = u; } }
        public class RdusFailUserNotInYourOrg : resultDeleteUsersSupervisor { internal readonly string _username; internal RdusFailUserNotInYourOrg(string u) : base(1) { _username = u; } }
    }

    /// <summary>Outcome of deleting users: nothing done yet (empty list), not a supervisor, or one result per user.</summary>
    [Serializable]
    public class resultDeleteUsers
    {
        public readonly int Tag;
        internal resultDeleteUsers(int tag) { Tag = tag; }
        /// <summary>
        /// Tag 0, and the only case that is its own subclass instance; RduFailNotSupervisor, tag 1,
        /// is a plain base instance, so a type test alone cannot tell it apart from the base class.
        /// </summary>
        public static readonly resultDeleteUsers RduUserListEmpty = new _RduUserListEmpty();
        public static readonly resultDeleteUsers RduFailNotSupervisor = new resultDeleteUsers(1);
        public static resultDeleteUsers NewRduSupervisor(FSharpList<resultDeleteUsersSupervisor> item) { return new RduSupervisor(item); }
        public class _RduUserListEmpty : resultDeleteUsers { internal _RduUserListEmpty() : base(0) { } }
        /// <summary>
        /// Tag 2, holding one result per user the supervisor tried to delete.
        /// </summary>
        public class RduSupervisor : resultDeleteUsers { internal readonly FSharpList<resultDeleteUsersSupervisor> item; internal RduSupervisor(FSharpList<resultDeleteUsersSupervisor> i) : base(2) { item = i; } }
    }

    /// <summary>
    /// Adapts a curried F# callback taking sender then arguments to the two-argument .NET event
    /// handler shape, so it can be attached with +=.
    /// </summary>
    internal sealed class EventForwarder
    {
        public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
        public EventForwarder(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) { this.callback = callback; }
        internal void Invoke(object sender, EventArgs e) { FSharpFunc<object, EventArgs>.InvokeFast(callback, sender, e); }
    }

    /// <summary>
    /// Wraps a predicate over supervisor user records and returns its answer unchanged.
    /// </summary>
    [Serializable]
    internal class SupervisorMatchPredicate : FSharpFunc<sqlServerInterop.userInfoForSupervisor, bool>
    {
        public FSharpFunc<sqlServerInterop.userInfoForSupervisor, bool> field;
        internal SupervisorMatchPredicate(FSharpFunc<sqlServerInterop.userInfoForSupervisor, bool> field) { this.field = field; }
        public override bool Invoke(sqlServerInterop.userInfoForSupervisor u) { return field.Invoke(u); }
    }

    /// <summary>
    /// Same wrapper as the one above, but inverted: true exactly where the wrapped predicate is
    /// false, for keeping the records the other filter drops.
    /// </summary>
    [Serializable]
    internal class SupervisorMismatchPredicate : FSharpFunc<sqlServerInterop.userInfoForSupervisor, bool>
    {
        public FSharpFunc<sqlServerInterop.userInfoForSupervisor, bool> field;
        internal SupervisorMismatchPredicate(FSharpFunc<sqlServerInterop.userInfoForSupervisor, bool> field) { this.field = field; }
        public override bool Invoke(sqlServerInterop.userInfoForSupervisor u) { return !field.Invoke(u); }
    }

    /// <summary>Cancels the list rebuild still running, if any, and records the new one.</summary>
    [Serializable]
    internal class FilterUsersWorker : OptimizedClosures.FSharpFunc<Task, CancellationTokenSource, Unit>
    {
        /// <summary>
        /// Registers a new rebuild. It only signals cancellation to the previous one and does not
        /// wait for it, so that older task may still finish its database query.
        /// </summary>
        public override Unit Invoke(Task th, CancellationTokenSource canc)
        {
            // F# represents None as null, so null here means no rebuild has been recorded yet.
            FSharpOption<Tuple<Task, CancellationTokenSource>> prev = gThreadRebuildingUserList;
            if (prev != null)
                prev.Value.Item2.Cancel();
            gThreadRebuildingUserList = FSharpOption<Tuple<Task, CancellationTokenSource>>.Some(new Tuple<Task, CancellationTokenSource>(th, canc));
            // Unit is represented as null in F#.
            return null;
        }
    }

    /// <summary>Reads the users under the logged-in supervisor and shows those whose name contains the filter.</summary>
    [Serializable]
    internal class FilterUsersThreadBody : FSharpFunc<CancellationToken, Unit>
    {
        public wndUsers w;
        public string filter;
        internal FilterUsersThreadBody(wndUsers w, string filter) { this.w = w; this.filter = filter; }
        public override Unit Invoke(CancellationToken canc)
        {
            // The query runs inside sqlServerInterop.ccr, which hands the lambda a tabblesEntities
            // context and returns the lambda's tuple of error code and matching users.
            Tuple<int, FSharpList<userDataSource>> res = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, Tuple<int, FSharpList<userDataSource>>>.FromConverter(dd =>
            {
                userData uid = Misc.getUid();
                // Both are set through the ref parameters of the stored procedure call below.
                int? noAuth = null, error = null;
                var l = new List<userDataSource>();
                // Only the name is lowercased, so the match is case-insensitive only when filter
                // is already lowercase. An empty filter keeps every user, and a null filter makes
                // Contains throw ArgumentNullException.
                foreach (getUsersOfWhichYouAreSupervisorResult r in dd.getUsersOfWhichYouAreSupervisor(uid.udUserName, uid.udPassword, ref noAuth, ref error))
                    if (r.name.ToLowerInvariant().Contains(filter))
                        l.Add(new userDataSource(r.name, r.id));
                // Checked after the loop, once every row of the result has been read.
                Misc.failIfNoAuth(noAuth);
                // A null error code counts as 0, meaning success.
                return new Tuple<int, FSharpList<userDataSource>>(error ?? 0, ListModule.OfSeq(l));
            }));
            // Cancellation is looked at only after the query returns. A rebuild superseded by
            // newer search text therefore drops its results rather than overwriting the newer
            // list.
            if (canc.IsCancellationRequested)
                return null;
            // Any non-zero error shows the not-supervisor message in place of the list.
            if (res.Item1 != 0)
                return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new NotSupervisorMessage2(w));
            return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                // The list is replaced wholesale: cleared first, then refilled in query order.
                w.lbUsers.Items.Clear();
                foreach (userDataSource u in res.Item2)
                    w.lbUsers.Items.Add(new SimpleListItem<userDataSource> { Data = u });
                return null;
            }));
        }
    }

    /// <summary>
    /// Reads the users of the computer's domain (directory service) and offers them for import in
    /// the import window; a domain that does not answer gives the "server could not be contacted" message.
    /// </summary>
    internal partial class BackgroundImportClosure<c, d, e, f, g, h, i>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            // Assigned only inside the try; both catch blocks return, so it is always set when
            // read later.
            string domain;
            var users = new List<Misc.activeDirUser>();
            try
            {
                // ContextType.Domain with no name binds to the domain of the current computer.
                using (var ctx = new PrincipalContext(ContextType.Domain))
                using (var search = new PrincipalSearcher(new UserPrincipal(ctx)))
                {
                    // ConnectedServer names the domain controller actually reached, and that is
                    // what the import window receives.
                    domain = ctx.ConnectedServer;
                    foreach (Principal p in search.FindAll())
                        if (p.SamAccountName != null)
                            users.Add(new Misc.activeDirUser(p.SamAccountName, p.DisplayName == null ? null : FSharpOption<string>.Some(p.DisplayName)));
                }
            }
            catch (PrincipalServerDownException)
            {
                return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ServerUnreachableHandler(userWindow));
            }
            catch (PrincipalException)
            {
                return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ServerUnreachableResetHandler(userWindow));
            }
            // The account list is built off the UI thread; only creating and filling the import
            // window happens on the dispatcher.
            return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                var wImport = new wndActiveDirImportUsers();
                // Runs a handler built from the users window once the import window has closed,
                // whether or not anything was imported.
                wImport.Closed += new ImportButtonEnabler(userWindow).Invoke;
                foreach (Misc.activeDirUser u in users)
                {
                    // Each row keeps its activeDirUser in Tag and shows the logon name as the
                    // box's label.
                    var it = new ucCheckListItem { Tag = u };
                    it.chk.Content = u.loginName;
                    wImport.lbUsers.Items.Add(it);
                }
                var click = new ImportSelectedUsersClickHandler<c, d, e, f, g, h, i>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, userWindow, wImport);
                wImport.btnImport.Click += click.Invoke;
                return new ShowImportWindowAction(userWindow, domain, wImport).Invoke(null);
            }));
        }
    }

    /// <summary>
    /// The manage-users window: the users under the logged-in supervisor, filtered as the search
    /// text changes, with import from the directory service, activation with keys, deletion, and
    /// the rights and groups of the selected users.
    /// The callback runs once the window is closed.
    /// </summary>
    public static void showManageUsersWindow<TFillTree, TFillRecent, TChoose, TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble>(TFillTree quickFillTreeBg, TFillRecent riempi_lista_tabble_recenti_per_dialog_bg, TChoose uiChooseTabblesGeneralPurpose, TCompute computeTabblesForQuickInBg, TSize size_quick_open, TInitCombo initComboArrangeQuick, TRebuildList onTextChangedInQuickDialog_RebuildList, TKeyDown onTextBoxKeyDownQuick, TContextMenu openTabbleContextMenu2, TCreateTabble ui_create_tabble_on_the_fly, Window owner, FSharpFunc<Unit, Unit> callback)
    {
        // The window's owner is set before any handler is attached or the list is first filled.
        var w = new wndUsers();
        Misc.setOwnerSafe(w, owner);
        var refill = new FillUserListWithFilterAction<TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, w);
        // Every keystroke starts a new rebuild; the cancellation above keeps only the latest one's
        // results.
        w.txtSearch.TextChanged += (s, a) => refill.Invoke(null);
        w.btnImportUsersFromActiveDir.Click += new ImportButtonClickHandler<TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, w).Invoke;
        w.btnActivateUsers.Click += new ActivateSelectedUsersHandler(w).Invoke;
        w.btnDeleteUsers.Click += new DeleteUsersClickHandler<TCompute, TSize, TInitCombo, TRebuildList, TKeyDown, TContextMenu, TCreateTabble>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, w).Invoke;
        w.lbUsers.SelectionChanged += new SelectedUsersChangedHandler(w).Invoke;
        // Attaches SaveUserDataClickHandler to btnSaveUserData's Click through an F# event built
        // from an attach and a detach function.
        Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new ButtonClickAttacher(w.btnSaveUserData), new ButtonClickDetacher(w.btnSaveUserData),
            new RoutedEventHandlerFactory3()).AddHandler(new RoutedEventHandler(new SaveUserDataClickHandler(w).Invoke));
        // groupsAltered is static, so it is cleared here to stop group edits left over from an
        // earlier window being saved with this one.
        groupsAltered.Clear();
        // Fills the list with the current search text before the window is shown, so it does not
        // open empty.
        refill.Invoke(null);
        // ShowDialog blocks until the window closes; only after that does the callback run.
        w.ShowDialog();
        callback.Invoke(null);
    }
}
