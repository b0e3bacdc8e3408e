/*
 * Holds the result types and small function objects used around transactional database calls.
 * moveOrCopyTabblesResult is a six-case F# union that orders values first by case number and then
 * by payload. resultDeactivateForUsers bases equality and hashing on its case tag alone.
 * tabbleMovedInfo is a four-field record with structural equality and hashing, and it hands
 * ordering to static CompareTabbleMovedInfo helpers. The FSharpFunc subclasses keep any captured
 * list in a field set by their constructor and do all their work in Invoke: some fill a DataTable
 * with usernames or file rows, some turn result tables into lists, and some pick out a
 * SqlParameter by its exact name.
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
using static Tabbles_decl;

public static partial class dbFunctionsWithTransactions
{
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public partial class moveOrCopyTabblesResult : IEquatable<moveOrCopyTabblesResult>, IStructuralEquatable, IComparable<moveOrCopyTabblesResult>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number from 0 to 5. Tag returns it, every Is* property tests it, and both CompareTo
        /// overloads order by it before they look at any payload.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Tag 4 carries no payload, so this one shared instance stands for every
        /// MocrParentDoesNotExistAnymore value, and the static property returns this same object on
        /// every call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly dbFunctionsWithTransactions.moveOrCopyTabblesResult _unique_MocrParentDoesNotExistAnymore = new dbFunctionsWithTransactions.moveOrCopyTabblesResult(4);

        /// <summary>
        /// Shared instance for tag 5, which also has no payload; MocrChildDoesNotExistAnymore
        /// always returns this object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly dbFunctionsWithTransactions.moveOrCopyTabblesResult _unique_MocrChildDoesNotExistAnymore = new dbFunctionsWithTransactions.moveOrCopyTabblesResult(5);

        /// <summary>
        /// Sets only the tag. The payload cases 0 to 3 are created by the New* factories as nested
        /// case instances that carry the item.
        /// </summary>
        [DebuggerNonUserCode]
        internal moveOrCopyTabblesResult(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Case 0 wraps the tabble named by the loop result. Each call allocates a new object, so
        /// two results can compare as 0 without being the same reference.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static dbFunctionsWithTransactions.moveOrCopyTabblesResult NewMocrTabbleCausesLoop(Tabbles_decl.phTabble item)
        {
            return new dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleCausesLoop(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMocrTabbleCausesLoop {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 0;
            }
        }

        /// <summary>
        /// Case 1 wraps a tabble that was dropped on itself. It is built and compared the same way
        /// as case 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static dbFunctionsWithTransactions.moveOrCopyTabblesResult NewMocrTabbleIgnoredDroppedOnItself(Tabbles_decl.phTabble item)
        {
            return new dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMocrTabbleIgnoredDroppedOnItself {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }

        /// <summary>
        /// Case 2 carries a tabbleMovedInfo instead of a bare tabble, so comparing two such results
        /// ends in tabbleMovedInfo.CompareTo(object, IComparer).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static dbFunctionsWithTransactions.moveOrCopyTabblesResult NewMocrTabbleMoved(dbFunctionsWithTransactions.tabbleMovedInfo item)
        {
            return new dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMocrTabbleMoved {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }

        /// <summary>
        /// Case 3 wraps a tabble, like cases 0 and 1, and its payload is compared through the
        /// phTabble comparison.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static dbFunctionsWithTransactions.moveOrCopyTabblesResult NewMocrTabbleIgnoredWasExtensionOnTheFly(Tabbles_decl.phTabble item)
        {
            return new dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMocrTabbleIgnoredWasExtensionOnTheFly {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 3;
            }
        }

        /// <summary>
        /// Returns the shared tag-4 instance instead of allocating a new one, so identity checks
        /// against this property hold for this case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static dbFunctionsWithTransactions.moveOrCopyTabblesResult MocrParentDoesNotExistAnymore {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return dbFunctionsWithTransactions.moveOrCopyTabblesResult._unique_MocrParentDoesNotExistAnymore;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMocrParentDoesNotExistAnymore {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 4;
            }
        }

        /// <summary>
        /// Returns the shared tag-5 instance in the same way as the tag-4 property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static dbFunctionsWithTransactions.moveOrCopyTabblesResult MocrChildDoesNotExistAnymore {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get
            {
                return dbFunctionsWithTransactions.moveOrCopyTabblesResult._unique_MocrChildDoesNotExistAnymore;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMocrChildDoesNotExistAnymore {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 5;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Formats the value with F# "%+0.8A" structured printing, which shows the case name
            // and its payload. The DebuggerDisplay attribute on the class calls this method.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<dbFunctionsWithTransactions.moveOrCopyTabblesResult, string>>((PrintfFormat<FSharpFunc<dbFunctionsWithTransactions.moveOrCopyTabblesResult, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<dbFunctionsWithTransactions.moveOrCopyTabblesResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Orders by case number first and only then by payload. For example, this as
        /// MocrTabbleMoved (tag 2) against obj as MocrTabbleCausesLoop (tag 0) returns 2, so moved
        /// results sort after loop results. A null argument returns 1.
        /// </summary>
        public int CompareTo(dbFunctionsWithTransactions.moveOrCopyTabblesResult obj)
        {
            if (this == null)
                return obj == null ? 0 : -1;
            else if (obj == null)
            {
                return 1;
            }
            else {
                int num = this._tag;
                int tag = obj._tag;
                // The result is the raw difference of tags, anywhere from -5 to 5, not only -1, 0
                // or 1. Callers should test the sign only.
                if (num != tag)
                    return num - tag;
                // The tags are equal here, so both objects belong to the same nested case and the
                // casts below succeed.
                switch (this.Tag)
                {
                    case 0:
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleCausesLoop tabbleCausesLoop1 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleCausesLoop)this;
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleCausesLoop tabbleCausesLoop2 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleCausesLoop)obj;
                        // Compares the two phTabble payloads with the F# generic comparer, so the
                        // tabbles' own ordering decides the result.
                        return tabbleCausesLoop1.item.CompareTo((object)tabbleCausesLoop2.item, LanguagePrimitives.GenericComparer);
                    case 1:
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself droppedOnItself1 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself)this;
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself droppedOnItself2 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself)obj;
                        return droppedOnItself1.item.CompareTo((object)droppedOnItself2.item, LanguagePrimitives.GenericComparer);
                    case 2:
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved mocrTabbleMoved1 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved)this;
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved mocrTabbleMoved2 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved)obj;
                        // The payload is a tabbleMovedInfo. Its CompareTo(object, IComparer)
                        // receives GenericComparer and passes it on to
                        // CompareTabbleMovedInfoWithComparer.
                        return mocrTabbleMoved1.item.CompareTo((object)mocrTabbleMoved2.item, LanguagePrimitives.GenericComparer);
                    case 3:
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly theFly1 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly)this;
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly theFly2 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly)obj;
                        return theFly1.item.CompareTo((object)theFly2.item, LanguagePrimitives.GenericComparer);
                    // Tags 4 and 5 carry no payload, so two values with the same one of these tags
                    // are equal.
                    default:
                        return 0;
                }
            }
        }

        public int CompareTo(object obj)
        {
            // Casts before comparing. An argument of another type throws InvalidCastException, and
            // null casts to null and gives 1.
            return this.CompareTo((dbFunctionsWithTransactions.moveOrCopyTabblesResult)obj);
        }

        /// <summary>
        /// Structural form. The caller's comparer is passed into each payload comparison, so it
        /// also decides how the nested tabbles and records are ordered.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast comes before the null test. A wrong type throws here, and a null obj
            // becomes null and makes the method return 1.
            dbFunctionsWithTransactions.moveOrCopyTabblesResult tabblesResult = (dbFunctionsWithTransactions.moveOrCopyTabblesResult)obj;
            if (this == null)
                return obj == null ? 0 : -1;
            else if ((dbFunctionsWithTransactions.moveOrCopyTabblesResult)obj == null)
            {
                return 1;
            }
            else {
                int tag1 = this._tag;
                int tag2 = tabblesResult._tag;
                if (tag1 != tag2)
                    return tag1 - tag2;
                switch (this.Tag)
                {
                    case 0:
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleCausesLoop tabbleCausesLoop1 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleCausesLoop)this;
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleCausesLoop tabbleCausesLoop2 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleCausesLoop)obj;
                        // Same as the generic overload except that comp replaces GenericComparer.
                        return tabbleCausesLoop1.item.CompareTo((object)tabbleCausesLoop2.item, comp);
                    case 1:
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself droppedOnItself1 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself)this;
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself droppedOnItself2 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredDroppedOnItself)obj;
                        return droppedOnItself1.item.CompareTo((object)droppedOnItself2.item, comp);
                    case 2:
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved mocrTabbleMoved1 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved)this;
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved mocrTabbleMoved2 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved)obj;
                        return mocrTabbleMoved1.item.CompareTo((object)mocrTabbleMoved2.item, comp);
                    case 3:
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly theFly1 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly)this;
                        dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly theFly2 = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleIgnoredWasExtensionOnTheFly)obj;
                        return theFly1.item.CompareTo((object)theFly2.item, comp);
                    default:
                        return 0;
                }
            }
        }
    }

    public partial class resultDeactivateForUsers : IEquatable<resultDeactivateForUsers>, IStructuralEquatable, IComparable<resultDeactivateForUsers>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The hash is the tag itself for tags 1 and 2 and 0 for every other tag. Since Equals
        /// compares only tags, equal values always get the same hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                switch (this.Tag)
                {
                    case 1:
                        num = 1;
                        break;
                    case 2:
                        num = 2;
                        break;
                    default:
                        num = 0;
                        break;
                }
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Sends the plain hash through the F# generic equality comparer, so both hash paths
            // return the same number.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality depends on the tag alone. An object of another type, or a null object, gives
        /// false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                dbFunctionsWithTransactions.resultDeactivateForUsers deactivateForUsers = obj as dbFunctionsWithTransactions.resultDeactivateForUsers;
                if (deactivateForUsers != null)
                {
                    int num = this._tag;
                    int tag = deactivateForUsers._tag;
                    return num == tag;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Typed equality: a null argument gives false, and otherwise the result is whether the two
        /// tags match.
        /// </summary>
        public bool Equals(dbFunctionsWithTransactions.resultDeactivateForUsers obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this._tag;
                    int tag = obj._tag;
                    return num == tag;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Anything that is not a resultDeactivateForUsers, null included, is unequal. Other
        /// arguments go to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            dbFunctionsWithTransactions.resultDeactivateForUsers deactivateForUsers = obj as dbFunctionsWithTransactions.resultDeactivateForUsers;
            if (deactivateForUsers != null)
                return this.Equals(deactivateForUsers);
            return false;
        }
    }

    [Serializable]
    internal class SetUsernamesAction : FSharpFunc<DataTable, Unit>
    {
        /// <summary>
        /// List captured by the constructor. Invoke reads it again on every call.
        /// </summary>
        public FSharpList<string> usernames;

        internal SetUsernamesAction(FSharpList<string> usernames)
        {
            this.usernames = usernames;
        }

        /// <summary>
        /// Adds the "username" column first and then one row per list entry, in list order;
        /// duplicates become separate rows. For ["a";"b"] the table ends with two rows. An empty
        /// list leaves the column with no rows. A second call on the same table throws, because the
        /// column name is already taken.
        /// </summary>
        public override Unit Invoke(DataTable dt)
        {
            dt.Columns.Add("username", typeof(string));
            foreach (string u in usernames)
                dt.Rows.Add(u);
            // Returns null, which is how F# represents unit.
            return null;
        }
    }

    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class tabbleMovedInfo : IEquatable<tabbleMovedInfo>, IStructuralEquatable, IComparable<tabbleMovedInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The moved child tabble. It is the first field in Equals and the last one folded into the
        /// hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTabble tableChild;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool childMustBeUpdatedInPanels;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool parentGainedSomeChild;
        /// <summary>
        /// Parents that had no children left after the move. It is compared last in Equals because
        /// list comparison costs the most.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<Tabbles_decl.phTabble> parentsThatLostTheirLastChild;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Tabbles_decl.phTabble tmiTabbleChild
        {
            get
            {
                return this.tableChild;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool tmiChildMustBeUpdatedInPanels
        {
            get
            {
                return this.childMustBeUpdatedInPanels;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool tmiParentGainedSomeChild
        {
            get
            {
                return this.parentGainedSomeChild;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<Tabbles_decl.phTabble> tmiParentsThatLostTheirLastChild
        {
            get
            {
                return this.parentsThatLostTheirLastChild;
            }
        }

        /// <summary>
        /// Stores the four arguments in field order without any check or transformation.
        /// </summary>
        public tabbleMovedInfo(phTabble tmiTabbleChild, bool tmiChildMustBeUpdatedInPanels, bool tmiParentGainedSomeChild, FSharpList<phTabble> tmiParentsThatLostTheirLastChild)
        {
            this.tableChild = tmiTabbleChild;
            this.childMustBeUpdatedInPanels = tmiChildMustBeUpdatedInPanels;
            this.parentGainedSomeChild = tmiParentGainedSomeChild;
            this.parentsThatLostTheirLastChild = tmiParentsThatLostTheirLastChild;
        }

        /// <summary>
        /// A null argument sorts after this. Two non-null records are compared by CompareTabbleMovedInfo.
        /// </summary>
        public int CompareTo(dbFunctionsWithTransactions.tabbleMovedInfo obj)
        {
            if (this == null)
                return obj == null ? 0 : -1;
            else if (obj == null)
            {
                return 1;
            }
            else {
                // Passes a null comparer, so CompareTabbleMovedInfo gets no caller comparer.
                return dbFunctionsWithTransactions.CompareTabbleMovedInfo(this, obj, (IComparer) null);
            }
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and gives 1. A wrong type throws InvalidCastException.
            return this.CompareTo((dbFunctionsWithTransactions.tabbleMovedInfo) obj);
        }

        /// <summary>
        /// Passes the caller's comparer as the first argument and null as the last to
        /// CompareTabbleMovedInfoWithComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Cast before the null test, as in the union's structural CompareTo.
            dbFunctionsWithTransactions.tabbleMovedInfo info = (dbFunctionsWithTransactions.tabbleMovedInfo) obj;
            if (this == null)
                return obj == null ? 0 : -1;
            else if ((dbFunctionsWithTransactions.tabbleMovedInfo)obj == null)
            {
                return 1;
            }
            else {
                return dbFunctionsWithTransactions.CompareTabbleMovedInfoWithComparer(comp, this, info, (IComparer)null);
            }
        }

        /// <summary>
        /// Folds the four fields in reverse declaration order. At each step num becomes the
        /// constant -1640531527 plus the field's hash plus num shifted left by 6 and right by 2.
        /// Reordering these steps changes every hash value.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // num starts at 0, so both shifts add 0 and num becomes -1640531527 plus the
                // list's hash under comp.
                num = -1640531527 + (this.parentsThatLostTheirLastChild.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                // Each bool adds 1 when true and 0 when false, so the two flags affect the hash
                // only through these steps.
                num = -1640531527 + ((this.parentGainedSomeChild ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((this.childMustBeUpdatedInPanels ? 1 : 0) + ((num << 6) + (num >> 2)));
                // The child's hash comes in last, with the accumulated value of the other three
                // fields mixed in through the shifts.
                num = -1640531527 + (this.tableChild.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks fields in order: the child through comp, then both flags, then the parent list
        /// through comp. It stops at the first mismatch, so the list is compared only when
        /// everything else matches.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                dbFunctionsWithTransactions.tabbleMovedInfo other = obj as dbFunctionsWithTransactions.tabbleMovedInfo;
                if (other != null && this.tableChild.Equals((object)other.tableChild, comp) && this.childMustBeUpdatedInPanels == other.childMustBeUpdatedInPanels && this.parentGainedSomeChild == other.parentGainedSomeChild)
                    return this.parentsThatLostTheirLastChild.Equals((object)other.parentsThatLostTheirLastChild, comp);
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Typed equality compares the child with its own Equals and the list with F# ER generic
        /// equality, after the same short-circuit on child and flags.
        /// </summary>
        public bool Equals(dbFunctionsWithTransactions.tabbleMovedInfo obj)
        {
            if (this != null)
            {
                if (obj != null && this.tableChild.Equals(obj.tableChild) && this.childMustBeUpdatedInPanels == obj.childMustBeUpdatedInPanels && this.parentGainedSomeChild == obj.parentGainedSomeChild)
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tabbles_decl.phTabble>>(this.parentsThatLostTheirLastChild, obj.parentsThatLostTheirLastChild);
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            // Anything that is not a tabbleMovedInfo, null included, gives false before any field
            // is read.
            dbFunctionsWithTransactions.tabbleMovedInfo tabbleMovedInfo = obj as dbFunctionsWithTransactions.tabbleMovedInfo;
            if (tabbleMovedInfo != null)
                return this.Equals (tabbleMovedInfo);
            return false;
        }
    }

    [Serializable]
    internal class EmptyResultsSelector : FSharpFunc<DataTable[], FSharpList<object>>
    {
        internal EmptyResultsSelector()
        {
        }

        public override FSharpList<object> Invoke(DataTable[] r)
        {
            // The argument is never touched, so a null or empty array gives the same empty list.
            return FSharpList<object>.Empty;
        }
    }

    [Serializable]
    internal class NoAuthParameterFilter : FSharpFunc<SqlParameter, bool>
    {
        internal NoAuthParameterFilter()
        {
        }

        public override bool Invoke(SqlParameter pa)
        {
            // string.Equals is ordinal and case-sensitive here, so "@NoAuth" or a name without the
            // "@" does not match.
            return string.Equals(pa.ParameterName, "@noAuth");
        }
    }

    [Serializable]
    internal class ErrorParameterFilter : FSharpFunc<SqlParameter, bool>
    {
        internal ErrorParameterFilter()
        {
        }

        public override bool Invoke(SqlParameter pa)
        {
            return string.Equals(pa.ParameterName, "@error");
        }
    }

    [Serializable]
    internal class FileListTableWriter : FSharpFunc<DataTable, Unit>
    {
        public FSharpList<Tabbles_decl.fileInDbFormat> files;

        internal FileListTableWriter(FSharpList<Tabbles_decl.fileInDbFormat> files)
        {
            this.files = files;
        }

        public override Unit Invoke(DataTable dt)
        {
            // Columns must exist before any row is added, and their order decides where each
            // positional value lands.
            dt.Columns.Add("fiPath", typeof(string));
            dt.Columns.Add("fiDiskId", typeof(string));
            dt.Columns.Add("fiIsDir", typeof(bool));
            foreach (Tabbles_decl.fileInDbFormat f in files)
                dt.Rows.Add(f.fiPathInDbFormat, f.fiDiskId, f.fiIsDir);
            return null;
        }
    }

    [Serializable]
    internal class LogicalFilesFromTables : FSharpFunc<DataTable[], FSharpList<Misc.logicalFileWithTagInfo>>
    {
        internal LogicalFilesFromTables()
        {
        }

        public override FSharpList<Misc.logicalFileWithTagInfo> Invoke(DataTable[] dts)
        {
            return sqlServerInterop.logicalFilesWithTagInfoOfDataTables(dts);
        }
    }

    [Serializable]
    internal class NoAuthParameterCheck : FSharpFunc<SqlParameter, bool>
    {
        internal NoAuthParameterCheck()
        {
        }

        public override bool Invoke(SqlParameter pa)
        {
            return string.Equals(pa.ParameterName, "@noAuth");
        }
    }

    [Serializable]
    internal class FileListTableWriterAlt : FSharpFunc<DataTable, Unit>
    {
        public FSharpList<Tabbles_decl.fileInDbFormat> files;

        internal FileListTableWriterAlt(FSharpList<Tabbles_decl.fileInDbFormat> files)
        {
            this.files = files;
        }

        public override Unit Invoke(DataTable dt)
        {
            // Column order fiPath, fiDiskId, fiIsDir; the row values below depend on it.
            dt.Columns.Add("fiPath", typeof(string));
            dt.Columns.Add("fiDiskId", typeof(string));
            dt.Columns.Add("fiIsDir", typeof(bool));
            foreach (Tabbles_decl.fileInDbFormat f in files)
                dt.Rows.Add(f.fiPathInDbFormat, f.fiDiskId, f.fiIsDir);
            return null;
        }
    }

    [Serializable]
    internal class LogicalFilesTableReader : FSharpFunc<DataTable[], FSharpList<Misc.logicalFileWithTagInfo>>
    {
        internal LogicalFilesTableReader()
        {
        }

        public override FSharpList<Misc.logicalFileWithTagInfo> Invoke(DataTable[] dts)
        {
            return sqlServerInterop.logicalFilesWithTagInfoOfDataTables(dts);
        }
    }

    [Serializable]
    internal class NoAuthParameterMatcher2 : FSharpFunc<SqlParameter, bool>
    {
        internal NoAuthParameterMatcher2()
        {
        }

        public override bool Invoke(SqlParameter pa)
        {
            return string.Equals(pa.ParameterName, "@noAuth");
        }
    }
}
