/*
 * Fills a WPF tree for the quick tabble dialog by walking a work list of paths depth first. It
 * also untags a list of folders, asking about each one in a dialog, and shows a popup after an
 * item is untagged. The tree fill hands each item's creation and insertion to gui2 at the given
 * dispatcher priority, and checks the cancellation token between steps. The untag loop carries the
 * preference from each dialog into the next one and collects the results in accumulator lists. Two
 * small entry points queue search-desktop work through Misc.execInThread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class mainRec
{
    /// <summary>
    /// Takes work from frontier until it is empty. Each entry holds a path, with the current tabble
    /// at the head and its ancestors in the tail, plus the parent TreeViewItem (None for a root).
    /// Each tabble that passes the text filter gets a tree item under that parent, and its
    /// compatible children are pushed to the front of the work list.
    /// </summary>
    public static void addOneAkToTreeQuick(CancellationToken cancToken, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, bool theTopmostTabbleHasBeenSelected,
      FSharpList<System.Tuple<FSharpList<Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>>> frontier,
      System.Windows.Threading.DispatcherPriority dp, string pat, Misc.matching_criterion mc,
      FSharpList<BelmeVan.ucTabbleTree> kitsInAtb,
      FSharpFunc<Tabbles_decl.phTabble /*akToSearch*/, bool> akCompatibileConLObiettivo,
      System.Windows.Window dialog_win, System.Windows.Style tviStyle,
      bool ho_digitato_qualcosa, BelmeVan.uc_quick_tabble_selector ts,
      Tabbles_decl.arrange_mode_quick_dialog arm,
      System.Windows.Controls.Panel wp_tabbles,
      FSharpFunc<Misc.bordo_o_rett, FSharpFunc<double, FSharpFunc<Misc.flash_max_intensity, FSharpFunc<bool, Microsoft.FSharp.Core.Unit>>>> fai_lampeggiare_bordo,
      System.Windows.Controls.TreeView tv, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu)
    {
        while (true)
        {
          // An empty frontier is the only normal way out of the loop.
          if (frontier.IsEmpty)
          {
            return;
          }
          Tuple<FSharpList<Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>> entry = frontier.Head;
          FSharpOption<System.Windows.Controls.TreeViewItem> p = entry.Item2;
          FSharpList<Tabbles_decl.phTabble> percorso = entry.Item1;
          // A path with no tabble breaks out to fail2 below.
          if (percorso.IsEmpty)
            break;
          FSharpList<Tuple<FSharpList<Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>>> rest = frontier.Tail;
          FSharpList<Tabbles_decl.phTabble> percorsoTail = percorso.Tail;
          Tabbles_decl.phTabble percorso_ak = percorso.Head;

          cancToken.ThrowIfCancellationRequested();

        // If the tabble already appears among its own ancestors, the path has looped. Skipping it
        // stops an endless walk when childrenOf contains a cycle.
        if (SeqModule.Exists(new PhTabbleEqualsPredicate(percorso_ak), percorsoTail))
        {
          frontier = rest;
        }
        else
          if (dbFunctionsWithTransactions.tabbleMatchesTextFilterRec<int>(cancToken, treeData, pat, mc, FSharpList<Tabbles_decl.phTabble>.Cons(percorso_ak, FSharpList<Tabbles_decl.phTabble>.Empty),
                                                                          FSharpList<Tabbles_decl.phTabble>.Empty, uid.udUid) != null)
          {
            // Reached only when the filter returned Some (non-null) for the tabble on its own. A
            // tabble that fails the filter is dropped together with its whole subtree.
            cancToken.ThrowIfCancellationRequested();
            Tabbles_decl.initTabbleElementData in_tabble = Misc.itemDic<Tabbles_decl.phTabble, Tabbles_decl.initTabbleElementData>(treeData.initDataOf, percorso_ak);
            bool default_immaginedefaultForAkStrL = false;
            System.Windows.FrameworkElement ak_stra_pannello = mainSplit2.uiCreateTabbleNucleusForLowMemoryOfAk(dp, percorso_ak, default_immaginedefaultForAkStrL, uid, in_tabble);

            cancToken.ThrowIfCancellationRequested();

            // Builds the item through gui2 at priority dp. It uses the nucleus made above and the
            // parent p, so both must exist before this call.
            System.Windows.Controls.TreeViewItem tvi = Tabbles_decl.gui2<System.Windows.Controls.TreeViewItem>(dp).Invoke(
              new TviFactory(treeData, uid, pat, mc, kitsInAtb, akCompatibileConLObiettivo, dialog_win, tviStyle, ho_digitato_qualcosa, ts, arm, wp_tabbles, fai_lampeggiare_bordo, disableDropdownMenu, p, percorso_ak, in_tabble, ak_stra_pannello));

            cancToken.ThrowIfCancellationRequested();
            // Inserts the new item under p, or into tv when p is None. The flag shows whether an
            // item has already been added in this run.
            Tabbles_decl.gui2<Microsoft.FSharp.Core.Unit>(dp).Invoke(
              new AddItemAction2(theTopmostTabbleHasBeenSelected, dp, ho_digitato_qualcosa, tv, p, tvi));

            // Stays empty unless the tabble is a Pts whose tag is PtsTag, so every other kind of
            // tabble is a leaf here.
            FSharpList<Tabbles_decl.phTabble> figli = FSharpList<Tabbles_decl.phTabble>.Empty;
            if (percorso_ak is Tabbles_decl.phTabble.Pts) {
              var pts = ((Tabbles_decl.phTabble.Pts)percorso_ak);if (pts.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsTag) {
                // A tabble with no entry in childrenOf gets an empty set, so it adds no children
                // rather than failing.
                FSharpSet<Tabbles_decl.phTabble> otts = Misc.itemDefault<Tabbles_decl.phTabble, FSharpSet<Tabbles_decl.phTabble>>(treeData.childrenOf, percorso_ak, SetModule.Empty<Tabbles_decl.phTabble>());

                figli =
                SeqModule.ToList(
                  from t in otts
                  where akCompatibileConLObiettivo.Invoke(t)
                  select t);
              }
            }

            // Children are ordered with AtomNameComparer2 before they are queued. Siblings
            // therefore appear in that order under their parent.
            figli = ListModule.SortWith(new AtomNameComparer2(), figli);
            // Each child's path is the child consed onto the current full path, and its parent
            // item is tvi. For example, [A] with children B and C gives ([B;A], Some tviA) and
            // ([C;A], Some tviA).
            FSharpList<Tuple<FSharpList<Tabbles_decl.phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>>> newfrontier =
      SeqModule.ToList(from child in figli
                       select Tuple.Create(
                         FSharpList<Tabbles_decl.phTabble>.Cons(child, FSharpList<Tabbles_decl.phTabble>.Cons(percorso_ak, percorsoTail)),
                         FSharpOption<System.Windows.Controls.TreeViewItem>.Some(tvi)));

            // Both branches put the children ahead of rest. As a result, a whole subtree is
            // finished before the next sibling of the current tabble is handled.
            frontier = ho_digitato_qualcosa ? ListModule.Append(newfrontier, rest) : ListModule.Append(newfrontier, rest);
            // Every item after the first added one sees true.
            theTopmostTabbleHasBeenSelected = true;
          }
          else {
            frontier = rest;
          }
        }
        // Reached only through the empty-path break.
        Tabbles_decl.fail2<Microsoft.FSharp.Core.Unit>("9rkemss");
        return;
    }

  public static void activateSearchDesktop(Tabbles_decl.logicalTabbleWithInitData ak, Tabbles_decl.HtwaHandle htwa, FSharpOption<Misc.ctToHighlight> ctToHighlight, Tabbles_decl.userData uid)
  {
    // Queues an OpenTabbleContinuation for the tabble, handle and optional item to highlight on
    // Misc.execInThread.
    Misc.execInThread.Invoke(new OpenTabbleContinuation(ak, htwa, ctToHighlight, uid));
  }

  public static void createOrActivateFp(Tabbles_decl.userData uid)
  {
    // Queues an ActivateOrOpenSearchDesktop for the user on Misc.execInThread.
    Misc.execInThread.Invoke(new ActivateOrOpenSearchDesktop(uid));
  }

  /// <summary>
  /// Runs one dialog per folder and sorts each result into an accumulator. New entries are
  /// prepended, so lists come back in reverse order of processing. The returned tuple orders them
  /// untagged, no-permission tags, started in background, decreased tabbles, general no-permission,
  /// which is not the parameter order.
  /// </summary>
  internal static Tuple<FSharpList<Tabbles_decl.fileInDbFormat>, FSharpList<string>, FSharpList<Tabbles_decl.fileInDbFormat>, FSharpList<Tabbles_decl.ctInDbFormat>, FSharpList<Tabbles_decl.fileInDbFormat>> UntagFoldersWithDialogs(
    FSharpList<Tabbles_decl.phTag> akStrL, System.Windows.Window owner, FSharpList<Tabbles_decl.fileInDbFormat> folders, FSharpList<Tabbles_decl.fileInDbFormat> untagged,
    FSharpList<string> notUntaggedNoPermission, FSharpList<Tabbles_decl.fileInDbFormat> notUntaggedNoPermInGeneral, FSharpList<Tabbles_decl.fileInDbFormat> startedUntaggingInBg,
    FSharpList<Tabbles_decl.ctInDbFormat> decreasedTabbles, FSharpOption<MiscAfterDb2.UntagChoice.preference> whatToDoForThisFolder)
  {
    while (!folders.IsEmpty)
    {
      Tabbles_decl.fileInDbFormat folder = folders.Head;
      FSharpList<Tabbles_decl.fileInDbFormat> remaining = folders.Tail;
      // remaining.Length tells the dialog how many folders come after this one. With three
      // folders, the first call receives 2.
      FSharpOption<Tuple<dbFunctionsWithTransactions.untagFolderResult, FSharpOption<MiscAfterDb2.UntagChoice.preference>>> choice =
        MiscAfterDb2.maybeShowDialogUntagRecursivelyForFolder(folder, whatToDoForThisFolder, remaining.Length, akStrL, owner);
      // None from the dialog stops the whole loop. Folders not yet visited are left out of every
      // result list, and the partial results are returned.
      if (choice == null)
        break;

      // The preference chosen here is passed to the next folder's dialog.
      whatToDoForThisFolder = choice.Value.Item2;
      dbFunctionsWithTransactions.untagFolderResult result = choice.Value.Item1;
      folders = remaining;

      if (result.IsUfRecTaggingStarted)
      {
        startedUntaggingInBg = FSharpList<Tabbles_decl.fileInDbFormat>.Cons(folder, startedUntaggingInBg);
      }
      else
      {
        // Every result that is not a started recursive untag is taken to be UfNonRec.
        dbFunctionsWithTransactions.untagResultSingleFile single = ((dbFunctionsWithTransactions.untagFolderResult.UfNonRec)result).item;
        if (single is dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission)
        {
          string tag = ((dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission)single).tagForWhichYouDontHavePermission;
          // Only the tag name is kept for this case, not the folder.
          notUntaggedNoPermission = FSharpList<string>.Cons(tag, notUntaggedNoPermission);
        }
        else if (single is dbFunctionsWithTransactions.untagResultSingleFile.UrOk)
        {
          FSharpList<Tabbles_decl.ctInDbFormat> lost = ((dbFunctionsWithTransactions.untagResultSingleFile.UrOk)single).ctsWhichLostTags;
          untagged = FSharpList<Tabbles_decl.fileInDbFormat>.Cons(folder, untagged);
          // Contents that lost tags are added ahead of those already collected.
          decreasedTabbles = ListModule.Append(lost, decreasedTabbles);
        }
        else
        {
          // Any other single-file result counts as a general permission failure for this folder.
          notUntaggedNoPermInGeneral = FSharpList<Tabbles_decl.fileInDbFormat>.Cons(folder, notUntaggedNoPermInGeneral);
        }
      }
    }
    return Tuple.Create(untagged, notUntaggedNoPermission, startedUntaggingInBg, decreasedTabbles, notUntaggedNoPermInGeneral);
  }

  internal static void ShowUntagResultPopup(FSharpList<Tabbles_decl.phTag> akStrL, Tabbles_decl.ctInDbFormat singoloCt, Microsoft.FSharp.Core.Unit unitVar)
  {
    // These tags are shown in the popup. They are fetched for this one content only.
    FSharpList<Tabbles_decl.phTag> tagsOfCt = dbFunctionsWithTransactions.getTagsOfCtsMerged("9 untagCtsMaybeRecursiveAndPopup",
      FSharpList<Tabbles_decl.ctInDbFormat>.Cons(singoloCt, FSharpList<Tabbles_decl.ctInDbFormat>.Empty));

    FSharpOption<System.Windows.Media.ImageSource> icon;
    // Only file contents get an icon, read from the registry. A URL or generic content gets None.
    if (!(singoloCt is Tabbles_decl.ctInDbFormat.CtUrl) && !(singoloCt is Tabbles_decl.ctInDbFormat.CtGen))
    {
      Tabbles_decl.fileInDbFormat file = ((Tabbles_decl.ctInDbFormat.CtFile)singoloCt).Item;
      icon = FSharpOption<System.Windows.Media.ImageSource>.Some(MiscBeforeDb.icon_of_file_from_registry(Misc.iconSize.NewIpuHighResVista(Misc.regularJumbo.Regular), file));
    }
    else
    {
      icon = null;
    }

    string name;
    // The display name is the description for URL and generic contents, and the file name without
    // its directory for files.
    if (singoloCt is Tabbles_decl.ctInDbFormat.CtUrl)
      name = ((Tabbles_decl.ctInDbFormat.CtUrl)singoloCt).Item.luDesc;
    else if (singoloCt is Tabbles_decl.ctInDbFormat.CtGen)
      name = ((Tabbles_decl.ctInDbFormat.CtGen)singoloCt).Item.lgDesc;
    else
      name = System.IO.Path.GetFileName(((Tabbles_decl.ctInDbFormat.CtFile)singoloCt).Item.fiPathInDbFormat);

    // With exactly one tag, the message names both the item (F) and the tag (T). With zero tags or
    // more than one, it names only the item.
    if (!akStrL.IsEmpty && akStrL.Tail.IsEmpty)
    {
      Tabbles_decl.phTag onlyTag = akStrL.Head;
      popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.detached1_2r.Replace("(F)", name).Replace("(T)", onlyTag.pgName),
        FSharpList<Tuple<string, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorNormal, icon, tagsOfCt);
      return;
    }
    popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.untaggedAsRequested.Replace("(F)", name),
      FSharpList<Tuple<string, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorNormal, icon, tagsOfCt);
  }
}
