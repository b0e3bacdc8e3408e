using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

/// <summary>File operations made in Explorer, applied to the database as they happen.</summary>
public static partial class MiscBeforeDb
{
    /// <summary>
    /// An &lt;operation type="move|rename|delete"&gt; message of the shell extension, with the full
    /// paths of its &lt;file&gt; elements: stored files and folders follow a move or a rename
    /// (keeping their tags), and deleted ones lose their tags so that their records go. Copies,
    /// queries, cancelled operations and the program's own folder are left alone.
    /// </summary>
    public static void handleFileOperationFromExplorer(XElement root)
    {
        if (root.Name.LocalName != "operation") { Misc.myLog.printDisp.Invoke("file operation from explorer: root is not \"operation\""); return; }
        var typeAt = root.Attribute(XName.Get("type"));
        string type = typeAt == null ? "" : typeAt.Value;
        var files = root.Elements(XName.Get("file")).ToList();
        bool changed = false;
        if (type == "move")
        {
            var destAt = root.Attribute(XName.Get("destination"));
            if (destAt == null || Misc.pathMustBeIgnoredByExplorerIntegration(destAt.Value)) return;
            var dest = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(destAt.Value);
            if (dest == null) { Misc.myLog.printDisp.Invoke("file operation from explorer: move: no disk id for " + destAt.Value); return; }
            foreach (var fOld in SeqModule.ToList(new MoveEntrySequence(destAt.Value, files, null, null, false, null, null, null, null, 0, null)))
            {
                var fNew = new fileInDbFormat(Misc.removeTrailingSlash(dest.Value.dpaPathInDbFormat) + "\\" + Path.GetFileName(fOld.fiPathInDbFormat), dest.Value.dpaDiskId, fOld.fiIsDir);
                movePathInDb(dbFunctionsWithTransactions.movedOrRenamed.MorMoved, fOld, fNew);
                changed = true;
            }
        }
        else if (type == "rename")
        {
            foreach (var el in files)
            {
                string pathOld = el.Attribute(XName.Get("path")).Value, newName = el.Attribute(XName.Get("newName")).Value;
                if (el.Attribute(XName.Get("hResult")) != null && new RenameFailureMatcher(pathOld, newName).Invoke(el)) continue;
                if (Misc.pathMustBeIgnoredByExplorerIntegration(pathOld)) continue;
                var old = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(pathOld);
                if (old == null) continue;
                bool isDir = string.Equals(el.Attribute(XName.Get("is_dir")).Value, "true", StringComparison.OrdinalIgnoreCase);
                var fOld = new fileInDbFormat(old.Value.dpaPathInDbFormat, old.Value.dpaDiskId, isDir);
                var fNew = new fileInDbFormat(Path.Combine(Path.GetDirectoryName(fOld.fiPathInDbFormat) ?? "\\", newName), fOld.fiDiskId, isDir);
                movePathInDb(dbFunctionsWithTransactions.movedOrRenamed.MorRenamed, fOld, fNew);
                changed = true;
            }
        }
        else if (type == "delete")
        {
            var deleted = ListModule.OfSeq(SeqModule.ToList(new DeleteEntrySequence(files, null, false, null, null, false, false, null, null, null, null, 0, null)).Select(ctInDbFormat.NewCtFile));
            var tags = deleted.IsEmpty ? FSharpList<phTag>.Empty : dbFunctionsWithTransactions.getTagsOfCtsMerged("delete from explorer", deleted);
            if (!tags.IsEmpty)
            {
                dbFunctionsWithTransactions.untagCtsInDbAndQueueForRemovingMetadata(tags, deleted);
                MiscAfterDb.afterUntagTaggables(Misc.recalculateSuggestedAndUpdateAks.RecalculateSuggestedAndUpdateAks_Slow, tags);
            }
        }
        if (changed)
            mainRec.rebuildAllFilePanels(Misc.forceRebuildTree.ForceRebuildTreeNo);
    }

    /// <summary>A folder moves with everything stored under it; a file moves alone.</summary>
    private static void movePathInDb(dbFunctionsWithTransactions.movedOrRenamed mor, fileInDbFormat fOld, fileInDbFormat fNew)
    {
        if (fOld.fiIsDir)
            dbFunctionsWithTransactions.dbUpdatePathOfFolderAndDescendants(mor, new Misc.pathAndDiskId(fOld.fiDiskId, fOld.fiPathInDbFormat), new Misc.pathAndDiskId(fNew.fiDiskId, fNew.fiPathInDbFormat), false);
        else
            MiscAfterDb.dbUpdateFilePathSingle(mor, MiscAfterDb.wakeUpThreads.DoNotWakeUpThreads, fOld, fNew, false);
    }
}
