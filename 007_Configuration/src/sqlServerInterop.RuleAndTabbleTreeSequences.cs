/*
 * Turns rows of in-memory DataTables and members of F# sets into lazily produced sequences of
 * rules, coloured tags and tabbles, each written as a resumable state machine over
 * GeneratedSequenceBase. In the GenerateNext methods shown, the states are 0 before start, 1 with
 * an enumerator open, 2 just after yielding an item and 3 finished. Close disposes any enumerator
 * still held, and GetFreshEnumerator restarts from state 0 with the same inputs.
 * LogicalRuleSequence builds one logicalRule per rule row and passes that rule's id to the tag,
 * pattern and path sequences, whose results it copies into lists straight away. The tabble
 * sequences filter or map set members, and two small closures test a tabble for equality with a
 * target or with the workspace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;


public static partial class sqlServerInterop
{
    internal sealed partial class LogicalTagsWithColor : GeneratedSequenceBase<logicalTagWithColor>
    {
        /// <summary>
        /// Advances to the next tag row that belongs to idRule. It returns 1 after storing the
        /// built tag in current, or 0 once the rows run out; next is never assigned. The entry
        /// state picks where to resume: 0 opens the row enumerator, 2 continues the scan after the
        /// row last yielded, 3 reports the end again, and 1 ends the sequence without reading
        /// further.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<logicalTagWithColor> next)
        {
            bool iterate = true;
            switch (this.state)
            {
                case 1:
                    iterate = false;
                    break;
                case 2:
                    this.tagRow = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    DataRowCollection rows = this.dtTags.Rows;
                    // Walks dtTags.Rows through the three function objects given to
                    // EnumerateFromFunctions: one creates the enumerator, one moves it and one
                    // reads the current item, giving DataRow items. State becomes 1 so that Close
                    // knows an enumerator is held.
                    this.@enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, DataRow>(new LogicalTagRowsEnumeratorFactory(rows), new LogicalTagRowMoveNext(), new LogicalTagRowCurrent()).GetEnumerator();
                    this.state = 1;
                    break;
            }
            // Rows whose idRule does not match are skipped inside this loop, so a single call can
            // consume many rows before it yields. Example: rows with idRule 5, 7, 5 and
            // this.idRule 5 yield the first row on one call and the third row on the next.
            while (iterate && this.@enum.MoveNext())
            {
                this.tagRow = this.@enum.Current;
                // The casts need idRule and tagIdOwner stored as boxed int, tagName as a string
                // and each colour channel as a boxed byte. Any other stored type, DBNull included,
                // throws InvalidCastException here or in the construction below.
                if (this.idRule == (int)this.tagRow["idRule"])
                {
                    // State 2 is set before returning, so the next call clears tagRow and keeps
                    // using the same enumerator instead of restarting.
                    this.state = 2;
                    this.current = new logicalTagWithColor(new phTag((string)this.tagRow["tagName"], (int)this.tagRow["tagIdOwner"]), Color.FromRgb((byte)this.tagRow["colorR"], (byte)this.tagRow["colorG"], (byte)this.tagRow["colorB"]));
                    return 1;
                }
                this.tagRow = null;
            }
            // At the end of the rows, state becomes 3 before the enumerator is disposed and
            // dropped, so later calls and Close do no further work.
            this.state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Disposes the row enumerator if enumeration started but did not finish. It loops until
        /// state is 3 and sets state 3 before Dispose, so a throwing Dispose still ends the loop at
        /// the next check. A caught RuntimeWrappedException is unwrapped to the object it carries,
        /// and the error is rethrown only after cleanup.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.state != 3)
            {
                try
                {
                    // State 0 means no enumerator was ever created, so there is nothing to
                    // dispose.
                    if (this.state != 0)
                    {
                        this.state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.@enum);
                    }
                    this.state = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    var wrapped = ex as System.Runtime.CompilerServices.RuntimeWrappedException;
                    error = wrapped != null ? (Exception)wrapped.WrappedException : ex;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only in states 1 and 2, the states in which an enumerator may be open and Close has
        /// work to do.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.state)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public override logicalTagWithColor LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// Returns a new instance in state 0 with the same table and rule id, so each enumeration
        /// scans the rows from the start and shares no cursor with this one.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<logicalTagWithColor> GetFreshEnumerator()
        {
            return new LogicalTagsWithColor(this.dtTags, this.idRule, null, null, 0, null);
        }
    }
    /// <summary>
    /// Lazily yields one logicalRule per row of dtRule, in row order and without filtering; the
    /// path, tag and pattern tables supply each rule's parts.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class LogicalRuleSequence : GeneratedSequenceBase<logicalRule>
    {
        public DataTable dtRule;

        public DataTable dtPath;

        public DataTable dtTags;

        public DataTable dtPatterns;

        /// <summary>
        /// Holds the rule row being converted; it and idRule are cleared when the next call resumes
        /// from state 2.
        /// </summary>
        public DataRow rRule;

        /// <summary>
        /// The "id" of the current rule row, handed to each inner sequence that gathers that rule's
        /// parts.
        /// </summary>
        public int idRule;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<DataRow> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public logicalRule current;

        public LogicalRuleSequence(DataTable dtRule, DataTable dtPath, DataTable dtTags, DataTable dtPatterns, DataRow rRule, int idRule, IEnumerator<DataRow> @enum, int state, logicalRule current)
        {
            this.dtRule = dtRule;
            this.dtPath = dtPath;
            this.dtTags = dtTags;
            this.dtPatterns = dtPatterns;
            this.rRule = rRule;
            this.idRule = idRule;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Builds the next logicalRule and returns 1 with it in current, or returns 0 after the
        /// last row of dtRule. There is no skip loop here, so each call consumes exactly one row.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<logicalRule> next)
        {
            bool moveNext = true;
            switch (this.state)
            {
                case 1:
                    moveNext = false;
                    break;
                case 2:
                    this.idRule = 0;
                    this.rRule = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    DataRowCollection rows = this.dtRule.Rows;
                    this.@enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, DataRow>(new RowsEnumeratorFactory(rows), new RowMoveNext(), new RowCurrent()).GetEnumerator();
                    this.state = 1;
                    break;
            }
            if (moveNext && this.@enum.MoveNext())
            {
                this.rRule = this.@enum.Current;
                // "id" must be stored as a boxed int, or the cast throws InvalidCastException.
                this.idRule = (int)this.rRule["id"];
                this.state = 2;
                // Nullable text columns become F# options through stringOptionOfObj. Flag columns
                // are read by boolOfObjIntOrByte, which takes the row and the column name.
                FSharpOption<string> regexp = stringOptionOfObj(this.rRule["regexp"]);
                FSharpOption<string> patternEnd = stringOptionOfObj(this.rRule["pattern_end"]);
                bool showPopup = boolOfObjIntOrByte(this.rRule, "show_popup");
                // The inner sequences are copied into F# lists with SeqModule.ToList at once, so
                // every rule enumerates dtPatterns, dtPath and dtTags in full. Total work grows
                // with the number of rules times the rows of those tables.
                ruPattern pattern = new ruPattern(SeqModule.ToList<string>(new NonNegatedPatterns(this.dtPatterns, this.idRule, null, false, null, 0, null)),
                    boolOfObjIntOrByte(this.rRule, "pattern_match_whole_word"), boolOfObjIntOrByte(this.rRule, "pattern_match_whole_path"));

                // The negated pattern reads its own pair of flag columns, separate from those of
                // the plain pattern above.
                ruPattern negatedPattern = new ruPattern(SeqModule.ToList<string>(new NegatedPatterns(this.dtPatterns, this.idRule, null, null, 0, null)),
                    boolOfObjIntOrByte(this.rRule, "pattern_neg_match_whole_word"), boolOfObjIntOrByte(this.rRule, "pattern_neg_whole_path"));

                int idUserOwner = (int)this.rRule["id_user_owner"];

                // Every matching rulePath is gathered, but only the first one reaches the rule.
                var path = SeqModule.ToList<rulePath>(new RulePaths(this.dtPath, this.idRule, null, null, 0, null));
                //if path=[] then None else Some(List.head path)
                FSharpOption<rulePath> pathOpt = null;
                // An F# list has a null TailOrNull only when it is empty, so this tests for a
                // non-empty list. Example: [p1; p2] gives Some p1, while [] leaves pathOpt null,
                // which F# reads as None.
                if (path.TailOrNull != null)
                    pathOpt = FSharpOption<rulePath>.Some(path.Head);

                // Arguments go in logicalRule's constructor order: owner, path, regexp, tag list,
                // pattern, negated pattern, pattern end, popup flag.
                this.current = new logicalRule(idUserOwner,
                           pathOpt,
                           regexp,
                           SeqModule.ToList<logicalTagWithColor>(new LogicalTagsWithColor(this.dtTags, this.idRule, null, null, 0, null)),
                           pattern,
                           negatedPattern,
                           patternEnd, showPopup);
                return 1;
            }
            // No rows remain: state becomes 3 and the enumerator is released, so any later call
            // returns 0 at once.
            this.state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }



        /// <summary>
        /// Uses the same cleanup rule as the tag sequence: nothing is disposed from state 0, and
        /// state becomes 3 before Dispose so a throw cannot cause a second disposal.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.state != 3)
            {
                try
                {
                    if (this.state != 0)
                    {
                        this.state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DataRow>>(this.@enum);
                    }
                    this.state = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    var wrapped = ex as System.Runtime.CompilerServices.RuntimeWrappedException;
                    error = wrapped != null ? (Exception)wrapped.WrappedException : ex;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Close has work only in states 1 and 2, when the dtRule enumerator may still be open.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.state)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public override logicalRule LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<logicalRule> GetFreshEnumerator()
        {
            // A new instance in state 0 over the same four tables, so enumerating again reconverts
            // every rule row.
            return new LogicalRuleSequence(this.dtRule, this.dtPath, this.dtTags, this.dtPatterns, null, 0, null, 0, null);
        }
    }
    /// <summary>
    /// F# function value that tests a phTabble against the captured target. It uses F#'s generic
    /// equality comparer, which means structural equality rather than reference identity.
    /// </summary>
    [Serializable]
    internal class EqualsTabblePredicate : FSharpFunc<phTabble, bool>
    {
        public phTabble target;

        internal EqualsTabblePredicate(phTabble target)
        {
            this.target = target;
        }

        public override bool Invoke(phTabble vi)
        {
            return vi.Equals(this.target, LanguagePrimitives.GenericEqualityComparer);
        }
    }
    /// <summary>
    /// Yields the members of parentsOfH in the set's sorted order and leaves out the one equal to
    /// userData.udWorkspaceTabble. Example: the set {A; W; B}, with W as the workspace, yields A
    /// and then B.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ParentsExceptWorkspaceSequence : GeneratedSequenceBase<phTabble>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public userData userData;

        public FSharpSet<phTabble> parentsOfH;

        public phTabble parent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<phTabble> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public phTabble current;

        public ParentsExceptWorkspaceSequence(userData userData, FSharpSet<phTabble> parentsOfH, phTabble parent, IEnumerator<phTabble> @enum, int state, phTabble current)
        {
            this.userData = userData;
            this.parentsOfH = parentsOfH;
            this.parent = parent;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with the next non-workspace parent in current, or 0 when the set is exhausted.
        /// The entry states mean the same as in the other sequences.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<phTabble> next)
        {
            bool iterate = true;
            switch (this.state)
            {
                case 1:
                    iterate = false;
                    break;
                case 2:
                    this.parent = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    // Opens an enumerator over the F# set. State becomes 1 so that an interrupted
                    // enumeration still gets disposed by Close.
                    this.@enum = ((IEnumerable<phTabble>)this.parentsOfH).GetEnumerator();
                    this.state = 1;
                    break;
            }
            while (iterate && this.@enum.MoveNext())
            {
                this.parent = this.@enum.Current;
                // udWorkspaceTabble is read at every comparison, so a change to userData during
                // enumeration affects the items not yet produced.
                if (!this.parent.Equals(this.userData.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer))
                {
                    this.state = 2;
                    this.current = this.parent;
                    return 1;
                }
                this.parent = null;
            }
            this.state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Releases the set enumerator under the same rule as the other Close methods, rethrowing
        /// any disposal error only after state has reached 3.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.state != 3)
            {
                try
                {
                    if (this.state != 0)
                    {
                        this.state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
                    }
                    this.state = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    var wrapped = ex as System.Runtime.CompilerServices.RuntimeWrappedException;
                    error = wrapped != null ? (Exception)wrapped.WrappedException : ex;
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
                switch (this.state)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public override phTabble LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<phTabble> GetFreshEnumerator()
        {
            // Starts over from state 0 with the same userData and parent set.
            return new ParentsExceptWorkspaceSequence(this.userData, this.parentsOfH, null, null, 0, null);
        }
    }
    /// <summary>
    /// The opposite test of the filter in ParentsExceptWorkspaceSequence: true exactly for the
    /// workspace tabble. It holds userData rather than the tabble, so the workspace is read again
    /// on each call.
    /// </summary>
    [Serializable]
    internal class EqualsWorkspacePredicate : FSharpFunc<phTabble, bool>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public userData userData;

        internal EqualsWorkspacePredicate(userData userData)
        {
            this.userData = userData;
        }

        public override bool Invoke(phTabble pa)
        {
            return pa.Equals(this.userData.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer);
        }
    }
    /// <summary>
    /// Yields the children that are also in allSuggestedNodes, which is their intersection, in the
    /// order of the children set. Example: children {A; B; C} and suggested {B; C; D} yield B, then
    /// C.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SuggestedChildrenSequence : GeneratedSequenceBase<phTabble>
    {
        public FSharpSet<phTabble> allSuggestedNodes;

        public FSharpSet<phTabble> children;

        public phTabble child;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<phTabble> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public phTabble current;

        public SuggestedChildrenSequence(FSharpSet<phTabble> allSuggestedNodes, FSharpSet<phTabble> children, phTabble child, IEnumerator<phTabble> @enum, int state, phTabble current)
        {
            this.allSuggestedNodes = allSuggestedNodes;
            this.children = children;
            this.child = child;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with the next suggested child in current, or 0 when none remain. Children that
        /// are not suggested are passed over within the same call.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<phTabble> next)
        {
            bool iterate = true;
            switch (this.state)
            {
                case 1:
                    iterate = false;
                    break;
                case 2:
                    this.child = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    this.@enum = ((IEnumerable<phTabble>)this.children).GetEnumerator();
                    this.state = 1;
                    break;
            }
            while (iterate && this.@enum.MoveNext())
            {
                this.child = this.@enum.Current;
                // Contains on an F# set is a comparison-based lookup, so its cost grows with the
                // logarithm of the set's size rather than linearly.
                if (this.allSuggestedNodes.Contains(this.child))
                {
                    this.state = 2;
                    this.current = this.child;
                    return 1;
                }
                this.child = null;
            }
            this.state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Disposes the children enumerator if it is still open; state 3 is set before Dispose so
        /// the loop cannot dispose it twice.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.state != 3)
            {
                try
                {
                    if (this.state != 0)
                    {
                        this.state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
                    }
                    this.state = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    var wrapped = ex as System.Runtime.CompilerServices.RuntimeWrappedException;
                    error = wrapped != null ? (Exception)wrapped.WrappedException : ex;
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
                switch (this.state)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public override phTabble LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<phTabble> GetFreshEnumerator()
        {
            // A fresh instance shares both sets with this one, but it has its own cursor and
            // starts in state 0.
            return new SuggestedChildrenSequence(this.allSuggestedNodes, this.children, null, null, 0, null);
        }
    }
    /// <summary>
    /// Maps each child, in set order, to its entry in tabbleWithInitDataOfTabble and yields exactly
    /// one item per child, without filtering.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class TabbleInitDataSequence : GeneratedSequenceBase<logicalTabbleWithInitData>
    {
        public Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble;

        public FSharpSet<phTabble> children;

        public phTabble child;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<phTabble> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public logicalTabbleWithInitData current;

        public TabbleInitDataSequence(Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble, FSharpSet<phTabble> children, phTabble child, IEnumerator<phTabble> @enum, int state, logicalTabbleWithInitData current)
        {
            this.tabbleWithInitDataOfTabble = tabbleWithInitDataOfTabble;
            this.children = children;
            this.child = child;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Each call consumes one child and returns 1 with its looked-up data, or returns 0 once
        /// the children run out.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<logicalTabbleWithInitData> next)
        {
            bool moveNext = true;
            switch (this.state)
            {
                case 1:
                    moveNext = false;
                    break;
                case 2:
                    this.child = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    this.@enum = ((IEnumerable<phTabble>)this.children).GetEnumerator();
                    this.state = 1;
                    break;
            }
            if (moveNext && this.@enum.MoveNext())
            {
                this.child = this.@enum.Current;
                this.state = 2;
                // The dictionary indexer throws KeyNotFoundException for a child with no entry, so
                // the dictionary must cover every child. Because state is already 2 when that
                // happens, the enumerator stays open until Close disposes it.
                this.current = this.tabbleWithInitDataOfTabble[this.child];
                return 1;
            }
            this.state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Follows the same cleanup order as the other sequences, with state set to 3 before the
        /// set enumerator is disposed.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (this.state != 3)
            {
                try
                {
                    if (this.state != 0)
                    {
                        this.state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
                    }
                    this.state = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    var wrapped = ex as System.Runtime.CompilerServices.RuntimeWrappedException;
                    error = wrapped != null ? (Exception)wrapped.WrappedException : ex;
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
                switch (this.state)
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
            // Restarts the mapping over the same children and the same dictionary, without copying
            // either one.
            return new TabbleInitDataSequence(this.tabbleWithInitDataOfTabble, this.children, null, null, 0, null);
        }
    }
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class InitDataParentsSequence : GeneratedSequenceBase<logicalTabbleWithInitData>
    {
        /// <summary>
        /// Lookup from a tabble to its prepared init data. The constructor stores the caller's
        /// dictionary as is, so the caller and this sequence share the same object.
        /// </summary>
        public Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble;

        /// <summary>
        /// Kept whole rather than as a single tabble, like the userData fields of the workspace
        /// filters above.
        /// </summary>
        public userData UserData;

        public FSharpSet<phTabble> parents;

        /// <summary>
        /// The parent being examined, alongside the cursor fields enum, State and current, which
        /// follow the state codes described at the top.
        /// </summary>
        public phTabble CurrentParent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<phTabble> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public logicalTabbleWithInitData current;

        /// <summary>
        /// Stores each argument unchanged. State 0 with null enum, currentParent and current is the
        /// not-started configuration that the sibling sequences' GetFreshEnumerator methods pass.
        /// </summary>
        public InitDataParentsSequence(Dictionary<phTabble, logicalTabbleWithInitData> tabbleWithInitDataOfTabble, userData userData, FSharpSet<phTabble> parents, phTabble currentParent, IEnumerator<phTabble> @enum, int state, logicalTabbleWithInitData current)
        {
            this.tabbleWithInitDataOfTabble = tabbleWithInitDataOfTabble;
            this.UserData = userData;
            this.parents = parents;
            this.CurrentParent = currentParent;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }
    }

}
