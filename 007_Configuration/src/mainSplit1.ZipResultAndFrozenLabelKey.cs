/*
 * Defines immutable F#-style value types built on FSharp.Core: a three-case result union carrying
 * an optional double, a record that groups a category, an optional short name and a visibility
 * value, and a key made of a path and a directory flag. Each type has its own structural equality
 * and hashing, so two separately built instances with the same contents are treated as the same
 * value. The union and the key also define an ordering that sorts null first, then compares case
 * or field by field. Hashes from every type mix in one running value with the same shift-and-add
 * step, so the order in which fields are mixed matters.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class mainSplit1
{
    public abstract partial class ad_visible_in_gf_frozen1 : IEquatable<ad_visible_in_gf_frozen1>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Debugger proxy for the Apf1_visible case: it shows the wrapped instance's item1 and
        /// item2 as Item1 and Item2.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class GridVisibilityView
        {
            /// <summary>
            /// Hidden so that the debugger lists only the Item properties and not the wrapped
            /// instance itself.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ad_visible_in_gf_frozen1.Apf1_visible _obj;

            [DebuggerNonUserCode]
            public GridVisibilityView(Apf1_visible obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Both properties read the wrapped instance on every access, so the view always
            /// matches the current fields.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Point Item1 { [DebuggerNonUserCode] get { return _obj.item1; } }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public bool Item2 { [DebuggerNonUserCode] get { return _obj.item2; } }
        }
    }

    /// <summary>
    /// Closed union with three cases: Rz_disc_full and Rz_cancelled carry no data, and OkResult
    /// carries a double. The nested classes are the only cases. Equality, ordering and hashing all
    /// work on the case tags 0, 1 and 2 from Tag, then on the payload.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class risultato_zippaggio : IEquatable<risultato_zippaggio>, System.Collections.IStructuralEquatable, System.IComparable<risultato_zippaggio>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Shared instance returned by Rz_disc_full. Equality compares tags rather than references,
        /// so any other _Rz_disc_full instance still counts as equal to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly risultato_zippaggio _unique_Rz_disc_full = new _Rz_disc_full();

        /// <summary>
        /// Internal, so only the nested case classes in this assembly can derive from the union.
        /// </summary>
        [DebuggerNonUserCode]
        internal risultato_zippaggio() { }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static risultato_zippaggio Rz_disc_full { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Rz_disc_full; } }

        /// <summary>
        /// Type test rather than a reference comparison with the shared instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRz_disc_full { [DebuggerNonUserCode] get { return this is _Rz_disc_full; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly risultato_zippaggio _unique_Rz_cancelled = new _Rz_cancelled();

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static risultato_zippaggio Rz_cancelled { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_Rz_cancelled; } }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRz_cancelled { [DebuggerNonUserCode] get { return this is _Rz_cancelled; } }

        /// <summary>
        /// Builds a new OkResult on every call. Two calls with the same number return distinct
        /// objects that are still equal under Equals and CompareTo.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static risultato_zippaggio NewRz_ok(double item)
        {
            return new OkResult(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsOk { [DebuggerNonUserCode] get { return this is OkResult; } }

        /// <summary>
        /// Type tests give OkResult 2 and _Rz_cancelled 1. Anything else, meaning _Rz_disc_full,
        /// gets 0. CompareTo uses these numbers to order the cases.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag { [DebuggerNonUserCode] get { risultato_zippaggio _ = this; return _ is OkResult ? 2 : (_ is _Rz_cancelled) ? 1 : 0; } }

        [System.Runtime.CompilerServices.SpecialName]
        [DebuggerNonUserCode]
        internal string __DebugDisplay()
        {
            // Renders the value with F#'s structured %A printf format. DebuggerDisplay shows the
            // result without quotes.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<risultato_zippaggio, string>>(new PrintfFormat<FSharpFunc<risultato_zippaggio, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        [DebuggerTypeProxy(typeof(DiscFullResultView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        internal class _Rz_disc_full : risultato_zippaggio
        {
            [DebuggerNonUserCode]
            internal _Rz_disc_full() { }
        }

        /// <summary>
        /// Orders null before any value, then by tag, then by the double for OkResult. Example:
        /// Rz_cancelled (tag 1) against NewRz_ok(0.5) (tag 2) returns -1 without reading the
        /// double. NewRz_ok(3.0) against NewRz_ok(5.0) has equal tags and 3.0 &lt; 5.0, so it
        /// returns -1.
        /// </summary>
        public int CompareTo(risultato_zippaggio obj)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                if (!System.Object.ReferenceEquals(obj, null))
                {
                    risultato_zippaggio _ = this, _0 = obj;

                    int _2 = _ is OkResult ? 2 : (_ is _Rz_cancelled) ? 1 : 0;

                    int _3 = _0 is OkResult ? 2 : (_0 is _Rz_cancelled) ? 1 : 0;

                    if (_2 < _3) return -1;
                    else if (_2 > _3) return 1;
                    else
                    {
                        if (this is OkResult)
                        {
                            OkResult _1 = (OkResult)this;
                            OkResult _4 = (OkResult)obj;
                            // This comparer is used only when none of <, > or == holds. For
                            // doubles that happens only when at least one side is NaN.
                            System.Collections.IComparer _5 = LanguagePrimitives.GenericComparer;
                            double item = _1.item;
                            double item_ = _4.item;

                            if (item < item_) return -1;
                            else if (item > item_) return 1;
                            else if (item == item_) return 0;
                            // NaN case: F#'s generic comparer decides the order instead of the
                            // operators.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(_5, item, item_);
                        }

                        // Equal tags on a case with no payload mean the values are equal: both
                        // Rz_disc_full or both Rz_cancelled.
                        return 0;
                    }
                }

                // A non-null value sorts after null.
                return 1;
            }
            else if (!System.Object.ReferenceEquals(obj, null))
            {
                return -1;
            }

            // Reached only when both sides are null.
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException if obj is another type. Null passes through and
            // is ordered by the typed overload.
            return CompareTo((risultato_zippaggio)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo, except that the NaN fallback uses the caller's
        /// comp instead of GenericComparer.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast happens before any null check, so an object of the wrong type throws here.
            risultato_zippaggio _1 = (risultato_zippaggio)obj;
            if (!System.Object.ReferenceEquals(this, null))
            {
                if (!System.Object.ReferenceEquals((risultato_zippaggio)obj, null))
                {
                    risultato_zippaggio _ = this, _2 = _1;

                    int _3 = _ is OkResult ? 2 : (_ is _Rz_cancelled) ? 1 : 0;

                    int _4 = _2 is OkResult ? 2 : (_2 is _Rz_cancelled) ? 1 : 0;

                    if (_3 < _4) return -1;
                    else if (_3 > _4) return 1;
                    else
                    {
                        if (this is OkResult)
                        {
                            OkResult _0 = (OkResult)this;
                            OkResult _5 = (OkResult)_1;
                            double item = _0.item;
                            double item_ = _5.item;

                            if (item < item_) return -1;
                            else if (item > item_) return 1;
                            else if (item == item_) return 0;
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, item, item_);
                        }

                        return 0;
                    }
                }

                return 1;
            }
            else if (!System.Object.ReferenceEquals((risultato_zippaggio)obj, null))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The data-less cases hash to their tag: 0 for Rz_disc_full and 1 for Rz_cancelled.
        /// OkResult seeds acc = 2, and (2&lt;&lt;6)+(2&gt;&gt;2) = 128, so it returns -1640531527 +
        /// (payloadHash + 128). Overflow wraps in an unchecked context.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                int _ = 0;

                if (this is OkResult)
                {
                    OkResult x = (OkResult)this;
                    _ = 2;
                    _ = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, x.item) + ((_ << 6) + (_ >> 2)));
                    return _;
                }

                if (this is _Rz_cancelled)
                {
                    _ = 1;
                    return _;
                }

                _ = 0;
                return _;
            }

            // A null receiver hashes to 0.
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer, so the hash follows the structural equality
            // used by Equals.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Matches tags, then compares OkResult payloads with ==, so two NaN payloads are unequal
        /// here and comp is not used for the double. When both sides are null, the result is true.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                risultato_zippaggio _ = obj as risultato_zippaggio;
                if (!System.Object.ReferenceEquals(_, null))
                {
                    risultato_zippaggio _1 = this, _2 = _;

                    int _3 = _1 is OkResult ? 2 : (_1 is _Rz_cancelled) ? 1 : 0;

                    int _4 = _2 is OkResult ? 2 : (_2 is _Rz_cancelled) ? 1 : 0;

                    if (_3 == _4)
                    {
                        if (this is OkResult)
                        {
                            OkResult _0 = (OkResult)this;
                            OkResult _5 = (OkResult)_;
                            return _0.item == _5.item;
                        }

                        return true;
                    }

                    return false;
                }

                return false;
            }
            else if (!(obj != null))
            {
                // Reached only with a null receiver. It returns true only when obj is also null.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the comparer overload, this treats two NaN payloads as equal, so an OkResult
        /// holding NaN equals itself. All other doubles use ==.
        /// </summary>
        public bool Equals(risultato_zippaggio obj)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                if (!System.Object.ReferenceEquals(obj, null))
                {
                    risultato_zippaggio _ = this, _2 = obj;

                    int _3 = _ is OkResult ? 2 : (_ is _Rz_cancelled) ? 1 : 0;

                    int _4 = _2 is OkResult ? 2 : (_2 is _Rz_cancelled) ? 1 : 0;

                    if (_3 == _4)
                    {
                        if (this is OkResult)
                        {
                            OkResult _0 = (OkResult)this;
                            OkResult _5 = (OkResult)obj;
                            double item = _0.item, item_ = _5.item;

                            // x != x holds only for NaN. Example:
                            // NewRz_ok(double.NaN).Equals(NewRz_ok(double.NaN)) is true, while NaN
                            // against 1.0 falls through to == and gives false.
                            if (item != item && item_ != item_)
                            {
                                return true;
                            }

                            return item == item_;
                        }

                        return true;
                    }

                    return false;
                }

                return false;
            }
            else if (!(obj != null))
            {
                return true;
            }

            return false;
        }

        public sealed override bool Equals(object obj)
        {
            // Null and objects of other types both give false. Anything else goes to the typed
            // Equals and its NaN rule.
            risultato_zippaggio _ = obj as risultato_zippaggio;
            if (!System.Object.ReferenceEquals(_, null))
            {
                return Equals(_);
            }
            else
            {
                return false;
            }
        }

        [System.Serializable]
        [DebuggerTypeProxy(typeof(CancelledResultView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Runtime.CompilerServices.SpecialName]
        internal class _Rz_cancelled : risultato_zippaggio
        {
            [DebuggerNonUserCode]
            internal _Rz_cancelled() { }
        }

        /// <summary>
        /// The only public case class. Callers test `is OkResult` and read Item. Its constructor is
        /// internal, so code outside the assembly creates values through NewRz_ok.
        /// </summary>
        [System.Serializable]
        [DebuggerTypeProxy(typeof(OkResultView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Runtime.CompilerServices.SpecialName]
        public class OkResult : risultato_zippaggio
        {
            /// <summary>
            /// Set once in the constructor and never changed afterwards.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double item;

            [DebuggerNonUserCode]
            internal OkResult(double item) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public double Item { [DebuggerNonUserCode] get { return item; } }
        }

        /// <summary>
        /// Debugger proxies: the two data-less views expose nothing, and OkResultView exposes the
        /// double as Item.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class DiscFullResultView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal risultato_zippaggio._Rz_disc_full _obj;

            [DebuggerNonUserCode]
            public DiscFullResultView(risultato_zippaggio._Rz_disc_full obj)
            {
                _obj = obj;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal class CancelledResultView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal risultato_zippaggio._Rz_cancelled _obj;

            [DebuggerNonUserCode]
            public CancelledResultView(risultato_zippaggio._Rz_cancelled obj)
            {
                _obj = obj;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal class OkResultView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal risultato_zippaggio.OkResult _obj;

            [DebuggerNonUserCode]
            public OkResultView(risultato_zippaggio.OkResult obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public double Item { [DebuggerNonUserCode] get { return _obj.item; } }
        }
    }

    /// <summary>
    /// Immutable record with three fields and structural equality and hashing. It has no ordering,
    /// so it can key hashed collections but not sorted ones.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class label_data_frozen1 : IEquatable<label_data_frozen1>, System.Collections.IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal category_frozen1 category;

        /// <summary>
        /// In FSharpOption, None is represented by null, so this field can be null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> shortName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ad_visible_in_gf_frozen1 visibleInGrid;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public category_frozen1 ldf1_categoria { get { return category; } }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<string> ldf1_short_name { get { return shortName; } }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ad_visible_in_gf_frozen1 ldf1_visible_in_gf { get { return visibleInGrid; } }

        /// <summary>
        /// Stores the arguments as given, without validation or copying.
        /// </summary>
        public label_data_frozen1(category_frozen1 ldf1_categoria, FSharpOption<string> ldf1_short_name, ad_visible_in_gf_frozen1 ldf1_visible_in_gf)
        {
            this.category = ldf1_categoria;
            this.shortName = ldf1_short_name;
            this.visibleInGrid = ldf1_visible_in_gf;
        }

        /// <summary>
        /// Mixes fields from last to first: visibleInGrid, then shortName, then category. Each step
        /// sets acc = -1640531527 + (fieldHash + (acc&lt;&lt;6) + (acc&gt;&gt;2)). The first step
        /// starts at acc = 0 and gives -1640531527 + visibleInGrid's hash. Reordering these steps
        /// changes every hash but not equality.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                int _ = 0;

                category_frozen1 _3 = category;
                // Calls the union's comparer-aware hash, so the hash depends on its contents and
                // not its reference.
                _ = -1640531527 + (visibleInGrid.GetHashCode(comp) + ((_ << 6) + (_ >> 2)));
                // F#'s generic hash treats the option structurally: None and Some values with
                // equal strings hash alike.
                _ = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, shortName) + ((_ << 6) + (_ >> 2)));
                _ = -1640531527 + (_3.GetHashCode(comp) + ((_ << 6) + (_ >> 2)));
                return _;
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks category, then shortName, then visibleInGrid, stopping at the first mismatch and
        /// passing comp down to each. A non-record obj gives false. When both sides are null, the
        /// result is true.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                label_data_frozen1 _ = obj as label_data_frozen1;

                if (!System.Object.ReferenceEquals(_, null))
                {
                    category_frozen1 _0 = category, _5 = _.category;
                    if (_0.Equals(_5, comp))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, shortName, _.shortName))
                        {
                            ad_visible_in_gf_frozen1 _1 = visibleInGrid, _6 = _.visibleInGrid;
                            return _1.Equals(_6, comp);
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }
            else if (!(obj != null))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same field order as the comparer overload but without comp: category and visibleInGrid
        /// use their own typed Equals, and shortName uses F#'s ER equality.
        /// </summary>
        public bool Equals(label_data_frozen1 obj)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                if (!System.Object.ReferenceEquals(obj, null))
                {
                    if (category.Equals(obj.category))
                    {
                        // ER equality compares the options structurally, so None equals None and
                        // Some "x" equals Some "x".
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(shortName, obj.shortName))
                        {
                            return visibleInGrid.Equals(obj.visibleInGrid);
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }
            else if (!(obj != null))
            {
                return true;
            }

            return false;
        }

        public sealed override bool Equals(object obj)
        {
            // Null and objects of other types give false. Records go to the typed Equals.
            label_data_frozen1 _ = obj as label_data_frozen1;
            if (!System.Object.ReferenceEquals(_, null))
            {
                return Equals(_);
            }
            else
            {
                return false;
            }
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class file_key_frozen1 : IEquatable<file_key_frozen1>, System.IComparable<file_key_frozen1>, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable, IComparable
    {
        /// <summary>
        /// Compared ordinally and hashed with string.GetHashCode. Null is allowed and handled by
        /// both.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string path;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isDirectory;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ff1_path { get { return path; } }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool ff1_is_dir { get { return isDirectory; } }

        /// <summary>
        /// The path is not normalised. Because comparison is ordinal, "C:\a" and "c:\a" are
        /// different keys.
        /// </summary>
        public file_key_frozen1(string ff1_path, bool ff1_is_dir)
        {
            this.path = ff1_path;
            this.isDirectory = ff1_is_dir;
        }

        /// <summary>
        /// Orders by path first, then by isDirectory with false before true. Example: ("a", true)
        /// against ("a", false) ties on path, then 1 &gt; 0 gives 1. A path difference returns
        /// CompareOrdinal's raw value, not just -1 or 1.
        /// </summary>
        public int CompareTo(file_key_frozen1 obj)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                if (!System.Object.ReferenceEquals(obj, null))
                {
                    int _;

                    System.Collections.IComparer _2 = LanguagePrimitives.GenericComparer;
                    // String.CompareOrdinal sorts null before any string and treats two nulls as
                    // equal.
                    _ = string.CompareOrdinal(path, obj.path);
                    if (_ < 0) return _;
                    else if (_ > 0) return _;
                    _2 = LanguagePrimitives.GenericComparer;
                    bool _0 = isDirectory, _1 = obj.isDirectory;
                    // Maps booleans to 0 and 1 so that false sorts first.
                    int _3 = _0 ? 1 : 0, _4 = _1 ? 1 : 0;
                    if (_3 < _4) return -1;
                    return (_3 > _4) ? 1 : 0;
                }

                // A non-null key sorts after null. Two nulls compare as 0.
                return 1;
            }
            else if (!System.Object.ReferenceEquals(obj, null))
            {
                return -1;
            }

            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((file_key_frozen1)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo. comp is not consulted, because both fields use
        /// fixed ordinal and boolean rules.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast happens before the null checks, so an object of the wrong type throws here.
            file_key_frozen1 _1 = (file_key_frozen1)obj;
            if (!System.Object.ReferenceEquals(this, null))
            {
                if (!System.Object.ReferenceEquals((file_key_frozen1)obj, null))
                {
                    int _;

                    _ = string.CompareOrdinal(path, _1.path);
                    if (_ < 0) return _;
                    else if (_ > 0) return _;
                    {
                        bool _0 = isDirectory, _2 = _1.isDirectory;
                        int _3 = _0 ? 1 : 0, _4 = _2 ? 1 : 0;
                        if (_3 < _4) return -1;
                        else if (_3 > _4) return 1;
                        return 0;
                    }
                }

                return 1;
            }
            else if (!System.Object.ReferenceEquals((file_key_frozen1)obj, null))
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Mixes isDirectory first, then path. Trace with isDirectory true: acc = -1640531527 + (1
        /// + 0) = -1640531526. Then acc = -1640531527 + (pathHash + (acc&lt;&lt;6) +
        /// (acc&gt;&gt;2)). string.GetHashCode is not guaranteed to stay the same across processes,
        /// so these hashes should not be stored.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                int _ = 0;

                _ = -1640531527 + ((isDirectory ? 1 : 0) + ((_ << 6) + (_ >> 2)));
                int _3 = -1640531527;
                string _0 = path;
                // A null path contributes 0 instead of calling GetHashCode on null.
                int _2 = ((object)_0 == null) ? 0 : _0.GetHashCode();
                _ = _3 + (_2 + ((_ << 6) + (_ >> 2)));
                return _;
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            // comp is ignored for both fields, so this gives the same value as GetHashCode(comp)
            // with any comparer.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                file_key_frozen1 _ = obj as file_key_frozen1;

                if (!System.Object.ReferenceEquals(_, null))
                {
                    // Static String.Equals is ordinal and null-safe, and two null paths count as
                    // equal. This matches CompareTo returning 0.
                    return String.Equals(path, _.path) ? isDirectory == _.isDirectory : false;
                }

                return false;
            }
            else if (!(obj != null))
            {
                return true;
            }

            return false;
        }

        public bool Equals(file_key_frozen1 obj)
        {
            if (!System.Object.ReferenceEquals(this, null))
            {
                if (!System.Object.ReferenceEquals(obj, null))
                {
                    // True exactly when CompareTo would return 0, so sorted and hashed collections
                    // agree on which keys are duplicates.
                    return String.Equals(path, obj.path) ? isDirectory == obj.isDirectory : false;
                }

                return false;
            }
            else if (!(obj != null))
            {
                return true;
            }

            return false;
        }
    }
}
