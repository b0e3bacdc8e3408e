/*
 * Defines two tagged-union types and gives them value equality, ordering and hashing.
 * xctMaybeUntranslatable has two nested subclasses: one wraps an xFileOldVersionUntranslatable and
 * the other wraps a Category. Its comparisons first order by case, with the untranslatable case
 * first, and then pass work to the wrapped item's own CompareTo, Equals or GetHashCode. xTabble
 * stores an integer case tag from 0 to 6. Tags 0–2 hold a payload (xTag, xFolder or a string) in
 * the nested subclasses Xtag, Xfolder and Xext. Tags 3–6 carry no data and are shared static
 * instances. Each overload without a comparer argument supplies the F# generic comparer or
 * equality comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

public static partial class dbImportExport
{
    public abstract partial class xctMaybeUntranslatable : IEquatable<xctMaybeUntranslatable>, IStructuralEquatable, IComparable<xctMaybeUntranslatable>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Null rules: two nulls compare equal, null sorts before non-null, and a non-null receiver
        /// against a null argument returns 1. Otherwise the case decides first, and only for the
        /// same case is the payload compared.
        /// </summary>
        public int CompareTo(xctMaybeUntranslatable obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The case number is 1 for XctmTranslatable and 0 for anything else. Comparing
                    // an untranslatable value with a translatable one gives 0 - 1 = -1, so
                    // untranslatable values always sort first.
                    int tag = (this is XctmTranslatable) ? 1 : 0;
                    int tag2 = (obj is XctmTranslatable) ? 1 : 0;
                    if (tag == tag2)
                    {
                        if (this is XctmUntranslatable)
                        {
                            XctmUntranslatable _this = (XctmUntranslatable)this;
                            XctmUntranslatable other = (XctmUntranslatable)obj;
                            // This overload always uses the F# generic comparer for the payload.
                            // The overload taking an IComparer forwards the caller's comparer
                            // instead.
                            IComparer fsharpStructuralComparer = LanguagePrimitives.GenericComparer;
                            return _this.item.CompareTo((object)other.item, fsharpStructuralComparer);
                        }
                        else
                        {
                            XctmTranslatable _this = (XctmTranslatable)this;
                            XctmTranslatable other = (XctmTranslatable)obj;
                            IComparer fsharpStructuralComparer = LanguagePrimitives.GenericComparer;
                            return _this.item.CompareTo((object)other.item, fsharpStructuralComparer);
                        }
                    }
                    else
                    {
                        // The case numbers are only 0 or 1, so a mixed-case result is always -1 or
                        // 1.
                        return tag - tag2;
                    }
                }
                return 1;
            }
            return (obj != null) ? -1 : 0;
        }

        /// <summary>
        /// The hard cast throws InvalidCastException when obj is a non-null object of another type.
        /// A null obj casts to null, so a non-null receiver returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((xctMaybeUntranslatable)obj);
        }

        /// <summary>
        /// Follows the same null and case rules as the typed CompareTo. The only difference is that
        /// the supplied comparer is passed to the payload's structural CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            xctMaybeUntranslatable _target_ = (xctMaybeUntranslatable)obj;
            if (this != null)
            {
                if (_target_ != null)
                {
                    int tag = (this is XctmTranslatable) ? 1 : 0;
                    int tag2 = (_target_ is XctmTranslatable) ? 1 : 0;
                    if (tag == tag2)
                    {
                        if (this is XctmUntranslatable)
                        {
                            XctmUntranslatable _this = (XctmUntranslatable)this;
                            XctmUntranslatable other = (XctmUntranslatable)_target_;
                            return _this.item.CompareTo((object)other.item, comp);
                        }
                        else
                        {
                            XctmTranslatable _this = (XctmTranslatable)this;
                            XctmTranslatable other = (XctmTranslatable)_target_;
                            return _this.item.CompareTo((object)other.item, comp);
                        }
                    }
                    else
                    {
                        return tag - tag2;
                    }
                }
                return 1;
            }
            return (_target_ != null) ? -1 : 0;
        }

        /// <summary>
        /// Mixes a case number into the payload hash as constant + itemHash + ((num &lt;&lt; 6) +
        /// (num &gt;&gt; 2)). For the untranslatable case num = 0 adds nothing. For the
        /// translatable case num = 1 adds 64 + 0 = 64. Equal payloads in different cases therefore
        /// hash differently.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                if (this is XctmUntranslatable)
                {
                    XctmUntranslatable _this = (XctmUntranslatable)this;
                    num = 0;
                    return -1640531527 + (_this.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                }
                else
                {
                    XctmTranslatable _this = (XctmTranslatable)this;
                    num = 1;
                    return -1640531527 + (_this.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Sealed so both subclasses share this hash. It routes through the F# generic equality
        /// comparer, which keeps it consistent with the structural Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses `as` rather than a cast, so an argument of another type yields false instead of
        /// throwing. Values of different cases are never equal. The comparer is passed to the
        /// payload's structural Equals.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                xctMaybeUntranslatable _target_ = obj as xctMaybeUntranslatable;
                if (_target_ != null)
                {
                    int tag = (this is XctmTranslatable) ? 1 : 0;
                    int tag2 = (_target_ is XctmTranslatable) ? 1 : 0;
                    if (tag == tag2)
                    {
                        if (this is XctmUntranslatable)
                        {
                            XctmUntranslatable _this = (XctmUntranslatable)this;
                            XctmUntranslatable other = (XctmUntranslatable)_target_;
                            return _this.item.Equals((object)other.item, comp);
                        }
                        else
                        {
                            XctmTranslatable _this = (XctmTranslatable)this;
                            XctmTranslatable other = (XctmTranslatable)_target_;
                            return _this.item.Equals((object)other.item, comp);
                        }
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Same case rules as the comparer-based Equals. Payloads are compared with their own
        /// single-argument Equals rather than a supplied comparer.
        /// </summary>
        public bool Equals(xctMaybeUntranslatable obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = (this is XctmTranslatable) ? 1 : 0;
                    int tag2 = (obj is XctmTranslatable) ? 1 : 0;
                    if (tag == tag2)
                    {
                        if (this is XctmUntranslatable)
                        {
                            XctmUntranslatable _this = (XctmUntranslatable)this;
                            XctmUntranslatable other = (XctmUntranslatable)obj;
                            return _this.item.Equals(other.item);
                        }
                        else
                        {
                            XctmTranslatable _this = (XctmTranslatable)this;
                            XctmTranslatable other = (XctmTranslatable)obj;
                            return _this.item.Equals(other.item);
                        }
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Returns false for null or for any object that is not an xctMaybeUntranslatable;
        /// otherwise it defers to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            xctMaybeUntranslatable _target_ = obj as xctMaybeUntranslatable;
            if (_target_ != null)
            {
                return this.Equals(_target_);
            }
            return false;
        }

        /// <summary>
        /// The untranslatable case wraps one xFileOldVersionUntranslatable. Its constructor is
        /// internal, so outside code cannot create this case directly through it.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(xctMaybeUntranslatable.UntranslatableDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class XctmUntranslatable : xctMaybeUntranslatable
        {
            /// <summary>
            /// Hidden from the debugger in favour of the Item property. The comparison and hashing
            /// code reads this field directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly xFileOldVersionUntranslatable item;

            [DebuggerNonUserCode]
            internal XctmUntranslatable(xFileOldVersionUntranslatable item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public xFileOldVersionUntranslatable Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// The translatable case wraps one Category and sorts after every untranslatable value.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(xctMaybeUntranslatable.TranslatableDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class XctmTranslatable : xctMaybeUntranslatable
        {
            /// <summary>
            /// Payload read directly by CompareTo, Equals and GetHashCode. It is exposed publicly
            /// only through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Category item;

            [DebuggerNonUserCode]
            internal XctmTranslatable(Category item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Category Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the untranslatable case. It shows only the wrapped payload through
        /// Item.
        /// </summary>
        [SpecialName]
        internal class UntranslatableDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal XctmUntranslatable _obj;

            [DebuggerNonUserCode]
            public UntranslatableDebugView(XctmUntranslatable obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public xFileOldVersionUntranslatable Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the translatable case, showing the Category payload through Item.
        /// </summary>
        [SpecialName]
        internal class TranslatableDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal XctmTranslatable _obj;

            [DebuggerNonUserCode]
            public TranslatableDebugView(XctmTranslatable obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Category Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class xTabble : IEquatable<xTabble>, IStructuralEquatable, IComparable<xTabble>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case index from 0 to 6. It is the first key in ordering and selects the hashing branch,
        /// and every Is* property tests it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The no-data cases 3–6 each have one shared instance built here. The number passed must
        /// match the value the matching Is* property tests.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly xTabble _unique_XisAFolder = new xTabble(3);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly xTabble _unique_XisUrl = new xTabble(4);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly xTabble _unique_XisTagged = new xTabble(5);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly xTabble _unique_Xworkspace = new xTabble(6);

        /// <summary>
        /// Internal, so tag values are set only from within the assembly.
        /// </summary>
        [DebuggerNonUserCode]
        internal xTabble(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Builds the Xtag case around an xTag payload. IsXtag then reports whether Tag is 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static xTabble NewXtag(xTag item)
        {
            return new xTabble.Xtag(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXtag
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 0; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static xTabble NewXfolder(xFolder item)
        {
            return new xTabble.Xfolder(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXfolder
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 1; }
        }

        /// <summary>
        /// Wraps a string payload, which may be null. Hashing maps a null string to 0, and ordinal
        /// comparison sorts null before any string.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static xTabble NewXext(string item)
        {
            return new xTabble.Xext(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXext
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 2; }
        }

        /// <summary>
        /// Always returns the same static instance, so every XisAFolder value is reference-equal to
        /// every other. The same holds for XisUrl, XisTagged and Xworkspace.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static xTabble XisAFolder
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get { return _unique_XisAFolder; }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXisAFolder
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 3; }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static xTabble XisUrl
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get { return _unique_XisUrl; }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXisUrl
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 4; }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static xTabble XisTagged
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get { return _unique_XisTagged; }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXisTagged
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 5; }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static xTabble Xworkspace
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            get { return _unique_Xworkspace; }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXworkspace
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 6; }
        }

        /// <summary>
        /// Exposes the stored case index. Callers can switch on it instead of testing each Is*
        /// property.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return this._tag; }
        }

        /// <summary>
        /// Used by the DebuggerDisplay attribute. It formats the whole value with the F# printf
        /// "%+0.8A" structured format.
        /// </summary>
        [DebuggerNonUserCode, SpecialName]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators
              .PrintFormatToString<FSharpFunc<xTabble, string>>(new PrintfFormat
              <
                  FSharpFunc<xTabble, string>,
                  Unit, string, string, string
                >("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag first. For example, an Xtag (tag 0) against an Xext (tag 2) returns 0 - 2
        /// = -2. For the same tag it compares payloads. The no-data cases compare equal to
        /// themselves.
        /// </summary>
        public int CompareTo(xTabble obj)
        {
            if (this == null)
            {
                return (obj != null) ? -1 : 0;
            }
            else if (obj == null)
            {
                return 1;
            }
            else
            {
                int tag = this._tag;
                int tag2 = obj._tag;

                if (tag == tag2)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            {
                                xTabble.Xtag _this = (xTabble.Xtag)this;
                                xTabble.Xtag xtag = (xTabble.Xtag)obj;
                                // Payload comparison here always uses the F# generic comparer,
                                // whatever comparer a caller might prefer.
                                IComparer fsharpStructuralComparer = LanguagePrimitives.GenericComparer;
                                return _this.item.CompareTo((object)xtag.item, fsharpStructuralComparer);
                            }
                        case 1:
                            {
                                xTabble.Xfolder _this = (xTabble.Xfolder)this;
                                xTabble.Xfolder xfolder = (xTabble.Xfolder)obj;
                                IComparer fsharpStructuralComparer = LanguagePrimitives.GenericComparer;
                                return _this.item.CompareTo((object)xfolder.item, fsharpStructuralComparer);
                            }
                        case 2:
                            {
                                xTabble.Xext _this = (xTabble.Xext)this;
                                xTabble.Xext xext = (xTabble.Xext)obj;
                                // The string payload is compared ordinally: it is
                                // culture-insensitive and case-sensitive, and null sorts before
                                // non-null.
                                return string.CompareOrdinal(_this.item, xext.item);
                            }
                        default:
                            {
                                // Tags 3–6 carry no payload, so two values with the same such tag
                                // always compare as 0.
                                return 0;
                            }
                    }
                }
                else
                {
                    // Tags span 0–6, so a cross-case result lies between -6 and 6 and is never 0.
                    return tag - tag2;
                }
            }
        }

        /// <summary>
        /// Casts like the other object overload. A non-xTabble argument throws, and null returns 1
        /// for a non-null receiver.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((xTabble)obj);
        }

        /// <summary>
        /// Forwards the supplied comparer to the xTag and xFolder payloads. The Xext case ignores
        /// it and stays ordinal.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            xTabble _target_ = (xTabble)obj;
            if (this == null)
            {
                return (_target_ != null) ? -1 : 0;
            }
            else if (_target_ == null)
            {
                return 1;
            }
            else
            {
                int tag = this._tag;
                int tag2 = _target_._tag;

                if (tag == tag2)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            {
                                xTabble.Xtag _this = (xTabble.Xtag)this;
                                xTabble.Xtag xtag = (xTabble.Xtag)_target_;
                                return _this.item.CompareTo((object)xtag.item, comp);
                            }
                        case 1:
                            {
                                xTabble.Xfolder _this = (xTabble.Xfolder)this;
                                xTabble.Xfolder xfolder = (xTabble.Xfolder)_target_;
                                return _this.item.CompareTo((object)xfolder.item, comp);
                            }
                        case 2:
                            {
                                xTabble.Xext _this = (xTabble.Xext)this;
                                xTabble.Xext xext = (xTabble.Xext)_target_;
                                // The comparer argument is not used here, so string order is
                                // ordinal whatever comparer is supplied.
                                return string.CompareOrdinal(_this.item, xext.item);
                            }
                        default:
                            {
                                return 0;
                            }
                    }
                }
                else
                {
                    return tag - tag2;
                }
            }
        }

        /// <summary>
        /// Data cases add (num &lt;&lt; 6) + (num &gt;&gt; 2) for their tag, plus a fixed constant,
        /// to the payload hash. For tag 1 that is 64 + 0 = 64; for tag 2 it is 128 + 0 = 128.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                switch (this.Tag)
                {
                    case 1:
                        {
                            xTabble.Xfolder _this = (xTabble.Xfolder)this;
                            num = 1;
                            return -1640531527 + (_this.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        }
                    case 2:
                        {
                            xTabble.Xext _this = (xTabble.Xext)this;
                            num = 2;
                            string item = _this.item;
                            // Uses the string's own hash rather than the supplied comparer, which
                            // matches the ordinal comparison. A null payload hashes as 0.
                            int itemHash = (item != null) ? item.GetHashCode() : 0;
                            return -1640531527 + (itemHash + ((num << 6) + (num >> 2)));
                        }
                    case 3:
                        {
                            // No-data cases hash to their tag number, so every shared instance of
                            // a case hashes alike.
                            return 3;
                        }
                    case 4:
                        {
                            return 4;
                        }
                    case 5:
                        {
                            return 5;
                        }
                    case 6:
                        {
                            return 6;
                        }
                    // Tag 0 takes this branch. Because num is 0, it adds only the fixed constant
                    // to the xTag payload hash.
                    case 0:
                    default:
                        {
                            xTabble.Xtag _this = (xTabble.Xtag)this;
                            num = 0;
                            return -1640531527 + (_this.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        }
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Sealed so every case shares one hash routine. It uses the F# generic equality comparer
        /// to stay consistent with structural equality.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
    }
}
