/*
 * Part of physicalTabbleWhere, an F# union with six cases, each holding a fixed integer tag from 0
 * to 5. Factory methods build each case through its internal constructor, which passes that tag to
 * the base. The Is properties and every comparison branch on the tag. Ordering compares tags
 * first, so cases sort in tag order. Only two values of the same case go on to compare their
 * fields, and a later field is used only when the earlier fields tie. Equality and hashing use the
 * same per-case dispatch.
 */
using FSharp = global::Microsoft.FSharp;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using global::Microsoft.FSharp.Core;


public static partial class Tabbles_decl
{
  public abstract partial class physicalTabbleWhere : IEquatable<physicalTabbleWhere>, IStructuralEquatable, IComparable<physicalTabbleWhere>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Builds the case with tag 2. Its constructor is internal, so code outside the assembly can
    /// create this case only through this method.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static physicalTabbleWhere NewPtwExtensionIsNot(logicalFileType item)
    {
      return new PtwExtensionIsNot(item);
    }
    /// <summary>
    /// Checks the stored tag rather than doing a type test, so it agrees with the tag switches
    /// below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsPtwExtensionIsNot
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == 2;
      }
    }
    /// <summary>
    /// The tag 3 case pairs a phTag with an int, and both fields take part in equality, ordering
    /// and hashing.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static physicalTabbleWhere NewPtwDoesNotHaveTag(phTag item1, int item2)
    {
      return new PtwDoesNotHaveTag(item1, item2);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsPtwDoesNotHaveTag
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == 3;
      }
    }
    /// <summary>
    /// Tags 4 and 5 each hold a single int and compare as plain integers, but the tag keeps them
    /// apart: NewPtwIsNotAnUrl(7) never equals NewPtwIsNotTagged(7).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static physicalTabbleWhere NewPtwIsNotAnUrl(int item)
    {
      return new PtwIsNotAnUrl(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsPtwIsNotAnUrl
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == 4;
      }
    }
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static physicalTabbleWhere NewPtwIsNotTagged(int item)
    {
      return new PtwIsNotTagged(item);
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsPtwIsNotTagged
    {
      [DebuggerNonUserCode]
      get
      {
        return this.Tag == 5;
      }
    }
    /// <summary>
    /// Tag numbers are 0 PtwTaggableNameContains, 1 PtwExtensionIs, 2 PtwExtensionIsNot, 3
    /// PtwDoesNotHaveTag, 4 PtwIsNotAnUrl and 5 PtwIsNotTagged. Every switch below relies on this
    /// mapping when it casts.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        return this._tag;
      }
    }
    /// <summary>
    /// Renders the value with F#'s %A structured formatting. The DebuggerDisplay attributes on the
    /// case classes below call it to show values in the debugger.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<physicalTabbleWhere, string>>(new PrintfFormat<FSharpFunc<physicalTabbleWhere, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Orders by tag first, then field by field within the same case. A null argument sorts before
    /// this, so the method returns 1.
    /// </summary>
    public int CompareTo(physicalTabbleWhere obj)
    {
      if (obj == null)
        return 1;
      // Tags run from 0 to 5, so the subtraction cannot overflow. For example, tag 1 against tag 4
      // returns -3, which puts every PtwExtensionIs before every PtwIsNotAnUrl.
      int thisTag = this._tag;
      int otherTag = obj._tag;
      if (thisTag != otherTag)
        return thisTag - otherTag;
      // The generic comparer is handed to the logicalFileType and phTag comparisons. This makes
      // the overload order those fields the same way as the IComparer overload does when it is
      // given that comparer.
      IComparer comparer = LanguagePrimitives.GenericComparer;
      int result;
      int left;
      int right;
      // Cases 1 and 2 return at once. The other cases fall through to the shared int comparison
      // after any earlier field has tied.
      switch (this.Tag)
      {
        case 1:
          return ((PtwExtensionIs)this).item.CompareTo(((PtwExtensionIs)obj).item, comparer);
        case 2:
          return ((PtwExtensionIsNot)this).item.CompareTo(((PtwExtensionIsNot)obj).item, comparer);
        case 3:
        {
          PtwDoesNotHaveTag thisCase = (PtwDoesNotHaveTag)this;
          PtwDoesNotHaveTag otherCase = (PtwDoesNotHaveTag)obj;
          result = thisCase.item1.CompareTo(otherCase.item1, comparer);
          if (result != 0)
            return result;
          left = thisCase.item2;
          right = otherCase.item2;
          break;
        }
        case 4:
          left = ((PtwIsNotAnUrl)this).item;
          right = ((PtwIsNotAnUrl)obj).item;
          break;
        case 5:
          left = ((PtwIsNotTagged)this).item;
          right = ((PtwIsNotTagged)obj).item;
          break;
        default:
        {
          PtwTaggableNameContains thisCase = (PtwTaggableNameContains)this;
          PtwTaggableNameContains otherCase = (PtwTaggableNameContains)obj;
          // Ordinal comparison orders by char code and ignores culture. It accepts null, which
          // sorts before any non-null string.
          result = string.CompareOrdinal(thisCase.item1, otherCase.item1);
          if (result != 0)
            return result;
          left = thisCase.item2;
          right = otherCase.item2;
          break;
        }
      }
      // Using < and > instead of subtracting avoids overflow: left int.MinValue against right 1
      // would wrap if subtracted, but here it gives -1.
      if (left < right)
        return -1;
      return left > right ? 1 : 0;
    }

    /// <summary>
    /// Casts directly, so an argument of another type throws InvalidCastException. A null argument
    /// gets through the cast and returns 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((physicalTabbleWhere)obj);
    }

    /// <summary>
    /// Gives the same ordering as the typed overload, but passes the caller's comparer to the
    /// logicalFileType and phTag fields. The string and int fields ignore the comparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      physicalTabbleWhere other = (physicalTabbleWhere)obj;
      if (other == null)
        return 1;
      int thisTag = this._tag;
      int otherTag = other._tag;
      if (thisTag != otherTag)
        return thisTag - otherTag;
      int result;
      int left;
      int right;
      switch (this.Tag)
      {
        case 1:
          return ((PtwExtensionIs)this).item.CompareTo(((PtwExtensionIs)other).item, comp);
        case 2:
          return ((PtwExtensionIsNot)this).item.CompareTo(((PtwExtensionIsNot)other).item, comp);
        case 3:
        {
          PtwDoesNotHaveTag thisCase = (PtwDoesNotHaveTag)this;
          PtwDoesNotHaveTag otherCase = (PtwDoesNotHaveTag)other;
          result = thisCase.item1.CompareTo(otherCase.item1, comp);
          if (result != 0)
            return result;
          left = thisCase.item2;
          right = otherCase.item2;
          break;
        }
        case 4:
          left = ((PtwIsNotAnUrl)this).item;
          right = ((PtwIsNotAnUrl)other).item;
          break;
        case 5:
          left = ((PtwIsNotTagged)this).item;
          right = ((PtwIsNotTagged)other).item;
          break;
        default:
        {
          PtwTaggableNameContains thisCase = (PtwTaggableNameContains)this;
          PtwTaggableNameContains otherCase = (PtwTaggableNameContains)other;
          result = string.CompareOrdinal(thisCase.item1, otherCase.item1);
          if (result != 0)
            return result;
          left = thisCase.item2;
          right = otherCase.item2;
          break;
        }
      }
      if (left < right)
        return -1;
      return left > right ? 1 : 0;
    }

    /// <summary>
    /// Starts from the tag number, then mixes in each field with a shift-and-add step plus a fixed
    /// constant. Because the tag is included, the same field value hashes differently in each case.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      int hash;
      switch (this.Tag)
      {
        case 1:
          hash = 1;
          hash = -1640531527 + (((PtwExtensionIs)this).item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 2:
          hash = 2;
          hash = -1640531527 + (((PtwExtensionIsNot)this).item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 3:
        {
          PtwDoesNotHaveTag thisCase = (PtwDoesNotHaveTag)this;
          hash = 3;
          // Here and in the default branch, item2 is mixed in before item1, which is the reverse
          // of field order. Swapping the steps changes the hash of every such value.
          hash = -1640531527 + (thisCase.item2 + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        }
        case 4:
          hash = 4;
          // For example, PtwIsNotAnUrl(7) starts at hash 4. Then (4<<6)+(4>>2) = 257, 7 + 257 =
          // 264, and -1640531527 + 264 = -1640531263.
          hash = -1640531527 + (((PtwIsNotAnUrl)this).item + ((hash << 6) + (hash >> 2)));
          return hash;
        case 5:
          hash = 5;
          hash = -1640531527 + (((PtwIsNotTagged)this).item + ((hash << 6) + (hash >> 2)));
          return hash;
        default:
        {
          PtwTaggableNameContains thisCase = (PtwTaggableNameContains)this;
          hash = 0;
          hash = -1640531527 + (thisCase.item2 + ((hash << 6) + (hash >> 2)));
          string text = thisCase.item1;
          // A null name hashes as 0, so this case can still be hashed when its string is null.
          int textHash = text != null ? text.GetHashCode() : 0;
          hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
          return hash;
        }
      }
    }

    /// <summary>
    /// Passes the F# generic equality comparer, so the result matches GetHashCode(comp) called with
    /// that same comparer.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false for null or for an object of another type. It compares fields only when the
    /// tags match, and passes the comparer down to the logicalFileType and phTag fields.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      physicalTabbleWhere other = obj as physicalTabbleWhere;
      if (other == null)
        return false;
      if (this._tag != other._tag)
        return false;
      switch (this.Tag)
      {
        case 1:
          return ((PtwExtensionIs)this).item.Equals(((PtwExtensionIs)other).item, comp);
        case 2:
          return ((PtwExtensionIsNot)this).item.Equals(((PtwExtensionIsNot)other).item, comp);
        case 3:
        {
          PtwDoesNotHaveTag thisCase = (PtwDoesNotHaveTag)this;
          PtwDoesNotHaveTag otherCase = (PtwDoesNotHaveTag)other;
          if (thisCase.item1.Equals(otherCase.item1, comp))
            return thisCase.item2 == otherCase.item2;
          return false;
        }
        case 4:
          return ((PtwIsNotAnUrl)this).item == ((PtwIsNotAnUrl)other).item;
        case 5:
          return ((PtwIsNotTagged)this).item == ((PtwIsNotTagged)other).item;
        default:
        {
          PtwTaggableNameContains thisCase = (PtwTaggableNameContains)this;
          PtwTaggableNameContains otherCase = (PtwTaggableNameContains)other;
          // string.Equals is ordinal and treats two nulls as equal, so it gives true exactly where
          // the ordinal comparison in CompareTo returns 0.
          if (string.Equals(thisCase.item1, otherCase.item1))
            return thisCase.item2 == otherCase.item2;
          return false;
        }
      }
    }

    /// <summary>
    /// Does the same case-by-case check as the comparer overload, but the nested fields use their
    /// own Equals without a comparer.
    /// </summary>
    public bool Equals(physicalTabbleWhere obj)
    {
      if (obj == null)
        return false;
      if (this._tag != obj._tag)
        return false;
      switch (this.Tag)
      {
        case 1:
          return ((PtwExtensionIs)this).item.Equals(((PtwExtensionIs)obj).item);
        case 2:
          return ((PtwExtensionIsNot)this).item.Equals(((PtwExtensionIsNot)obj).item);
        case 3:
        {
          PtwDoesNotHaveTag thisCase = (PtwDoesNotHaveTag)this;
          PtwDoesNotHaveTag otherCase = (PtwDoesNotHaveTag)obj;
          if (thisCase.item1.Equals(otherCase.item1))
            return thisCase.item2 == otherCase.item2;
          return false;
        }
        case 4:
          return ((PtwIsNotAnUrl)this).item == ((PtwIsNotAnUrl)obj).item;
        case 5:
          return ((PtwIsNotTagged)this).item == ((PtwIsNotTagged)obj).item;
        default:
        {
          PtwTaggableNameContains thisCase = (PtwTaggableNameContains)this;
          PtwTaggableNameContains otherCase = (PtwTaggableNameContains)obj;
          if (string.Equals(thisCase.item1, otherCase.item1))
            return thisCase.item2 == otherCase.item2;
          return false;
        }
      }
    }

    /// <summary>
    /// Any object that is not this union, including null, yields false instead of throwing.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      physicalTabbleWhere other = obj as physicalTabbleWhere;
      if (other != null)
        return this.Equals(other);
      return false;
    }

    /// <summary>
    /// The tag 0 case holds a name string and an int. The string may be null, which both hashing
    /// and comparison accept.
    /// </summary>
    [DebuggerTypeProxy(typeof(_PtwTaggableNameContains))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    [global::System.Serializable]
    public class PtwTaggableNameContains : physicalTabbleWhere
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int item2;

      /// <summary>
      /// Passes tag 0 to the base constructor. That tag is what sends this case to the default
      /// branch of every switch above.
      /// </summary>
      [DebuggerNonUserCode]
      internal PtwTaggableNameContains(string item1, int item2)
        : base(0)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public string Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item1;
        }
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
      public int Item2
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item2;
        }
      }
    }

    /// <summary>
    /// The tag 1 case holds a single logicalFileType, and ordering, equality and hashing depend
    /// only on that value.
    /// </summary>
    [DebuggerTypeProxy(typeof(_PtwExtensionIs))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    [global::System.Serializable]
    public class PtwExtensionIs : physicalTabbleWhere
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly logicalFileType item;

      /// <summary>
      /// The tag 1 passed here must match the cast in case 1 of each switch. Another number would
      /// send the value to the wrong cast.
      /// </summary>
      [DebuggerNonUserCode]
      internal PtwExtensionIs(logicalFileType item)
        : base(1)
      {
        this.item = item;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public logicalFileType Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Has the same shape as PtwExtensionIs but is tagged 2. Values built from the same
    /// logicalFileType therefore stay unequal and sort after PtwExtensionIs.
    /// </summary>
    [DebuggerTypeProxy(typeof(_PtwExtensionIsNot))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    [global::System.Serializable]
    public class PtwExtensionIsNot : physicalTabbleWhere
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly logicalFileType item;

      [DebuggerNonUserCode]
      internal PtwExtensionIsNot(logicalFileType item)
        : base(2)
      {
        this.item = item;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public logicalFileType Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    [DebuggerTypeProxy(typeof(_PtwDoesNotHaveTag))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    [global::System.Serializable]
    public partial class PtwDoesNotHaveTag : physicalTabbleWhere
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly phTag item1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int item2;

      /// <summary>
      /// Tag 3. CompareTo orders these values by item1 first and uses item2 only to break ties.
      /// </summary>
      [DebuggerNonUserCode]
      internal PtwDoesNotHaveTag(phTag item1, int item2)
        : base(3)
      {
        this.item1 = item1;
        this.item2 = item2;
      }

      /// <summary>
      /// Exposes the phTag field read-only. The CompilationMapping pair (3, 0) marks it as field 0
      /// of case 3.
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      public phTag Item1
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item1;
        }
      }
    }
  }
}
