/*
 * Opens a tabble in a file panel, activates an open panel or opens a search desktop, untags files
 * and folders and reports the outcome, and supports deleting tabbles and closing the panels that
 * show them. Each class is an F# closure whose Invoke does one step. Callers pass these closures
 * to list functions, to Tabbles_decl.critSec, or to RunOnDispatcher so that window work runs on
 * the UI thread. The shared state is Misc.g_fps, the list of open file panels, which is read,
 * iterated or replaced by several of these closures. In these closures, returning null stands for
 * the F# unit value.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;
using activeTabbleAndData = Tabbles_decl.activeTabbleAndData;
using active_tabble = Tabbles_decl.active_tabble;
using ctInDbFormat = Tabbles_decl.ctInDbFormat;
using fileInDbFormat = Tabbles_decl.fileInDbFormat;
using formulaWithData = Tabbles_decl.formulaWithData;
using phTabble = Tabbles_decl.phTabble;
using phTag = Tabbles_decl.phTag;
using physicalTabbleSet = Tabbles_decl.physicalTabbleSet;
using popupKind = Tabbles_decl.popupKind;
using resultGetVolumeInfoOfDiskId = Tabbles_decl.resultGetVolumeInfoOfDiskId;
using userData = Tabbles_decl.userData;
using wnd_file_panel = BelmeVan.wnd_file_panel;

public static partial class mainRec
{
  internal partial class OpenTabbleContinuation : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// Records the visit and starts a usage update, then works out which active tabbles to show. If
    /// there are any, it creates or reuses a panel and shows it. If there are none, it explains why
    /// with a popup or a log line.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      {
        var fkdTabble = (formulaWithData.NewFkdTabble(TabbleWithInitData));
        Misc.updateVisitedLocationsHistory(fkdTabble);
        // The usage update runs on a separate thread, so the rest of this method does not wait for
        // it.
        Misc.execInThreadForceNewThread.Invoke(new UpdateUsageAction(TabbleWithInitData,
                                                       uid));

        FSharpOption<FSharpList<activeTabbleAndData>> ats;

        {
          // Only a Pts that wraps a PtsFolder takes the folder branch. Every other phTabble shape
          // becomes a single active tabble in the else branch, so ats is None only when it comes
          // from the folder branch.
          var akFromNext = TabbleWithInitData.ltiLt as phTabble.Pts;
          if (akFromNext != null && akFromNext.Item is physicalTabbleSet.PtsFolder)
          {
            var folder = ((physicalTabbleSet.PtsFolder) akFromNext.Item).Item;
            // The disk id and database path are turned into a local path. None here leaves ats as
            // None, which the else branch further down explains by looking up the volume.
            var loc = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(folder.lfDiskId,
                                                                     folder.lfPathInDbFormat);
            if (loc != null)
            {
              var path = loc.Value;
              // Each path that getPathsToPath2 returns for the folder is mapped, together with its
              // index, to an optional active tabble.
              var paths = Misc.getPathsToPath2(path, FSharpList<string>.Empty);
              var paths2 = ListModule.MapIndexed<string, FSharpOption<activeTabbleAndData>>
                  (new ActiveTabbleMapperFunc(htwa,
                           uid,
                           folder,
                           paths), paths);

              // selsom keeps only the Some values. A non-null TailOrNull means the F# list is not
              // empty. For example, if every path maps to None, the list is empty and ats becomes
              // None.
              var selTupOut = ListUtils.selsom<activeTabbleAndData>(paths2);
              if (selTupOut.TailOrNull != null)
                ats = FSharpOption<FSharpList<activeTabbleAndData>>.Some(selTupOut);
              else
                ats = null;
            }
            else
              ats = null;
          }
          else
          {
            // A non-folder tabble opens as one active tabble built from its logical tabble and the
            // current htwa, carrying its init data.
            ats = FSharpOption<FSharpList<activeTabbleAndData>>.Some(
                FSharpList<activeTabbleAndData>.Cons(new activeTabbleAndData
                                                         (new active_tabble
                                                              (TabbleWithInitData.ltiLt,
                                                               htwa),
                                                          TabbleWithInitData.ltiDat),
                                                     FSharpList<activeTabbleAndData>.Empty));
          }
        }

        if (ats != null)
        {
          var ats2 = ats.Value;
          {
            var ats3 = mainSplit2.seNecessarioAggiungiAskUsedODesktop(ats2, uid);

            // Item1 is the panel to use and Item2 tells whether it was just created.
            var recResFp = mainRec.createNewFilePanelOrReuse(ats3, uid);
            var panel_rep = recResFp.Item1;
            var isNew = recResFp.Item2;

            // Showing the window is queued on the UI dispatcher at Normal priority.
            Tabbles_decl.RunOnDispatcher<object, Unit>(null,
                                                       DispatcherPriority.Normal,
                                                       new ShowFilePanelAction2(panel_rep, isNew));

            // When there is an item to highlight, the address bar is animated and the window
            // rebuilt even for a reused panel. Without one, only a new panel is rebuilt, so a
            // reused panel keeps its current view. Both calls pass ForceRebuildTreeNo.
            if (ctToHighlight != null)
            {
              animateAddressBarAndRebuildFileWindow(Misc.forceRebuildTree.ForceRebuildTreeNo,
                                                    panel_rep,
                                                    ctToHighlight,
                                                    uid);
            }
            else
            {
              if (isNew)
              {
                animateAddressBarAndRebuildFileWindow(Misc.forceRebuildTree.ForceRebuildTreeNo,
                                                      panel_rep,
                                                      null,
                                                      uid);
              }
            }
          }

          return null;
        }
        else
        {
          // This point is reached only when no active tabble was found. For a folder tabble, the
          // disk's volume info is used to explain the failure.
          var ptsE = TabbleWithInitData.ltiLt as phTabble.Pts;

          if (ptsE != null && ptsE.Item is physicalTabbleSet.PtsFolder)
          {
            var ptsEe = ((physicalTabbleSet.PtsFolder) ptsE.Item).Item;
            var volInfo = DiskId.getVolumeInfoOfDiskId(ptsEe.lfDiskId);

            // If the volume info is known, the error popup names the volume serial in place of
            // {S}. No panel opens.
            var _tmp1 = volInfo as resultGetVolumeInfoOfDiskId.RgviOk;
            if (_tmp1 != null)
            {
              var ok = _tmp1.Item;

              var msg =
                  Resource1.cannotOpenFolderOnDetachedDIsk2.Replace("{S}", ok.viVolumeSerial);

              popup.showPopup2(Resource1.error,
                               msg,
                               FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty,
                               popupKind.PkNormal,
                               Misc.popupColor.PopupColorError,
                               null,
                               FSharpList<phTag>.Empty);

              return null;
            }

            // Any result that is not RgviOk is cast to RgviFail. Its debug text goes to the log,
            // and the log call's result becomes this method's result.
            var sr = (resultGetVolumeInfoOfDiskId.RgviFail) volInfo;

            return Misc.myLog.printDisp.Invoke(sr.strDebug);
          }

          // ats is None only from the folder branch, which has already returned above, so this
          // fail2 call with its tag string marks a case the branches above do not produce.
          return Tabbles_decl.fail2<Unit>("vlbkfh38349ghu6hufesdgtyd");
        }
      }
    }
  }

  /// <summary>
  /// Returns the shared list Misc.g_fps as it is. ActivateOrOpenSearchDesktop reads it through
  /// critSec.
  /// </summary>
  [Serializable]
  internal class GetOpenFilePanels : FSharpFunc<Unit, FSharpList<wnd_file_panel>>
  {
    internal GetOpenFilePanels()
    {
    }

    public override FSharpList<wnd_file_panel> Invoke(Unit unitVar0)
    {
      return Misc.g_fps;
    }
  }

  /// <summary>
  /// Restores a minimized panel to Normal before calling Activate, so that the window becomes
  /// visible. The bool that Activate returns is ignored. This touches a Window, so it is run
  /// through the dispatcher.
  /// </summary>
  [Serializable]
  internal class ActivateFilePanel : FSharpFunc<Unit, Unit>
  {
    public wnd_file_panel FilePanel;

    internal ActivateFilePanel(wnd_file_panel fp)
    {
      this.FilePanel = fp;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      {
        if (((Window) FilePanel).WindowState == WindowState.Minimized)
          ((Window) FilePanel).WindowState = WindowState.Normal;
        else
        {
        }

        var actResult = ((Window) FilePanel).Activate();

        return null;
      }
    }
  }

  /// <summary>
  /// If any file panel is open, the head of g_fps is activated on the UI thread. Otherwise a search
  /// desktop for the user's workspace tabble is opened.
  /// </summary>
  [Serializable]
  internal class ActivateOrOpenSearchDesktop : FSharpFunc<Unit, Unit>
  {
    public userData uid;

    internal ActivateOrOpenSearchDesktop(userData uid)
    {
      this.uid = uid;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      var fps = Tabbles_decl.critSec<FSharpList<wnd_file_panel>>(new GetOpenFilePanels());
      // A non-null TailOrNull means at least one panel is open.
      if (fps.TailOrNull != null)
      {
        var topPanel = fps.HeadOrDefault;
        return Tabbles_decl.RunOnDispatcher<object, Unit>(null,
                                                          DispatcherPriority.Normal,
                                                          new ActivateFilePanel(topPanel));
      }

      // The ground-floor handle uses Htwagf_none. The string and flag arguments of the init data
      // are passed as they stand, with the user's generic colour and user name.
      var groundFloor = Tabbles_decl.HtwaHandle.NewHtwa_from_ground_floor(Tabbles_decl.htwagf.Htwagf_none);
      var initData = new Tabbles_decl.initTabbleElementData("--unused-c90rif9ko4",
                                                            FSharpOption<string>.Some("--ws"),
                                                            false,
                                                            true,
                                                            uid.udColorGeneric,
                                                            false,
                                                            FSharpOption<string>.Some(uid.udUserName),
                                                            false);
      // Passes null, which is None, as the third argument.
      mainRec.activateSearchDesktop(new Tabbles_decl.logicalTabbleWithInitData(uid.udWorkspaceTabble, initData),
                                    groundFloor,
                                    null,
                                    uid);
      return null;
    }
  }

  /// <summary>
  /// Maps an item to Some only when it is a CtFile whose fiIsDir is true. CtGen, any other case,
  /// and non-directory files give None.
  /// </summary>
  [Serializable]
  internal class ToDirectoryOption : FSharpFunc<ctInDbFormat, FSharpOption<fileInDbFormat>>
  {
    internal ToDirectoryOption()
    {
    }

    public override FSharpOption<fileInDbFormat> Invoke(ctInDbFormat _arg13)
    {
      {
        var _arg15 = _arg13;
        if (_arg15 is ctInDbFormat.CtGen || !(_arg15 is ctInDbFormat.CtFile))
          return null;

        var _tmp2 = (ctInDbFormat.CtFile) _arg13;
        var _fic = _tmp2.Item;
        return _fic.fiIsDir
                   ? FSharpOption<fileInDbFormat>.Some(_fic)
                   : null;
      }
    }
  }

  /// <summary>
  /// The complement of ToDirectoryOption: it returns false exactly when ToDirectoryOption returns
  /// Some. This lets UntagFilesAction split one list into folders and everything else, with every
  /// item going to exactly one side.
  /// </summary>
  [Serializable]
  internal class IsNotDirectoryFile : FSharpFunc<ctInDbFormat, bool>
  {
    internal IsNotDirectoryFile()
    {
    }

    public override bool Invoke(ctInDbFormat _arg14)
    {
      {
        var _arg16 = _arg14;
        if (_arg16 is ctInDbFormat.CtGen || !(_arg16 is ctInDbFormat.CtFile))
          return true;

        var _tmp2 = (ctInDbFormat.CtFile) _arg14;
        var _fic = _tmp2.Item;
        return !_fic.fiIsDir;
      }
    }
  }

  /// <summary>
  /// Shows the permission-denied untag popup. UntagFilesAction dispatches it when the database
  /// result for files is neither UrOk nor UrNoPermission.
  /// </summary>
  [Serializable]
  internal class ShowUntagPermissionDenied : FSharpFunc<Unit, Unit>
  {
    internal ShowUntagPermissionDenied()
    {
    }

    public override Unit Invoke(Unit unitVar0)
    {
      {
        popup.showPopupNoLists(Resource1.infoLong,
                               Resource1.untaggingNotDoneYouDontHavePermissionToUntagFiles,
                               popupKind.PkNormal,
                               Misc.popupColor.PopupColorError);

        return null;
      }
    }
  }

  /// <summary>
  /// Shows the same popup text as ShowUntagPermissionDenied. UntagFilesAction dispatches it when
  /// the folder step returns a non-empty Item5.
  /// </summary>
  [Serializable]
  internal class ShowUntagPermissionDeniedDup : FSharpFunc<Unit, Unit>
  {
    internal ShowUntagPermissionDeniedDup()
    {
    }

    public override Unit Invoke(Unit unitVar0)
    {
      {
        popup.showPopupNoLists(Resource1.infoLong,
                               Resource1.untaggingNotDoneYouDontHavePermissionToUntagFiles,
                               popupKind.PkNormal,
                               Misc.popupColor.PopupColorError);

        return null;
      }
    }
  }

  /// <summary>
  /// Hands one panel to mainSplit1.file_panel_cliccato_nel_vuoto. ForEachOpenFilePanel applies it
  /// to every panel.
  /// </summary>
  [Serializable]
  internal class NotifyFilePanelEmptyClick : FSharpFunc<wnd_file_panel, Unit>
  {
    internal NotifyFilePanelEmptyClick()
    {
    }

    public override Unit Invoke(wnd_file_panel fp)
    {
      mainSplit1.file_panel_cliccato_nel_vuoto(fp);

      return null;
    }
  }

  /// <summary>
  /// Applies NotifyFilePanelEmptyClick to each panel in g_fps, in list order. UntagFilesAction runs
  /// it inside critSec.
  /// </summary>
  [Serializable]
  internal class ForEachOpenFilePanel : FSharpFunc<Unit, Unit>
  {
    internal ForEachOpenFilePanel()
    {
    }

    public override Unit Invoke(Unit unitVar0)
    {
      {
        ListModule.Iterate<wnd_file_panel>(new NotifyFilePanelEmptyClick(), Misc.g_fps);

        return null;
      }
    }
  }

  /// <summary>
  /// Removes the tags in akStrL from the given items. Folders go through UntagFoldersWithDialogs
  /// and everything else goes through one database call. Afterwards it refreshes panels and shows
  /// the popups that match both results.
  /// </summary>
  [Serializable]
  internal class UntagFilesAction : FSharpFunc<Unit, Unit>
  {
    public FSharpList<ctInDbFormat> CtsToUntag;
    public FSharpList<phTag> akStrL;
    public Window owner;

    internal UntagFilesAction(FSharpList<ctInDbFormat> cts,
                              FSharpList<phTag> akStrL,
                              Window owner)
    {
      this.CtsToUntag = cts;
      this.akStrL = akStrL;
      this.owner = owner;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      {
        // Folders are collected as fileInDbFormat values, while cts2 holds every non-folder item.
        var fics = ListModule.Map(new ToDirectoryOption(), CtsToUntag);
        var fics2o = ListUtils.selsom<fileInDbFormat>(fics);
        var cts2 = ListModule.Filter(new IsNotDirectoryFile(), CtsToUntag);
        // The folder step starts from empty accumulators and None. Item2 holds tag names used
        // below as permission failures, Item4 the items reported as untagged, and Item5 decides
        // which popup branch runs.
        var tup = mainRec.UntagFoldersWithDialogs(akStrL,
                                                  owner,
                                                  fics2o,
                                                  FSharpList<fileInDbFormat>.Empty,
                                                  FSharpList<string>.Empty,
                                                  FSharpList<fileInDbFormat>.Empty,
                                                  FSharpList<fileInDbFormat>.Empty,
                                                  FSharpList<ctInDbFormat>.Empty,
                                                  null);

        var cts3 = tup.Item4;
        var resN = tup.Item2;
        var dundo = tup.Item5;

        // Non-folder items are untagged in a single call. Its result case controls the popups, the
        // follow-up work and the summary below.
        var _1 = dbFunctionsWithTransactions.untagCtsInDbAndQueueForRemovingMetadata(akStrL, cts2);

        // With an empty Item5, a result other than UrOk or UrNoPermission, such as
        // _UrNoPermissionToUntagInGeneral, shows the generic permission-denied popup through the
        // dispatcher.
        if (dundo.TailOrNull == null)
        {
          if (!(_1 is dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission) &&
              !(_1 is dbFunctionsWithTransactions.untagResultSingleFile.UrOk))
          {
            Tabbles_decl.RunOnDispatcher<object, Unit>(null,
                                                       DispatcherPriority.Normal,
                                                       new ShowUntagPermissionDenied());
          }
          else
          {
            FSharpList<string> resX;
            var noPermission = _1 as dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission;
            // UrNoPermission contributes its tag name and UrOk contributes nothing.
            // _UrNoPermissionToUntagInGeneral cannot reach this branch because the condition above
            // catches it.
            if (noPermission != null)
              resX = FSharpList<string>.Cons(noPermission._tagForWhichYouDontHavePermission,
                                             FSharpList<string>.Empty);
            else if (_1 is dbFunctionsWithTransactions.untagResultSingleFile._UrNoPermissionToUntagInGeneral)
              resX = Tabbles_decl.fail2<FSharpList<string>>("managed above 8r48rj48rj4ssdsds");
            else
              resX = FSharpList<string>.Empty;

            // Tags denied for files come before those denied for folders, and only the first is
            // shown. For example, resX ["a"] and resN ["b"] give a popup naming "a".
            var _res = Operators.op_Append(resX, resN);
            if (_res.TailOrNull != null)
            {
              var tagForWhichYouDontHavePermission = _res.HeadOrDefault;
              popup.showPopupNoLists(Resource1.infoLong,
                                     Resource1.untaggingNotDoneInsufficientPermissions.Replace("{T}", tagForWhichYouDontHavePermission),
                                     popupKind.PkNormal,
                                     Misc.popupColor.PopupColorError);
            }
          }
        }
        else
        {
          // A non-empty Item5 shows the permission-denied popup whatever the file result was, and
          // the file-side permission popup is skipped.
          Tabbles_decl.RunOnDispatcher<object, Unit>(null,
                                                     DispatcherPriority.Normal,
                                                     new ShowUntagPermissionDeniedDup());
        }

        // Follow-up work runs unless the file result was one of the two no-permission cases, and
        // it does not update aks.
        if (!(_1 is dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission) &&
            !(_1 is dbFunctionsWithTransactions.untagResultSingleFile._UrNoPermissionToUntagInGeneral))
          MiscAfterDb.afterUntagTaggables(Misc.recalculateSuggestedAndUpdateAks.DoNotUpdateAks, akStrL);

        {
          // Every open panel is notified as if clicked on empty space, while holding critSec.
          Tabbles_decl.critSec<Unit>(new ForEachOpenFilePanel());

          var okUntag = _1 as dbFunctionsWithTransactions.untagResultSingleFile.UrOk;
          if (!(_1 is dbFunctionsWithTransactions.untagResultSingleFile._UrNoPermissionToUntagInGeneral) &&
              okUntag != null &&
              okUntag._ctsWhichLostTags.TailOrNull != null)
          {
            var _tmp3 = okUntag._ctsWhichLostTags;
            // A null second tail means exactly one item lost tags, which gets a detailed popup.
            // Two or more items get a summary that names the tag only when akStrL holds exactly
            // one tag.
            if (_tmp3.TailOrNull.TailOrNull == null)
            {
              ShowUntagResultPopup(akStrL, _tmp3.HeadOrDefault, null);
            }
            else
            {
              if (akStrL.TailOrNull != null && akStrL.TailOrNull.TailOrNull == null)
              {
                popup.showPopup(Resource1.infoLong,
                                Resource1.detached3_2.Replace("(T)", akStrL.HeadOrDefault.pgName),
                                FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
              }
              else
              {
                popup.showPopup(Resource1.infoLong,
                                Resource1.unlinked_3,
                                FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
              }
            }
          }

          // Folder results are reported separately. One untagged folder gets its own popup and two
          // or more get a generic message.
          if (cts3.TailOrNull != null)
          {
            if (cts3.TailOrNull.TailOrNull == null)
            {
              ShowUntagPopupForCt(akStrL, cts3.HeadOrDefault, null);
            }
            else
            {
              popup.showPopup(Resource1.infoLong,
                              Resource1.foldersUntaggedAsRequested,
                              FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
            }
          }

          return null;
        }
      }
    }
  }

  /// <summary>
  /// A two-argument closure that fits a fold. It unpacks the four-part accumulator and hands it,
  /// with akToDel and uid, to delete_one_tabble, whose returned tuple becomes the next accumulator.
  /// </summary>
  [Serializable]
  internal class DeleteOneTabbleFunc : OptimizedClosures.FSharpFunc<phTabble,
      Tuple<int, FSharpList<phTabble>, FSharpList<phTabble>, FSharpList<phTabble>>,
      Tuple<int, FSharpList<phTabble>, FSharpList<phTabble>, FSharpList<phTabble>>>
  {
    public userData uid;

    internal DeleteOneTabbleFunc(userData uid)
    {
      this.uid = uid;
    }

    public override Tuple<int, FSharpList<phTabble>, FSharpList<phTabble>, FSharpList<phTabble>> Invoke(phTabble akToDel,
      Tuple<int, FSharpList<phTabble>, FSharpList<phTabble>, FSharpList<phTabble>> tupledArg)
    {
      var acc = tupledArg.Item1;
      var ___ = tupledArg.Item2;
      var ____ = tupledArg.Item3;
      var accFound = tupledArg.Item4;
      return dbFunctionsWithTransactions.delete_one_tabble(uid,
                                                           akToDel,
                                                           acc,
                                                           ___,
                                                           ____,
                                                           accFound);
    }
  }

  /// <summary>
  /// Compares the active tabble's at_ak with akToDel using F# structural equality, not reference
  /// equality.
  /// </summary>
  [Serializable]
  internal class MatchesTabbleAk : FSharpFunc<activeTabbleAndData, bool>
  {
    public phTabble akToDel;

    internal MatchesTabbleAk(phTabble akToDel)
    {
      this.akToDel = akToDel;
    }

    public override bool Invoke(activeTabbleAndData at)
    {
      return LanguagePrimitives.GenericEqualityComparer.Equals(at.atdAt.at_ak, akToDel);
    }
  }

  /// <summary>
  /// True when any active tabble in the panel's ats matches akToDel. A panel with an empty ats
  /// never matches.
  /// </summary>
  [Serializable]
  internal class PanelContainsTabble : FSharpFunc<wnd_file_panel, bool>
  {
    public phTabble akToDel;

    internal PanelContainsTabble(phTabble akToDel)
    {
      this.akToDel = akToDel;
    }

    public override bool Invoke(wnd_file_panel fp)
    {
      return SeqModule.Exists(new MatchesTabbleAk(akToDel), fp.ats);
    }
  }

  /// <summary>
  /// Splits g_fps into the panels showing akToDel, which are returned, and the rest, which are
  /// written back to g_fps. Reading and writing the list are separate steps, so a change made by
  /// another thread between them would be lost unless access is serialized, as critSec does
  /// elsewhere.
  /// </summary>
  [Serializable]
  internal class RemovePanelsForTabble : FSharpFunc<Unit, FSharpList<wnd_file_panel>>
  {
    public phTabble akToDel;

    internal RemovePanelsForTabble(phTabble akToDel)
    {
      this.akToDel = akToDel;
    }

    public override FSharpList<wnd_file_panel> Invoke(Unit unitVar0)
    {
      {
        var patternInput = ListModule.Partition(new PanelContainsTabble(akToDel), Misc.g_fps);
        var fpsToDel = patternInput.Item1;
        var g_fps_ = patternInput.Item2;
        Misc.g_fps = g_fps_;

        return fpsToDel;
      }
    }
  }

  /// <summary>
  /// Calls Window.Close on the panel, which must happen on the panel's UI thread.
  /// </summary>
  [Serializable]
  internal class CloseFilePanel : FSharpFunc<wnd_file_panel, Unit>
  {
    internal CloseFilePanel()
    {
    }

    public override Unit Invoke(wnd_file_panel fp)
    {
      ((Window) fp).Close();

      return null;
    }
  }

  /// <summary>
  /// Closes each panel in the list it holds, in list order. It does not change g_fps.
  /// </summary>
  [Serializable]
  internal class CloseFilePanels : FSharpFunc<Unit, Unit>
  {
    public FSharpList<wnd_file_panel> fpsToDel;

    internal CloseFilePanels(FSharpList<wnd_file_panel> fpsToDel)
    {
      this.fpsToDel = fpsToDel;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      {
        ListModule.Iterate(new CloseFilePanel(), fpsToDel);

        return null;
      }
    }
  }

  [Serializable]
  internal partial class NoOpTabbleHandler : FSharpFunc<phTabble, Unit>
  {
    internal NoOpTabbleHandler()
    {
    }
  }
}
