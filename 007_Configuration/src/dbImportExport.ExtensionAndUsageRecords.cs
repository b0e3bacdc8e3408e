/*
 * Gives several record types nested in dbImportExport field-by-field equality, hashing and
 * ordering. Each type offers two paths: IStructuralEquatable/IStructuralComparable overloads that
 * pass a caller's comparer down to every field, and plain overloads that use the F# generic
 * comparers instead. For every type that hashes, GetHashCode mixes the same fields that Equals
 * checks, so equal records hash alike. Ordering always starts with the leading fields. For the two
 * usage records, ordering finishes through tail helpers on dbImportExport, which receive both
 * records and the workspace-flag result. The F# list and option fields are compared with
 * LanguagePrimitives helpers rather than by reference.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class dbImportExport
{
    public sealed partial class AddRecord : IEquatable<AddRecord>, IStructuralEquatable
    {
        /// <summary>
        /// Returns false for null or a non-AddRecord, then checks the fields in a fixed order and
        /// stops at the first mismatch; comp reaches AddData, both date options and Items, while
        /// CategoryValue uses plain ==.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            AddRecord other = obj as AddRecord;
            if (other == null)
            {
                return false;
            }
            // The object cast selects the comparer-taking Equals of AddData, so comp reaches its
            // inner fields too.
            if (!AddData.Equals((object)other.AddData, comp))
            {
                return false;
            }
            // An option holding no value equals only another with no value; two Some values are
            // equal when comp finds their dates equal.
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, FirstDate, other.FirstDate))
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastDate, other.LastDate))
            {
                return false;
            }
            if (!Items.Equals((object)other.Items, comp))
            {
                return false;
            }
            // Reached only when all earlier fields match, so this last check alone decides the
            // result.
            return CategoryValue == other.CategoryValue;
        }

        /// <summary>
        /// Same field order as the comparer overload but with no external comparer: AddData uses
        /// its own typed Equals and the options and Items go through GenericEqualityERIntrinsic.
        /// </summary>
        public bool Equals(AddRecord obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!AddData.Equals(obj.AddData))
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(FirstDate, obj.FirstDate))
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(LastDate, obj.LastDate))
            {
                return false;
            }
            // Compares the Category lists element by element, so two lists with equal items in the
            // same order match even when they are different instances.
            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<dbImportExport.Category>>(Items, obj.Items))
            {
                return false;
            }
            return CategoryValue == obj.CategoryValue;
        }

        /// <summary>
        /// Any object that is not an AddRecord, null included, gives false; otherwise the typed
        /// overload decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            AddRecord other = obj as AddRecord;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Holds shared data, a category id and an optional last-used-in-combo date; orders by Data,
    /// then Category, then LastUsed, and equality and hashing use the same three fields.
    /// </summary>
    [Serializable]
    public sealed class AdExtensionData : IEquatable<AdExtensionData>, IStructuralEquatable, IComparable<AdExtensionData>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal dbImportExport.common_data Data;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Category;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> LastUsed;

        public dbImportExport.common_data CommonData
        {
            get { return Data; }
        }

        public int CategoryId
        {
            get { return Category; }
        }

        public FSharpOption<DateTime> ade_last_used_in_combo
        {
            get { return LastUsed; }
        }

        /// <summary>
        /// Stores the arguments as given, with no null or range checks, so a null commonData fails
        /// only later, when Equals, CompareTo or GetHashCode dereferences it.
        /// </summary>
        public AdExtensionData(dbImportExport.common_data commonData, int categoryId, FSharpOption<DateTime> lastUsedInCombo)
        {
            Data = commonData;
            Category = categoryId;
            LastUsed = lastUsedInCombo;
        }

        /// <summary>
        /// A null argument returns 1, so any instance sorts after null; each later field is
        /// consulted only when all earlier ones tie.
        /// </summary>
        public int CompareTo(AdExtensionData obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // Casting to object picks the comparer-taking CompareTo of common_data, with the F#
            // generic comparer as the comparer.
            int c = Data.CompareTo((object)obj.Data, LanguagePrimitives.GenericComparer);
            if (c != 0)
            {
                return c;
            }
            // Yields -1, 0 or 1 without subtraction, so extreme values such as int.MinValue
            // against 1 cannot overflow into the wrong sign.
            c = Category < obj.Category ? -1 : (Category > obj.Category ? 1 : 0);
            if (c != 0)
            {
                return c;
            }
            // For options, a missing value orders before any present date; two present dates
            // compare chronologically.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(LanguagePrimitives.GenericComparer, LastUsed, obj.LastUsed);
        }

        /// <summary>
        /// The cast throws InvalidCastException for a non-AdExtensionData argument; a null argument
        /// casts to null and the typed overload returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((AdExtensionData)obj);
        }

        /// <summary>
        /// Mirrors the typed CompareTo field for field but threads comp through Data and LastUsed
        /// instead of the generic comparer; the cast throws for a wrong type.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            AdExtensionData other = (AdExtensionData)obj;
            if (other == null)
            {
                return 1;
            }
            int c = Data.CompareTo((object)other.Data, comp);
            if (c != 0)
            {
                return c;
            }
            c = Category < other.Category ? -1 : (Category > other.Category ? 1 : 0);
            if (c != 0)
            {
                return c;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastUsed, other.LastUsed);
        }

        /// <summary>
        /// Mixes the fields in reverse declaration order, each step computing hash = constant +
        /// (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)) in int arithmetic; &gt;&gt; keeps
        /// the sign of a negative hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Starting from 0 the shift terms are 0, so after this step hash is just the constant
            // plus the hash of LastUsed.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastUsed) + ((hash << 6) + (hash >> 2)));
            // Worked step: if hash were 8 and Category 3, the sum would be 3 + 512 + 2 = 517, and
            // the constant is then added.
            hash = -1640531527 + (Category + ((hash << 6) + (hash >> 2)));
            // Data is mixed last and hashed with the same comp, so records that Equals(object,
            // comp) accepts produce the same value.
            hash = -1640531527 + (Data.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Uses the F# generic equality comparer, matching what the typed Equals relies on.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null or another type; checks Data with comp, then Category, then
        /// LastUsed with comp, stopping at the first difference.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            AdExtensionData other = obj as AdExtensionData;
            if (other == null)
            {
                return false;
            }
            if (!Data.Equals((object)other.Data, comp))
            {
                return false;
            }
            if (Category != other.Category)
            {
                return false;
            }
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastUsed, other.LastUsed);
        }

        /// <summary>
        /// Typed path without an external comparer: Data uses its own Equals and LastUsed uses
        /// GenericEqualityERIntrinsic.
        /// </summary>
        public bool Equals(AdExtensionData obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!Data.Equals(obj.Data))
            {
                return false;
            }
            if (Category != obj.Category)
            {
                return false;
            }
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(LastUsed, obj.LastUsed);
        }

        /// <summary>
        /// Any argument that is not an AdExtensionData, null included, gives false instead of
        /// throwing.
        /// </summary>
        public override bool Equals(object obj)
        {
            AdExtensionData other = obj as AdExtensionData;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// This record holds usage statistics for an entry. It orders by ParentList and then the
    /// workspace flag, with the remaining fields handled by compareUsageRecordTail or compareUsageRecordTailWithComparer. Equality and hashing cover
    /// all six fields.
    /// </summary>
    [Serializable]
    public sealed class UsageRecord : IEquatable<UsageRecord>, IStructuralEquatable, IComparable<UsageRecord>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Kept as an F# list and compared element by element, so it is the primary sort key of the
        /// record.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> ParentList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool InWorkspaceFlag;
        /// <summary>
        /// Missing means the option holds no value, which orders before any present date in the
        /// generic comparison.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> LastUsageStamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int UsageTally;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int CategoryCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> LastComboStamp;

        public FSharpList<string> aduParents
        {
            get { return ParentList; }
        }

        public bool aduInWorkspace
        {
            get { return InWorkspaceFlag; }
        }

        public FSharpOption<DateTime> adu_last_usage_time
        {
            get { return LastUsageStamp; }
        }

        public int adu_usage_count
        {
            get { return UsageTally; }
        }

        public int Category
        {
            get { return CategoryCode; }
        }

        public FSharpOption<DateTime> adu_last_used_in_combo
        {
            get { return LastComboStamp; }
        }

        /// <summary>
        /// Every argument is stored unchanged; nothing checks that the count is non-negative or
        /// that aduParents is not null.
        /// </summary>
        public UsageRecord(FSharpList<string> aduParents, bool aduInWorkspace, FSharpOption<DateTime> adu_last_usage_time, int adu_usage_count, int category, FSharpOption<DateTime> adu_last_used_in_combo)
        {
            ParentList = aduParents;
            InWorkspaceFlag = aduInWorkspace;
            LastUsageStamp = adu_last_usage_time;
            UsageTally = adu_usage_count;
            CategoryCode = category;
            LastComboStamp = adu_last_used_in_combo;
        }

        /// <summary>
        /// A null argument gives 1. Otherwise ParentList decides when it differs, and the workspace
        /// flag is compared next, false before true.
        /// </summary>
        public int CompareTo(UsageRecord obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // The list comparison goes element by element; when one list is a prefix of the other,
            // the shorter one orders first.
            int c = ParentList.CompareTo((object)obj.ParentList, LanguagePrimitives.GenericComparer);
            if (c != 0)
            {
                return c;
            }
            // Maps the flag to 0 or 1 so it can be ordered. Example: equal parents, this false and
            // obj true gives 0 against 1, so c = -1 and the method returns early.
            int thisFlag = InWorkspaceFlag ? 1 : 0;
            int otherFlag = obj.InWorkspaceFlag ? 1 : 0;
            c = thisFlag < otherFlag ? -1 : (thisFlag > otherFlag ? 1 : 0);
            // Only a negative flag result returns here. A positive or zero result is handed with
            // both records to compareUsageRecordTail, whose value becomes the result, so this is not a plain "return
            // if nonzero" step.
            if (c < 0)
            {
                return c;
            }
            return dbImportExport.compareUsageRecordTail(this, obj, c, null);
        }

        /// <summary>
        /// Casts directly, so a non-UsageRecord argument throws InvalidCastException and null goes
        /// to the typed overload, which returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((UsageRecord)obj);
        }

        /// <summary>
        /// Same steps as the typed CompareTo but with comp for ParentList, and comp is also passed
        /// on to the tail helper.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            UsageRecord other = (UsageRecord)obj;
            if (other == null)
            {
                return 1;
            }
            int c = ParentList.CompareTo((object)other.ParentList, comp);
            if (c != 0)
            {
                return c;
            }
            int thisFlag = InWorkspaceFlag ? 1 : 0;
            int otherFlag = other.InWorkspaceFlag ? 1 : 0;
            c = thisFlag < otherFlag ? -1 : (thisFlag > otherFlag ? 1 : 0);
            // As in the typed overload, only a negative flag result returns early; a positive or
            // zero result goes to compareUsageRecordTailWithComparer together with comp and both records.
            if (c < 0)
            {
                return c;
            }
            return dbImportExport.compareUsageRecordTailWithComparer(comp, this, other, c, null);
        }

        /// <summary>
        /// Mixes all six fields in reverse declaration order with the same shift-and-add step used
        /// by AdExtensionData, so ParentList has the final effect.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // From a starting hash of 0, the result of this step depends only on LastComboStamp
            // and the constant.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastComboStamp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (CategoryCode + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (UsageTally + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastUsageStamp) + ((hash << 6) + (hash >> 2)));
            // The flag adds 1 or 0, so two records that differ only in InWorkspaceFlag still hash
            // differently after the later steps.
            hash = -1640531527 + ((InWorkspaceFlag ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // ParentList is hashed with comp, consistent with the comparer-taking Equals.
            hash = -1640531527 + (ParentList.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the fields in declaration order and stops at the first mismatch; comp is used for
        /// the list and both date options, while the flag and the two ints use !=.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            UsageRecord other = obj as UsageRecord;
            if (other == null)
            {
                return false;
            }
            if (!ParentList.Equals((object)other.ParentList, comp))
            {
                return false;
            }
            // Cheap checks on the flag and ints are placed between the costlier list and option
            // checks, but all six must match for true.
            if (InWorkspaceFlag != other.InWorkspaceFlag)
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastUsageStamp, other.LastUsageStamp))
            {
                return false;
            }
            if (UsageTally != other.UsageTally)
            {
                return false;
            }
            if (CategoryCode != other.CategoryCode)
            {
                return false;
            }
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastComboStamp, other.LastComboStamp);
        }

        /// <summary>
        /// Same field order as the comparer overload, using GenericEqualityERIntrinsic for the list
        /// and both options instead of a supplied comparer.
        /// </summary>
        public bool Equals(UsageRecord obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(ParentList, obj.ParentList))
            {
                return false;
            }
            if (InWorkspaceFlag != obj.InWorkspaceFlag)
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(LastUsageStamp, obj.LastUsageStamp))
            {
                return false;
            }
            if (UsageTally != obj.UsageTally)
            {
                return false;
            }
            if (CategoryCode != obj.CategoryCode)
            {
                return false;
            }
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(LastComboStamp, obj.LastComboStamp);
        }

        /// <summary>
        /// Null or any non-UsageRecord gives false; otherwise the typed overload decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            UsageRecord other = obj as UsageRecord;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Holds the same kinds of fields as UsageRecord in a different order, with the combo date
    /// before the usage time; ordering follows the same parents-then-flag pattern before handing
    /// over to its own tail helpers.
    /// </summary>
    [Serializable]
    public sealed class RecentUsageRecord : IEquatable<RecentUsageRecord>, IStructuralEquatable, IComparable<RecentUsageRecord>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Primary sort key, compared element by element as an F# list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> ParentList;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool InWorkspaceFlag;
        /// <summary>
        /// Declared before LastUsageStamp here, unlike in UsageRecord, and Equals checks it first
        /// for the same reason.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> LastComboStamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> LastUsageStamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int UsageTally;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int CategoryCode;

        public FSharpList<string> adurParents
        {
            get { return ParentList; }
        }

        public bool adurInWorkspace
        {
            get { return InWorkspaceFlag; }
        }

        public FSharpOption<DateTime> adur_last_used_in_combo
        {
            get { return LastComboStamp; }
        }

        public FSharpOption<DateTime> adur_last_usage_time
        {
            get { return LastUsageStamp; }
        }

        public int adur_usage_count
        {
            get { return UsageTally; }
        }

        public int adur_cat
        {
            get { return CategoryCode; }
        }

        /// <summary>
        /// Parameter order follows field order, so the combo date comes before the usage time; all
        /// values are stored without checks.
        /// </summary>
        public RecentUsageRecord(FSharpList<string> adurParents, bool adurInWorkspace, FSharpOption<DateTime> adur_last_used_in_combo, FSharpOption<DateTime> adur_last_usage_time, int adur_usage_count, int adur_cat)
        {
            ParentList = adurParents;
            InWorkspaceFlag = adurInWorkspace;
            LastComboStamp = adur_last_used_in_combo;
            LastUsageStamp = adur_last_usage_time;
            UsageTally = adur_usage_count;
            CategoryCode = adur_cat;
        }

        /// <summary>
        /// Returns 1 for null; otherwise ParentList decides first, then the workspace flag.
        /// </summary>
        public int CompareTo(RecentUsageRecord obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // A difference in the parent lists ends the comparison before the flag or any date is
            // looked at.
            int c = ParentList.CompareTo((object)obj.ParentList, LanguagePrimitives.GenericComparer);
            if (c != 0)
            {
                return c;
            }
            // Example: equal parents with both flags true give 1 against 1, so c = 0 and the tail
            // helper receives 0.
            int thisFlag = InWorkspaceFlag ? 1 : 0;
            int otherFlag = obj.InWorkspaceFlag ? 1 : 0;
            c = thisFlag < otherFlag ? -1 : (thisFlag > otherFlag ? 1 : 0);
            // Same pattern as UsageRecord: only a negative flag result returns here, and any other
            // result is passed on to compareRecentUsageRecordTail.
            if (c < 0)
            {
                return c;
            }
            return dbImportExport.compareRecentUsageRecordTail(this, obj, c, null);
        }

        /// <summary>
        /// The cast throws for a wrong type; null reaches the typed overload and gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((RecentUsageRecord)obj);
        }

        /// <summary>
        /// Same flow as the typed CompareTo, with comp used for ParentList and passed to the
        /// comparer-taking tail helper.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            RecentUsageRecord other = (RecentUsageRecord)obj;
            if (other == null)
            {
                return 1;
            }
            int c = ParentList.CompareTo((object)other.ParentList, comp);
            if (c != 0)
            {
                return c;
            }
            int thisFlag = InWorkspaceFlag ? 1 : 0;
            int otherFlag = other.InWorkspaceFlag ? 1 : 0;
            c = thisFlag < otherFlag ? -1 : (thisFlag > otherFlag ? 1 : 0);
            // Only a negative flag result returns early; otherwise compareRecentUsageRecordTailWithComparer receives comp, both records
            // and the flag result.
            if (c < 0)
            {
                return c;
            }
            return dbImportExport.compareRecentUsageRecordTailWithComparer(comp, this, other, c, null);
        }

        /// <summary>
        /// Mixes the six fields from CategoryCode back to ParentList, the reverse of declaration
        /// order, using the shared shift-and-add step.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // With hash 0 at the start, this step leaves the constant plus CategoryCode.
            hash = -1640531527 + (CategoryCode + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (UsageTally + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastUsageStamp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastComboStamp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((InWorkspaceFlag ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // ParentList goes last and is hashed with comp, matching the list check in the
            // comparer-taking Equals.
            hash = -1640531527 + (ParentList.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the fields in declaration order with comp for the list and both options, and
        /// returns false at the first mismatch.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            RecentUsageRecord other = obj as RecentUsageRecord;
            if (other == null)
            {
                return false;
            }
            if (!ParentList.Equals((object)other.ParentList, comp))
            {
                return false;
            }
            if (InWorkspaceFlag != other.InWorkspaceFlag)
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastComboStamp, other.LastComboStamp))
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, LastUsageStamp, other.LastUsageStamp))
            {
                return false;
            }
            if (UsageTally != other.UsageTally)
            {
                return false;
            }
            return CategoryCode == other.CategoryCode;
        }

        /// <summary>
        /// Typed equality without an external comparer; the same six fields are checked in the same
        /// order as the comparer overload.
        /// </summary>
        public bool Equals(RecentUsageRecord obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(ParentList, obj.ParentList))
            {
                return false;
            }
            if (InWorkspaceFlag != obj.InWorkspaceFlag)
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(LastComboStamp, obj.LastComboStamp))
            {
                return false;
            }
            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(LastUsageStamp, obj.LastUsageStamp))
            {
                return false;
            }
            if (UsageTally != obj.UsageTally)
            {
                return false;
            }
            return CategoryCode == obj.CategoryCode;
        }

        /// <summary>
        /// Any argument that is not a RecentUsageRecord, null included, returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            RecentUsageRecord other = obj as RecentUsageRecord;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    [Serializable]
    public sealed partial class FolderData : IEquatable<FolderData>, IStructuralEquatable, IComparable<FolderData>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Optional date; a missing value is represented by an option with no value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> LastComboStamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal dbImportExport.common_data Data;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string Label;
        /// <summary>
        /// Has no property in this class; it is reachable only through the internal field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Rank;

        public FSharpOption<DateTime> adf_last_used_in_combo
        {
            get { return LastComboStamp; }
        }

        public dbImportExport.common_data CommonData
        {
            get { return Data; }
        }

        /// <summary>
        /// Returns the stored Label reference as is, so it can be null if the object was built with
        /// a null name.
        /// </summary>
        public string adfReadableName
        {
            get { return Label; }
        }
    }
}
