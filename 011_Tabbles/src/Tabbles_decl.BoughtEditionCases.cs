/*
 * Supplies the structural comparison, hashing and equality for the bought-edition union, plus the
 * case classes and debugger proxies that carry and show each case's licenseData. Every value holds
 * an integer tag set by its case constructor: 0 corporate, 1 business, 3 student, 4 home and 5
 * basic. Tag 2 carries no licenseData in this code. Each comparer first compares tags and, only
 * when they match, casts both sides to the same case class and hands off to licenseData's own
 * CompareTo, Equals or GetHashCode. A second union for partially known editions holds serial
 * strings or an optional trial date, and its static New factories fix the tag that its Is
 * properties test.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl {
    public partial class tabbles_version_you_have_bought : IEquatable<tabbles_version_you_have_bought>, 
        System.Collections.IStructuralEquatable, IComparable<tabbles_version_you_have_bought>, IComparable, 
        System.Collections.IStructuralComparable {

        /// <summary>
        /// Orders first by case tag and then by payload, delegating payload order to
        /// licenseData.CompareTo with the same comparer. A null value sorts before any non-null
        /// one. obj is cast directly, not with "as", so passing an object of another type throws
        /// InvalidCastException instead of returning a result.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            tabbles_version_you_have_bought other = (tabbles_version_you_have_bought) obj;
            if (this != null) {
                if (other != null) {
                    int thisTag = _tag;
                    int otherTag = other._tag;
                    // Only equal tags guarantee that both objects are the same case class, so the
                    // casts inside the switch cannot fail.
                    if (thisTag == otherTag) {
                        licenseData thisItem;
                        licenseData otherItem;
                        switch (Tag) {
                            case 0:
                                thisItem = ((Tv_corporate_v3) this).item;
                                otherItem = ((Tv_corporate_v3) other).item;
                                return thisItem.CompareTo(otherItem, comp);
                            case 1:
                                thisItem = ((Tv_business_v3) this).item;
                                otherItem = ((Tv_business_v3) other).item;
                                return thisItem.CompareTo(otherItem, comp);
                            case 3:
                                thisItem = ((Tv_student_v3) this).item;
                                otherItem = ((Tv_student_v3) other).item;
                                return thisItem.CompareTo(otherItem, comp);
                            case 4:
                                thisItem = ((Tv_home_v3) this).item;
                                otherItem = ((Tv_home_v3) other).item;
                                return thisItem.CompareTo(otherItem, comp);
                            case 5:
                                thisItem = ((Tv_basic_v3) this).item;
                                otherItem = ((Tv_basic_v3) other).item;
                                return thisItem.CompareTo(otherItem, comp);
                            // Reached for tag 2, which has no licenseData to compare here, so two
                            // values with that tag compare as equal.
                            default:
                                return 0;
                        }
                    }
                    // With different tags the case position decides the order. For example,
                    // business (1) against home (4) gives 1 - 4 = -3, so callers should test only
                    // the sign. Tags stay within 0 to 5, so the subtraction cannot overflow.
                    return thisTag - otherTag;
                }
                // A non-null value sorts after a null one.
                return 1;
            }
            // Reached only when this is null: null equals null (0) and sorts before anything else
            // (-1).
            if (other != null) {
                return -1;
            }
            return 0;
        }
    
        /// <summary>
        /// Mixes the case tag into the payload hash, so equal payloads under different cases
        /// usually hash apart. For each payload case the hash is -1640531527 + itemHash + ((tag
        /// &lt;&lt; 6) + (tag &gt;&gt; 2)). For student (3) that is 192 + 0, so the result is
        /// -1640531527 + itemHash + 192.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            if (this != null) {
                int hash = 0;
                switch (Tag) {
                    case 1:
                        hash = 1;
                        hash = -1640531527 + (((Tv_business_v3) this).item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    // Tag 2 has no payload, so its hash is just the tag value 2.
                    case 2:
                        hash = 2;
                        return hash;
                    case 3:
                        hash = 3;
                        hash = -1640531527 + (((Tv_student_v3) this).item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    case 4:
                        hash = 4;
                        hash = -1640531527 + (((Tv_home_v3) this).item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    case 5:
                        hash = 5;
                        hash = -1640531527 + (((Tv_basic_v3) this).item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    // Handles tag 0 (corporate). Here (0 << 6) + (0 >> 2) is 0, so the result is
                    // the fixed constant plus the licenseData hash.
                    default:
                        hash = 0;
                        hash = -1640531527 + (((Tv_corporate_v3) this).item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                }
            }
            // A null value hashes to 0, matching the null branches in Equals and CompareTo.
            return 0;
        }

        /// <summary>
        /// Uses the F# generic equality comparer so that this hash agrees with Equals(object, comp)
        /// when that comparer is used, as hash-based collections require.
        /// </summary>
        public sealed override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality under a supplied comparer. Unlike CompareTo, obj is read with "as",
        /// so a null or foreign object returns false instead of throwing.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            if (this != null) {
                tabbles_version_you_have_bought other = obj as tabbles_version_you_have_bought;
                if (other != null) {
                    int thisTag = _tag;
                    int otherTag = other._tag;
                    // Different tags mean different cases, so the values differ whatever their
                    // payloads.
                    if (thisTag == otherTag) {
                        licenseData thisItem;
                        licenseData otherItem;
                        switch (Tag) {
                            case 0:
                                thisItem = ((Tv_corporate_v3) this).item;
                                otherItem = ((Tv_corporate_v3) other).item;
                                return thisItem.Equals(otherItem, comp);
                            case 1:
                                thisItem = ((Tv_business_v3) this).item;
                                otherItem = ((Tv_business_v3) other).item;
                                return thisItem.Equals(otherItem, comp);
                            case 3:
                                thisItem = ((Tv_student_v3) this).item;
                                otherItem = ((Tv_student_v3) other).item;
                                return thisItem.Equals(otherItem, comp);
                            case 4:
                                thisItem = ((Tv_home_v3) this).item;
                                otherItem = ((Tv_home_v3) other).item;
                                return thisItem.Equals(otherItem, comp);
                            case 5:
                                thisItem = ((Tv_basic_v3) this).item;
                                otherItem = ((Tv_basic_v3) other).item;
                                return thisItem.Equals(otherItem, comp);
                            default:
                                // Tag 2 has no payload, so a matching tag alone makes the values
                                // equal.
                                return true;
                        }
                    }
                    return false;
                }
                return false;
            }
            // Reached only when this is null: equal only to another null.
            return obj == null;
        }

        /// <summary>
        /// Typed equality, used by IEquatable and by Equals(object). It follows the same
        /// tag-then-payload path but calls licenseData.Equals without a comparer.
        /// </summary>
        public bool Equals(tabbles_version_you_have_bought obj) {
            if (this != null) {
                if (obj != null) {
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag) {
                        switch (Tag) {
                            case 0:
                                return ((Tv_corporate_v3) this).item.Equals(((Tv_corporate_v3) obj).item);
                            case 1:
                                return ((Tv_business_v3) this).item.Equals(((Tv_business_v3) obj).item);
                            case 3:
                                return ((Tv_student_v3) this).item.Equals(((Tv_student_v3) obj).item);
                            case 4:
                                return ((Tv_home_v3) this).item.Equals(((Tv_home_v3) obj).item);
                            case 5:
                                return ((Tv_basic_v3) this).item.Equals(((Tv_basic_v3) obj).item);
                            default:
                                return true;
                        }
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Converts obj with "as" and reuses the typed Equals, so null and objects of other types
        /// give false.
        /// </summary>
        public sealed override bool Equals(object obj) {
            tabbles_version_you_have_bought other = obj as tabbles_version_you_have_bought;
            if (other != null) {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Corporate case. It holds the licenseData payload and always carries tag 0.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Tv_corporate_v3_DebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Tv_corporate_v3 : tabbles_version_you_have_bought {
            /// <summary>
            /// Hidden in the debugger because the Item property shows the same value.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly licenseData item;
        
            /// <summary>
            /// Passes tag 0 to the base. Every comparer above switches on this tag, so it must
            /// match the case index in the Item mapping attribute.
            /// </summary>
            [DebuggerNonUserCode]
            internal Tv_corporate_v3(licenseData item) : base(0) {
                this.item = item;
            }
        
            /// <summary>
            /// Read-only access to the payload. The mapping marks it as field 0 of case 0.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }
        
        /// <summary>
        /// Business case, with tag 1 and a licenseData payload.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Tv_business_v3_DebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Tv_business_v3 : tabbles_version_you_have_bought {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly licenseData item;
        
            /// <summary>
            /// Tag 1 here is what CompareTo, Equals and GetHashCode use to pick the Tv_business_v3
            /// cast.
            /// </summary>
            [DebuggerNonUserCode]
            internal Tv_business_v3(licenseData item) : base(1) {
                this.item = item;
            }
        
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Student case, with tag 3. Tag 2 is skipped among the cases that carry licenseData.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Tv_student_v3_DebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Tv_student_v3 : tabbles_version_you_have_bought {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly licenseData item;
        
            /// <summary>
            /// Tag 3 must stay in step with case 3 in the comparers and with the mapping index on
            /// Item.
            /// </summary>
            [DebuggerNonUserCode]
            internal Tv_student_v3(licenseData item) : base(3) {
                this.item = item;
            }
        
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }
        
        /// <summary>
        /// Home case, with tag 4 and a licenseData payload.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Tv_home_v3_DebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Tv_home_v3 : tabbles_version_you_have_bought {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly licenseData item;
        
            /// <summary>
            /// Sets tag 4, which places home after student and before basic in CompareTo ordering.
            /// </summary>
            [DebuggerNonUserCode]
            internal Tv_home_v3(licenseData item) : base(4) {
                this.item = item;
            }
        
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }
        
        /// <summary>
        /// Basic case, with tag 5, the highest tag, so it sorts after every other case.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Tv_basic_v3_DebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Tv_basic_v3 : tabbles_version_you_have_bought {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly licenseData item;

            /// <summary>
            /// Sets tag 5, which gives a hash seed of (5 &lt;&lt; 6) + (5 &gt;&gt; 2) = 320 + 1 =
            /// 321.
            /// </summary>
            [DebuggerNonUserCode]
            internal Tv_basic_v3(licenseData item) : base(5) {
                this.item = item;
            }
        
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Debugger proxy named by the DebuggerTypeProxy attribute on Tv_corporate_v3. The debugger
        /// shows this object's Item in place of the case's own members.
        /// </summary>
        [SpecialName]
        internal class Tv_corporate_v3_DebugTypeProxy {
            /// <summary>
            /// The case instance being displayed, hidden so that only Item appears.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal tabbles_version_you_have_bought.Tv_corporate_v3 _obj;

            [DebuggerNonUserCode]
            public Tv_corporate_v3_DebugTypeProxy(tabbles_version_you_have_bought.Tv_corporate_v3 obj) {
                _obj = obj;
            }
        
            /// <summary>
            /// Reads the case's internal field directly, giving the same value as the public Item
            /// property.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }
        
        /// <summary>
        /// Proxy for the business case, showing only its licenseData payload.
        /// </summary>
        [SpecialName]
        internal class Tv_business_v3_DebugTypeProxy {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal tabbles_version_you_have_bought.Tv_business_v3 _obj;
        
            [DebuggerNonUserCode]
            public Tv_business_v3_DebugTypeProxy(tabbles_version_you_have_bought.Tv_business_v3 obj) {
                _obj = obj;
            }
        
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Proxy for the student case, showing only its licenseData payload.
        /// </summary>
        [SpecialName]
        internal class Tv_student_v3_DebugTypeProxy {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal tabbles_version_you_have_bought.Tv_student_v3 _obj;

            [DebuggerNonUserCode]
            public Tv_student_v3_DebugTypeProxy(tabbles_version_you_have_bought.Tv_student_v3 obj) {
                _obj = obj;
            }
        
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Proxy for the home case, showing only its licenseData payload.
        /// </summary>
        [SpecialName]
        internal class Tv_home_v3_DebugTypeProxy {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal tabbles_version_you_have_bought.Tv_home_v3 _obj;

            [DebuggerNonUserCode]
            public Tv_home_v3_DebugTypeProxy(tabbles_version_you_have_bought.Tv_home_v3 obj) {
                _obj = obj;
            }
        
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }
        
        /// <summary>
        /// Proxy for the basic case, showing only its licenseData payload.
        /// </summary>
        [SpecialName]
        internal class Tv_basic_v3_DebugTypeProxy {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal tabbles_version_you_have_bought.Tv_basic_v3 _obj;

            [DebuggerNonUserCode]
            public Tv_basic_v3_DebugTypeProxy(tabbles_version_you_have_bought.Tv_basic_v3 obj) {
                _obj = obj;
            }
        
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public licenseData Item {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }
    }
    
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class tabbles_version_you_have_bought_partial : IEquatable<tabbles_version_you_have_bought_partial>, 
        System.Collections.IStructuralEquatable, IComparable<tabbles_version_you_have_bought_partial>, IComparable, 
        System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case index 0 to 5, fixed at construction. Every Is property compares against it, so a
        /// value's case can never change after creation.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so each case subclass supplies its own tag number through this constructor.
        /// </summary>
        [DebuggerNonUserCode]
        internal tabbles_version_you_have_bought_partial(int _tag) {
            this._tag = _tag;
        }

        /// <summary>
        /// create a Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_corporate_v3 object
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static tabbles_version_you_have_bought_partial NewTvp_corporate_v3(string _serial) {
            // Builds case 0 around the serial string. The Is property below checks for tag 0.
            return new tabbles_version_you_have_bought_partial.Tvp_corporate_v3(_serial);
        }

        /// <summary>
        /// Check if this object is a Tvp_corporate_v3
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTvp_corporate_v3 { [DebuggerNonUserCode] get { return _tag == 0; } }

        /// <summary>
        /// Create a Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_business_v3 object
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static tabbles_version_you_have_bought_partial NewTvp_business_v3(string _serial) {
            // Builds case 1 from a serial string, as the corporate factory does but with tag 1.
            return new tabbles_version_you_have_bought_partial.Tvp_business_v3(_serial);
        }

        /// <summary>
        /// Check if this object is a Tvp_business_v3
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTvp_business_v3 { [DebuggerNonUserCode] get { return _tag == 1; } }

        /// <summary>
        /// Create a Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_trial object
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static tabbles_version_you_have_bought_partial NewTvp_trial(FSharpOption<DateTime> item) {
            // Tag 2 is the trial case, and it takes an optional DateTime instead of a serial. An
            // F# None value is accepted as the argument.
            return new tabbles_version_you_have_bought_partial.Tvp_trial(item);
        }

        /// <summary>
        /// Check if this object is a Tvp_trial
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTvp_trial { [DebuggerNonUserCode] get { return _tag == 2; } }

        /// <summary>
        /// Create a Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_student_v3 object
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static tabbles_version_you_have_bought_partial NewTvp_student_v3(string item) {
            // Builds case 3 from a string. Tag 3 is what IsTvp_student_v3 tests.
            return new tabbles_version_you_have_bought_partial.Tvp_student_v3(item);
        }

        /// <summary>
        /// Check if this object is a Tvp_student_v3
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTvp_student_v3 { [DebuggerNonUserCode] get { return _tag == 3; } }

        /// <summary>
        /// Create a Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_home_v3 object
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static tabbles_version_you_have_bought_partial NewTvp_home_v3(string item) {
            // Builds case 4 from a string. Tag 4 is what IsTvp_home_v3 tests.
            return new tabbles_version_you_have_bought_partial.Tvp_home_v3(item);
        }

        /// <summary>
        /// Check if this object is a Tvp_home_v3
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTvp_home_v3 { [DebuggerNonUserCode] get { return _tag == 4; } }


        /// <summary>
        /// Create a Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_basic_v3 object
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static tabbles_version_you_have_bought_partial NewTvp_basic_v3(string item) {
            // Builds case 5, the highest tag, from a string.
            return new tabbles_version_you_have_bought_partial.Tvp_basic_v3(item);
        }
    }
}
