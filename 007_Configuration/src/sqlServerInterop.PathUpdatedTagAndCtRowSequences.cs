/*
 * Gives pathUpdated records value equality, hashing and ordering, and supplies lazy sequences that
 * turn each row of a DataTable into a pathUpdated option, a phTag or a ctInDbFormat. Each sequence
 * class derives from FSharp.Core's GeneratedSequenceBase and runs a small state machine in
 * GenerateNext. On the first call it builds a row enumerator over the table's Rows from three
 * function objects: a source, a move-next and a current. Each later call converts and yields one
 * row until the rows run out, then disposes the enumerator. Close and CheckClose let disposal stop
 * an enumeration part way, and GetFreshEnumerator starts each new enumeration on its own instance
 * at State 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using global::System.Data;
using global::System.Diagnostics;
using static Tabbles_decl;

public static partial class sqlServerInterop
{
    public sealed partial class pathUpdated : IEquatable<sqlServerInterop.pathUpdated>, global::System.Collections.IStructuralEquatable, IComparable<sqlServerInterop.pathUpdated>, IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Stores the five values exactly as given, with no checks, so any of the four strings may
        /// be null; equality and hashing below handle null fields explicitly.
        /// </summary>
        public pathUpdated(string puOldPath, string puOldDiskId, string puNewPath, string puNewDiskId, bool puIsDir)
        {
            this.oldPath = puOldPath;
            this.oldDiskId = puOldDiskId;
            this.newPath = puNewPath;
            this.newDiskId = puNewDiskId;
            this.isDir = puIsDir;
        }

        /// <summary>
        /// A null operand sorts before a non-null one and two nulls compare equal, so
        /// a.CompareTo(null) gives 1. Otherwise the ordering comes from comparePathUpdated, called
        /// with a null comparer.
        /// </summary>
        public int CompareTo(sqlServerInterop.pathUpdated obj)
        {
            if (this == null)
            {
                if (obj == null)
                {
                    return 0;
                }
                return -1;
            }
            if (obj == null)
            {
                return 1;
            }
            return sqlServerInterop.comparePathUpdated(this, obj, null);
        }

        /// <summary>
        /// The cast throws InvalidCastException for a non-null object of another type; a null
        /// argument casts to null and yields 1 through the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((sqlServerInterop.pathUpdated)obj);
        }

        /// <summary>
        /// Null handling is the same as in the typed CompareTo, but non-null pairs go to
        /// comparePathUpdatedStructural, and comp is not passed on, so the result does not depend
        /// on it.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            sqlServerInterop.pathUpdated pathUpdated = (sqlServerInterop.pathUpdated)obj;
            if (this == null)
            {
                if (pathUpdated == null)
                {
                    return 0;
                }
                return -1;
            }
            if (pathUpdated == null)
            {
                return 1;
            }
            return sqlServerInterop.comparePathUpdatedStructural(this, pathUpdated, null);
        }

        /// <summary>
        /// Folds the five fields into one int, starting at zero. Each step adds the field's hash to
        /// (hash &lt;&lt; 6) + (hash &gt;&gt; 2) and the fixed constant, so a field's effect
        /// depends on its position. Null strings contribute 0, and comp is not consulted.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            int hash = 0;
            // isDir goes first as 0 or 1. With hash still 0, isDir true gives -1640531527 + 1 =
            // -1640531526, and false gives -1640531527. In C#'s default unchecked context, later
            // steps wrap around on overflow instead of throwing.
            hash = -1640531527 + (Convert.ToInt32(this.isDir) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((this.newDiskId != null ? this.newDiskId.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((this.newPath != null ? this.newPath.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((this.oldDiskId != null ? this.oldDiskId.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
            // oldPath is mixed in last, and that step's result is returned directly. The field
            // order, isDir, newDiskId, newPath, oldDiskId then oldPath, must stay fixed for hashes
            // to stay stable.
            return -1640531527 + ((this.oldPath != null ? this.oldPath.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Routes through the structural overload so that both hash methods give the same value for
        /// a record.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// An object that is not a pathUpdated fails the as test and compares unequal; comp is not
        /// used for the field comparisons.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }
            sqlServerInterop.pathUpdated pathUpdated = obj as sqlServerInterop.pathUpdated;
            // For each string field, == accepts two nulls or the same reference. Otherwise both
            // values must be non-null and Equals must agree, so a null field never equals a
            // non-null one. The chain stops at the first mismatch, checking oldPath first and
            // isDir last.
            return pathUpdated != null && (this.oldPath == pathUpdated.oldPath || (this.oldPath != null && pathUpdated.oldPath != null && this.oldPath.Equals(pathUpdated.oldPath))) && (this.oldDiskId == pathUpdated.oldDiskId || (this.oldDiskId != null && pathUpdated.oldDiskId != null && this.oldDiskId.Equals(pathUpdated.oldDiskId))) && (this.newPath == pathUpdated.newPath || (this.newPath != null && pathUpdated.newPath != null && this.newPath.Equals(pathUpdated.newPath))) && (this.newDiskId == pathUpdated.newDiskId || (this.newDiskId != null && pathUpdated.newDiskId != null && this.newDiskId.Equals(pathUpdated.newDiskId))) && this.isDir == pathUpdated.isDir;
        }

        /// <summary>
        /// A null argument gives false. Equal records have equal field values, which is what keeps
        /// them consistent with GetHashCode.
        /// </summary>
        public bool Equals(sqlServerInterop.pathUpdated obj)
        {
            return this != null && (obj != null && (this.oldPath == obj.oldPath || (this.oldPath != null && obj.oldPath != null && this.oldPath.Equals(obj.oldPath))) && (this.oldDiskId == obj.oldDiskId || (this.oldDiskId != null && obj.oldDiskId != null && this.oldDiskId.Equals(obj.oldDiskId))) && (this.newPath == obj.newPath || (this.newPath != null && obj.newPath != null && this.newPath.Equals(obj.newPath))) && (this.newDiskId == obj.newDiskId || (this.newDiskId != null && obj.newDiskId != null && this.newDiskId.Equals(obj.newDiskId))) && this.isDir == obj.isDir);
        }

        /// <summary>
        /// Anything that is not a pathUpdated becomes null through as, so the typed Equals returns
        /// false for it.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as sqlServerInterop.pathUpdated);
        }
    }

    /// <summary>
    /// Source function for the pathUpdated sequence. It holds the table's row collection, and every
    /// Invoke returns a new non-generic enumerator over it.
    /// </summary>
    [Serializable]
    internal class PathRowsSource : FSharpFunc<Unit, global::System.Collections.IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DataRowCollection inputSequence;

        internal PathRowsSource(DataRowCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        /// <summary>
        /// The Unit argument carries no data; the call only opens a fresh pass over the rows.
        /// </summary>
        public override global::System.Collections.IEnumerator Invoke(Unit unitVar)
        {
            return this.inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Move-next function: advances the enumerator that the source produced and reports whether a
    /// row is available.
    /// </summary>
    [Serializable]
    internal class PathRowMoveNext : FSharpFunc<global::System.Collections.IEnumerator, bool>
    {
        internal PathRowMoveNext()
        {
        }

        public override bool Invoke(global::System.Collections.IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Current function: the DataRowCollection enumerator yields DataRow objects, and this cast
    /// gives them the typed form that EnumerateFromFunctions needs.
    /// </summary>
    [Serializable]
    internal class PathRowCurrent : FSharpFunc<global::System.Collections.IEnumerator, DataRow>
    {
        internal PathRowCurrent()
        {
        }

        public override DataRow Invoke(global::System.Collections.IEnumerator enumerator)
        {
            return (DataRow)enumerator.Current;
        }
    }

    /// <summary>
    /// Lazy sequence of pathUpdatedOfDataRow results, one per row of Table, in the collection's
    /// order.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PathUpdatedSequence : GeneratedSequenceBase<FSharpOption<sqlServerInterop.pathUpdated>>
    {
        /// <summary>
        /// Kept so that GetFreshEnumerator can begin a new pass over the same table.
        /// </summary>
        public DataTable Table;

        /// <summary>
        /// The row last handed to the converter, held between calls while State is 2.
        /// </summary>
        public DataRow Row;

        /// <summary>
        /// Stays null until the first GenerateNext call and is set back to null once the rows are
        /// exhausted.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<DataRow> RowEnumerator;

        /// <summary>
        /// State 0 means not started, 1 means the enumerator was just created, 2 means a row was
        /// yielded and 3 means finished.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        /// <summary>
        /// The value exposed through LastGenerated after GenerateNext returns 1; it is cleared when
        /// the sequence ends.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<sqlServerInterop.pathUpdated> current;

        /// <summary>
        /// Fresh instances are built with State 0 and null row, enumerator and value, as
        /// GetFreshEnumerator shows.
        /// </summary>
        public PathUpdatedSequence(DataTable Table, DataRow Row, IEnumerator<DataRow> RowEnumerator, int State, FSharpOption<sqlServerInterop.pathUpdated> current)
        {
            this.Table = Table;
            this.Row = Row;
            this.RowEnumerator = RowEnumerator;
            this.State = State;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after placing the next converted row in current and 0 once no rows remain; the
        /// next parameter is never assigned.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<FSharpOption<sqlServerInterop.pathUpdated>> next)
        {
            int state = this.State;
            // Once finished, every further call keeps returning 0 without touching the enumerator.
            if (state == 3)
            {
                this.current = null;
                return 0;
            }
            // A call that finds State 1, such as after a MoveNext that threw, skips this block and
            // goes straight to the finishing steps.
            if (state != 1)
            {
                if (state == 2)
                {
                    // Releases the previously yielded row before the enumerator advances.
                    this.Row = null;
                }
                else
                {
                    // Table.Rows is read here on the first call, not when the sequence object is
                    // created.
                    this.RowEnumerator = RuntimeHelpers.EnumerateFromFunctions<global::System.Collections.IEnumerator, DataRow>(new sqlServerInterop.PathRowsSource(this.Table.Rows), new sqlServerInterop.PathRowMoveNext(), new sqlServerInterop.PathRowCurrent()).GetEnumerator();
                    // Set before MoveNext runs, so that if MoveNext throws, Close sees a started
                    // state and disposes the enumerator.
                    this.State = 1;
                }
                if (this.RowEnumerator.MoveNext())
                {
                    this.Row = this.RowEnumerator.Current;
                    this.State = 2;
                    // Whatever pathUpdatedOfDataRow returns is yielded as is, including None; rows
                    // are not filtered here.
                    this.current = sqlServerInterop.pathUpdatedOfDataRow(this.Row);
                    return 1;
                }
            }
            // State becomes 3 before Dispose, so even if Dispose throws, later calls return 0
            // instead of reusing the enumerator.
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.RowEnumerator);
            this.RowEnumerator = null;
            this.State = 3;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Ends an enumeration part way by disposing the row enumerator if one may exist, then
        /// marking the sequence finished.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            // State is set to 3 before Dispose can throw, so this loop ends after one pass whether
            // or not an exception occurs.
            while (this.State != 3)
            {
                try
                {
                    // At State 0 nothing has been created yet, so there is nothing to dispose.
                    if (this.State != 0)
                    {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.RowEnumerator);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    // Unwraps a RuntimeWrappedException, which carries a thrown object that did
                    // not derive from Exception, and rethrows the object it carries.
                    object wrapped = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    error = (Exception)wrapped;
                }
            }
            if (error != null)
            {
                // Thrown only after the state and value have been cleared, so the sequence is left
                // finished either way.
                throw error;
            }
        }

        /// <summary>
        /// True for States 1 and 2, where a row enumerator may still be open and Close has work to
        /// do.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return this.State != 0 && this.State != 3;
            }
        }

        [DebuggerNonUserCode]
        public override FSharpOption<sqlServerInterop.pathUpdated> LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Each enumeration gets its own instance sharing only Table, so several passes can run
        /// independently and each starts at the first row.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<FSharpOption<sqlServerInterop.pathUpdated>> GetFreshEnumerator()
        {
            return new sqlServerInterop.PathUpdatedSequence(this.Table, null, null, 0, null);
        }
    }

    /// <summary>
    /// Source function for PhTagTableSequence; like PathRowsSource, it opens a new enumerator over
    /// the captured rows on every Invoke.
    /// </summary>
    [Serializable]
    internal class PhTagRowsSource : FSharpFunc<Unit, global::System.Collections.IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DataRowCollection inputSequence;

        internal PhTagRowsSource(DataRowCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override global::System.Collections.IEnumerator Invoke(Unit unitVar)
        {
            return this.inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Advances the enumerator for the phTag sequence.
    /// </summary>
    [Serializable]
    internal class PhTagRowMoveNext : FSharpFunc<global::System.Collections.IEnumerator, bool>
    {
        internal PhTagRowMoveNext()
        {
        }

        public override bool Invoke(global::System.Collections.IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Types the current row for the phTag sequence.
    /// </summary>
    [Serializable]
    internal class PhTagRowCurrent : FSharpFunc<global::System.Collections.IEnumerator, DataRow>
    {
        internal PhTagRowCurrent()
        {
        }

        public override DataRow Invoke(global::System.Collections.IEnumerator enumerator)
        {
            return (DataRow)enumerator.Current;
        }
    }

    /// <summary>
    /// Lazy sequence of phTagOfDataRow results, one per row of Table, with the same State values as
    /// PathUpdatedSequence.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PhTagTableSequence : GeneratedSequenceBase<phTag>
    {
        public DataTable Table;

        public DataRow Row;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<DataRow> RowEnumerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public phTag current;

        public PhTagTableSequence(DataTable Table, DataRow Row, IEnumerator<DataRow> RowEnumerator, int State, phTag current)
        {
            this.Table = Table;
            this.Row = Row;
            this.RowEnumerator = RowEnumerator;
            this.State = State;
            this.current = current;
        }

        /// <summary>
        /// Follows the same steps as PathUpdatedSequence.GenerateNext: create the enumerator at
        /// State 0, yield one converted row per call and dispose the enumerator at the end.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<phTag> next)
        {
            int state = this.State;
            if (state == 3)
            {
                this.current = null;
                return 0;
            }
            if (state != 1)
            {
                if (state == 2)
                {
                    this.Row = null;
                }
                else
                {
                    // The three phTag helper objects supply the create, move-next and current
                    // steps; Table.Rows is read only now.
                    this.RowEnumerator = RuntimeHelpers.EnumerateFromFunctions<global::System.Collections.IEnumerator, DataRow>(new sqlServerInterop.PhTagRowsSource(this.Table.Rows), new sqlServerInterop.PhTagRowMoveNext(), new sqlServerInterop.PhTagRowCurrent()).GetEnumerator();
                    this.State = 1;
                }
                if (this.RowEnumerator.MoveNext())
                {
                    this.Row = this.RowEnumerator.Current;
                    this.State = 2;
                    // Each row becomes one phTag, and nothing is skipped or filtered.
                    this.current = sqlServerInterop.phTagOfDataRow(this.Row);
                    return 1;
                }
            }
            // Finishing steps: state first, then dispose, then clear the references, so repeated
            // calls return 0.
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.RowEnumerator);
            this.RowEnumerator = null;
            this.State = 3;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Same disposal logic as PathUpdatedSequence.Close: a failing Dispose still leaves State
        /// 3, and its exception is rethrown after cleanup.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.State != 3)
            {
                try
                {
                    if (this.State != 0)
                    {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.RowEnumerator);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    object wrapped = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    error = (Exception)wrapped;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Reports an open enumeration only while State is 1 or 2.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return this.State != 0 && this.State != 3;
            }
        }

        [DebuggerNonUserCode]
        public override phTag LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<phTag> GetFreshEnumerator()
        {
            // Starts a separate pass over the same Table from State 0.
            return new sqlServerInterop.PhTagTableSequence(this.Table, null, null, 0, null);
        }
    }

    /// <summary>
    /// Source function for PhTagTableSequenceAlt; it returns a new enumerator over the captured
    /// rows on each call.
    /// </summary>
    [Serializable]
    internal class PhTagRowsSourceAlt : FSharpFunc<Unit, global::System.Collections.IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DataRowCollection inputSequence;

        internal PhTagRowsSourceAlt(DataRowCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override global::System.Collections.IEnumerator Invoke(Unit unitVar)
        {
            return this.inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Move-next step for the Alt phTag sequence.
    /// </summary>
    [Serializable]
    internal class PhTagRowMoveNextAlt : FSharpFunc<global::System.Collections.IEnumerator, bool>
    {
        internal PhTagRowMoveNextAlt()
        {
        }

        public override bool Invoke(global::System.Collections.IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Casts the current item to DataRow for the Alt phTag sequence.
    /// </summary>
    [Serializable]
    internal class PhTagRowCurrentAlt : FSharpFunc<global::System.Collections.IEnumerator, DataRow>
    {
        internal PhTagRowCurrentAlt()
        {
        }

        public override DataRow Invoke(global::System.Collections.IEnumerator enumerator)
        {
            return (DataRow)enumerator.Current;
        }
    }

    /// <summary>
    /// Produces the same phTag sequence as PhTagTableSequence, built from its own set of Alt helper
    /// objects.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PhTagTableSequenceAlt : GeneratedSequenceBase<phTag>
    {
        public DataTable Table;

        public DataRow Row;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<DataRow> RowEnumerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public phTag current;

        public PhTagTableSequenceAlt(DataTable Table, DataRow Row, IEnumerator<DataRow> RowEnumerator, int State, phTag current)
        {
            this.Table = Table;
            this.Row = Row;
            this.RowEnumerator = RowEnumerator;
            this.State = State;
            this.current = current;
        }

        /// <summary>
        /// Same state flow as the other GenerateNext methods: 0 creates the enumerator, 2 drops the
        /// last row, 3 always returns 0.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<phTag> next)
        {
            int state = this.State;
            if (state == 3)
            {
                this.current = null;
                return 0;
            }
            if (state != 1)
            {
                if (state == 2)
                {
                    this.Row = null;
                }
                else
                {
                    // Uses the Alt helpers, which behave exactly like the non-Alt ones.
                    this.RowEnumerator = RuntimeHelpers.EnumerateFromFunctions<global::System.Collections.IEnumerator, DataRow>(new sqlServerInterop.PhTagRowsSourceAlt(this.Table.Rows), new sqlServerInterop.PhTagRowMoveNextAlt(), new sqlServerInterop.PhTagRowCurrentAlt()).GetEnumerator();
                    this.State = 1;
                }
                if (this.RowEnumerator.MoveNext())
                {
                    this.Row = this.RowEnumerator.Current;
                    this.State = 2;
                    // Converts through the same phTagOfDataRow as PhTagTableSequence, so both
                    // sequences yield equal results for the same table.
                    this.current = sqlServerInterop.phTagOfDataRow(this.Row);
                    return 1;
                }
            }
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.RowEnumerator);
            this.RowEnumerator = null;
            this.State = 3;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Disposes a started enumerator and ends in State 3, rethrowing any disposal failure
        /// afterwards.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.State != 3)
            {
                try
                {
                    if (this.State != 0)
                    {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.RowEnumerator);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    object wrapped = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    error = (Exception)wrapped;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        public override bool CheckClose
        {
            get
            {
                return this.State != 0 && this.State != 3;
            }
        }

        [DebuggerNonUserCode]
        public override phTag LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<phTag> GetFreshEnumerator()
        {
            // New enumerations share only the table reference, never the enumerator or the current
            // value.
            return new sqlServerInterop.PhTagTableSequenceAlt(this.Table, null, null, 0, null);
        }
    }

    /// <summary>
    /// Source function for CtSequence; it opens a new pass over the captured row collection each
    /// time it is invoked.
    /// </summary>
    [Serializable]
    internal class CtRowsSource : FSharpFunc<Unit, global::System.Collections.IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DataRowCollection inputSequence;

        internal CtRowsSource(DataRowCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override global::System.Collections.IEnumerator Invoke(Unit unitVar)
        {
            return this.inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Advances the row enumerator for CtSequence.
    /// </summary>
    [Serializable]
    internal class CtRowMoveNext : FSharpFunc<global::System.Collections.IEnumerator, bool>
    {
        internal CtRowMoveNext()
        {
        }

        public override bool Invoke(global::System.Collections.IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Gives CtSequence typed DataRow items.
    /// </summary>
    [Serializable]
    internal class CtRowCurrent : FSharpFunc<global::System.Collections.IEnumerator, DataRow>
    {
        internal CtRowCurrent()
        {
        }

        public override DataRow Invoke(global::System.Collections.IEnumerator enumerator)
        {
            return (DataRow)enumerator.Current;
        }
    }

    /// <summary>
    /// Lazy sequence of ctOfDataRow results, one per row of CtsTable, using the same four State
    /// values.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CtSequence : GeneratedSequenceBase<ctInDbFormat>
    {
        /// <summary>
        /// Read at the first GenerateNext call and again by GetFreshEnumerator for every new pass.
        /// </summary>
        public DataTable CtsTable;

        public DataRow Row;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<DataRow> RowEnumerator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ctInDbFormat current;

        public CtSequence(DataTable CtsTable, DataRow Row, IEnumerator<DataRow> RowEnumerator, int State, ctInDbFormat current)
        {
            this.CtsTable = CtsTable;
            this.Row = Row;
            this.RowEnumerator = RowEnumerator;
            this.State = State;
            this.current = current;
        }

        /// <summary>
        /// Yields one ctInDbFormat per row and returns 0 after the last row, once the enumerator is
        /// disposed.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ctInDbFormat> next)
        {
            int state = this.State;
            if (state == 3)
            {
                this.current = null;
                return 0;
            }
            if (state != 1)
            {
                if (state == 2)
                {
                    this.Row = null;
                }
                else
                {
                    // The enumerator is created here, not in the constructor, so an unenumerated
                    // sequence never touches CtsTable.Rows.
                    this.RowEnumerator = RuntimeHelpers.EnumerateFromFunctions<global::System.Collections.IEnumerator, DataRow>(new sqlServerInterop.CtRowsSource(this.CtsTable.Rows), new sqlServerInterop.CtRowMoveNext(), new sqlServerInterop.CtRowCurrent()).GetEnumerator();
                    this.State = 1;
                }
                if (this.RowEnumerator.MoveNext())
                {
                    this.Row = this.RowEnumerator.Current;
                    this.State = 2;
                    // Each row's converted value is kept in current until the next call replaces
                    // it or the end clears it.
                    this.current = sqlServerInterop.ctOfDataRow(this.Row);
                    return 1;
                }
            }
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.RowEnumerator);
            this.RowEnumerator = null;
            this.State = 3;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Same shutdown rules as the other sequences: dispose only after the enumeration has
        /// started, and rethrow after cleanup.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.State != 3)
            {
                try
                {
                    if (this.State != 0)
                    {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.RowEnumerator);
                    }
                    this.State = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    object wrapped = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    error = (Exception)wrapped;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True while an enumeration has started and not yet finished.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return this.State != 0 && this.State != 3;
            }
        }

        [DebuggerNonUserCode]
        public override ctInDbFormat LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<ctInDbFormat> GetFreshEnumerator()
        {
            // Returns an unstarted copy bound to the same CtsTable.
            return new sqlServerInterop.CtSequence(this.CtsTable, null, null, 0, null);
        }
    }

    /// <summary>
    /// Another create step over a captured DataRowCollection, returning a new enumerator on every
    /// Invoke.
    /// </summary>
    [Serializable]
    internal class CtRowsSourceAlt : FSharpFunc<Unit, global::System.Collections.IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DataRowCollection inputSequence;

        internal CtRowsSourceAlt(DataRowCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override global::System.Collections.IEnumerator Invoke(Unit unitVar)
        {
            return this.inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Move-next step matching CtRowsSourceAlt: it advances the given enumerator and reports
    /// whether a row remains.
    /// </summary>
    [Serializable]
    internal class CtRowMoveNextAlt : FSharpFunc<global::System.Collections.IEnumerator, bool>
    {
        internal CtRowMoveNextAlt()
        {
        }

        public override bool Invoke(global::System.Collections.IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }
}
