/*
 * Reacts to tabble changes on the desktop and in file panels: it renames tabbles, moves a panel to
 * its folder's parent, pulses a tabble control, updates tabble elements, searches tabble trees and
 * decides what a double-click would do. Heavier work is handed to Misc.execInThread as small work
 * objects. Every read or change of a WPF control goes through Tabbles_decl.gui2 at Background
 * dispatcher priority. The tree searches keep their own work list on the calling side and ask gui2
 * for each header and each next list of items. UpdateTabbleElement fetches data first, then builds
 * or updates the control, then pulses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Data.Linq;
using System.Data.Sql;
using Db;
using System.Linq;
using BelmeVan;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.VisualBasic;
using Exception = System.Exception;
using InputBox = Microsoft.VisualBasic.Interaction;
using ConnectionState = System.Data.ConnectionState;

public static partial class mainRec
{
  /// <summary>
  /// Only set-case tabbles whose set tag is 0 (tags) or 1 (folders) are renamed in the background;
  /// any other shape goes to fail2.
  /// </summary>
  public static void updatePanelsAfterRenameTabble(Misc.AkEntry aka, Tabbles_decl.userData uid, string nome_des)
  {
    Tabbles_decl.phTabble renamedTabble = aka.tabble;
    bool isRenameable;
    // Any tabble that is not a Pts set goes to fail2, and whatever fail2 returns decides whether
    // the rename goes ahead.
    if (!(renamedTabble is Tabbles_decl.phTabble.Pts))
    {
      isRenameable = Tabbles_decl.fail2<bool>("134bg89utkeksmnxcncbnerbfc");
    }
    else
    {
      Tabbles_decl.physicalTabbleSet tabbleSet = ((Tabbles_decl.phTabble.Pts) renamedTabble).Item;
      switch (tabbleSet.Tag)
      {
        case Tabbles_decl.physicalTabbleSet.Tags.PtsTag:
          isRenameable = true;
          break;
        case Tabbles_decl.physicalTabbleSet.Tags.PtsFolder:
          isRenameable = true;
          break;
        default:
          isRenameable = Tabbles_decl.fail2<bool>("134bg89utkeksmnxcncbnerbfc");
          break;
      }
    }
    if (isRenameable)
    {
      // The entry, the user data and the new name are packed into one RenameTabbleWork and passed
      // to execInThread; nothing after this call depends on its result.
      Misc.execInThread.Invoke(new RenameTabbleWork(aka, uid, nome_des));
    }
  }

  public static void renameTagAndShowPopup(
    Tabbles_decl.phTag ltOld,
    string nome_des,
    Misc.AkEntry aka,
    Tabbles_decl.userData uid
  )
  {
    // No popup is built here; the old tag, new name, entry and user data are only packed into
    // RenameTabbleAction and handed to execInThread.
    Misc.execInThread.Invoke(new RenameTabbleAction(ltOld, nome_des, aka, uid));
  }

  public static void go_to_parent_dir(
      wnd_file_panel fp,
      Tabbles_decl.userData uid,
      FSharpFunc<
        Tabbles_decl.phTabble,
        FSharpFunc<
          Tabbles_decl.HtwaHandle,
          FSharpFunc<
            bool,
            FSharpFunc<
              wnd_file_panel,
              FSharpFunc<
                FSharpOption<Misc.ctToHighlight>,
                FSharpFunc<
                  Misc.reset_file_filter,
                  FSharpFunc<Misc.forceRebuildTree, FSharpFunc<Tabbles_decl.userData, FSharpFunc<Tabbles_decl.initTabbleElementData, Unit>>>
                >
              >
            >
          >
        >
      > activateSearchFp)
  {
    // Runs before the panel is read, so nothing in this method starts until that check has
    // returned.
    Tabbles_decl.verificaCheLaGuiNonSiaBloccata();

    // The panel's matching folder shortcuts are made into a list so they can be counted; only a
    // panel with exactly one match can go up a level.
    var candidatiForShortcut = SeqModule.ToList<Tabbles_decl.logicalFolderShortcut>(
      new MatchingFolderSequence(fp, null, null, null, null, null, 0, null)
    );
    int candidateCount = candidatiForShortcut.Length;

    // For example, 0 matches show cannotgo_q, and 2 or more show cannotgo2_q; in both cases
    // nothing is opened.
    if (candidateCount == 0)
    {
      popup.showPopup(
        BelmeVan.Resource1.keyp,
        BelmeVan.Resource1.cannotgo_q,
        FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty
      );
      return;
    }
    else if (candidateCount > 1)
    {
      popup.showPopup(
        BelmeVan.Resource1.keyp,
        BelmeVan.Resource1.cannotgo2_q,
        FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty
      );
      return;
    }
    else
    {
      // The list is known to hold exactly one element here, so headSafe2 does not reach its
      // empty-list case.
      Tabbles_decl.logicalFolderShortcut isSc =
        ListUtils.headSafe2<Tabbles_decl.logicalFolderShortcut>(
          "vcjnvcms3e787e3",
          candidatiForShortcut
        );

      // The shortcut's disk id and path in db format are turned into a local path; None, which is
      // null in F#'s option form, means no local path and leads to the "youare" popup.
      FSharpOption<string> fullLocalPath = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(isSc.lfDiskId, isSc.lfPathInDbFormat);

      if (fullLocalPath != null)
      {
        var directoryName = fullLocalPath.Value;

        // Directory.GetParent returns null for a root such as a bare drive, so a shortcut at the
        // root also ends in the "youare" popup below.
        var directoryInfo = System.IO.Directory.GetParent(directoryName);
        if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.IO.DirectoryInfo>(
              directoryInfo,
              (System.IO.DirectoryInfo)null))
        {
          // The parent is wrapped in Some and opened along with the single shortcut and the search
          // callback that the caller passed in.
          OpenParentDirectory(fp, uid, activateSearchFp, isSc, FSharpOption<System.IO.DirectoryInfo>.Some(directoryInfo), null);
          return;
        }
        else
        {
          popup.showPopup(
            BelmeVan.Resource1.infoLong,
            BelmeVan.Resource1.youare,
            FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty
          );
          return;
        }
      }
      else
      {
        popup.showPopup(
          BelmeVan.Resource1.infoLong,
          BelmeVan.Resource1.youare,
          FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty
        );
        return;
      }
    }
  }

  internal static void AnimatePulse(
    TabbleControl tc,
    Misc.Pulse puls,
    Unit unitVar
  )
  {
    ITabbleNucleus nucleus = tc.tcNucleus;
    if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<ITabbleNucleus>(
          nucleus,
          (ITabbleNucleus)null))
    {
      // When the nucleus element's layout transform is a ScaleTransform, the render origin is set
      // to 0.5 × ScaleX on both axes; ScaleX 1.0 gives (0.5, 0.5), the centre, and ScaleX 2.0
      // gives (1.0, 1.0).
      System.Windows.Media.Transform layoutTransform = tc.tcNucleus.itnFwel.LayoutTransform;

      var scaleTransform = layoutTransform as System.Windows.Media.ScaleTransform;
      if (scaleTransform != null)
      {
        System.Windows.FrameworkElement fe = tc.tcNucleus.itnFwel;
        double sx = scaleTransform.ScaleX;
        double origin = 0.5 * sx;
        fe.RenderTransformOrigin = new System.Windows.Point(origin, origin);
      }
    }
    // The flag is set before either animation starts; only the X animation's Completed handler
    // resets it, through PulsatingResetHandler.
    tc.tcIsPulsating = true;

    var duration = new System.Windows.Duration(System.TimeSpan.FromSeconds(0.25));

    var doubleAnimation = new System.Windows.Media.Animation.DoubleAnimation();
    doubleAnimation.Duration = duration;
    var da1 = doubleAnimation;

    double? toValue;

    // Target scale: tag 0 gives 1.4, tag 2 goes to fail2, and every other tag gives 1.8.
    switch (puls.Tag)
    {
      case 0:
        toValue = 1.4;
        break;
      case 2:
        toValue = Tabbles_decl.fail2<double?>("vf9vf9");
        break;
      default:
        toValue = 1.8;
        break;
    }
    da1.To = toValue;

    // Only tag 1 repeats. With AutoReverse each pass grows for 0.25 s and shrinks for 0.25 s, so
    // tag 1 runs two 0.5 s passes, 1 s in all.
    switch (puls.Tag)
    {
      case 1:
        doubleAnimation.RepeatBehavior = new System.Windows.Media.Animation.RepeatBehavior(2d);
        break;
    }

    doubleAnimation.AutoReverse = true;

    doubleAnimation.Completed += new System.EventHandler(new PulsatingResetHandler(tc).Invoke);

    // BeginAnimation with the default handoff replaces any animation already running on ScaleX, so
    // a new pulse cuts off an older one.
    tc.tcNucleusRenderTransformScale.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleXProperty, doubleAnimation);

    var doubleAnimation2 = new System.Windows.Media.Animation.DoubleAnimation();
    doubleAnimation2.Duration = duration;
    var da2 = doubleAnimation2;

    double? toValue2;

    // The Y animation repeats the X settings exactly, so both axes stay in step and end together;
    // that is why one Completed handler is enough.
    switch (puls.Tag)
    {
      case 0:
        toValue2 = 1.4;
        break;
      case 2:
        toValue2 = Tabbles_decl.fail2<double?>("vf9vf9");
        break;
      default:
        toValue2 = 1.8;
        break;
    }

    da2.To = toValue2;

    switch (puls.Tag)
    {
      case 1:
        doubleAnimation2.RepeatBehavior = new System.Windows.Media.Animation.RepeatBehavior(2d);
        break;
    }

    doubleAnimation2.AutoReverse = true;

    tc.tcNucleusRenderTransformScale.BeginAnimation(System.Windows.Media.ScaleTransform.ScaleYProperty, doubleAnimation2);

    return;
  }

  internal static void UpdateTabbleElement(
    Tabbles_decl.userData uid,
    Tabbles_decl.phTabble ak,
    Misc.Pulse puls,
    wnd_file_panel fp,
    FSharpOption<Tuple<int, TabbleControl>> isInFpBody,
    Unit unitVar)
  {
    // The tabble counts as present in the panel when any entry of fp.sas matches its key under
    // KeyMatchPredicate2.
    bool isInFp = SeqModule.Exists<ActiveTabbleEntry>(
      new KeyMatchPredicate2(ak),
      (IEnumerable<ActiveTabbleEntry>)(object)fp.sas
    );

    // The tabble keys that TabbleKeySequence yields for the panel become the parents used when
    // moving.
    var parentsForMoving = Tabbles_decl.labParentsForMoving.NewLpAtb(
      SeqModule.ToList<Tabbles_decl.phTabble>(
        new TabbleKeySequence(fp, null, null, 0, null)
      )
    );

    bool notOnlyWorkspace = true;
    FSharpList<Tabbles_decl.activeTabbleAndData> ats = fp.ats;

    // notOnlyWorkspace turns false only when the panel has exactly one active tabble and that
    // tabble equals the user's workspace tabble; an empty list leaves it true.
    if (ats.TailOrNull != null)
    {
      if (ats.TailOrNull.TailOrNull == null)
      {
        Tabbles_decl.activeTabbleAndData onlyAt = ats.HeadOrDefault;
        Tabbles_decl.phTabble atd_ak = onlyAt.atdAt.at_ak;
        if (atd_ak.Equals((object)uid.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer))
        {
          notOnlyWorkspace = false;
        }
      }
    }

    Misc.myLog.printDisp.Invoke("uiInitOrUpdateTabbleElementGetData [ak]  = " + Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_fileName, ak));

    bool critSecFlag = Tabbles_decl.critSec<bool>(new ShowTagsThunk());

    // Data is fetched for the one-element list [ak] and the first result's ltiDat is taken; the
    // critSec flag is passed on to that query.
    Tabbles_decl.initTabbleElementData isInit = ListUtils.headSafe2<Tabbles_decl.logicalTabbleWithInitData>(
      "dfknvjfnj",
      dbFunctionsWithTransactions.uiInitOrUpdateTabbleElementGetData(
        critSecFlag,
        "onAksModifiedInDbUpdateDesktopAndFps",
        FSharpList<Tabbles_decl.phTabble>.Cons(ak, FSharpList<Tabbles_decl.phTabble>.Empty)
      )
    ).ltiDat;

    // TabbleControlUpdater runs on the GUI and returns an option; None, seen here as null, means
    // no control was produced, so there is nothing to pulse.
    FSharpOption<TabbleControl> tco =
      Tabbles_decl.gui2<FSharpOption<TabbleControl>>(
        System.Windows.Threading.DispatcherPriority.Background
      ).Invoke(new TabbleControlUpdater(
        uid,
        ak,
        fp,
        isInFpBody,
        isInFp,
        parentsForMoving,
        notOnlyWorkspace,
        isInit
      ));

    if (tco == null)
    {
      return;
    }

    TabbleControl item = tco.Value;

    // Tag 2 never pulses; it is also the tag that AnimatePulse sends to fail2.
    switch (puls.Tag)
    {
      case 2:
        break;
      default:
        Tabbles_decl.gui2<Unit>(
          System.Windows.Threading.DispatcherPriority.Background
        ).Invoke(new PulseInvoker(puls, item));
        break;
    }
  }

  internal static FSharpFunc<
    Tabbles_decl.initTabbleElementData,
    FSharpFunc<
      FSharpList<Tabbles_decl.phTabble>,
      FSharpFunc<
        FSharpOption<System.Windows.Controls.TreeViewItem>,
        FSharpFunc<
          Tabbles_decl.labParentsForMoving,
          FSharpFunc<
            System.Windows.Style,
            FSharpFunc<
              IEnumerable<Tuple<FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>,
              Unit
            >
          >
        >
      >
    >
  > CreateTreeElementUpdater(
    Tabbles_decl.userData uid,
    Tabbles_decl.phTabble ak,
    wnd_file_panel fp,
    Misc.bringIntoView bringAkIntoView,
    Tabbles_decl.phTabble ak2)
  {
    // The five arguments are captured in a TreeElementUpdater, which is returned as a curried
    // function for the caller to apply later.
    return new TreeElementUpdater(uid, ak, fp, bringAkIntoView, ak2);
  }

  /// <summary>
  /// Walks the tree using frontier as a work list. Each item's header tabble is read through gui2
  /// and compared with oldAk when given, otherwise with ak, ignoring folder names. The pairs that
  /// TreeItemRestyler returns for a match are appended to deleted in visit order.
  /// </summary>
  internal static FSharpList<Tuple<FSharpOption<System.Windows.Controls.TreeViewItem>, bool>> CollectMatchingTreeItems(
    Tabbles_decl.phTabble ak,
    FSharpOption<Tabbles_decl.phTabble> oldAk,
    wnd_file_panel fp,
    FSharpList<System.Windows.Controls.TreeViewItem> frontier,
    FSharpList<Tuple<FSharpOption<System.Windows.Controls.TreeViewItem>, bool>> deleted)
  {
    // An F# list whose TailOrNull is null is empty, so the loop stops when the work list runs out.
    while (frontier.TailOrNull != null)
    {
      System.Windows.Controls.TreeViewItem item = frontier.HeadOrDefault;
      FSharpList<System.Windows.Controls.TreeViewItem> tail = frontier.TailOrNull;

      ucTabbleTree tabbleTree = Tabbles_decl.gui2<ucTabbleTree>(
        System.Windows.Threading.DispatcherPriority.Background
      ).Invoke(new HeaderTabbleThunk(item));

      bool matchesAk = oldAk != null
        ? Misc.tabbleEqualIgnoringFolderName(tabbleTree.m_ak, oldAk.Value)
        : Misc.tabbleEqualIgnoringFolderName(tabbleTree.m_ak, ak);

      FSharpList<Tuple<FSharpOption<System.Windows.Controls.TreeViewItem>, bool>> one_deleted;

      if (matchesAk)
        one_deleted = Tabbles_decl.gui2<FSharpList<Tuple<FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>>(
          System.Windows.Threading.DispatcherPriority.Background
        ).Invoke(new TreeItemRestyler(fp, item));
      else
        one_deleted = FSharpList<Tuple<FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>.Empty;

      // ItemAppendThunk builds the next work list from the current item and the rest of the list;
      // it runs on the GUI because it touches the item.
      FSharpList<System.Windows.Controls.TreeViewItem> three_rest = Tabbles_decl.gui2<FSharpList<System.Windows.Controls.TreeViewItem>>(
        System.Windows.Threading.DispatcherPriority.Background
      ).Invoke(new ItemAppendThunk(item, tail));

      deleted = Operators.op_Append<Tuple<FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>(
        deleted,
        one_deleted
      );

      frontier = three_rest;
    }
    return deleted;
  }

  /// <summary>
  /// Same work-list walk as CollectMatchingTreeItems, but each entry carries the path of tabbles
  /// taken so far. The match here uses full equality, so folder names are compared too.
  /// </summary>
  internal static FSharpList<Tuple<System.Windows.Controls.TreeViewItem, FSharpList<Tabbles_decl.phTabble>>> FindTreeItemsWithParent(
  Tabbles_decl.phTabble akCheIlParentDeveAvere,
  FSharpList<Tuple<System.Windows.Controls.TreeViewItem, FSharpList<Tabbles_decl.phTabble>>> front,
  FSharpList<Tuple<System.Windows.Controls.TreeViewItem, FSharpList<Tabbles_decl.phTabble>>> trovati)
  {
    while (front.TailOrNull != null)
    {
      System.Windows.Controls.TreeViewItem item = front.HeadOrDefault.Item1;
      FSharpList<Tuple<System.Windows.Controls.TreeViewItem, FSharpList<Tabbles_decl.phTabble>>> tail = front.TailOrNull;
      FSharpList<Tabbles_decl.phTabble> path = front.HeadOrDefault.Item2;

      ucTabbleTree tabbleTree = Tabbles_decl.gui2<ucTabbleTree>(
        System.Windows.Threading.DispatcherPriority.Background
      ).Invoke(new HeaderTabbleThunk(item));

      // A match is put at the front of trovati together with its header tabble put in front of its
      // path. Results therefore come out in reverse visit order, and each path starts from the
      // match.
      FSharpList<Tuple<System.Windows.Controls.TreeViewItem, FSharpList<Tabbles_decl.phTabble>>> found = tabbleTree.m_ak.Equals((object)akCheIlParentDeveAvere, LanguagePrimitives.GenericEqualityComparer)
        ? FSharpList<Tuple<System.Windows.Controls.TreeViewItem, FSharpList<Tabbles_decl.phTabble>>>.Cons(
            new Tuple<System.Windows.Controls.TreeViewItem, FSharpList<Tabbles_decl.phTabble>>(
              item,
              FSharpList<Tabbles_decl.phTabble>.Cons(tabbleTree.m_ak, path)
            ),
            trovati
          )
        : trovati;

      // ChildPathListThunk builds the next front from the item, the remaining entries, the path
      // and the header, all on the GUI.
      FSharpList<Tuple<System.Windows.Controls.TreeViewItem, FSharpList<Tabbles_decl.phTabble>>> nextFront = Tabbles_decl.gui2<FSharpList<Tuple<System.Windows.Controls.TreeViewItem, FSharpList<Tabbles_decl.phTabble>>>>(
        System.Windows.Threading.DispatcherPriority.Background
      ).Invoke(new ChildPathListThunk(item, tail, path, tabbleTree));

      trovati = found;
      front = nextFront;
    }
    return trovati;
  }

  public static void onAksModifiedInDbUpdateDesktopAndFps(
    FSharpList<
      Tuple<
        Tabbles_decl.phTabble,
        Misc.Pulse,
        FSharpOption<Tabbles_decl.phTabble>,
        Misc.updateTabbleInTree
      >
    > aksActions,
    Tabbles_decl.userData uid)
  {
    // Each tuple holds the tabble, its pulse, the optional old tabble and how the tree should be
    // updated; the whole list goes to AksActionsRunner through execInThread.
    Misc.execInThread.Invoke(new AksActionsRunner(aksActions, uid));
  }

  internal static void CloseQuickDialog(Misc.tabble_menu_kind tkm, Unit unitVar0)
  {
    Misc.tabble_menu_kind.Tkm_quick_dialog quickDialogKind;
    Misc.DialogMenuData item;

    // Only a quick-dialog menu kind has a dialog to close; every other kind returns without doing
    // anything.
    if (tkm is Misc.tabble_menu_kind.Tkm_clickedTabbleInTree ||
        !(tkm is Misc.tabble_menu_kind.Tkm_quick_dialog))
    {
      return;
    }

    quickDialogKind = (Misc.tabble_menu_kind.Tkm_quick_dialog)tkm;
    item = quickDialogKind.item;
    item.dialog.Close();
  }

  internal static Misc.cosaSuccederebbeAlDoppioClickSulTabble WhatDoubleClickWouldDo(
    Tabbles_decl.userData uid,
    FSharpList<Misc.AkEntry> akas,
    FSharpOption<wnd_file_panel> mfp2,
    Unit unitVar)
  {
    // mfp2 must hold a panel, because Value is read before any other check.
    var mfp2Fp = mfp2.Value;

    // Only a list with exactly one entry gets a decision; an empty list or two or more entries
    // give CsaUndefined.
    if (akas.TailOrNull != null && akas.TailOrNull.TailOrNull == null)
    {
      var pattern = akas.HeadOrDefault;
      var targetFolder = pattern.tabble as Tabbles_decl.phTabble.Pts;

      bool matchesFolder = targetFolder != null && targetFolder.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder;

      bool atFolderAlreadyPresent;
      // For a folder tabble, the result is Close when any active tabble in the panel passes
      // FolderParentFilter2 for that folder's shortcut.
      if (matchesFolder)
      {
        Tabbles_decl.logicalFolderShortcut folder = ((Tabbles_decl.physicalTabbleSet.PtsFolder)targetFolder.Item).Item;
        atFolderAlreadyPresent = SeqModule.Exists<Tabbles_decl.activeTabbleAndData>(
          new FolderParentFilter2(folder),
          mfp2Fp.ats);
      }
      else
        atFolderAlreadyPresent = false;

      if (atFolderAlreadyPresent)
        return Misc.cosaSuccederebbeAlDoppioClickSulTabble.CsaClose;

      // For any kind of tabble, an active tabble matching the entry under AkaMatchFilter also
      // gives Close.
      bool atAlreadyPresent = SeqModule.Exists<Tabbles_decl.activeTabbleAndData>(
        new AkaMatchFilter(pattern),
        mfp2Fp.ats);

      if (!atAlreadyPresent)
      {
        if (matchesFolder)
          return Misc.cosaSuccederebbeAlDoppioClickSulTabble.CsaOpen;
        else
        {
          // A tabble that is neither a folder nor already open opens on its own only if the
          // panel's single active tabble is the workspace. For example, [workspace] gives Open,
          // while [workspace, tag] or an empty list gives Combine.
          bool workspaceFpHasSingleWorkspaceAt;
          if (SeqModule.Exists<Tabbles_decl.activeTabbleAndData>(new WorkspaceTabbleFilter(uid), mfp2Fp.ats))
            workspaceFpHasSingleWorkspaceAt = mfp2Fp.ats.Length == 1;
          else
            workspaceFpHasSingleWorkspaceAt = false;

          if (workspaceFpHasSingleWorkspaceAt)
            return Misc.cosaSuccederebbeAlDoppioClickSulTabble.CsaOpen;

          else
            return Misc.cosaSuccederebbeAlDoppioClickSulTabble.CsaCombine;
        }
      }
      else
        return Misc.cosaSuccederebbeAlDoppioClickSulTabble.CsaClose;
    }

    return Misc.cosaSuccederebbeAlDoppioClickSulTabble.CsaUndefined;
  }

  internal static string DoubleClickActionLabel(Misc.AkEntry aka, Unit unitVar0)
  {
    // Folder sets get the enter-folder label; any other tabble, tag sets included, gets the open
    // label.
    var cons = aka.tabble as Tabbles_decl.phTabble.Pts;

    if (cons != null)
      if (cons.Item is Tabbles_decl.physicalTabbleSet.PtsFolder)
        return BelmeVan.Resource1.enter_folder;

    return BelmeVan.Resource1.openTabble;
  }
}
