/*
 * Turns lists of XML elements that describe file operations into lazy sequences of fileInDbFormat
 * records (path in db format, disk id, directory flag), and supplies small function objects for F#
 * collection functions. OverlayRequestQueuer puts a captured request on one of two shared queues,
 * chosen by the handler tag. The move and delete sequences read full paths and map them to a disk
 * id and partial path through Misc.maybeGetDiskIdAndPartialPathOfFullPath, logging and skipping
 * the paths that cannot be mapped; the delete sequence also drops elements flagged by their
 * hResult attribute and paths that explorer integration must ignore. The two Db sequences read
 * values already in db format and yield one record per element. The remaining classes are
 * predicates, projections and integer helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class MiscBeforeDb
{
    internal partial class OverlayRequestQueuer : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Only captures the handler type and the request; nothing is queued until Invoke runs, so
        /// the closure can be built now and run later.
        /// </summary>
        internal OverlayRequestQueuer(MiscBeforeDb.overlayHandlerType ohtype, MiscBeforeDb.messageFromOverlayHandler req)
        {
            this.ohtype = ohtype;
            this.req = req;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Only Tag 1 goes to the special queue; every other tag, such as 0 or 2, falls through
            // to the generic queue. Both branches return null, the unit value.
            if (this.ohtype.Tag == 1)
            {
                MiscBeforeDb.gFilesToCheckIfInDbAndSendToOverlayHandlerSpecial.Enqueue(this.req);
                return null;
            }
            MiscBeforeDb.gFilesToCheckIfInDbAndSendToOverlayHandlerGeneric.Enqueue(this.req);
            return null;
        }
    }

    [Serializable]
    internal sealed class MoveEntrySequence : GeneratedSequenceBase<Sytador_decl.fileInDbFormat>
    {
        /// <summary>
        /// Copied into every fresh enumerator and written into the log message for skipped paths.
        /// </summary>
        public string destDirFullPath;

        /// <summary>
        /// Source elements; each fresh enumerator calls GetEnumerator on it again, so the list can
        /// be walked more than once.
        /// </summary>
        public IEnumerable<System.Xml.Linq.XElement> sourcL;

        public System.Xml.Linq.XElement Element;

        public string pathOldFull;

        public bool isDir;

        public FSharpOption<Misc.diskIdAndPathInDbFormat> DiskPathInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<Misc.diskIdAndPathInDbFormat> unionCase;

        public Misc.diskIdAndPathInDbFormat DiskPath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<System.Xml.Linq.XElement> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Sytador_decl.fileInDbFormat current;

        public MoveEntrySequence(string destDirFullPath, IEnumerable<System.Xml.Linq.XElement> sourcL, System.Xml.Linq.XElement element, string pathOldFull, bool isDir, FSharpOption<Misc.diskIdAndPathInDbFormat> diskPathInfo, FSharpOption<Misc.diskIdAndPathInDbFormat> unionCase, Misc.diskIdAndPathInDbFormat diskPath, IEnumerator<System.Xml.Linq.XElement> @enum, int stateIndex, Sytador_decl.fileInDbFormat current)
        {
            this.destDirFullPath = destDirFullPath;
            this.sourcL = sourcL;
            this.Element = element;
            this.pathOldFull = pathOldFull;
            this.isDir = isDir;
            this.DiskPathInfo = diskPathInfo;
            this.unionCase = unionCase;
            this.DiskPath = diskPath;
            this.@enum = @enum;
            this.StateIndex = stateIndex;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with current set when a record is produced and 0 when the sequence has ended.
        /// The next parameter is never assigned here.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Sytador_decl.fileInDbFormat> next)
        {
            switch (this.StateIndex)
            {
                // State 1 is left set at entry only if an earlier call exited during the loop, for
                // example through an exception from an attribute read. The sequence is then ended
                // instead of resumed.
                case 1:
                    return this.FinishEnumeration();
                // Resuming after a yield: drop the previous element's values, then continue the
                // loop below with the next element.
                case 2:
                    this.DiskPath = null;
                    this.unionCase = null;
                    this.ClearEntry();
                    break;
                // Already finished, so every later call keeps returning 0.
                case 3:
                    this.current = null;
                    return 0;
                // First call: open the source enumerator and mark the sequence as enumerating.
                default:
                    this.@enum = this.sourcL.GetEnumerator();
                    this.StateIndex = 1;
                    break;
            }
            while (this.@enum.MoveNext())
            {
                this.Element = this.@enum.Current;
                // XElement.Attribute returns null for a missing attribute, so an element without a
                // path attribute throws here and stops the enumeration.
                this.pathOldFull = this.Element.Attribute(System.Xml.Linq.XName.Get("path")).Value.ToString();
                // The comparison ignores case. "True" and "TRUE" give true, while "1", "yes" or an
                // empty value give false.
                this.isDir = string.Equals(this.Element.Attribute(System.Xml.Linq.XName.Get("is_dir")).Value.ToString().ToLowerInvariant(), "true");
                // Returns null, the F# None, when the full path cannot be mapped to a disk.
                this.DiskPathInfo = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(this.pathOldFull);
                if (this.DiskPathInfo != null)
                {
                    this.unionCase = this.DiskPathInfo;
                    this.DiskPath = this.unionCase.Value;
                    // State 2 is set before returning, so the next call clears this element and
                    // continues with the following one.
                    this.StateIndex = 2;
                    this.current = new Sytador_decl.fileInDbFormat(this.DiskPath.pathInDbFormat, this.DiskPath.diskId, this.isDir);
                    return 1;
                }
                // Unmapped paths yield nothing. They are logged and cleared, and the loop moves
                // on.
                Misc.myLog.printDisp.Invoke("handleFileOperationFromExplorerRealTime: move 2: ignored path because cannot get disk id: " + this.destDirFullPath);
                this.ClearEntry();
            }
            return this.FinishEnumeration();
        }

        /// <summary>
        /// Releases references to the processed element's values so they are not held between
        /// steps.
        /// </summary>
        private void ClearEntry()
        {
            this.DiskPathInfo = null;
            this.isDir = false;
            this.pathOldFull = null;
            this.Element = null;
        }

        /// <summary>
        /// Marks the sequence finished, disposes the enumerator and returns 0, meaning no more
        /// items.
        /// </summary>
        private int FinishEnumeration()
        {
            this.StateIndex = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<System.Xml.Linq.XElement>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Runs when a consumer stops early. In state 0 no enumerator was opened, so only the state
        /// and current are reset. State 3 is set before Dispose, so an exception from Dispose still
        /// ends the loop. That exception is stored, unwrapped from RuntimeWrappedException when
        /// needed, and rethrown after cleanup.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (this.StateIndex != 3)
            {
                try
                {
                    if (this.StateIndex != 0)
                    {
                        this.StateIndex = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<System.Xml.Linq.XElement>>(this.@enum);
                    }
                    this.StateIndex = 3;
                    this.current = null;
                }
                catch (Exception ex2)
                {
                    RuntimeWrappedException wrapped = ex2 as RuntimeWrappedException;
                    ex = (Exception)(wrapped != null ? wrapped.WrappedException : ex2);
                }
            }
            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True only in states 1 and 2, that is, while an enumerator is open and Close has
        /// something to release.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return this.StateIndex != 0 && this.StateIndex != 3;
            }
        }

        /// <summary>
        /// The record from the latest successful GenerateNext; null before the first item and after
        /// the end.
        /// </summary>
        [DebuggerNonUserCode]
        public override Sytador_decl.fileInDbFormat LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Builds a new instance in state 0 that copies only destDirFullPath and sourcL, so each
        /// enumeration starts at the first element and does not share progress with others.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<Sytador_decl.fileInDbFormat> GetFreshEnumerator()
        {
            return new MiscBeforeDb.MoveEntrySequence(this.destDirFullPath, this.sourcL, null, null, false, null, null, null, null, 0, null);
        }
    }

    [Serializable]
    internal class RenameFailureMatcher : FSharpFunc<System.Xml.Linq.XElement, bool>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string oldPathFull;

        public string nameOfNewFile;

        internal RenameFailureMatcher(string oldPathFull, string nameOfNewFile)
        {
            this.oldPathFull = oldPathFull;
            this.nameOfNewFile = nameOfNewFile;
        }

        public override bool Invoke(System.Xml.Linq.XElement s2)
        {
            string value = s2.Attribute(System.Xml.Linq.XName.Get("path")).Value.ToString();
            string value2 = s2.Attribute(System.Xml.Linq.XName.Get("newName")).Value.ToString();
            string value3 = s2.Attribute(System.Xml.Linq.XName.Get("hResult")).Value.ToString();
            // string.Equals is ordinal and case-sensitive. A path differing only in letter case,
            // such as "C:\A.txt" against "C:\a.txt", does not match.
            return string.Equals(this.oldPathFull, value) && string.Equals(this.nameOfNewFile, value2) && string.Equals(value3, "-2144927744");
        }
    }

    [Serializable]
    internal class PathFailureMatcher : FSharpFunc<System.Xml.Linq.XElement, bool>
    {
        public string path;

        internal PathFailureMatcher(string path)
        {
            this.path = path;
        }

        public override bool Invoke(System.Xml.Linq.XElement s2)
        {
            // Both attributes must be present; a missing one yields null and throws on the Value
            // access.
            string value = s2.Attribute(System.Xml.Linq.XName.Get("path")).Value.ToString();
            string value2 = s2.Attribute(System.Xml.Linq.XName.Get("hResult")).Value.ToString();
            return string.Equals(value, this.path) && string.Equals(value2, "-2144927744");
        }
    }

    [Serializable]
    internal sealed class DeleteEntrySequence : GeneratedSequenceBase<Sytador_decl.fileInDbFormat>
    {
        public IEnumerable<System.Xml.Linq.XElement> sourcL;

        public System.Xml.Linq.XElement Element;

        public bool isDir;

        public string path;

        public string hres;

        /// <summary>
        /// Set when this element's own hResult equals the first fixed value.
        /// </summary>
        public bool isCancellation;

        /// <summary>
        /// Set when this element carries the second fixed value and some element of sourcL has the
        /// same path with the first value.
        /// </summary>
        public bool isCanceled;

        public FSharpOption<Misc.diskIdAndPathInDbFormat> DiskPathInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<Misc.diskIdAndPathInDbFormat> unionCase;

        public Misc.diskIdAndPathInDbFormat DiskPath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<System.Xml.Linq.XElement> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Sytador_decl.fileInDbFormat current;

        public DeleteEntrySequence(IEnumerable<System.Xml.Linq.XElement> sourcL, System.Xml.Linq.XElement element, bool isDir, string path, string hres, bool isCancellation, bool isCanceled, FSharpOption<Misc.diskIdAndPathInDbFormat> diskPathInfo, FSharpOption<Misc.diskIdAndPathInDbFormat> unionCase, Misc.diskIdAndPathInDbFormat diskPath, IEnumerator<System.Xml.Linq.XElement> @enum, int stateIndex, Sytador_decl.fileInDbFormat current)
        {
            this.sourcL = sourcL;
            this.Element = element;
            this.isDir = isDir;
            this.path = path;
            this.hres = hres;
            this.isCancellation = isCancellation;
            this.isCanceled = isCanceled;
            this.DiskPathInfo = diskPathInfo;
            this.unionCase = unionCase;
            this.DiskPath = diskPath;
            this.@enum = @enum;
            this.StateIndex = stateIndex;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Sytador_decl.fileInDbFormat> next)
        {
            switch (this.StateIndex)
            {
                case 1:
                    return this.FinishEnumeration();
                // This class's ClearEntry does not reset DiskPathInfo, so it is cleared here along
                // with the unwrapped option.
                case 2:
                    this.DiskPath = null;
                    this.unionCase = null;
                    this.DiskPathInfo = null;
                    this.ClearEntry();
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    this.@enum = this.sourcL.GetEnumerator();
                    this.StateIndex = 1;
                    break;
            }
            while (this.@enum.MoveNext())
            {
                this.Element = this.@enum.Current;
                this.isDir = string.Equals(this.Element.Attribute(System.Xml.Linq.XName.Get("is_dir")).Value.ToString().ToLowerInvariant(), "true");
                this.path = this.Element.Attribute(System.Xml.Linq.XName.Get("path")).Value.ToString();
                this.hres = this.Element.Attribute(System.Xml.Linq.XName.Get("hResult")).Value.ToString();
                // Exact ordinal comparison of the hResult text.
                this.isCancellation = string.Equals(this.hres, "-2144927744");
                // The && short-circuits, so sourcL is searched only when hres matches. Each search
                // starts from the beginning of sourcL, so the cost grows with list length.
                // Example: element A has path P and hResult "2555915", and element B has path P
                // and hResult "-2144927744". A gets isCanceled and B gets isCancellation, so both
                // are skipped.
                this.isCanceled = (string.Equals(this.hres, "2555915") && SeqModule.Exists<System.Xml.Linq.XElement>(new MiscBeforeDb.PathFailureMatcher(this.path), this.sourcL));
                // Only elements with neither flag go on to the ignore check and the disk lookup.
                if (!this.isCanceled && !this.isCancellation)
                {
                    if (!Misc.pathMustBeIgnoredByExplorerIntegration(this.path))
                    {
                        this.DiskPathInfo = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(this.path);
                        if (this.DiskPathInfo != null)
                        {
                            this.unionCase = this.DiskPathInfo;
                            this.DiskPath = this.unionCase.Value;
                            this.StateIndex = 2;
                            this.current = new Sytador_decl.fileInDbFormat(this.DiskPath.pathInDbFormat, this.DiskPath.diskId, this.isDir);
                            return 1;
                        }
                        Misc.myLog.printDisp.Invoke("handleFileOperationFromExplorerRealTime: delete: ignored path because cannot get disk id: " + this.path);
                        // The lookup failed. This element yields nothing, and the loop continues
                        // after the clearing below.
                        this.DiskPathInfo = null;
                    }
                }
                // Reached for every element that did not yield, whether it was flagged, ignored or
                // unmapped.
                this.ClearEntry();
            }
            return this.FinishEnumeration();
        }

        private void ClearEntry()
        {
            this.isCanceled = false;
            this.isCancellation = false;
            this.hres = null;
            this.path = null;
            this.isDir = false;
            this.Element = null;
        }

        /// <summary>
        /// Same ending as MoveEntrySequence: state 3, enumerator disposed and dropped, 0 returned.
        /// </summary>
        private int FinishEnumeration()
        {
            this.StateIndex = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<System.Xml.Linq.XElement>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Same early-stop cleanup as MoveEntrySequence.Close. An exception from Dispose is
        /// rethrown after the state reaches 3.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (this.StateIndex != 3)
            {
                try
                {
                    if (this.StateIndex != 0)
                    {
                        this.StateIndex = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<System.Xml.Linq.XElement>>(this.@enum);
                    }
                    this.StateIndex = 3;
                    this.current = null;
                }
                catch (Exception ex2)
                {
                    RuntimeWrappedException wrapped = ex2 as RuntimeWrappedException;
                    ex = (Exception)(wrapped != null ? wrapped.WrappedException : ex2);
                }
            }
            if (ex != null)
            {
                throw ex;
            }
        }

        public override bool CheckClose
        {
            get
            {
                return this.StateIndex != 0 && this.StateIndex != 3;
            }
        }

        [DebuggerNonUserCode]
        public override Sytador_decl.fileInDbFormat LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<Sytador_decl.fileInDbFormat> GetFreshEnumerator()
        {
            // A fresh enumerator keeps only sourcL; all per-element fields and the state start
            // cleared.
            return new MiscBeforeDb.DeleteEntrySequence(this.sourcL, null, false, null, null, false, false, null, null, null, null, 0, null);
        }
    }

    [Serializable]
    internal sealed class DbPathEntrySequence : GeneratedSequenceBase<Sytador_decl.fileInDbFormat>
    {
        public IEnumerable<System.Xml.Linq.XElement> sourcL;

        public System.Xml.Linq.XElement Element;

        public string pathOldInDbFormat;

        public string diskIdOldInDbFormat;

        public bool isDir;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<System.Xml.Linq.XElement> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Sytador_decl.fileInDbFormat current;

        public DbPathEntrySequence(IEnumerable<System.Xml.Linq.XElement> sourcL, System.Xml.Linq.XElement element, string pathOldInDbFormat, string diskIdOldInDbFormat, bool isDir, IEnumerator<System.Xml.Linq.XElement> @enum, int stateIndex, Sytador_decl.fileInDbFormat current)
        {
            this.sourcL = sourcL;
            this.Element = element;
            this.pathOldInDbFormat = pathOldInDbFormat;
            this.diskIdOldInDbFormat = diskIdOldInDbFormat;
            this.isDir = isDir;
            this.@enum = @enum;
            this.StateIndex = stateIndex;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Sytador_decl.fileInDbFormat> next)
        {
            switch (this.StateIndex)
            {
                case 1:
                    return this.FinishEnumeration();
                // Resuming after a yield: clear the previous element's values before reading the
                // next one.
                case 2:
                    this.isDir = false;
                    this.diskIdOldInDbFormat = null;
                    this.pathOldInDbFormat = null;
                    this.Element = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    this.@enum = this.sourcL.GetEnumerator();
                    this.StateIndex = 1;
                    break;
            }
            // A single if is enough here, unlike the loops in the move and delete sequences,
            // because every element yields and none is skipped.
            if (this.@enum.MoveNext())
            {
                this.Element = this.@enum.Current;
                // A missing path_in_db_format or disk_id attribute throws here and ends the
                // enumeration through the exception.
                this.pathOldInDbFormat = this.Element.Attribute(System.Xml.Linq.XName.Get("path_in_db_format")).Value.ToString();
                this.diskIdOldInDbFormat = this.Element.Attribute(System.Xml.Linq.XName.Get("disk_id")).Value.ToString();
                this.isDir = string.Equals(this.Element.Attribute(System.Xml.Linq.XName.Get("is_dir")).Value.ToString().ToLowerInvariant(), "true");
                // State 2 makes the next call clear these fields and read the following element.
                this.StateIndex = 2;
                this.current = new Sytador_decl.fileInDbFormat(this.pathOldInDbFormat, this.diskIdOldInDbFormat, this.isDir);
                return 1;
            }
            return this.FinishEnumeration();
        }

        private int FinishEnumeration()
        {
            this.StateIndex = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<System.Xml.Linq.XElement>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Releases the enumerator when a consumer stops before the end; this follows the same
        /// pattern as the other sequences.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (this.StateIndex != 3)
            {
                try
                {
                    if (this.StateIndex != 0)
                    {
                        this.StateIndex = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<System.Xml.Linq.XElement>>(this.@enum);
                    }
                    this.StateIndex = 3;
                    this.current = null;
                }
                catch (Exception ex2)
                {
                    RuntimeWrappedException wrapped = ex2 as RuntimeWrappedException;
                    ex = (Exception)(wrapped != null ? wrapped.WrappedException : ex2);
                }
            }
            if (ex != null)
            {
                throw ex;
            }
        }

        public override bool CheckClose
        {
            get
            {
                return this.StateIndex != 0 && this.StateIndex != 3;
            }
        }

        [DebuggerNonUserCode]
        public override Sytador_decl.fileInDbFormat LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<Sytador_decl.fileInDbFormat> GetFreshEnumerator()
        {
            // Starts a new state-0 walk over the same sourcL.
            return new MiscBeforeDb.DbPathEntrySequence(this.sourcL, null, null, null, false, null, 0, null);
        }
    }

    [Serializable]
    internal class DbPathSelector : FSharpFunc<Sytador_decl.fileInDbFormat, string>
    {
        internal DbPathSelector()
        {
        }

        public override string Invoke(Sytador_decl.fileInDbFormat x)
        {
            return x.fiPathInDbFormat;
        }
    }

    [Serializable]
    internal sealed class DbDiskEntrySequence : GeneratedSequenceBase<Sytador_decl.fileInDbFormat>
    {
        public IEnumerable<System.Xml.Linq.XElement> sourcL;

        public System.Xml.Linq.XElement Element;

        public bool isDir;

        public string oldPathInDbFormat;

        public string oldDiskId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<System.Xml.Linq.XElement> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Sytador_decl.fileInDbFormat current;

        public DbDiskEntrySequence(IEnumerable<System.Xml.Linq.XElement> sourcL, System.Xml.Linq.XElement element, bool isDir, string oldPathInDbFormat, string oldDiskId, IEnumerator<System.Xml.Linq.XElement> @enum, int stateIndex, Sytador_decl.fileInDbFormat current)
        {
            this.sourcL = sourcL;
            this.Element = element;
            this.isDir = isDir;
            this.oldPathInDbFormat = oldPathInDbFormat;
            this.oldDiskId = oldDiskId;
            this.@enum = @enum;
            this.StateIndex = stateIndex;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Sytador_decl.fileInDbFormat> next)
        {
            switch (this.StateIndex)
            {
                case 1:
                    return this.FinishEnumeration();
                case 2:
                    this.oldDiskId = null;
                    this.oldPathInDbFormat = null;
                    this.isDir = false;
                    this.Element = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    this.@enum = this.sourcL.GetEnumerator();
                    this.StateIndex = 1;
                    break;
            }
            // Every element yields, so no skip loop is needed.
            if (this.@enum.MoveNext())
            {
                this.Element = this.@enum.Current;
                this.isDir = string.Equals(this.Element.Attribute(System.Xml.Linq.XName.Get("is_dir")).Value.ToString().ToLowerInvariant(), "true");
                this.oldPathInDbFormat = this.Element.Attribute(System.Xml.Linq.XName.Get("path_in_db_format")).Value.ToString();
                this.oldDiskId = this.Element.Attribute(System.Xml.Linq.XName.Get("disk_id")).Value.ToString();
                this.StateIndex = 2;
                // The record gets the values read above unchanged; is_dir gets the same
                // case-insensitive "true" test as the other sequences.
                this.current = new Sytador_decl.fileInDbFormat(this.oldPathInDbFormat, this.oldDiskId, this.isDir);
                return 1;
            }
            return this.FinishEnumeration();
        }

        private int FinishEnumeration()
        {
            this.StateIndex = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<System.Xml.Linq.XElement>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Cleanup for an abandoned enumeration; it rethrows a captured Dispose exception only
        /// after the state is 3.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (this.StateIndex != 3)
            {
                try
                {
                    if (this.StateIndex != 0)
                    {
                        this.StateIndex = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<System.Xml.Linq.XElement>>(this.@enum);
                    }
                    this.StateIndex = 3;
                    this.current = null;
                }
                catch (Exception ex2)
                {
                    RuntimeWrappedException wrapped = ex2 as RuntimeWrappedException;
                    ex = (Exception)(wrapped != null ? wrapped.WrappedException : ex2);
                }
            }
            if (ex != null)
            {
                throw ex;
            }
        }

        public override bool CheckClose
        {
            get
            {
                return this.StateIndex != 0 && this.StateIndex != 3;
            }
        }

        [DebuggerNonUserCode]
        public override Sytador_decl.fileInDbFormat LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<Sytador_decl.fileInDbFormat> GetFreshEnumerator()
        {
            return new MiscBeforeDb.DbDiskEntrySequence(this.sourcL, null, false, null, null, null, 0, null);
        }
    }

    [Serializable]
    internal class FileDbPathSelector : FSharpFunc<Sytador_decl.fileInDbFormat, string>
    {
        internal FileDbPathSelector()
        {
        }

        public override string Invoke(Sytador_decl.fileInDbFormat fi)
        {
            return fi.fiPathInDbFormat;
        }
    }

    [Serializable]
    internal class IsNonEmptyString : FSharpFunc<string, bool>
    {
        internal IsNonEmptyString()
        {
        }

        public override bool Invoke(string s)
        {
            return !string.Equals(s, "");
        }
    }

    [Serializable]
    internal class StartsWithPrefixMatcher : FSharpFunc<string, bool>
    {
        public string texth;

        internal StartsWithPrefixMatcher(string texth)
        {
            this.texth = texth;
        }

        public override bool Invoke(string str)
        {
            return str.ToLowerInvariant().StartsWith(this.texth.ToLower());
        }
    }

    [Serializable]
    internal class NextOffsetWithinLimit : OptimizedClosures.FSharpFunc<int, string, int>
    {
        public int ind_max;

        internal NextOffsetWithinLimit(int ind_max)
        {
            this.ind_max = ind_max;
        }

        /// <summary>
        /// Example with ind_max 2 and the strings "ab", "cde", "f" at indices 0, 1, 2: the results
        /// are 3, 4 and 0. Summed with AddInts they total 7.
        /// </summary>
        public override int Invoke(int i, string str)
        {
            if (i < this.ind_max)
            {
                return str.Length + 1;
            }
            return 0;
        }
    }

    [Serializable]
    internal class AddInts : OptimizedClosures.FSharpFunc<int, int, int>
    {
        internal AddInts()
        {
        }

        /// <summary>
        /// In an unchecked context, a sum beyond int.MaxValue wraps to a negative value instead of
        /// throwing.
        /// </summary>
        public override int Invoke(int a, int b)
        {
            return a + b;
        }
    }
}
