using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec
{
  // ---- the create-tabble dialog ----

  /// <summary>The extension tab's own create button confirms the dialog like the OK button.</summary>
  [Serializable]
  internal sealed class CreateExtensionButtonHandler
  {
    public win_create_tabble win1;
    public CreateExtensionButtonHandler(win_create_tabble win1) { this.win1 = win1; }
    internal void Invoke(object sender, RoutedEventArgs e) { win1.DialogResult = true; }
  }

  /// <summary>Creates the tag named in the dialog, in the background.</summary>
  [Serializable]
  internal class CreateNormalTabbleWork : FSharpFunc<Unit, Unit>
  {
    public userData uid;
    public FSharpFunc<mainSplit1.resCreateTabble, Unit> cont;
    public int new_cat_int;
    public string nm2;
    public string fileNamePattern1a;
    internal CreateNormalTabbleWork(userData uid, FSharpFunc<mainSplit1.resCreateTabble, Unit> cont, int new_cat_int, string nm2, string fileNamePattern1a)
    {
      this.uid = uid; this.cont = cont; this.new_cat_int = new_cat_int; this.nm2 = nm2; this.fileNamePattern1a = fileNamePattern1a;
    }
    public override Unit Invoke(Unit unitVar0)
    {
      uiCreateNewTabbleWithDialogPart2ChecksLabel(nm2, new_cat_int, fileNamePattern1a, uid, cont);
      return null;
    }
  }

  /// <summary>
  /// After a tabble is created from the panel's new-tabble button, every panel shows it with a
  /// pulse, and the side tree scrolls to it.
  /// </summary>
  [Serializable]
  internal class ShowCreatedTabbleInPanels : FSharpFunc<mainSplit1.resCreateTabble, Unit>
  {
    internal ShowCreatedTabbleInPanels() { }
    public override Unit Invoke(mainSplit1.resCreateTabble res)
    {
      userData uid = Misc.getUid();
      phTabble ak;
      if (res is mainSplit1.resCreateTabble.RctCreatedNormalTabbleWithName n)
        ak = phTabble.NewPts(physicalTabbleSet.NewPtsTag(n.item.Item1));
      else if (res is mainSplit1.resCreateTabble.RctCreatedFolderTabble f)
        ak = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(f.item));
      else if (res is mainSplit1.resCreateTabble.RctCreatedExtensionTabble x)
        ak = phTabble.NewPtw(physicalTabbleWhere.NewPtwExtensionIs(logicalFileType.NewLftFile(new logicalExt(x.item, uid.udUid))));
      else
        return null;
      onAksModifiedInDbUpdateDesktopAndFps(FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>.Cons(
        Tuple.Create(ak, Misc.Pulse.PulsSingle, (FSharpOption<phTabble>)null, Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.BringIntoView)),
        FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>.Empty), uid);
      return null;
    }
  }

  /// <summary>The database refused to create the tabble.</summary>
  [Serializable]
  internal class ShowCreateTabbleFailedPopup : FSharpFunc<Unit, Unit>
  {
    internal ShowCreateTabbleFailedPopup() { }
    public override Unit Invoke(Unit unitVar0)
    {
      popup.showPopupNoLists(Resource1.error, Resource1.theop, popupKind.PkNormal, Misc.popupColor.PopupColorError);
      return null;
    }
  }

  /// <summary>The tabble with this name was not created (it exists already, or another error).</summary>
  [Serializable]
  internal class ShowCreateNamedTabbleFailedPopup : FSharpFunc<Unit, Unit>
  {
    public string lab;
    internal ShowCreateNamedTabbleFailedPopup(string lab) { this.lab = lab; }
    public override Unit Invoke(Unit unitVar0)
    {
      popup.showPopupNoLists(Resource1.error, "\"" + lab + "\": " + Resource1.theop, popupKind.PkNormal, Misc.popupColor.PopupColorError);
      return null;
    }
  }

  /// <summary>Creates a folder-shortcut tabble, in the background.</summary>
  [Serializable]
  internal class CreateFolderTabbleWork : FSharpFunc<Unit, Unit>
  {
    public logicalFolderShortcut lf;
    public int colorDesired;
    public userData uid;
    public dbFunctionsWithTransactions.parent parent;
    public FSharpFunc<mainSplit1.resCreateTabble, Unit> cont;
    internal CreateFolderTabbleWork(logicalFolderShortcut lf, int colorDesired, userData uid, dbFunctionsWithTransactions.parent parent, FSharpFunc<mainSplit1.resCreateTabble, Unit> cont)
    {
      this.lf = lf; this.colorDesired = colorDesired; this.uid = uid; this.parent = parent; this.cont = cont;
    }
    public override Unit Invoke(Unit unitVar0)
    {
      var res = uiCreateNewTabbleWithDialogPart3_2(null, logiTabble.NewLts(logicalTabbleSet.NewLtsFolder(lf)), colorDesired, uid, parent);
      if (res is dbFunctionsWithTransactions.createTabbleRes.CtrOk ok && ok.Item.Item1 is phTabble.Pts p && p.Item is physicalTabbleSet.PtsFolder f)
        return cont.Invoke(mainSplit1.resCreateTabble.NewRctCreatedFolderTabble(f.Item));
      return createTabbleFailed(res, lf.lfName, cont);
    }
  }

  /// <summary>Creates a file-type tabble, in the background.</summary>
  [Serializable]
  internal class CreateExtensionTabbleWork : FSharpFunc<Unit, Unit>
  {
    public string est_desiderata;
    public int colorDesired;
    public userData uid;
    public FSharpFunc<mainSplit1.resCreateTabble, Unit> cont;
    internal CreateExtensionTabbleWork(string est_desiderata, int colorDesired, userData uid, FSharpFunc<mainSplit1.resCreateTabble, Unit> cont)
    {
      this.est_desiderata = est_desiderata; this.colorDesired = colorDesired; this.uid = uid; this.cont = cont;
    }
    public override Unit Invoke(Unit unitVar0)
    {
      var lt = logiTabble.NewLtw(logicalTabbleWhere.NewLtwExtensionIs(logicalFileType.NewLftFile(new logicalExt(est_desiderata, uid.udUid))));
      var res = uiCreateNewTabbleWithDialogPart3_2(null, lt, colorDesired, uid, dbFunctionsWithTransactions.parent.ParWorkspace);
      if (res is dbFunctionsWithTransactions.createTabbleRes.CtrOk)
        return cont.Invoke(mainSplit1.resCreateTabble.NewRctCreatedExtensionTabble(est_desiderata));
      return createTabbleFailed(res, est_desiderata, cont);
    }
  }

  static Unit createTabbleFailed(dbFunctionsWithTransactions.createTabbleRes res, string name, FSharpFunc<mainSplit1.resCreateTabble, Unit> cont)
  {
    RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, res.Tag == 0 ? (FSharpFunc<Unit, Unit>)new ShowCreateTabbleFailedPopup() : new ShowCreateNamedTabbleFailedPopup(name));
    return cont.Invoke(mainSplit1.resCreateTabble.RctAborted);
  }

  /// <summary>
  /// The dialog was confirmed on the extension or the folder tab: the file type is asked for, or
  /// the folder chosen, and the tabble is created with the colour of that tab.
  /// </summary>
  internal static void createExtensionOrFolderTabbleFromDialog(userData uid, FSharpFunc<mainSplit1.resCreateTabble, Unit> cont, win_create_tabble win1, Unit unitVar)
  {
    bool ext = win1.ti_extension.IsSelected;
    ComboBox cmb = ext ? win1.cmb_color_extension : win1.cmb_special_category;
    int col = cmb.SelectedItem == null ? uid.udIdColorGeneric : ((cat_combo_item_color)cmb.SelectedItem).cat;
    if (ext)
    {
      string est = Microsoft.VisualBasic.Interaction.InputBox(Resource1.String47_r, Resource1.create, "").Trim().TrimStart('.');
      if (est == "")
        cont.Invoke(mainSplit1.resCreateTabble.RctAborted);
      else
        uiCreateNewTabbleWithDialogPart2ChecksExt(est, col, uid, cont);
      return;
    }
    var dlg = new System.Windows.Forms.FolderBrowserDialog();
    FSharpOption<Misc.diskIdAndPathInDbFormat> dp = dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ? Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(dlg.SelectedPath) : null;
    if (dp == null)
    {
      cont.Invoke(mainSplit1.resCreateTabble.RctAborted);
      return;
    }
    string name = System.IO.Path.GetFileName(dlg.SelectedPath.TrimEnd('\\'));
    uiCreateNewTabbleWithDialogPart2ChecksFolder_2(new logicalFolderShortcut(dp.Value.dpaDiskId, dp.Value.dpaPathInDbFormat, uid.udUid, name == "" ? dlg.SelectedPath : name),
      col, uid, dbFunctionsWithTransactions.parent.ParWorkspace, cont);
  }

  /// <summary>
  /// Creates the tabble in the database. A tag created with a file name pattern also gets an
  /// auto-tagging rule that puts the files matching the pattern in it.
  /// </summary>
  internal static dbFunctionsWithTransactions.createTabbleRes uiCreateNewTabbleWithDialogPart3_2(FSharpOption<string> fileNamePattern, logiTabble lt, int colorDesired, userData uid, dbFunctionsWithTransactions.parent parent)
  {
    var res = dbFunctionsWithTransactions.createTabble(lt, colorDesired, parent);
    if (fileNamePattern != null && fileNamePattern.Value.Trim() != ""
        && res is dbFunctionsWithTransactions.createTabbleRes.CtrOk ok && ok.Item.Item1 is phTabble.Pts p && p.Item is physicalTabbleSet.PtsTag t)
    {
      dbFunctionsWithTransactions.addRule(null, null, FSharpList<phTag>.Cons(t.Item, FSharpList<phTag>.Empty), new[] { fileNamePattern.Value.Trim() }, null,
        new string[0], false, uid.udUid, false, false, false, false, null);
      dbFunctionsWithTransactions.clearRulesCache.Invoke(null);
    }
    return res;
  }

  // ---- quick dialog keys ----

  /// <summary>The item before sit under the same parent, if any.</summary>
  internal static FSharpOption<TreeViewItem> FindPreviousSiblingItem(TreeViewItem sit)
  {
    FSharpOption<mainSplit2.virtualTreeNode> p = mainSplit2.createVirtualTreeNode(sit.Parent);
    if (p == null)
      return null;
    ItemCollection c = mainSplit2.vtnGetItems(p.Value);
    int i = c.IndexOf(sit);
    return i > 0 ? FSharpOption<TreeViewItem>.Some((TreeViewItem)c.GetItemAt(i - 1)) : null;
  }

  /// <summary>
  /// Enter adds the highlighted tabble to the chosen ones (when its kind is allowed here) and
  /// empties the text; with nothing highlighted and nothing typed it confirms the dialog.
  /// </summary>
  internal static void HandleQuickSelectorEnter(KeyEventArgs ea, uc_quick_tabble_selector ts, bool allow_folder_tabbles, bool allow_extension_tabbles, Window wnd, FSharpFunc<Unit, Unit> closeDialogAndExecuteMainAction, arrange_mode_quick_dialog arm, userData uid, Unit unitVar)
  {
    TreeViewItem tvi = ts.tv_cats.SelectedItem as TreeViewItem;
    ucTabbleTree it = arm is arrange_mode_quick_dialog.AmqFlat ? ts.lv_recent_tabbles.SelectedItem as ucTabbleTree : tvi == null ? null : tvi.Header as ucTabbleTree;
    TextBox txt = (TextBox)ts.txt_tabble;
    if (it != null
        && (allow_folder_tabbles || !(it.m_ak is phTabble.Pts s && s.Item is physicalTabbleSet.PtsFolder))
        && (allow_extension_tabbles || !(it.m_ak is phTabble.Ptw w && w.Item is physicalTabbleWhere.PtwExtensionIs)))
    {
      uiQuickAddTabbleToSelectedList(it, it.m_ak, it.m_ak_str, allow_folder_tabbles, allow_extension_tabbles, ts, wnd, arm, uid, it.mInitTabbleElementData);
      txt.Text = "";
    }
    else if (txt.Text.Trim() == "")
      closeDialogAndExecuteMainAction.Invoke(null);
    ea.Handled = true;
  }

  // ---- moving and copying tabbles into a tabble ----

  internal partial class MoveTabbleClosure
  {
    /// <summary>
    /// System tabbles are never moved; a tabble dropped on itself is left out. With no Ctrl key
    /// held an unspecified drop moves, else it copies. Then the panels show the parent, the moved
    /// children and the tabbles that lost their last child.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      if (ListModule.Exists(new FavoriteOrSystemMatch(uid), aksChild))
      {
        popup.showPopupNoLists(Resource1.error, Resource1.systemTabble.Replace("{T}", Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName,
          ListModule.Find(new FavoriteOrSystemMatch(uid), aksChild).apAk)), popupKind.PkNormal, Misc.popupColor.PopupColorError);
        return null;
      }
      var isParent = new ParentMatchPredicate(akParentDesired);
      FSharpList<akAndParent> children = ListModule.Filter(FSharpFunc<akAndParent, bool>.FromConverter(a => !isParent.Invoke(a)), aksChild);
      if (children.IsEmpty)
        return null;
      bool copy = copyMove.IsCmCopy || (!copyMove.IsCmMove && !gui2<bool>(DispatcherPriority.Normal).Invoke(new AreBothKeysUp()));
      FSharpList<dbFunctionsWithTransactions.moveOrCopyTabblesResult> result = dbFunctionsWithTransactions.moveOrCopyTabbles(akParentDesired, children, copy);
      if (ListModule.Exists(FSharpFunc<dbFunctionsWithTransactions.moveOrCopyTabblesResult, bool>.FromConverter(r => r.Tag == 4 || r.Tag == 5), result))
        popup.showPopupNoLists(Resource1.error, Resource1.someTabbleDoesNotExistAnymore, popupKind.PkNormal, Misc.popupColor.PopupColorError);
      FSharpList<dbFunctionsWithTransactions.tabbleMovedInfo> moved = SeqModule.ToList(new TabbleMovedSequence(result, null, null, null, 0, null));
      if (moved.IsEmpty)
        return null;
      var notInTree = Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.DoNotBringIntoView);
      var actions = new List<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>(
        new ChildUpdateSequence(SeqModule.ToList(new MovedTabbleEnumerator(result, null, null, null, null, 0, null)), null, null, 0, null));
      if (ListModule.Exists(new MovedTabbleFilter(), result))
        actions.Add(Tuple.Create(akParentDesired, Misc.Pulse.PulsSingle, (FSharpOption<phTabble>)null, notInTree));
      foreach (FSharpList<phTabble> lost in new MovedTabbleListEnumerator(result, null, null, null, null, 0, null))
        foreach (phTabble p in lost)
          actions.Add(Tuple.Create(p, Misc.Pulse.PulsNone, (FSharpOption<phTabble>)null, notInTree));
      onAksModifiedInDbUpdateDesktopAndFps(ListModule.OfSeq(actions), uid);
      popup.showPopupNoLists(Resource1.putTabbleInTabble_w.Replace("{T}", Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, akParentDesired)),
        string.Join(", ", new TabbleNameSequence(moved, null, null, 0, null)), popupKind.PkNormal, Misc.popupColor.PopupColorNormal);
      return null;
    }
  }

  // ---- tabble elements ----

  /// <summary>
  /// Fills a tabble element with the tabble's look: nucleus, colour (the tabble's own unless one
  /// is given), short and long text, selection and parents.
  /// </summary>
  public static bool uiInitOrUpdateTabbleElement<d>(TabbleControl t, phTabble ak2, labParentsForMoving labParent, what_canvas_to_put_tabble_into wctpti, bool selected, FSharpOption<wnd_file_panel> mfp, FSharpOption<d> overrideColor, bool combinable, userData uid, initTabbleElementData dat)
  {
    color bg = overrideColor != null && (object)overrideColor.Value is color oc ? oc : dat.uiuTextColor;
    string textLong = Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, ak2);
    SetupTabbleControl(t, ak2, labParent, wctpti, selected, mfp, combinable, uid, dat, GetShortNucleusText(textLong, null), null,
      new SolidColorBrush(colors.color_set_brightness(100d, windowsColorOfColor(bg))), bg, null);
    if (t.tcLblText != null)
      t.tcLblText.Text = textLong;
    return true;
  }

  /// <summary>
  /// Refreshes the element of a changed tabble in the panel's body, when the panel shows it; it
  /// is selected when the tabble is among the panel's selected ones.
  /// </summary>
  [Serializable]
  internal class TabbleControlUpdater : FSharpFunc<Unit, FSharpOption<TabbleControl>>
  {
    public userData uid; public phTabble ak; public wnd_file_panel fp; public FSharpOption<Tuple<int, TabbleControl>> isInFpBody;
    public bool isInFp; public labParentsForMoving parentsForMoving; public bool notOnlyWorkspace; public initTabbleElementData isInit;
    internal TabbleControlUpdater(userData uid, phTabble ak, wnd_file_panel fp, FSharpOption<Tuple<int, TabbleControl>> isInFpBody, bool isInFp, labParentsForMoving parentsForMoving, bool notOnlyWorkspace, initTabbleElementData isInit)
    {
      this.uid = uid; this.ak = ak; this.fp = fp; this.isInFpBody = isInFpBody; this.isInFp = isInFp;
      this.parentsForMoving = parentsForMoving; this.notOnlyWorkspace = notOnlyWorkspace; this.isInit = isInit;
    }
    public override FSharpOption<TabbleControl> Invoke(Unit unitVar0)
    {
      if (isInFpBody == null)
        return null;
      TabbleControl tc = isInFpBody.Value.Item2;
      uiInitOrUpdateTabbleElement<object>(tc, ak, parentsForMoving, tc.tc_ist.ist_wctpti, isInFp, FSharpOption<wnd_file_panel>.Some(fp), null, notOnlyWorkspace, uid, isInit);
      return FSharpOption<TabbleControl>.Some(tc);
    }
  }

  /// <summary>
  /// Takes a tree item of a changed tabble out of the tag it sits under, so that it is built again
  /// there; gives that parent and whether the item was expanded. Items at the root stay.
  /// </summary>
  [Serializable]
  internal class TreeItemRestyler : FSharpFunc<Unit, FSharpList<Tuple<FSharpOption<TreeViewItem>, bool>>>
  {
    public wnd_file_panel fp; public TreeViewItem item;
    internal TreeItemRestyler(wnd_file_panel fp, TreeViewItem item) { this.fp = fp; this.item = item; }
    public override FSharpList<Tuple<FSharpOption<TreeViewItem>, bool>> Invoke(Unit unitVar0)
    {
      TreeViewItem parent = item.Parent as TreeViewItem;
      if (parent == null)
        return FSharpList<Tuple<FSharpOption<TreeViewItem>, bool>>.Empty;
      bool expanded = item.IsExpanded;
      parent.Items.Remove(item);
      return FSharpList<Tuple<FSharpOption<TreeViewItem>, bool>>.Cons(Tuple.Create(FSharpOption<TreeViewItem>.Some(parent), expanded), FSharpList<Tuple<FSharpOption<TreeViewItem>, bool>>.Empty);
    }
  }

  /// <summary>
  /// Builds the tree item of the changed tabble again under a parent item, expanded when the one
  /// taken out from there was, and scrolls to it when asked.
  /// </summary>
  [Serializable]
  internal class TreeElementUpdater : OptimizedClosures.FSharpFunc<initTabbleElementData, FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving, Style, FSharpFunc<IEnumerable<Tuple<FSharpOption<TreeViewItem>, bool>>, Unit>>
  {
    public userData uid; public phTabble ak; public wnd_file_panel fp; public Misc.bringIntoView bringAkIntoView; public phTabble ak2;
    internal TreeElementUpdater(userData uid, phTabble ak, wnd_file_panel fp, Misc.bringIntoView bringAkIntoView, phTabble ak2)
    {
      this.uid = uid; this.ak = ak; this.fp = fp; this.bringAkIntoView = bringAkIntoView; this.ak2 = ak2;
    }
    public override FSharpFunc<IEnumerable<Tuple<FSharpOption<TreeViewItem>, bool>>, Unit> Invoke(initTabbleElementData dat, FSharpList<phTabble> path, FSharpOption<TreeViewItem> parent, labParentsForMoving labParent, Style tviStyle)
    {
      return FSharpFunc<IEnumerable<Tuple<FSharpOption<TreeViewItem>, bool>>, Unit>.FromConverter(deleted =>
      {
        TreeViewItem tvi = uiCreateTviForFpanelTree(dat, DispatcherPriority.Background, ak2, path, parent, labParent, fp, tviStyle, false, uid);
        bool expand = false;
        foreach (var d in deleted)
          if (d.Item2 && d.Item1 != null && parent != null && d.Item1.Value == parent.Value)
            expand = true;
        return gui2<Unit>(DispatcherPriority.Background).Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
        {
          if (expand)
            tvi.IsExpanded = true;
          if (bringAkIntoView.Tag == 0)
            tvi.BringIntoView();
          return null;
        }));
      });
    }
  }

  /// <summary>After a tag or a folder tabble was renamed in the database, the panels show it under its new name.</summary>
  [Serializable]
  internal class RenameTabbleWork : FSharpFunc<Unit, Unit>
  {
    public Misc.AkEntry aka; public userData uid; public string nome_des;
    internal RenameTabbleWork(Misc.AkEntry aka, userData uid, string nome_des) { this.aka = aka; this.uid = uid; this.nome_des = nome_des; }
    public override Unit Invoke(Unit unitVar0)
    {
      physicalTabbleSet set = ((phTabble.Pts)aka.tabble).Item;
      phTabble renamed = set is physicalTabbleSet.PtsFolder f
        ? phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(f.Item.lfDiskId, f.Item.lfPathInDbFormat, f.Item.lfIdUserOwner, nome_des)))
        : phTabble.NewPts(physicalTabbleSet.NewPtsTag(new phTag(nome_des, ((physicalTabbleSet.PtsTag)set).Item.pgIdOwner)));
      onAksModifiedInDbUpdateDesktopAndFps(FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>.Cons(
        Tuple.Create(renamed, Misc.Pulse.PulsSingle, FSharpOption<phTabble>.Some(aka.tabble), Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.DoNotBringIntoView)),
        FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>.Empty), uid);
      return null;
    }
  }
}
