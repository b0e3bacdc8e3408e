/*
 * Defines three immutable tagged-union types: categOptWithData, categOpt and formula_key. Each is
 * an abstract base whose cases are nested subclasses, and the case is found with type tests rather
 * than a stored tag field. For the two option-like types, hashing, equality and (for categOpt)
 * ordering first compare which case each value is, and then compare the payload fields only when
 * both values are the "some" case. The "none" cases carry no data, so any two of them are equal
 * and hash to 0. The nested debug-view classes only shape what a debugger shows.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
    public abstract partial class categOptWithData : IEquatable<categOptWithData>, IStructuralEquatable
    {
        /// <summary>
        /// Renders the value through FSharp.Core's "%A" structured printf formatting; the
        /// DebuggerDisplay attributes on the case classes call this to build their debugger text.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<categOptWithData, string>>(
                new PrintfFormat<FSharpFunc<categOptWithData, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Folds each payload field of the some case into an accumulator that starts at the case
        /// index 1, so equal values always give equal hashes. The comparer is passed on for the
        /// Color and string-option fields, and the int field is added directly.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num1 = 0;
                // The none case has no fields, so every none instance hashes to 0 whatever
                // comparer is passed.
                if (this is _Cow_none)
                {
                    num1 = 0;
                    return num1;
                }
                Cow_some some = (Cow_some)this;
                num1 = 1;
                // Each step adds the field hash to a shifted copy of the accumulator plus a fixed
                // constant, so field order changes the result. The fields are folded in reverse
                // order: item3, then item2, then item1.
                num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, some.item3) + ((num1 << 6) + (num1 >> 2)));
                num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Color>(comp, some.item2) + ((num1 << 6) + (num1 >> 2)));
                num1 = -1640531527 + (some.item1 + ((num1 << 6) + (num1 >> 2)));
                return num1;
            }
            return 0;
        }

        /// <summary>
        /// Routes the parameterless hash through the F# generic equality comparer so that it
        /// matches the structural overload.
        /// </summary>
        [DebuggerNonUserCode]
        public sealed override int GetHashCode()
        {
            IEqualityComparer genericEqualityComparer = LanguagePrimitives.GenericEqualityComparer;
            return this.GetHashCode(genericEqualityComparer);
        }

        /// <summary>
        /// Structural equality with a caller-supplied comparer. Any object that is not a
        /// categOptWithData, including null, gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                categOptWithData obj1 = obj as categOptWithData;
                if (obj1 != null)
                {
                    // Maps each value to 0 for none or 1 for some. Values of different cases are
                    // unequal before any field is read.
                    int num1 = this is Cow_some ? 1 : 0;
                    int num2 = obj1 is Cow_some ? 1 : 0;
                    if (num1 == num2)
                    {
                        if (this is Cow_some)
                        {
                            Cow_some cowSome = (Cow_some)this;
                            Cow_some objB = (Cow_some)obj1;
                            // The int is compared first and short-circuits, so the comparer is
                            // consulted for the Color and option fields only while the earlier
                            // fields still match.
                            return cowSome.item1 == objB.item1
                                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Color>(comp, cowSome.item2, objB.item2)
                                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, cowSome.item3, objB.item3);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Typed equality with the same case-then-fields logic as the overload above. It uses
        /// FSharp.Core's equivalence-relation equality for the Color and option fields instead of a
        /// passed-in comparer.
        /// </summary>
        public bool Equals(categOptWithData obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num1 = this is Cow_some ? 1 : 0;
                    int num2 = obj is Cow_some ? 1 : 0;
                    if (num1 == num2)
                    {
                        if (this is Cow_some)
                        {
                            Cow_some item1 = (Cow_some)this;
                            Cow_some item2 = (Cow_some)obj;
                            return item1.item1 == item2.item1
                                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Color>(item1.item2, item2.item2)
                                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(item1.item3, item2.item3);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Returns false for anything that is not a categOptWithData and otherwise defers to the
        /// typed Equals. This keeps it consistent with the sealed GetHashCode override.
        /// </summary>
        [DebuggerNonUserCode]
        public sealed override bool Equals(object obj)
        {
            categOptWithData other = obj as categOptWithData;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Data-free case. Equality and hashing treat every instance alike, so identity never
        /// matters.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(CowNoneDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Cow_none : categOptWithData
        {
            [DebuggerNonUserCode]
            internal _Cow_none()
            {
            }
        }

        /// <summary>
        /// Case carrying an int, a WPF Color and an optional string. The fields are readonly and
        /// set only in the constructor, so a value never changes after it is built.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(CowSomeDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Cow_some : categOptWithData
        {
            /// <summary>
            /// Raw fields are hidden from the debugger. The CowSomeDebugView proxy shows them as Item1 to Item3
            /// instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Color item2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<string> item3;

            /// <summary>
            /// The constructor is internal, so code outside the assembly cannot call it to build
            /// this case directly.
            /// </summary>
            [DebuggerNonUserCode]
            internal Cow_some(int item1, Color item2, FSharpOption<string> item3)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            /// <summary>
            /// The FSharp.Core mapping attribute records this as field 0 of union case 1. The
            /// attributes on Item2 and Item3 use field indexes 1 and 2, matching the constructor
            /// order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public int Item1 => this.item1;

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public Color Item2 => this.item2;

            [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
            [DebuggerNonUserCode]
            public FSharpOption<string> Item3 => this.item3;
        }

        /// <summary>
        /// Debugger proxy for the none case. It exposes no members because the case has no data.
        /// </summary>
        [SpecialName]
        internal class CowNoneDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal _Cow_none _obj;

            [DebuggerNonUserCode]
            public CowNoneDebugView(_Cow_none obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy that reads the hidden fields of the wrapped Cow_some and shows them as
        /// Item1 to Item3.
        /// </summary>
        [SpecialName]
        internal class CowSomeDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Cow_some _obj;

            [DebuggerNonUserCode]
            public CowSomeDebugView(Cow_some obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public int Item1 => this._obj.item1;

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public Color Item2 => this._obj.item2;

            [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
            [DebuggerNonUserCode]
            public FSharpOption<string> Item3 => this._obj.item3;
        }
    }

    /// <summary>
    /// Option-like union over an int category value. Unlike categOptWithData, it also supports
    /// ordering through IComparable and IStructuralComparable.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class categOpt :
        IEquatable<categOpt>,
        IStructuralEquatable,
        IComparable<categOpt>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// Shared none instance created once when the type is initialised, so Co_none does not
        /// allocate a new object on each access.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly categOpt _unique_Co_none = new _Co_none();

        [DebuggerNonUserCode]
        internal categOpt()
        {
        }

        /// <summary>
        /// Always returns the same shared instance. Equality does not depend on this, because any
        /// two _Co_none values compare equal by case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static categOpt Co_none
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return categOpt._unique_Co_none; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCo_none => this is _Co_none;

        /// <summary>
        /// Allocates a new Co_some on each call. Two values built from the same int are equal under
        /// Equals and CompareTo but are separate objects.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static categOpt NewCo_some(int item)
        {
            return new categOpt.Co_some(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCo_some => this is categOpt.Co_some;

        /// <summary>
        /// Gives 1 for Co_some and 0 for anything else, which matches the union-case indexes in the
        /// CompilationMapping attributes.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get =>
                this is categOpt.Co_some
                    ? 1
                    : 0;
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<categOpt, string>>(
                new PrintfFormat<FSharpFunc<categOpt, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Orders by case first and then by the int payload. The int comparison uses explicit
        /// less-than and greater-than tests, so it cannot overflow the way subtracting the two ints
        /// could.
        /// </summary>
        public int CompareTo(categOpt obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num1 = this is categOpt.Co_some ? 1 : 0;
                    int num2 = obj is categOpt.Co_some ? 1 : 0;
                    if (num1 == num2)
                    {
                        if (this is categOpt.Co_some)
                        {
                            categOpt.Co_some some1 = (categOpt.Co_some)this;
                            categOpt.Co_some some2 = (categOpt.Co_some)obj;
                            int item1 = some1.item;
                            int item2 = some2.item;
                            if (item1 < item2)
                            {
                                return -1;
                            }
                            return item1 > item2 ? 1 : 0;
                        }
                        return 0;
                    }
                    // The case flags are 0 or 1, so this returns -1 or 1: a none value sorts
                    // before any some value, and a some value sorts after any none value.
                    return num1 - num2;
                }
                return 1;
            }
            // Reached only when this is null: null equals null and sorts before any non-null
            // value.
            return obj != null ? -1 : 0;
        }

        /// <summary>
        /// Casts without a type check, so an object of another type throws InvalidCastException. A
        /// null argument becomes a null categOpt, and the typed CompareTo returns 1 for it.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((categOpt)obj);
        }

        /// <summary>
        /// Follows the same logic as the typed CompareTo. The comparer is never used because the
        /// only payload is an int, which is compared directly.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            categOpt objB = (categOpt)obj;
            if (this != null)
            {
                if (objB != null)
                {
                    int num1 = this is categOpt.Co_some ? 1 : 0;
                    int num2 = objB is categOpt.Co_some ? 1 : 0;
                    if (num1 == num2)
                    {
                        if (this is categOpt.Co_some)
                        {
                            categOpt.Co_some some1 = (categOpt.Co_some)this;
                            categOpt.Co_some some2 = (categOpt.Co_some)objB;
                            int item1 = some1.item;
                            int item2 = some2.item;
                            if (item1 < item2)
                            {
                                return -1;
                            }
                            return item1 > item2 ? 1 : 0;
                        }
                        return 0;
                    }
                    return num1 - num2;
                }
                return 1;
            }
            return objB != null ? -1 : 0;
        }

        /// <summary>
        /// Example: Co_some with item 5 starts at 1 and adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64
        /// to the item, giving 69, and then adds the constant to get -1640531458. Any none value
        /// gives 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num1 = 0;
                if (this is categOpt._Co_none)
                {
                    num1 = 0;
                    return num1;
                }
                categOpt.Co_some some = (categOpt.Co_some)this;
                num1 = 1;
                num1 = -1640531527 + (some.item + ((num1 << 6) + (num1 >> 2)));
                return num1;
            }
            return 0;
        }

        [DebuggerNonUserCode]
        public sealed override int GetHashCode()
        {
            IEqualityComparer genericEqualityComparer = LanguagePrimitives.GenericEqualityComparer;
            return this.GetHashCode(genericEqualityComparer);
        }

        /// <summary>
        /// The comparer goes unused because the payload is a single int. Equality reduces to
        /// matching case and, for the some case, equal ints.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                categOpt obj1 = obj as categOpt;
                if (obj1 != null)
                {
                    int num1 = this is categOpt.Co_some ? 1 : 0;
                    int num2 = obj1 is categOpt.Co_some ? 1 : 0;
                    if (num1 == num2)
                    {
                        if (this is categOpt.Co_some)
                        {
                            categOpt.Co_some cowSome = (categOpt.Co_some)this;
                            return cowSome.item == ((categOpt.Co_some)obj1).item;
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Typed equality matching the comparer overload: the cases must match, and Co_some values
        /// must hold the same int.
        /// </summary>
        public bool Equals(categOpt obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num1 = this is categOpt.Co_some ? 1 : 0;
                    int num2 = obj is categOpt.Co_some ? 1 : 0;
                    if (num1 == num2)
                    {
                        if (this is categOpt.Co_some)
                        {
                            categOpt.Co_some item1 = (categOpt.Co_some)this;
                            return item1.item == ((categOpt.Co_some)obj).item;
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Non-categOpt objects, including null, give false. Everything else goes to the typed
        /// Equals so that equality agrees with GetHashCode.
        /// </summary>
        [DebuggerNonUserCode]
        public sealed override bool Equals(object obj)
        {
            categOpt other = obj as categOpt;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Internal none case. Outside code reaches it only through Co_none.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(CoNoneDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Co_none : categOpt
        {
            [DebuggerNonUserCode]
            internal _Co_none()
            {
            }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(CoSomeDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Co_some : categOpt
        {
            /// <summary>
            /// The single int payload, read by the equality, hashing and ordering members of
            /// categOpt.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal Co_some(int item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public int Item => this.item;
        }

        /// <summary>
        /// Debugger proxy for the none case. It shows nothing because the case carries no data.
        /// </summary>
        [SpecialName]
        internal class CoNoneDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal _Co_none _obj;

            [DebuggerNonUserCode]
            public CoNoneDebugView(_Co_none obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy that shows the hidden item field of a Co_some as Item.
        /// </summary>
        [SpecialName]
        internal class CoSomeDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Co_some _obj;

            [DebuggerNonUserCode]
            public CoSomeDebugView(Co_some obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public int Item => this._obj.item;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class formula_key :
        IEquatable<formula_key>,
        IStructuralEquatable,
        IComparable<formula_key>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// The constructor is internal, which keeps the outside assembly from deriving new cases
        /// from formula_key.
        /// </summary>
        [DebuggerNonUserCode]
        internal formula_key()
        {
        }

        /// <summary>
        /// Wraps a single phTabble in a new case object each time it is called.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static formula_key NewFkTabble(phTabble item)
        {
            return new formula_key.FkTabble(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFkTabble => this is formula_key.FkTabble;

        /// <summary>
        /// Wraps an F# immutable list of phTabble values. The list is stored as given, so an empty
        /// list is not rejected here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static formula_key NewFkCombo(FSharpList<phTabble> item)
        {
            return new formula_key.FkCombo(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFkCombo => this is formula_key.FkCombo;

        /// <summary>
        /// Gives 1 for FkCombo and 0 otherwise. Every value that is not an FkCombo is reported as
        /// tag 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get =>
                this is formula_key.FkCombo
                    ? 1
                    : 0;
        }

        /// <summary>
        /// Builds the debugger text for formula_key values through the same "%A" structured
        /// formatting used by the other two unions.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<formula_key, string>>(
                new PrintfFormat<FSharpFunc<formula_key, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
    }
}
