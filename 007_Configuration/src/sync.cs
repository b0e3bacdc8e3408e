/*
 * Runs the folder-synchronization and sync-group dialogs. Each entry point builds a WPF window,
 * attaches handler objects to its controls, fills it, then blocks in ShowDialog. For the folder
 * dialog, every handler shares one dictionary of group state, and both the list rebuild and the
 * Apply/OK path read it. Work that loads or changes groups is packed into work objects and handed
 * to Misc.execInThread, after the UI thread has cleared the affected list and disabled controls.
 * checkState is a two-valued checked/unchecked marker with one shared instance per case, ordered
 * by its tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Db;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;
using static Tabbles_decl;
using TabblesApi;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.FSharp.Control;
using System.Windows;
using System.Windows.Input;
using System.Transactions;
using System.ServiceModel.Web;
using System.Windows.Controls;
using System.Security.Cryptography;
using Xceed.Wpf.Toolkit;
using Microsoft.FSharp.Core.CompilerServices;
using System.Windows.Markup;
using System.ServiceModel;
using Microsoft.FSharp.Text.StructuredPrintfImpl;
using Microsoft.FSharp.Quotations;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Reflection;
using System.Runtime.InteropServices;

public static partial class sync {
  /// <summary>
  /// Empties and disables the group list before handing the rebuild to FolderDialogRebuildWork, and
  /// nothing in this method re-enables it. The search text is trimmed and wrapped in percent signs,
  /// so "  abc " becomes "%abc%" and an empty box becomes "%%".
  /// </summary>
  public static void rebuildGroupListInFolderDialogAndRecapBox(Dictionary<int,syncGroupData> groupStateInGui, fileInDbFormat fi,wndFolderSynchronization wndSync, userData uid) {
    wndSync.lbSyncGroups.IsEnabled = false;
    wndSync.lbSyncGroups.Items.Clear();
    string groupFilter = wndSync.txtSearch.Text.Trim();
    string filter = "%" + groupFilter + "%";
    Misc.execInThread.Invoke(new FolderDialogRebuildWork(groupStateInGui, fi, wndSync, uid, filter));
  }
  /// <summary>
  /// Follows the same pattern as the folder dialog, but disables the whole window instead of only
  /// the list before handing off to ManageGroupsRebuildWork.
  /// </summary>
  public static void rebuildSyncGroupListInManageGroupsWindow(wndManageSyncGroups wndg, userData uid) {
    wndg.lbGroups.Items.Clear();
    wndg.IsEnabled = false;
    string groupFilter = wndg.txtSearch.Text.Trim();
    string filter = "%" + groupFilter + "%";
    Misc.execInThread.Invoke(new ManageGroupsRebuildWork(wndg, uid, filter));
  }

  /// <summary>
  /// NewGroupOkClickHandler holds both the new window and contWhenClosed, so the continuation is
  /// reached only through the OK button. ShowDialog blocks until the window closes, and its
  /// nullable result is discarded.
  /// </summary>
  public static void onNewGroupClicked(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> contWhenClosed, Window wndOwner) {
    var wndNewGroup0 = new wndNewSyncGroup();
    Misc.setOwnerSafe(wndNewGroup0, wndOwner);
    var okButton = wndNewGroup0.btnOk;
    RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AttachNewGroupOkClick(okButton), new DetachNewGroupOkClick(okButton), new NewGroupOkClickHandlerFactory()).AddHandler(new RoutedEventHandler(new NewGroupOkClickHandler(contWhenClosed, wndNewGroup0).Invoke));
    setFocus(wndNewGroup0.txtGroupName);
    Microsoft.FSharp.Core.Operators.Ignore(wndNewGroup0.ShowDialog());
  }
  /// <summary>
  /// Generic in the continuation's result, which is returned once the modal window closes. The unit
  /// argument is passed as null.
  /// </summary>
  public static foo onManageGroupsClicked<foo>(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, foo> contWhenClosed, Window wndOwner) {
    var uid = Misc.getUid();
    var wnd = new wndManageSyncGroups();
    var searchBox = wnd.txtSearch;
    RuntimeHelpers.CreateEvent<KeyEventHandler, KeyEventArgs>(new AttachSearchKeyDown(searchBox), new DetachSearchKeyDown(searchBox), new SearchKeyDownHandlerFactory()).AddHandler(new KeyEventHandler(new SearchKeyDownHandler(uid, wnd).Invoke));
    // Re-reads the same text box so the TextChanged handler attaches to it as the KeyDown handler
    // did.
    searchBox = wnd.txtSearch;
    RuntimeHelpers.CreateEvent<TextChangedEventHandler, TextChangedEventArgs>(new AttachSearchTextChanged(searchBox), new DetachSearchTextChanged(searchBox), new SearchTextChangedHandlerFactory()).AddHandler(new TextChangedEventHandler(new SearchTextChangedHandler(uid, wnd).Invoke));

    Misc.setOwnerSafe(wnd, wndOwner);
    var groupList = wnd.lbGroups;
    RuntimeHelpers.CreateEvent<SelectionChangedEventHandler, SelectionChangedEventArgs>(new AttachGroupSelectionChanged(groupList), new DetachGroupSelectionChanged(groupList), new GroupSelectionChangedHandlerFactory()).AddHandler(new SelectionChangedEventHandler(new GroupSelectionChangedHandler(uid, wnd).Invoke));
    var label = wnd.lblAddFolder;
    RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AttachAddFolderClick(label), new DetachAddFolderClick(label), new AddFolderClickHandlerFactory()).AddHandler(new MouseButtonEventHandler(new AddFolderClickHandler(uid, wnd).Invoke));
    var watchVideo = wnd.runWatchVideo;
    RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AttachWatchVideoClick(watchVideo), new DetachWatchVideoClick(watchVideo), new WatchVideoClickHandlerFactory()).AddHandler(new MouseButtonEventHandler(new WatchVideoClickHandler().Invoke));

    label = wnd.lblResyncGroupNow;
    RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AttachResyncGroupClick(label), new DetachResyncGroupClick(label), new ResyncGroupClickHandlerFactory()).AddHandler(new MouseButtonEventHandler(new ResyncGroupClickHandler(uid, wnd).Invoke));

    label = wnd.lblDeleteGroup;
    RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AttachDeleteGroupClick(label), new DetachDeleteGroupClick(label), new DeleteGroupClickHandlerFactory()).AddHandler(new MouseButtonEventHandler(new DeleteGroupClickHandler(uid, wnd).Invoke));
    label = wnd.lblNewGroup;
    RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AttachNewGroupLabelClick(label), new DetachNewGroupLabelClick(label), new NewGroupLabelClickHandlerFactory()).AddHandler(new MouseButtonEventHandler(new NewGroupLabelClickHandler(uid, wnd).Invoke));

    // Fills the list and sets the folder panel before ShowDialog blocks, so the window opens
    // already populated.
    rebuildSyncGroupListInManageGroupsWindow(wnd, uid);
    RefreshManageGroupsSelection(uid, wnd, null);
    Microsoft.FSharp.Core.Operators.Ignore(wnd.ShowDialog());

    // Runs only after ShowDialog returns, that is, after the user has closed the window.
    return contWhenClosed.Invoke(null);
  }

  /// <summary>
  /// Every folder-dialog handler receives the same groupStateInGui dictionary, keyed by int. Edits
  /// made through one handler are therefore seen by the Apply/OK logic and by later rebuilds.
  /// </summary>
  public static void onSyncClicked(wnd_file_panel fp, userData uid, fileInDbFormat fi) {
    var wndSync = new wndFolderSynchronization();
    Misc.setOwnerSafe(wndSync, fp);
    // Uses execInThreadForceNewThread, not execInThread. It starts before any handler is attached
    // and before the dialog is shown.
    Misc.execInThreadForceNewThread.Invoke(new FolderSyncDialogOpenWork(fi, wndSync));
    var groupStateInGui = new Dictionary<int, syncGroupData>();
    var searchBox = wndSync.txtSearch;
    RuntimeHelpers.CreateEvent<KeyEventHandler, KeyEventArgs>(new AttachFolderSearchKeyDown(searchBox), new DetachFolderSearchKeyDown(searchBox), new FolderSearchKeyDownHandlerFactory()).AddHandler(new KeyEventHandler(new FolderSearchKeyDownHandler(uid, fi, wndSync, groupStateInGui).Invoke));

    searchBox = wndSync.txtSearch;
    RuntimeHelpers.CreateEvent<TextChangedEventHandler, TextChangedEventArgs>(new AttachFolderSearchTextChanged(searchBox), new DetachFolderSearchTextChanged(searchBox), new FolderSearchTextChangedHandlerFactory()).AddHandler(new TextChangedEventHandler(new FolderSearchTextChangedHandler(uid, fi, wndSync, groupStateInGui).Invoke));
    var watchVideo = wndSync.runWatchVideo;
    RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AttachFolderWatchVideoClick(watchVideo), new DetachFolderWatchVideoClick(watchVideo), new FolderWatchVideoClickHandlerFactory()).AddHandler(new MouseButtonEventHandler(new FolderWatchVideoClickHandler().Invoke));
    var button = wndSync.btnOk;
    RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AttachFolderOkClick(button), new DetachFolderOkClick(button), new FolderOkClickHandlerFactory()).AddHandler(new RoutedEventHandler(new FolderOkClickHandler(uid, fi, wndSync, groupStateInGui).Invoke));
    button = wndSync.btnApply;
    RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AttachFolderApplyClick(button), new DetachFolderApplyClick(button), new FolderApplyClickHandlerFactory()).AddHandler(new RoutedEventHandler(new FolderApplyClickHandler(uid, fi, wndSync, groupStateInGui).Invoke));
    var label = wndSync.lblManageSyncGroups;
    RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AttachManageSyncGroupsLabelClick(label), new DetachManageSyncGroupsLabelClick(label), new ManageSyncGroupsLabelClickHandlerFactory()).AddHandler(new MouseButtonEventHandler(new ManageSyncGroupsLabelClickHandler(uid, fi, wndSync, groupStateInGui).Invoke));
    label = wndSync.lblNewGroup;
    RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AttachFolderNewGroupLabelClick(label), new DetachFolderNewGroupLabelClick(label), new FolderNewGroupLabelClickHandlerFactory()).AddHandler(new MouseButtonEventHandler(new FolderNewGroupLabelClickHandler(uid, fi, wndSync, groupStateInGui).Invoke));
    // Initial fill of the group list, using whatever text the search box holds at this point.
    rebuildGroupListInFolderDialogAndRecapBox(groupStateInGui, fi, wndSync, uid);
    Microsoft.FSharp.Core.Operators.Ignore(wndSync.ShowDialog());
  }
  /// <summary>
  /// The folder list is cleared on both branches, so a stale group's folders never stay visible. A
  /// SelectedIndex of -1 means nothing is selected.
  /// </summary>
  internal static void RefreshManageGroupsSelection(userData uid, wndManageSyncGroups wndg, Microsoft.FSharp.Core.Unit unitVar0) {
    wndg.lbFoldersInGroup.Items.Clear();
    if (wndg.lbGroups.SelectedIndex == -1) {
      wndg.lblHereAreTheFoldersInThisGroup.Text = Resource1.selectSyncGroup;
      wndg.lblGroupOwner.Visibility = System.Windows.Visibility.Collapsed;
      return;
    }
    // A direct cast: any other item type in lbGroups throws InvalidCastException here.
    var gr = (SimpleListItem<getSyncGroupsOfUserResult>)wndg.lbGroups.SelectedItem;
    Misc.execInThread.Invoke(new SelectedGroupLoadWork(uid, wndg, gr));
  }
  /// <summary>
  /// The group list and the resync label are disabled before GroupResyncWork is handed off, and
  /// this method does not re-enable them.
  /// </summary>
  internal static void StartGroupResync(userData uid, wndManageSyncGroups wndg, string groupName) {
    wndg.lbGroups.IsEnabled = false;
    wndg.lblResyncGroupNow.IsEnabled = false;
    Misc.execInThread.Invoke(new GroupResyncWork(uid, wndg, groupName));
  }
  /// <summary>
  /// The entries gathered from groupStateInGui through FolderGroupFilterSeq select the branch. More
  /// than one entry shows an error and queues no work; zero entries queue
  /// RemoveFolderFromAllGroupsWork; exactly one is passed to AddFolderToGroupWork. applyClicked is
  /// passed to either work object unchanged.
  /// </summary>
  internal static void ApplyFolderGroupChange(userData uid, fileInDbFormat fi, wndFolderSynchronization wndSync, Dictionary<int,syncGroupData> groupStateInGui, bool applyClicked) {
    var checkedGroups = SeqModule.ToList<KeyValuePair<int, syncGroupData>>(new FolderGroupFilterSeq(groupStateInGui, default(KeyValuePair<int, syncGroupData>), null, 0, default(KeyValuePair<int, syncGroupData>)));
    if (checkedGroups.Length > 1) {
      MessageBoxUtils.showWithOwner(wndSync, Resource1.aFolderCannotBeInMoreThanOneSyncGroup, Resource1.error);
    } else if (checkedGroups.Length == 0) {
      Misc.myLog.printDisp.Invoke("removing folder from all groups");
      Misc.execInThread.Invoke(new RemoveFolderFromAllGroupsWork(uid, fi, wndSync, groupStateInGui, applyClicked));
    } else {
      Misc.myLog.printDisp.Invoke("adding folder to group");
      // Reached only when the list has exactly one element, so headSafe2 takes that element.
      var x = ListUtils.headSafe2<KeyValuePair<int, syncGroupData>>("jdfkvjfu", checkedGroups);
      Misc.execInThread.Invoke(new AddFolderToGroupWork(uid, fi, wndSync, groupStateInGui, applyClicked, x));
    }
  }
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public partial class checkState : IEquatable<checkState>, IStructuralEquatable, IComparable, IComparable<checkState>, IStructuralComparable {
    /// <summary>
    /// Case tag, fixed at construction: 0 for Checked, 1 for Unchecked. IsChecked, IsUnchecked and
    /// CompareTo all read it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Single shared Checked instance, created in the static constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly checkState _unique_Checked;
    /// <summary>
    /// Returns the shared instance rather than a new object, so repeated reads give the same
    /// reference.
    /// </summary>
    public static checkState Checked {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get {
        return _unique_Checked;
      }
    }
    /// <summary>
    /// True for the instance with tag 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsChecked {
      [DebuggerNonUserCode]
      get {
        return Tag == 0;
      }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly checkState _unique_Unchecked;
    public static checkState Unchecked {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get {
        return _unique_Unchecked;
      }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public bool IsUnchecked {
      [DebuggerNonUserCode]
      get {
        return Tag == 1;
      }
    }
    /// <summary>
    /// Public view of _tag, the value the case tests compare against.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
    public int Tag {
      [DebuggerNonUserCode]
      get {
        return _tag;
      }
    }
    [DebuggerNonUserCode]
    internal checkState(int _tag) {
      this._tag = _tag;
    }
    /// <summary>
    /// Used by the DebuggerDisplay attribute. It formats the value with the F# "%+0.8A" printf
    /// pattern.
    /// </summary>
    [DebuggerNonUserCode, System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<checkState, string>>(new PrintfFormat<FSharpFunc<checkState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Orders by tag difference, so Checked sorts before Unchecked: Checked.CompareTo(Unchecked)
    /// gives 0 - 1 = -1, and the reverse call gives 1. A null argument gives 1.
    /// </summary>
    public int CompareTo(checkState obj) {
      int result;
      if (this != null) {
        if (obj != null) {
          int tag2 = obj._tag;
          int num = _tag;
          if (num == tag2)
            result = 0;
          else
            result = num - tag2;
        }
        else
          result = 1;
      }
      else if (obj != null)
        result = -1;
      else
        result = 0;
      return result;
    }
    /// <summary>
    /// Creates one instance per tag. The Checked and Unchecked properties return these two objects.
    /// </summary>
    static checkState () {
      _unique_Checked = new checkState(0);
      _unique_Unchecked = new checkState(1);
    }
  }
  /// <summary>
  /// The "watch a video" link of the sync windows. The code names no address for a sync video, so
  /// the link opens the program's manual, as the help menu does.
  /// </summary>
  internal class WatchVideoClickHandler {
    /// <summary>
    /// Passes the same sender and event arguments to a new mainRec.ShowManualClickHandler.
    /// </summary>
    internal void Invoke(object sender, MouseButtonEventArgs e) {
      new mainRec.ShowManualClickHandler().Invoke(sender, e);
    }
  }
  /// <summary>
  /// Adds no members, so the folder dialog's video link behaves exactly like the group window's
  /// link.
  /// </summary>
  internal sealed class FolderWatchVideoClickHandler : WatchVideoClickHandler { }
}
