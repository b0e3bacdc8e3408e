/*
 * Deletes selected items from the disk and the database, and expands items into files and folder
 * contents through sequences that are rebuilt each time they are read. ProgressBarDeleteFunction
 * walks the items deepest path first, deletes each file or folder that still exists, and sorts the
 * outcomes into three shared ref lists. It then untags every item it could remove and calls
 * afterUntagTaggables, which rebuilds the file panels. ClearFileListsFunction empties those same
 * ref lists, and RemovePopupForFileFunction drops the visited-location history entries of a folder
 * that is gone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

/// <summary>Deleting items from the disk and the database.</summary>
public static partial class MiscAfterDb
{
    /// <summary>A sequence built from a function, in the shape the module's sequences are created with.</summary>
    internal abstract class LazySequence<T> : IEnumerable<T>
    {
        /// <summary>
        /// items() runs again on every GetEnumerator, so enumerating twice repeats the query, and
        /// for folders lists the disk again.
        /// </summary>
        protected abstract IEnumerable<T> items();
        public IEnumerator<T> GetEnumerator() { return items().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A file or folder, and for a folder on a mounted disk everything inside it.</summary>
    private static IEnumerable<fileInDbFormat> fileAndContents(fileInDbFormat f)
    {
        // The item itself always comes first, even when it is a folder that cannot be found on
        // disk.
        yield return f;
        if (!f.fiIsDir) yield break;
        var full = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(f.fiDiskId, f.fiPathInDbFormat);
        // A folder whose disk cannot be resolved, or which no longer exists, yields only itself.
        if (full == null || !DirectoryChecker.directoryExists(full.Value)) yield break;
        IEnumerable<string> entries;
        // ToList forces the listing inside the try, because C# forbids yield return inside a try
        // that has a catch; a listing error ends the sequence after the folder itself.
        try { entries = Directory.EnumerateFileSystemEntries(full.Value, "*", SearchOption.AllDirectories).ToList(); }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { Misc.myLog.printDisp.Invoke("cannot list " + full.Value + ": " + e.Message); yield break; }
        // Each entry keeps the folder's stored path and replaces the local prefix: local folder L
        // with entry L + "\a\b.txt" becomes storedPath + "\a\b.txt", flagged as a folder when the
        // entry is a directory.
        foreach (var e in entries)
            yield return new fileInDbFormat(Misc.removeTrailingSlash(f.fiPathInDbFormat) + e.Substring(Misc.removeTrailingSlash(full.Value).Length), f.fiDiskId, Directory.Exists(e));
    }

    /// <summary>The files of the items, with the contents of their folders.</summary>
    internal sealed class FileDbRecordEnumerable : LazySequence<fileInDbFormat>
    {
        public IEnumerable<ctInDbFormat> cts;
        internal FileDbRecordEnumerable(IEnumerable<ctInDbFormat> cts, object s1, object s2, object s3, int pc, object current) { this.cts = cts; }
        /// <summary>
        /// Only file items are kept; each file yields itself, and each folder also yields
        /// everything under it.
        /// </summary>
        protected override IEnumerable<fileInDbFormat> items() { return cts.OfType<ctInDbFormat.CtFile>().SelectMany(f => fileAndContents(f.Item)); }
    }

    /// <summary>The items that are not files (links and other items).</summary>
    internal sealed class CtDbRecordEnumerable : LazySequence<ctInDbFormat>
    {
        public IEnumerable<ctInDbFormat> cts;
        internal CtDbRecordEnumerable(IEnumerable<ctInDbFormat> cts, object s1, object s2, int pc, object current) { this.cts = cts; }
        /// <summary>
        /// The complement of FileDbRecordEnumerable, so each item lands in exactly one of the two
        /// sequences.
        /// </summary>
        protected override IEnumerable<ctInDbFormat> items() { return cts.Where(c => !(c is ctInDbFormat.CtFile)); }
    }

    /// <summary>Folders with their contents.</summary>
    internal sealed class DirectoryFileEnumerable : LazySequence<fileInDbFormat>
    {
        public FSharpList<fileInDbFormat> dirs;
        internal DirectoryFileEnumerable(FSharpList<fileInDbFormat> dirs, object s1, object s2, int pc, object current) { this.dirs = dirs; }
        protected override IEnumerable<fileInDbFormat> items() { return dirs.SelectMany(fileAndContents); }
    }

    /// <summary>The files as items.</summary>
    internal sealed class CombinedFileEnumerable : LazySequence<ctInDbFormat>
    {
        public FSharpList<fileInDbFormat> files;
        internal CombinedFileEnumerable(FSharpList<fileInDbFormat> files, object s1, object s2, int pc, object current) { this.files = files; }
        protected override IEnumerable<ctInDbFormat> items() { return files.Select(ctInDbFormat.NewCtFile); }
    }

    /// <summary>
    /// Deletes the items from the disk (the contents of a folder before the folder) and removes
    /// their tags in the database, so that their records go; one step of the bar per item.
    /// The lists collect the files deleted (1), not deleted (2) and already gone (3).
    /// </summary>
    [Serializable]
    internal class ProgressBarDeleteFunction : OptimizedClosures.FSharpFunc<CancellationToken, ProgressBar, Unit>
    {
        public Misc.recalculateSuggestedAndUpdateAks recalc;
        public FSharpList<ctInDbFormat> cts;
        public FSharpRef<FSharpList<fileInDbFormat>> deleted, notDeleted, gone;
        internal ProgressBarDeleteFunction(Misc.recalculateSuggestedAndUpdateAks recalc, FSharpList<ctInDbFormat> cts, FSharpRef<FSharpList<fileInDbFormat>> deleted, FSharpRef<FSharpList<fileInDbFormat>> notDeleted, FSharpRef<FSharpList<fileInDbFormat>> gone)
        {
            this.recalc = recalc; this.cts = cts; this.deleted = deleted; this.notDeleted = notDeleted; this.gone = gone;
        }

        public override Unit Invoke(CancellationToken canc, ProgressBar pb)
        {
            int done = 0;
            var removed = new List<ctInDbFormat>();
            // Longest path first, so the contents of a folder are handled before the folder:
            // "\a\b\c.txt" (10 characters) comes before "\a\b" (4). Non-file items sort as 0 and
            // come last.
            foreach (var ct in cts.OrderByDescending(c => c is ctInDbFormat.CtFile ? ((ctInDbFormat.CtFile)c).Item.fiPathInDbFormat.Length : 0))
            {
                // A cancel throws here, so the database step after the loop does not run for items
                // already handled.
                canc.ThrowIfCancellationRequested();
                var f = ct as ctInDbFormat.CtFile;
                if (f != null)
                {
                    var full = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(f.Item.fiDiskId, f.Item.fiPathInDbFormat);
                    try
                    {
                        // A path that cannot be resolved, or no longer exists, counts as gone, but
                        // the item is still removed from the database.
                        if (full == null || !(f.Item.fiIsDir ? Directory.Exists(full.Value) : File.Exists(full.Value)))
                            gone.contents = FSharpList<fileInDbFormat>.Cons(f.Item, gone.contents);
                        else
                        {
                            // A folder is deleted recursively, so anything still inside it goes as
                            // well.
                            if (f.Item.fiIsDir) Directory.Delete(full.Value, true); else File.Delete(full.Value);
                            deleted.contents = FSharpList<fileInDbFormat>.Cons(f.Item, deleted.contents);
                        }
                        // Reached only when nothing threw, so an item whose deletion failed keeps
                        // its tags.
                        removed.Add(ct);
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        Misc.myLog.printDisp.Invoke("cannot delete " + full.Value + ": " + e.Message);
                        notDeleted.contents = FSharpList<fileInDbFormat>.Cons(f.Item, notDeleted.contents);
                    }
                }
                else
                    removed.Add(ct);
                // The value is copied into n so the queued UI lambda sees this count and not a
                // later value of done.
                int n = ++done;
                // The bar is updated on the UI thread at background priority, one step per item,
                // whatever the outcome.
                gui2<Unit>(DispatcherPriority.Background).Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ => { pb.Value = n; return null; }));
            }
            var removedList = ListModule.OfSeq(removed);
            var tags = dbFunctionsWithTransactions.getTagsOfCtsMerged("uiDeleteCtsFromDiskAndDb", removedList);
            // With no tags there is no database call, but afterUntagTaggables still runs so the
            // panels are rebuilt.
            if (!tags.IsEmpty)
                dbFunctionsWithTransactions.untagCtsInDbAndQueueForRemovingMetadata(tags, removedList);
            afterUntagTaggables(recalc, tags);
            return null;
        }
    }

    [Serializable]
    internal class ClearFileListsFunction : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// The ref cells are shared with the code that holds them, so clearing their contents is
        /// visible to it.
        /// </summary>
        public FSharpRef<FSharpList<fileInDbFormat>> l1, l2, l3;
        internal ClearFileListsFunction(FSharpRef<FSharpList<fileInDbFormat>> l1, FSharpRef<FSharpList<fileInDbFormat>> l2, FSharpRef<FSharpList<fileInDbFormat>> l3) { this.l1 = l1; this.l2 = l2; this.l3 = l3; }
        public override Unit Invoke(Unit unitVar0)
        {
            // All three lists are reset to empty in one assignment chain.
            l1.contents = l2.contents = l3.contents = FSharpList<fileInDbFormat>.Empty;
            return null;
        }
    }

    [Serializable]
    internal class NoOpUnitFunction : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Does nothing and returns unit.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) { return null; }
    }

    [Serializable]
    internal class ContainsTabbleFilter : FSharpFunc<logicalTabbleWithInitData, bool>
    {
        public phTabble ak;
        internal ContainsTabbleFilter(phTabble ak) { this.ak = ak; }
        /// <summary>
        /// A tabble entry matches only when its tabble equals ak.
        /// </summary>
        public override bool Invoke(logicalTabbleWithInitData lti) { return lti.ltiLt.Equals(ak); }
    }

    /// <summary>A file that is gone: the places visited through it (as a folder tabble) leave the history.</summary>
    [Serializable]
    internal class RemovePopupForFileFunction : FSharpFunc<Unit, Unit>
    {
        public fileInDbFormat oldFile;
        internal RemovePopupForFileFunction(fileInDbFormat oldFile) { this.oldFile = oldFile; }
        public override Unit Invoke(Unit unitVar0)
        {
            // The stale keys are collected into a list first, because removing from the dictionary
            // while enumerating its Keys would throw.
            var stale = Misc.gVisitedLocationsHistory.Keys.Where(k =>
            {
                // Any key that is not a tabble of a folder set becomes null somewhere along this
                // chain and does not match.
                var t = k as formula_key.FkTabble;
                var s = t != null ? t.Item as phTabble.Pts : null;
                var f = s != null ? s.Item as physicalTabbleSet.PtsFolder : null;
                // A key matches only on the same disk and the same path, compared ignoring case.
                return f != null && f.Item.lfDiskId == oldFile.fiDiskId && string.Equals(f.Item.lfPathInDbFormat, oldFile.fiPathInDbFormat, StringComparison.OrdinalIgnoreCase);
            }).ToList();
            foreach (var k in stale) Misc.gVisitedLocationsHistory.Remove(k);
            return null;
        }
    }
}
