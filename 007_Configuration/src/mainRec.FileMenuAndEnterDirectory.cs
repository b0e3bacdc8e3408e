using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using static Tabbles_decl;
using QuickFillFn = Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Core.FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, Microsoft.FSharp.Core.FSharpFunc<Misc.suggestedTabblesComputationResult, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Threading.DispatcherPriority, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.TreeView, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.WrapPanel, Microsoft.FSharp.Core.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Misc.matching_criterion, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Style, Microsoft.FSharp.Core.FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>>;
using RecentListFn = Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Threading.DispatcherPriority, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.ListView, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.WrapPanel, Microsoft.FSharp.Core.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.compact_sort, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData>, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Misc.matching_criterion, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>;
using ComputeQuickFn = Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, Microsoft.FSharp.Core.FSharpFunc<Misc.quickDialogType, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>>>>;
using ChooseTabblesFn = Microsoft.FSharp.Core.FSharpFunc<BelmeVan.wndUsers, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Microsoft.FSharp.Core.FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.Unit>>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Core.FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, Microsoft.FSharp.Core.FSharpFunc<Misc.suggestedTabblesComputationResult, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Threading.DispatcherPriority, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.TreeView, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.WrapPanel, Microsoft.FSharp.Core.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Misc.matching_criterion, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Style, Microsoft.FSharp.Core.FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Threading.DispatcherPriority, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.ListView, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Controls.WrapPanel, Microsoft.FSharp.Core.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.compact_sort, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData>, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Misc.matching_criterion, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>>>>>>>>>, Microsoft.FSharp.Core.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, Microsoft.FSharp.Core.FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Microsoft.FSharp.Core.Unit>>>>>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<System.Windows.Input.KeyEventArgs, Microsoft.FSharp.Core.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>>>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.Button>, Microsoft.FSharp.Core.FSharpFunc<Misc.tabble_menu_kind, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpOption<string>, Microsoft.FSharp.Core.FSharpFunc<BelmeVan.uc_quick_tabble_selector, Microsoft.FSharp.Core.FSharpFunc<System.Windows.Window, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.Unit>>>>>>, Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.userData, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>>>>>>>;

public static partial class mainRec
{
  /// <summary>
  /// First stage of the general-purpose tag chooser: takes the two fillers, the purpose, the
  /// quick-tabble computation and the shared dialog size, and returns the stage that takes the
  /// owner window and the dialog handlers.
  /// </summary>
  [Serializable]
  internal class QuickDialogContext : OptimizedClosures.FSharpFunc<QuickFillFn, RecentListFn, Misc.uiChooseTabblesGeneralPurposeWindowType, ComputeQuickFn, FSharpRef<Size>, ChooseTabblesFn>
  {
    public override ChooseTabblesFn Invoke(QuickFillFn quickFillTreeBg, RecentListFn riempi_lista_tabble_recenti_per_dialog_bg, Misc.uiChooseTabblesGeneralPurposeWindowType purpose, ComputeQuickFn computeTabblesForQuickInBg, FSharpRef<Size> size_quick_open)
    {
      return new QuickDialogBinder(this, quickFillTreeBg, riempi_lista_tabble_recenti_per_dialog_bg, purpose, computeTabblesForQuickInBg, size_quick_open);
    }
  }

  internal partial class CritSecTaskAction
  {
    /// <summary>Queues the import task; the caller holds the critical section.</summary>
    public override Unit Invoke(Unit unitVar0)
    {
      return MiscAfterDb2.EnqueueTask(newTask);
    }
  }

  internal partial class TagFileAction
  {
    /// <summary>Queues a task that applies every rule to the chosen folder.</summary>
    public override Unit Invoke(Unit unitVar0)
    {
      return MiscAfterDb2.EnqueueTask(task.NewTaApplyAllRulesToThisFolder(new taskRules(fileInfo.fiPathInDbFormat, fileInfo.fiDiskId, DateTime.Now, Misc.getFullPathOrPartialPathIfUnmounted(fileInfo.fiDiskId, fileInfo.fiPathInDbFormat), true, true)));
    }
  }

  internal partial class MouseButtonDelegateFactory
  {
    public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
    {
      return new MouseButtonEventHandler(new MouseButtonEventAdapter(callback).Invoke);
    }
  }

  internal sealed partial class AkaSequence
  {
    public BelmeVan.AkDataObject SourceData;
    public akAndParent CurrentPair;
    public System.Collections.Generic.IEnumerator<akAndParent> @enum;
    public int StateIndex;
    public Misc.AkEntry current;
  }

  /// <summary>
  /// Refills the File menu each time it opens: new tabble, new window, new folder, the database
  /// submenu (export, import of an old database, moving a file's path), logging in as another
  /// user, and exit.
  /// </summary>
  public static void openFileMenu(MenuItem me, wnd_file_panel fp, userData uid)
  {
    me.Items.Clear();
    AddFileMenuItem(me, Resource1.create, new NewTabbleMenuHandler(fp, uid).Invoke);
    AddFileMenuItem(me, Resource1.newWindow, new OpenNewWindowHandler().Invoke);
    AddFileMenuItem(me, Resource1.newFolder, new NewFolderHandler(fp, uid).Invoke);
    me.Items.Add(new Separator());
    MenuItem db = new MenuItem { Header = Resource1.database };
    // The submenu's own SubmenuOpened would bubble to the File menu and refill it; it stops here.
    db.SubmenuOpened += new RoutedEventHandler(new MarkEventHandled().Invoke);
    me.Items.Add(db);
    AddFileMenuItem(db, Resource1.exportDatabase, new ExportDbClickHandler(fp).Invoke);
    AddFileMenuItem(db, Resource1.importOldDatabase, new ImportOldDbClickHandler().Invoke);
    AddFileMenuItem(db, Resource1.moveFilePathInDatabase, new MoveFileOpenHandler().Invoke);
    me.Items.Add(new Separator());
    AddFileMenuItem(me, Resource1.logInAsDifferentUser, new RestartForUserSwitchHandler().Invoke);
    AddFileMenuItem(me, Resource1.exit_tabbles, new ShutdownHandler().Invoke);
  }

  static void AddFileMenuItem(MenuItem parent, string header, RoutedEventHandler onClick)
  {
    MenuItem mi = new MenuItem { Header = header };
    mi.Click += onClick;
    parent.Items.Add(mi);
  }

  /// <summary>
  /// SubmenuOpened handler of the menu bar, run after the opened menu's own handler refilled it:
  /// adds the plug-ins' items whose Parent names that menu's header, and to the File menu those
  /// whose Parent names no top-level menu. A click runs the item's action.
  /// </summary>
  internal static void addPluginMenuItems(wnd_file_panel fp, RoutedEventArgs e)
  {
    var bar = (ItemsControl)fp.miFile.Parent;
    var top = e.OriginalSource as MenuItem;
    if (top == null || top.Parent != bar) return;
    foreach (var old in top.Items.OfType<MenuItem>().Where(m => m.Tag is TabblesApi.MenuItem).ToList())
      top.Items.Remove(old);
    Tabbles_logic.callPlugins<TabblesApi.IMainMenuExtender>("menuItems", ext =>
    {
      foreach (var pmi in ext.menuItems())
      {
        if ((bar.Items.OfType<MenuItem>().FirstOrDefault(m => m.Header as string == pmi.Parent) ?? fp.miFile) != top) continue;
        var mi = new MenuItem { Header = pmi.Name, ToolTip = pmi.Tooltip, Tag = pmi };
        mi.Click += (s, a) => TabblesApi.API.ExecuteActionInGuiThread(() => Tabbles_logic.callPlugin(pmi.Name, pmi.onItemClicked));
        top.Items.Add(mi);
      }
    });
  }

  // Click subscriptions of the view menu's refresh, collapse and sort items.
  internal class RefreshHandlerFactory : FileMenuHandlerFactory { }
  internal class CollapseAddedHandler : AddClickHandler3 { internal CollapseAddedHandler(MenuItem m) : base(m) { } }
  internal class CollapseRemovedHandler : RefreshRemovedHandler { internal CollapseRemovedHandler(MenuItem m) : base(m) { } }
  internal class CollapseHandlerFactory : FileMenuHandlerFactory { }
  internal class SortAlphaAddedHandler : AddClickHandler3 { internal SortAlphaAddedHandler(MenuItem m) : base(m) { } }
  internal class SortAlphaRemovedHandler : RefreshRemovedHandler { internal SortAlphaRemovedHandler(MenuItem m) : base(m) { } }
  internal class SortAlphaHandlerFactory : FileMenuHandlerFactory { }
  internal class SortSizeAddedHandler : AddClickHandler3 { internal SortSizeAddedHandler(MenuItem m) : base(m) { } }
  internal class SortSizeRemovedHandler : RefreshRemovedHandler { internal SortSizeRemovedHandler(MenuItem m) : base(m) { } }
  internal class SortSizeHandlerFactory : FileMenuHandlerFactory { }
  internal class SortLengthAddedHandler : AddClickHandler3 { internal SortLengthAddedHandler(MenuItem m) : base(m) { } }
  internal class SortLengthRemovedHandler : RefreshRemovedHandler { internal SortLengthRemovedHandler(MenuItem m) : base(m) { } }
  internal class SortLengthHandlerFactory : FileMenuHandlerFactory { }

  /// <summary>F5 from the view menu: the files and the side tree are read again.</summary>
  internal sealed class RefreshInvoker
  {
    public wnd_file_panel fp;
    public RefreshInvoker(wnd_file_panel fp) { this.fp = fp; }
    internal void Invoke(object sender, RoutedEventArgs e)
    {
      rebuildFilePanel(Misc.forceRebuildTree.NewForceRebuildTreeYes(Misc.ampiezzaOProfondità.AopAmpiezza), Misc.file_panel_rebuild_option.Fpr_recalc_files_yes, true, fp, null);
    }
  }

  /// <summary>Alt+Y from the view menu: collapses the side tree.</summary>
  internal sealed class CollapseInvoker
  {
    public wnd_file_panel fp;
    public userData uid;
    public CollapseInvoker(wnd_file_panel fp, userData uid) { this.fp = fp; this.uid = uid; }
    internal void Invoke(object sender, RoutedEventArgs e) { MiscAfterDb2.fpTreeCollapse(fp, uid); }
  }

  /// <summary>Sets the file sort mode and lists the panel's files again in that order.</summary>
  internal class SortModeInvoker
  {
    public wnd_file_panel fp;
    readonly MiscAfterDb2.file_sort_mode mode;
    internal SortModeInvoker(wnd_file_panel fp, MiscAfterDb2.file_sort_mode mode) { this.fp = fp; this.mode = mode; }
    internal void Invoke(object sender, RoutedEventArgs e)
    {
      MiscAfterDb2.g_file_sort_mode = mode;
      rebuildFilePanel(Misc.forceRebuildTree.ForceRebuildTreeNo, Misc.file_panel_rebuild_option.Fpr_recalc_files_yes, true, fp, null);
    }
  }
  internal sealed class SortAlphaInvoker : SortModeInvoker { public SortAlphaInvoker(wnd_file_panel fp) : base(fp, MiscAfterDb2.file_sort_mode.Fsm_name) { } }
  internal sealed class SortSizeInvoker : SortModeInvoker { public SortSizeInvoker(wnd_file_panel fp) : base(fp, MiscAfterDb2.file_sort_mode.Fsm_modification_date) { } }
  internal sealed class SortLengthInvoker : SortModeInvoker { public SortLengthInvoker(wnd_file_panel fp) : base(fp, MiscAfterDb2.file_sort_mode.Fsm_size) { } }

  /// <summary>
  /// Refills the side tree of a panel with its root tabbles (workspace, favorites, computer);
  /// their children are read when an item is expanded.
  /// </summary>
  public static void fpFillTreeInBg(CancellationToken canc, Misc.ampiezzaOProfondità aop, DispatcherPriority dp, wnd_file_panel fp, Style tviStyle, userData uid)
  {
    gui2<Unit>(dp).Invoke(new TreeClearer(fp));
    canc.ThrowIfCancellationRequested();
    FSharpList<phTabble> roots = ListModule.OfArray(new[] { uid.udWorkspaceTabble, uid.udFavoritesTabble, uid.udComputerTabble });
    var dataOfAk = new System.Collections.Generic.Dictionary<phTabble, initTabbleElementData>(HashIdentity.Structural<phTabble>());
    foreach (logicalTabbleWithInitData lti in dbFunctionsWithTransactions.uiInitOrUpdateTabbleElementGetData(critSec(new ShowSubordinateTagsGetter()), "fpFillTreeInBg", roots))
      dataOfAk[lti.ltiLt] = lti.ltiDat;
    addOneAkToTreeSidebar(FSharpOption<CancellationToken>.Some(canc), dataOfAk, dp, fp, tviStyle, aop,
      ListModule.Map(FSharpFunc<phTabble, Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving>>.FromConverter(ak => new Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving>(FSharpList<phTabble>.Cons(ak, FSharpList<phTabble>.Empty), null, labParentsForMoving.LpNotAvailable)), roots), uid);
  }

  /// <summary>Tags the items in the background; folders are tagged with their contents.</summary>
  public static void tagCtsMaybeRecursiveAndCreateRulesAndPopup(userData uid, FSharpList<ctInDbFormat> cts, FSharpList<phTag> tags)
  {
    Misc.execInThread.Invoke(new TagCtsAction(uid, cts, tags));
  }

  /// <summary>
  /// Opens the quick tag window for the items, to tag them (untag false) or untag them; the
  /// window's own handlers do the work when the user confirms.
  /// </summary>
  public static void uiQuickTagOrUntagCts(FSharpList<ctInDbFormat> cts, Misc.whoCalledQuickCategorize whoCalled, bool untag, userData uid)
  {
    Misc.quickDialogState.gCts = cts;
    Misc.quickDialogState.gUncategorizing = untag;
    Misc.quickDialogState.gWhoCalled = FSharpOption<Misc.whoCalledQuickCategorize>.Some(whoCalled);
    Misc.quickDialogState.gCdf = Misc.cosa_devo_fare_dopo_aver_mostrato_quick.Cdf_nothing;
    wnd_add_or_combine_tabbles wnd = Misc.gWndQuickTag;
    RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
    {
      wnd.wpAlreadyInTabbles.Children.Clear();
      wnd.ts.txt_tabble.Text = "";
      initComboArrangeQuick(wnd.ts, Misc.che_cosa_sto_digitando_da_tastiera.Ccsddt_tabbles_to_add_to_files, wnd);
      wnd.Show();
      wnd.Activate();
      setFocus(wnd.ts.txt_tabble);
      return null;
    }));
    Misc.execInThread.Invoke(new LoadIconAction(cts, wnd));
    Misc.execInThread.Invoke(new QuickTagOrUntagWorker(cts, uid, wnd));
    // The list is built once the tabbles it offers are computed.
    mainSplit2.computeTabblesForQuickInBg<Misc.quickDialogType>(Misc.gArrangeModeQuickTag, Misc.quickDialogType.QuickTag, uid, new QuickDialogRebuildAction(wnd));
  }

  /// <summary>Shows a folder in the panel; mousePosFp is where the user clicked, if known.</summary>
  public static void enterDirectory(string dirFullPath, wnd_file_panel fp, FSharpOption<Point> mousePosFp, userData uid)
  {
    RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new OpenDirectoryAction(dirFullPath, fp, mousePosFp, uid));
  }

  /// <summary>Records the visit of a folder in the history and its usage count.</summary>
  [Serializable]
  internal class VisitedFolderAdder : FSharpFunc<Unit, Unit>
  {
    public string dirFullPath;
    public userData uid;
    public initTabbleElementData initData;

    internal VisitedFolderAdder(string dirFullPath, userData uid, initTabbleElementData initData)
    {
      this.dirFullPath = dirFullPath;
      this.uid = uid;
      this.initData = initData;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      FSharpOption<Misc.diskIdAndPathInDbFormat> dp = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(dirFullPath);
      if (dp == null)
        return null;
      phTabble folder = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(dp.Value.diskId, dp.Value.pathInDbFormat, uid.udUid, dirFullPath)));
      return new UpdateFormulaUsage(uid, formulaWithData.NewFkdTabble(new logicalTabbleWithInitData(folder, initData))).Invoke(null);
    }
  }

  /// <summary>
  /// Maps the i-th path leading to the opened folder to its folder tabble for the address bar; a
  /// path on no known disk gives None. The ancestors come from the bar, the folder itself from
  /// the panel.
  /// </summary>
  [Serializable]
  internal class PathTabbleMapper : OptimizedClosures.FSharpFunc<int, string, FSharpOption<activeTabbleAndData>>
  {
    public FSharpOption<Point> mousePosFp;
    public userData uid;
    public FSharpList<string> pathsToDir;
    public initTabbleElementData initData;

    internal PathTabbleMapper(FSharpOption<Point> mousePosFp, userData uid, FSharpList<string> pathsToDir, initTabbleElementData initData)
    {
      this.mousePosFp = mousePosFp;
      this.uid = uid;
      this.pathsToDir = pathsToDir;
      this.initData = initData;
    }

    public override FSharpOption<activeTabbleAndData> Invoke(int i, string fullPath)
    {
      FSharpOption<Misc.diskIdAndPathInDbFormat> dp = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(fullPath);
      if (dp == null)
        return null;
      phTabble folder = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(dp.Value.diskId, dp.Value.pathInDbFormat, uid.udUid, fullPath)));
      HtwaHandle htwa = i == pathsToDir.Length - 1 ? HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none) : HtwaHandle.Htwa_from_atb;
      return FSharpOption<activeTabbleAndData>.Some(new activeTabbleAndData(new active_tabble(folder, htwa), initData));
    }
  }

  /// <summary>
  /// Brings the address bar in line with the panel's open tabbles and lists their files again.
  /// Blocks of tabbles no longer open fly off to the panel body; newly opened ones fly in from
  /// where they were picked.
  /// </summary>
  public static void animateAddressBarAndRebuildFileWindow(Misc.forceRebuildTree frt, wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight, userData uid)
  {
    RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
    {
      Duration durata_animaz = new Duration(TimeSpan.FromSeconds(0.45));
      FSharpList<atb_block> blocks = SeqModule.ToList(PanelBlockSequence(fp));
      ListModule.Iterate(new MoveTabbleToAnimationCanvas(fp, uid), ListModule.Filter(new NotInPanelPredicate(fp), blocks));
      // The blocks that stay are rebuilt in the order of fp.ats; their tabbles get no animation.
      var kept = new System.Collections.Generic.List<phTabble>();
      foreach (atb_block ab in blocks)
        if (isBlockTabbleOpenInPanel(fp, ab))
        {
          kept.Add(Misc.tcOfAtbBlock(ab).ak);
          fp.sp_atb.Children.Remove(ab);
        }
      ListModule.IterateIndexed(new CreateAnimatedTabbleBlock(fp, uid, ListModule.OfSeq(kept), durata_animaz), fp.ats);
      foreach (atb_block ab in SeqModule.ToList(PanelBlockSequence(fp)))
        if (!System.Linq.Enumerable.Contains(kept, Misc.tcOfAtbBlock(ab).ak, HashIdentity.Structural<phTabble>()))
          new ArrangeBlockAction(fp, uid, durata_animaz).Invoke(ab);
      // The combine tip: the old one leaves the bar; with one tabble open (folders aside) it shows
      // again, until it has been shown 100 times or its link was followed.
      foreach (UIElement pod in ListModule.Filter(new CombinePodFilter(), SeqModule.ToList(PanelChildrenSequence2(fp))))
        fp.sp_atb.Children.Remove(pod);
      if (ListModule.Filter(new PtsVisibilityFilter(), fp.ats).Length == 1 && Globals.gCountShowCombineTipInAtb < 100)
      {
        Globals.gCountShowCombineTipInAtb++;
        var ucp = new ucCombinePod();
        ucp.lblLearnMore.MouseLeftButtonDown += new MouseButtonEventHandler(new CombineTipClickHandler().Invoke);
        fp.sp_atb.Children.Add(ucp);
      }
      return null;
    }));
    rebuildFilePanel(frt, Misc.file_panel_rebuild_option.Fpr_recalc_files_yes, true, fp, ctToHighlight);
  }

  /// <summary>True when the block's tabble is one of the panel's open tabbles.</summary>
  internal static bool isBlockTabbleOpenInPanel(wnd_file_panel fp, atb_block ab)
  {
    return ListModule.Exists(new ActiveTabbleMatcher2(ab), fp.ats);
  }

  /// <summary>
  /// Flies a copy of a new address-bar tabble from the point it was picked (in canvas_anim
  /// coordinates) to its place in the bar; the real one shows when the copy lands. Without a
  /// start point the tabble just appears.
  /// </summary>
  internal static void flyNewAddressBarTabble(wnd_file_panel fp, userData uid, Duration durata_animaz, TabbleControl tc, FSharpOption<Point> start)
  {
    if (start == null)
      return;
    TabbleControl tfake = uiCreateTabbleElementOfAk<object>(tc.ak, labParentsForMoving.LpNotAvailable, what_canvas_to_put_tabble_into.Wctpti_atb, false, FSharpOption<wnd_file_panel>.Some(fp), null, false, uid, tc.tcInitTabbleElementData);
    tc.uiel.Visibility = Visibility.Hidden;
    fp.canvas_anim.Children.Add(tfake.uiel);
    Point end = tc.uiel.TranslatePoint(Misc.p00, fp.canvas_anim);
    var left = new System.Windows.Media.Animation.DoubleAnimation(start.Value.X, end.X, durata_animaz);
    var top = new System.Windows.Media.Animation.DoubleAnimation(start.Value.Y, end.Y, durata_animaz);
    top.Completed += new EventHandler(new AnimationFinishedHandler(fp, tc, tfake).Invoke);
    tfake.uiel.BeginAnimation(Canvas.LeftProperty, left);
    tfake.uiel.BeginAnimation(Canvas.TopProperty, top);
  }

  /// <summary>Tags what is on the clipboard (an address, files, or copied tabbles) with the tabbles.</summary>
  public static void ui_riempi_tabble_da_clipboard(FSharpList<phTabble> aks, wnd_file_panel fp, userData uid)
  {
    Misc.execInThread.Invoke(new PasteClipboardAction(aks, uid));
  }

  /// <summary>Shows the rules window with the user's rules, over owner when one is given.</summary>
  public static void uiOpenRulesDialog(FSharpOption<Window> owner, userData uid)
  {
    RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
    {
      new FillRulesListClosure(uid).Invoke(null);
      wnd_rules w = Globals.gWndRules;
      if (owner != null)
        Misc.setOwnerSafe(w, owner.Value);
      w.Show();
      w.Activate();
      setFocus(w.txtSearch);
      return null;
    }));
  }

  /// <summary>
  /// Asks the new name of a tag or a folder tabble and renames it (a folder tabble's name is that
  /// of its folder shortcut), then the panels show it. An empty answer (or Cancel) changes nothing.
  /// </summary>
  public static void uiRenameTabbleWithDialog<T>(Misc.AkEntry aka, FSharpOption<T> mfp, userData uid)
  {
    phTabble.Pts pts = aka.tabble as phTabble.Pts;
    physicalTabbleSet.PtsTag ptsTag = pts == null ? null : pts.Item as physicalTabbleSet.PtsTag;
    physicalTabbleSet.PtsFolder ptsFolder = pts == null ? null : pts.Item as physicalTabbleSet.PtsFolder;
    if (ptsTag == null && ptsFolder == null)
      return;
    string oldName = ptsTag != null ? ptsTag.Item.pgName : ptsFolder.Item.lfName;
    string newName = Microsoft.VisualBasic.Interaction.InputBox(Resource1.namea, Resource1.ren1, oldName).Trim();
    if (newName == "" || newName == oldName)
      return;
    if (ptsTag != null)
      renameTagAndShowPopup(ptsTag.Item, newName, aka, uid);
    else
      Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
      {
        dbFunctionsWithTransactions.dbRenameFolderShortcut(ptsFolder.Item, newName);
        updatePanelsAfterRenameTabble(aka, uid, newName);
        return null;
      }));
  }

  internal partial class InsertIntoPanel
  {
    public i_file_item fileItem;
    public Panel panel;
    public int pos;

    internal InsertIntoPanel(i_file_item fileItem, Panel panel, int pos)
    {
      this.fileItem = fileItem;
      this.panel = panel;
      this.pos = pos;
    }
  }

  /// <summary>Opens the context menu of the selected files.</summary>
  static void createContextMenuStrip(userData uid, FSharpList<ctInDbFormat> cts, wnd_file_panel fp)
  {
    ContextMenu menu = new ContextMenu();
    System.Windows.Media.TextOptions.SetTextFormattingMode(menu, System.Windows.Media.TextFormattingMode.Display);
    fillFileContextMenu(menu, cts, fp, uid);
    menu.IsOpen = true;
  }

  /// <summary>Tabbles dropped (or pasted) on a tabble become its children, moved or copied.</summary>
  public static void onAksDroppedOnAk(phTabble akParentDesired, FSharpList<akAndParent> aksChild, Misc.copyOrMove copyMove, userData uid)
  {
    Misc.execInThread.Invoke(new MoveTabbleClosure(akParentDesired, aksChild, copyMove, uid));
  }

  // A right press on a tabble or a file item is remembered; the release opens its menu, or the
  // panel's menu when the press was elsewhere.
  internal class WindowPreviewAttach : FSharpFunc<MouseButtonEventHandler, Unit>
  {
    public wnd_file_panel fp;
    internal WindowPreviewAttach(wnd_file_panel fp) { this.fp = fp; }
    public override Unit Invoke(MouseButtonEventHandler h) { fp.PreviewMouseRightButtonUp += h; return null; }
  }
  internal class WindowPreviewDetach : FSharpFunc<MouseButtonEventHandler, Unit>
  {
    public wnd_file_panel fp;
    internal WindowPreviewDetach(wnd_file_panel fp) { this.fp = fp; }
    public override Unit Invoke(MouseButtonEventHandler h) { fp.PreviewMouseRightButtonUp -= h; return null; }
  }
  internal class WindowPreviewDispatch : MouseButtonDelegateFactory { }

  internal sealed class WindowMouseUpHandler
  {
    public wnd_file_panel fp;
    public WindowMouseUpHandler(wnd_file_panel fp) { this.fp = fp; }
    internal void Invoke(object sender, MouseButtonEventArgs e)
    {
      MiscAfterDb2.su_cosa_ho_premuto_fp pressed = null;
      for (DependencyObject d = e.OriginalSource as DependencyObject; d != null && pressed == null; d = System.Windows.Media.VisualTreeHelper.GetParent(d) ?? LogicalTreeHelper.GetParent(d))
      {
        if (d is ISelectableTabble)
          pressed = MiscAfterDb2.su_cosa_ho_premuto_fp.NewScfp_tabble((ISelectableTabble)d);
        else if (d is i_file_item)
          pressed = MiscAfterDb2.su_cosa_ho_premuto_fp.NewScfp_file((i_file_item)d);
      }
      MiscAfterDb2.g_right_mouse_button_state_fp = pressed == null ? MiscAfterDb2.right_mouse_button_state_fp.Rmbfp_released : MiscAfterDb2.right_mouse_button_state_fp.NewRmbfp_pressed_maybe_dragging_fake(new MiscAfterDb2.rmb_maybe_dragging_fp(pressed));
    }
  }

  internal sealed class WindowPreviewHandler
  {
    public wnd_file_panel fp;
    public userData uid;
    public WindowPreviewHandler(wnd_file_panel fp, userData uid) { this.fp = fp; this.uid = uid; }
    internal void Invoke(object sender, MouseButtonEventArgs e)
    {
      MiscAfterDb2.right_mouse_button_state_fp state = MiscAfterDb2.g_right_mouse_button_state_fp;
      MiscAfterDb2.g_right_mouse_button_state_fp = MiscAfterDb2.right_mouse_button_state_fp.Rmbfp_released;
      if (state.Tag == 1)
        HandleRightMouseButton(fp, uid, state, null);
      else
        openFilePanelContextMenu(fp, uid);
      e.Handled = true;
    }
  }

  // Dragging onto the address-bar border shows the hint window and highlights the border; leaving
  // it or dropping restores the border's own background.
  internal class BorderDragEnterAttach : FSharpFunc<DragEventHandler, Unit>
  {
    public Border b;
    internal BorderDragEnterAttach(Border b) { this.b = b; }
    public override Unit Invoke(DragEventHandler h) { b.DragEnter += h; return null; }
  }
  internal class BorderDragEnterDetach : FSharpFunc<DragEventHandler, Unit>
  {
    public Border b;
    internal BorderDragEnterDetach(Border b) { this.b = b; }
    public override Unit Invoke(DragEventHandler h) { b.DragEnter -= h; return null; }
  }
  internal class BorderDragLeaveAttach : FSharpFunc<DragEventHandler, Unit>
  {
    public Border b;
    internal BorderDragLeaveAttach(Border b) { this.b = b; }
    public override Unit Invoke(DragEventHandler h) { b.DragLeave += h; return null; }
  }
  internal class BorderDragLeaveDetach : FSharpFunc<DragEventHandler, Unit>
  {
    public Border b;
    internal BorderDragLeaveDetach(Border b) { this.b = b; }
    public override Unit Invoke(DragEventHandler h) { b.DragLeave -= h; return null; }
  }
  internal class BorderDropAttach : FSharpFunc<DragEventHandler, Unit>
  {
    public Border b;
    internal BorderDropAttach(Border b) { this.b = b; }
    public override Unit Invoke(DragEventHandler h) { b.Drop += h; return null; }
  }
  internal class BorderDropDetach : FSharpFunc<DragEventHandler, Unit>
  {
    public Border b;
    internal BorderDropDetach(Border b) { this.b = b; }
    public override Unit Invoke(DragEventHandler h) { b.Drop -= h; return null; }
  }
  internal class BorderDragEnterDispatch : DragEventHandlerFactory2 { }
  internal class BorderDragLeaveDispatch : DragEventHandlerFactory2 { }
  internal class BorderDropDispatch : DragEventHandlerFactory2 { }

  internal sealed class BorderDragEnterHandler
  {
    public wnd_file_panel fp;
    public BorderDragEnterHandler(wnd_file_panel fp) { this.fp = fp; }
    internal void Invoke(object sender, DragEventArgs e)
    {
      fp.border_drag_to_atb.Background = (System.Windows.Media.Brush)fp.FindResource("BrushFileItemSelected");
      fp.wnd_drag_atb.Show();
      e.Handled = true;
    }
  }

  internal sealed class BorderDragLeaveHandler
  {
    public wnd_file_panel fp;
    public System.Windows.Media.Brush background;
    public BorderDragLeaveHandler(wnd_file_panel fp, System.Windows.Media.Brush background) { this.fp = fp; this.background = background; }
    internal void Invoke(object sender, DragEventArgs e)
    {
      fp.wnd_drag_atb.Hide();
      fp.border_drag_to_atb.Background = background;
      e.Handled = true;
    }
  }

  /// <summary>Opens, in the panel, the parent of the folder the panel shows.</summary>
  static void OpenParentDirectory(wnd_file_panel fp, userData uid, FSharpFunc<phTabble, FSharpFunc<HtwaHandle, FSharpFunc<bool, FSharpFunc<wnd_file_panel, FSharpFunc<FSharpOption<Misc.ctToHighlight>, FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<userData, FSharpFunc<initTabbleElementData, Unit>>>>>>>>> activateSearchFp, logicalFolderShortcut isSc, FSharpOption<System.IO.DirectoryInfo> parent, Unit unitVar)
  {
    FSharpOption<Misc.diskIdAndPathInDbFormat> dp = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(parent.Value.FullName);
    if (dp == null)
      return;
    phTabble ak = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(dp.Value.diskId, dp.Value.pathInDbFormat, isSc.lfIdUserOwner, parent.Value.FullName)));
    initTabbleElementData dat = new initTabbleElementData("---unused---", FSharpOption<string>.Some("--dir"), false, true, uid.udColorGeneric, false, FSharpOption<string>.Some(uid.udUserName), false);
    activateSearchFp.Invoke(ak).Invoke(HtwaHandle.Htwa_from_atb).Invoke(true).Invoke(fp).Invoke(null).Invoke(Misc.reset_file_filter.Rf_reset_filter).Invoke(Misc.forceRebuildTree.ForceRebuildTreeNo).Invoke(uid).Invoke(dat);
  }

  /// <summary>Pulses the tabble's control on the GUI thread, as the change asks.</summary>
  [Serializable]
  internal class PulseInvoker : FSharpFunc<Unit, Unit>
  {
    public Misc.Pulse puls;
    public TabbleControl tc;
    internal PulseInvoker(Misc.Pulse puls, TabbleControl tc) { this.puls = puls; this.tc = tc; }
    public override Unit Invoke(Unit unitVar0) { AnimatePulse(tc, puls, null); return null; }
  }

  /// <summary>Reads the user's colour palette and binds it to the colour combos of the create-tabble window.</summary>
  static void loadColorsIntoCreateTabbleWindow(userData uid, win_create_tabble d, Unit unitVar)
  {
    new LoadAndBindCategories(uid, d).Invoke(null);
  }

  internal partial class DropdownFillAction
  {
    public QuickFillFn quickFillTreeBg;
    public RecentListFn riempi_lista_tabble_recenti_per_dialog_bg;
    public uc_quick_tabble_selector ts;
    public Window dialog_win;
    public arrange_mode_quick_dialog arm;

    internal DropdownFillAction(QuickFillFn quickFillTreeBg, RecentListFn riempi_lista_tabble_recenti_per_dialog_bg, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
    {
      this.quickFillTreeBg = quickFillTreeBg;
      this.riempi_lista_tabble_recenti_per_dialog_bg = riempi_lista_tabble_recenti_per_dialog_bg;
      this.ts = ts;
      this.dialog_win = dialog_win;
      this.arm = arm;
    }
  }

  /// <summary>Lets queued work at Normal priority run before the panels are updated.</summary>
  internal class NoOpAction6 : NoOpAction { }

  /// <summary>True when the tabble is the given one, so a tabble is not nested below itself.</summary>
  [Serializable]
  internal class MatchesTabblePredicate : FSharpFunc<logicalTabbleWithInitData, bool>
  {
    public logicalTabbleWithInitData lti;
    internal MatchesTabblePredicate(logicalTabbleWithInitData lti) { this.lti = lti; }
    public override bool Invoke(logicalTabbleWithInitData x) { return x.ltiLt.Equals(lti.ltiLt, LanguagePrimitives.GenericEqualityComparer); }
  }

  [Serializable]
  internal class ExpandTreeViewItemAction : FSharpFunc<Unit, Unit>
  {
    public TreeViewItem tvi;
    internal ExpandTreeViewItemAction(TreeViewItem tvi) { this.tvi = tvi; }
    public override Unit Invoke(Unit unitVar0) { tvi.IsExpanded = true; return null; }
  }

  /// <summary>Orders tabbles by their readable name, ignoring case.</summary>
  [Serializable]
  internal class CompareTabblesByName : OptimizedClosures.FSharpFunc<logicalTabbleWithInitData, logicalTabbleWithInitData, int>
  {
    public override int Invoke(logicalTabbleWithInitData a, logicalTabbleWithInitData b)
    {
      return string.Compare(Misc.stringOfTabbleWithInitData2(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, a), Misc.stringOfTabbleWithInitData2(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, b), StringComparison.CurrentCultureIgnoreCase);
    }
  }

  /// <summary>
  /// The children of a tag in the combinable tree, each with its path (child, tag, ancestors),
  /// the tag's tree item as parent and the tag as the parent to move from.
  /// </summary>
  internal sealed class ChildTabbleSequence : System.Collections.Generic.IEnumerable<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>>
  {
    readonly FSharpList<logicalTabbleWithInitData> ancestors, children;
    readonly logicalTabbleWithInitData parent;
    readonly TreeViewItem tvi;
    readonly phTag parentTag;

    internal ChildTabbleSequence(FSharpList<logicalTabbleWithInitData> ancestors, logicalTabbleWithInitData parent, TreeViewItem tvi, phTag parentTag, FSharpList<logicalTabbleWithInitData> children, object child, object @enum, int state, object current)
    {
      this.ancestors = ancestors; this.parent = parent; this.tvi = tvi; this.parentTag = parentTag; this.children = children;
    }

    public System.Collections.Generic.IEnumerator<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>> GetEnumerator()
    {
      foreach (logicalTabbleWithInitData child in children)
        yield return Tuple.Create(FSharpList<logicalTabbleWithInitData>.Cons(child, FSharpList<logicalTabbleWithInitData>.Cons(parent, ancestors)), FSharpOption<TreeViewItem>.Some(tvi), labParentsForMoving.NewLpSingleLab(parentTag));
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  [Serializable]
  internal class IsAsciiCharPredicate : FSharpFunc<char, bool>
  {
    public override bool Invoke(char c) { return c < 128; }
  }

  /// <summary>First stage of the curried quickFillTreeBg used while the quick dialog's text changes.</summary>
  [Serializable]
  internal class FillContext : OptimizedClosures.FSharpFunc<CancellationToken, Misc.che_cosa_sto_digitando_da_tastiera, Misc.suggestedTabblesComputationResult, userData, DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>
  {
    public override FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>> Invoke(CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, userData uid, DispatcherPriority dp)
    {
      return new DialogContext(this, cancToken, ccsddt, treeData, uid, dp);
    }
  }

  /// <summary>Second stage: holds the first five arguments and takes the tree, panel, selector, typed flag and text.</summary>
  [Serializable]
  internal class DialogContext : OptimizedClosures.FSharpFunc<TreeView, WrapPanel, uc_quick_tabble_selector, bool, string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>
  {
    public FillContext Outer;
    public CancellationToken cancToken;
    public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;
    public Misc.suggestedTabblesComputationResult treeData;
    public userData uid;
    public DispatcherPriority dp;

    internal DialogContext(FillContext outer, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, userData uid, DispatcherPriority dp)
    {
      Outer = outer; this.cancToken = cancToken; this.ccsddt = ccsddt; this.treeData = treeData; this.uid = uid; this.dp = dp;
    }

    public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>> Invoke(TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
    {
      return new QuickFillTreeClosure(Outer, cancToken, ccsddt, treeData, uid, dp, this, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat);
    }
  }

  /// <summary>One line per changed path, old path then new path, for the move preview.</summary>
  static System.Text.StringBuilder appendPathChangeLines(System.Text.StringBuilder sb, FSharpList<dbFunctionsWithTransactions.pathChanged> changes)
  {
    foreach (dbFunctionsWithTransactions.pathChanged pc in changes)
      sb.AppendLine(System.IO.Path.Combine(pc.OldDiskId, pc.OldPath) + "  ->  " + System.IO.Path.Combine(pc.NewDiskId, pc.NewPath));
    return sb;
  }

  /// <summary>Tags the items of the quick tag window with the chosen tags.</summary>
  static void TagCtsWithTabbles(userData uid, FSharpList<phTag> tags, Unit unitVar)
  {
    tagCtsMaybeRecursiveAndCreateRulesAndPopup(uid, Misc.quickDialogState.gCts, tags);
  }

  /// <summary>Grows a side-tree tabble while something is dragged over it; leaving the tabble settles it back.</summary>
  internal static void growTreeTabbleOnDragEnter(ucTabbleTree tt, Unit unitVar)
  {
    var grow = new System.Windows.Media.Animation.DoubleAnimation { To = 1.15, Duration = new Duration(TimeSpan.FromSeconds(0.15)) };
    tt.renderTransformScale.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleXProperty, grow);
    tt.renderTransformScale.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleYProperty, grow);
  }

  /// <summary>Settles the tabble's nucleus back to its own size after a drop on it.</summary>
  internal static void settleNucleusAfterDrop(TabbleControl t, Unit unitVar)
  {
    gui2<Unit>(DispatcherPriority.Normal).Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
    {
      var back = new System.Windows.Media.Animation.DoubleAnimation { Duration = new Duration(TimeSpan.FromSeconds(0.08)) };
      t.tcNucleusRenderTransformScale.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleXProperty, back);
      t.tcNucleusRenderTransformScale.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleYProperty, back);
      return null;
    }));
  }

  /// <summary>Grows a tabble's image while something that can be dropped on it is dragged over it.</summary>
  internal static void growTabbleImageOnDragOver(Image img, Unit unitVar)
  {
    var scale = img.RenderTransform as System.Windows.Media.ScaleTransform;
    if (scale == null || scale.IsFrozen)
    {
      scale = new System.Windows.Media.ScaleTransform(1.0, 1.0);
      img.RenderTransformOrigin = new Point(0.5, 0.5);
      img.RenderTransform = scale;
    }
    var grow = new System.Windows.Media.Animation.DoubleAnimation { To = 1.15, Duration = new Duration(TimeSpan.FromSeconds(0.08)) };
    scale.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleXProperty, grow);
    scale.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleYProperty, grow);
  }

  /// <summary>
  /// A press on a side-tree tabble only arms a possible drag; releasing without dragging selects
  /// the node and opens the tabble.
  /// </summary>
  internal static void left_mouse_clicked_on_some_part_of_tabble_tree_fp(ucTabbleTree kit, MouseButtonEventArgs e, wnd_file_panel fp, TreeViewItem tvi)
  {
    MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.NewLmf_pressed_maybe_dragging_tabble_tree(new Tuple<ISelectableTabble, what_canvas_to_put_tabble_into, Point>(kit, kit.ist_wctpti, e.GetPosition(fp)));
  }

  /// <summary>Pressing on the menu and toolbar area drags the panel window.</summary>
  internal static void OnFilePanelMouseLeftButtonDown(wnd_file_panel fp, MouseButtonEventArgs e)
  {
    if (e.ButtonState == MouseButtonState.Pressed)
      fp.DragMove();
  }

  /// <summary>
  /// Opens a file item as a double click does: a folder is entered in the panel, a file is opened
  /// by its program, an internet address in the browser and a generic item (a mail) by its command
  /// line, as its Open entry does; cleanupCode runs afterwards.
  /// </summary>
  internal static void doubleClickedIfi(i_file_item ifi, wnd_file_panel fp, FSharpOption<MouseButtonEventArgs> mouseEvent, FSharpFunc<Unit, Unit> cleanupCode, userData uid)
  {
    var file = ifi.ifi_ct as ctInDbFormat.CtFile;
    var url = ifi.ifi_ct as ctInDbFormat.CtUrl;
    var gen = ifi.ifi_ct as ctInDbFormat.CtGen;
    if (file != null)
      mainSplit1.wrapper_file_inesistenti(FSharpOption<wnd_file_panel>.Some(fp), FSharpList<fileInDbFormat>.Cons(file.Item, FSharpList<fileInDbFormat>.Empty), new OpenFileOrDirectoryAction(ifi, fp, mouseEvent, uid, file.Item), new ShowShadowFilesDialog());
    else if (url != null)
      openUrlInBrowserSafe(url.Item.luUrl);
    else if (gen != null)
      try { System.Diagnostics.Process.Start(gen.Item.lgCommandLine); }
      catch (System.ComponentModel.Win32Exception exn) { popup.showPopup2(Resource1.error, exn.Message, ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>(), popupKind.PkNormal, Misc.popupColor.PopupColorError, null, ListModule.Empty<phTag>()); }
    cleanupCode.Invoke(null);
  }

  internal sealed partial class SizeChangedCallbackTarget
  {
    public FSharpFunc<object, FSharpFunc<SizeChangedEventArgs, Unit>> callback;
    public SizeChangedCallbackTarget(FSharpFunc<object, FSharpFunc<SizeChangedEventArgs, Unit>> callback) { this.callback = callback; }
  }

  /// <summary>A press anywhere in a panel closes the combinable-children popup, when one is open.</summary>
  internal static void closeCombinableChildrenPopup(Unit unitVar)
  {
    FSharpOption<System.Windows.Controls.Primitives.Popup> pop = critSec(FSharpFunc<Unit, FSharpOption<System.Windows.Controls.Primitives.Popup>>.FromConverter(_ => mainSplit2.gPopupCombinableChildren));
    if (pop != null)
      Misc.execInThread.Invoke(new ClosePopupAndClearChildren(pop.Value));
  }

  /// <summary>True when the tabble is among the tabbles the panel's body shows, so its element is updated there.</summary>
  internal static bool isTabbleShownInPanelBody(phTabble ak, wnd_file_panel fp, Unit unitVar)
  {
    FSharpList<logicalTabbleWithInitData> shown = fp.suggestedAksTree_OuterSuggestedNodes;
    return shown != null && SeqModule.Exists(new TabbleKeyPredicate(ak), shown);
  }

  internal class TabbleNameSortComparer : CompareTabblesByName { }

  // A click on the close label of the combinable-children popup closes it.
  internal class CloseLabelMouseButtonAdder : TextBlockMouseDownAdder { internal CloseLabelMouseButtonAdder(TextBlock label) : base(label) { } }
  internal class CloseLabelMouseButtonRemover : TextBlockMouseDownRemover { internal CloseLabelMouseButtonRemover(TextBlock label) : base(label) { } }
  internal sealed class CloseLabelMouseButtonForwarder : CallbackMouseInvoker { public CloseLabelMouseButtonForwarder(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) : base(callback) { } }

  /// <summary>Remembers the program chosen for an extension, so it is offered again for such files.</summary>
  [Serializable]
  internal class RegisterProgramAction : FSharpFunc<Unit, Unit>
  {
    public string ext, path, prog_id;
    internal RegisterProgramAction(string ext, string path, string prog_id) { this.ext = ext; this.path = path; this.prog_id = prog_id; }
    public override Unit Invoke(Unit unitVar0)
    {
      Globals.g_data_of_program[prog_id] = new Misc.program_data(path);
      Misc.extension_data known;
      FSharpList<string> programs = Globals.g_data_of_extension.TryGetValue(ext, out known) ? known.programs : FSharpList<string>.Empty;
      if (!ListModule.Contains(prog_id, programs))
        Globals.g_data_of_extension[ext] = new Misc.extension_data(FSharpList<string>.Cons(prog_id, programs));
      return null;
    }
  }
}
