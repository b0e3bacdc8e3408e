/*
 * Defines three value types for disk path prefixes and gives each the structural comparison,
 * equality and hashing usual for F# records and unions. prefixInfo pairs a drive-letter string
 * with an optional network folder, and diskIdAndPrefixToAdd pairs a disk id string with an
 * optional prefix string. Both order by their string field under ordinal rules first and by the
 * option second, and both hash by mixing the option first and the string second.
 * resultGetPathPrefixOfDiskId is a three-case result holding a prefixInfo sequence, an Exception
 * or an error string, and it compares its case tag before any payload. The hashes keep one rule
 * throughout: values that compare equal mix the same fields in the same order, so they hash equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

[assembly: AssemblyVersion("3.1.24")]

public static partial class Tabbles_decl
{
    public sealed partial class prefixInfo : IEquatable<prefixInfo>, IStructuralEquatable,
        IComparable<prefixInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Both values are stored as given with no null check. A null _piLetterAndColon sorts before any string in
        /// CompareOrdinal and hashes as 0.
        /// </summary>
        public prefixInfo(string piLetterAndColon, FSharpOption<string> piNetworkFolder)
        {
            _piLetterAndColon = piLetterAndColon;
            _piNetworkFolder = piNetworkFolder;
        }

        /// <summary>
        /// Orders by _piLetterAndColon first, using ordinal and case-sensitive comparison, so "C:" sorts before
        /// "c:". Ties are broken on _piNetworkFolder under F# generic comparison, where None sorts before any
        /// Some. A null obj sorts before this.
        /// </summary>
        public int CompareTo(prefixInfo obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // CompareOrdinal returns a difference of char values, not just -1, 0 or 1, so
                    // callers must test only the sign. For example "A:" against "C:" yields a
                    // negative number, and the option field is never looked at.
                    int staticNonNull = string.CompareOrdinal(this._piLetterAndColon, obj._piLetterAndColon);
                    return staticNonNull != 0
                        ? staticNonNull
                        : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                            LanguagePrimitives.GenericComparer, this._piNetworkFolder, obj._piNetworkFolder);
                }
                else
                {
                    // A non-null instance is always greater than a null one, which matches the -1
                    // returned in the mirrored branch below.
                    return 1;
                }
            }
            else
            {
                return obj != null ? -1 : 0;
            }
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException when obj is some other type. A null obj passes
            // the cast and reaches the typed overload, which returns 1.
            return this.CompareTo((prefixInfo) obj);
        }

        /// <summary>
        /// Same order as CompareTo(prefixInfo), but comp is applied only to _piNetworkFolder. _piLetterAndColon stays ordinal
        /// whatever comparer is passed.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before any null test, so a non-prefixInfo argument throws here. A null
            // argument casts to null and is handled below.
            prefixInfo info = (prefixInfo) obj;

            if (this != null)
            {
                if ((prefixInfo) obj != null)
                {
                    // Example: ("C:", Some "x") against ("C:", None) gives 0 here, so the result
                    // falls to comp on the options, and None sorts first, making this instance
                    // greater.
                    int staticNonNull = string.CompareOrdinal(this._piLetterAndColon, info._piLetterAndColon);
                    return staticNonNull != 0
                        ? staticNonNull
                        : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this._piNetworkFolder,
                            info._piNetworkFolder);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((prefixInfo) obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// comp is applied only to _piNetworkFolder. _piLetterAndColon is hashed by its own string
        /// GetHashCode, so a comparer passed in cannot make "C:" and "c:" hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // Because num1 starts at 0, the shift term is 0 on the first step, so after it
                // num1 is just the seed plus the network-folder hash.
                int num1 = 0;
                // Each step computes seed + field hash + (num1 << 6) + (num1 >> 2). _piNetworkFolder is mixed
                // first and _piLetterAndColon second. Both fields feed the hash, just as both feed Equals, so
                // equal values always hash equal.
                num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._piNetworkFolder) +
                                      ((num1 << 6) + (num1 >> 2)));
                int num2 = -1640531527;
                string letterAndColon = this._piLetterAndColon;
                // A null _piLetterAndColon hashes as 0, which agrees with string.Equals treating two nulls as
                // equal.
                int num3 = letterAndColon != null ? letterAndColon.GetHashCode() : 0;
                // The earlier result is shifted into this step, so field order matters. With a
                // folder hash f and a letter hash s, the result is seed + s + ((seed+f)<<6) +
                // ((seed+f)>>2), and swapping f and s gives a different value in general. >> on
                // int keeps the sign, and in the default unchecked context sums that leave int
                // range wrap instead of throwing.
                num1 = num2 + (num3 + ((num1 << 6) + (num1 >> 2)));
                return num1;
            }

            // Reached only when the receiver is null, which gives the same 0 that a null letter
            // field contributes.
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Uses the F# generic equality comparer for the option, so this hash stays consistent
            // with Equals(object) when instances are used as dictionary or set keys.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// comp reaches only the option field. The letter field uses string.Equals, which is
        /// ordinal and case-sensitive, so "C:" and "c:" are unequal whatever comp does.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // as yields null both for a null obj and for an object of another type, so both
                // cases return false below.
                prefixInfo info = obj as prefixInfo;

                if (info != null)
                {
                    // Static string.Equals treats two null letters as equal, which matches the
                    // null-as-0 rule in GetHashCode.
                    if (string.Equals(this._piLetterAndColon, info._piLetterAndColon))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this._piNetworkFolder,
                            info._piNetworkFolder);
                    }

                    return false;
                }

                return false;
            }
            else
            {
                // A null receiver equals only a null argument, the mirror of the ordering rule in
                // CompareTo.
                return obj == null;
            }
        }

        public bool Equals(prefixInfo obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(this._piLetterAndColon, obj._piLetterAndColon))
                    {
                        // _piNetworkFolder is compared with F# generic equality. None equals None, and two Some
                        // values compare their strings.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this._piNetworkFolder, obj._piNetworkFolder);
                    }

                    return false;
                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// The untyped override sends every prefixInfo argument to the typed Equals. Anything else,
        /// including null, is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            prefixInfo info = obj as prefixInfo;

            if (info != null)
            {
                return this.Equals(info);
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// A closed set of cases: construction goes through the internal constructor, so only the
    /// nested case classes derive from it, and callers build values with the New* factories. Each
    /// case's UnionCase index matches the number Tag returns and the seed its hash uses.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class resultGetPathPrefixOfDiskId : IEquatable<resultGetPathPrefixOfDiskId>, IStructuralEquatable
    {
        [DebuggerNonUserCode]
        internal resultGetPathPrefixOfDiskId()
        {
        }

        /// <summary>
        /// Stores the sequence reference as given. It does not enumerate, copy or null-check it, so
        /// later changes to a mutable source show through Item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static resultGetPathPrefixOfDiskId NewRgppOk(IEnumerable<prefixInfo> item)
        {
            return new RgppOk(item);
        }

        /// <summary>
        /// Each Is* property is a plain type test on the runtime case class, so exactly one of the
        /// three is true for any instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRgppOk
        {
            [DebuggerNonUserCode]
            get { return this is RgppOk; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static resultGetPathPrefixOfDiskId NewRgppFail(Exception item)
        {
            return new RgppFail(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRgppFail
        {
            [DebuggerNonUserCode]
            get { return this is RgppFail; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static resultGetPathPrefixOfDiskId NewRgppFailParseUint64(string _errorDesc)
        {
            return new RgppFailParseUint64(_errorDesc);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRgppFailParseUint64
        {
            [DebuggerNonUserCode]
            get { return this is RgppFailParseUint64; }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(RgppOkView))]
        [SpecialName]
        public class RgppOk : resultGetPathPrefixOfDiskId
        {
            /// <summary>
            /// Kept internal so that equality, hashing and the debugger view can read the payload
            /// without the public property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IEnumerable<prefixInfo> item;

            [DebuggerNonUserCode]
            internal RgppOk(IEnumerable<prefixInfo> item)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public IEnumerable<prefixInfo> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(RgppFailView))]
        [SpecialName]
        public class RgppFail : resultGetPathPrefixOfDiskId
        {
            /// <summary>
            /// Holds the exception object as given. Equality on this case compares these objects
            /// through the F# generic helpers, not through their messages.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Exception item;

            [DebuggerNonUserCode]
            internal RgppFail(Exception item)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public Exception Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(RgppFailParseUint64View))]
        [SpecialName]
        public class RgppFailParseUint64 : resultGetPathPrefixOfDiskId
        {
            /// <summary>
            /// May be null, because the factory does no check. Hashing maps null to 0 and Equals
            /// treats two nulls as equal.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _errorDesc;

            [DebuggerNonUserCode]
            internal RgppFailParseUint64(string _errorDesc)
            {
                this._errorDesc = _errorDesc;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public string errorDesc
            {
                [DebuggerNonUserCode]
                get { return _errorDesc; }
            }
        }

        /// <summary>
        /// Tests the most specific case first: a RgppFailParseUint64 gives 2, a RgppFail gives 1,
        /// and anything else falls through to 0, which is RgppOk. Adding a case would need a new
        /// test here, or it would report 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                resultGetPathPrefixOfDiskId obj = this;

                if ((object) obj is RgppFailParseUint64)
                {
                    return 2;
                }
                else
                {
                    return (object) obj is RgppFail ? 1 : 0;
                }
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Renders the value with F# structured %A formatting. The DebuggerDisplay attributes
            // on the base and case classes call it for the one-line debugger summary.
            return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<resultGetPathPrefixOfDiskId, string>, Unit, string, string>) new
                PrintfFormat<FSharpFunc<resultGetPathPrefixOfDiskId, string>, Unit, string, string, string>("%+0.8A")).Invoke(
                this);
        }

        /// <summary>
        /// Each case seeds num1 with its tag before one mixing step, so the shift term adds 0 for
        /// RgppOk, 1&lt;&lt;6 = 64 for RgppFail and 2&lt;&lt;6 = 128 for RgppFailParseUint64.
        /// Payloads with equal hashes in different cases therefore still hash apart.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num1 = 0;

                switch (this)
                {
                    case RgppOk _:
                        RgppOk rgppOk = (RgppOk) this;
                        num1 = 0;
                        // comp is passed through to hash the sequence, so the same comparer used
                        // by Equals(obj, comp) decides how elements contribute.
                        int num3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, rgppOk.item);
                        int num4 = -1640531527 + (num3 + ((num1 << 6) + (num1 >> 2)));
                        return num4;
                    case RgppFail _:
                        RgppFail rgppFail = (RgppFail) this;
                        num1 = 1;
                        int num6 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, rgppFail.item);
                        int num7 = -1640531527 + (num6 + ((num1 << 6) + (num1 >> 2)));
                        return num7;
                    case RgppFailParseUint64 _:
                        RgppFailParseUint64 failParseUint64 = (RgppFailParseUint64) this;
                        num1 = 2;
                        int num8 = -1640531527;
                        int num9;

                        // A null description contributes 0, which agrees with string.Equals
                        // treating two null descriptions as equal.
                        if (failParseUint64._errorDesc != null)
                        {
                            num9 = failParseUint64._errorDesc.GetHashCode();
                        }
                        else
                        {
                            num9 = 0;
                        }

                        int num10 = num8 + (num9 + ((num1 << 6) + (num1 >> 2)));
                        return num10;
                }
            }

            // Reached only for a null receiver, and the switch covers only the three known case
            // classes.
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The case tags are compared before any payload, so values of different cases are unequal
        /// without touching their contents.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                resultGetPathPrefixOfDiskId pathPrefixOfDiskId =
                    obj as resultGetPathPrefixOfDiskId;

                if (pathPrefixOfDiskId != null)
                {
                    int tag1 = this.Tag;
                    resultGetPathPrefixOfDiskId pathPrefixOfDiskId2 = pathPrefixOfDiskId;

                    // Computes the argument's tag with the same test order as Tag, so the two tags
                    // match only for the same case class.
                    int tag2 = pathPrefixOfDiskId2 is RgppFailParseUint64
                        ? 2
                        : (pathPrefixOfDiskId2 is RgppFail ? 1 : 0);

                    if (tag1 == tag2)
                    {
                        switch (this)
                        {
                            case RgppOk _:
                                RgppOk rgppOk1 = (RgppOk) this;
                                RgppOk rgppOk2 = (RgppOk) pathPrefixOfDiskId;
                                // comp is used for the sequence here, unlike the typed Equals
                                // below, which always uses the F# ER equality.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                                    rgppOk1.item, rgppOk2.item);
                            case RgppFail _:
                                RgppFail rgppFail1 = (RgppFail) this;
                                RgppFail rgppFail2 = (RgppFail) pathPrefixOfDiskId;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                                    rgppFail1.item, rgppFail2.item);
                            case RgppFailParseUint64 _:
                                RgppFailParseUint64 failParseUint641 = (RgppFailParseUint64) this;

                                RgppFailParseUint64 failParseUint642 =
                                    (RgppFailParseUint64) pathPrefixOfDiskId;

                                string errorDesc1 = failParseUint641._errorDesc;
                                // Descriptions compare ordinally and case-sensitively, matching
                                // the string GetHashCode used in the hash.
                                return string.Equals(errorDesc1, failParseUint642._errorDesc);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// This is the typed path that Equals(object) relies on. It uses F# ER generic equality for
        /// the sequence and exception payloads instead of a passed-in comparer.
        /// </summary>
        public bool Equals(resultGetPathPrefixOfDiskId obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag1 = this.Tag;
                    resultGetPathPrefixOfDiskId pathPrefixOfDiskId = obj;

                    int tag2 = pathPrefixOfDiskId is RgppFailParseUint64
                        ? 2
                        : (pathPrefixOfDiskId is RgppFail ? 1 : 0);

                    if (tag1 == tag2)
                    {
                        switch (this)
                        {
                            case RgppOk _:
                                RgppOk rgppOk1 = (RgppOk) this;
                                RgppOk rgppOk2 = (RgppOk) obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(rgppOk1.item,
                                    rgppOk2.item);
                            case RgppFail _:
                                RgppFail rgppFail1 = (RgppFail) this;
                                RgppFail rgppFail2 = (RgppFail) obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(rgppFail1.item,
                                    rgppFail2.item);
                            case RgppFailParseUint64 _:
                                RgppFailParseUint64 failParseUint641 = (RgppFailParseUint64) this;
                                RgppFailParseUint64 failParseUint642 = (RgppFailParseUint64) obj;
                                string errorDesc1 = failParseUint641._errorDesc;
                                return string.Equals(errorDesc1, failParseUint642._errorDesc);
                        }
                    }
                }

                // Reached when obj is null, or after a tag mismatch, because a non-null instance
                // never equals null.
                return false;
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// Any argument that is not a resultGetPathPrefixOfDiskId, null included, is unequal.
        /// Others go to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            resultGetPathPrefixOfDiskId pathPrefixOfDiskId =
                obj as resultGetPathPrefixOfDiskId;

            if (pathPrefixOfDiskId != null)
            {
                return this.Equals(pathPrefixOfDiskId);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This view and the two below are the debugger proxies named by each case's
        /// DebuggerTypeProxy attribute. Each one exposes only that case's payload under its field
        /// name.
        /// </summary>
        [SpecialName]
        internal class RgppOkView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal RgppOk _obj;

            [DebuggerNonUserCode]
            public RgppOkView(RgppOk obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public IEnumerable<prefixInfo> Item
            {
                [DebuggerNonUserCode] get { return _obj.item; }
            }
        }

        [SpecialName]
        internal class RgppFailView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal RgppFail _obj;

            [DebuggerNonUserCode]
            public RgppFailView(RgppFail obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public Exception Item
            {
                [DebuggerNonUserCode] get { return _obj.item; }
            }
        }

        [SpecialName]
        internal class RgppFailParseUint64View
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal RgppFailParseUint64 _obj;

            [DebuggerNonUserCode]
            public RgppFailParseUint64View(RgppFailParseUint64 obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public string errorDesc
            {
                [DebuggerNonUserCode] get { return _obj._errorDesc; }
            }
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class diskIdAndPrefixToAdd : IEquatable<diskIdAndPrefixToAdd>, IStructuralEquatable,
        IComparable<diskIdAndPrefixToAdd>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Not readonly and internal, so assembly code can reassign it. An instance already placed
        /// in a sorted or hashed collection must keep its fields unchanged, or its position and
        /// bucket go stale.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _dipDiskId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> _dipPrefixToAdd;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string dipDiskId
        {
            get { return _dipDiskId; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<string> dipPrefixToAdd
        {
            get { return _dipPrefixToAdd; }
        }

        /// <summary>
        /// Both arguments are stored without null checks. A null disk id sorts first under
        /// CompareOrdinal and hashes as 0.
        /// </summary>
        public diskIdAndPrefixToAdd(string dipDiskId, FSharpOption<string> dipPrefixToAdd)
        {
            _dipDiskId = dipDiskId;
            _dipPrefixToAdd = dipPrefixToAdd;
        }

        public int CompareTo(diskIdAndPrefixToAdd obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Example: ("A1", Some "x") against ("B0", None) gives a negative result here,
                    // because "A1" sorts first ordinally, so the prefix option is never consulted.
                    int staticNonNull = string.CompareOrdinal(this._dipDiskId, obj._dipDiskId);
                    return staticNonNull != 0
                        ? staticNonNull
                        : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                            LanguagePrimitives.GenericComparer, this._dipPrefixToAdd, obj._dipPrefixToAdd);
                }
                else
                {
                    // A non-null instance sorts after null, the mirror of the -1 below.
                    return 1;
                }
            }
            else
            {
                return obj != null ? -1 : 0;
            }
        }

        public int CompareTo(object obj)
        {
            // Throws InvalidCastException when obj has another type. A null obj reaches the typed
            // overload and yields 1.
            return this.CompareTo((diskIdAndPrefixToAdd) obj);
        }

        /// <summary>
        /// comp is applied only to dipPrefixToAdd. The disk id is always compared ordinally.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast happens before the null tests, so a foreign type throws before any
            // comparison is made.
            diskIdAndPrefixToAdd prefixToAdd = (diskIdAndPrefixToAdd) obj;
            
            if (this != null)
            {
                if ((diskIdAndPrefixToAdd) obj != null)
                {
                    int staticNonNull = string.CompareOrdinal(this._dipDiskId, prefixToAdd._dipDiskId);
                    return staticNonNull != 0
                        ? staticNonNull
                        : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this._dipPrefixToAdd,
                            prefixToAdd._dipPrefixToAdd);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((diskIdAndPrefixToAdd) obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// comp hashes only the prefix option, while the disk id uses string GetHashCode, so the
        /// hash follows the same split as CompareTo(object, IComparer).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num1 = 0;
                // Same mixing as prefixInfo: the prefix first, then the disk id. A null disk id
                // contributes 0.
                num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._dipPrefixToAdd) +
                                      ((num1 << 6) + (num1 >> 2)));
                int num4 = -1640531527;
                string diskId = this._dipDiskId;
                int num5 = diskId != null ? diskId.GetHashCode() : 0;
                // With a prefix hash p and a disk id hash d, this yields seed + d + ((seed+p)<<6)
                // + ((seed+p)>>2). Swapping the two fields' values therefore changes the hash.
                num1 = num4 + (num5 + ((num1 << 6) + (num1 >> 2)));
                return num1;
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            // The default form uses the F# generic equality comparer for the prefix option, the
            // same default the prefixInfo hash uses.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
    }
    
}
