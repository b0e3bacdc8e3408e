/*
 * Runs the sync-group database work and posts its results to two WPF windows through the
 * dispatcher: the folder synchronization dialog and the manage sync groups window. Each work
 * object is an FSharpFunc<Unit, Unit>. Its Invoke calls a stored procedure through
 * sqlServerInterop.ccr, passes the returned no-auth flag to Misc.failIfNoAuth, and then updates
 * the controls inside a ui callback. Nonzero error codes reach the user through failIfError. In
 * the folder dialog, the check state of each group lives in one Dictionary<int, syncGroupData>,
 * shared by every handler of that dialog. That state survives list rebuilds until Apply clears it.
 * The Hook and factory classes at the end attach and detach handlers and turn curried F# functions
 * into WPF delegates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Db;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;
using static Tabbles_decl;

public static partial class sync
{
    /// <summary>A sync group as the folder dialog shows it: its name and whether its box is checked.</summary>
    [Serializable]
    public sealed class syncGroupData
    {
        /// <summary>
        /// Holds the group name as the stored procedure returned it. It is the key passed to the
        /// add-to-group call, so renaming it would target another group.
        /// </summary>
        internal readonly string name;
        /// <summary>
        /// Mutable on purpose: the CheckBox handlers created in FolderDialogRebuildWork write to
        /// it, and FolderGroupFilterSeq reads it when the user confirms.
        /// </summary>
        internal checkState state;
        public syncGroupData(string sgdName, checkState sgdState) { name = sgdName; state = sgdState; }
        public string sgdName => name;
        public checkState sgdState => state;
    }

    public partial class checkState
    {
        /// <summary>
        /// Two values are equal exactly when their union tags match, and the hash is the tag
        /// itself. Equal values therefore always hash equally, with no field beyond the tag
        /// involved.
        /// </summary>
        public bool Equals(checkState o) { return o != null && o._tag == _tag; }
        public override bool Equals(object o) { return Equals(o as checkState); }
        public override int GetHashCode() { return _tag; }
        public bool Equals(object o, IEqualityComparer comp) { return Equals(o as checkState); }
        public int GetHashCode(IEqualityComparer comp) { return _tag; }
        /// <summary>
        /// An argument that is not a checkState throws InvalidCastException at the cast, before the
        /// typed comparison runs.
        /// </summary>
        public int CompareTo(object o) { return CompareTo((checkState)o); }
        /// <summary>
        /// The comparer argument is ignored; ordering always comes from the typed CompareTo.
        /// </summary>
        public int CompareTo(object o, IComparer comp) { return CompareTo((checkState)o); }
    }

    /// <summary>The groups whose box is checked.</summary>
    internal sealed class FolderGroupFilterSeq : IEnumerable<KeyValuePair<int, syncGroupData>>
    {
        /// <summary>
        /// Keeps the caller's dictionary reference. Check states toggled after construction are
        /// seen by the next enumeration.
        /// </summary>
        readonly Dictionary<int, syncGroupData> groups;
        /// <summary>
        /// Only the dictionary is kept; the pair, enumerator, state number and current arguments
        /// are accepted and ignored.
        /// </summary>
        internal FolderGroupFilterSeq(Dictionary<int, syncGroupData> groups, KeyValuePair<int, syncGroupData> kv, IEnumerator<KeyValuePair<int, syncGroupData>> e, int pc, KeyValuePair<int, syncGroupData> current) { this.groups = groups; }
        /// <summary>
        /// Filters lazily on each call. For {1: A checked, 2: B unchecked}, only the pair for id 1
        /// is yielded. Changing the dictionary while this enumerator is in use makes the Dictionary
        /// enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator<KeyValuePair<int, syncGroupData>> GetEnumerator() { return groups.Where(kv => kv.Value.state.IsChecked).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // --- database work, off the UI thread; the windows are updated on the dispatcher ---

    static void ui(FSharpFunc<Unit, Unit> f) { RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, f); }

    /// <summary>
    /// Does nothing for a null or zero code. Any other value shows a message box on the dispatcher,
    /// owned by w, with the code in parentheses; for example, 3 shows the error text followed by "
    /// (3)".
    /// </summary>
    static void failIfError(int? error, Window w)
    {
        // The code reaching this point is nonzero, so the closure can read error.Value without
        // risk of an empty nullable.
        if (error.HasValue && error.Value != 0)
            ui(FSharpFunc<Unit, Unit>.FromConverter(_ => { MessageBoxUtils.showWithOwner(w, Resource1.error + " (" + error.Value + ")", Resource1.error); return null; }));
    }

    /// <summary>
    /// Returns the user's sync groups whose names pass the filter. The filtering itself happens in
    /// the getSyncGroupsOfUser procedure, which receives the filter text unchanged.
    /// </summary>
    internal static FSharpList<getSyncGroupsOfUserResult> syncGroups(userData uid, string filter)
    {
        return sqlServerInterop.ccr(FSharpFunc<tabblesEntities, FSharpList<getSyncGroupsOfUserResult>>.FromConverter(dd =>
        {
            int? noAuth = null;
            // ToList reads every row inside the ccr callback, while the tabblesEntities context is
            // still in use. The no-auth output is filled only once the rows have been read, so it
            // is checked after the list is built.
            var l = dd.getSyncGroupsOfUser(uid.udUserName, uid.udPassword, ref noAuth, filter).ToList();
            // Runs before the list is returned, so a failed authentication never yields a partial
            // group list.
            Misc.failIfNoAuth(noAuth);
            return ListModule.OfSeq(l);
        }));
    }

    /// <summary>Shows which folder the dialog is about, in its title.</summary>
    [Serializable]
    internal class FolderSyncDialogOpenWork : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// The folder whose title is shown, and the dialog to update.
        /// </summary>
        public fileInDbFormat fi; public wndFolderSynchronization w;
        internal FolderSyncDialogOpenWork(fileInDbFormat fi, wndFolderSynchronization w) { this.fi = fi; this.w = w; }
        public override Unit Invoke(Unit u)
        {
            // Resolves the display path away from the dispatcher. An unmounted disk gives the
            // partial path instead of a full one.
            string path = Misc.getFullPathOrPartialPathIfUnmounted(fi.fiDiskId, fi.fiPathInDbFormat);
            // Only the title assignment is posted to the dispatcher, because WPF controls may only
            // be touched there.
            ui(FSharpFunc<Unit, Unit>.FromConverter(_ => { w.Title = Resource1.folderSynchronization + " - " + path; return null; }));
            return null;
        }
    }

    /// <summary>Lists the user's sync groups matching the filter, each with a box checked when the folder is in it (or as the user left it).</summary>
    [Serializable]
    internal class FolderDialogRebuildWork : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// The state dictionary is the same instance the dialog's handlers share. Entries already
        /// in it win over the database when the list is rebuilt, so a search or refresh keeps the
        /// user's unsaved ticks.
        /// </summary>
        public Dictionary<int, syncGroupData> state; public fileInDbFormat fi; public wndFolderSynchronization w; public userData uid; public string filter;
        internal FolderDialogRebuildWork(Dictionary<int, syncGroupData> state, fileInDbFormat fi, wndFolderSynchronization w, userData uid, string filter) { this.state = state; this.fi = fi; this.w = w; this.uid = uid; this.filter = filter; }
        public override Unit Invoke(Unit u)
        {
            // Both queries run before any UI work, so the dispatcher callback only builds
            // controls.
            FSharpList<getSyncGroupsOfUserResult> groups = syncGroups(uid, filter);
            // Asks which group the folder currently belongs to. The procedure returns a single
            // group id, or null when the folder is in none.
            int? idGroupOfFolder = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, int?>.FromConverter(dd =>
            {
                int? noAuth = null, idGroup = null;
                string groupName = null;
                // The group name output is filled but not used; only the id decides which box
                // starts checked.
                dd.getSyncGroupOfFolderForUser(fi.fiPathInDbFormat, fi.fiDiskId, uid.udUserName, uid.udPassword, ref noAuth, ref groupName, ref idGroup);
                Misc.failIfNoAuth(noAuth);
                return idGroup;
            }));
            // Builds one CheckBox per group on the dispatcher, then enables the list once every
            // box has been added.
            ui(FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                foreach (getSyncGroupsOfUserResult g in groups)
                {
                    // Only groups not yet in the dictionary are initialised from the database. For
                    // example, if the folder is in group 7, group 7 starts Checked and the others
                    // start Unchecked. When idGroupOfFolder is null, every comparison is false and
                    // all new groups start Unchecked.
                    if (!state.ContainsKey(g.id))
                        state[g.id] = new syncGroupData(g.name, g.id == idGroupOfFolder ? checkState.Checked : checkState.Unchecked);
                    syncGroupData d = state[g.id];
                    // IsChecked is set in the initializer, before the handlers are attached, so
                    // building the box does not write back into d.state.
                    var cb = new CheckBox { Content = g.name, IsChecked = d.state.IsChecked };
                    // The handlers capture the same syncGroupData object that is stored in the
                    // dictionary, so ticking a box changes the shared state in place.
                    cb.Checked += (s, e) => d.state = checkState.Checked;
                    cb.Unchecked += (s, e) => d.state = checkState.Unchecked;
                    w.lbSyncGroups.Items.Add(cb);
                }
                w.lbSyncGroups.IsEnabled = true;
                return null;
            }));
            return null;
        }
    }

    /// <summary>
    /// Reloads the group list of the manage sync groups window for the current filter, then
    /// re-enables the window.
    /// </summary>
    [Serializable]
    internal class ManageGroupsRebuildWork : FSharpFunc<Unit, Unit>
    {
        public wndManageSyncGroups w; public userData uid; public string filter;
        internal ManageGroupsRebuildWork(wndManageSyncGroups w, userData uid, string filter) { this.w = w; this.uid = uid; this.filter = filter; }
        public override Unit Invoke(Unit u)
        {
            FSharpList<getSyncGroupsOfUserResult> groups = syncGroups(uid, filter);
            ui(FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                // Each group is wrapped in a SimpleListItem; selectedGroupName later reads the
                // group name back through its Data.
                foreach (getSyncGroupsOfUserResult g in groups)
                    w.lbGroups.Items.Add(new SimpleListItem<getSyncGroupsOfUserResult> { Data = g });
                // Re-enables the whole window only after every group has been added.
                w.IsEnabled = true;
                return null;
            }));
            return null;
        }
    }

    /// <summary>Lists the folders of the selected group, and its owner.</summary>
    [Serializable]
    internal class SelectedGroupLoadWork : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// gr is the selected list item; its group name is what the folder query is keyed on.
        /// </summary>
        public userData uid; public wndManageSyncGroups w; public SimpleListItem<getSyncGroupsOfUserResult> gr;
        internal SelectedGroupLoadWork(userData uid, wndManageSyncGroups w, SimpleListItem<getSyncGroupsOfUserResult> gr) { this.uid = uid; this.w = w; this.gr = gr; }
        public override Unit Invoke(Unit u)
        {
            // Filled by the procedure's owner output inside the ccr callback. The lambda captures
            // the local, so the value is visible here after ccr returns.
            string owner = null;
            List<string> folders = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, List<string>>.FromConverter(dd =>
            {
                int? noAuth = null, ownerId = null;
                // Each row becomes a display path. A folder on an unmounted disk shows its partial
                // path.
                var l = dd.getFoldersInSyncGroup(uid.udUserName, uid.udPassword, ref noAuth, gr.Data.name, ref owner, ref ownerId)
                    .Select(f => Misc.getFullPathOrPartialPathIfUnmounted(f.diskId, f.partial_path)).ToList();
                // Checked after the rows are read, because the output parameter is filled only
                // once the result has been consumed.
                Misc.failIfNoAuth(noAuth);
                return l;
            }));
            ui(FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                // Clears the previous group's folders first, so switching selection replaces the
                // list rather than appending to it.
                w.lbFoldersInGroup.Items.Clear();
                foreach (string f in folders) w.lbFoldersInGroup.Items.Add(f);
                w.lblHereAreTheFoldersInThisGroup.Text = gr.Data.name;
                w.lblGroupOwner.Text = owner;
                // The owner label is made visible only once a group has been loaded.
                w.lblGroupOwner.Visibility = Visibility.Visible;
                return null;
            }));
            return null;
        }
    }

    /// <summary>
    /// Synchronizes the group's folders again, then gives the window back. The items whose tags
    /// the resync changed are shown anew in the file panels, and the overlay handler is told
    /// whether each of their files is tagged now.
    /// </summary>
    [Serializable]
    internal class GroupResyncWork : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// groupName is the selected group name, captured when the resync was started.
        /// </summary>
        public userData uid; public wndManageSyncGroups w; public string groupName;
        internal GroupResyncWork(userData uid, wndManageSyncGroups w, string groupName) { this.uid = uid; this.w = w; this.groupName = groupName; }
        public override Unit Invoke(Unit u)
        {
            // Returns the error code together with the items whose tags the resync changed.
            var res = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, Tuple<int?, FSharpList<ctInDbFormat>>>.FromConverter(dd =>
            {
                int? noAuth = null, err = null;
                var rows = dd.resyncGroupNow(uid.udUserName, uid.udPassword, ref noAuth, groupName, ref err).ToList();
                Misc.failIfNoAuth(noAuth);
                // Each row becomes one item. A non-null fiPath makes a file, whose directory flag
                // defaults to false when it is null. Otherwise a non-null uUrl makes a URL. Every
                // other row makes a generic item. Reading uOwner.Value or gOwner.Value throws
                // InvalidOperationException if that owner is null in the row.
                return Tuple.Create(err, ListModule.OfSeq(rows.Select(x => x.fiPath != null ? ctInDbFormat.NewCtFile(new fileInDbFormat(x.fiPath, x.fiDiskId, x.fiIsDir ?? false))
                    : x.uUrl != null ? ctInDbFormat.NewCtUrl(new logicalUrl(x.uUrl, x.uOwner.Value, x.uDesc))
                    : ctInDbFormat.NewCtGen(new logicalGeneric(x.gCmdLine, x.gOwner.Value, x.gDesc)))));
            }));
            // The error is reported, but the method still continues: the controls are re-enabled
            // and any changed items are processed.
            failIfError(res.Item1, w);
            // Re-enables the list and the resync label on every path through the method, before
            // the early return below.
            ui(FSharpFunc<Unit, Unit>.FromConverter(_ => { w.lbGroups.IsEnabled = true; w.lblResyncGroupNow.IsEnabled = true; return null; }));
            FSharpList<ctInDbFormat> changed = res.Item2;
            // Returns early when nothing changed; no tag recalculation is run and nothing is sent
            // to the overlay handler.
            if (changed.IsEmpty)
                return null;
            // Fetches the merged tags of all changed items, labelled "resyncGroupNow", and hands
            // them to afterCtsTagged in the slow recalculation mode so that suggestions are
            // refreshed.
            MiscAfterDb.afterCtsTagged(Misc.recalculateSuggestedAndUpdateAks.RecalculateSuggestedAndUpdateAks_Slow, dbFunctionsWithTransactions.getTagsOfCtsMerged("resyncGroupNow", changed));
            // Only file items are checked for tag status. Files whose disk has no local path give
            // None and are dropped. For example, changes to one mounted file, one unmounted file
            // and one URL produce a single file element whose correct_value is that file's hasTags
            // flag.
            var files = dbFunctionsWithTransactions.getLogicalFilesWithTagInfo(ListModule.OfSeq(changed.OfType<ctInDbFormat.CtFile>().Select(f => f.Item)), uid)
                .Select(f => Tuple.Create(Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(f.file.fiDiskId, f.file.fiPathInDbFormat), f.hasTags)).Where(f => f.Item1 != null)
                .Select(f => new XElement(XName.Get("file"), new XAttribute(XName.Get("path"), f.Item1.Value), new XAttribute(XName.Get("correct_value"), f.Item2))).ToArray();
            // The update_your_cache document is sent only when at least one file element exists.
            try
            {
                if (files.Length > 0)
                    new Tabbles_logic.XmlDocumentSaveAction(new XDocument(new XElement(XName.Get("update_your_cache"), files))).Invoke(null);
            }
            catch (TimeoutException)
            {
                // A timeout means no overlay handler answered. It is logged, and the resync itself
                // still counts as done.
                Misc.myLog.printDisp.Invoke("resync: no overlay handler to tell");
            }
            return null;
        }
    }

    /// <summary>After OK the dialog closes; after Apply the list is read again.</summary>
    static void afterFolderChange(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state, bool applyClicked, int? error)
    {
        // The error message is reported first, but the dialog still closes or rebuilds afterwards.
        failIfError(error, w);
        ui(FSharpFunc<Unit, Unit>.FromConverter(_ =>
        {
            // Apply clears the stored ticks, so the rebuild reads every box from the database
            // again and shows the saved state. OK closes the window.
            if (applyClicked) { state.Clear(); rebuildGroupListInFolderDialogAndRecapBox(state, fi, w, uid); }
            else w.Close();
            return null;
        }));
    }

    /// <summary>
    /// Calls the remove procedure for this folder, then closes or refreshes the dialog depending on
    /// applyClicked.
    /// </summary>
    [Serializable]
    internal class RemoveFolderFromAllGroupsWork : FSharpFunc<Unit, Unit>
    {
        public userData uid; public fileInDbFormat fi; public wndFolderSynchronization w; public Dictionary<int, syncGroupData> state; public bool applyClicked;
        internal RemoveFolderFromAllGroupsWork(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state, bool applyClicked) { this.uid = uid; this.fi = fi; this.w = w; this.state = state; this.applyClicked = applyClicked; }
        public override Unit Invoke(Unit u)
        {
            int? error = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, int?>.FromConverter(dd =>
            {
                int? noAuth = null, err = null;
                // The third argument is passed as the constant 1, exactly as written here.
                dd.removeFolderFromSyncGroup(fi.fiPathInDbFormat, fi.fiDiskId, 1, uid.udUserName, uid.udPassword, ref noAuth, ref err);
                Misc.failIfNoAuth(noAuth);
                return err;
            }));
            afterFolderChange(uid, fi, w, state, applyClicked, error);
            return null;
        }
    }

    /// <summary>
    /// Adds the folder to one checked group, identified by its name, then closes or refreshes the
    /// dialog the same way as a removal.
    /// </summary>
    [Serializable]
    internal class AddFolderToGroupWork : FSharpFunc<Unit, Unit>
    {
        public userData uid; public fileInDbFormat fi; public wndFolderSynchronization w; public Dictionary<int, syncGroupData> state; public bool applyClicked; public KeyValuePair<int, syncGroupData> group;
        internal AddFolderToGroupWork(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state, bool applyClicked, KeyValuePair<int, syncGroupData> group) { this.uid = uid; this.fi = fi; this.w = w; this.state = state; this.applyClicked = applyClicked; this.group = group; }
        public override Unit Invoke(Unit u)
        {
            int? error = addFolderToGroup(uid, fi.fiPathInDbFormat, fi.fiDiskId, group.Value.name);
            afterFolderChange(uid, fi, w, state, applyClicked, error);
            return null;
        }
    }

    /// <summary>
    /// Returns the procedure's error code, or null when it set none; groups are addressed by name,
    /// not by id.
    /// </summary>
    static int? addFolderToGroup(userData uid, string path, string diskId, string groupName)
    {
        return sqlServerInterop.ccr(FSharpFunc<tabblesEntities, int?>.FromConverter(dd =>
        {
            int? noAuth = null, err = null;
            dd.AddFolderToSyncGroup(path, diskId, groupName, uid.udUserName, uid.udPassword, ref noAuth, ref err);
            Misc.failIfNoAuth(noAuth);
            return err;
        }));
    }

    /// <summary>
    /// Returns null when nothing is selected or the selected item is not a group item; every caller
    /// treats null as "do nothing".
    /// </summary>
    static string selectedGroupName(wndManageSyncGroups w)
    {
        return w.lbGroups.SelectedItem is SimpleListItem<getSyncGroupsOfUserResult> g ? g.Data.name : null;
    }

    // --- event handlers ---

    internal sealed class NewGroupOkClickHandler
    {
        /// <summary>
        /// contWhenClosed is run after the new-group dialog has closed successfully, for example to
        /// reload the caller's group list.
        /// </summary>
        readonly FSharpFunc<Unit, Unit> contWhenClosed; readonly wndNewSyncGroup w;
        public NewGroupOkClickHandler(FSharpFunc<Unit, Unit> contWhenClosed, wndNewSyncGroup w) { this.contWhenClosed = contWhenClosed; this.w = w; }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The name is trimmed before the empty check below, so a name made only of spaces is
            // ignored without any message.
            string name = w.txtGroupName.Text.Trim();
            if (name == "") return;
            userData uid = Misc.getUid();
            // This query runs directly inside the click handler, not on a worker thread.
            int? error = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, int?>.FromConverter(dd =>
            {
                int? noAuth = null, err = null;
                dd.addSyncGroup(name, uid.udUserName, uid.udPassword, ref noAuth, ref err);
                Misc.failIfNoAuth(noAuth);
                return err;
            }));
            // On error the message is shown and the dialog stays open, so the user can correct the
            // name and try again.
            if (error.HasValue && error.Value != 0)
            {
                MessageBoxUtils.showWithOwner(w, Resource1.error + " (" + error.Value + ")", Resource1.error);
                return;
            }
            // The window closes before the continuation runs, so the continuation works with the
            // dialog already gone.
            w.Close();
            contWhenClosed.Invoke(null);
        }
    }

    /// <summary>
    /// Rebuilds the group list when Enter is pressed in the search box; other keys are ignored.
    /// </summary>
    internal sealed class SearchKeyDownHandler
    {
        readonly userData uid; readonly wndManageSyncGroups w;
        public SearchKeyDownHandler(userData uid, wndManageSyncGroups w) { this.uid = uid; this.w = w; }
        internal void Invoke(object sender, KeyEventArgs e) { if (e.Key == Key.Enter) rebuildSyncGroupListInManageGroupsWindow(w, uid); }
    }

    /// <summary>
    /// Rebuilds the group list on every text change, so typing filters the groups as it goes.
    /// </summary>
    internal sealed class SearchTextChangedHandler
    {
        readonly userData uid; readonly wndManageSyncGroups w;
        public SearchTextChangedHandler(userData uid, wndManageSyncGroups w) { this.uid = uid; this.w = w; }
        internal void Invoke(object sender, TextChangedEventArgs e) { rebuildSyncGroupListInManageGroupsWindow(w, uid); }
    }

    /// <summary>
    /// Reloads the folders and owner of whichever group is now selected.
    /// </summary>
    internal sealed class GroupSelectionChangedHandler
    {
        readonly userData uid; readonly wndManageSyncGroups w;
        public GroupSelectionChangedHandler(userData uid, wndManageSyncGroups w) { this.uid = uid; this.w = w; }
        internal void Invoke(object sender, SelectionChangedEventArgs e) { RefreshManageGroupsSelection(uid, w, null); }
    }

    /// <summary>Adds a folder chosen by the user to the selected group.</summary>
    internal sealed class AddFolderClickHandler
    {
        /// <summary>
        /// Both fields are captured when the handler is created and used on every click.
        /// </summary>
        readonly userData uid; readonly wndManageSyncGroups w;
        public AddFolderClickHandler(userData uid, wndManageSyncGroups w) { this.uid = uid; this.w = w; }
        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The group is read on the dispatcher before the folder picker opens, so the group
            // that was selected at click time is the one used.
            string group = selectedGroupName(w);
            if (group == null) return;
            var dlg = new System.Windows.Forms.FolderBrowserDialog();
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            // None means the chosen path could not be turned into a disk id and partial path; the
            // click then ends silently.
            FSharpOption<Misc.diskIdAndPathInDbFormat> dp = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(dlg.SelectedPath);
            if (dp == null) return;
            // The database call runs on another thread. The selection is refreshed on the
            // dispatcher afterwards, whether or not an error was reported.
            Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                failIfError(addFolderToGroup(uid, dp.Value.pathInDbFormat, dp.Value.diskId, group), w);
                ui(FSharpFunc<Unit, Unit>.FromConverter(__ => { RefreshManageGroupsSelection(uid, w, null); return null; }));
                return null;
            }));
        }
    }

    /// <summary>
    /// Starts a resync only when a group is selected.
    /// </summary>
    internal sealed class ResyncGroupClickHandler
    {
        readonly userData uid; readonly wndManageSyncGroups w;
        public ResyncGroupClickHandler(userData uid, wndManageSyncGroups w) { this.uid = uid; this.w = w; }
        internal void Invoke(object sender, MouseButtonEventArgs e) { string g = selectedGroupName(w); if (g != null) StartGroupResync(uid, w, g); }
    }

    /// <summary>
    /// Deletes the selected group after the user confirms.
    /// </summary>
    internal sealed class DeleteGroupClickHandler
    {
        readonly userData uid; readonly wndManageSyncGroups w;
        public DeleteGroupClickHandler(userData uid, wndManageSyncGroups w) { this.uid = uid; this.w = w; }
        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            string g = selectedGroupName(w);
            // The confirmation shows the group name. Any answer other than OK, or no selection,
            // cancels the deletion.
            if (g == null || MessageBox.Show(w, g, Resource1.delete, MessageBoxButton.OKCancel) != MessageBoxResult.OK) return;
            Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                int? error = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, int?>.FromConverter(dd =>
                {
                    int? noAuth = null, err = null;
                    dd.deleteSyncGroup(uid.udUserName, uid.udPassword, ref noAuth, g, ref err);
                    Misc.failIfNoAuth(noAuth);
                    return err;
                }));
                failIfError(error, w);
                // The group list is rebuilt and the selection refreshed, so the deleted group
                // disappears and its folders are cleared from view.
                ui(FSharpFunc<Unit, Unit>.FromConverter(__ => { rebuildSyncGroupListInManageGroupsWindow(w, uid); RefreshManageGroupsSelection(uid, w, null); return null; }));
                return null;
            }));
        }
    }

    /// <summary>
    /// Opens the new-group dialog and reloads this window's group list once that dialog has closed.
    /// </summary>
    internal sealed class NewGroupLabelClickHandler
    {
        readonly userData uid; readonly wndManageSyncGroups w;
        public NewGroupLabelClickHandler(userData uid, wndManageSyncGroups w) { this.uid = uid; this.w = w; }
        internal void Invoke(object sender, MouseButtonEventArgs e) { onNewGroupClicked(FSharpFunc<Unit, Unit>.FromConverter(_ => { rebuildSyncGroupListInManageGroupsWindow(w, uid); return null; }), w); }
    }

    /// <summary>The handlers of the folder dialog share its window, folder and check states.</summary>
    internal abstract class FolderDialogHandler
    {
        /// <summary>
        /// The handlers of one dialog share the same state dictionary, so search rebuilds keep the
        /// user's ticks.
        /// </summary>
        protected readonly userData uid; protected readonly fileInDbFormat fi; protected readonly wndFolderSynchronization w; protected readonly Dictionary<int, syncGroupData> state;
        protected FolderDialogHandler(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state) { this.uid = uid; this.fi = fi; this.w = w; this.state = state; }
        /// <summary>
        /// Rebuilds using the shared state; groups already in the dictionary keep their current
        /// check values.
        /// </summary>
        protected void rebuild() { rebuildGroupListInFolderDialogAndRecapBox(state, fi, w, uid); }
    }

    /// <summary>
    /// Rebuilds the folder dialog's list when Enter is pressed in its search box.
    /// </summary>
    internal sealed class FolderSearchKeyDownHandler : FolderDialogHandler
    {
        public FolderSearchKeyDownHandler(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state) : base(uid, fi, w, state) { }
        internal void Invoke(object sender, KeyEventArgs e) { if (e.Key == Key.Enter) rebuild(); }
    }

    /// <summary>
    /// Rebuilds the folder dialog's list on every change to its search text.
    /// </summary>
    internal sealed class FolderSearchTextChangedHandler : FolderDialogHandler
    {
        public FolderSearchTextChangedHandler(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state) : base(uid, fi, w, state) { }
        internal void Invoke(object sender, TextChangedEventArgs e) { rebuild(); }
    }

    /// <summary>
    /// Passing false makes afterFolderChange close the dialog once the change is done.
    /// </summary>
    internal sealed class FolderOkClickHandler : FolderDialogHandler
    {
        public FolderOkClickHandler(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state) : base(uid, fi, w, state) { }
        internal void Invoke(object sender, RoutedEventArgs e) { ApplyFolderGroupChange(uid, fi, w, state, false); }
    }

    /// <summary>
    /// Passing true makes afterFolderChange clear the ticks and reload the list from the database,
    /// keeping the dialog open.
    /// </summary>
    internal sealed class FolderApplyClickHandler : FolderDialogHandler
    {
        public FolderApplyClickHandler(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state) : base(uid, fi, w, state) { }
        internal void Invoke(object sender, RoutedEventArgs e) { ApplyFolderGroupChange(uid, fi, w, state, true); }
    }

    /// <summary>
    /// Opens the manage window and rebuilds this dialog's list when it closes, so group changes
    /// made there show up here.
    /// </summary>
    internal sealed class ManageSyncGroupsLabelClickHandler : FolderDialogHandler
    {
        public ManageSyncGroupsLabelClickHandler(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state) : base(uid, fi, w, state) { }
        internal void Invoke(object sender, MouseButtonEventArgs e) { onManageGroupsClicked(FSharpFunc<Unit, Unit>.FromConverter(_ => { rebuild(); return null; }), w); }
    }

    /// <summary>
    /// Opens the new-group dialog and rebuilds this dialog's list once a group has been created.
    /// </summary>
    internal sealed class FolderNewGroupLabelClickHandler : FolderDialogHandler
    {
        public FolderNewGroupLabelClickHandler(userData uid, fileInDbFormat fi, wndFolderSynchronization w, Dictionary<int, syncGroupData> state) : base(uid, fi, w, state) { }
        internal void Invoke(object sender, MouseButtonEventArgs e) { onNewGroupClicked(FSharpFunc<Unit, Unit>.FromConverter(_ => { rebuild(); return null; }), w); }
    }

    // --- event values: add / remove of one handler on one control, and the handler from an F# function ---

    internal abstract class Hook<TControl, THandler> : FSharpFunc<THandler, Unit>
    {
        /// <summary>
        /// The control whose event the hook adds handlers to or removes them from.
        /// </summary>
        protected readonly TControl c;
        protected Hook(TControl c) { this.c = c; }
    }

    /// <summary>
    /// Each pair adds or removes the same handler on the same event. The derived Folder classes
    /// reuse these bodies under different names and add no behaviour of their own.
    /// </summary>
    internal class AttachNewGroupOkClick : Hook<ButtonBase, RoutedEventHandler> { public AttachNewGroupOkClick(ButtonBase c) : base(c) { } public override Unit Invoke(RoutedEventHandler h) { c.Click += h; return null; } }
    internal class DetachNewGroupOkClick : Hook<ButtonBase, RoutedEventHandler> { public DetachNewGroupOkClick(ButtonBase c) : base(c) { } public override Unit Invoke(RoutedEventHandler h) { c.Click -= h; return null; } }
    internal class AttachFolderOkClick : AttachNewGroupOkClick { public AttachFolderOkClick(ButtonBase c) : base(c) { } }
    internal class DetachFolderOkClick : DetachNewGroupOkClick { public DetachFolderOkClick(ButtonBase c) : base(c) { } }
    internal class AttachFolderApplyClick : AttachNewGroupOkClick { public AttachFolderApplyClick(ButtonBase c) : base(c) { } }
    internal class DetachFolderApplyClick : DetachNewGroupOkClick { public DetachFolderApplyClick(ButtonBase c) : base(c) { } }

    /// <summary>
    /// Attaches to or detaches from KeyDown on any IInputElement.
    /// </summary>
    internal class AttachSearchKeyDown : Hook<IInputElement, KeyEventHandler> { public AttachSearchKeyDown(IInputElement c) : base(c) { } public override Unit Invoke(KeyEventHandler h) { c.KeyDown += h; return null; } }
    internal class DetachSearchKeyDown : Hook<IInputElement, KeyEventHandler> { public DetachSearchKeyDown(IInputElement c) : base(c) { } public override Unit Invoke(KeyEventHandler h) { c.KeyDown -= h; return null; } }
    internal class AttachFolderSearchKeyDown : AttachSearchKeyDown { public AttachFolderSearchKeyDown(IInputElement c) : base(c) { } }
    internal class DetachFolderSearchKeyDown : DetachSearchKeyDown { public DetachFolderSearchKeyDown(IInputElement c) : base(c) { } }

    /// <summary>
    /// TextChanged on any TextBoxBase, shared by the manage window search and the folder dialog
    /// search.
    /// </summary>
    internal class AttachSearchTextChanged : Hook<TextBoxBase, TextChangedEventHandler> { public AttachSearchTextChanged(TextBoxBase c) : base(c) { } public override Unit Invoke(TextChangedEventHandler h) { c.TextChanged += h; return null; } }
    internal class DetachSearchTextChanged : Hook<TextBoxBase, TextChangedEventHandler> { public DetachSearchTextChanged(TextBoxBase c) : base(c) { } public override Unit Invoke(TextChangedEventHandler h) { c.TextChanged -= h; return null; } }
    internal class AttachFolderSearchTextChanged : AttachSearchTextChanged { public AttachFolderSearchTextChanged(TextBoxBase c) : base(c) { } }
    internal class DetachFolderSearchTextChanged : DetachSearchTextChanged { public DetachFolderSearchTextChanged(TextBoxBase c) : base(c) { } }

    /// <summary>
    /// SelectionChanged on a Selector, used for the group list.
    /// </summary>
    internal class AttachGroupSelectionChanged : Hook<Selector, SelectionChangedEventHandler> { public AttachGroupSelectionChanged(Selector c) : base(c) { } public override Unit Invoke(SelectionChangedEventHandler h) { c.SelectionChanged += h; return null; } }
    internal class DetachGroupSelectionChanged : Hook<Selector, SelectionChangedEventHandler> { public DetachGroupSelectionChanged(Selector c) : base(c) { } public override Unit Invoke(SelectionChangedEventHandler h) { c.SelectionChanged -= h; return null; } }

    /// <summary>
    /// Every label click below uses MouseLeftButtonDown; each derived class only renames this add
    /// and remove.
    /// </summary>
    internal class AttachAddFolderClick : Hook<IInputElement, MouseButtonEventHandler> { public AttachAddFolderClick(IInputElement c) : base(c) { } public override Unit Invoke(MouseButtonEventHandler h) { c.MouseLeftButtonDown += h; return null; } }
    internal class DetachAddFolderClick : Hook<IInputElement, MouseButtonEventHandler> { public DetachAddFolderClick(IInputElement c) : base(c) { } public override Unit Invoke(MouseButtonEventHandler h) { c.MouseLeftButtonDown -= h; return null; } }
    internal class AttachResyncGroupClick : AttachAddFolderClick { public AttachResyncGroupClick(IInputElement c) : base(c) { } }
    internal class DetachResyncGroupClick : DetachAddFolderClick { public DetachResyncGroupClick(IInputElement c) : base(c) { } }
    internal class AttachDeleteGroupClick : AttachAddFolderClick { public AttachDeleteGroupClick(IInputElement c) : base(c) { } }
    internal class DetachDeleteGroupClick : DetachAddFolderClick { public DetachDeleteGroupClick(IInputElement c) : base(c) { } }
    internal class AttachNewGroupLabelClick : AttachAddFolderClick { public AttachNewGroupLabelClick(IInputElement c) : base(c) { } }
    internal class DetachNewGroupLabelClick : DetachAddFolderClick { public DetachNewGroupLabelClick(IInputElement c) : base(c) { } }
    internal class AttachManageSyncGroupsLabelClick : AttachAddFolderClick { public AttachManageSyncGroupsLabelClick(IInputElement c) : base(c) { } }
    internal class DetachManageSyncGroupsLabelClick : DetachAddFolderClick { public DetachManageSyncGroupsLabelClick(IInputElement c) : base(c) { } }
    internal class AttachWatchVideoClick : AttachAddFolderClick { public AttachWatchVideoClick(IInputElement c) : base(c) { } }
    internal class DetachWatchVideoClick : DetachAddFolderClick { public DetachWatchVideoClick(IInputElement c) : base(c) { } }
    internal class AttachFolderWatchVideoClick : AttachAddFolderClick { public AttachFolderWatchVideoClick(IInputElement c) : base(c) { } }
    internal class DetachFolderWatchVideoClick : DetachAddFolderClick { public DetachFolderWatchVideoClick(IInputElement c) : base(c) { } }
    internal class AttachFolderNewGroupLabelClick : AttachAddFolderClick { public AttachFolderNewGroupLabelClick(IInputElement c) : base(c) { } }
    internal class DetachFolderNewGroupLabelClick : DetachAddFolderClick { public DetachFolderNewGroupLabelClick(IInputElement c) : base(c) { } }

    /// <summary>
    /// Turns a curried F# function into a WPF delegate. InvokeFast applies the sender and the
    /// arguments in one call, without building an intermediate function.
    /// </summary>
    internal class RoutedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    { public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> f) { return (s, e) => FSharpFunc<object, RoutedEventArgs>.InvokeFast(f, s, e); } }
    /// <summary>
    /// Wraps a curried F# function as a KeyEventHandler.
    /// </summary>
    internal class KeyHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler>
    { public override KeyEventHandler Invoke(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> f) { return (s, e) => FSharpFunc<object, KeyEventArgs>.InvokeFast(f, s, e); } }
    /// <summary>
    /// Wraps a curried F# function as a TextChangedEventHandler.
    /// </summary>
    internal class TextChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>>, TextChangedEventHandler>
    { public override TextChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> f) { return (s, e) => FSharpFunc<object, TextChangedEventArgs>.InvokeFast(f, s, e); } }
    /// <summary>
    /// Wraps a curried F# function as a SelectionChangedEventHandler.
    /// </summary>
    internal class SelectionHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>>, SelectionChangedEventHandler>
    { public override SelectionChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<SelectionChangedEventArgs, Unit>> f) { return (s, e) => FSharpFunc<object, SelectionChangedEventArgs>.InvokeFast(f, s, e); } }
    /// <summary>
    /// Wraps a curried F# function as a MouseButtonEventHandler.
    /// </summary>
    internal class MouseHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    { public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> f) { return (s, e) => FSharpFunc<object, MouseButtonEventArgs>.InvokeFast(f, s, e); } }

    /// <summary>
    /// The named factories below only rename their base class; each builds the same kind of
    /// delegate as the factory it derives from.
    /// </summary>
    internal class NewGroupOkClickHandlerFactory : RoutedHandlerFactory { }
    internal class FolderOkClickHandlerFactory : RoutedHandlerFactory { }
    internal class FolderApplyClickHandlerFactory : RoutedHandlerFactory { }
    internal class SearchKeyDownHandlerFactory : KeyHandlerFactory { }
    internal class FolderSearchKeyDownHandlerFactory : KeyHandlerFactory { }
    internal class SearchTextChangedHandlerFactory : TextChangedHandlerFactory { }
    internal class FolderSearchTextChangedHandlerFactory : TextChangedHandlerFactory { }
    internal class GroupSelectionChangedHandlerFactory : SelectionHandlerFactory { }
    internal class AddFolderClickHandlerFactory : MouseHandlerFactory { }
    internal class ResyncGroupClickHandlerFactory : MouseHandlerFactory { }
    internal class DeleteGroupClickHandlerFactory : MouseHandlerFactory { }
    internal class NewGroupLabelClickHandlerFactory : MouseHandlerFactory { }
    internal class ManageSyncGroupsLabelClickHandlerFactory : MouseHandlerFactory { }
    internal class FolderNewGroupLabelClickHandlerFactory : MouseHandlerFactory { }
    internal class WatchVideoClickHandlerFactory : MouseHandlerFactory { }
    internal class FolderWatchVideoClickHandlerFactory : MouseHandlerFactory { }
}
