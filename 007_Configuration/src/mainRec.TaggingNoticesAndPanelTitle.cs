using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec
{
  /// <summary>
  /// After a tabble changed, rebuilds the panel's title and the line naming what it shows, from
  /// its open tabbles and the search text read before the change.
  /// </summary>
  [Serializable]
  internal class PanelTitleUpdater : FSharpFunc<Unit, Unit>
  {
    public userData uid;
    public wnd_file_panel fp;
    public string htwAka;

    internal PanelTitleUpdater(userData uid, wnd_file_panel fp, string htwAka)
    {
      this.uid = uid;
      this.fp = fp;
      this.htwAka = htwAka;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      FSharpList<phTabble> aks = SeqModule.ToList(new FilteredTabbleSequence2(ListModule.Map(new ActiveTabbleToTabble(), fp.ats), null, null, null, null, 0, null));
      if (htwAka.Trim() != "")
        aks = FSharpList<phTabble>.Cons(phTabble.NewPtw(physicalTabbleWhere.NewPtwTaggableNameContains(htwAka.Trim(), uid.udUid)), aks);
      if (aks.IsEmpty)
        return null;
      aks = ListModule.SortWith(new TabbleComparer(), aks);
      formula_key fk = aks.Tail.IsEmpty ? formula_key.NewFkTabble(aks.Head) : formula_key.NewFkCombo(aks);
      FSharpList<Inline> inlines = MiscAfterDb2.inlinesOfFkForFilePanel<wnd_file_panel, FilePanelRebuilder>(fp, new FileSortMenuFiller(), new FilePanelRebuilder(), fk, uid);
      fp.lbl_what_files_you_are_viewing.Inlines.Clear();
      ListModule.Iterate(new InlineAppender(fp), inlines);
      fp.Title = Misc.string_of_formula_for_menu(fk, uid);
      return null;
    }
  }

  /// <summary>
  /// Fills the open-with dialog's list with the programs known for the extension, sorted by
  /// name; with none known, the typed-program choice is checked and the list hidden.
  /// </summary>
  [Serializable]
  internal class OpenWithAssociationAction : FSharpFunc<Unit, Unit>
  {
    public string ext;
    public open_with_dialog d;
    public RadioButton rb_titolo;

    internal OpenWithAssociationAction(string ext, open_with_dialog d, RadioButton rb_titolo)
    {
      this.ext = ext;
      this.d = d;
      this.rb_titolo = rb_titolo;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      var progs = ListModule.SortWith(new KeyOrdinalComparer(), critSec(new ExtensionEntryListFactory(ext)));
      return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
      {
        foreach (var p in progs)
        {
          var item = new ucProgramInList { Tag = p.Value };
          item.lbl.Text = p.Key;
          d.lb_programmi_esistenti.Items.Add(item);
        }
        if (progs.IsEmpty)
        {
          d.dpProgramList.Visibility = Visibility.Collapsed;
          rb_titolo.IsChecked = true;
        }
        return null;
      }));
    }
  }

  /// <summary>
  /// Once a tabble's item in the quick dialog's tree is loaded, its expand triangle shows only
  /// when the tabble has children that fit what the user is doing.
  /// </summary>
  internal sealed class TreeItemLoadHandler
  {
    public Misc.suggestedTabblesComputationResult treeData;
    public FSharpFunc<phTabble, bool> akCompatibileConLObiettivo;
    public Window dialog_win;
    public phTabble tabble;
    public TreeViewItem tvi;

    public TreeItemLoadHandler(Misc.suggestedTabblesComputationResult treeData, FSharpFunc<phTabble, bool> akCompatibileConLObiettivo, Window dialog_win, phTabble tabble, TreeViewItem tvi)
    {
      this.treeData = treeData;
      this.akCompatibileConLObiettivo = akCompatibileConLObiettivo;
      this.dialog_win = dialog_win;
      this.tabble = tabble;
      this.tvi = tvi;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      FSharpSet<phTabble> children;
      Misc.tviSetVisibilityOfTriangle(tvi, treeData.childrenOf.TryGetValue(tabble, out children) && children.Any(akCompatibileConLObiettivo.Invoke));
    }
  }

  /// <summary>
  /// The notice after one item (not a folder) was tagged: tagged now, or already tagged. The
  /// notice of a newly tagged item opens quick tagging for it; a file's also locates and opens it.
  /// </summary>
  internal static void showTaggedItemNotice(userData uid, FSharpList<phTag> akStrL, FSharpList<ctInDbFormat> ctsWhichIncreasedTags, ctInDbFormat ct, Unit unitVar)
  {
    bool oneTag = !akStrL.IsEmpty && akStrL.Tail.IsEmpty;
    if (!ListModule.Contains(ct, ctsWhichIncreasedTags))
    {
      popup.showPopup(Resource1.infoLong, oneTag ? Resource1.already_assoc7.Replace("(T)", akStrL.Head.pgName) : Resource1.already_assoc4_2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
      return;
    }
    var file = ct as ctInDbFormat.CtFile;
    string name = ct is ctInDbFormat.CtUrl ? ((ctInDbFormat.CtUrl)ct).Item.luDesc
      : ct is ctInDbFormat.CtGen ? ((ctInDbFormat.CtGen)ct).Item.lgDesc
      : Misc.getFullPathOrPartialPathIfUnmounted(file.Item.fiDiskId, file.Item.fiPathInDbFormat);
    var info = file != null ? taggedFileNoticeInfo(uid, file.Item)
      : Tuple.Create(dbFunctionsWithTransactions.getTagsOfCtsMerged("ido", FSharpList<ctInDbFormat>.Cons(ct, FSharpList<ctInDbFormat>.Empty)), (FSharpOption<ImageSource>)null, (Tuple<string, FSharpFunc<Unit, Unit>>)null);
    popup.showPopup2(Resource1.infoLong, (oneTag ? Resource1.fold_msg_2.Replace("(T)", akStrL.Head.pgName) : Resource1.fold_msg_4_2).Replace("(F)", name),
      FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Cons(Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.tagThisObj, new QuickTagAction(uid, ct)),
        info.Item3 == null ? FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty : ListModule.OfArray(new[] { info.Item3, Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.open_, new OpenFileInExplorerAction(file.Item)) })),
      popupKind.PkNormal, Misc.popupColor.PopupColorNormal, info.Item2, info.Item1);
  }

  /// <summary>
  /// What the notice about a tagged file shows: its tags, its icon, and a button that locates
  /// it in a window of its own.
  /// </summary>
  internal static Tuple<FSharpList<phTag>, FSharpOption<ImageSource>, Tuple<string, FSharpFunc<Unit, Unit>>> taggedFileNoticeInfo(userData uid, fileInDbFormat file)
  {
    return Tuple.Create(
      dbFunctionsWithTransactions.getTagsOfCtsMerged("idp", FSharpList<ctInDbFormat>.Cons(ctInDbFormat.NewCtFile(file), FSharpList<ctInDbFormat>.Empty)),
      FSharpOption<ImageSource>.Some(MiscBeforeDb.icon_of_file_from_registry(Misc.iconSize.NewIpuHighResVista(Misc.regularJumbo.Regular), file)),
      Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.locateInTabbles, new LocateFileInNewWindowAction(uid, file)));
  }

  /// <summary>
  /// Tags each folder (the folder itself) with the tags and adds its result to acc: tagged at
  /// once, or not because a tag may not be used by this user.
  /// </summary>
  internal static FSharpList<MiscAfterDb2.folderCatResult> tagFoldersAndCollectResults(userData uid, FSharpList<phTag> akStrL, FSharpList<fileInDbFormat> folders, FSharpList<MiscAfterDb2.folderCatResult> acc, Unit unitVar)
  {
    foreach (fileInDbFormat folder in folders)
    {
      var r = dbFunctionsWithTransactions.tagCtsInDbAndQueueForAddingMetadata("tagCtsMaybeRecursiveAndCreateRulesAndPopup folder",
        FSharpList<ctInDbFormat>.Cons(ctInDbFormat.NewCtFile(folder), FSharpList<ctInDbFormat>.Empty), akStrL);
      var tagged = r as dbFunctionsWithTransactions.tagResult.Tagged;
      MiscAfterDb2.increasedTabblesImmediately iti;
      if (tagged != null)
      {
        MiscAfterDb.afterCtsTagged(Misc.recalculateSuggestedAndUpdateAks.RecalculateSuggestedAndUpdateAks_Slow, tagged._tagsThatExistedInDb);
        iti = MiscAfterDb2.increasedTabblesImmediately.ItiYes;
      }
      else
      {
        var noPerm = r as dbFunctionsWithTransactions.tagResult.NotTagged_TagWithoutPermission;
        string tagName = noPerm != null ? noPerm.item : akStrL.Head.pgName;
        phTag tag = akStrL.FirstOrDefault(t => t.pgName == tagName) ?? akStrL.Head;
        iti = MiscAfterDb2.increasedTabblesImmediately.NewItiNoBecauseNoPermission(Tuple.Create(tag, tagName));
      }
      acc = FSharpList<MiscAfterDb2.folderCatResult>.Cons(new MiscAfterDb2.folderCatResult(false, iti, folder), acc);
    }
    return acc;
  }

  /// <summary>The notice for the flagged folders among the results, when there are any.</summary>
  internal static void showFlaggedFoldersNotice(userData uid, FSharpList<phTag> akStrL, FSharpList<MiscAfterDb2.folderCatResult> results, Unit unitVar)
  {
    if (SeqModule.IsEmpty(new FlaggedFolderCatFiles(results, null, null, 0, null)))
      return;
    popup.showPopup(Resource1.infoLong, !akStrL.IsEmpty && akStrL.Tail.IsEmpty ? Resource1.fold_msg_6.Replace("(T)", akStrL.Head.pgName) : Resource1.fold_msg_8_2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
  }

  /// <summary>
  /// A click on a tabble selects it: with Ctrl it is added to or removed from the selection,
  /// otherwise it becomes the only selected item of the panel.
  /// </summary>
  internal static void selectClickedTabble(TabbleControl t, MouseButtonEventArgs ea, wnd_file_panel fp, Unit unitVar)
  {
    if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
    {
      mainSplit1.selectOrDeselectTabble(t.tc_ist.ist_wctpti, t.tc_ist, fp);
      return;
    }
    Misc.setta_stato_selected_di_tutti_i_ct_item(FSharpList<ctInDbFormat>.Empty, fp);
    MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<ActiveTabbleEntry>.Cons(new MiscAfterDb2.TabbleControlToSa(fp).Invoke(t), FSharpList<ActiveTabbleEntry>.Empty), true, fp);
  }

  /// <summary>Opening a tabble by clicking it shows the one-time hint, except for a tabble in the address bar.</summary>
  internal static void maybeShowFirstTimeClickDialog(bool inAddressBar, TabbleControl t, Window owner)
  {
    if (!inAddressBar)
      ShowFirstTimeClickDialog(t, owner, null);
  }
}
