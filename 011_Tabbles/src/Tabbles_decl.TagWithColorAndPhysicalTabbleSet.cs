/*
 * Gives two value types structural equality, hashing and ordering: tagWithColor, which pairs a tag
 * with three color bytes, and physicalTabbleSet, a four-case union whose cases hold a phTag, a
 * logicalFolderShortcut or a plain int. Each comparison or equality call checks nulls first. For
 * the union it then compares the stored case numbers, and only when they match does it cast both
 * sides to the same case class and compare payloads. The parameterless GetHashCode and
 * Equals(object) forward to the comparer-taking or typed overloads, so the default entry points
 * follow the same field-by-field rules. Union values are built only through the New* factories,
 * which fix the case number once, while debugger proxies and a formatted display expose the
 * payloads.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

public static partial class Tabbles_decl
{
    public sealed partial class tagWithColor : IEquatable<tagWithColor>, IStructuralEquatable, IComparable<tagWithColor>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// This gives an ordering with comparer for tagWithColor. Fields are compared in the order
        /// tag, colorR, colorG, colorB, and the first difference decides the result. A null argument sorts after
        /// this instance, and two nulls compare equal. A non-tagWithColor argument throws
        /// InvalidCastException from the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before any null test. Casting null to a reference type yields null
            // without throwing, so a null argument reaches the branch that returns 1 rather than
            // failing here.
            var tmp = (tagWithColor)obj;

            if (this != null)
            {
                // This test re-casts the same reference already held in tmp, so it is a null check
                // on tmp.
                if ((tagWithColor)obj != null)
                {
                    // The tag decides first, and its comparison result is returned unchanged, so
                    // the sign matters and the magnitude may be anything. When the tags differ,
                    // the color bytes are never read.
                    int num = tag.CompareTo(tmp.tag, comp);
                    if (num < 0) return num;
                    if (num > 0) return num;
                    // The byte fields are compared explicitly to -1/0/1 rather than subtracted, so
                    // the result is always one of those three values.
                    byte b = colorR;
                    // Bytes compare as unsigned values from 0 to 255. For example, colorR 10
                    // against 20 takes the less-than branch, sets num2 to -1, and returns before
                    // colorG is looked at.
                    byte b2 = tmp.colorR;
                    int num2;
                    if (b < b2)
                    {
                        num2 = -1;
                    }
                    else
                    {
                        // Equal red bytes give 0 here, which lets control fall through to the
                        // green comparison.
                        num2 = ((b > b2) ? 1 : 0);
                    }
                    num = num2;
                    if (num < 0) return num;
                    if (num > 0) return num;
                    // The same two locals are reused for the green bytes, so their red values are
                    // no longer needed after this point.
                    b = colorG;
                    b2 = tmp.colorG;
                    int num3;
                    if (b < b2)
                    {
                        num3 = -1;
                    }
                    else
                    {
                        num3 = ((b > b2) ? 1 : 0);
                    }
                    int num4 = num3;
                    if (num4 < 0) return num4;
                    if (num4 > 0) return num4;
                    b = colorB;
                    b2 = tmp.colorB;
                    // Blue is the last tie-breaker and its result is returned directly. Only a tie
                    // on all four fields gives 0.
                    return (b >= b2) ? ((b > b2) ? 1 : 0) : (-1);
                }
                else
                {
                    // A non-null instance compared with a null argument is always greater.
                    return 1;
                }
            }
            else
            {
                if ((tagWithColor)obj != null)
                {
                    // This mirrors the branch returning 1: null against non-null gives -1, and
                    // null against null gives 0.
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Hashes exactly the four fields that Equals(object, IEqualityComparer) compares, so any
        /// two values that method calls equal produce the same hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // Each step folds one field into the running hash as -1640531527 + (field + (num
                // << 6) + (num >> 2)), with int arithmetic wrapping silently on overflow. Fields
                // are folded in reverse declaration order, colorB first and tag last; changing that
                // order changes every hash value. Starting from num = 0 with colorB = 5 gives
                // -1640531527 + 5 = -1640531522.
                num = -1640531527 + (((int)colorB + ((num << 6) + (num >> 2)))|0);
                // The trailing bitwise OR with 0 leaves the sum unchanged. Green is folded onto
                // the value that already carries blue.
                num = -1640531527 + (((int)colorG + ((num << 6) + (num >> 2)))|0);
                // Red is folded in third, after blue and green and before the tag.
                num = -1640531527 + (((int)colorR + ((num << 6) + (num >> 2)))|0);
                // The tag hash is taken with the same comparer, so the hash stays consistent with
                // Equals(object, IEqualityComparer), which also compares tag through comp.
                num = -1640531527 + (((int)tag.GetHashCode(comp) + ((num << 6) + (num >> 2)))|0);
                // The returned value depends on all four fields, and the tag is folded in last.
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Sealed so the default hash always goes through the structural routine with the
            // generic comparer. This keeps plain dictionaries consistent with Equals.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality with comparer compares tag through comp and the byte fields directly, matching
        /// the fields used in GetHashCode(comp). An argument of any other type yields false instead
        /// of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // The as-cast yields null both for a null argument and for an object of any other
                // type, and both cases return false at the end.
                tagWithColor tagWithColor = (obj as tagWithColor);
                if (tagWithColor != null)
                {
                    // The checks short-circuit in the order tag, red, green, blue, and the first
                    // mismatch returns false without reading the remaining fields.
                    if (tag.Equals(tagWithColor.tag, comp))
                    {
                        if (colorR == tagWithColor.colorR)
                        {
                            if (colorG == tagWithColor.colorG)
                            {
                                return colorB == tagWithColor.colorB;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // Reached only through the null-instance branch. Two nulls count as equal.
            return obj == null;
        }

        /// <summary>
        /// This typed equality compares tag with its own Equals and not through a comparer. It must
        /// keep the same fields as GetHashCode for dictionary lookups to work.
        /// </summary>
        public bool Equals(tagWithColor obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The tag is compared with its own Equals here, while the comparer overload
                    // passes comp down. The byte comparisons are identical in both.
                    if (tag.Equals(obj.tag))
                    {
                        if (colorR == obj.colorR)
                        {
                            if (colorG == obj.colorG)
                            {
                                return colorB == obj.colorB;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Any argument that is not a tagWithColor, including null, is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            tagWithColor tagWithColor = (obj as tagWithColor);
            if (tagWithColor != null)
            {
                // Forwards to the typed overload, not to the comparer overload, so nested tags use
                // their own Equals.
                return Equals(tagWithColor);
            }
            return false;
        }
    }
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DataContract]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class physicalTabbleSet : IEquatable<physicalTabbleSet>, IStructuralEquatable, IComparable<physicalTabbleSet>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case 0 of the union, holding a phTag. Its payload is readonly and set once by the
        /// internal constructor.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PtsTagProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PtsTag : physicalTabbleSet
        {
            /// <summary>
            /// Read directly by CompareTo, Equals, GetHashCode and the debugger proxy, none of
            /// which go through the Item property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly phTag item;

            /// <summary>
            /// Passing 0 to the base constructor fixes this instance's case number. The internal
            /// access means only the factory NewPtsTag builds one from outside the assembly.
            /// </summary>
            [DebuggerNonUserCode]
            internal PtsTag(phTag item)
                : base(0)
            {
                this.item = item;
            }


            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public phTag Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }
        /// <summary>
        /// Case 1 of the union, holding a logicalFolderShortcut, and it passes 1 to the base
        /// constructor.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PtsFolderProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PtsFolder : physicalTabbleSet
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly logicalFolderShortcut item;

            [DebuggerNonUserCode]
            internal PtsFolder(logicalFolderShortcut item)
                : base(1)
            {
                this.item = item;
            }


            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public logicalFolderShortcut Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }
        /// <summary>
        /// Case 2 of the union, carrying a single int and passing 2 to the base constructor.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PtsIsUrlProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PtsIsUrl : physicalTabbleSet
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal PtsIsUrl(int item)
                : base(2)
            {
                this.item = item;
            }


            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }
        /// <summary>
        /// Case 3 of the union, also carrying a single int. Its layout matches PtsIsUrl, so only
        /// the case number keeps a PtsIsUrl 5 and a PtsIsTagged 5 unequal and ordered apart.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PtsIsTaggedProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PtsIsTagged : physicalTabbleSet
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal PtsIsTagged(int item)
                : base(3)
            {
                this.item = item;
            }


            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }
        /// <summary>
        /// The case number is fixed at construction by each case's base(n) call and never changes
        /// afterward.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Stores the case number that every comparison, hash and Is* property reads. Only the
        /// nested case constructors call this.
        /// </summary>
        [DebuggerNonUserCode]
        internal physicalTabbleSet(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Case instances are created only through these factories, because the case constructors
        /// are internal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static physicalTabbleSet NewPtsTag(phTag item)
        {
            // Each call builds a new instance. Two calls with equal payloads give distinct
            // references that Equals still treats as equal.
            return new PtsTag(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPtsTag
        {
            [DebuggerNonUserCode]
            get
            {
                // The case test reads the stored number rather than checking the runtime type, so
                // it depends on each constructor passing the right value.
                return Tag == 0;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static physicalTabbleSet NewPtsFolder(logicalFolderShortcut item)
        {
            return new PtsFolder(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPtsFolder
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static physicalTabbleSet NewPtsIsUrl(int item)
        {
            return new PtsIsUrl(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPtsIsUrl
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static physicalTabbleSet NewPtsIsTagged(int item)
        {
            return new PtsIsTagged(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPtsIsTagged
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // Every switch in this class goes through this property, so it must agree with the
                // case classes' base(n) values.
                return _tag;
            }
        }

        /// <summary>
        /// Called by the debugger through the DebuggerDisplay attribute string on the class and
        /// each case.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // The debugger display renders the value in the F# %A structured format.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<physicalTabbleSet, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Ordering first sorts by case number and then by payload within a case. A null argument
        /// sorts after this instance, and two nulls compare equal. This overload always uses
        /// GenericComparer for the payload.
        /// </summary>
        public int CompareTo(physicalTabbleSet obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        switch (Tag)
                        {
                            // The default branch handles case 0, PtsTag. Any _tag value outside
                            // 0..3 would also land here and fail on the cast, so _tag must only be
                            // set through the case constructors.
                            default:
                                {
                                    // Casting obj is valid here because the case numbers matched
                                    // above.
                                    PtsTag ptsTag = (PtsTag)this;
                                    PtsTag ptsTag2 = (PtsTag)obj;
                                    // The payload comparer here is always GenericComparer,
                                    // whatever a caller might prefer. The overload taking an
                                    // IComparer passes its comparer through instead.
                                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                    phTag phTag = ptsTag.item;
                                    phTag phTag2 = ptsTag2.item;
                                    // The phTag ordering decides the whole result within this
                                    // case.
                                    return phTag.CompareTo(phTag2, genericComparer);
                                }
                            case 1:
                                {
                                    PtsFolder ptsFolder = (PtsFolder)this;
                                    PtsFolder ptsFolder2 = (PtsFolder)obj;
                                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                    logicalFolderShortcut logicalFolderShortcut = ptsFolder.item;
                                    logicalFolderShortcut logicalFolderShortcut2 = ptsFolder2.item;
                                    // Folder payloads are ordered by logicalFolderShortcut's own
                                    // structural comparison.
                                    return logicalFolderShortcut.CompareTo(logicalFolderShortcut2, genericComparer);
                                }
                            case 2:
                                {
                                    PtsIsUrl ptsIsUrl = (PtsIsUrl)this;
                                    PtsIsUrl ptsIsUrl2 = (PtsIsUrl)obj;
                                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                    int num3 = ptsIsUrl.item;
                                    int num4 = ptsIsUrl2.item;
                                    // Int payloads are reduced to -1/0/1 rather than subtracted,
                                    // which avoids overflow for values of opposite sign.
                                    return (num3 >= num4) ? ((num3 > num4) ? 1 : 0) : (-1);
                                }
                            case 3:
                                {
                                    PtsIsTagged ptsIsTagged = (PtsIsTagged)this;
                                    PtsIsTagged ptsIsTagged2 = (PtsIsTagged)obj;
                                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                    int num3 = ptsIsTagged.item;
                                    int num4 = ptsIsTagged2.item;
                                    // For example, 3 against 7 fails the greater-or-equal test and
                                    // returns -1, while 7 against 7 returns 0.
                                    return (num3 >= num4) ? ((num3 > num4) ? 1 : 0) : (-1);
                                }
                        }
                    }
                    else
                    {
                        // When the cases differ, the result is the difference of the case numbers,
                        // so ordering goes PtsTag, PtsFolder, PtsIsUrl, PtsIsTagged. For example,
                        // a PtsFolder (1) compared with a PtsIsTagged (3) gives -2. Callers may
                        // only rely on the sign, not on -1 or 1.
                        return num - num2;
                    }
                }
                else
                {
                    // A non-null value sorts after null.
                    return 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// A non-null argument of another type throws InvalidCastException, while a null argument
        /// returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            // A null argument casts to null without throwing and reaches the branch returning 1.
            return CompareTo((physicalTabbleSet)obj);
        }

        /// <summary>
        /// This has the same ordering as CompareTo(physicalTabbleSet), but payloads are compared
        /// with the supplied comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // This cast throws for a non-null argument of another type before any comparison
            // starts.
            var tmp = (physicalTabbleSet)obj;

            if (this != null)
            {
                if ((physicalTabbleSet)obj != null)
                {
                    int num = _tag;
                    int num2 = tmp._tag;
                    if (num == num2)
                    {
                        switch (Tag)
                        {
                        default:
                            {
                                    PtsTag ptsTag = (PtsTag)this;
                                    PtsTag ptsTag2 = (PtsTag)tmp;
                                    phTag phTag = ptsTag.item;
                                    phTag phTag2 = ptsTag2.item;
                                    // Unlike the typed overload, the caller's comparer reaches the
                                    // phTag comparison here.
                                    return phTag.CompareTo(phTag2, comp);
                                }
                        case 1:
                            {
                                    PtsFolder ptsFolder = (PtsFolder)this;
                                    PtsFolder ptsFolder2 = (PtsFolder)tmp;
                                    logicalFolderShortcut logicalFolderShortcut = ptsFolder.item;
                                    logicalFolderShortcut logicalFolderShortcut2 = ptsFolder2.item;
                                    // The folder payload also receives the caller's comparer.
                                    return logicalFolderShortcut.CompareTo(logicalFolderShortcut2, comp);
                                }
                        case 2:
                            {
                                    PtsIsUrl ptsIsUrl = (PtsIsUrl)this;
                                    PtsIsUrl ptsIsUrl2 = (PtsIsUrl)tmp;
                                    int num3 = ptsIsUrl.item;
                                    int num4 = ptsIsUrl2.item;
                                    return (num3 >= num4) ? ((num3 > num4) ? 1 : 0) : (-1);
                                }
                        case 3:
                            {
                                    PtsIsTagged ptsIsTagged = (PtsIsTagged)this;
                                    PtsIsTagged ptsIsTagged2 = (PtsIsTagged)tmp;
                                    int num3 = ptsIsTagged.item;
                                    int num4 = ptsIsTagged2.item;
                                    return (num3 >= num4) ? ((num3 > num4) ? 1 : 0) : (-1);
                                }
                        }
                    }
                    else
                    {
                        // For example, PtsIsUrl (2) against PtsTag (0) returns 2, so sorting
                        // places the PtsTag first.
                        return num - num2;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((physicalTabbleSet)obj != null)
                {
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Hashes the case number together with the payload. Object payloads are hashed through
        /// comp, and int payloads are added as they are.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                switch (Tag)
                {
                default:
                    {
                            // Hashing seeds the running value with the case number before folding
                            // in the payload, so two cases holding equal payloads still tend to
                            // hash differently. Each case seeds with its own number: 0, 1, 2 or 3.
                            PtsTag ptsTag = (PtsTag)this;
                            num = 0;
                            // With seed 0 both shifts give 0, so the hash is the constant plus the
                            // phTag hash, wrapping on overflow.
                            num = -1640531527 + (((int)ptsTag.item.GetHashCode(comp) + ((num << 6) + (num >> 2)))|0);
                            return num;
                        }
                case 1:
                    {
                            PtsFolder ptsFolder = (PtsFolder)this;
                            num = 1;
                            num = -1640531527 + (((int)ptsFolder.item.GetHashCode(comp) + ((num << 6) + (num >> 2)))|0);
                            return num;
                        }
                case 2:
                    {
                            PtsIsUrl ptsIsUrl = (PtsIsUrl)this;
                            num = 2;
                            // Worked example with seed 2: (2 << 6) + (2 >> 2) = 128 + 0 = 128. An
                            // item of 7 gives -1640531527 + 135 = -1640531392.
                            num = -1640531527 + (((int)ptsIsUrl.item + ((num << 6) + (num >> 2)))|0);
                            return num;
                        }
                case 3:
                    {
                            PtsIsTagged ptsIsTagged = (PtsIsTagged)this;
                            num = 3;
                            // With seed 3 the shifts give 192 + 0, so an item equal to a PtsIsUrl
                            // item still yields a hash that differs by 64.
                            num = -1640531527 + (((int)ptsIsTagged.item + ((num << 6) + (num >> 2)))|0);
                            return num;
                        }
                }
            }
            // Returned only by the null-instance branch, since every case returns from inside the
            // switch.
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Sealed so the default hash uses the structural routine with the generic comparer,
            // keeping it in step with Equals.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Values of different cases are never equal. Within a case, payloads are compared through
        /// comp, and int payloads are compared directly.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // Objects of other types become null here and fall through to false.
                physicalTabbleSet physicalTabbleSet = (obj as physicalTabbleSet);
                if (physicalTabbleSet != null)
                {
                    int num = _tag;
                    int num2 = physicalTabbleSet._tag;
                    // Differing case numbers return false before any cast, so the casts below
                    // never see mismatched cases.
                    if (num == num2)
                    {
                        switch (Tag)
                        {
                            default:
                                {
                                    PtsTag ptsTag = (PtsTag)this;
                                    PtsTag ptsTag2 = (PtsTag)physicalTabbleSet;
                                    phTag phTag = ptsTag.item;
                                    phTag phTag2 = ptsTag2.item;
                                    // The caller's comparer is passed into the phTag equality, so
                                    // custom comparers reach nested values.
                                    return phTag.Equals(phTag2, comp);
                                }
                            case 1:
                                {
                                    PtsFolder ptsFolder = (PtsFolder)this;
                                    PtsFolder ptsFolder2 = (PtsFolder)physicalTabbleSet;
                                    logicalFolderShortcut logicalFolderShortcut = ptsFolder.item;
                                    logicalFolderShortcut logicalFolderShortcut2 = ptsFolder2.item;
                                    return logicalFolderShortcut.Equals(logicalFolderShortcut2, comp);
                                }
                            case 2:
                                {
                                    PtsIsUrl ptsIsUrl = (PtsIsUrl)this;
                                    PtsIsUrl ptsIsUrl2 = (PtsIsUrl)physicalTabbleSet;
                                    // Int payloads are compared with == and need no comparer.
                                    return ptsIsUrl.item == ptsIsUrl2.item;
                                }
                            case 3:
                                {
                                    PtsIsTagged ptsIsTagged = (PtsIsTagged)this;
                                    PtsIsTagged ptsIsTagged2 = (PtsIsTagged)physicalTabbleSet;
                                    return ptsIsTagged.item == ptsIsTagged2.item;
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
            // Reached only through the null-instance branch. A null instance equals only a null
            // argument.
            return obj == null;
        }

        /// <summary>
        /// The typed equality uses each payload's own Equals. It must stay consistent with
        /// GetHashCode so that equal values hash alike.
        /// </summary>
        public bool Equals(physicalTabbleSet obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        switch (Tag)
                        {
                            default:
                                {
                                    PtsTag ptsTag = (PtsTag)this;
                                    PtsTag ptsTag2 = (PtsTag)obj;
                                    // Typed equality relies on phTag's own Equals rather than a
                                    // supplied comparer.
                                    return ptsTag.item.Equals(ptsTag2.item);
                                }
                            case 1:
                                {
                                    PtsFolder ptsFolder = (PtsFolder)this;
                                    PtsFolder ptsFolder2 = (PtsFolder)obj;
                                    // The folder payload's own Equals decides equality for case 1.
                                    return ptsFolder.item.Equals(ptsFolder2.item);
                                }
                            case 2:
                                {
                                    PtsIsUrl ptsIsUrl = (PtsIsUrl)this;
                                    PtsIsUrl ptsIsUrl2 = (PtsIsUrl)obj;
                                    return ptsIsUrl.item == ptsIsUrl2.item;
                                }
                            case 3:
                                {
                                    PtsIsTagged ptsIsTagged = (PtsIsTagged)this;
                                    PtsIsTagged ptsIsTagged2 = (PtsIsTagged)obj;
                                    return ptsIsTagged.item == ptsIsTagged2.item;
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
            // Same null rule as the comparer overload: two nulls are equal.
            return obj == null;
        }

        /// <summary>
        /// Any argument that is not a physicalTabbleSet, including null, is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            physicalTabbleSet physicalTabbleSet = (obj as physicalTabbleSet);
            if (physicalTabbleSet != null)
            {
                // Forwards to the typed overload, so equality through object follows the payloads'
                // own Equals.
                return Equals(physicalTabbleSet);
            }
            return false;
        }

        /// <summary>
        /// These proxies are debugger views that show only the payload of each case.
        /// </summary>
        [SpecialName]
        internal class PtsTagProxy
        {
            /// <summary>
            /// Holds the inspected case instance. The debugger shows the proxy's public members in
            /// place of the case's hidden fields.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PtsTag _obj;

            [DebuggerNonUserCode]
            public PtsTagProxy(PtsTag obj)
            {
                // The debugger passes the displayed PtsTag into this constructor when it opens the
                // view.
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public phTag Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the backing field directly, matching what the case's Item property
                    // returns.
                    return _obj.item;
                }
            }
        }
        [SpecialName]
        internal class PtsFolderProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PtsFolder _obj;

            [DebuggerNonUserCode]
            public PtsFolderProxy(PtsFolder obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public logicalFolderShortcut Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Shows the folder shortcut payload of the inspected PtsFolder.
                    return _obj.item;
                }
            }
        }
        [SpecialName]
        internal class PtsIsUrlProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PtsIsUrl _obj;

            [DebuggerNonUserCode]
            public PtsIsUrlProxy(PtsIsUrl obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Shows the int payload of the inspected PtsIsUrl.
                    return _obj.item;
                }
            }
        }
        [SpecialName]
        internal partial class PtsIsTaggedProxy
        {
            /// <summary>
            /// Holds the PtsIsTagged being inspected, set once by the constructor below.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PtsIsTagged _obj;

            [DebuggerNonUserCode]
            public PtsIsTaggedProxy(PtsIsTagged obj)
            {
                _obj = obj;
            }
        }
    }
}
