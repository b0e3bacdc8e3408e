/*
 * Models tagged unions: int-carrying cases of physicalTabbleWhere, the two-case phTabble wrapping
 * a physicalTabbleSet (Pts) or a physicalTabbleWhere (Ptw), and the start of logiTabble with its
 * Lts and Ltw cases. Since the constructors are internal, phTabble and logiTabble instances come
 * from the static New* factories. Equality, hashing and ordering on phTabble look at the case tag
 * first and only then hand off to the wrapped item. The parameterless overloads pass the F#
 * generic comparer or equality comparer to the comparer-taking versions.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
    public abstract partial class physicalTabbleWhere
    {
        public partial class PtwDoesNotHaveTag : physicalTabbleWhere
        {
            public int Item2
            {
                get { return item2; }
            }
        }

        [Serializable]
        public class PtwIsNotAnUrl : physicalTabbleWhere
        {
            internal readonly int item;

            internal PtwIsNotAnUrl(int item) : base(4)
            {
                this.item = item;
            }

            public int Item
            {
                get { return item; }
            }
        }

        [Serializable]
        public class PtwIsNotTagged : physicalTabbleWhere
        {
            internal readonly int item;

            internal PtwIsNotTagged(int item) : base(5)
            {
                this.item = item;
            }

            public int Item
            {
                get { return item; }
            }
        }
    }

    [Serializable]
    public abstract class phTabble : IEquatable<phTabble>, IStructuralEquatable, IComparable<phTabble>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The internal constructor keeps subclasses inside this assembly, so Pts and Ptw are the
        /// only cases shown and NewPts or NewPtw build them.
        /// </summary>
        internal phTabble()
        {
        }

        public static phTabble NewPts(physicalTabbleSet item)
        {
            return new Pts(item);
        }

        public bool IsPts
        {
            get { return this is Pts; }
        }

        public static phTabble NewPtw(physicalTabbleWhere item)
        {
            return new Ptw(item);
        }

        public bool IsPtw
        {
            get { return this is Ptw; }
        }

        public int Tag
        {
            // Pts gives 0 and Ptw gives 1, and CompareTo relies on this, so every Pts sorts before
            // every Ptw.
            get { return this is Ptw ? 1 : 0; }
        }

        public int CompareTo(phTabble obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // A non-phTabble argument makes the cast throw; null passes the cast and is then
            // handled by the comparer overload.
            return CompareTo((phTabble)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            phTabble other = (phTabble)obj;
            // Null sorts before any instance, so 1 is returned rather than an exception.
            if (other == null)
            {
                return 1;
            }
            int thisTag = Tag;
            int otherTag = other.Tag;
            if (thisTag != otherTag)
            {
                // Tags are only 0 or 1, so this gives -1 when a Pts is compared with a Ptw and 1
                // the other way round.
                return thisTag - otherTag;
            }
            // Equal tags mean both objects are the same case, so the casts on other cannot fail
            // here.
            if (this is Pts)
            {
                return ((Pts)this).item.CompareTo((object)((Pts)other).item, comp);
            }
            return ((Ptw)this).item.CompareTo((object)((Ptw)other).item, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int tag = Tag;
            int inner;
            if (this is Pts)
            {
                inner = ((Pts)this).item.GetHashCode(comp);
            }
            else
            {
                inner = ((Ptw)this).item.GetHashCode(comp);
            }
            // The tag is mixed into the item hash, so the cases differ even when their items hash
            // alike. For a Ptw, (1 << 6) + (1 >> 2) = 64 is added. For a Pts the tag term is 0,
            // leaving -1640531527 plus the item hash.
            return -1640531527 + (inner + ((tag << 6) + (tag >> 2)));
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            phTabble other = obj as phTabble;
            // Objects of different cases are never equal, whatever their items hold.
            if (other == null || Tag != other.Tag)
            {
                return false;
            }
            if (this is Pts)
            {
                return ((Pts)this).item.Equals((object)((Pts)other).item, comp);
            }
            return ((Ptw)this).item.Equals((object)((Ptw)other).item, comp);
        }

        public bool Equals(phTabble obj)
        {
            if (obj == null || Tag != obj.Tag)
            {
                return false;
            }
            if (this is Pts)
            {
                // Unlike the comparer overload, this calls the item's one-argument Equals, so no
                // IEqualityComparer is involved.
                return ((Pts)this).item.Equals(((Pts)obj).item);
            }
            return ((Ptw)this).item.Equals(((Ptw)obj).item);
        }

        public sealed override bool Equals(object obj)
        {
            phTabble other = obj as phTabble;
            if (other != null)
            {
                // Null or a non-phTabble reaches the false branch, so mixed-type comparisons never
                // throw.
                return Equals(other);
            }
            return false;
        }

        [Serializable]
        public class Pts : phTabble
        {
            internal readonly physicalTabbleSet item;

            internal Pts(physicalTabbleSet item)
            {
                this.item = item;
            }

            public physicalTabbleSet Item
            {
                get { return item; }
            }
        }

        [Serializable]
        public class Ptw : phTabble
        {
            internal readonly physicalTabbleWhere item;

            internal Ptw(physicalTabbleWhere item)
            {
                this.item = item;
            }

            public physicalTabbleWhere Item
            {
                get { return item; }
            }
        }
    }

    [Serializable]
    public abstract partial class logiTabble : IEquatable<logiTabble>, IStructuralEquatable, IComparable<logiTabble>, IComparable, IStructuralComparable
    {
        internal logiTabble()
        {
        }

        /// <summary>
        /// Wraps the set in the Lts case; IsLts then reports true for the result.
        /// </summary>
        public static logiTabble NewLts(logicalTabbleSet item)
        {
            return new Lts(item);
        }

        public bool IsLts
        {
            get { return this is Lts; }
        }

        public static logiTabble NewLtw(logicalTabbleWhere item)
        {
            return new Ltw(item);
        }
    }
}
