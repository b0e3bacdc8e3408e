/*
 * Gives two closed sets of cases value semantics: equality, hashing and ordering that compare a
 * case first and its data second. formula_key is an abstract base with two subclasses: FkTabble
 * wraps one phTabble and FkCombo wraps an F# list of phTabble. Its comparisons rank FkTabble below
 * FkCombo, then compare the payloads. what_canvas_to_put_tabble_into stores an integer tag and
 * shares one static instance for each case that carries no data. The two cases that carry a
 * ctInDbFormat are built through factory methods, and ordering compares tags first and those
 * payloads second.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

public static partial class Tabbles_decl
{
    abstract public partial class formula_key : IEquatable<formula_key>, IStructuralEquatable, IComparable<formula_key>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Orders keys by case first, then by payload using F# generic comparison. A null argument
        /// sorts before any key, and two nulls compare equal.
        /// </summary>
        public int CompareTo(formula_key obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The case is reduced to a rank of 0 for FkTabble and 1 for FkCombo, so keys
                    // of different subclasses never reach the payload casts below.
                    int num = (this is formula_key.FkCombo) ? 1 : 0;
                    int num2 = (obj is formula_key.FkCombo) ? 1 : 0;
                    if (num == num2)
                    {
                        // Equal ranks mean both keys are the same subclass, so casting the
                        // argument to the same type as this one cannot fail.
                        if (this is formula_key.FkTabble)
                        {
                            formula_key.FkTabble fkTabble = (formula_key.FkTabble)this;
                            formula_key.FkTabble fkTabble2 = (formula_key.FkTabble)obj;
                            IComparer genericComparer = LanguagePrimitives.GenericComparer;
                            phTabble item = fkTabble.item;
                            phTabble item2 = fkTabble2.item;
                            return item.CompareTo(item2, genericComparer);
                        }
                        formula_key.FkCombo fkCombo = (formula_key.FkCombo)this;
                        formula_key.FkCombo fkCombo2 = (formula_key.FkCombo)obj;
                        IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                        FSharpList<phTabble> item3 = fkCombo.item;
                        FSharpList<phTabble> item4 = fkCombo2.item;
                        // F# lists compare element by element with the given comparer, so [a]
                        // orders before [a; b], and the first differing phTabble decides
                        // otherwise.
                        return item3.CompareTo(item4, genericComparer2);
                    }
                    // Rank difference decides mixed cases: an FkTabble against an FkCombo gives 0
                    // - 1 = -1, so every FkTabble sorts ahead of every FkCombo.
                    return num - num2;
                }
                // A non-null key against a null one returns 1, placing null first in any sorted
                // sequence.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts directly, so passing an object that is not a formula_key throws
        /// InvalidCastException; a null argument casts to null and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((formula_key)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload, but the caller's comparer is handed down to the
        /// payload comparisons. This lets structural comparison of an enclosing value use one
        /// comparer throughout.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            formula_key fkobj = (formula_key)obj;
            if (this != null)
            {
                if (fkobj != null)
                {
                    int num = (this is formula_key.FkCombo) ? 1 : 0;
                    int num2 = (fkobj is formula_key.FkCombo) ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is formula_key.FkTabble)
                        {
                            formula_key.FkTabble fkTabble = (formula_key.FkTabble)this;
                            formula_key.FkTabble fkTabble2 = (formula_key.FkTabble)fkobj;
                            return fkTabble.item.CompareTo(fkTabble2.item, comp);
                        }
                        formula_key.FkCombo fkCombo = (formula_key.FkCombo)this;
                        formula_key.FkCombo fkCombo2 = (formula_key.FkCombo)fkobj;
                        return fkCombo.item.CompareTo(fkCombo2.item, comp);
                    }
                    return num - num2;
                }
                return 1;
            }
            if (fkobj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Mixes a per-case number into the payload hash so that an FkTabble and an FkCombo with
        /// equal-hashing payloads still tend to get different codes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                if (this is formula_key.FkTabble)
                {
                    formula_key.FkTabble fkTabble = (formula_key.FkTabble)this;
                    num = 0;
                    // For FkTabble the case number is 0, so (0 << 6) + (0 >> 2) adds nothing and
                    // the result is the constant plus the phTabble's hash.
                    return -1640531527 + (fkTabble.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                }
                formula_key.FkCombo fkCombo = (formula_key.FkCombo)this;
                num = 1;
                // For FkCombo the case number is 1, giving (1 << 6) + (1 >> 2) = 64 + 0 = 64 on
                // top of the constant and the list's hash.
                return -1640531527 + (fkCombo.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
            return 0;
        }

        /// <summary>
        /// Uses F# generic equality hashing, the comparer that pairs with the F# generic equality
        /// used by the typed Equals for combo lists.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality with a caller-supplied comparer. Because the argument is taken with
        /// "as", an object of any other type compares unequal instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                formula_key fkobj = obj as formula_key;
                if (fkobj != null)
                {
                    int num = (this is formula_key.FkCombo) ? 1 : 0;
                    int num2 = (fkobj is formula_key.FkCombo) ? 1 : 0;
                    // Keys of different cases are never equal, whatever their payloads hold.
                    if (num == num2)
                    {
                        if (this is formula_key.FkTabble)
                        {
                            formula_key.FkTabble fkTabble = (formula_key.FkTabble)this;
                            formula_key.FkTabble fkTabble2 = (formula_key.FkTabble)fkobj;
                            phTabble item = fkTabble.item;
                            phTabble item2 = fkTabble2.item;
                            return item.Equals(item2, comp);
                        }
                        formula_key.FkCombo fkCombo = (formula_key.FkCombo)this;
                        formula_key.FkCombo fkCombo2 = (formula_key.FkCombo)fkobj;
                        FSharpList<phTabble> item3 = fkCombo.item;
                        FSharpList<phTabble> item4 = fkCombo2.item;
                        return item3.Equals(item4, comp);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Typed equality: same case and equal payload. An FkTabble uses the phTabble's own Equals,
        /// and an FkCombo compares its lists with F# generic equality.
        /// </summary>
        public bool Equals(formula_key obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = (this is formula_key.FkCombo) ? 1 : 0;
                    int num2 = (obj is formula_key.FkCombo) ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is formula_key.FkTabble)
                        {
                            formula_key.FkTabble fkTabble = (formula_key.FkTabble)this;
                            formula_key.FkTabble fkTabble2 = (formula_key.FkTabble)obj;
                            return fkTabble.item.Equals(fkTabble2.item);
                        }
                        formula_key.FkCombo fkCombo = (formula_key.FkCombo)this;
                        formula_key.FkCombo fkCombo2 = (formula_key.FkCombo)obj;
                        // The equivalence-relation form of F# generic equality compares the two
                        // lists element by element, so a list equals only a list of the same
                        // length with equal items in order.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<phTabble>>(fkCombo.item, fkCombo2.item);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Null and objects of other types fail the "as" cast and give false; any formula_key goes
        /// through the typed Equals above.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            formula_key fkobj = obj as formula_key;
            if (fkobj != null)
            {
                return Equals(fkobj);
            }
            return false;
        }

        /// <summary>
        /// Key case holding a single phTabble; it ranks first in ordering and adds 0 to its hash.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(FkTabbleDebugTypeProxy))]
        public class FkTabble : formula_key
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public phTabble Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly phTabble item;

            /// <summary>
            /// The internal constructor means instances are created only inside this assembly; the
            /// payload is stored as given, without checks.
            /// </summary>
            [DebuggerNonUserCode]
            internal FkTabble(phTabble item)
                : base()
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Key case holding an ordered list of phTabble. It ranks after every FkTabble, and its
        /// equality and ordering depend on list order.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(FkComboDebugTypeProxy))]
        public class FkCombo : formula_key
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FSharpList<phTabble> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<phTabble> item;

            [DebuggerNonUserCode]
            internal FkCombo(FSharpList<phTabble> item)
                : base()
            {
                // The list is stored as given, and an empty list is accepted, so two empty combos
                // are equal and compare as 0.
                this.item = item;
            }
        }

        /// <summary>
        /// Debugger view for FkTabble, which shows only the wrapped phTabble under the name Item.
        /// </summary>
        internal class FkTabbleDebugTypeProxy
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public phTabble Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FkTabble _obj;

            [DebuggerNonUserCode]
            public FkTabbleDebugTypeProxy(FkTabble obj)
            {
                _obj = obj;
            }
        }

        /// <summary>
        /// Debugger view for FkCombo, which shows only its list under the name Item.
        /// </summary>
        internal class FkComboDebugTypeProxy
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FSharpList<phTabble> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FkCombo _obj;

            [DebuggerNonUserCode]
            public FkComboDebugTypeProxy(FkCombo obj)
            {
                _obj = obj;
            }
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public partial class what_canvas_to_put_tabble_into : IEquatable<what_canvas_to_put_tabble_into>, IStructuralEquatable, IComparable<what_canvas_to_put_tabble_into>, IComparable, IStructuralComparable
    {
        
        /// <summary>
        /// Case number from 0 to 7; Tag returns it, every Is property tests it and the comparisons
        /// order by it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Cases without data share one instance each, built once at type initialization and handed
        /// out by the static properties below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly what_canvas_to_put_tabble_into _unique_WctptiDesktop = new what_canvas_to_put_tabble_into(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly what_canvas_to_put_tabble_into _unique_Wctpti_atb = new what_canvas_to_put_tabble_into(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly what_canvas_to_put_tabble_into _unique_WctChildOfOpenTabble = new what_canvas_to_put_tabble_into(2);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly what_canvas_to_put_tabble_into _unique_WctTreeCombinableChildren = new what_canvas_to_put_tabble_into(3);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly what_canvas_to_put_tabble_into _unique_WctTreeFp = new what_canvas_to_put_tabble_into(4);

        /// <summary>
        /// Tag 6 is the last data-free case; tags 5 and 7 carry a ctInDbFormat and so get no shared
        /// instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly what_canvas_to_put_tabble_into _unique_Wctpti_dialog = new what_canvas_to_put_tabble_into(6);

        /// <summary>
        /// Internal so that only this assembly can choose a tag; nothing here checks that the value
        /// is one of the known cases.
        /// </summary>
        [DebuggerNonUserCode]
        internal what_canvas_to_put_tabble_into(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static what_canvas_to_put_tabble_into WctptiDesktop
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_WctptiDesktop;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWctptiDesktop
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static what_canvas_to_put_tabble_into Wctpti_atb
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_Wctpti_atb;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWctpti_atb
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static what_canvas_to_put_tabble_into WctChildOfOpenTabble
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_WctChildOfOpenTabble;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWctChildOfOpenTabble
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static what_canvas_to_put_tabble_into WctTreeCombinableChildren
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                return _unique_WctTreeCombinableChildren;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWctTreeCombinableChildren
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static what_canvas_to_put_tabble_into WctTreeFp
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return _unique_WctTreeFp;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWctTreeFp
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        /// <summary>
        /// Builds a new tag-5 value around the given ctInDbFormat; each call allocates, unlike the
        /// data-free cases.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static what_canvas_to_put_tabble_into NewWctpti_file_panel(
            ctInDbFormat item)
        {
            return new Wctpti_file_panel(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWctpti_file_panel
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 5;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static what_canvas_to_put_tabble_into Wctpti_dialog
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            get
            {
                return _unique_Wctpti_dialog;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWctpti_dialog
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 6;
            }
        }

        /// <summary>
        /// Builds a new tag-7 value around the given ctInDbFormat; it is the only case that
        /// CompareTo reaches through its default branch.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static what_canvas_to_put_tabble_into NewWctTabblesMenu(
            ctInDbFormat item)
        {
            return new WctTabblesMenu(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWctTabblesMenu
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 7;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<what_canvas_to_put_tabble_into, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Orders values by tag first. Equal tags of the data-free cases compare as 0, and equal
        /// data-carrying tags compare their ctInDbFormat with F# generic comparison.
        /// </summary>
        public int CompareTo(what_canvas_to_put_tabble_into obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        // Both sides share a tag here, so the casts inside each branch match the
                        // other value's runtime type as well.
                        switch (Tag)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 6:
                                return 0;
                            // Tag 5: two file-panel values order as their ctInDbFormat payloads
                            // do.
                            case 5:
                                {
                                    Wctpti_file_panel wctpti_file_panel = (Wctpti_file_panel)this;
                                    Wctpti_file_panel wctpti_file_panel2 = (Wctpti_file_panel)obj;
                                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                    ctInDbFormat item = wctpti_file_panel.item;
                                    ctInDbFormat item2 = wctpti_file_panel2.item;
                                    return item.CompareTo(item2, genericComparer);
                                }
                            // Any tag not listed above lands here and is cast to WctTabblesMenu;
                            // of the tags defined in this file, only 7 does.
                            default:
                                {
                                    WctTabblesMenu wctTabblesMenu = (WctTabblesMenu)this;
                                    WctTabblesMenu wctTabblesMenu2 = (WctTabblesMenu)obj;
                                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                    ctInDbFormat item = wctTabblesMenu.item;
                                    ctInDbFormat item2 = wctTabblesMenu2.item;
                                    return item.CompareTo(item2, genericComparer);
                                }
                        }
                    }
                    // Different tags order by subtraction, so for example WctptiDesktop (0)
                    // against Wctpti_dialog (6) returns -6; callers should test only the sign.
                    return num - num2;
                }
                // A null argument sorts first, matching the rule in formula_key.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts directly, so passing a non-matching object throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((what_canvas_to_put_tabble_into)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload, with the caller's comparer passed to the payload
        /// comparisons in tags 5 and 7.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            what_canvas_to_put_tabble_into obj2 = (what_canvas_to_put_tabble_into)obj;
            if (this != null)
            {
                // Testing the original argument for null is the same as testing the cast result,
                // because a null cast stays null.
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj2._tag;
                    if (num == num2)
                    {
                        switch (Tag)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 6:
                                return 0;
                            case 5:
                                {
                                    Wctpti_file_panel wctpti_file_panel = (Wctpti_file_panel)this;
                                    Wctpti_file_panel wctpti_file_panel2 = (Wctpti_file_panel)obj2;
                                    ctInDbFormat item = wctpti_file_panel.item;
                                    ctInDbFormat item2 = wctpti_file_panel2.item;
                                    return item.CompareTo(item2, comp);
                                }
                            default:
                                {
                                    WctTabblesMenu wctTabblesMenu = (WctTabblesMenu)this;
                                    WctTabblesMenu wctTabblesMenu2 = (WctTabblesMenu)obj2;
                                    ctInDbFormat item = wctTabblesMenu.item;
                                    ctInDbFormat item2 = wctTabblesMenu2.item;
                                    return item.CompareTo(item2, comp);
                                }
                        }
                    }
                    return num - num2;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }
    }
}
