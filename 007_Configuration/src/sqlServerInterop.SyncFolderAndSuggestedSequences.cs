/*
 * Holds the record types and lazy sequences used to read sync folders from a table and to turn
 * sets of phTabble values into logicalTabbleWithInitData entries. syncFolder pairs a partial path
 * with a disk id and gives it ordinal ordering and value equality. SyncFolderMatchFilter uses
 * those two values to decide whether a file record lies under a folder. SyncFolderSequence walks
 * DataTable rows through the three small row closures and yields one syncFolder per row;
 * CtRowSequence holds the same kind of walking state for a ct table. InitDataParentsSequence and
 * SuggestedTabbleSequence look each phTabble up in a shared dictionary, and all three sequences
 * with a GenerateNext here use State 0 (not started), 1 (enumerator open), 2 (item just yielded)
 * and 3 (finished and disposed).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;

public static partial class sqlServerInterop
{
    /// <summary>
    /// Immutable pair of partial path and disk id; two instances are equal when both strings match
    /// ordinally, and ordering is by PartialPath first, then DiskId.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class syncFolder : IEquatable<syncFolder>, IStructuralEquatable, IComparable<syncFolder>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Compared first when ordering; SyncFolderMatchFilter tests it as a prefix of a file path.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string PartialPath;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string DiskId;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string sfolPartialPath
        {
            get
            {
                return this.PartialPath;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string sfolDiskId
        {
            get
            {
                return this.DiskId;
            }
        }

        /// <summary>
        /// No null check is made: a null field hashes as 0 and, under CompareOrdinal, sorts before
        /// any string.
        /// </summary>
        public syncFolder(string sfolPartialPath, string sfolDiskId)
        {
            this.PartialPath = sfolPartialPath;
            this.DiskId = sfolDiskId;
        }

        /// <summary>
        /// A null argument returns 1, so a non-null folder sorts after null. For ("a","2") against
        /// ("a","1") the paths compare equal, so the DiskId comparison decides and the result is
        /// positive.
        /// </summary>
        public int CompareTo(syncFolder obj)
        {
            if (obj == null)
                return 1;
            int num = string.CompareOrdinal(this.PartialPath, obj.PartialPath);
            return num < 0 ? num : (num > 0 ? num : string.CompareOrdinal(this.DiskId, obj.DiskId));
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for a non-syncFolder argument; a null argument
            // casts to null and yields 1.
            return this.CompareTo((syncFolder)obj);
        }

        /// <summary>
        /// The comparer is ignored; the result matches CompareTo(syncFolder).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            syncFolder syncFolder = (syncFolder)obj;
            if (syncFolder == null)
                return 1;
            int num = string.CompareOrdinal(this.PartialPath, syncFolder.PartialPath);
            return num < 0 ? num : (num > 0 ? num : string.CompareOrdinal(this.DiskId, syncFolder.DiskId));
        }

        /// <summary>
        /// The comparer is ignored and the ordinal string hashes are used, which keeps the hash
        /// consistent with the ordinal Equals. The DiskId hash is folded in first, then the
        /// PartialPath hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num1 = 0;
            int num2 = -1640531527;
            string text = this.DiskId;
            int num3 = text == null ? 0 : text.GetHashCode();
            // num1 is 0, so both shifts add nothing and num4 is simply the constant plus the
            // DiskId hash.
            int num4 = num2 + (num3 + ((num1 << 6) + (num1 >> 2)));
            int num5 = -1640531527;
            text = this.PartialPath;
            int num6 = text == null ? 0 : text.GetHashCode();
            return num5 + (num6 + ((num4 << 6) + (num4 >> 2)));
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The comparer is not used; any argument that is not a syncFolder, including null, gives
        /// false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            syncFolder other = obj as syncFolder;
            if (other != null)
                return string.Equals(this.PartialPath, other.PartialPath) && string.Equals(this.DiskId, other.DiskId);
            return false;
        }

        public bool Equals(syncFolder obj)
        {
            if (obj != null)
                return string.Equals(this.PartialPath, obj.PartialPath) && string.Equals(this.DiskId, obj.DiskId);
            return false;
        }

        public override bool Equals(object obj)
        {
            return obj is syncFolder && this.Equals((syncFolder)obj);
        }
    }

    /// <summary>
    /// Predicate that is true when a file is on the folder's disk and its path starts with the
    /// folder path plus a backslash. For folder ("x\\y","D1"), file "x\\y\\f.txt" on D1 matches,
    /// while "x\\yy\\f.txt" and the bare "x\\y" do not, because the appended separator must be
    /// present.
    /// </summary>
    [Serializable]
    internal class SyncFolderMatchFilter : FSharpFunc<syncFolder, bool>
    {
        /// <summary>
        /// The file record that every Invoke call tests against a folder.
        /// </summary>
        public fileInDbFormat FileInDb;

        internal SyncFolderMatchFilter(fileInDbFormat fi)
        {
            this.FileInDb = fi;
        }

        public override bool Invoke(syncFolder sf)
        {
            return string.Equals(this.FileInDb.fiDiskId, sf.DiskId) && this.FileInDb.fiPathInDbFormat.StartsWith(sf.PartialPath + "\\");
        }
    }

    /// <summary>
    /// Record pairing an intermediate suggestion result with a dictionary from ct to lists of
    /// logical tabbles.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class suggestedTabblesAndCts1 : IEquatable<suggestedTabblesAndCts1>, IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal sqlServerInterop.suggestedTabblesCalculationOutputIntermediate SuggestedTabbles;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dictionary<ctInDbFormat, FSharpList<logicalTabbleWithInitData>> Cts;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public sqlServerInterop.suggestedTabblesCalculationOutputIntermediate stca1Suggested
        {
            get
            {
                return this.SuggestedTabbles;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Dictionary<ctInDbFormat, FSharpList<logicalTabbleWithInitData>> stca1Cts
        {
            get
            {
                return this.Cts;
            }
        }

        public suggestedTabblesAndCts1(sqlServerInterop.suggestedTabblesCalculationOutputIntermediate stca1Suggested, Dictionary<ctInDbFormat, FSharpList<logicalTabbleWithInitData>> stca1Cts)
        {
            this.SuggestedTabbles = stca1Suggested;
            this.Cts = stca1Cts;
        }

        /// <summary>
        /// Folds the Cts hash in first, then the SuggestedTabbles hash. SuggestedTabbles must be
        /// non-null, or the call throws NullReferenceException.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num1 = 0;
            int num2 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.Cts);
            int num3 = -1640531527 + (num2 + ((num1 << 6) + (num1 >> 2)));
            int num4 = this.SuggestedTabbles.GetHashCode(comp);
            return -1640531527 + (num4 + ((num3 << 6) + (num3 >> 2)));
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// A type mismatch gives false. Otherwise the intermediate result is compared with the
        /// given comparer and the dictionaries with generic equality.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is suggestedTabblesAndCts1)
            {
                suggestedTabblesAndCts1 tabblesAndCts1 = (suggestedTabblesAndCts1)obj;
                return this.SuggestedTabbles.Equals((object)tabblesAndCts1.SuggestedTabbles, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.Cts, tabblesAndCts1.Cts);
            }
            return false;
        }

        /// <summary>
        /// Uses the same field order as the comparer overload. It also relies on SuggestedTabbles
        /// being non-null.
        /// </summary>
        public bool Equals(suggestedTabblesAndCts1 obj)
        {
            if (obj != null)
                return this.SuggestedTabbles.Equals(obj.SuggestedTabbles) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.Cts, obj.Cts);
            return false;
        }

        public override bool Equals(object obj)
        {
            return obj is suggestedTabblesAndCts1 && this.Equals((suggestedTabblesAndCts1)obj);
        }
    }

    /// <summary>
    /// Each Invoke returns a new enumerator over the row collection, so a second enumeration
    /// restarts at the first row.
    /// </summary>
    [Serializable]
    internal class SyncFolderRowsEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DataRowCollection inputSequence;

        internal SyncFolderRowsEnumeratorFactory(DataRowCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override IEnumerator Invoke(Unit unitVar)
        {
            return this.inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// With the factory and SyncFolderRowFunc, this forms the three functions that
    /// EnumerateFromFunctions needs to give a typed row sequence.
    /// </summary>
    [Serializable]
    internal class SyncFolderMoveNextFunc : FSharpFunc<IEnumerator, bool>
    {
        internal SyncFolderMoveNextFunc()
        {
        }

        public override bool Invoke(IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    [Serializable]
    internal class SyncFolderRowFunc : FSharpFunc<IEnumerator, DataRow>
    {
        internal SyncFolderRowFunc()
        {
        }

        /// <summary>
        /// A DataRowCollection holds only DataRow objects, so the cast succeeds on every element it
        /// yields.
        /// </summary>
        public override DataRow Invoke(IEnumerator enumerator)
        {
            return (DataRow)enumerator.Current;
        }
    }

    /// <summary>
    /// Lazy sequence yielding one syncFolder per row of dtSyncFolders. Rows are read only as the
    /// consumer advances.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SyncFolderSequence : GeneratedSequenceBase<syncFolder>
    {
        /// <summary>
        /// The only input that GetFreshEnumerator carries over, so each new enumeration reads the
        /// table's current rows.
        /// </summary>
        public DataTable dtSyncFolders;
        public DataRow Row;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<DataRow> @enum;
        /// <summary>
        /// 0 = not started, 1 = enumerator open, 2 = an item was just yielded, 3 = finished;
        /// GenerateNext, Close and CheckClose all branch on it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public syncFolder current;

        public SyncFolderSequence(
          DataTable dtSyncFolders,
          DataRow r,
          IEnumerator<DataRow> @enum,
          int pc,
          syncFolder current)
        {
            this.dtSyncFolders = dtSyncFolders;
            this.Row = r;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after setting current and 0 at the end; next is never assigned. Trace: State 0
        /// builds the enumerator and sets State 1, and a successful MoveNext sets State 2 and
        /// returns 1. The next call in State 2 clears Row and tries MoveNext again, and a false
        /// result moves to State 3, disposes the enumerator and returns 0.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<syncFolder> next)
        {
            if (this.State != 3)
            {
                if (this.State != 1)
                {
                    if (this.State == 2)
                    {
                        this.Row = null;
                    }
                    else
                    {
                        this.@enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, DataRow>(new SyncFolderRowsEnumeratorFactory(this.dtSyncFolders.Rows), new SyncFolderMoveNextFunc(), new SyncFolderRowFunc()).GetEnumerator();
                        this.State = 1;
                    }
                    // Entering in State 1 skips this block and ends the sequence. That state
                    // survives a call only when MoveNext threw during it.
                    if (this.@enum.MoveNext())
                    {
                        this.Row = this.@enum.Current;
                        this.State = 2;
                        // The direct casts need both columns to hold strings: a DBNull value
                        // throws InvalidCastException, and a missing column throws
                        // ArgumentException.
                        this.current = new syncFolder((string)this.Row["partial_path"], (string)this.Row["diskId"]);
                        return 1;
                    }
                }
                this.State = 3;
                // The enumerator is disposed and cleared, so later calls arrive in State 3 and
                // return 0 at once.
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.@enum);
                this.@enum = null;
            }
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Disposes an enumerator that has started, then marks the sequence finished. Any exception
        /// is unwrapped from RuntimeWrappedException, kept and rethrown after the loop.
        /// </summary>
        public override void Close()
        {
            Exception exception = null;
            while (this.State != 3)
            {
                try
                {
                    if (this.State != 0)
                    {
                        // State is set to 3 before Dispose runs, so a throwing Dispose still ends
                        // the loop instead of being retried forever.
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.@enum);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    System.Runtime.CompilerServices.RuntimeWrappedException wrapped = ex as System.Runtime.CompilerServices.RuntimeWrappedException;
                    exception = (Exception)(wrapped != null ? wrapped.WrappedException : ex);
                }
            }
            if (exception != null)
                throw exception;
        }

        /// <summary>
        /// True only in states 1 and 2, the states where an open enumerator may still need
        /// disposing.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.State)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public override syncFolder LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Returns a new instance in State 0 that shares only the table, so concurrent enumerations
        /// keep separate state.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<syncFolder> GetFreshEnumerator()
        {
            return new SyncFolderSequence(this.dtSyncFolders, null, null, 0, null);
        }
    }

    /// <summary>
    /// Same row-enumeration helpers as the SyncFolder ones, here used for CtTable rows.
    /// </summary>
    [Serializable]
    internal class CtRowsEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DataRowCollection inputSequence;

        internal CtRowsEnumeratorFactory(DataRowCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override IEnumerator Invoke(Unit unitVar)
        {
            return this.inputSequence.GetEnumerator();
        }
    }

    [Serializable]
    internal class CtMoveNextFunc : FSharpFunc<IEnumerator, bool>
    {
        internal CtMoveNextFunc()
        {
        }

        public override bool Invoke(IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    [Serializable]
    internal class CtRowFunc : FSharpFunc<IEnumerator, DataRow>
    {
        internal CtRowFunc()
        {
        }

        public override DataRow Invoke(IEnumerator enumerator)
        {
            return (DataRow)enumerator.Current;
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class CtRowSequence : GeneratedSequenceBase<ctInDbFormat>
    {
        /// <summary>
        /// The table of ct rows whose rows this sequence walks.
        /// </summary>
        public DataTable CtTable;
        public FSharpList<sqlServerInterop.syncFolder> syncFolders;
        /// <summary>
        /// Maps an integer id to its ctInDbFormat.
        /// </summary>
        public Dictionary<int, ctInDbFormat> CtByIdCt;
        public DataRow Row;
        /// <summary>
        /// An optional id taken from the current row; unionCase and CtIdValue hold the matched case
        /// and its unwrapped integer.
        /// </summary>
        public FSharpOption<int> IdCtOption;
        public ctInDbFormat CurrentCt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<int> unionCase;
        public int CtIdValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<DataRow> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ctInDbFormat current;

        /// <summary>
        /// Parameters map in order: dtCts to CtTable, ctOfIdCt to CtByIdCt, idCt to IdCtOption,
        /// idCt0 to CtIdValue and pc to State. Passing pc 0 with null row and enumerator gives an
        /// unstarted sequence.
        /// </summary>
        public CtRowSequence(
          DataTable dtCts,
          FSharpList<sqlServerInterop.syncFolder> syncFolders,
          Dictionary<int, ctInDbFormat> ctOfIdCt,
          DataRow r,
          FSharpOption<int> idCt,
          ctInDbFormat ct,
          FSharpOption<int> unionCase,
          int idCt0,
          IEnumerator<DataRow> @enum,
          int pc,
          ctInDbFormat current)
        {
            this.CtTable = dtCts;
            this.syncFolders = syncFolders;
            this.CtByIdCt = ctOfIdCt;
            this.Row = r;
            this.IdCtOption = idCt;
            this.CurrentCt = ct;
            this.unionCase = unionCase;
            this.CtIdValue = idCt0;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }
    }

    internal sealed partial class InitDataParentsSequence : GeneratedSequenceBase<logicalTabbleWithInitData>
    {
        /// <summary>
        /// Yields the dictionary entry for every parent except the workspace tabble, in the
        /// enumeration order of parents. For parents A, W, B with W the workspace tabble, it yields
        /// the entries for A and B.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<logicalTabbleWithInitData> next)
        {
            if (this.State != 3)
            {
                if (this.State != 1)
                {
                    if (this.State == 2)
                    {
                        this.CurrentParent = null;
                    }
                    else
                    {
                        this.@enum = ((IEnumerable<phTabble>)this.parents).GetEnumerator();
                        this.State = 1;
                    }
                    // The loop, rather than a single if, lets the workspace tabble be skipped
                    // without returning to the caller.
                    while (this.@enum.MoveNext())
                    {
                        this.CurrentParent = this.@enum.Current;
                        // Compares with F# generic equality; CurrentParent must be non-null, or
                        // the call throws.
                        if (!this.CurrentParent.Equals((object)this.UserData.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer))
                        {
                            this.State = 2;
                            // Throws KeyNotFoundException if a non-workspace parent has no entry
                            // in the dictionary.
                            this.current = this.tabbleWithInitDataOfTabble[this.CurrentParent];
                            return 1;
                        }
                        // Cleared before the next candidate, so a skipped parent is not left
                        // behind as current state.
                        this.CurrentParent = null;
                    }
                }
                this.State = 3;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
                this.@enum = null;
            }
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Same disposal pattern as SyncFolderSequence.Close: finish, dispose once and rethrow the
        /// first captured failure.
        /// </summary>
        public override void Close()
        {
            Exception exception = null;
            while (this.State != 3)
            {
                try
                {
                    if (this.State != 0)
                    {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    System.Runtime.CompilerServices.RuntimeWrappedException wrapped = ex as System.Runtime.CompilerServices.RuntimeWrappedException;
                    exception = (Exception)(wrapped != null ? wrapped.WrappedException : ex);
                }
            }
            if (exception != null)
                throw exception;
        }

        /// <summary>
        /// True only while the parents enumerator may still be open, in states 1 and 2.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.State)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public override logicalTabbleWithInitData LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<logicalTabbleWithInitData> GetFreshEnumerator()
        {
            // Starts a new enumeration in State 0 over the same dictionary, user data and parents.
            return new InitDataParentsSequence(this.tabbleWithInitDataOfTabble, this.UserData, this.parents, null, null, 0, null);
        }
    }

    /// <summary>
    /// Lazy sequence yielding the logicalTabbleWithInitData of each node in allSuggestedNodes. An
    /// FSharpSet enumerates in ascending order, so the output follows the nodes' sort order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SuggestedTabbleSequence : GeneratedSequenceBase<logicalTabbleWithInitData>
    {
        public Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble;
        public FSharpSet<phTabble> allSuggestedNodes;
        public phTabble CurrentTabble;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<phTabble> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public logicalTabbleWithInitData current;

        public SuggestedTabbleSequence(
          Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble,
          FSharpSet<phTabble> allSuggestedNodes,
          phTabble a,
          IEnumerator<phTabble> @enum,
          int pc,
          logicalTabbleWithInitData current)
        {
            this.tabbleWithInitDataOfTabble = tabbleWithInitDataOfTabble;
            this.allSuggestedNodes = allSuggestedNodes;
            this.CurrentTabble = a;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Follows the same state steps as SyncFolderSequence.GenerateNext, but the items come from
        /// the set and there is no filtering.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<logicalTabbleWithInitData> next)
        {
            if (this.State != 3)
            {
                if (this.State != 1)
                {
                    if (this.State == 2)
                    {
                        this.CurrentTabble = null;
                    }
                    else
                    {
                        this.@enum = ((IEnumerable<phTabble>)this.allSuggestedNodes).GetEnumerator();
                        this.State = 1;
                    }
                    if (this.@enum.MoveNext())
                    {
                        this.CurrentTabble = this.@enum.Current;
                        this.State = 2;
                        // Every suggested node must be a key in the dictionary, or
                        // KeyNotFoundException is thrown mid-enumeration.
                        this.current = this.tabbleWithInitDataOfTabble[this.CurrentTabble];
                        return 1;
                    }
                }
                this.State = 3;
                // Dispose runs once, here at the natural end, or in Close if the consumer stops
                // early.
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
                this.@enum = null;
            }
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Finishes an enumeration that stopped early, with the same rethrow rules as the other
        /// Close methods.
        /// </summary>
        public override void Close()
        {
            Exception exception = null;
            while (this.State != 3)
            {
                try
                {
                    if (this.State != 0)
                    {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    System.Runtime.CompilerServices.RuntimeWrappedException wrapped = ex as System.Runtime.CompilerServices.RuntimeWrappedException;
                    exception = (Exception)(wrapped != null ? wrapped.WrappedException : ex);
                }
            }
            if (exception != null)
                throw exception;
        }

        /// <summary>
        /// The base class calls Close only when this is true, that is, in states 1 and 2.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.State)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public override logicalTabbleWithInitData LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<logicalTabbleWithInitData> GetFreshEnumerator()
        {
            // Shares the dictionary and node set but resets all cursor state, so each enumeration
            // starts from the smallest node.
            return new SuggestedTabbleSequence(this.tabbleWithInitDataOfTabble, this.allSuggestedNodes, null, null, 0, null);
        }
    }
}
