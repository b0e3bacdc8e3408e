using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;
using static Tabbles_decl;
using static Misc;

public static partial class mainSplit2
{
  /// <summary>
  /// What the database needs to compute a panel's items and suggested tabbles: the name filter,
  /// the open tabbles that are not folders, the items of the open folder, and whether tags of
  /// subordinate users are shown. None when the panel shows the workspace, favorites or computer
  /// tabble alone: those show their own tabbles and no items.
  /// </summary>
  public static FSharpOption<Tuple<FSharpOption<string>, FSharpList<phTabble>, FSharpOption<FSharpList<ctInDbFormat>>, bool>> getInputForComputeSuggestedTabblesFromFp(FSharpOption<FSharpList<ctInDbFormat>> ctsFromFolderFilteredWithPattern, wnd_file_panel fp)
  {
    userData uid = getUid();
    FSharpList<phTabble> aks = ListModule.Map(FSharpFunc<activeTabbleAndData, phTabble>.FromConverter(at => at.atdAt.at_ak), fp.ats);
    if (aks.Length == 1 && (aks.Head.Equals(uid.udWorkspaceTabble) || aks.Head.Equals(uid.udFavoritesTabble) || aks.Head.Equals(uid.udComputerTabble)))
      return null;
    string filter = gui2<string>(DispatcherPriority.Normal).Invoke(FSharpFunc<Unit, string>.FromConverter(_ => trasforma_pattern_togliendo_search(fp.txt_search.Text)));
    return FSharpOption<Tuple<FSharpOption<string>, FSharpList<phTabble>, FSharpOption<FSharpList<ctInDbFormat>>, bool>>.Some(Tuple.Create(
      filter == "" ? null : FSharpOption<string>.Some(filter),
      ListModule.Filter(FSharpFunc<phTabble, bool>.FromConverter(ak => !new mainRec.FolderTabbblePredicate().Invoke(ak)), aks),
      ctsFromFolderFilteredWithPattern,
      critSec(new mainRec.IsCriticalSectionFunc())));
  }

  /// <summary>The workspace's tabbles and all their descendants; with a panel, its body shows the workspace's tabbles.</summary>
  public static suggestedTabblesComputationResult computeSuggestedTabblesForWorkspace(bool showTagsOfSubordinateUsers, userData uid, FSharpOption<wnd_file_panel> mfp)
  {
    var roots = dbFunctionsWithTransactions.getTabblesInWorkspace<Unit>(showTagsOfSubordinateUsers, uid.udUid).Select(kv => new logicalTabbleWithInitData(kv.Key, kv.Value));
    return suggestedTree(showTagsOfSubordinateUsers, roots, null, mfp, uid.udUid);
  }

  /// <summary>The given tabbles (those of favorites or of the computer) and their descendants, shown in the panel's body.</summary>
  public static suggestedTabblesComputationResult computeSuggestedTabblesFromDirectlyAssociatedTabbles(bool showTagsOfSubordinateUsers, FSharpList<logicalTabbleWithInitData> tabbles, userData uid, wnd_file_panel fp)
  {
    return suggestedTree(showTagsOfSubordinateUsers, tabbles, null, FSharpOption<wnd_file_panel>.Some(fp), uid.udUid);
  }

  /// <summary>
  /// Arranges the suggested tabbles as a tree: a suggested tabble under a suggested parent is
  /// its child, the others are shown in the panel's body.
  /// </summary>
  public static suggestedTabblesComputationResult computeSuggestedTabblesPart2(FSharpOption<wnd_file_panel> mfp, sqlServerInterop.suggestedTabblesCalculationOutputIntermediate s)
  {
    return suggestedTree(critSec(new mainRec.IsCriticalSectionFunc()), s.stcoiTabbleWithInitDataOfTabble.Values, s.stcoiAllSuggestedNodes, mfp, getUid().udUid);
  }

  /// <summary>
  /// Walks down from roots through the children the database gives (only within `only`, when
  /// given). Roots without a parent in the walk are the outer nodes (all roots when `only` is
  /// null). With a panel, its suggested tree is replaced by the result.
  /// </summary>
  static suggestedTabblesComputationResult suggestedTree(bool showSub, IEnumerable<logicalTabbleWithInitData> roots, FSharpSet<phTabble> only, FSharpOption<wnd_file_panel> mfp, int idUser)
  {
    var dat = new Dictionary<phTabble, initTabbleElementData>(HashIdentity.Structural<phTabble>());
    var children = new Dictionary<phTabble, FSharpSet<phTabble>>(HashIdentity.Structural<phTabble>());
    var parents = new Dictionary<phTabble, FSharpSet<logicalTabbleWithInitData>>(HashIdentity.Structural<phTabble>());
    var rootList = new List<logicalTabbleWithInitData>();
    foreach (var r in roots)
      if (!dat.ContainsKey(r.ltiLt)) { dat[r.ltiLt] = r.ltiDat; rootList.Add(r); }
    var todo = new Queue<logicalTabbleWithInitData>(rootList);
    while (todo.Count > 0)
    {
      logicalTabbleWithInitData p = todo.Dequeue();
      if (!p.ltiDat.uiuHasChildren) continue;
      foreach (var kv in dbFunctionsWithTransactions.getInitDataOfAllChildren(showSub, p.ltiLt, idUser))
      {
        if (only != null && !only.Contains(kv.Key)) continue;
        children[p.ltiLt] = itemDefault(children, p.ltiLt, SetModule.Empty<phTabble>()).Add(kv.Key);
        parents[kv.Key] = itemDefault(parents, kv.Key, SetModule.Empty<logicalTabbleWithInitData>()).Add(p);
        if (!dat.ContainsKey(kv.Key)) { dat[kv.Key] = kv.Value; todo.Enqueue(new logicalTabbleWithInitData(kv.Key, kv.Value)); }
      }
    }
    FSharpList<logicalTabbleWithInitData> outer = ListModule.OfSeq(rootList.Where(r => only == null || !parents.ContainsKey(r.ltiLt)));
    if (mfp != null)
    {
      wnd_file_panel fp = mfp.Value;
      Func<phTabble, logicalTabbleWithInitData> lt = ak => new logicalTabbleWithInitData(ak, dat[ak]);
      fp.suggestedAksTree_OuterSuggestedNodes = outer;
      fp.suggestedAksTree_AllSuggestedNodes = SetModule.OfSeq(dat.Keys.Select(lt));
      fp.suggestedAksTree_ChildrenOf = children.ToDictionary(kv => lt(kv.Key), kv => SetModule.OfSeq(kv.Value.Select(lt)), HashIdentity.Structural<logicalTabbleWithInitData>());
      fp.suggestedAksTree_ParentsOf = parents.ToDictionary(kv => lt(kv.Key), kv => kv.Value, HashIdentity.Structural<logicalTabbleWithInitData>());
    }
    return new suggestedTabblesComputationResult(parents, outer, dat, children);
  }

  /// <summary>
  /// Computes in the background the tabbles a quick dialog lists (the workspace's tree, or all
  /// tabbles by name for the flat arrangement), keeps them for the dialog, then runs cont.
  /// </summary>
  public static void computeTabblesForQuickInBg<a>(arrange_mode_quick_dialog arm, a quickType, userData uid, FSharpFunc<Unit, Unit> cont)
  {
    execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
    {
      suggestedTabblesComputationResult r = computeSuggestedTabblesForWorkspace(critSec(new mainRec.IsCriticalSectionFunc()), uid, null);
      FSharpList<logicalTabbleWithInitData> all = ListModule.SortWith(new mainRec.CompareTabblesByName(), ListModule.OfSeq(r.initDataOf.Select(kv => new logicalTabbleWithInitData(kv.Key, kv.Value))));
      critSec(FSharpFunc<Unit, Unit>.FromConverter(__ =>
      {
        if (arm.IsAmqFlat) gQuickDialogTabblesForFlatView = FSharpOption<FSharpList<logicalTabbleWithInitData>>.Some(all);
        else gQuickDialogTabblesForTreeView = FSharpOption<suggestedTabblesComputationResult>.Some(r);
        return null;
      }));
      return cont.Invoke(null);
    }));
  }

  /// <summary>
  /// Whether a quick dialog offers the tabble for what the user is doing: to tag items (or pick a
  /// tag to move into or to put in favorites) only tags qualify, and items are not tagged with
  /// the workspace or computer tags; to open, any tabble does.
  /// </summary>
  public static bool akIsCompatibleWithUsersGoalOfTaggingOrOpening(userData uid, che_cosa_sto_digitando_da_tastiera ccsddt, phTabble ak)
  {
    switch (ccsddt.Tag)
    {
      case che_cosa_sto_digitando_da_tastiera.Tags.ccs_filter_tag:
      case che_cosa_sto_digitando_da_tastiera.Tags.ccs_tabbles_to_add_to_files:
        return ak is phTabble.Pts t && t.Item.IsPtsTag && !ak.Equals(uid.udWorkspaceTabble) && !ak.Equals(uid.udComputerTabble);
      case che_cosa_sto_digitando_da_tastiera.Tags.ccs_move_tabble:
      case che_cosa_sto_digitando_da_tastiera.Tags.ccs_favorite_new_tabble:
        return ak is phTabble.Pts s && s.Item.IsPtsTag;
      default:
        return true;
    }
  }
}
