/*
 * Defines atom_data, a closed set of six cases each wrapping one payload value, and FolderData, a
 * four-value record used as the payload of one case. Each case gets a fixed tag from 0 to 5 when
 * constructed, and callers build values only through the static New* factories, because the
 * constructors are internal. Equality, ordering and hashing on atom_data first look at the tag,
 * then cast both sides to the same case and hand off to the payload's own comparer-aware methods.
 * FolderData compares its values in the order last-used timestamp, common data, label, rank, and
 * hashes them in reverse order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using static Microsoft.FSharp.Core.Operators;

public static partial class dbImportExport
{
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class atom_data : IEquatable<atom_data>, IComparable<atom_data>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Case number fixed by the base constructor, 0 to 5. Ordering between different cases is
        /// decided by this number alone, and equality and hashing test it before touching any
        /// payload.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Case with tag 0, holding an AdLibrary payload; build it through NewAdLabel.
        /// </summary>
        [Serializable]
        [SpecialName, DebuggerTypeProxy(typeof(atom_data.AdLabelDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AdLabel : atom_data
        {
            /// <summary>
            /// Payload of this case. The comparison, equality and hashing methods on atom_data read
            /// this field directly rather than the Item property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AdLibrary item;
            /// <summary>
            /// Passes 0 to the base so that Tag, the switch statements and NewAdLabel all agree on
            /// this case.
            /// </summary>
            [DebuggerNonUserCode]
            internal AdLabel(AdLibrary item) : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// Read-only view of the payload; the mapping attribute marks it as field 0 of union
            /// case 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public AdLibrary Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case with tag 1, holding a FolderData record; build it through NewAdFolder.
        /// </summary>
        [Serializable]
        [SpecialName, DebuggerTypeProxy(typeof(atom_data.AdFolderDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AdFolder : atom_data
        {
            /// <summary>
            /// Payload of this case, reached directly by the base class's comparison and hashing
            /// code.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FolderData item;
            /// <summary>
            /// Tag 1 here must match the case 1 branches below, which cast to AdFolder.
            /// </summary>
            [DebuggerNonUserCode]
            internal AdFolder(FolderData item) : base(1)
            {
                this.item = item;
            }

            /// <summary>
            /// Exposes the folder record; mapping marks it as field 0 of union case 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FolderData Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        [Serializable]
        [SpecialName, DebuggerTypeProxy(typeof(atom_data.AdExtensionDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public partial class AdExtension : atom_data
        {
            /// <summary>
            /// Payload of the tag 2 case; no accessor for it is declared here, so the base class
            /// reads the field itself.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly AdExtensionData item;
            /// <summary>
            /// Tag 2, matching the case 2 branches and NewAdExtension.
            /// </summary>
            [DebuggerNonUserCode]
            internal AdExtension(AdExtensionData item) : base(2)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Factory for tag 0; the result is typed as the base so callers branch on Tag or the Is*
        /// properties.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static atom_data NewAdLabel(AdLibrary item)
        {
            return new atom_data.AdLabel(item);
        }

        /// <summary>
        /// Answers with a type test rather than by reading _tag; the two agree because each
        /// subclass constructor fixes its tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAdLabel
        {
            [DebuggerNonUserCode]
            get
            {
                return this is atom_data.AdLabel;
            }
        }

        /// <summary>
        /// Factory for tag 1, wrapping the given FolderData unchanged.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static atom_data NewAdFolder(FolderData item)
        {
            return new atom_data.AdFolder(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAdFolder
        {
            [DebuggerNonUserCode]
            get
            {
                return this is atom_data.AdFolder;
            }
        }

        /// <summary>
        /// Factory for tag 2.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static atom_data NewAdExtension(AdExtensionData item)
        {
            return new atom_data.AdExtension(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAdExtension
        {
            [DebuggerNonUserCode]
            get
            {
                return this is atom_data.AdExtension;
            }
        }

        /// <summary>
        /// Internal so that only types in this assembly can derive and pick a tag; each case passes
        /// its own constant.
        /// </summary>
        [DebuggerNonUserCode]
        internal atom_data(int _tag) : base()
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Public read of the case number, used by the switch statements below to choose the
        /// branch.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Backs the DebuggerDisplay attributes on the base and case classes, formatting the whole
        /// value with F#'s structured %A printer so the debugger shows the case name and payload.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<atom_data, string>>(new PrintfFormat<FSharpFunc<atom_data, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Factory for tag 3, wrapping a UsageRecord.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static atom_data NewAd_used(UsageRecord item)
        {
            return new atom_data.Ad_used(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAd_used
        {
            [DebuggerNonUserCode]
            get
            {
                return this is atom_data.Ad_used;
            }
        }

        /// <summary>
        /// Factory for tag 4, wrapping a RecentUsageRecord.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static atom_data NewAd_url(RecentUsageRecord item)
        {
            return new atom_data.Ad_url(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAd_url
        {
            [DebuggerNonUserCode]
            get
            {
                return this is atom_data.Ad_url;
            }
        }

        /// <summary>
        /// Factory for tag 5, wrapping an AddRecord.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static atom_data NewAdDesktop(AddRecord item)
        {
            return new atom_data.AdDesktop(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAdDesktop
        {
            [DebuggerNonUserCode]
            get
            {
                return this is atom_data.AdDesktop;
            }
        }

        /// <summary>
        /// Orders first by case tag, then by payload using F#'s generic comparer. The tag step
        /// returns the raw difference, not just a sign: an AdLabel (0) against an AdDesktop (5)
        /// gives 0 - 5 = -5, so callers must test only the sign. With tags in 0..5 the subtraction
        /// cannot overflow.
        /// </summary>
        public int CompareTo(atom_data obj)
        {
            if (this == null)
                return obj == null ? 0 : -1;
            // A null argument sorts before any value, so a non-null receiver returns 1.
            if (obj == null)
                return 1;
            int num = this._tag;
            int tag = obj._tag;
            if (num != tag)
                return num - tag;
            // Tags are equal here, so casting both sides to the same case type cannot fail.
            switch (this.Tag)
            {
                case 0:
                    atom_data.AdLabel adLabel1 = (atom_data.AdLabel)this;
                    atom_data.AdLabel adLabel2 = (atom_data.AdLabel)obj;
                    IComparer genericComparer1 = GenericComparer;
                    return adLabel1.item.CompareTo(adLabel2.item, genericComparer1);
                case 1:
                    atom_data.AdFolder adFolder1 = (atom_data.AdFolder)this;
                    atom_data.AdFolder adFolder2 = (atom_data.AdFolder)obj;
                    IComparer genericComparer2 = GenericComparer;
                    return adFolder1.item.CompareTo(adFolder2.item, genericComparer2);
                case 2:
                    atom_data.AdExtension adExtension1 = (atom_data.AdExtension)this;
                    atom_data.AdExtension adExtension2 = (atom_data.AdExtension)obj;
                    IComparer genericComparer3 = GenericComparer;
                    return adExtension1.item.CompareTo(adExtension2.item, genericComparer3);
                case 3:
                    atom_data.Ad_used ad_used1 = (atom_data.Ad_used)this;
                    atom_data.Ad_used ad_used2 = (atom_data.Ad_used)obj;
                    IComparer genericComparer4 = GenericComparer;
                    return ad_used1.item.CompareTo(ad_used2.item, genericComparer4);
                case 4:
                    atom_data.Ad_url ad_url1 = (atom_data.Ad_url)this;
                    atom_data.Ad_url ad_url2 = (atom_data.Ad_url)obj;
                    IComparer genericComparer5 = GenericComparer;
                    return ad_url1.item.CompareTo(ad_url2.item, genericComparer5);
                // Tag 5 is the only value left after cases 0 to 4, so it lands here.
                default:
                    atom_data.AdDesktop adDesktop1 = (atom_data.AdDesktop)this;
                    atom_data.AdDesktop adDesktop2 = (atom_data.AdDesktop)obj;
                    IComparer genericComparer6 = GenericComparer;
                    return adDesktop1.item.CompareTo(adDesktop2.item, genericComparer6);
            }
        }

        /// <summary>
        /// Non-generic entry point; a non-atom_data argument throws InvalidCastException from the
        /// cast, while null passes through and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((atom_data)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload, but the caller's comparer is passed into each
        /// payload comparison instead of the default generic comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            atom_data atomData = (atom_data)obj;
            if (this == null)
                return atomData == null ? 0 : -1;
            if (atomData == null)
                return 1;
            int num = this._tag;
            int tag = atomData._tag;
            // Raw tag difference again, so only its sign is meaningful.
            if (num != tag)
                return num - tag;
            switch (this.Tag)
            {
                case 0:
                    atom_data.AdLabel adLabel1 = (atom_data.AdLabel)this;
                    atom_data.AdLabel adLabel2 = (atom_data.AdLabel)atomData;
                    return adLabel1.item.CompareTo(adLabel2.item, comp);
                case 1:
                    atom_data.AdFolder adFolder1 = (atom_data.AdFolder)this;
                    atom_data.AdFolder adFolder2 = (atom_data.AdFolder)atomData;
                    return adFolder1.item.CompareTo(adFolder2.item, comp);
                case 2:
                    atom_data.AdExtension adExtension1 = (atom_data.AdExtension)this;
                    atom_data.AdExtension adExtension2 = (atom_data.AdExtension)atomData;
                    return adExtension1.item.CompareTo(adExtension2.item, comp);
                case 3:
                    atom_data.Ad_used ad_used1 = (atom_data.Ad_used)this;
                    atom_data.Ad_used ad_used2 = (atom_data.Ad_used)atomData;
                    return ad_used1.item.CompareTo(ad_used2.item, comp);
                case 4:
                    atom_data.Ad_url ad_url1 = (atom_data.Ad_url)this;
                    atom_data.Ad_url ad_url2 = (atom_data.Ad_url)atomData;
                    return ad_url1.item.CompareTo(ad_url2.item, comp);
                default:
                    atom_data.AdDesktop adDesktop1 = (atom_data.AdDesktop)this;
                    atom_data.AdDesktop adDesktop2 = (atom_data.AdDesktop)atomData;
                    return adDesktop1.item.CompareTo(adDesktop2.item, comp);
            }
        }

        /// <summary>
        /// Seeds num with the tag, then mixes in the payload hash: num = -1640531527 + payloadHash
        /// + (tag &lt;&lt; 6) + (tag &gt;&gt; 2). For tag 1 the shift term is 64 + 0 = 64; for tag
        /// 4 it is 256 + 1 = 257. Cases with equal payload hashes therefore still hash apart.
        /// Arithmetic wraps on overflow because the code is unchecked.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
                return 0;
            int num = 0;
            switch (this.Tag)
            {
                case 0:
                    atom_data.AdLabel adLabel = (atom_data.AdLabel)this;
                    // Tag 0 contributes 0 from the shifts, so this hash is the constant plus the
                    // payload hash.
                    num = 0;
                    num = -1640531527 + (adLabel.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                case 1:
                    atom_data.AdFolder adFolder = (atom_data.AdFolder)this;
                    num = 1;
                    num = -1640531527 + (adFolder.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                case 2:
                    atom_data.AdExtension adExtension = (atom_data.AdExtension)this;
                    num = 2;
                    num = -1640531527 + (adExtension.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                case 3:
                    atom_data.Ad_used ad_used = (atom_data.Ad_used)this;
                    num = 3;
                    num = -1640531527 + (ad_used.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                case 4:
                    atom_data.Ad_url ad_url = (atom_data.Ad_url)this;
                    num = 4;
                    num = -1640531527 + (ad_url.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                default:
                    atom_data.AdDesktop adDesktop = (atom_data.AdDesktop)this;
                    // Tag 5 gives a shift term of 320 + 1 = 321.
                    num = 5;
                    num = -1640531527 + (adDesktop.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
            }
        }

        /// <summary>
        /// Uses the same generic equality comparer that Equals(object) relies on, so equal values
        /// hash equally in dictionaries.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses `as` instead of a cast, so an argument of another type returns false rather than
        /// throwing, unlike CompareTo(object, IComparer).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            atom_data atomData = obj as atom_data;
            if (atomData == null)
                return false;
            // Different cases are never equal, whatever their payloads.
            if (this._tag != atomData._tag)
                return false;
            switch (this.Tag)
            {
                case 0:
                    atom_data.AdLabel adLabel1 = (atom_data.AdLabel)this;
                    atom_data.AdLabel adLabel2 = (atom_data.AdLabel)atomData;
                    return adLabel1.item.Equals(adLabel2.item, comp);
                case 1:
                    atom_data.AdFolder adFolder1 = (atom_data.AdFolder)this;
                    atom_data.AdFolder adFolder2 = (atom_data.AdFolder)atomData;
                    return adFolder1.item.Equals(adFolder2.item, comp);
                case 2:
                    atom_data.AdExtension adExtension1 = (atom_data.AdExtension)this;
                    atom_data.AdExtension adExtension2 = (atom_data.AdExtension)atomData;
                    return adExtension1.item.Equals(adExtension2.item, comp);
                case 3:
                    atom_data.Ad_used ad_used1 = (atom_data.Ad_used)this;
                    atom_data.Ad_used ad_used2 = (atom_data.Ad_used)atomData;
                    return ad_used1.item.Equals(ad_used2.item, comp);
                case 4:
                    atom_data.Ad_url ad_url1 = (atom_data.Ad_url)this;
                    atom_data.Ad_url ad_url2 = (atom_data.Ad_url)atomData;
                    return ad_url1.item.Equals(ad_url2.item, comp);
                default:
                    atom_data.AdDesktop adDesktop1 = (atom_data.AdDesktop)this;
                    atom_data.AdDesktop adDesktop2 = (atom_data.AdDesktop)atomData;
                    return adDesktop1.item.Equals(adDesktop2.item, comp);
            }
        }

        /// <summary>
        /// Typed equality: same tag, then the payload's own Equals without a comparer. For tag 0,
        /// two AdLabel values are equal exactly when their AdLibrary payloads are.
        /// </summary>
        public bool Equals(atom_data obj)
        {
            if (this == null)
                return obj == null;
            if (obj == null || this._tag != obj._tag)
                return false;
            switch (this.Tag)
            {
                case 0:
                    atom_data.AdLabel adLabel1 = (atom_data.AdLabel)this;
                    atom_data.AdLabel adLabel2 = (atom_data.AdLabel)obj;
                    return adLabel1.item.Equals(adLabel2.item);
                case 1:
                    atom_data.AdFolder adFolder1 = (atom_data.AdFolder)this;
                    atom_data.AdFolder adFolder2 = (atom_data.AdFolder)obj;
                    return adFolder1.item.Equals(adFolder2.item);
                case 2:
                    atom_data.AdExtension adExtension1 = (atom_data.AdExtension)this;
                    atom_data.AdExtension adExtension2 = (atom_data.AdExtension)obj;
                    return adExtension1.item.Equals(adExtension2.item);
                case 3:
                    atom_data.Ad_used ad_used1 = (atom_data.Ad_used)this;
                    atom_data.Ad_used ad_used2 = (atom_data.Ad_used)obj;
                    return ad_used1.item.Equals(ad_used2.item);
                case 4:
                    atom_data.Ad_url ad_url1 = (atom_data.Ad_url)this;
                    atom_data.Ad_url ad_url2 = (atom_data.Ad_url)obj;
                    return ad_url1.item.Equals(ad_url2.item);
                default:
                    atom_data.AdDesktop adDesktop1 = (atom_data.AdDesktop)this;
                    atom_data.AdDesktop adDesktop2 = (atom_data.AdDesktop)obj;
                    return adDesktop1.item.Equals(adDesktop2.item);
            }
        }

        /// <summary>
        /// Anything that is not an atom_data, including null, is unequal; otherwise it defers to
        /// the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            atom_data obj1 = obj as atom_data;
            if (obj1 == null)
                return false;
            return this.Equals(obj1);
        }
    }

    public sealed partial class FolderData : IEquatable<FolderData>, IComparable<FolderData>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Returns the same stored value as Rank, which the constructor takes from adf_cat. The
        /// mapping marks it as record field 3.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int Category
        {
            get
            {
                return this.Rank;
            }
        }

        /// <summary>
        /// Arguments are stored in the same order that CompareTo later compares them: last-used
        /// timestamp, common data, readable name, then rank.
        /// </summary>
        public FolderData(FSharpOption<DateTime> adf_last_used_in_combo, common_data adfCd, string adfReadableName, int adf_cat)
          : base()
        {
            this.LastComboStamp = adf_last_used_in_combo;
            this.Data = adfCd;
            this.Label = adfReadableName;
            this.Rank = adf_cat;
        }

        /// <summary>
        /// Lexicographic ordering: the optional timestamp is compared first, and later values are
        /// consulted only on a tie.
        /// </summary>
        public int CompareTo(FolderData obj)
        {
            if (this == null)
                return obj == null ? 0 : -1;
            if (obj == null)
                return 1;
            // The timestamp is an F# option, so the generic comparer handles both the absent and
            // the present cases.
            int num1 = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(LanguagePrimitives.GenericComparer, this.LastComboStamp, obj.LastComboStamp);
            if (num1 != 0)
                return num1;
            int num2 = this.Data.CompareTo(obj.Data, LanguagePrimitives.GenericComparer);
            if (num2 != 0)
                return num2;
            // Ordinal, culture-independent comparison of the label: "a" (97) against "B" (66) is
            // positive, so "B" sorts first. A null label sorts before any non-null one.
            int num4 = string.CompareOrdinal(this.Label, obj.Label);
            if (num4 != 0)
                return num4;
            int rank = this.Rank;
            int num5 = obj.Rank;
            // Rank is compared with explicit less-than and greater-than checks returning -1, 0 or
            // 1. A subtraction could overflow here, for example int.MinValue against 1.
            if (rank < num5)
                return -1;
            return rank > num5 ? 1 : 0;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((FolderData)obj);
        }

        /// <summary>
        /// Threads the caller's comparer into the timestamp and Data comparisons only. Label and
        /// Rank are still compared ordinally and numerically, whatever comparer is passed.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            FolderData folderData = (FolderData)obj;
            if (this == null)
                return folderData == null ? 0 : -1;
            if (folderData == null)
                return 1;
            int num1 = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.LastComboStamp, folderData.LastComboStamp);
            if (num1 != 0)
                return num1;
            int num2 = this.Data.CompareTo(folderData.Data, comp);
            if (num2 != 0)
                return num2;
            int num4 = string.CompareOrdinal(this.Label, folderData.Label);
            if (num4 != 0)
                return num4;
            int rank = this.Rank;
            int num5 = folderData.Rank;
            if (rank < num5)
                return -1;
            return rank > num5 ? 1 : 0;
        }

        /// <summary>
        /// Hashes the values in reverse order of comparison: Rank, Label, Data, then the timestamp.
        /// Each step computes h = -1640531527 + fieldHash + (prev &lt;&lt; 6) + (prev &gt;&gt; 2).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
                return 0;
            int num1 = 0;
            // prev is 0 at the first step, so num2 is simply the constant plus Rank.
            int num2 = -1640531527 + (this.Rank + ((num1 << 6) + (num1 >> 2)));
            int num3 = -1640531527;
            string label = this.Label;
            // A null label contributes 0. The label uses string.GetHashCode rather than comp,
            // which matches the ordinal equality used for Label in Equals.
            int num4 = label != null ? label.GetHashCode() : 0;
            int index = num3 + (num4 + ((num2 << 6) + (num2 >> 2)));
            int num5 = -1640531527 + (this.Data.GetHashCode(comp) + ((index << 6) + (index >> 2)));
            // The last mix folds in the optional timestamp through the supplied comparer, so
            // comparer-sensitive values affect the hash consistently with Equals(object,
            // IEqualityComparer).
            int num6 = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.LastComboStamp) + ((num5 << 6) + (num5 >> 2)));
            return num6;
        }

        /// <summary>
        /// Defaults to F#'s generic equality comparer, keeping it consistent with Equals(object).
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for a non-FolderData argument. All four values must match: the timestamp
        /// and Data through comp, the Label with ordinal String.Equals, and Rank with ==.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            FolderData folderData = obj as FolderData;
            if (folderData == null)
                return false;
            return HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.LastComboStamp, folderData.LastComboStamp) && this.Data.Equals(folderData.Data, comp) && System.String.Equals(this.Label, folderData.Label) && this.Rank == folderData.Rank;
        }

        /// <summary>
        /// Typed equality checks the same four values in the same order, but without a supplied
        /// comparer: the option uses the F# generic equality intrinsic and Data its own Equals.
        /// </summary>
        public bool Equals(FolderData obj)
        {
            if (this == null)
                return obj == null;
            if (obj == null)
                return false;
            return HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.LastComboStamp, obj.LastComboStamp) && this.Data.Equals(obj.Data) && System.String.Equals(this.Label, obj.Label) && this.Rank == obj.Rank;
        }

        /// <summary>
        /// Null or a different type gives false before the typed overload is called.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            FolderData obj1 = obj as FolderData;
            if (obj1 == null)
                return false;
            return this.Equals(obj1);
        }
    }
}
