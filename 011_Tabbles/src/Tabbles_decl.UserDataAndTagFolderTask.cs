/*
 * Defines two immutable record-style data types with value semantics: the per-user settings record
 * userData and the tagging task record taskTagFolder. Each type takes all of its values through
 * one positional constructor, stores them in internal fields and exposes them through read-only
 * properties. userData supports both equality and ordering. Its comparison, equality and hash
 * methods all walk the same sixteen fields and pass a comparer down to nested values.
 * taskTagFolder supports only equality and hashing, and its ProgressBar field takes part in both.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;

public static partial class Tabbles_decl
{
    /// <summary>
    /// Immutable user record whose equality, hash and ordering all cover every one of its sixteen
    /// fields. Two instances that differ in any one field, including the password or the licence
    /// value, are unequal and sort apart.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class userData : IEquatable<userData>, IStructuralEquatable, IComparable<userData>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Compared first in CompareTo and folded last into the hash, so two users with different
        /// uids are ordered by uid alone.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _udUid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTabble _udWorkspaceTabble;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTabble _udFavoritesTabble;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTabble _udComputerTabble;

        /// <summary>
        /// Nested value compared, hashed and tested for equality through its own structural
        /// methods, with the comparer passed down to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal color _udColorGeneric;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTag _udWorkspaceTag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTag _udComputerTag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal phTag _udFavoritesTag;

        /// <summary>
        /// Kept as a separate int field beside _udColorGeneric. The two are compared independently,
        /// and neither is derived from the other here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _udIdColorGeneric;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _udEmail;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _udIdColorComputer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _udUserName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _udPassword;

        /// <summary>
        /// Backing field for the udDto property. An F# option, so a missing value is None rather
        /// than an empty object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<dataThatOnlyExistWithActivationKeySpecified> ii;

        /// <summary>
        /// Backing field for the udLicense property. Its own CompareTo, Equals and GetHashCode are
        /// called with the active comparer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal tabbles_version_you_have_bought ij;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool _udSpecialOverlayIsEnabled;

        /// <summary>
        /// Assigns the sixteen arguments positionally through a tuple deconstruction, so argument
        /// order must match field order. udDto is stored into ii and udLicense into ij. No argument
        /// is checked, so null strings or null nested values are stored as given.
        /// </summary>
        public userData(int udUid, phTabble udWorkspaceTabble, phTabble udFavoritesTabble, phTabble udComputerTabble, color udColorGeneric, phTag udWorkspaceTag, phTag udComputerTag, phTag udFavoritesTag, int udIdColorGeneric, string udEmail, int udIdColorComputer, string udUserName, string udPassword, FSharpOption<dataThatOnlyExistWithActivationKeySpecified> udDto, tabbles_version_you_have_bought udLicense, bool udSpecialOverlayIsEnabled) : base() => (_udUid, _udWorkspaceTabble, _udFavoritesTabble, _udComputerTabble, _udColorGeneric, _udWorkspaceTag, _udComputerTag, _udFavoritesTag, _udIdColorGeneric, _udEmail, _udIdColorComputer, _udUserName, _udPassword, ii, ij, _udSpecialOverlayIsEnabled) = (udUid, udWorkspaceTabble, udFavoritesTabble, udComputerTabble, udColorGeneric, udWorkspaceTag, udComputerTag, udFavoritesTag, udIdColorGeneric, udEmail, udIdColorComputer, udUserName, udPassword, udDto, udLicense, udSpecialOverlayIsEnabled);

        /// <summary>
        /// Each property returns its field unchanged. The CompilationMapping index, 0 here and 1 to
        /// 15 below, records the field's position in the record and matches the constructor
        /// parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field)]
        public int udUid { get => this._udUid; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public phTabble udWorkspaceTabble { get => this._udWorkspaceTabble; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public phTabble udFavoritesTabble { get => this._udFavoritesTabble; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public phTabble udComputerTabble { get => this._udComputerTabble; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public color udColorGeneric { get => this._udColorGeneric; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public phTag udWorkspaceTag { get => this._udWorkspaceTag; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public phTag udComputerTag { get => this._udComputerTag; }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public phTag udFavoritesTag { get => this._udFavoritesTag; }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public int udIdColorGeneric { get => this._udIdColorGeneric; }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public string udEmail { get => this._udEmail; }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public int udIdColorComputer { get => this._udIdColorComputer; }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public string udUserName { get => this._udUserName; }

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public string udPassword { get => this._udPassword; }

        /// <summary>
        /// Exposes ii under the name udDto. The property name and the field name differ, so search
        /// for both when tracing uses.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public FSharpOption<dataThatOnlyExistWithActivationKeySpecified> udDto { get => this.ii; }

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public tabbles_version_you_have_bought udLicense { get => this.ij; }

        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public bool udSpecialOverlayIsEnabled { get => this._udSpecialOverlayIsEnabled; }

        /// <summary>
        /// Lexicographic ordering over the fields in declaration order: the first field that
        /// differs decides the result, and later fields are never read. Nested fields are compared
        /// with LanguagePrimitives.GenericComparer. A null argument sorts before this instance, so
        /// 1 is returned.
        /// </summary>
        public int CompareTo(userData obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    int num;
                    var tupleStorage = LanguagePrimitives.GenericComparer;
                    // Produces -1, 0 or 1 with comparisons instead of subtraction, so extreme
                    // values cannot overflow. For example, uid 3 against uid 7 gives -1, and the
                    // method returns at once without looking at any tabble.
                    var num2 = _udUid;
                    var num3 = obj._udUid;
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

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    var tabble = _udWorkspaceTabble;
                    var otherTabble = obj._udWorkspaceTabble;
                    // The IStructuralComparable form of CompareTo receives the comparer, so values
                    // nested inside the tabble are ordered by the same rules.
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
                    tabble = _udFavoritesTabble;
                    otherTabble = obj._udFavoritesTabble;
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
                    tabble = _udComputerTabble;
                    otherTabble = obj._udComputerTabble;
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
                    var color = _udColorGeneric;
                    var otherColor = obj._udColorGeneric;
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
                    var tag = _udWorkspaceTag;
                    var otherTag = obj._udWorkspaceTag;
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
                    tag = _udComputerTag;
                    otherTag = obj._udComputerTag;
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
                    tag = _udFavoritesTag;
                    otherTag = obj._udFavoritesTag;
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
                    var num11 = _udIdColorGeneric;
                    var num12 = obj._udIdColorGeneric;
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
                    // Ordinal comparison works on UTF-16 code units and ignores culture. For
                    // example, "Bob" against "bob" compares 'B' (66) with 'b' (98) and gives a
                    // negative result. A null email sorts before any non-null email.
                    num11 = string.CompareOrdinal(_udEmail, obj._udEmail);
                    if (num11 < 0)
                    {
                        return num11;
                    }

                    if (num11 > 0)
                    {
                        return num11;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    num12 = _udIdColorComputer;
                    var num14 = obj._udIdColorComputer;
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
                    num12 = string.CompareOrdinal(_udUserName, obj._udUserName);
                    if (num12 < 0)
                    {
                        return num12;
                    }

                    if (num12 > 0)
                    {
                        return num12;
                    }

                    tupleStorage = LanguagePrimitives.GenericComparer;
                    num14 = string.CompareOrdinal(_udPassword, obj._udPassword);
                    if (num14 < 0)
                    {
                        return num14;
                    }

                    if (num14 > 0)
                    {
                        return num14;
                    }

                    // Compares the ii option generically. None is represented as null, so it sorts
                    // before any Some value; two Some values are compared by their contents.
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
                    // Last nested comparison before the flag; the licence value decides the order
                    // only when every earlier field is equal.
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
                    // false sorts before true. When all fifteen earlier fields are equal, a user
                    // with the flag off compares as -1 against one with it on.
                    var num18 = _udSpecialOverlayIsEnabled;
                    var flag = obj._udSpecialOverlayIsEnabled;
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

                // Reached when obj is null: any existing userData sorts after null.
                return 1;
            }

            if (obj is not null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a userData. A null obj casts to
        /// null and yields 1 through the typed overload.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((userData)obj);

        /// <summary>
        /// The same field order and results as CompareTo(userData), except that the caller's
        /// comparer is passed to every nested value and to the option instead of GenericComparer.
        /// Collections that supply their own comparer rely on this overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before any test, so an argument of the wrong type throws before a
            // single field is read.
            var userData = (userData)obj;
            if (this is not null)
            {
                // Tests the original argument rather than the cast result. A null obj returns 1
                // here, the same as in the typed overload.
                if ((object)obj is not null)
                {
                    int num;
                    var num2 = _udUid;
                    var num3 = userData._udUid;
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

                    var tabble = _udWorkspaceTabble;
                    var otherTabble = userData._udWorkspaceTabble;
                    num3 = tabble.CompareTo(otherTabble, comp);
                    if (num3 < 0)
                    {
                        return num3;
                    }

                    if (num3 > 0)
                    {
                        return num3;
                    }

                    tabble = _udFavoritesTabble;
                    otherTabble = userData._udFavoritesTabble;
                    num2 = tabble.CompareTo(otherTabble, comp);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    tabble = _udComputerTabble;
                    otherTabble = userData._udComputerTabble;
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
                    var color = _udColorGeneric;
                    var otherColor = userData._udColorGeneric;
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
                    var tag = _udWorkspaceTag;
                    var otherTag = userData._udWorkspaceTag;
                    num7 = tag.CompareTo(otherTag, comp);
                    if (num7 < 0)
                    {
                        return num7;
                    }

                    if (num7 > 0)
                    {
                        return num7;
                    }

                    tag = _udComputerTag;
                    otherTag = userData._udComputerTag;
                    var num8 = tag.CompareTo(otherTag, comp);
                    if (num8 < 0)
                    {
                        return num8;
                    }

                    if (num8 > 0)
                    {
                        return num8;
                    }

                    tag = _udFavoritesTag;
                    otherTag = userData._udFavoritesTag;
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
                    var num11 = _udIdColorGeneric;
                    var num12 = userData._udIdColorGeneric;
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

                    num11 = string.CompareOrdinal(_udEmail, userData._udEmail);
                    if (num11 < 0)
                    {
                        return num11;
                    }

                    if (num11 > 0)
                    {
                        return num11;
                    }

                    num12 = _udIdColorComputer;
                    var num14 = userData._udIdColorComputer;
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

                    num12 = string.CompareOrdinal(_udUserName, userData._udUserName);
                    if (num12 < 0)
                    {
                        return num12;
                    }

                    if (num12 > 0)
                    {
                        return num12;
                    }

                    num14 = string.CompareOrdinal(_udPassword, userData._udPassword);
                    if (num14 < 0)
                    {
                        return num14;
                    }

                    if (num14 > 0)
                    {
                        return num14;
                    }

                    // Passes comp, not GenericComparer, so the caller's comparison rules reach the
                    // contents of the option.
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

                    var num18 = _udSpecialOverlayIsEnabled;
                    var flag = userData._udSpecialOverlayIsEnabled;
                    // Maps the booleans to 0 and 1 and compares them, which gives the same
                    // false-before-true order as the typed overload.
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
        /// Folds the fields into one int in reverse declaration order, starting with the overlay
        /// flag and ending with udUid. Each step computes num = -1640531527 + (fieldHash + (num
        /// &lt;&lt; 6) + (num &gt;&gt; 2)). Because the same formula is used everywhere, instances
        /// that are equal under comp produce the same hash, as long as each nested hash is
        /// consistent with its Equals.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is null)
            {
                return 0;
            }

            var num = 0;
            // With num starting at 0 and the flag set, this step gives -1640531527 + (1 + 0 + 0) =
            // -1640531526. With the flag cleared it gives -1640531527.
            num = (-1640531527 + ((_udSpecialOverlayIsEnabled ? 1 : 0) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (ij.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ii) + (num << 6) + (num >> 2)));
            int num2 = -1640531527;
            // A null password hashes as 0. A non-null string uses string.GetHashCode rather than
            // comp, and the same is done for the user name and the email.
            var text = _udPassword;
            int num3;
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
            text = _udUserName;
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
            // Int fields go into the fold as their raw value; no separate hash call is made for
            // them.
            num = (-1640531527 + (_udIdColorComputer + (num << 6) + (num >> 2)));
            int num8 = -1640531527;
            text = _udEmail;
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
            num = (-1640531527 + (_udIdColorGeneric + (num << 6) + (num >> 2)));
            num = (-1640531527 + (_udFavoritesTag.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (_udComputerTag.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (_udWorkspaceTag.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (_udColorGeneric.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (_udComputerTabble.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (_udFavoritesTabble.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (_udWorkspaceTabble.GetHashCode(comp) + (num << 6) + (num >> 2)));
            num = (-1640531527 + (_udUid + (num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so a parameterless hash agrees with the Equals
        /// overloads for any two equal records.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Returns false for null or for an object of another type. Otherwise it checks all sixteen
        /// fields in declaration order; the &amp;&amp; chain stops at the first mismatch, and the
        /// flag is compared only when every earlier field matched. Nested values and the ii option
        /// use the caller's comp.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is userData userData)
                {
                    // string.Equals is ordinal and null-safe: two null emails are equal, and null
                    // never equals a non-empty string.
                    if (_udUid == userData._udUid && _udWorkspaceTabble.Equals((object)userData._udWorkspaceTabble, comp) && _udFavoritesTabble.Equals((object)userData._udFavoritesTabble, comp) && _udComputerTabble.Equals((object)userData._udComputerTabble, comp) && _udColorGeneric.Equals((object)userData._udColorGeneric, comp) && _udWorkspaceTag.Equals((object)userData._udWorkspaceTag, comp) && _udComputerTag.Equals((object)userData._udComputerTag, comp) && _udFavoritesTag.Equals((object)userData._udFavoritesTag, comp) && _udIdColorGeneric == userData._udIdColorGeneric && string.Equals(_udEmail, userData._udEmail) && _udIdColorComputer == userData._udIdColorComputer && string.Equals(_udUserName, userData._udUserName) && string.Equals(_udPassword, userData._udPassword) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ii, userData.ii) && ij.Equals((object)userData.ij, comp))
                    {
                        return _udSpecialOverlayIsEnabled == userData._udSpecialOverlayIsEnabled;
                    }

                    return false;
                }

                return false;
            }

            return (object)obj is null;
        }

        /// <summary>
        /// The same field-by-field check as the comparer overload, but nested values use their own
        /// Equals, and ii uses the ER intrinsic, F#'s equivalence-relation equality used by the
        /// default Equals.
        /// </summary>
        public bool Equals(userData obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    if (_udUid == obj._udUid && _udWorkspaceTabble.Equals(obj._udWorkspaceTabble) && _udFavoritesTabble.Equals(obj._udFavoritesTabble) && _udComputerTabble.Equals(obj._udComputerTabble) && _udColorGeneric.Equals(obj._udColorGeneric) && _udWorkspaceTag.Equals(obj._udWorkspaceTag) && _udComputerTag.Equals(obj._udComputerTag) && _udFavoritesTag.Equals(obj._udFavoritesTag) && _udIdColorGeneric == obj._udIdColorGeneric && string.Equals(_udEmail, obj._udEmail) && _udIdColorComputer == obj._udIdColorComputer && string.Equals(_udUserName, obj._udUserName) && string.Equals(_udPassword, obj._udPassword) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ii, obj.ii) && ij.Equals(obj.ij))
                    {
                        return _udSpecialOverlayIsEnabled == obj._udSpecialOverlayIsEnabled;
                    }

                    return false;
                }

                return false;
            }

            return (object)obj is null;
        }

        /// <summary>
        /// Returns false for null and for any other type; otherwise it delegates to
        /// Equals(userData), so both paths give the same answer.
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
    /// Record that groups a list of tags, a folder, a creation time, a WPF ProgressBar and a flag.
    /// It implements only equality and hashing, not IComparable, so it cannot be sorted through the
    /// standard comparison interfaces.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class taskTagFolder : IEquatable<taskTagFolder>, IStructuralEquatable
    {
        /// <summary>
        /// Immutable F# list, compared element by element and in order. The same tags listed in a
        /// different order make two tasks unequal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<phTag> _taLabels;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal fileInDbFormat _taFolder;

        /// <summary>
        /// DateTime equality compares ticks, so two times must match to the tick for the tasks to
        /// be equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime _taCreationTime;

        /// <summary>
        /// The ProgressBar takes part in equality and hashing. ProgressBar is a WPF
        /// DependencyObject, whose Equals is reference equality, so two tasks with identical data
        /// but separate bars are unequal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal System.Windows.Controls.ProgressBar _taPb;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool _taTag;

        /// <summary>
        /// Stores the five arguments positionally without checks. Any argument may be null, and it
        /// is stored as given.
        /// </summary>
        public taskTagFolder(FSharpList<phTag> taLabels, fileInDbFormat taFolder, DateTime taCreationTime, System.Windows.Controls.ProgressBar taPb, bool taTag) : base() => (_taLabels, _taFolder, _taCreationTime, _taPb, _taTag) = (taLabels, taFolder, taCreationTime, taPb, taTag);

        [CompilationMapping(SourceConstructFlags.Field)]
        public FSharpList<phTag> taLabels { get => this._taLabels; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public fileInDbFormat taFolder { get => this._taFolder; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public DateTime taCreationTime { get => this._taCreationTime; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public System.Windows.Controls.ProgressBar taPb { get => this._taPb; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public bool taTag { get => this._taTag; }

        /// <summary>
        /// Uses the same fold as userData, in reverse field order: taTag first, then the bar, the
        /// time and the folder, and the labels last. For example, with taTag true the first step
        /// gives -1640531527 + 1 = -1640531526.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is not null)
            {
                var num = 0;
                num = (-1640531527 + ((_taTag ? 1 : 0) + (num << 6) + (num >> 2)));
                // Hashes the bar through F#'s generic hash with comp, so the bar's own hash feeds
                // into the task's hash.
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _taPb) + (num << 6) + (num >> 2)));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _taCreationTime) + (num << 6) + (num >> 2)));
                num = (-1640531527 + (_taFolder.GetHashCode(comp) + (num << 6) + (num >> 2)));
                num = (-1640531527 + (_taLabels.GetHashCode(comp) + (num << 6) + (num >> 2)));
                return num;
            }

            return 0;
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Returns false for null or for another type. Otherwise it compares labels, folder, time
        /// and bar with comp, and compares taTag only once those all match.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is taskTagFolder taskTagFolder)
                {
                    if (_taLabels.Equals((object)taskTagFolder._taLabels, comp) && _taFolder.Equals((object)taskTagFolder._taFolder, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _taCreationTime, taskTagFolder._taCreationTime) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _taPb, taskTagFolder._taPb))
                    {
                        return _taTag == taskTagFolder._taTag;
                    }

                    return false;
                }

                return false;
            }

            return (object)obj is null;
        }

        /// <summary>
        /// The typed counterpart: the list, the time and the bar use F#'s ER equality, and the
        /// folder uses its own Equals. A null argument is unequal to any existing task.
        /// </summary>
        public bool Equals(taskTagFolder obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_taLabels, obj._taLabels) && _taFolder.Equals(obj._taFolder) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_taCreationTime, obj._taCreationTime) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_taPb, obj._taPb))
                    {
                        return _taTag == obj._taTag;
                    }

                    return false;
                }

                return false;
            }

            return (object)obj is null;
        }

        /// <summary>
        /// Routes to Equals(taskTagFolder) when the argument is a taskTagFolder; otherwise,
        /// including null, returns false.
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
