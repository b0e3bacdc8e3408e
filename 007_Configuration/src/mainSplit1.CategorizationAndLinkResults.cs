/*
 * Defines the outcome types of a linking step and a two-valued option, all with value-style
 * equality, hashing and ordering. LinkResult holds a file count, a changed flag and a list of rule
 * names. assoc_result is a three-case union that either wraps a LinkResult or is one of two
 * outcomes with no data. Comparisons look at the case tag first and then at the fields in order,
 * passing the list to F# structural comparison. Constructors are internal, so outside code gets
 * values only through the static members.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class mainSplit1
{
    public partial class Categorization_aborted : Exception, IStructuralEquatable
    {
        /// <summary>
        /// Any two Categorization_aborted instances are equal whatever their message or stack
        /// trace; null or any other exception type gives false.
        /// </summary>
        public bool Equals(Exception obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is Categorization_aborted;
        }

        /// <summary>
        /// Non-Exception arguments and null fall through to false without reaching the typed
        /// overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Exception;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    // how many files (= folders) linked, at least one file (= folder) changed on tabbles, names of the rules created
    [Serializable]
    public sealed class LinkResult : IEquatable<LinkResult>, IStructuralEquatable, IComparable<LinkResult>, IComparable, IStructuralComparable
    {
        internal int filesLinked;
        internal bool anyFileChanged;
        /// <summary>
        /// Immutable F# list of rule names; equality, hashing and ordering treat it element by
        /// element, so two separately built lists with the same names count as equal.
        /// </summary>
        internal FSharpList<string> rulesCreated;

        public int aroHowManyFilesLinked
        {
            get { return filesLinked; }
        }

        public bool aroAtLeastOneFileChangedTabbles
        {
            get { return anyFileChanged; }
        }

        public FSharpList<string> aroRulesCreated
        {
            get { return rulesCreated; }
        }

        /// <summary>
        /// Stores the three values exactly as passed, with no checks on the count or the list.
        /// </summary>
        public LinkResult(int aroHowManyFilesLinked, bool aroAtLeastOneFileChangedTabbles, FSharpList<string> aroRulesCreated)
        {
            filesLinked = aroHowManyFilesLinked;
            anyFileChanged = aroAtLeastOneFileChangedTabbles;
            rulesCreated = aroRulesCreated;
        }

        public int CompareTo(LinkResult obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((LinkResult)obj);
        }

        /// <summary>
        /// Ordering is lexicographic: filesLinked first, then anyFileChanged (false before true),
        /// then the rule list. Example: (3, true, []) against (3, false, ["a"]) has equal counts,
        /// then true beats false, so the result is positive and the lists are never looked at. A
        /// null argument returns 1, so null sorts first; a non-LinkResult argument makes the cast
        /// throw.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (LinkResult)obj;
            if (other == null)
            {
                return 1;
            }
            int result = filesLinked.CompareTo(other.filesLinked);
            if (result != 0)
            {
                return result;
            }
            result = anyFileChanged.CompareTo(other.anyFileChanged);
            if (result != 0)
            {
                return result;
            }
            // The comparer is passed on so the list's elements are ordered with it.
            return ((IStructuralComparable)rulesCreated).CompareTo(other.rulesCreated, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Folds the fields in reverse declaration order, list first. Each step adds
            // -1640531527 and two shifted copies of the running hash, and integer overflow wraps.
            // Starting from 0, the first step gives -1640531527 plus the list hash.
            hash = -1640531527 + (((IStructuralEquatable)rulesCreated).GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // The flag adds 1 when true and 0 when false.
            hash = -1640531527 + ((anyFileChanged ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (filesLinked + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as LinkResult;
            if (other == null)
            {
                return false;
            }
            // Field-by-field equality in declaration order; the list check uses the supplied
            // comparer.
            return filesLinked == other.filesLinked
                && anyFileChanged == other.anyFileChanged
                && ((IStructuralEquatable)rulesCreated).Equals(other.rulesCreated, comp);
        }

        public bool Equals(LinkResult obj)
        {
            if (obj == null)
            {
                return false;
            }
            // This typed overload calls the list's own Equals instead of taking a comparer; it is
            // the one reached from Equals(object).
            return filesLinked == obj.filesLinked
                && anyFileChanged == obj.anyFileChanged
                && rulesCreated.Equals(obj.rulesCreated);
        }

        public override bool Equals(object obj)
        {
            var other = obj as LinkResult;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    [Serializable]
    public abstract class assoc_result : IEquatable<assoc_result>, IStructuralEquatable, IComparable<assoc_result>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Only one instance of each data-less case is ever created here, so every aborted or
        /// too-long value is a shared object.
        /// </summary>
        internal static readonly assoc_result _unique_Ar_aborted_by_user = new _Ar_aborted_by_user();
        internal static readonly assoc_result _unique_Ar_paths_too_long = new _Ar_paths_too_long();

        internal assoc_result()
        {
        }

        /// <summary>
        /// Each call allocates a new OkCase, so two Ok values with the same LinkResult are
        /// different references; compare them with Equals.
        /// </summary>
        public static assoc_result NewAr_ok(LinkResult item)
        {
            return new OkCase(item);
        }

        public bool IsOk
        {
            get { return this is OkCase; }
        }

        public static assoc_result Ar_aborted_by_user
        {
            get { return _unique_Ar_aborted_by_user; }
        }

        public bool IsAr_aborted_by_user
        {
            get { return this is _Ar_aborted_by_user; }
        }

        public static assoc_result Ar_paths_too_long
        {
            get { return _unique_Ar_paths_too_long; }
        }

        public bool IsAr_paths_too_long
        {
            get { return this is _Ar_paths_too_long; }
        }

        /// <summary>
        /// Ok is 0, aborted by user is 1 and paths too long is 2. Any instance that is neither
        /// data-less case falls through to 0.
        /// </summary>
        public int Tag
        {
            get
            {
                if (this is _Ar_paths_too_long)
                {
                    return 2;
                }
                if (this is _Ar_aborted_by_user)
                {
                    return 1;
                }
                return 0;
            }
        }

        public int CompareTo(assoc_result obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((assoc_result)obj);
        }

        /// <summary>
        /// The tag decides first, so every Ok sorts before aborted, which sorts before paths too
        /// long; Ok against too long returns 0 - 2 = -2. A null argument returns 1.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (assoc_result)obj;
            if (other == null)
            {
                return 1;
            }
            int thisTag = Tag;
            int otherTag = other.Tag;
            if (thisTag != otherTag)
            {
                return thisTag - otherTag;
            }
            var thisOk = this as OkCase;
            if (thisOk != null)
            {
                // The tags matched, so other is an OkCase too and the two LinkResults decide the
                // order. Data-less cases with equal tags fall through to 0.
                return thisOk.item.CompareTo(((OkCase)other).item, comp);
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // An Ok hash is -1640531527 plus its LinkResult hash; a data-less case hashes to its
            // tag, 1 or 2.
            var ok = this as OkCase;
            if (ok != null)
            {
                return -1640531527 + ok.item.GetHashCode(comp);
            }
            return Tag;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as assoc_result;
            if (other == null)
            {
                return false;
            }
            // Different cases are never equal, so the LinkResult is read only when both sides are
            // Ok.
            if (Tag != other.Tag)
            {
                return false;
            }
            var thisOk = this as OkCase;
            if (thisOk != null)
            {
                return thisOk.item.Equals(((OkCase)other).item, comp);
            }
            return true;
        }

        public bool Equals(assoc_result obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (Tag != obj.Tag)
            {
                return false;
            }
            var thisOk = this as OkCase;
            if (thisOk != null)
            {
                // Uses LinkResult's typed Equals, so the rule lists are compared by their own
                // Equals and no comparer is involved.
                return thisOk.item.Equals(((OkCase)obj).item);
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            var other = obj as assoc_result;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }

        [Serializable]
        public class OkCase : assoc_result
        {
            /// <summary>
            /// The wrapped result, set once by the constructor and exposed through Item.
            /// </summary>
            internal readonly LinkResult item;

            internal OkCase(LinkResult item)
            {
                this.item = item;
            }

            public LinkResult Item
            {
                get { return item; }
            }
        }

        [Serializable]
        internal class _Ar_aborted_by_user : assoc_result
        {
            internal _Ar_aborted_by_user()
            {
            }
        }

        [Serializable]
        internal class _Ar_paths_too_long : assoc_result
        {
            internal _Ar_paths_too_long()
            {
            }
        }
    }

    [Serializable]
    public partial class uo_option : IEquatable<uo_option>, IStructuralEquatable, IComparable<uo_option>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// 0 for Uoo_solo_fondale and 1 for Uoo_tutti; the two static instances are the only ones
        /// made here.
        /// </summary>
        internal readonly int _tag;
        internal static readonly uo_option _unique_Uoo_solo_fondale = new uo_option(0);
        internal static readonly uo_option _unique_Uoo_tutti = new uo_option(1);

        internal uo_option(int _tag)
        {
            this._tag = _tag;
        }

        public static uo_option Uoo_solo_fondale
        {
            get { return _unique_Uoo_solo_fondale; }
        }

        /// <summary>
        /// Tests the tag rather than the reference, so any uo_option built with tag 0 counts as
        /// this case.
        /// </summary>
        public bool IsUoo_solo_fondale
        {
            get { return Tag == 0; }
        }

        public static uo_option Uoo_tutti
        {
            get { return _unique_Uoo_tutti; }
        }

        public bool IsUoo_tutti
        {
            get { return Tag == 1; }
        }

        /// <summary>
        /// Read by the Is properties.
        /// </summary>
        public int Tag
        {
            get { return _tag; }
        }
    }
}
