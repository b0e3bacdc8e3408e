/*
 * Turns a captured tabble-update context into a tree-element updater that takes seven curried
 * arguments, one closure object per argument. TabbleUpdateClosure is the head of the chain and
 * calls CreateTreeElementUpdater. Each later stage applies one argument to the function it wraps
 * and passes the result to the next stage, ending at an adapter for the final list argument.
 * TagUpdateHandler takes a tag, finds the tree items under it and fetches the element data once.
 * It then runs TreeItemUpdateHandler on each item, and that handler feeds all seven arguments
 * through the chain. The context values are copied field by field from handler to handler, so
 * every stage sees the same values.
 */
using System;
using Microsoft.FSharp.Core;

public static partial class mainRec {

  internal partial class TreeItemStyleClosure : FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>> {
    /// <summary>
    /// Each closure in this chain applies one argument to Inner and wraps the partial result in the
    /// next adapter. The chain ends here: ListConsumerAdapter adapts the last stage. The declared type takes an
    /// FSharpList where Inner was built for an IEnumerable. An FSharpList is also an IEnumerable,
    /// so passing the list down is sound.
    /// </summary>
    public override FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit> Invoke(System.Windows.Style style) {
      // Inner already holds the five earlier arguments, so applying the style leaves a function
      // whose only missing argument is the IEnumerable of (item option, flag) pairs.
      var listHandler = this.Inner.Invoke(style);
      // A new adapter is built on every call and nothing is cached, so applying one style twice
      // gives two independent functions.
      return new ListConsumerAdapter(listHandler);
    }
  }

  /// <summary>
  /// Fifth stage: it takes the labParentsForMoving value. TreeItemUpdateHandler always supplies it
  /// as an LpSingleLab built from the tag being updated.
  /// </summary>
  [Serializable]
  internal class ParentsForMovingClosure : FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>> {
    /// <summary>
    /// Inner has the same shape as this closure except for the innermost parameter, which is an
    /// IEnumerable rather than an FSharpList. The attribute only hides the field from debugger
    /// views.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>> Inner;

    /// <summary>
    /// The wrapped function is stored as given. A null here would only fail later, when Invoke
    /// dereferences it.
    /// </summary>
    internal ParentsForMovingClosure(FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>> inner) {
      this.Inner = inner;
    }

    /// <summary>
    /// Invoke applies the parent label to Inner and wraps the remainder, so the style and list
    /// arguments that follow still go through the list-type adaptation.
    /// </summary>
    public override FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>> Invoke(Tabbles_decl.labParentsForMoving parents) {
      var next = this.Inner.Invoke(parents);
      return new TreeItemStyleClosure(next);
    }
  }

  /// <summary>
  /// Fourth stage: it takes the optional parent TreeViewItem. On the path from
  /// TreeItemUpdateHandler this is always Some(item) for the item under update, never None.
  /// </summary>
  [Serializable]
  internal class OptionalItemClosure : FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>> {
    /// <summary>
    /// The inner function still ends in an IEnumerable parameter; this stage's declared type ends
    /// in an FSharpList.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>> Inner;

    internal OptionalItemClosure(FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>> inner) {
      this.Inner = inner;
    }

    /// <summary>
    /// Invoke applies the optional item to Inner. The remaining three arguments go through
    /// ParentsForMovingClosure and the stages after it.
    /// </summary>
    public override FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>> Invoke(Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem> parentItem) {
      var next = this.Inner.Invoke(parentItem);
      return new ParentsForMovingClosure(next);
    }
  }

  /// <summary>
  /// Third stage: it takes the list of parent tabbles that FindTreeItemsWithParent paired with each
  /// tree item.
  /// </summary>
  [Serializable]
  internal class TabbleListClosure : FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>>> {
    /// <summary>
    /// The wrapped function is hidden from debugger display like every other Inner field in the
    /// chain.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>>> Inner;

    internal TabbleListClosure(FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>>> inner) {
      this.Inner = inner;
    }

    /// <summary>
    /// Invoke applies the parent list to Inner, then hands the result to OptionalItemClosure for
    /// the fourth argument.
    /// </summary>
    public override FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>> Invoke(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> parentTabbles) {
      var next = this.Inner.Invoke(parentTabbles);
      return new OptionalItemClosure(next);
    }
  }

  /// <summary>
  /// Second stage: it takes the element init data. In TagUpdateHandler this data is fetched once
  /// per tag and reused for every matching tree item.
  /// </summary>
  [Serializable]
  internal class InitDataClosure : FSharpFunc<Tabbles_decl.initTabbleElementData, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>>>> {
    /// <summary>
    /// The parameter order of Inner matches this closure's own parameter order, and only the last
    /// parameter type differs.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public FSharpFunc<Tabbles_decl.initTabbleElementData, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>>>> Inner;

    internal InitDataClosure(FSharpFunc<Tabbles_decl.initTabbleElementData, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>>>> inner) {
      this.Inner = inner;
    }

    /// <summary>
    /// Invoke applies the init data to Inner and wraps the rest in TabbleListClosure. Nothing runs
    /// beyond partial application until the final list argument arrives.
    /// </summary>
    public override FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>>> Invoke(Tabbles_decl.initTabbleElementData initData) {
      var next = this.Inner.Invoke(initData);
      return new TabbleListClosure(next);
    }
  }

  /// <summary>
  /// Head of the chain: it captures the context values and, once given its first argument, produces
  /// the function that later stages keep applying arguments to.
  /// </summary>
  [Serializable]
  internal class TabbleUpdateClosure : FSharpFunc<Tabbles_decl.phTabble, FSharpFunc<Tabbles_decl.initTabbleElementData, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>>>>> {
    public Tabbles_decl.userData uid;
    public Tabbles_decl.phTabble Tabble;
    public BelmeVan.wnd_file_panel FilePanel;
    public Misc.bringIntoView bringAkIntoView;

    /// <summary>
    /// The captured uid, tabble, panel and bring-into-view value are passed unchanged to CreateTreeElementUpdater on
    /// every call.
    /// </summary>
    internal TabbleUpdateClosure(Tabbles_decl.userData uid, Tabbles_decl.phTabble ak, BelmeVan.wnd_file_panel fp, Misc.bringIntoView bringAkIntoView) {
      this.uid = uid;
      this.Tabble = ak;
      this.FilePanel = fp;
      this.bringAkIntoView = bringAkIntoView;
    }

    /// <summary>
    /// This is the head of the chain. CreateTreeElementUpdater gets the captured context plus the first argument, and
    /// the init data comes next.
    /// </summary>
    public override FSharpFunc<Tabbles_decl.initTabbleElementData, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, FSharpFunc<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, FSharpFunc<Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>>>> Invoke(Tabbles_decl.phTabble tabble) {
      // Two tabbles reach CreateTreeElementUpdater: the captured one and the argument. On the path
      // from TreeItemUpdateHandler both are the same this.Tabble value, because that handler
      // passes its own Tabble as the first argument.
      var next = mainRec.CreateTreeElementUpdater(this.uid, this.Tabble, this.FilePanel, this.bringAkIntoView, tabble);
      // Everything after the first argument is left to InitDataClosure, so the updater is only
      // partly applied at this point.
      return new InitDataClosure(next);
    }
  }

  /// <summary>
  /// Runs once for each (tree item, parent tabbles) pair that TagUpdateHandler found. Each run
  /// either pushes one full update through the closure chain or does nothing.
  /// </summary>
  [Serializable]
  internal class TreeItemUpdateHandler : FSharpFunc<Tuple<System.Windows.Controls.TreeViewItem,Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>,Microsoft.FSharp.Core.Unit> {
    public Tabbles_decl.userData uid;
    public Tabbles_decl.phTabble Tabble;
    public BelmeVan.wnd_file_panel FilePanel;
    public Misc.bringIntoView bringAkIntoView;
    /// <summary>
    /// The list of (optional item, flag) pairs given as the seventh and last argument. It is not
    /// changed here, only passed along.
    /// </summary>
    public Microsoft.FSharp.Collections.FSharpList<Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>> deletedL;
    public System.Windows.Style tviStyle;
    /// <summary>
    /// The tag whose tree items are being updated. It becomes the LpSingleLab parent label for
    /// every item.
    /// </summary>
    public Tabbles_decl.phTag ltag;
    /// <summary>
    /// Element data fetched once by TagUpdateHandler and shared by every item it iterates.
    /// </summary>
    public Tabbles_decl.initTabbleElementData TabbleData;

    /// <summary>
    /// The constructor parameter datOfAk2 is stored as TabbleData; the other parameters keep their
    /// field names.
    /// </summary>
    internal TreeItemUpdateHandler(Tabbles_decl.userData uid, Tabbles_decl.phTabble ak, BelmeVan.wnd_file_panel fp, Misc.bringIntoView bringAkIntoView, Microsoft.FSharp.Collections.FSharpList<Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>> deletedL, System.Windows.Style tviStyle, Tabbles_decl.phTag ltag, Tabbles_decl.initTabbleElementData datOfAk2) {
      this.uid = uid;
      this.Tabble = ak;
      this.FilePanel = fp;
      this.bringAkIntoView = bringAkIntoView;
      this.deletedL = deletedL;
      this.tviStyle = tviStyle;
      this.ltag = ltag;
      this.TabbleData = datOfAk2;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(Tuple<System.Windows.Controls.TreeViewItem,Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>> tupledArg) {
      var item = tupledArg.Item1;
      var parents = tupledArg.Item2;
      // The thunk is evaluated through gui2 at Background dispatcher priority, and its bool result
      // decides whether this item is updated at all. A false result skips the item without
      // touching the chain.
      if(Tabbles_decl.gui2<bool>(System.Windows.Threading.DispatcherPriority.Background).Invoke((FSharpFunc<Microsoft.FSharp.Core.Unit, bool>)(new ParentExpandedThunk(item)))) {
        // A fresh head closure is built for each item, but it carries the same four captured
        // values for every item under the tag.
        var update = new TabbleUpdateClosure(this.uid, this.Tabble, this.FilePanel, this.bringAkIntoView);
        var tabble = this.Tabble;
        var data = this.TabbleData;
        var parentTabbles = parents;
        // The item being updated is wrapped as Some and becomes the fourth argument.
        var parentItem = FSharpOption<System.Windows.Controls.TreeViewItem>.Some(item);
        var labParents = Tabbles_decl.labParentsForMoving.NewLpSingleLab(this.ltag);
        var style = this.tviStyle;
        var deleted = this.deletedL;
        // The first InvokeFast applies five arguments: tabble, data, parentTabbles, Some(item) and
        // the LpSingleLab label. TabbleUpdateClosure is a plain FSharpFunc, so they go in one at a
        // time through InitDataClosure, TabbleListClosure, OptionalItemClosure and
        // ParentsForMovingClosure. This yields a TreeItemStyleClosure. The second InvokeFast then
        // applies style, which gives the adapter, and then the deleted list, which runs the
        // update.
        var result = FSharpFunc<System.Windows.Style, Microsoft.FSharp.Collections.FSharpList<Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>>.InvokeFast(FSharpFunc<Tabbles_decl.phTabble, Tabbles_decl.initTabbleElementData>.InvokeFast<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>, Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, Tabbles_decl.labParentsForMoving, FSharpFunc<System.Windows.Style, FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>>,Microsoft.FSharp.Core.Unit>>>(update, tabble, data, parentTabbles, parentItem, labParents), style, deleted);
        return result;
      }
      else {
        // F# represents the unit value as null, so this return means only that the item was
        // skipped.
        return null;
      }
    }
  }

  /// <summary>
  /// Entry point for one tag: it finds every tree item under that tag and updates the captured
  /// tabble at each of them.
  /// </summary>
  [Serializable]
  internal class TagUpdateHandler : FSharpFunc<Tabbles_decl.phTag,Microsoft.FSharp.Core.Unit> {
    public Tabbles_decl.userData uid;
    public Tabbles_decl.phTabble Tabble;
    public BelmeVan.wnd_file_panel FilePanel;
    public Misc.bringIntoView bringAkIntoView;
    /// <summary>
    /// Not read here; it is copied into each TreeItemUpdateHandler and becomes the final chain
    /// argument.
    /// </summary>
    public Microsoft.FSharp.Collections.FSharpList<Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>> deletedL;
    public System.Windows.Style tviStyle;

    internal TagUpdateHandler(Tabbles_decl.userData uid, Tabbles_decl.phTabble ak, BelmeVan.wnd_file_panel fp, Misc.bringIntoView bringAkIntoView, Microsoft.FSharp.Collections.FSharpList<Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>,bool>> deletedL, System.Windows.Style tviStyle) {
      this.uid = uid;
      this.Tabble = ak;
      this.FilePanel = fp;
      this.bringAkIntoView = bringAkIntoView;
      this.deletedL = deletedL;
      this.tviStyle = tviStyle;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(Tabbles_decl.phTag ltag) {
      // The tag is wrapped twice, as a physicalTabbleSet and then as a phTabble, so that it can be
      // passed where FindTreeItemsWithParent expects a tabble.
      var tagSet = Tabbles_decl.physicalTabbleSet.NewPtsTag(ltag);
      var tagTabble = Tabbles_decl.phTabble.NewPts(tagSet);
      // The list of (item, parent tabbles) pairs is built by UserPathListThunk on the GUI
      // dispatcher at Background priority, and FindTreeItemsWithParent then searches it. The empty
      // list is given as the starting accumulator. Tree items are gathered before any database
      // data is read.
      var treeItems = mainRec.FindTreeItemsWithParent(tagTabble, Tabbles_decl.gui2<Microsoft.FSharp.Collections.FSharpList<Tuple<System.Windows.Controls.TreeViewItem,Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>>(System.Windows.Threading.DispatcherPriority.Background).Invoke((FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Collections.FSharpList<Tuple<System.Windows.Controls.TreeViewItem,Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>>)(new UserPathListThunk(this.uid, this.FilePanel))), Microsoft.FSharp.Collections.FSharpList<Tuple<System.Windows.Controls.TreeViewItem,Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>.Empty);
      // ShowTagsThunk runs inside critSec, and its bool result is forwarded as the first argument
      // of the data query below.
      var inCritSec = Tabbles_decl.critSec<bool>((FSharpFunc<Microsoft.FSharp.Core.Unit,bool>)(new ShowTagsThunk()));
      // The query asks for data on a one-element list holding only this.Tabble, and headSafe2
      // takes its first result, with its string argument passed as given. Only the ltiDat part is
      // kept. The query runs once per tag even when no tree items matched.
      var tabbleData = ListUtils.headSafe2<Tabbles_decl.logicalTabbleWithInitData>("cjdkjdkj", dbFunctionsWithTransactions.uiInitOrUpdateTabbleElementGetData(inCritSec, "onAksModifiedInDbUpdateDesktopAndFps tree", Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>.Cons(this.Tabble, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>.Empty))).ltiDat;
      // Each found pair gets the same handler instance, so every item uses the same tag, style,
      // deleted list and element data. If no items matched, Iterate does nothing.
      Microsoft.FSharp.Collections.ListModule.Iterate<Tuple<System.Windows.Controls.TreeViewItem,Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>((FSharpFunc<Tuple<System.Windows.Controls.TreeViewItem,Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>, Microsoft.FSharp.Core.Unit>)(new TreeItemUpdateHandler(this.uid, this.Tabble, this.FilePanel, this.bringAkIntoView, this.deletedL, this.tviStyle, ltag, tabbleData)), treeItems);
      // Returns the unit value, as F# represents it.
      return null;
    }
  }

  [Serializable]
  internal partial class FilePanelTabbleUpdater : FSharpFunc<BelmeVan.wnd_file_panel,Microsoft.FSharp.Core.Unit> {
    public Tabbles_decl.userData uid;
    public Tabbles_decl.phTabble Tabble;
    public Misc.Pulse puls;
    /// <summary>
    /// An optional tabble, so it may hold None as well as a value.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<Tabbles_decl.phTabble> oldAk;
    public Misc.updateTabbleInTree alsoRebuildAkInTree;
    public dbFunctionsWithTransactions.onAksModifiedInDbUpdateDesktopAndFpsData ModifiedData;

    /// <summary>
    /// The constructor stores each argument in the field of the same position without checking it;
    /// ak becomes Tabble and dat becomes ModifiedData.
    /// </summary>
    internal FilePanelTabbleUpdater(Tabbles_decl.userData uid, Tabbles_decl.phTabble ak, Misc.Pulse puls, Microsoft.FSharp.Core.FSharpOption<Tabbles_decl.phTabble> oldAk, Misc.updateTabbleInTree alsoRebuildAkInTree, dbFunctionsWithTransactions.onAksModifiedInDbUpdateDesktopAndFpsData dat) {
      this.uid = uid;
      this.Tabble = ak;
      this.puls = puls;
      this.oldAk = oldAk;
      this.alsoRebuildAkInTree = alsoRebuildAkInTree;
      this.ModifiedData = dat;
    }
  }
}
