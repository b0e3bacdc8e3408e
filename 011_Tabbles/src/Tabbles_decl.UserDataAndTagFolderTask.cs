using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;

public static partial class Tabbles_decl
{
    /// <summary>
    /// Immutable profile record: every field is set once in the constructor and never reassigned.
    /// Equality, ordering and hashing all cover the same sixteen fields, udPassword included, so a
    /// profile that differs only in its password is neither equal nor ordered equal.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class userData : IEquatable<userData>, IStructuralEquatable, IComparable<userData>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int hu;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTabble hv;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTabble hw;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTabble hx;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal color hy;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTag hz;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTag ia;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTag ib;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int ic;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int ie;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ig;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ih;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<dataThatOnlyExistWithActivationKeySpecified> ii;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal tabbles_version_you_have_bought ij;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool ik;

        /// <summary>
        /// The tuple assignment is positional. udWorkspaceTag, udComputerTag and udFavoritesTag
        /// arrive in a different order from the matching tabble parameters, so adding or reordering
        /// a parameter means checking this line, CompareTo, Equals and GetHashCode together.
        /// </summary>
        public userData(int udUid, phTabble udWorkspaceTabble, phTabble udFavoritesTabble, phTabble udComputerTabble, color udColorGeneric, phTag udWorkspaceTag, phTag udComputerTag, phTag udFavoritesTag, int udIdColorGeneric, string udEmail, int udIdColorComputer, string udUserName, string udPassword, FSharpOption<dataThatOnlyExistWithActivationKeySpecified> udDto, tabbles_version_you_have_bought udLicense, bool udSpecialOverlayIsEnabled) : base() => (hu, hv, hw, hx, hy, hz, ia, ib, ic, id, ie, ig, ih, ii, ij, ik) = (udUid, udWorkspaceTabble, udFavoritesTabble, udComputerTabble, udColorGeneric, udWorkspaceTag, udComputerTag, udFavoritesTag, udIdColorGeneric, udEmail, udIdColorComputer, udUserName, udPassword, udDto, udLicense, udSpecialOverlayIsEnabled);

        [CompilationMapping(SourceConstructFlags.Field)]
        public int udUid { get => this.hu; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public phTabble udWorkspaceTabble { get => this.hv; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public phTabble udFavoritesTabble { get => this.hw; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public phTabble udComputerTabble { get => this.hx; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public color udColorGeneric { get => this.hy; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public phTag udWorkspaceTag { get => this.hz; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public phTag udComputerTag { get => this.ia; }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public phTag udFavoritesTag { get => this.ib; }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public int udIdColorGeneric { get => this.ic; }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public string udEmail { get => this.id; }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public int udIdColorComputer { get => this.ie; }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public string udUserName { get => this.ig; }

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public string udPassword { get => this.ih; }

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public FSharpOption<dataThatOnlyExistWithActivationKeySpecified> udDto { get => this.ii; }

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public tabbles_version_you_have_bought udLicense { get => this.ij; }

        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public bool udSpecialOverlayIsEnabled { get => this.ik; }

        /// <summary>
        /// Lexicographic ordering in declaration order: udUid decides first, and a later field is
        /// consulted only when every earlier one ties. Two profiles with uids 3 and 7 order as -1
        /// whatever their other fields hold.
        /// </summary>
        public int CompareTo(userData obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int num;
                    var tupleStorage = LanguagePrimitives.GenericComparer;
                    var num2 = hu;
                    var num3 = obj.hu;
                    // Yields -1, 0 or 1 instead of num2 - num3, because subtraction overflows for
                    // operands far apart. For example, int.MinValue - 1 wraps to a positive value
                    // and would invert the order.
                    var num4 = (num2 >= num3) ? ((num2 > num3) ? 1 : 0) : (-1);
                    num = num4;
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    // Nested records get the generic comparer, so this overload gives the same
                    // result as CompareTo(object, IComparer) called with that comparer.
                    tupleStorage = LanguagePrimitives.GenericComparer;
                    var tabble = hv;
                    var otherTabble = obj.hv;
                    num3 = tabble.CompareTo(otherTabble, tupleStorage);
                    if (num3 < 0)
                    {
                        return num3;
                    }

                    if (num3 > 0)
                    {
                        return num3;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    tabble = hw;
                    otherTabble = obj.hw;
                    num2 = tabble.CompareTo(otherTabble, tupleStorage);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    tabble = hx;
                    otherTabble = obj.hx;
                    var num5 = tabble.CompareTo(otherTabble, tupleStorage);
                    if (num5 < 0)
                    {
                        return num5;
                    }

                    if (num5 > 0)
                    {
                        return num5;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    int num6;
                    var color = hy;
                    var otherColor = obj.hy;
                    num6 = color.CompareTo(otherColor, tupleStorage);
                    if (num6 < 0)
                    {
                        return num6;
                    }

                    if (num6 > 0)
                    {
                        return num6;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    int num7;
                    var tag = hz;
                    var otherTag = obj.hz;
                    num7 = tag.CompareTo(otherTag, tupleStorage);
                    if (num7 < 0)
                    {
                        return num7;
                    }

                    if (num7 > 0)
                    {
                        return num7;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    tag = ia;
                    otherTag = obj.ia;
                    var num8 = tag.CompareTo(otherTag, tupleStorage);
                    if (num8 < 0)
                    {
                        return num8;
                    }

                    if (num8 > 0)
                    {
                        return num8;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    tag = ib;
                    otherTag = obj.ib;
                    var num9 = tag.CompareTo(otherTag, tupleStorage);
                    if (num9 < 0)
                    {
                        return num9;
                    }

                    if (num9 > 0)
                    {
                        return num9;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    int num10;
                    var num11 = ic;
                    var num12 = obj.ic;
                    var num13 = (num11 >= num12) ? ((num11 > num12) ? 1 : 0) : (-1);
                    num10 = num13;
                    if (num10 < 0)
                    {
                        return num10;
                    }

                    if (num10 > 0)
                    {
                        return num10;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    // Ordinal and case-sensitive, so "a" sorts after "B". A null string sorts
                    // before any non-null string, including an empty one. This agrees with the
                    // ordinal string.Equals used in Equals.
                    num11 = string.CompareOrdinal(id, obj.id);
                    if (num11 < 0)
                    {
                        return num11;
                    }

                    if (num11 > 0)
                    {
                        return num11;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    num12 = ie;
                    var num14 = obj.ie;
                    var num15 = (num12 >= num14) ? ((num12 > num14) ? 1 : 0) : (-1);
                    num13 = num15;
                    if (num13 < 0)
                    {
                        return num13;
                    }

                    if (num13 > 0)
                    {
                        return num13;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    num12 = string.CompareOrdinal(ig, obj.ig);
                    if (num12 < 0)
                    {
                        return num12;
                    }

                    if (num12 > 0)
                    {
                        return num12;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    num14 = string.CompareOrdinal(ih, obj.ih);
                    if (num14 < 0)
                    {
                        return num14;
                    }

                    if (num14 > 0)
                    {
                        return num14;
                    }

                    // udDto is an F# option. None sorts before any Some, and two Some values are
                    // ordered by their contents.
                    int num16 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, ii, obj.ii);
                    if (num16 < 0)
                    {
                        return num16;
                    }

                    if (num16 > 0)
                    {
                        return num16;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    int num17;
                    var tabbles_version_you_have_bought = ij;
                    var obj2 = obj.ij;
                    num17 = tabbles_version_you_have_bought.CompareTo(obj2, tupleStorage);
                    if (num17 < 0)
                    {
                        return num17;
                    }

                    if (num17 > 0)
                    {
                        return num17;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    var num18 = ik;
                    var flag = obj.ik;
                    // false sorts before true, matching the integer comparison used for the same
                    // field in the comparer overload.
                    if (num18 is false && flag)
                    {
                        return -1;
                    }

                    if (num18 && (flag is false))
                    {
                        return 1;
                    }

                    return 0;
                }

                // A null argument sorts before any instance, so this returns 1.
                return 1;
            }

            if (obj is not null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// An argument that is not a userData throws InvalidCastException from the cast. A null
        /// argument reaches the typed overload and returns 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((userData)obj);

        /// <summary>
        /// The caller's comparer is passed down to every nested field, unlike the typed overload,
        /// which always uses the generic comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast happens before the null test, so a wrong type throws here. A null argument
            // casts without error and is handled below.
            var userData = (userData)obj;
            if (this is not null)
            {
                if ((object)obj is not null)
                {
                    int num;
                    var num2 = hu;
                    var num3 = userData.hu;
                    var num4 = (num2 >= num3) ? ((num2 > num3) ? 1 : 0) : (-1);
                    num = num4;
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    var tabble = hv;
                    var otherTabble = userData.hv;
                    num3 = tabble.CompareTo(otherTabble, comp);
                    if (num3 < 0)
                    {
                        return num3;
                    }

                    if (num3 > 0)
                    {
                        return num3;
                    }

                    tabble = hw;
                    otherTabble = userData.hw;
                    num2 = tabble.CompareTo(otherTabble, comp);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    tabble = hx;
                    otherTabble = userData.hx;
                    var num5 = tabble.CompareTo(otherTabble, comp);
                    if (num5 < 0)
                    {
                        return num5;
                    }

                    if (num5 > 0)
                    {
                        return num5;
                    }

                    int num6;
                    var color = hy;
                    var otherColor = userData.hy;
                    num6 = color.CompareTo(otherColor, comp);
                    if (num6 < 0)
                    {
                        return num6;
                    }

                    if (num6 > 0)
                    {
                        return num6;
                    }

                    int num7;
                    var tag = hz;
                    var otherTag = userData.hz;
                    num7 = tag.CompareTo(otherTag, comp);
                    if (num7 < 0)
                    {
                        return num7;
                    }

                    if (num7 > 0)
                    {
                        return num7;
                    }

                    tag = ia;
                    otherTag = userData.ia;
                    var num8 = tag.CompareTo(otherTag, comp);
                    if (num8 < 0)
                    {
                        return num8;
                    }

                    if (num8 > 0)
                    {
                        return num8;
                    }

                    tag = ib;
                    otherTag = userData.ib;
                    var num9 = tag.CompareTo(otherTag, comp);
                    if (num9 < 0)
                    {
                        return num9;
                    }

                    if (num9 > 0)
                    {
                        return num9;
                    }

                    int num10;
                    var num11 = ic;
                    var num12 = userData.ic;
                    var num13 = (num11 >= num12) ? ((num11 > num12) ? 1 : 0) : (-1);
                    num10 = num13;
                    if (num10 < 0)
                    {
                        return num10;
                    }

                    if (num10 > 0)
                    {
                        return num10;
                    }

                    num11 = string.CompareOrdinal(id, userData.id);
                    if (num11 < 0)
                    {
                        return num11;
                    }

                    if (num11 > 0)
                    {
                        return num11;
                    }

                    num12 = ie;
                    var num14 = userData.ie;
                    var num15 = (num12 >= num14) ? ((num12 > num14) ? 1 : 0) : (-1);
                    num13 = num15;
                    if (num13 < 0)
                    {
                        return num13;
                    }

                    if (num13 > 0)
                    {
                        return num13;
                    }

                    num12 = string.CompareOrdinal(ig, userData.ig);
                    if (num12 < 0)
                    {
                        return num12;
                    }

                    if (num12 > 0)
                    {
                        return num12;
                    }

                    num14 = string.CompareOrdinal(ih, userData.ih);
                    if (num14 < 0)
                    {
                        return num14;
                    }

                    if (num14 > 0)
                    {
                        return num14;
                    }

                    // comp is passed here so that custom comparison also reaches the contents of
                    // udDto.
                    int num16 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ii, userData.ii);
                    if (num16 < 0)
                    {
                        return num16;
                    }

                    if (num16 > 0)
                    {
                        return num16;
                    }

                    int num17;
                    var tabbles_version_you_have_bought = ij;
                    var obj2 = userData.ij;
                    num17 = tabbles_version_you_have_bought.CompareTo(obj2, comp);
                    if (num17 < 0)
                    {
                        return num17;
                    }

                    if (num17 > 0)
                    {
                        return num17;
                    }

                    var num18 = ik;
                    var flag = userData.ik;
                    // The bools are mapped to 0 and 1, so false < true, as in the typed overload.
                    if ((num18 ? 1 : 0) < (flag ? 1 : 0))
                    {
                        return -1;
                    }

                    if ((num18 ? 1 : 0) > (flag ? 1 : 0))
                    {
                        return 1;
                    }

                    return 0;
                }

                return 1;
            }

            if ((object)obj is not null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Folds every field into one value, starting from the last field,
        /// udSpecialOverlayIsEnabled, and ending with udUid. This covers every field that Equals
        /// compares, so equal profiles hash equally. Changing the field list here without changing
        /// Equals, or the reverse, breaks hashed collections.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is null)
            {
                return 0;
            }

            var num = 0;
            // Each step computes K + (h + (num << 6) + (num >> 2)). Starting from num = 0 with the
            // flag true, this gives -1640531527 + 1 = -1640531526. Later steps overflow routinely
            // and depend on unchecked wrapping; under checked arithmetic this method would throw
            // OverflowException.
            num = (-1640531527 + ((ik ? 1 : 0) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (ij.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ii) + (num << 6) + (num >> 2)));
            int num2 = -1640531527;
            var text = ih;
            int num3;
            // A null string contributes 0, so a null field does not throw. This is the only case
            // where null and empty strings could be told apart by hash alone.
            if (text == null)
            {
                num3 = 0;
            }
            else
            {
                num3 = text.GetHashCode();
            }

            num = (num2 + (num3 + (num << 6) + (num >> 2)));
            int num5 = -1640531527;
            text = ig;
            int num6;
            if (text == null)
            {
                num6 = 0;
            }
            else
            {
                num6 = text.GetHashCode();
            }

            num = (num5 + (num6 + (num << 6) + (num >> 2)));
            num = (-1640531527 + (ie + (num << 6) + (num >> 2)));
            int num8 = -1640531527;
            text = id;
            int num9;
            if (text == null)
            {
                num9 = 0;
            }
            else
            {
                num9 = text.GetHashCode();
            }

            num = (num8 + (num9 + (num << 6) + (num >> 2)));
            num = (-1640531527 + (ic + (num << 6) + (num >> 2)));
            num = (-1640531527 + (ib.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (ia.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (hz.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (hy.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (hx.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (hw.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (hv.GetHashCode(comp) + (num << 6) + (num >> 2)));
            // udUid is mixed in last, so it gets the fewest shifts applied to its bits.
            num = (-1640531527 + (hu + (num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Uses the generic equality comparer, so the hash lines up with Equals(object) and with F#
        /// structural hashing.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Comparer-aware equality: comp reaches every nested record and udDto. A value of another
        /// type, or null, gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is userData userData)
                {
                    // The && chain stops at the first differing field. udUid is tested first, so
                    // profiles with different uids are rejected without touching the strings or
                    // udDto.
                    if (hu == userData.hu && hv.Equals((object)userData.hv, comp) && hw.Equals((object)userData.hw, comp) && hx.Equals((object)userData.hx, comp) && hy.Equals((object)userData.hy, comp) && hz.Equals((object)userData.hz, comp) && ia.Equals((object)userData.ia, comp) && ib.Equals((object)userData.ib, comp) && ic == userData.ic && string.Equals(id, userData.id) && ie == userData.ie && string.Equals(ig, userData.ig) && string.Equals(ih, userData.ih) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ii, userData.ii) && ij.Equals((object)userData.ij, comp))
                    {
                        return ik == userData.ik;
                    }

                    return false;
                }

                return false;
            }

            // Mirrors the ordering overloads: this branch treats a null receiver as equal to a
            // null argument.
            return (object)obj is null;
        }

        /// <summary>
        /// Typed equality. Nested records use their own Equals, and udDto uses equivalence-relation
        /// semantics, so equality stays reflexive for values that are used as dictionary keys.
        /// </summary>
        public bool Equals(userData obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    // string.Equals here is ordinal and case-sensitive, and two nulls compare
                    // equal.
                    if (hu == obj.hu && hv.Equals(obj.hv) && hw.Equals(obj.hw) && hx.Equals(obj.hx) && hy.Equals(obj.hy) && hz.Equals(obj.hz) && ia.Equals(obj.ia) && ib.Equals(obj.ib) && ic == obj.ic && string.Equals(id, obj.id) && ie == obj.ie && string.Equals(ig, obj.ig) && string.Equals(ih, obj.ih) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ii, obj.ii) && ij.Equals(obj.ij))
                    {
                        return ik == obj.ik;
                    }

                    return false;
                }

                return false;
            }

            return (object)obj is null;
        }

        /// <summary>
        /// Any argument that is not a userData, including null, gives false without reaching the
        /// typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is userData obj2)
            {
                return Equals(obj2);
            }

            return false;
        }
    }

    /// <summary>
    /// Record for one pending tag-folder job. It implements equality but no ordering, so instances
    /// can be keys or set members but cannot be sorted by comparison.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class taskTagFolder : IEquatable<taskTagFolder>, IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<phTag> im;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal fileInDbFormat io;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime ip;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal System.Windows.Controls.ProgressBar iq;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool ir;

        /// <summary>
        /// Positional assignment. The hash is built starting from the last field, so a new field
        /// must be added to the constructor, both Equals overloads and GetHashCode together.
        /// </summary>
        public taskTagFolder(FSharpList<phTag> taLabels, fileInDbFormat taFolder, DateTime taCreationTime, System.Windows.Controls.ProgressBar taPb, bool taTag) : base() => (im, io, ip, iq, ir) = (taLabels, taFolder, taCreationTime, taPb, taTag);

        [CompilationMapping(SourceConstructFlags.Field)]
        public FSharpList<phTag> taLabels { get => this.im; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public fileInDbFormat taFolder { get => this.io; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public DateTime taCreationTime { get => this.ip; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public System.Windows.Controls.ProgressBar taPb { get => this.iq; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public bool taTag { get => this.ir; }

        /// <summary>
        /// Fields are folded starting from taTag and ending with taLabels, using the same step as
        /// userData. The sums rely on unchecked wrapping in the same way.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is not null)
            {
                var num = 0;
                num = (-1640531527 + ((ir ? 1 : 0) + (num << 6) + (num >> 2)));
                // The progress bar is a WPF control that does not override hashing, so its
                // contribution depends on the instance, not its state.
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, iq) + (num << 6) + (num >> 2)));
                // DateTime hashes from its ticks, so two times with equal ticks but a different
                // Kind hash the same.
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ip) + (num << 6) + (num >> 2)));
                num = (-1640531527 + (io.GetHashCode(comp) + (num << 6) + (num >> 2)));
                num = (-1640531527 + (im.GetHashCode(comp) + (num << 6) + (num >> 2)));
                return num;
            }

            return 0;
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// All five fields must match. For the progress bar this means the same control instance,
        /// so two jobs with identical labels, folder and time but different bars are not equal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is taskTagFolder taskTagFolder)
                {
                    // taLabels compares element by element in order, so the same tags in a
                    // different order make the jobs unequal. Two empty lists are equal.
                    if (im.Equals((object)taskTagFolder.im, comp) && io.Equals((object)taskTagFolder.io, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ip, taskTagFolder.ip) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, iq, taskTagFolder.iq))
                    {
                        return ir == taskTagFolder.ir;
                    }

                    return false;
                }

                return false;
            }

            return (object)obj is null;
        }

        /// <summary>
        /// Typed equality. The labels, time and progress bar use equivalence-relation semantics;
        /// the folder uses its own Equals.
        /// </summary>
        public bool Equals(taskTagFolder obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    // DateTime equality compares ticks only and ignores Kind. A local time and a
                    // UTC time with equal ticks therefore count as the same creation time.
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(im, obj.im) && io.Equals(obj.io) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ip, obj.ip) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(iq, obj.iq))
                    {
                        return ir == obj.ir;
                    }

                    return false;
                }

                return false;
            }

            return (object)obj is null;
        }

        /// <summary>
        /// Any argument that is not a taskTagFolder, including null, gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is taskTagFolder obj2)
            {
                return Equals(obj2);
            }

            return false;
        }
    }
}
