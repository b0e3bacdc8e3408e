/*
 * Builds the tree items of a quick dialog that lists tabbles, plus small serializable closures
 * used while filling that tree and opening tabbles. TviFactory wraps a ucTabbleTree header in a
 * TreeViewItem and wires its loaded, right-click and left-click handlers. AddItemAction2 puts an
 * item under its parent or at the root, and may have gui2 select it. CompatibleChildrenEnumerator
 * filters children with a predicate, and PathEnumerator pairs each sorted child with its extended
 * path and its parent's item. ActiveTabbleMapperFunc and ActiveTabbleMapper turn indexed full
 * paths into optional active folder tabbles, while ShowFilePanelAction2 and UpdateUsageAction show
 * a file panel and record usage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using BelmeVan;

public static partial class mainRec {

  // builds the tree item of a tabble in the quick dialog
  [Serializable]
  internal class TviFactory : FSharpFunc<Unit, TreeViewItem> {
    /// <summary>
    /// Values captured for Invoke; treeData, akCompatibileConLObiettivo and dialog_win are only
    /// passed on to the Loaded handler of the created item.
    /// </summary>
    public Misc.suggestedTabblesComputationResult treeData;
    public Tabbles_decl.userData uid;
    public string pattern;
    public Misc.matching_criterion matchCriterion;
    public FSharpList<ucTabbleTree> kitsInAtb;
    public FSharpFunc<Tabbles_decl.phTabble, bool> akCompatibileConLObiettivo;
    public Window dialog_win;
    public Style tviStyle;
    /// <summary>
    /// When true, Invoke bolds pattern matches in the label using matchCriterion, and the new item
    /// starts expanded.
    /// </summary>
    public bool ho_digitato_qualcosa;
    public uc_quick_tabble_selector tabbleSelector;
    public Tabbles_decl.arrange_mode_quick_dialog arrangeMode;
    public Panel wp_tabbles;
    public FSharpFunc<Misc.bordo_o_rett, FSharpFunc<double, FSharpFunc<Misc.flash_max_intensity, FSharpFunc<bool, Unit>>>> fai_lampeggiare_bordo;
    public Misc.QuickOpenDisableDropDownMenu disableDropdownMenu;
    /// <summary>
    /// An F# None is null here, meaning the item goes at the root; when Some, the parent's Header
    /// must be a ucTabbleTree.
    /// </summary>
    public FSharpOption<TreeViewItem> parent;
    public Tabbles_decl.phTabble tabble;
    public Tabbles_decl.initTabbleElementData initData2;
    /// <summary>
    /// Element placed as the child of the header's icon border.
    /// </summary>
    public FrameworkElement ball;

    /// <summary>
    /// Only stores the arguments; all work happens in Invoke.
    /// </summary>
    internal TviFactory(
        Misc.suggestedTabblesComputationResult treeData
      , Tabbles_decl.userData uid
      , string pattern
      , Misc.matching_criterion matchCriterion
      , FSharpList<ucTabbleTree> kitsInAtb
      , FSharpFunc<Tabbles_decl.phTabble, bool> akCompatibileConLObiettivo
      , Window dialog_win
      , Style tviStyle
      , bool ho_digitato_qualcosa
      , uc_quick_tabble_selector tabbleSelector
      , Tabbles_decl.arrange_mode_quick_dialog arrangeMode
      , Panel wp_tabbles
      , FSharpFunc<Misc.bordo_o_rett, FSharpFunc<double, FSharpFunc<Misc.flash_max_intensity, FSharpFunc<bool, Unit>>>> fai_lampeggiare_bordo
      , Misc.QuickOpenDisableDropDownMenu disableDropdownMenu
      , FSharpOption<TreeViewItem> parent
      , Tabbles_decl.phTabble tabble
      , Tabbles_decl.initTabbleElementData initData2
      , FrameworkElement ball
      ) {
      this.treeData = treeData;
      this.uid = uid;
      this.pattern = pattern;
      this.matchCriterion = matchCriterion;
      this.kitsInAtb = kitsInAtb;
      this.akCompatibileConLObiettivo = akCompatibileConLObiettivo;
      this.dialog_win = dialog_win;
      this.tviStyle = tviStyle;
      this.ho_digitato_qualcosa = ho_digitato_qualcosa;
      this.tabbleSelector = tabbleSelector;
      this.arrangeMode = arrangeMode;
      this.wp_tabbles = wp_tabbles;
      this.fai_lampeggiare_bordo = fai_lampeggiare_bordo;
      this.disableDropdownMenu = disableDropdownMenu;
      this.parent = parent;
      this.tabble = tabble;
      this.initData2 = initData2;
      this.ball = ball;
    }

    public override TreeViewItem Invoke(Unit unitVar0) {
      // The label uses the readable-name form for folder tabbles, built from the tabble together
      // with initData2.
      var tviDenomination = Misc.stringOfTabbleWithInitData2(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, new Tabbles_decl.logicalTabbleWithInitData(tabble, initData2));

      Tabbles_decl.labParentsForMoving lpm;
      // A null option means no parent item, handled by the else branch below.
      if (parent != null) {
        var parentUc = (ucTabbleTree)parent.Value.Header;
        var pts = parentUc.m_ak as Tabbles_decl.phTabble.Pts;
        // Under a parent, only the PtsTag case of the parent's physical tabble set yields a
        // single-label moving parent; any other header tabble goes to fail2.
        if (pts != null && pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsTag) {
          lpm = Tabbles_decl.labParentsForMoving.NewLpSingleLab(((Tabbles_decl.physicalTabbleSet.PtsTag)pts.Item).Item);
        }
        else {
          lpm = Tabbles_decl.fail2<Tabbles_decl.labParentsForMoving>("4939ekldk");
        }
      }
      else {
        // At the root, the user's workspace tag acts as the moving parent.
        lpm = Tabbles_decl.labParentsForMoving.NewLpSingleLab(uid.udWorkspaceTag);
      }

      // The header is built for the dialog canvas, then initialised, then has its kit state set
      // from kitsInAtb; the two calls below need the constructed control.
      var ucTT = new ucTabbleTree(tviDenomination, tabble, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog, lpm, initData2);
      MiscAfterDb.initUcTabbleTree(ucTT);
      Misc.attivaODisattivaKitASecondaSeEInAtb(ucTT, kitsInAtb);

      var r = new TreeViewItem();
      r.Cursor = Cursors.Hand;
      // The handler gets r itself, so it can act on this exact item once WPF has loaded it.
      r.Loaded += new RoutedEventHandler(new TreeItemLoadHandler(treeData, akCompatibileConLObiettivo, dialog_win, tabble, r).Invoke);
      r.Style = tviStyle;

      if (ho_digitato_qualcosa) {
        MiscBeforeDb.setBoldTextInTextblockIfPresent(ucTT.tbl, FSharpOption<string>.Some(pattern), matchCriterion);
      }

      // Reusing the given ball means one element instance becomes this header's icon.
      ucTT.border_icon.Child = ball;

      // Right-button presses are caught in the preview phase on the whole header, before child
      // controls see them.
      ucTT.PreviewMouseRightButtonDown += new MouseButtonEventHandler(new DialogTabbleMenuHandler(tabble, dialog_win, uid, initData2).Invoke);

      var border_item = ucTT.border_item;
      // Left-button presses are hooked only on border_item, not on the whole header; the adder
      // gets the panel, selector and arrange mode needed to add the tabble to the dialog.
      border_item.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(new QuickDialogItemAdder(wp_tabbles, tabbleSelector, arrangeMode, uid, tabble, initData2, tviDenomination, ucTT).Invoke);

      // Expanded only while something is typed, matching the bold highlighting above.
      r.IsExpanded = ho_digitato_qualcosa;
      // Header is set last, after every handler on ucTT is attached.
      r.Header = ucTT;
      return r;
    } //end Invoke
  } //end TviFactory


  [Serializable]
  internal class SelectItemAction : FSharpFunc<Unit, Unit> {
    /// <summary>
    /// Item to select when this closure runs.
    /// </summary>
    public TreeViewItem item;

    internal SelectItemAction(TreeViewItem item) {
      this.item = item;
    }

    public override Unit Invoke(Unit unitVar0) {
      // The null return is how F# unit is expressed from C#.
      item.IsSelected = true;
      return null;
    }
  } //end SelectItemAction


  // adds the item under its parent (or at the root) and selects the first match
  [Serializable]
  internal class AddItemAction2 : FSharpFunc<Unit, Unit> {
    /// <summary>
    /// When true, AddItemAction2 schedules no selection, so an earlier selected item keeps it.
    /// </summary>
    public bool theTopmostTabbleHasBeenSelected;
    public DispatcherPriority dispatcherPriority;
    public bool ho_digitato_qualcosa;
    public TreeView treeView;
    public FSharpOption<TreeViewItem> parent;
    public TreeViewItem item;

    internal AddItemAction2(bool theTopmostTabbleHasBeenSelected, DispatcherPriority dispatcherPriority, bool ho_digitato_qualcosa, TreeView treeView, FSharpOption<TreeViewItem> parent, TreeViewItem item) {
      this.theTopmostTabbleHasBeenSelected = theTopmostTabbleHasBeenSelected;
      this.dispatcherPriority = dispatcherPriority;
      this.ho_digitato_qualcosa = ho_digitato_qualcosa;
      this.treeView = treeView;
      this.parent = parent;
      this.item = item;
    }

    public override Unit Invoke(Unit unitVar0) {
      // Some parent puts the item under that tree item, None puts it at the tree's root.
      if (parent != null) {
        parent.Value.Items.Add(item);
      }
      else {
        treeView.Items.Add(item);
      }

      // Selection is requested only when ho_digitato_qualcosa is set and no topmost tabble was
      // selected before this call.
      if (ho_digitato_qualcosa && !theTopmostTabbleHasBeenSelected) {
        // Selection goes through gui2 at dispatcherPriority instead of being set inline here.
        Tabbles_decl.gui2<Unit>(dispatcherPriority).Invoke(new SelectItemAction(item));
      }
      return null;
    }
  } //end AddItemAction2


  // the children that are compatible with the target
  [Serializable]
  internal sealed class CompatibleChildrenEnumerator : IEnumerable<Tabbles_decl.phTabble> {
    /// <summary>
    /// Predicate that decides which children are yielded.
    /// </summary>
    public FSharpFunc<Tabbles_decl.phTabble, bool> akCompatibileConLObiettivo;
    public FSharpSet<Tabbles_decl.phTabble> children;

    public CompatibleChildrenEnumerator(FSharpFunc<Tabbles_decl.phTabble, bool> akCompatibileConLObiettivo, FSharpSet<Tabbles_decl.phTabble> children) {
      this.akCompatibileConLObiettivo = akCompatibileConLObiettivo;
      this.children = children;
    }

    /// <summary>
    /// Lazy: the predicate runs again on every enumeration, and order follows FSharpSet's sorted
    /// order; an empty set yields nothing.
    /// </summary>
    public IEnumerator<Tabbles_decl.phTabble> GetEnumerator() {
      foreach (var currentChild in children) {
        if (akCompatibileConLObiettivo.Invoke(currentChild)) {
          yield return currentChild;
        }
      }
    }

    /// <summary>
    /// The non-generic enumerator reuses the generic one.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  } //end CompatibleChildrenEnumerator


  [Serializable]
  internal class AtomNameComparer2 : OptimizedClosures.FSharpFunc<Tabbles_decl.phTabble, Tabbles_decl.phTabble, int> {
    internal AtomNameComparer2() {
    }

    public override int Invoke(Tabbles_decl.phTabble f1, Tabbles_decl.phTabble f2) {
      // The result sign follows atom_comparison_by_name, which orders tabbles by name.
      return Misc.atom_comparison_by_name(f1, f2);
    }
  } //end AtomNameComparer2


  // for each sorted child: its path and the tree item of its parent
  [Serializable]
  internal sealed class PathEnumerator : IEnumerable<Tuple<FSharpList<Tabbles_decl.phTabble>, FSharpOption<TreeViewItem>>> {
    public FSharpList<Tabbles_decl.phTabble> path;
    public Tabbles_decl.phTabble tabble;
    public TreeViewItem parentItem;
    /// <summary>
    /// Children in the order they will be yielded; an empty list yields no tuples.
    /// </summary>
    public FSharpList<Tabbles_decl.phTabble> childrenOfakSorted;

    public PathEnumerator(FSharpList<Tabbles_decl.phTabble> path, Tabbles_decl.phTabble tabble, TreeViewItem parentItem, FSharpList<Tabbles_decl.phTabble> childrenOfakSorted) {
      this.path = path;
      this.tabble = tabble;
      this.parentItem = parentItem;
      this.childrenOfakSorted = childrenOfakSorted;
    }

    /// <summary>
    /// Each child is prepended in front of tabble and path, so the newest node is the head; path
    /// [A], tabble B, child C gives [C; B; A] paired with Some(parentItem).
    /// </summary>
    public IEnumerator<Tuple<FSharpList<Tabbles_decl.phTabble>, FSharpOption<TreeViewItem>>> GetEnumerator() {
      foreach (var currentChild in childrenOfakSorted) {
        yield return Tuple.Create(
            FSharpList<Tabbles_decl.phTabble>.Cons(currentChild, FSharpList<Tabbles_decl.phTabble>.Cons(tabble, path))
          , FSharpOption<TreeViewItem>.Some(parentItem));
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  } //end PathEnumerator


  [Serializable]
  internal class UpdateUsageAction : FSharpFunc<Unit, Unit> {
    public Tabbles_decl.logicalTabbleWithInitData tabble;
    public Tabbles_decl.userData uid;

    internal UpdateUsageAction(Tabbles_decl.logicalTabbleWithInitData tabble, Tabbles_decl.userData uid) {
      this.tabble = tabble;
      this.uid = uid;
    }

    public override Unit Invoke(Unit unitVar0) {
      // Usage is keyed by the tabble's ltiLt as an FkTabble formula key, for the user's udUid.
      dbFunctionsWithTransactions.update_usage_of_formula<int>(Tabbles_decl.formula_key.NewFkTabble(tabble.ltiLt), uid.udUid);
      return null;
    }
  } //end UpdateUsageAction


  // an ancestor folder of the path as active tabble; only the last one keeps the given htwa
  [Serializable]
  internal class ActiveTabbleMapper : FSharpFunc<Misc.diskIdAndPathInDbFormat, Tabbles_decl.activeTabbleAndData> {
    public Tabbles_decl.HtwaHandle htwa;
    public Tabbles_decl.userData uid;
    public Tabbles_decl.logicalFolderShortcut folderShortcut;
    public FSharpList<string> pathsFull;
    /// <summary>
    /// Position of paFull in pathsFull; decides which htwa the result gets.
    /// </summary>
    public int index;
    public string paFull;

    internal ActiveTabbleMapper(Tabbles_decl.HtwaHandle htwa, Tabbles_decl.userData uid, Tabbles_decl.logicalFolderShortcut folderShortcut, FSharpList<string> pathsFull, int index, string paFull) {
      this.htwa = htwa;
      this.uid = uid;
      this.folderShortcut = folderShortcut;
      this.pathsFull = pathsFull;
      this.index = index;
      this.paFull = paFull;
    }

    public override Tabbles_decl.activeTabbleAndData Invoke(Misc.diskIdAndPathInDbFormat aa) {
      // The folder shortcut keeps folderShortcut's disk id and owner but takes the path from aa
      // and the full path from paFull.
      var ak = Tabbles_decl.phTabble.NewPts(Tabbles_decl.physicalTabbleSet.NewPtsFolder(new Tabbles_decl.logicalFolderShortcut(folderShortcut.lfDiskId, aa.pathInDbFormat, folderShortcut.lfIdUserOwner, paFull)));
      // Fixed init data for an ancestor folder, coloured with the user's generic colour and
      // carrying the user name.
      var dat = new Tabbles_decl.initTabbleElementData("--unused-i9ceed3ejkj"
        , FSharpOption<string>.Some("--folder ancestor")
        , false
        , true
        , uid.udColorGeneric
        , false
        , FSharpOption<string>.Some(uid.udUserName)
        , false);

      // Only the last entry keeps htwa: with three paths, indexes 0 and 1 get Htwa_from_atb and
      // index 2 gets htwa. pathsFull.Length walks the F# list on each call.
      if (index == pathsFull.Length - 1) {
        return new Tabbles_decl.activeTabbleAndData(new Tabbles_decl.active_tabble(ak, htwa), dat);
      }
      return new Tabbles_decl.activeTabbleAndData(new Tabbles_decl.active_tabble(ak, Tabbles_decl.HtwaHandle.Htwa_from_atb), dat);
    }
  } //end ActiveTabbleMapper


  [Serializable]
  internal class ActiveTabbleMapperFunc : OptimizedClosures.FSharpFunc<int, string, FSharpOption<Tabbles_decl.activeTabbleAndData>> {
    public Tabbles_decl.HtwaHandle htwa;
    public Tabbles_decl.userData uid;
    public Tabbles_decl.logicalFolderShortcut folderShortcut;
    public FSharpList<string> pathsFull;

    internal ActiveTabbleMapperFunc(Tabbles_decl.HtwaHandle htwa, Tabbles_decl.userData uid, Tabbles_decl.logicalFolderShortcut folderShortcut, FSharpList<string> pathsFull) {
      this.htwa = htwa;
      this.uid = uid;
      this.folderShortcut = folderShortcut;
      this.pathsFull = pathsFull;
    }

    /// <summary>
    /// paFull is parsed into an optional disk id and partial path, and that option goes to
    /// propagaNone together with a mapper bound to index i; propagaNone's option is returned.
    /// </summary>
    public override FSharpOption<Tabbles_decl.activeTabbleAndData> Invoke(int i, string paFull) {
      return Misc.propagaNone<Misc.diskIdAndPathInDbFormat, Tabbles_decl.activeTabbleAndData>(
          Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(paFull)
        , new ActiveTabbleMapper(htwa, uid, folderShortcut, pathsFull, i, paFull));
    }
  } //end ActiveTabbleMapperFunc


  // shows a new file panel, or restores and activates an existing one
  [Serializable]
  internal class ShowFilePanelAction2 : FSharpFunc<Unit, Unit> {
    /// <summary>
    /// Panel to show; created says whether it has just been built.
    /// </summary>
    public wnd_file_panel filePanel;
    public bool created;

    internal ShowFilePanelAction2(wnd_file_panel filePanel, bool created) {
      this.filePanel = filePanel;
      this.created = created;
    }

    public override Unit Invoke(Unit unitVar0) {
      // A new panel is shown first and only then gets filePanelInitAfterShow, since that step
      // follows Show.
      if (created) {
        filePanel.Show();
        mainSplit2.filePanelInitAfterShow(filePanel);
        return null;
      }

      // A minimized panel is restored before Activate, so it comes back to normal size.
      if (filePanel.WindowState == WindowState.Minimized) {
        filePanel.WindowState = WindowState.Normal;
      }
      filePanel.Activate();
      return null;
    }
  } //end ShowFilePanelAction2


  [Serializable]
  internal partial class OpenTabbleContinuation : FSharpFunc<Unit, Unit> {
    /// <summary>
    /// Values captured for the continuation: the tabble with its init data, htwa, an optional
    /// ctToHighlight and the user data.
    /// </summary>
    public Tabbles_decl.logicalTabbleWithInitData TabbleWithInitData;
    public Tabbles_decl.HtwaHandle htwa;
    public FSharpOption<Misc.ctToHighlight> ctToHighlight;
    public Tabbles_decl.userData uid;

    internal OpenTabbleContinuation(Tabbles_decl.logicalTabbleWithInitData tabbleWithInitData, Tabbles_decl.HtwaHandle htwa, FSharpOption<Misc.ctToHighlight> ctToHighlight, Tabbles_decl.userData uid) {
      this.TabbleWithInitData = tabbleWithInitData;
      this.htwa = htwa;
      this.ctToHighlight = ctToHighlight;
      this.uid = uid;
    }
  } //end OpenTabbleContinuation

} //end class
