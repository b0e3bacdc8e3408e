/*
 * Defines an immutable license record and a tagged set of purchased editions, each with value
 * equality, hashing and ordering built on F# core comparison helpers. licenseData holds four
 * fields that are set once in the constructor. Its equality, hash and comparison all walk those
 * same four fields, so a new field has to be added to every one of them together.
 * tabbles_version_you_have_bought keeps an integer tag per case: every case but the trial wraps
 * one licenseData, while the trial is a single shared instance. Editions are ordered by tag first,
 * and only when both sides are the same case does the comparison fall through to the wrapped
 * licenseData.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
    /// <summary>
    /// Record of license details. Instances never change after construction, so their hash stays
    /// valid while they are kept in hashed collections.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class licenseData : IEquatable<licenseData>, IStructuralEquatable, IComparable<licenseData>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> expiration;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string serial;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> buildDateOfLastAllowedUpdate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isTesoro;

        /// <summary>
        /// Stores the arguments without checks, so serial may be null. Equality, hashing and
        /// comparison each handle a null serial: string.Equals accepts it, the hash uses 0 for it,
        /// and CompareOrdinal sorts it before any non-null string.
        /// </summary>
        public licenseData(FSharpOption<DateTime> ldExpiration, string ldSerial, FSharpOption<DateTime> ldBuildDateOfLastAllowedUpdate, bool ldIsTesoro)
        {
            expiration = ldExpiration;
            serial = ldSerial;
            buildDateOfLastAllowedUpdate = ldBuildDateOfLastAllowedUpdate;
            isTesoro = ldIsTesoro;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<DateTime> ldExpiration { get { return expiration; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ldSerial { get { return serial; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<DateTime> ldBuildDateOfLastAllowedUpdate { get { return buildDateOfLastAllowedUpdate; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public bool ldIsTesoro { get { return isTesoro; } }

        /// <summary>
        /// Compares fields in declaration order and stops at the first mismatch. A null argument
        /// gives false.
        /// </summary>
        public bool Equals(licenseData obj)
        {
            if (obj == null)
            {
                return false;
            }
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(expiration, obj.expiration)
                && string.Equals(serial, obj.serial)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(buildDateOfLastAllowedUpdate, obj.buildDateOfLastAllowedUpdate)
                && isTesoro == obj.isTesoro;
        }

        /// <summary>
        /// The supplied comparer is applied only to the two optional dates. The serial is still
        /// compared with ordinal string.Equals and the flag with ==, whatever comparer is passed.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            licenseData other = obj as licenseData;
            if (other == null)
            {
                return false;
            }
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, expiration, other.expiration)
                && string.Equals(serial, other.serial)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, buildDateOfLastAllowedUpdate, other.buildDateOfLastAllowedUpdate)
                && isTesoro == other.isTesoro;
        }

        /// <summary>
        /// An argument of another type, or null, yields false instead of throwing, unlike
        /// CompareTo(object).
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            licenseData other = obj as licenseData;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Adds the left shift of hash by 6 and its arithmetic right shift by 2 to value, then adds
        /// a fixed constant. Overflow wraps silently in the default unchecked context. For example,
        /// hash 0 and value 1 give 1 + 0 + -1640531527 = -1640531526.
        /// </summary>
        private static int combineHash(int hash, int value)
        {
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Fields are folded in reverse declaration order, starting from 0. Order matters
            // because combineHash is not symmetric. Each field is hashed in a way that matches how
            // Equals compares it, so equal records produce equal hashes.
            hash = combineHash(hash, isTesoro ? 1 : 0);
            hash = combineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, buildDateOfLastAllowedUpdate));
            hash = combineHash(hash, serial != null ? serial.GetHashCode() : 0);
            hash = combineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, expiration));
            return hash;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public int CompareTo(licenseData obj)
        {
            // A null argument passes through the cast, and the three-argument overload then
            // returns 1, so any record sorts after null.
            return CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // A direct cast, so an argument of another type throws InvalidCastException, while
            // null is allowed through.
            return CompareTo((licenseData)obj);
        }

        /// <summary>
        /// Lexicographic order: expiration, then serial, then the last-update build date, then the
        /// flag. For example, with equal expirations, serials "A1" and "B1" give a negative result
        /// from CompareOrdinal, and the later fields are never read.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            licenseData other = (licenseData)obj;
            if (other == null)
            {
                return 1;
            }
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, expiration, other.expiration);
            if (result != 0)
            {
                return result;
            }
            // Ordinal comparison orders by character code, not culture, so results do not depend
            // on the current locale.
            result = string.CompareOrdinal(serial, other.serial);
            if (result != 0)
            {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, buildDateOfLastAllowedUpdate, other.buildDateOfLastAllowedUpdate);
            if (result != 0)
            {
                return result;
            }
            // bool.CompareTo puts false before true.
            return isTesoro.CompareTo(other.isTesoro);
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class tabbles_version_you_have_bought : IEquatable<tabbles_version_you_have_bought>, IStructuralEquatable, IComparable<tabbles_version_you_have_bought>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number from 0 to 5. It drives both the Is* properties and the ordering between
        /// different cases in CompareTo.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly tabbles_version_you_have_bought _unique_Tv_trial = new tabbles_version_you_have_bought(2);

        [DebuggerNonUserCode]
        internal tabbles_version_you_have_bought(int _tag)
        {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static tabbles_version_you_have_bought NewTv_corporate_v3(licenseData item)
        {
            return new Tv_corporate_v3(item);
        }
        /// <summary>
        /// Each Is* property only checks Tag against the case number used in CompareTo, so keep
        /// those numbers in step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTv_corporate_v3 { [DebuggerNonUserCode] get { return Tag == 0; } }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static tabbles_version_you_have_bought NewTv_business_v3(licenseData item)
        {
            return new Tv_business_v3(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTv_business_v3 { [DebuggerNonUserCode] get { return Tag == 1; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static tabbles_version_you_have_bought Tv_trial
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get { return _unique_Tv_trial; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTv_trial { [DebuggerNonUserCode] get { return Tag == 2; } }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static tabbles_version_you_have_bought NewTv_student_v3(licenseData item)
        {
            return new Tv_student_v3(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTv_student_v3 { [DebuggerNonUserCode] get { return Tag == 3; } }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static tabbles_version_you_have_bought NewTv_home_v3(licenseData item)
        {
            return new Tv_home_v3(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTv_home_v3 { [DebuggerNonUserCode] get { return Tag == 4; } }

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static tabbles_version_you_have_bought NewTv_basic_v3(licenseData item)
        {
            return new Tv_basic_v3(item);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsTv_basic_v3 { [DebuggerNonUserCode] get { return Tag == 5; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag { [DebuggerNonUserCode] get { return _tag; } }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Formats the value with the F# structured "%+0.8A" printf pattern, which the
            // DebuggerDisplay attribute on the class uses as its text.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<tabbles_version_you_have_bought, string>>(
                new PrintfFormat<FSharpFunc<tabbles_version_you_have_bought, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public int CompareTo(tabbles_version_you_have_bought obj)
        {
            if (obj == null)
            {
                return 1;
            }
            int thisTag = _tag;
            int objTag = obj._tag;
            // Different cases are ordered by tag difference. For example, business (1) against
            // home (4) gives 1 - 4 = -3, so business sorts first; only the sign carries meaning.
            if (thisTag != objTag)
            {
                return thisTag - objTag;
            }
            IComparer comparer = LanguagePrimitives.GenericComparer;
            // With equal tags, both sides are cast to the same case class and their wrapped
            // licenseData are compared with the generic comparer. Tag 2, the trial, carries no
            // payload, so the default branch returns 0.
            switch (Tag)
            {
                case 0:
                    return ((Tv_corporate_v3)this).item.CompareTo((object)((Tv_corporate_v3)obj).item, comparer);
                case 1:
                    return ((Tv_business_v3)this).item.CompareTo((object)((Tv_business_v3)obj).item, comparer);
                case 3:
                    return ((Tv_student_v3)this).item.CompareTo((object)((Tv_student_v3)obj).item, comparer);
                case 4:
                    return ((Tv_home_v3)this).item.CompareTo((object)((Tv_home_v3)obj).item, comparer);
                case 5:
                    return ((Tv_basic_v3)this).item.CompareTo((object)((Tv_basic_v3)obj).item, comparer);
                default:
                    return 0;
            }
        }

        public int CompareTo(object obj)
        {
            // The cast throws for an argument that is not an edition. Null passes through, and the
            // typed overload returns 1 for it.
            return CompareTo((tabbles_version_you_have_bought)obj);
        }
    }
}
