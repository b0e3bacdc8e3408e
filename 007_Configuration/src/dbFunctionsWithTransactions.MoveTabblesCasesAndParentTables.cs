/*
 * Gives a move-or-copy result union value equality and hashing by case tag and payload, and
 * defines the small function objects used around it. Two predicates test whether a path of
 * phTabble values contains a given ak. A lazy sequence state machine pulls the physical tags out
 * of a list of phTabble values. Other objects build a DataTable with one indexed row per parent,
 * turn DataTables back into a phTabble list, and match a SQL parameter by name. The sequence keeps
 * its progress in mutable fields, so each enumeration needs its own instance from
 * GetFreshEnumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;

public static partial class dbFunctionsWithTransactions
{
    public partial class moveOrCopyTabblesResult : IEquatable<moveOrCopyTabblesResult>, IStructuralEquatable, IComparable<moveOrCopyTabblesResult>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Mixes the case tag into the payload hash as -1640531527 + (itemHash + ((tag &lt;&lt; 6)
        /// + (tag &gt;&gt; 2))), in unchecked int arithmetic that wraps on overflow. For case 2, (2
        /// &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 + 0 = 128, so the result is -1640531527 + itemHash +
        /// 128. Cases 4 and 5 carry no payload and return their tag number alone.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hcon;
                switch (this.Tag)
                {
                    case 0:
                        {
                            var _unboxed = (moveOrCopyTabblesResult.MocrTabbleCausesLoop) this;
                            hcon = 0;
                            // For tag 0 the mixing term is (0 << 6) + (0 >> 2) = 0, so the hash is
                            // just the constant plus the payload hash.
                            return ((-1640531527) + ((_unboxed.item.GetHashCode(comp)) + ((hcon << 6) + (hcon >> 2))));
                        }
                    case 1:
                        {
                            var _unboxed = (moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself) this;
                            hcon = 1;
                            return ((-1640531527) + ((_unboxed.item.GetHashCode(comp)) + ((hcon << 6) + (hcon >> 2))));
                        }
                    case 2:
                        {
                            var _unboxed = (moveOrCopyTabblesResult.MocrTabbleMoved) this;
                            hcon = 2;
                            return ((-1640531527) + ((_unboxed.item.GetHashCode(comp)) + ((hcon << 6) + (hcon >> 2))));
                        }
                    case 3:
                        {
                            var _unboxed = (moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly) this;
                            hcon = 3;
                            // For tag 3 the term is 192 + 0, so an equal payload still hashes
                            // differently here than under tags 0 or 1.
                            return ((-1640531527) + ((_unboxed.item.GetHashCode(comp)) + ((hcon << 6) + (hcon >> 2))));
                        }
                    case 4:
                        {
                            // Every value of a payload-free case hashes the same, which matches
                            // Equals treating all such values with the same tag as equal.
                            hcon = 4;
                            return hcon;
                        }
                    default:
                        {
                            hcon = 5;
                            return hcon;
                        }
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the F# generic equality comparer so the hash agrees with the structural payload
        /// comparison in Equals(object, IEqualityComparer).
        /// </summary>
        public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

        /// <summary>
        /// Checks the tags before anything else. Different tags are unequal with no cast. Equal
        /// tags cast both sides to the same case class and compare payloads with the supplied
        /// comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // The as cast yields null for any object that is not this union, so such arguments
                // fall to the false branch.
                moveOrCopyTabblesResult unboxed = obj as moveOrCopyTabblesResult;
                if (unboxed != null)
                {
                    int localTag = _tag;
                    int otherTag = unboxed._tag;
                    // The tags must match before the downcasts below, because a cast to the wrong
                    // case class would throw.
                    if (localTag == otherTag)
                    {
                        switch (this.Tag)
                        {
                            case 0:
                                {
                                    var _unboxed = (moveOrCopyTabblesResult.MocrTabbleCausesLoop) this;
                                    var _unboxed01 = (moveOrCopyTabblesResult.MocrTabbleCausesLoop) unboxed;
                                    phTabble item = _unboxed.item;
                                    phTabble item1 = _unboxed01.item;
                                    return item.Equals(item1, comp);
                                }
                            case 1:
                                {
                                    var _unboxed = (moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself) this;
                                    var _unboxed01 = (moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself) unboxed;
                                    phTabble item = _unboxed.item;
                                    phTabble item1 = _unboxed01.item;
                                    return item.Equals(item1, comp);
                                }
                            case 2:
                                {
                                    var _unboxed = (moveOrCopyTabblesResult.MocrTabbleMoved) this;
                                    var _unboxed01 = (moveOrCopyTabblesResult.MocrTabbleMoved) unboxed;
                                    tabbleMovedInfo item = _unboxed.item;
                                    tabbleMovedInfo item1 = _unboxed01.item;
                                    return item.Equals(item1, comp);
                                }
                            case 3:
                                {
                                    var _unboxed = (moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly) this;
                                    var _unboxed01 = (moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly) unboxed;
                                    phTabble item = _unboxed.item;
                                    phTabble item1 = _unboxed01.item;
                                    return item.Equals(item1, comp);
                                }
                            // Payload-free cases are equal whenever their tags match.
                            default:
                                {
                                    return true;
                                }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return (obj == null);
            }
        }

        /// <summary>
        /// Typed overload with the same tag-first logic. It compares payloads with their own Equals
        /// rather than through an external comparer.
        /// </summary>
        public bool Equals(moveOrCopyTabblesResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int localTag = this._tag;
                    int otherTag = obj._tag;
                    if (localTag == otherTag)
                    {
                        switch (this.Tag)
                        {
                            case 0:
                                {
                                    var _unboxed = (moveOrCopyTabblesResult.MocrTabbleCausesLoop) this;
                                    var _unboxed01 = (moveOrCopyTabblesResult.MocrTabbleCausesLoop) obj;
                                    return _unboxed.item.Equals(_unboxed01.item);
                                }
                            case 1:
                                {
                                    var _unboxed = (moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself) this;
                                    var _unboxed01 = (moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself) obj;
                                    return _unboxed.item.Equals(_unboxed01.item);
                                }
                            case 2:
                                {
                                    var _unboxed = (moveOrCopyTabblesResult.MocrTabbleMoved) this;
                                    var _unboxed01 = (moveOrCopyTabblesResult.MocrTabbleMoved) obj;
                                    return _unboxed.item.Equals(_unboxed01.item);
                                }
                            case 3:
                                {
                                    var _unboxed = (moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly) this;
                                    var _unboxed01 = (moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly) obj;
                                    return _unboxed.item.Equals(_unboxed01.item);
                                }
                            default:
                                {
                                    return true;
                                }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return (obj == null);
            }
        }

        /// <summary>
        /// Object override that forwards to the typed Equals. A null argument or one of another
        /// type gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            moveOrCopyTabblesResult unboxed = obj as moveOrCopyTabblesResult;
            if (unboxed != null)
            {
                return Equals(unboxed);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Each case class passes its fixed tag number to the base constructor, and that number is
        /// what Tag and _tag switch on. The constructors are internal, so only this assembly can
        /// create cases.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(CausesLoopDebugView))]
        public class MocrTabbleCausesLoop : moveOrCopyTabblesResult
        {
            /// <summary>
            /// Hidden from the debugger; the DebuggerTypeProxy view shows Item instead.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly phTabble item;

            [DebuggerNonUserCode]
            internal MocrTabbleCausesLoop(phTabble item) : base(0) { this.item = item; }

            /// <summary>
            /// CompilationMapping marks Item as field 0 of case 0, so F# reflection and pattern
            /// matching see it as the case payload.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
            public phTabble Item { [DebuggerNonUserCode] get { return item; } }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(IgnoredDroppedDebugView))]
        public class MocrTabbleIgnoredDroppedOnItself : moveOrCopyTabblesResult
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly phTabble item;

            [DebuggerNonUserCode]
            internal MocrTabbleIgnoredDroppedOnItself(phTabble item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
            public phTabble Item { [DebuggerNonUserCode] get { return item; } }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(MovedDebugView))]
        public class MocrTabbleMoved : moveOrCopyTabblesResult
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly tabbleMovedInfo item;

            /// <summary>
            /// Tag 2 is the only case whose payload is a tabbleMovedInfo; the other three carry a
            /// phTabble.
            /// </summary>
            [DebuggerNonUserCode]
            internal MocrTabbleMoved(tabbleMovedInfo item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
            public tabbleMovedInfo Item { [DebuggerNonUserCode] get { return item; } }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(IgnoredExtensionDebugView))]
        public class MocrTabbleIgnoredWasExtensionOnTheFly : moveOrCopyTabblesResult
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly phTabble item;

            [DebuggerNonUserCode]
            internal MocrTabbleIgnoredWasExtensionOnTheFly(phTabble item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0), DebuggerNonUserCode]
            public phTabble Item { [DebuggerNonUserCode] get { return item; } }
        }

        /// <summary>
        /// Debugger proxy classes, one per payload case, each exposing the wrapped case's item as
        /// Item.
        /// </summary>
        internal class CausesLoopDebugView
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal MocrTabbleCausesLoop _obj;

            [DebuggerNonUserCode]
            public CausesLoopDebugView(MocrTabbleCausesLoop obj) { _obj = obj; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
            public phTabble Item { [DebuggerNonUserCode] get { return _obj.item; } }
        }

        internal class IgnoredDroppedDebugView
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal MocrTabbleIgnoredDroppedOnItself _obj;

            [DebuggerNonUserCode]
            public IgnoredDroppedDebugView(MocrTabbleIgnoredDroppedOnItself obj) { _obj = obj; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
            public phTabble Item { [DebuggerNonUserCode] get { return _obj.item; } }
        }

        internal class MovedDebugView
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal MocrTabbleMoved _obj;

            [DebuggerNonUserCode]
            public MovedDebugView(MocrTabbleMoved obj) { _obj = obj; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
            public tabbleMovedInfo Item { [DebuggerNonUserCode] get { return _obj.item; } }
        }

        internal class IgnoredExtensionDebugView
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal MocrTabbleIgnoredWasExtensionOnTheFly _obj;

            [DebuggerNonUserCode]
            public IgnoredExtensionDebugView(MocrTabbleIgnoredWasExtensionOnTheFly obj) { _obj = obj; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0), DebuggerNonUserCode]
            public phTabble Item { [DebuggerNonUserCode] get { return _obj.item; } }
        }
    }
    /// <summary>
    /// Predicate that is true when a phTabble structurally equals akChild.apAk under the F# generic
    /// equality comparer.
    /// </summary>
    [Serializable]
    internal class AkMatchPredicate : FSharpFunc<phTabble, bool>
    {
        public akAndParent akChild;

        internal AkMatchPredicate(akAndParent akChild)
        {
            this.akChild = akChild;
        }

        public override bool Invoke(phTabble pa)
        {
            return akChild.apAk.Equals(pa, LanguagePrimitives.GenericEqualityComparer);
        }
    }
    /// <summary>
    /// True when any element of the given path matches akChild's apAk. An empty path gives false.
    /// SeqModule.Exists stops at the first match.
    /// </summary>
    [Serializable]
    internal class PathContainsAkPredicate : FSharpFunc<FSharpList<phTabble>, bool>
    {
        public akAndParent akChild;

        internal PathContainsAkPredicate(akAndParent akChild)
        {
            this.akChild = akChild;
        }

        public override bool Invoke(FSharpList<phTabble> path)
        {
            // A new AkMatchPredicate is built on each call and shares the same akChild reference.
            return SeqModule.Exists<phTabble>(new AkMatchPredicate(akChild), path);
        }
    }
    /// <summary>
    /// Hand-written enumerator over AkList that yields the tag inside each Pts/PtsTag element.
    /// state means: 0 not started, 1 iterating aks with no tag enumerator open, 2 tag enumerator
    /// just opened, 3 a tag was just yielded, 4 finished and disposed.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class PhTagSequence : GeneratedSequenceBase<phTag>
    {
        /// <summary>
        /// Source list. It is kept unchanged so GetFreshEnumerator can restart from it.
        /// </summary>
        public FSharpList<phTabble> AkList;

        /// <summary>
        /// Element whose tags are being read. EndTags clears it back to null.
        /// </summary>
        public phTabble CurrentAk;

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public IEnumerator<phTabble> akEnumerator;

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public phTag CurrentTag;

        /// <summary>
        /// Enumerator over TagsOf(CurrentAk). It holds zero or one item, because TagsOf returns
        /// either an empty or a singleton sequence.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public IEnumerator<phTag> tagEnumerator;

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public int state;

        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public phTag current;

        public PhTagSequence(FSharpList<phTabble> akList, phTabble currentAk, IEnumerator<phTabble> akEnumerator, phTag currentTag, IEnumerator<phTag> tagEnumerator, int state, phTag current)
        {
            this.AkList = akList;
            this.CurrentAk = currentAk;
            this.akEnumerator = akEnumerator;
            this.CurrentTag = currentTag;
            this.tagEnumerator = tagEnumerator;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Yields the inner tag only when ak is a Pts whose set is the PtsTag case (Tag 0).
        /// Every other ak yields nothing, so the sequence lists only the physical tags and skips
        /// the rest of AkList.
        /// </summary>
        private static IEnumerable<phTag> TagsOf(phTabble ak)
        {
            if (ak is phTabble.Pts)
            {
                phTabble.Pts set = (phTabble.Pts)ak;
                if (set.Item.Tag == physicalTabbleSet.Tags.PtsTag)
                {
                    // The cast is valid because the Tag check above has already selected the
                    // PtsTag case.
                    return SeqModule.Singleton<phTag>(((physicalTabbleSet.PtsTag)set.Item).Item);
                }
            }
            return SeqModule.Empty<phTag>();
        }

        /// <summary>
        /// On success it publishes the tag as current and moves to state 3 so the next call resumes
        /// inside the same tag enumerator. On failure state is left as is for the caller to end the
        /// tags.
        /// </summary>
        private bool MoveNextTag()
        {
            if (this.tagEnumerator.MoveNext())
            {
                this.CurrentTag = this.tagEnumerator.Current;
                this.state = 3;
                this.current = this.CurrentTag;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Disposes the finished tag enumerator and returns to state 1, so the ak loop can open the
        /// next element's tags.
        /// </summary>
        private void EndTags()
        {
            this.state = 1;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTag>>(this.tagEnumerator);
            this.tagEnumerator = null;
            this.CurrentAk = null;
        }

        /// <summary>
        /// Disposes the ak enumerator, enters the terminal state 4 and returns 0, which tells
        /// GeneratedSequenceBase that no more items follow.
        /// </summary>
        private int EndAks()
        {
            this.state = 4;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.akEnumerator);
            this.akEnumerator = null;
            this.state = 4;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Returns 1 after setting current and 0 at the end. Trace for AkList [Pts(PtsTag t1),
        /// other, Pts(PtsTag t2)]: state 0 opens the list and yields t1 (state 3). The next call
        /// exhausts t1's singleton, skips other because its tag sequence is empty, and yields t2.
        /// The third call exhausts t2, finds no more aks, and returns 0.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<phTag> next)
        {
            switch (this.state)
            {
                // Entering in state 1 ends the sequence directly.
                case 1:
                    return EndAks();
                // Closes the just-opened tag enumerator, then falls into the loop to read the next
                // ak.
                case 2:
                    EndTags();
                    break;
                case 3:
                    // Resuming after a yield: clear the previous tag, then try for another before
                    // moving to the next ak.
                    this.CurrentTag = null;
                    if (MoveNextTag())
                    {
                        return 1;
                    }
                    EndTags();
                    break;
                // Already finished, so repeated calls keep returning 0 with no current value.
                case 4:
                    this.current = null;
                    return 0;
                default:
                    // State 0, the first call: open the list enumerator here, so nothing is read
                    // from AkList until enumeration starts.
                    this.akEnumerator = ((IEnumerable<phTabble>)this.AkList).GetEnumerator();
                    this.state = 1;
                    break;
            }
            // The loop runs on for elements that yield no tag, so one call can pass over many
            // non-tag aks before it yields or ends.
            while (this.akEnumerator.MoveNext())
            {
                this.CurrentAk = this.akEnumerator.Current;
                this.tagEnumerator = TagsOf(this.CurrentAk).GetEnumerator();
                this.state = 2;
                if (MoveNextTag())
                {
                    return 1;
                }
                EndTags();
            }
            return EndAks();
        }

        /// <summary>
        /// Disposes whatever enumerators the current state has open and ends in state 4. state is
        /// updated before each Dispose, so if a dispose throws, the loop retries from the next
        /// step, for example disposing the ak enumerator after a failed tag dispose. The last
        /// exception caught is rethrown once state reaches 4. A RuntimeWrappedException is
        /// unwrapped first.
        /// </summary>
        public override void Close()
        {
            Exception exception1 = null;
            while (this.state != 4)
            {
                try
                {
                    // State 0 has opened nothing, so only current is cleared.
                    if (this.state != 0)
                    {
                        // States 2 and 3 still hold a tag enumerator; state 1 holds only the ak
                        // enumerator.
                        if (this.state != 1)
                        {
                            this.state = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTag>>(this.tagEnumerator);
                        }
                        this.state = 4;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.akEnumerator);
                    }
                    this.state = 4;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    RuntimeWrappedException wrapped = ex as RuntimeWrappedException;
                    exception1 = wrapped != null ? (Exception)wrapped.WrappedException : ex;
                }
            }
            if (exception1 != null)
                throw exception1;
        }

        /// <summary>
        /// Tells the base class that Close has work to do in states where an enumerator may be open
        /// (1 to 3 and any unknown value). It reports false for 0 (nothing opened) and 4 (already
        /// disposed).
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                bool flag;
                switch (this.state)
                {
                    case 0:
                        flag = false;
                        break;
                    case 1:
                        flag = true;
                        break;
                    case 2:
                        flag = true;
                        break;
                    case 3:
                        flag = true;
                        break;
                    case 4:
                        flag = false;
                        break;
                    default:
                        flag = true;
                        break;
                }
                return flag;
            }
        }

        public override phTag LastGenerated
        {
            [DebuggerNonUserCode]
            get { return this.current; }
        }

        /// <summary>
        /// Builds a new instance in state 0 over the same AkList, so each enumeration keeps its own
        /// progress and enumerators.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<phTag> GetFreshEnumerator()
        {
            return new PhTagSequence(this.AkList, null, null, null, null, 0, null);
        }
    }
    /// <summary>
    /// Two-argument closure for ListModule.IterateIndexed. It appends one row built by
    /// sqlServerInterop.objArrOfAk from the element's zero-based index and the phTabble itself.
    /// </summary>
    [Serializable]
    internal class TableRowAdder : OptimizedClosures.FSharpFunc<int, phTabble, Unit>
    {
        public DataTable Table;

        internal TableRowAdder(DataTable dt)
        {
            this.Table = dt;
        }

        public override Unit Invoke(int i, phTabble fp)
        {
            this.Table.Rows.Add(sqlServerInterop.objArrOfAk(i, fp));
            // null is the Unit value that F# callers expect back.
            return null;
        }
    }
    /// <summary>
    /// Fills a DataTable from curParents. The columns must be added before the rows, because each
    /// Rows.Add passes an object array that has to fit the table's column set. For a list [p0, p1]
    /// it adds rows built from (0, p0) and (1, p1).
    /// </summary>
    [Serializable]
    internal class TableFiller : FSharpFunc<DataTable, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpList<phTabble> curParents;

        internal TableFiller(FSharpList<phTabble> curParents)
        {
            this.curParents = curParents;
        }

        public override Unit Invoke(DataTable dt)
        {
            sqlServerInterop.datatableAddColumnsForLogicalTabble(dt);
            ListModule.IterateIndexed<phTabble>(new TableRowAdder(dt), this.curParents);
            return null;
        }
    }
    /// <summary>
    /// Stateless converter that hands the DataTable array to sqlServerInterop.phTabbleOfDataTables
    /// and returns its phTabble list.
    /// </summary>
    [Serializable]
    internal class TablesToPhTabbles : FSharpFunc<DataTable[], FSharpList<phTabble>>
    {
        internal TablesToPhTabbles()
        {
        }

        public override FSharpList<phTabble> Invoke(DataTable[] dts)
        {
            return sqlServerInterop.phTabbleOfDataTables(dts);
        }
    }
    [Serializable]
    internal class NoAuthParameterMatcher3 : FSharpFunc<SqlParameter, bool>
    {
        internal NoAuthParameterMatcher3()
        {
        }

        public override bool Invoke(SqlParameter pa)
        {
            return string.Equals(pa.ParameterName, "@noAuth");
        }
    }
    [Serializable]
    internal partial class ParentAkMatcher : FSharpFunc<phTabble, bool>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public phTabble akParent;
    }
}
