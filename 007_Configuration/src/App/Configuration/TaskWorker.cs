/*
 * Drains SharedState.TaskList in an endless loop. run takes the head inside critSec, clears the
 * cancel flag and hands the task to runTask, which sends it to folder tagging, rule application or
 * an old-database import. Every window change goes through gui, which passes the action to
 * RunOnDispatcher. Long jobs check Misc.gCancelCurrentTask between steps and stop early when it is
 * set. filesUnder walks a folder tree, turns each path into its database form, and drops paths
 * that cannot be mapped to a disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using BelmeVan;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

namespace App.Configuration
{
  /// <summary>
  /// Runs the background tasks queued on SharedState.TaskList, one at a time and oldest first;
  /// a finished task leaves the tasks window.
  /// </summary>
  internal static class TaskWorker
  {
    internal static void run()
    {
      while (true)
      {
        // Taking the head, storing the tail and clearing the cancel flag run as one call to
        // critSec. A null result means the list was empty.
        task t = critSec(FSharpFunc<Unit, task>.FromConverter(_ =>
        {
          FSharpList<task> l = SharedState.TaskList;
          if (l.IsEmpty) return null;
          SharedState.TaskList = l.Tail;
          // The flag is cleared before the next task starts, so a cancel meant for the previous
          // task does not stop this one.
          Misc.gCancelCurrentTask = false;
          return l.Head;
        }));
        // An empty queue is checked again every 500 ms.
        if (t == null) { Thread.Sleep(500); continue; }
        // A failing task is logged with its text form and the loop goes on. Its entry is still
        // removed from the tasks window below.
        try { runTask(t); }
        catch (Exception e) { Misc.myLog.printDisp.Invoke("task " + Misc.stringOfTask(t) + " failed: " + e); }
        gui(() =>
        {
          // ToList copies the matching items first, because removing from Items while enumerating
          // it would throw.
          foreach (var it in Misc.gWndTasks.lb.Items.OfType<ucTaskListItem>().Where(i => i.Task == t).ToList())
            Misc.gWndTasks.lb.Items.Remove(it);
        });
      }
    }

    /// <summary>The running task's cancel check: the tasks window's cancel button raises the flag.</summary>
    static readonly FSharpFunc<Unit, bool> cancelled = FSharpFunc<Unit, bool>.FromConverter(_ => Misc.gCancelCurrentTask);

    static void gui(Action a)
    {
      // The action is wrapped as an F# function that returns unit (null).
      RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ => { a(); return null; }));
    }

    static void progress(ProgressBar pb, int done, int total)
    {
      // A task without a progress bar (null) shows no progress. For example, with 250 items, after
      // the second batch Maximum is 250 and Value is 200.
      if (pb != null) gui(() => { pb.Maximum = total; pb.Value = done; });
    }

    /// <summary>The files (and with folders, the folders) in a folder and its subfolders, the folder first, as the database stores them.</summary>
    static List<fileInDbFormat> filesUnder(string fullPath, bool folders)
    {
      var res = new List<fileInDbFormat>();
      // Paths that maybeGetDiskIdAndPartialPathOfFullPath cannot map give None and are skipped
      // without notice.
      Action<string, bool> add = (p, isDir) =>
      {
        FSharpOption<Misc.diskIdAndPathInDbFormat> d = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(p);
        if (d != null) res.Add(new fileInDbFormat(d.Value.dpaPathInDbFormat, d.Value.dpaDiskId, isDir));
      };
      FSharpFunc<Unit, bool> no = FSharpFunc<Unit, bool>.FromConverter(_ => false);
      // The walk starts from a one-element list holding the root. The first callback receives
      // folders, which are kept only when folders is true, and the second receives files. Passing
      // cancelled lets the walk stop once the flag is raised.
      MiscAfterDb2.iterFilesInDirRecursively(FSharpList<DirectoryInfo>.Cons(new DirectoryInfo(fullPath), FSharpList<DirectoryInfo>.Empty),
        FSharpFunc<string, Unit>.FromConverter(p => { if (folders) add(p, true); return null; }),
        FSharpFunc<string, Unit>.FromConverter(p => { add(p, false); return null; }), no, cancelled);
      return res;
    }

    static void runTask(task t)
    {
      // The task kinds are tried in turn. Any task that is neither of the first two is cast to
      // TaImportOldDb, which throws for another kind; run then logs the failure.
      var folder = t as task.TaTagOrUntagThisFolderWithTheseLabelsRecursively;
      if (folder != null) { tagOrUntagFolder(folder.Item); return; }
      var rules = t as task.TaApplyAllRulesToThisFolder;
      if (rules != null) { applyAllRulesToFolder(rules.Item); return; }
      var import = (task.TaImportOldDb)t;
      // The same error popup, showing import.Item1, is passed for both failure callbacks.
      var failed = FSharpFunc<Unit, Unit>.FromConverter(_ => { popup.showPopupNoLists(BelmeVan.Resource1.importResult, BelmeVan.Resource1.error + ": " + import.Item1, popupKind.PkNormal, Misc.popupColor.PopupColorError); return null; });
      dbImportExport.importXmlIntoSqlServer(failed, failed,
        FSharpFunc<dbImportExport.xmlDb, Unit>.FromConverter(_ => { popup.showPopupNoLists(BelmeVan.Resource1.importResult, BelmeVan.Resource1.completed, popupKind.PkNormal, Misc.popupColor.PopupColorNormal); return null; }),
        cancelled, import.Item1, import.Item2);
    }

    /// <summary>Tags (or untags) the folder and everything in it with the labels, a hundred items at a time.</summary>
    static void tagOrUntagFolder(taskTagFolder tf)
    {
      fileInDbFormat f = tf.taFolder;
      // None means the folder's disk is not attached. The user is told, and nothing is tagged.
      FSharpOption<string> full = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(f.fiDiskId, f.fiPathInDbFormat);
      if (full == null) { popup.showPopupNoLists(BelmeVan.Resource1.error, BelmeVan.Resource1.diskDetachedOperationNotCompleted, popupKind.PkNormal, Misc.popupColor.PopupColorError); return; }
      // folders is true here, so subfolders are tagged along with files, each wrapped as a file
      // ct.
      List<ctInDbFormat> cts = filesUnder(full.Value, true).Select(ctInDbFormat.NewCtFile).ToList();
      // The items are handled in batches of 100. With 250 items, i takes the values 0, 100 and
      // 200, and the last batch holds 50. The cancel flag is checked before each batch, so a batch
      // that has started always finishes.
      for (int i = 0; i < cts.Count && !Misc.gCancelCurrentTask; i += 100)
      {
        FSharpList<ctInDbFormat> batch = ListModule.OfSeq(cts.Skip(i).Take(100));
        if (tf.taTag)
        {
          dbFunctionsWithTransactions.tagResult r = dbFunctionsWithTransactions.tagCtsInDbAndQueueForAddingMetadata("tag folder task", batch, tf.taLabels);
          var tagged = r as dbFunctionsWithTransactions.tagResult.Tagged;
          // Any result other than Tagged ends the whole task after a permission popup. Batches
          // already written stay tagged.
          if (tagged == null)
          {
            var perm = r as dbFunctionsWithTransactions.tagResult.NotTagged_TagWithoutPermission;
            if (perm != null) new mainRec.NoTagPermissionPopup(perm.Item).Invoke(null);
            else new mainRec.NoPermissionPopup().Invoke(null);
            return;
          }
          // Each batch is followed by the slow recalculation of suggestions.
          MiscAfterDb.afterCtsTagged(Misc.recalculateSuggestedAndUpdateAks.RecalculateSuggestedAndUpdateAks_Slow, tagged.tagsThatExistedInDb);
        }
        else
        {
          var r = dbFunctionsWithTransactions.untagCtsInDbAndQueueForRemovingMetadata(tf.taLabels, batch);
          if (!(r is dbFunctionsWithTransactions.untagResultSingleFile.UrOk))
          {
            popup.showPopupNoLists(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.untaggingNotDoneYouDontHavePermissionToUntagFiles, popupKind.PkNormal, Misc.popupColor.PopupColorError);
            return;
          }
          MiscAfterDb.afterUntagTaggables(Misc.recalculateSuggestedAndUpdateAks.RecalculateSuggestedAndUpdateAks_Slow, tf.taLabels);
        }
        // Math.Min caps the count for the last, short batch: with 250 items it reports 100, 200,
        // then 250.
        progress(tf.taPb, Math.Min(i + 100, cts.Count), cts.Count);
      }
      // A cancelled task shows no completion popup.
      if (Misc.gCancelCurrentTask) return;
      string name = full.Value;
      // (F) in the message becomes the folder path, and (T) becomes the label names joined by
      // commas.
      popup.showPopup2(BelmeVan.Resource1.infoLong, (tf.taTag ? BelmeVan.Resource1.fold_msg_2 : BelmeVan.Resource1.untaggedAsRequested).Replace("(F)", name).Replace("(T)", string.Join(", ", tf.taLabels.Select(l => l.pgName))),
        FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorNormal, null, tf.taLabels);
    }

    /// <summary>
    /// Applies the user's rules to every file in the folder and its subfolders. A file that rules
    /// with a popup tagged gets the one-click-tagging popup; a tag the user may not use is told.
    /// With no popup shown and feedback asked for, the user hears that no file matched.
    /// </summary>
    static void applyAllRulesToFolder(taskRules tr)
    {
      FSharpOption<string> full = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(tr.trDiskId, tr.trPathInDbFormat);
      // None means the disk is not attached, so no rule is applied.
      if (full == null) { popup.showPopupNoLists(BelmeVan.Resource1.error, BelmeVan.Resource1.diskDetachedOperationNotCompleted, popupKind.PkNormal, Misc.popupColor.PopupColorError); return; }
      // The rules and the user are read once, before the walk, and reused for every file.
      FSharpList<logicalRule> rules = dbFunctionsWithTransactions.getRulesOfUserCached();
      userData uid = Misc.getUid();
      bool shown = false;
      // folders is false, so only files are matched against the rules.
      foreach (fileInDbFormat fi in filesUnder(full.Value, false))
      {
        // A cancel stops at the next file and skips the no-match feedback.
        if (Misc.gCancelCurrentTask) return;
        FSharpList<dbFunctionsWithTransactions.applySingleRuleToSingleFileRes> res = SeqModule.ToList(new dbFunctionsWithTransactions.ApplyRulesToFileSequence(
          new mainRec.AfterTaggingHandler(), fi, new mainRec.AlwaysFalse(), uid, rules, null, null, 0, null));
        // If any result for a file is of tag zero, the whole task ends at once: no further files
        // are processed and no feedback popup is shown.
        if (ListModule.Exists(new dbFunctionsWithTransactions.IsTagZeroPredicate(), res))
          return;
        // Each permission text gets its own popup. This happens before the results are filtered.
        foreach (string tag in SeqModule.ToList(new dbFunctionsWithTransactions.NotAppliedPermissionTextsSequence(res, null, null, null, 0, null)))
          new mainRec.NoTagPermissionPopup(tag).Invoke(null);
        // Results of tags 6 and 7 are dropped before the applied count is taken.
        res = ListModule.Filter(FSharpFunc<dbFunctionsWithTransactions.applySingleRuleToSingleFileRes, bool>.FromConverter(r => r.Tag != 6 && !new dbFunctionsWithTransactions.IsTagSevenPredicate().Invoke(r)), res);
        // A file where none of the remaining results was applied (sum 0) gets no popup.
        if (SeqModule.Sum(new dbFunctionsWithTransactions.AppliedFlagSequence(res, null, null, 0, 0)) == 0)
          continue;
        FSharpList<logicalTagWithColor> added = ListModule.Concat(new dbFunctionsWithTransactions.ShowPopupTagsSequence(res, null, null, null, null, 0, null));
        // Applied rules that add no tabble get a popup only when
        // trAlsoShowPopupsWhichDoNotAddAnyTabble is set.
        if (added.IsEmpty && !tr.trAlsoShowPopupsWhichDoNotAddAnyTabble)
          continue;
        var rar = new appliedRuleGrouped(fi, added);
        // The applied-rule record goes to the dispatcher before the one-click popup is queued.
        RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainRec.ShowAppliedRuleAction(null, rar));
        gui(() => mainRec.ShowOneClickTaggingPopup(Globals.gBitmapAutoTaggingBig, rar));
        shown = true;
      }
      // shown is set by any file's popup, so the feedback appears only when no file produced one.
      if (!shown && tr.trGiveFeedbackWhenNoPopupIsShown)
        popup.showPopupNoLists(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.no_files_match, popupKind.PkNormal, Misc.popupColor.PopupColorNormal);
    }
  }
}
