using System;
using System.IO;
using System.Linq;
using System.Xml;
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
            untagDeleted(ListModule.OfSeq(SeqModule.ToList(new DeleteEntrySequence(files, null, false, null, null, false, false, null, null, null, null, 0, null)).Select(ctInDbFormat.NewCtFile)));
        }
        if (changed)
            mainRec.rebuildAllFilePanels(Misc.forceRebuildTree.ForceRebuildTreeNo);
    }

    /// <summary>Deleted files and folders lose their tags, so that their records go.</summary>
    private static void untagDeleted(FSharpList<ctInDbFormat> deleted)
    {
        var tags = deleted.IsEmpty ? FSharpList<phTag>.Empty : dbFunctionsWithTransactions.getTagsOfCtsMerged("delete from explorer", deleted);
        if (!tags.IsEmpty)
        {
            dbFunctionsWithTransactions.untagCtsInDbAndQueueForRemovingMetadata(tags, deleted);
            MiscAfterDb.afterUntagTaggables(Misc.recalculateSuggestedAndUpdateAks.RecalculateSuggestedAndUpdateAks_Slow, tags);
        }
    }

    /// <summary>The Explorer listener's log (JobQueue.exe) of the file operations made while the program was not running.</summary>
    internal static string explorerFileOperationsLogPath { get { return Path.Combine(Misc.g_tabbles_dir, "explorer_file_operations_log.xml"); } }

    /// <summary>
    /// At the start: the moves, renames and deletes that the Explorer listener logged while the
    /// program was not running are applied to the database, as handleFileOperationFromExplorer
    /// applies them when they happen; the log is then removed, so that none is applied twice.
    /// </summary>
    public static Unit handleFileOperationsFromExplorerLog(Unit unitVar0)
    {
        if (!File.Exists(explorerFileOperationsLogPath)) return null;
        XDocument log;
        using (var reader = XmlReader.Create(explorerFileOperationsLogPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            log = XDocument.Load(reader);
        File.Delete(explorerFileOperationsLogPath);
        if (applyExplorerLog(log, new MovePathInDbAction(), new UntagDeletedAction()))
            mainRec.rebuildAllFilePanels(Misc.forceRebuildTree.ForceRebuildTreeNo);
        return null;
    }

    /// <summary>
    /// The operations of the listener's log, whose paths are in the database's form already: each
    /// moved or renamed item goes to movePath with its old and new place, the items of each delete
    /// to untag. True when a path changed.
    /// </summary>
    internal static bool applyExplorerLog(XDocument log, FSharpFunc<dbFunctionsWithTransactions.movedOrRenamed, FSharpFunc<fileInDbFormat, FSharpFunc<fileInDbFormat, Unit>>> movePath, FSharpFunc<FSharpList<ctInDbFormat>, Unit> untag)
    {
        bool changed = false;
        foreach (var op in log.Root.Elements(XName.Get("operation")))
        {
            var typeAt = op.Attribute(XName.Get("type"));
            string type = typeAt == null ? "" : typeAt.Value;
            var files = op.Elements(XName.Get("file")).ToList();
            if (type == "move")
            {
                string destPath = op.Attribute(XName.Get("destination_path_in_db_format")).Value, destDiskId = op.Attribute(XName.Get("destination_disk_id")).Value;
                var moved = SeqModule.ToList(new DbPathEntrySequence(files, null, null, null, false, null, 0, null));
                Misc.myLog.printDisp.Invoke("explorer log: moved to " + destPath + ": " + string.Join(", ", ListModule.Map(new DbPathSelector(), moved)));
                foreach (var fOld in moved)
                {
                    var fNew = new fileInDbFormat(Misc.removeTrailingSlash(destPath) + fOld.fiPathInDbFormat.Substring(fOld.fiPathInDbFormat.LastIndexOf('\\')), destDiskId, fOld.fiIsDir);
                    FSharpFunc<dbFunctionsWithTransactions.movedOrRenamed, fileInDbFormat>.InvokeFast(movePath, dbFunctionsWithTransactions.movedOrRenamed.MorMoved, fOld, fNew);
                    changed = true;
                }
            }
            else if (type == "rename")
            {
                var renamed = SeqModule.ToList(new DbDiskEntrySequence(files, null, false, null, null, null, 0, null));
                Misc.myLog.printDisp.Invoke("explorer log: renamed " + string.Join(", ", ListModule.Map(new FileDbPathSelector(), renamed)));
                foreach (var p in renamed.Zip(files, (fOld, el) => new { fOld, newName = el.Attribute(XName.Get("newName")).Value }))
                {
                    var fNew = new fileInDbFormat(p.fOld.fiPathInDbFormat.Substring(0, p.fOld.fiPathInDbFormat.LastIndexOf('\\') + 1) + p.newName, p.fOld.fiDiskId, p.fOld.fiIsDir);
                    FSharpFunc<dbFunctionsWithTransactions.movedOrRenamed, fileInDbFormat>.InvokeFast(movePath, dbFunctionsWithTransactions.movedOrRenamed.MorRenamed, p.fOld, fNew);
                    changed = true;
                }
            }
            else if (type == "delete")
            {
                var deleted = SeqModule.ToList(new DbDiskEntrySequence(files, null, false, null, null, null, 0, null));
                Misc.myLog.printDisp.Invoke("explorer log: deleted " + string.Join(", ", ListModule.Map(new FileDbPathSelector(), deleted)));
                untag.Invoke(ListModule.OfSeq(deleted.Select(ctInDbFormat.NewCtFile)));
            }
        }
        return changed;
    }

    [Serializable]
    internal class MovePathInDbAction : OptimizedClosures.FSharpFunc<dbFunctionsWithTransactions.movedOrRenamed, fileInDbFormat, fileInDbFormat, Unit>
    {
        internal MovePathInDbAction() { }
        public override Unit Invoke(dbFunctionsWithTransactions.movedOrRenamed mor, fileInDbFormat fOld, fileInDbFormat fNew)
        {
            movePathInDb(mor, fOld, fNew);
            return null;
        }
    }

    [Serializable]
    internal class UntagDeletedAction : FSharpFunc<FSharpList<ctInDbFormat>, Unit>
    {
        internal UntagDeletedAction() { }
        public override Unit Invoke(FSharpList<ctInDbFormat> deleted)
        {
            untagDeleted(deleted);
            return null;
        }
    }

    /// <summary>A folder moves with everything stored under it; a file moves alone.</summary>
    internal static void movePathInDb(dbFunctionsWithTransactions.movedOrRenamed mor, fileInDbFormat fOld, fileInDbFormat fNew)
    {
        if (fOld.fiIsDir)
            dbFunctionsWithTransactions.dbUpdatePathOfFolderAndDescendants(mor, new Misc.pathAndDiskId(fOld.fiDiskId, fOld.fiPathInDbFormat), new Misc.pathAndDiskId(fNew.fiDiskId, fNew.fiPathInDbFormat), false);
        else
            MiscAfterDb.dbUpdateFilePathSingle(mor, MiscAfterDb.wakeUpThreads.DoNotWakeUpThreads, fOld, fNew, false);
    }
}
