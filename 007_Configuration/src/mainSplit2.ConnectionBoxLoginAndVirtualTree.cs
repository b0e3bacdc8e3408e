using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Microsoft.FSharp.Core;

public static partial class mainSplit2
{
  public static bool gHideFileNamePatternToCreateRule;
  public static int g_time_left_mouse_button;

  // Globals holding WPF objects live in a nested class, so mainSplit2 itself loads without WPF.
  static class Ui
  {
    internal static FSharpOption<UIElement> lastUIElementDoubleClicked;
    internal static FSharpOption<Popup> popupCombinableChildren;
    internal static readonly TimerOpenTvi timerOpenTvi = new TimerOpenTvi();
    internal static readonly Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>> drawFilePanel = new Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>>();
    internal static readonly Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>> drawSidePanel = new Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>>();
  }

  public static FSharpOption<UIElement> gLastUIElementDoubleClicked { get { return Ui.lastUIElementDoubleClicked; } set { Ui.lastUIElementDoubleClicked = value; } }
  public static FSharpOption<Popup> gPopupCombinableChildren { get { return Ui.popupCombinableChildren; } set { Ui.popupCombinableChildren = value; } }

  /// <summary>The tree item a drag is hovering over, and the timer that expands it after a pause.</summary>
  public sealed class TimerOpenTvi
  {
    public FSharpOption<TreeViewItem> tvi;
    public readonly System.Timers.Timer timer = new System.Timers.Timer { AutoReset = false };

    internal TimerOpenTvi()
    {
      timer.Elapsed += (s, e) =>
      {
        FSharpOption<TreeViewItem> pending = tvi;
        tvi = null;
        if (pending != null)
          Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ => { pending.Value.IsExpanded = true; return null; }));
      };
    }
  }

  public static TimerOpenTvi timerOpenTvi { get { return Ui.timerOpenTvi; } }

  // The job now entitled to draw each window's file list and side tree; a newer job cancels it.
  public static Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>> gThreadEntitledToDrawFilePanel { get { return Ui.drawFilePanel; } }
  public static Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>> gThreadEntitledToDrawSidePanel { get { return Ui.drawSidePanel; } }

  /// <summary>True for an internet address: an absolute http, https or ftp URI, or a "www." host.</summary>
  public static bool testo_è_un_indirizzo_internet(string text)
  {
    if (text == null)
      return false;
    string t = text.Trim();
    if (t.StartsWith("www.", StringComparison.OrdinalIgnoreCase) && t.Length > 4 && t.IndexOf(' ') < 0)
      return true;
    Uri u;
    return Uri.TryCreate(t, UriKind.Absolute, out u) && (u.Scheme == Uri.UriSchemeHttp || u.Scheme == Uri.UriSchemeHttps || u.Scheme == Uri.UriSchemeFtp);
  }

  /// <summary>True when the clipboard holds text that is an internet address.</summary>
  public static bool la_clipboard_contiene_un_indirizzo_internet()
  {
    return Tabbles_decl.RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, FSharpFunc<Unit, bool>.FromConverter(_ => Clipboard.ContainsText() && testo_è_un_indirizzo_internet(Clipboard.GetText())));
  }

  /// <summary>
  /// Index in the sorted list before which x goes: the first element that x compares below, or
  /// the list's end. acc is the index of the list's head.
  /// </summary>
  public static int calcPositionToInsert<a, b>(a x, FSharpFunc<a, FSharpFunc<b, int>> compare, Microsoft.FSharp.Collections.FSharpList<b> list, int acc)
  {
    while (!list.IsEmpty && FSharpFunc<a, b>.InvokeFast(compare, x, list.Head) >= 0)
    {
      list = list.Tail;
      acc++;
    }
    return acc;
  }

  /// <summary>A panel with no open tabble shows the workspace.</summary>
  public static Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData> seNecessarioAggiungiAskUsedODesktop(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData> ats, Tabbles_decl.userData uid)
  {
    if (!ats.IsEmpty)
      return ats;
    var dat = new Tabbles_decl.initTabbleElementData(Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, uid.udWorkspaceTabble), FSharpOption<string>.Some("--ws"), false, true, uid.udColorGeneric, false, FSharpOption<string>.Some(uid.udUserName), false);
    var at = new Tabbles_decl.active_tabble(uid.udWorkspaceTabble, Tabbles_decl.HtwaHandle.NewHtwa_from_ground_floor(Tabbles_decl.htwagf.Htwagf_none));
    return Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData>.Cons(new Tabbles_decl.activeTabbleAndData(at, dat), Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData>.Empty);
  }

  /// <summary>Puts the items' files on the clipboard for a later paste; cut moves them.</summary>
  public static void uiCopyCtsToClipboard(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat> cts, bool cut)
  {
    Clipboard.Clear();
    Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ => { Misc.cutCopy_of_blackListedFiles(cts, cut); return null; }));
  }

  /// <summary>
  /// Adds the tabbles to those open in the panel's address bar and opens the combination through
  /// createComboSearch; tabbles already open are not added twice.
  /// </summary>
  public static void aggiungi_tabbles_all_atb_fp_aka(Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry> akas, BelmeVan.wnd_file_panel fp, OptimizedClosures.FSharpFunc<bool, Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry>, bool, BelmeVan.wnd_file_panel, Tabbles_decl.userData, Unit> createComboSearch, Tabbles_decl.userData uid)
  {
    var all = new List<Misc.AkEntry>();
    foreach (Tabbles_decl.activeTabbleAndData at in fp.ats)
      all.Add(new Misc.AkEntry(at.atdAt.at_ak, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_atb, Misc.TabbleMenuPlacement.AkpOther, at.atdData));
    foreach (Misc.AkEntry aka in akas)
      if (!all.Exists(a => a.tabble.Equals(aka.tabble, LanguagePrimitives.GenericEqualityComparer)))
        all.Add(aka);
    createComboSearch.Invoke(true, Microsoft.FSharp.Collections.ListModule.OfSeq(all), true, fp, uid);
  }

  // How typed text is matched against tabble names in the quick dialog, for opening, tagging and
  // untagging.
  public static Misc.matching_criterion gMcQuickOpen, gMcQuickTag, gMcQuickUntag;

  static FSharpOption<Tuple<Task, CancellationTokenSource>> gThreadRebuildingQuickDialog;

  /// <summary>A new rebuild of the quick dialog's list cancels the one still running.</summary>
  [Serializable]
  internal class CancelPreviousQuickDialogRebuildAction : OptimizedClosures.FSharpFunc<Task, CancellationTokenSource, Unit>
  {
    public override Unit Invoke(Task th, CancellationTokenSource canc)
    {
      FSharpOption<Tuple<Task, CancellationTokenSource>> prev = gThreadRebuildingQuickDialog;
      if (prev != null)
        prev.Value.Item2.Cancel();
      gThreadRebuildingQuickDialog = FSharpOption<Tuple<Task, CancellationTokenSource>>.Some(Tuple.Create(th, canc));
      return null;
    }
  }

  /// <summary>The rebuild itself, on the worker thread, for what the user is typing now.</summary>
  [Serializable]
  internal class QuickDialogListRebuildAction : FSharpFunc<CancellationToken, Unit>
  {
    public FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg;
    public FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>> riempi;
    public BelmeVan.uc_quick_tabble_selector ts;
    public Window dialog_win;
    public Tabbles_decl.arrange_mode_quick_dialog arm;

    internal QuickDialogListRebuildAction(FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>> quickFillTreeBg, FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>> riempi, BelmeVan.uc_quick_tabble_selector ts, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm)
    {
      this.quickFillTreeBg = quickFillTreeBg; this.riempi = riempi; this.ts = ts; this.dialog_win = dialog_win; this.arm = arm;
    }

    public override Unit Invoke(CancellationToken canc)
    {
      Misc.che_cosa_sto_digitando_da_tastiera ccs = Misc.quickDialogState.gCcs == null ? Misc.che_cosa_sto_digitando_da_tastiera.Ccsddt_quick_open : Misc.quickDialogState.gCcs.Value;
      DispatchQuickDialogRebuild(quickFillTreeBg, riempi, ts, dialog_win, arm, canc, Misc.getUid(), ccs, null);
      return null;
    }
  }

  /// <summary>The text typed in the quick dialog.</summary>
  [Serializable]
  internal class QuickDialogTypedTextReader : FSharpFunc<Unit, string>
  {
    public BelmeVan.uc_quick_tabble_selector ts;
    internal QuickDialogTypedTextReader(BelmeVan.uc_quick_tabble_selector ts) { this.ts = ts; }
    public override string Invoke(Unit unitVar0) { return ts.txt_tabble.Text.Trim(); }
  }

  /// <summary>The flat view shows the list of tabbles in place of the tree.</summary>
  [Serializable]
  internal class ShowFlatListAction : FSharpFunc<Unit, Unit>
  {
    public BelmeVan.uc_quick_tabble_selector ts;
    internal ShowFlatListAction(BelmeVan.uc_quick_tabble_selector ts) { this.ts = ts; }
    public override Unit Invoke(Unit unitVar0)
    {
      ts.tv_cats.Visibility = Visibility.Collapsed;
      ts.lv_recent_tabbles.Visibility = Visibility.Visible;
      return null;
    }
  }

  /// <summary>Keeps the tabbles whose name contains the typed text, ignoring case.</summary>
  [Serializable]
  internal class TabbleNameContainsTextPredicate : FSharpFunc<Tabbles_decl.logicalTabbleWithInitData, bool>
  {
    public string pat;
    public Misc.matching_criterion mc;
    internal TabbleNameContainsTextPredicate(string pat, Misc.matching_criterion mc) { this.pat = pat; this.mc = mc; }
    public override bool Invoke(Tabbles_decl.logicalTabbleWithInitData lti)
    {
      return Misc.stringOfTabbleWithInitData2(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, lti).IndexOf(pat, StringComparison.CurrentCultureIgnoreCase) >= 0;
    }
  }

  /// <summary>The tree view shows the tree in place of the flat list, and gives the style of its items.</summary>
  [Serializable]
  internal class ShowTreeAndGetItemStyleFunction : FSharpFunc<Unit, Style>
  {
    public BelmeVan.uc_quick_tabble_selector ts;
    internal ShowTreeAndGetItemStyleFunction(BelmeVan.uc_quick_tabble_selector ts) { this.ts = ts; }
    public override Style Invoke(Unit unitVar0)
    {
      ts.lv_recent_tabbles.Visibility = Visibility.Collapsed;
      ts.tv_cats.Visibility = Visibility.Visible;
      return (Style)ts.FindResource("TreeViewItemStyleTreeFpanel");
    }
  }

  internal sealed partial class UIElementTabbleSequence
  {
    public override IEnumerator<BelmeVan.ISelectableTabble> GetFreshEnumerator()
    {
      return new UIElementTabbleSequence(FilePanel, null, null, null, null, 0, null);
    }
  }

  internal partial class LanRoutedHandlerFactory
  {
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      return new RoutedEventHandler(new LanRoutedEventForwarder(callback).Invoke);
    }
  }

  public partial class createConnectionStringResult
  {
    internal readonly int _tag;
    internal createConnectionStringResult(int _tag) { this._tag = _tag; }
    internal static readonly createConnectionStringResult _unique_CsrErrorNoServerSpecified = new createConnectionStringResult(1);
    internal static readonly createConnectionStringResult _unique_CsrErrorNoUserNameSpecified = new createConnectionStringResult(2);
    internal static readonly createConnectionStringResult _unique_CsrErrorNoPwdSpecified = new createConnectionStringResult(3);
  }

  /// <summary>Whether the connection string names the program's database ("tabbles") as its catalog.</summary>
  [Serializable]
  public sealed class setTabblesAsDefaultDatabase : Misc.TagUnion
  {
    setTabblesAsDefaultDatabase(int t) : base(t) { }
    public static readonly setTabblesAsDefaultDatabase SetTabblesAsDefaultDatabase = new setTabblesAsDefaultDatabase(0), DontSetTabblesAsDefaultDatabase = new setTabblesAsDefaultDatabase(1);
  }

  /// <summary>
  /// The connection string given in a connection box: SQL Server login (server, optional port,
  /// user, password), Windows login (server), or a connection string typed as is.
  /// </summary>
  public static createConnectionStringResult createConnectionStringOfConnectionBox(setTabblesAsDefaultDatabase db, BelmeVan.ucDbConnection box)
  {
    var b = new System.Data.SqlClient.SqlConnectionStringBuilder();
    switch (box.cmbAuth.SelectedIndex)
    {
      case 2:
        string given = box.txtConnectionString.Text.Trim();
        if (given == "")
          return createConnectionStringResult.CsrErrorNoServerSpecified;
        b.ConnectionString = given;
        break;
      case 1:
        if (box.txtWindowsAuthServer.Text.Trim() == "")
          return createConnectionStringResult.CsrErrorNoServerSpecified;
        b.DataSource = box.txtWindowsAuthServer.Text.Trim();
        b.IntegratedSecurity = true;
        break;
      default:
        string server = box.txtSqlServer.Text.Trim();
        if (server == "")
          return createConnectionStringResult.CsrErrorNoServerSpecified;
        if (box.txtSqlUserName.Text.Trim() == "")
          return createConnectionStringResult.CsrErrorNoUserNameSpecified;
        if (box.txtSqlPwd.Password == "")
          return createConnectionStringResult.CsrErrorNoPwdSpecified;
        string port = box.txtDbPort.Text.Trim();
        b.DataSource = port == "" ? server : server + "," + port;
        b.UserID = box.txtSqlUserName.Text.Trim();
        b.Password = box.txtSqlPwd.Password;
        break;
    }
    if (db.Equals(setTabblesAsDefaultDatabase.SetTabblesAsDefaultDatabase))
      b.InitialCatalog = "tabbles";
    return createConnectionStringResult.NewCsrOk(b.ConnectionString);
  }

  /// <summary>Checks the typed name and password, then logs in against the database in the background.</summary>
  internal static void validateAndLoginInBackground(FSharpRef<FSharpOption<Tuple<int, string, string>>> lUid, BelmeVan.wndLogin wndLog, string userName, string password, string conn, Button btnLogin)
  {
    Misc.execInThread.Invoke(new LoginValidator(lUid, wndLog, userName, password, conn, btnLogin));
  }

  /// <summary>
  /// Shows the login window, filled with the name and password given and the saved connection,
  /// and returns the user id, name and password of the user who logged in, or None when the
  /// window was closed.
  /// </summary>
  public static FSharpOption<Tuple<int, string, string>> showWndLoginAndReturnUid(Misc.usernamePass mNamePass)
  {
    var lUid = new FSharpRef<FSharpOption<Tuple<int, string, string>>>(null);
    return Tabbles_decl.RunOnDispatcher<object, FSharpOption<Tuple<int, string, string>>>(null, DispatcherPriority.Normal, FSharpFunc<Unit, FSharpOption<Tuple<int, string, string>>>.FromConverter(_ =>
    {
      var w = new BelmeVan.wndLogin();
      if (mNamePass != null)
      {
        w.txtLoginUserNameLan.Text = mNamePass.username;
        w.txtLoginPasswordLan.Password = mNamePass.pass;
      }
      // The connection saved by the last login is offered again.
      FSharpOption<string> saved = configFile.gConnectionString;
      if (saved != null)
      {
        w.loginDbConnectionLan.ciConnectionStringAuth.IsSelected = true;
        w.loginDbConnectionLan.txtConnectionString.Text = saved.Value;
      }
      Button btn = w.btnLoginLan;
      Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new LanButtonClickSubscriber(btn), new LanButtonClickUnsubscriber(btn), new LanRoutedHandlerFactory())
        .AddHandler((s, e) => { btn.IsEnabled = false; new LanLoginAction(lUid, w).Invoke(null); });
      w.ShowDialog();
      return lUid.contents;
    }));
  }

  /// <summary>The item with its last modification time (files and folders on an attached disk) and its name, for sorting.</summary>
  public static Tuple<Tabbles_decl.ctInDbFormat, FSharpOption<DateTime>, string> annotateCtWithModificationDateAndName(DateTime now, DispatcherPriority dp, Tabbles_decl.ctInDbFormat ct)
  {
    FSharpOption<DateTime> date = null;
    FSharpOption<string> path = LocalPathOfCt(ct);
    if (path != null)
      date = FSharpOption<DateTime>.Some(System.IO.Directory.Exists(path.Value) ? System.IO.Directory.GetLastWriteTime(path.Value) : System.IO.File.GetLastWriteTime(path.Value));
    return Tuple.Create(ct, date, Misc.annotateCtWithName(ct).Item2);
  }

  /// <summary>The item with its size in bytes (0 for folders, addresses and missing files) and its name, for sorting.</summary>
  public static Tuple<Tabbles_decl.ctInDbFormat, long, string> annotateCtWithSizeAndName(DateTime now, DispatcherPriority dp, Tabbles_decl.ctInDbFormat ct)
  {
    FSharpOption<string> path = LocalPathOfCt(ct);
    long size = path != null && System.IO.File.Exists(path.Value) ? new System.IO.FileInfo(path.Value).Length : 0L;
    return Tuple.Create(ct, size, Misc.annotateCtWithName(ct).Item2);
  }

  static FSharpOption<string> LocalPathOfCt(Tabbles_decl.ctInDbFormat ct)
  {
    var f = ct as Tabbles_decl.ctInDbFormat.CtFile;
    return f == null ? null : Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(f.Item.fiDiskId, f.Item.fiPathInDbFormat);
  }

  internal partial class MouseLeftButtonDetacher
  {
    public UIElement eventTarget;
    internal MouseLeftButtonDetacher(UIElement eventTarget) { this.eventTarget = eventTarget; }
  }

  /// <summary>What is set up once the panel is on screen: the side tree's mouse and drag handlers and the window border.</summary>
  public static void filePanelInitAfterShow(BelmeVan.wnd_file_panel fp)
  {
    Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainRec.FilePanelInitializer(fp));
  }

  /// <summary>A node of a tree seen the same way whether it is the tree itself or one of its items.</summary>
  public abstract class virtualTreeNode
  {
    public sealed class VtnTree : virtualTreeNode { public readonly TreeView item; internal VtnTree(TreeView item) { this.item = item; } }
    public sealed class VtnItem : virtualTreeNode { public readonly TreeViewItem item; internal VtnItem(TreeViewItem item) { this.item = item; } }
  }

  /// <summary>The tree node o is, or None when o is neither a tree nor a tree item.</summary>
  public static FSharpOption<virtualTreeNode> createVirtualTreeNode(DependencyObject o)
  {
    if (o is TreeViewItem)
      return FSharpOption<virtualTreeNode>.Some(new virtualTreeNode.VtnItem((TreeViewItem)o));
    if (o is TreeView)
      return FSharpOption<virtualTreeNode>.Some(new virtualTreeNode.VtnTree((TreeView)o));
    return null;
  }

  public static DependencyObject vtnGetParent(virtualTreeNode n)
  {
    var i = n as virtualTreeNode.VtnItem;
    return i != null ? i.item.Parent : ((virtualTreeNode.VtnTree)n).item.Parent;
  }

  public static ItemCollection vtnGetItems(virtualTreeNode n)
  {
    var i = n as virtualTreeNode.VtnItem;
    return i != null ? i.item.Items : ((virtualTreeNode.VtnTree)n).item.Items;
  }

  /// <summary>The tree item of the node; the tree itself has none.</summary>
  public static TreeViewItem vtnExtractTvi(virtualTreeNode n)
  {
    var i = n as virtualTreeNode.VtnItem;
    return i != null ? i.item : Tabbles_decl.fail2<TreeViewItem>("vtnExtractTvi of the tree");
  }
}
