/*
 * Defines a tagged union with five cases, each a subclass of logicalTabbleWhere that passes a
 * fixed case number from 0 to 4 to the base constructor. The cases hold a string and an int, a
 * logicalFileType, another logicalFileType, a logiTag and an int, or a single int, all in readonly
 * fields. Debugger proxy classes expose those fields when an instance is inspected. Ordering,
 * hashing and equality work the same way: instances are first told apart by case number, and only
 * instances of the same case go on to a switch that compares that case's fields. The file ends
 * with a second union, physicalTabbleWhere, which has two cases and their factory methods.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

  public static partial class Tabbles_decl
  {
    public abstract partial class logicalTabbleWhere: IEquatable<logicalTabbleWhere>, IStructuralEquatable, IComparable<logicalTabbleWhere>, System.IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case 0. It holds a string and an int, and both fields take part in ordering, hashing and
      /// equality. The debugger shows this case through LtwTaggableNameContainsDebugProxy, and its
      /// text comes from __DebugDisplay.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(Tabbles_decl.logicalTabbleWhere.LtwTaggableNameContainsDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LtwTaggableNameContains : Tabbles_decl.logicalTabbleWhere
      {
        /// <summary>
        /// The raw field is hidden from the debugger because the proxy shows it as Item1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item2;
        [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
        public string Item1 {[DebuggerNonUserCode] get { return this.item1; } }
        [CompilationMapping(SourceConstructFlags.Field, 0, 1), DebuggerNonUserCode]
        public int Item2 {[DebuggerNonUserCode] get { return this.item2; } }
        /// <summary>
        /// The constructor is internal, so code outside the assembly builds instances through the
        /// union's factory methods. Passing 0 to the base constructor fixes the case number that
        /// every switch below reads.
        /// </summary>
        [DebuggerNonUserCode]
        internal LtwTaggableNameContains(string item1, int item2) : base(0) {
          this.item1 = item1;
          this.item2 = item2;
        }
      }
      /// <summary>
      /// Case 1. It wraps one logicalFileType, and comparison and equality delegate to that type's
      /// own members.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(Tabbles_decl.logicalTabbleWhere.LtwExtensionIsDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LtwExtensionIs : Tabbles_decl.logicalTabbleWhere
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tabbles_decl.logicalFileType item;
        [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
        public Tabbles_decl.logicalFileType Item {[DebuggerNonUserCode] get { return this.item; } }
        /// <summary>
        /// Passes case number 1. CompareTo sorts this case after case 0 and before cases 2 to 4,
        /// whatever the field values are.
        /// </summary>
        [DebuggerNonUserCode]
        internal LtwExtensionIs(Tabbles_decl.logicalFileType item) : base(1) {
          this.item = item;
        }
      }
      /// <summary>
      /// Case 2. It has the same field shape as case 1, but its different case number keeps the two
      /// from ever comparing equal.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(Tabbles_decl.logicalTabbleWhere.LtwExtensionIsNotDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LtwExtensionIsNot : Tabbles_decl.logicalTabbleWhere
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tabbles_decl.logicalFileType item;
        [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
        public Tabbles_decl.logicalFileType Item {[DebuggerNonUserCode] get { return this.item; } }
        [DebuggerNonUserCode]
        internal LtwExtensionIsNot(Tabbles_decl.logicalFileType item) : base(2) {
          this.item = item;
        }
      }
      /// <summary>
      /// Case 3. It pairs a logiTag with an int. In ordering and equality the logiTag is checked
      /// first and the int breaks ties.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(Tabbles_decl.logicalTabbleWhere.LtwDoesNotHaveTagDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LtwDoesNotHaveTag : Tabbles_decl.logicalTabbleWhere
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tabbles_decl.logiTag item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item2;
        [CompilationMapping(SourceConstructFlags.Field, 3, 0), DebuggerNonUserCode]
        public Tabbles_decl.logiTag Item1 {[DebuggerNonUserCode] get { return this.item1; } }
        [CompilationMapping(SourceConstructFlags.Field, 3, 1), DebuggerNonUserCode]
        public int Item2 {[DebuggerNonUserCode] get { return this.item2; } }
        [DebuggerNonUserCode]
        internal LtwDoesNotHaveTag(Tabbles_decl.logiTag item1, int item2) : base(3) {
          this.item1 = item1;
          this.item2 = item2;
        }
      }
      /// <summary>
      /// Case 4. Its only field is an int, compared numerically.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(Tabbles_decl.logicalTabbleWhere.LtwIsNotAnUrlDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LtwIsNotAnUrl : Tabbles_decl.logicalTabbleWhere
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
        [CompilationMapping(SourceConstructFlags.Field, 4, 0), DebuggerNonUserCode]
        public int Item {[DebuggerNonUserCode] get { return this.item; } }
        [DebuggerNonUserCode]
        internal LtwIsNotAnUrl(int item) : base(4) {
          this.item = item;
        }
      }
      /// <summary>
      /// The debugger displays this object in place of a case 0 instance. It reads the internal
      /// fields directly, so a change to the field names must also be made here.
      /// </summary>
      [SpecialName]
      internal class LtwTaggableNameContainsDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tabbles_decl.logicalTabbleWhere.LtwTaggableNameContains _obj;
        [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
        public string Item1 {[DebuggerNonUserCode] get { return this._obj.item1; } }
        [CompilationMapping(SourceConstructFlags.Field, 0, 1), DebuggerNonUserCode]
        public int Item2 {[DebuggerNonUserCode] get { return this._obj.item2; } }
        [DebuggerNonUserCode]
        public LtwTaggableNameContainsDebugProxy(Tabbles_decl.logicalTabbleWhere.LtwTaggableNameContains obj) {
          this._obj = obj;
        }
      }
      /// <summary>
      /// The debugger proxy for case 1. It exposes the wrapped logicalFileType as Item.
      /// </summary>
      [SpecialName]
      internal class LtwExtensionIsDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tabbles_decl.logicalTabbleWhere.LtwExtensionIs _obj;
        [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
        public Tabbles_decl.logicalFileType Item {[DebuggerNonUserCode] get { return this._obj.item; } }
        [DebuggerNonUserCode]
        public LtwExtensionIsDebugProxy(Tabbles_decl.logicalTabbleWhere.LtwExtensionIs obj) {
          this._obj = obj;
        }
      }
      /// <summary>
      /// The debugger proxy for case 2. It mirrors the case 1 proxy.
      /// </summary>
      [SpecialName]
      internal class LtwExtensionIsNotDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tabbles_decl.logicalTabbleWhere.LtwExtensionIsNot _obj;
        [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
        public Tabbles_decl.logicalFileType Item {[DebuggerNonUserCode] get { return this._obj.item; } }
        [DebuggerNonUserCode]
        public LtwExtensionIsNotDebugProxy(Tabbles_decl.logicalTabbleWhere.LtwExtensionIsNot obj) {
          this._obj = obj;
        }
      }
      /// <summary>
      /// The debugger proxy for case 3. It exposes both fields under the same names as the case
      /// class.
      /// </summary>
      [SpecialName]
      internal class LtwDoesNotHaveTagDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tabbles_decl.logicalTabbleWhere.LtwDoesNotHaveTag _obj;
        [CompilationMapping(SourceConstructFlags.Field, 3, 0), DebuggerNonUserCode]
        public Tabbles_decl.logiTag Item1 {[DebuggerNonUserCode] get { return this._obj.item1; } }
        [CompilationMapping(SourceConstructFlags.Field, 3, 1), DebuggerNonUserCode]
        public int Item2 {[DebuggerNonUserCode] get { return this._obj.item2; } }
        [DebuggerNonUserCode]
        public LtwDoesNotHaveTagDebugProxy(Tabbles_decl.logicalTabbleWhere.LtwDoesNotHaveTag obj) {
          this._obj = obj;
        }
      }
      /// <summary>
      /// The debugger proxy for case 4. It exposes the single int.
      /// </summary>
      [SpecialName]
      internal class LtwIsNotAnUrlDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tabbles_decl.logicalTabbleWhere.LtwIsNotAnUrl _obj;
        [CompilationMapping(SourceConstructFlags.Field, 4, 0), DebuggerNonUserCode]
        public int Item {[DebuggerNonUserCode] get { return this._obj.item; } }
        [DebuggerNonUserCode]
        public LtwIsNotAnUrlDebugProxy(Tabbles_decl.logicalTabbleWhere.LtwIsNotAnUrl obj) {
          this._obj = obj;
        }
      }
      /// <summary>
      /// Gives a total order: first by case number, then by the fields in declaration order. The
      /// comparer is passed down only to fields whose types take one. Strings and ints are compared
      /// directly.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // The cast means obj must be null or a logicalTabbleWhere; any other type throws
        // InvalidCastException, whereas Equals just returns false for one.
        logicalTabbleWhere objTyped = (logicalTabbleWhere) obj; 
        if (this != null)
        {
          // A non-null instance sorts after null, so the method returns 1 when obj is null.
          if (objTyped != null)
          {
            int tagDifference1 = this._tag;
            int tagDifference2 = objTyped._tag;
            if (tagDifference1 != tagDifference2)
            {
              // The result is the raw difference of the case numbers, not a value clamped to -1 or
              // 1. For example, case 1 against case 3 gives 1 - 3 = -2. Callers should test only
              // the sign.
              return tagDifference1 - tagDifference2;
            }
            else
            {
              switch (this.Tag)
              {
                case 0: {
                  LtwTaggableNameContains targetTyped = (LtwTaggableNameContains) this;
                  LtwTaggableNameContains objTypedTerget = (LtwTaggableNameContains) objTyped;
                  // The comparison is ordinal, by UTF-16 code unit, and ignores culture. "B" sorts
                  // before "a" because 'B' is 66 and 'a' is 97. The raw difference is returned as
                  // is.
                  int _n = String.CompareOrdinal(targetTyped.item1, objTypedTerget.item1);
                  if (_n < 0) { return _n; }
                  if (_n > 0) { return _n; }
                  {
                    // Reached only when the strings are equal. The int then decides, and the
                    // result is clamped to -1, 0 or 1.
                    int _n4 = targetTyped.item2;
                    int _n5 = objTypedTerget.item2;
                    if (_n4 < _n5) 
                      return -1;
                    if (_n4 > _n5) { return 1; }
                    return 0;
                  }
                }
                case 1: {
                  LtwExtensionIs targetTyped = (LtwExtensionIs) this;
                  LtwExtensionIs objTypedTerget = (LtwExtensionIs) objTyped;
                  logicalFileType _item = targetTyped.item;
                  logicalFileType _item_ = objTypedTerget.item;
                  // Both sides belong to the same case, so the result comes entirely from
                  // logicalFileType's structural comparison, using the same comparer.
                  return _item.CompareTo(_item_, comp);
                }
                case 2: {
                  LtwExtensionIsNot targetTyped = (LtwExtensionIsNot) this;
                  LtwExtensionIsNot objTypedTerget = (LtwExtensionIsNot) objTyped;
                  logicalFileType _item = targetTyped.item;
                  logicalFileType _item_ = objTypedTerget.item;
                  return _item.CompareTo(_item_, comp);
                }
                case 3: {
                  LtwDoesNotHaveTag targetTyped = (LtwDoesNotHaveTag) this;
                  LtwDoesNotHaveTag objTypedTerget = (LtwDoesNotHaveTag) objTyped;
                  logiTag _item1 = targetTyped.item1;
                  logiTag _item1_ = objTypedTerget.item1;
                  // The logiTag comparison runs first. Only a result of zero falls through to the
                  // int tiebreak.
                  int _n = _item1.CompareTo(_item1_, comp);
                  if (_n < 0) { return _n; }
                  if (_n > 0) { return _n; }
                  {
                    int _n4 = targetTyped.item2;
                    int _n5 = objTypedTerget.item2;
                    if (_n4 < _n5) 
                      return -1;
                    if (_n4 > _n5) { return 1; }
                    return 0;
                  }
                }
                case 4: {
                  LtwIsNotAnUrl targetTyped = (LtwIsNotAnUrl) this;
                  LtwIsNotAnUrl objTypedTerget = (LtwIsNotAnUrl) objTyped;
                  {
                    // Plain numeric ordering of the single int. Comparing with less-than and
                    // greater-than avoids the overflow that subtraction could hit at int.MinValue.
                    int _n = targetTyped.item;
                    int _n6 = objTypedTerget.item;
                    if (_n < _n6) 
                      return -1;
                    if (_n > _n6) { return 1; }
                    return 0;
                  }
                }
                // A case number outside 0 to 4 counts as equal.
                default: { return 0; }
              }
            }
          }
          else { return 1; }
        }
        else { if (objTyped != null) return -1; else return 0; }
      }
      /// <summary>
      /// Seeds a hash with the case number, then folds in each field in turn. At each step the
      /// running value becomes a fixed constant plus (hash &lt;&lt; 6) + (hash &gt;&gt; 2) +
      /// fieldHash. Arithmetic wraps silently, since the project does not use a checked context.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int combinedHash = 0;
          switch (this.Tag)
          {
            case 0: {
              LtwTaggableNameContains target = (LtwTaggableNameContains) this;
              // Seeding with the case number keeps same-valued fields in different cases apart.
              // For example, case 4 with item 5 gives 4 << 6 = 256, 4 >> 2 = 1, and 256 + 1 + 5 =
              // 262, which is then added to the constant.
              combinedHash = 0;
              combinedHash = 
                -1640531527 + ((((combinedHash << 6) + (combinedHash >> 2)) + 
                  target.item2)); 
              combinedHash = 
                -1640531527 + ((((combinedHash << 6) + (combinedHash >> 2)) + 
                  ((target.item1) != null ? target.item1.GetHashCode() : 0))); 
              return combinedHash;
            }
            case 1: {
              LtwExtensionIs target = (LtwExtensionIs) this;
              combinedHash = 1;
              combinedHash = 
                -1640531527 + ((((combinedHash << 6) + (combinedHash >> 2)) + 
                  target.item.GetHashCode(comp))); 
              return combinedHash;
            }
            case 2: {
              LtwExtensionIsNot target = (LtwExtensionIsNot) this;
              combinedHash = 2;
              combinedHash = 
                -1640531527 + ((((combinedHash << 6) + (combinedHash >> 2)) + 
                  target.item.GetHashCode(comp))); 
              return combinedHash;
            }
            case 3: {
              LtwDoesNotHaveTag target = (LtwDoesNotHaveTag) this;
              combinedHash = 3;
              combinedHash = 
                -1640531527 + ((((combinedHash << 6) + (combinedHash >> 2)) + 
                  target.item2)); 
              combinedHash = 
                -1640531527 + ((((combinedHash << 6) + (combinedHash >> 2)) + 
                  target.item1.GetHashCode(comp))); 
              return combinedHash;
            }
            case 4: {
              LtwIsNotAnUrl target = (LtwIsNotAnUrl) this;
              combinedHash = 4;
              combinedHash = 
                -1640531527 + ((((combinedHash << 6) + (combinedHash >> 2)) + 
                  target.item)); 
              return combinedHash;
            }
            // An unknown case number returns its own seed value unchanged.
            default: { return combinedHash; }
          }
        }
        else return 0;
      }
      /// <summary>
      /// Sealed, so no case can override hashing. It routes to the structural version with F#'s
      /// generic equality comparer, which keeps it consistent with Equals(object).
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Structural equality: the two must have the same case number, then equal fields in that
      /// case. The comparer is forwarded to the logicalFileType and logiTag fields.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          // Using "as" makes any non-union argument yield false rather than throw.
          logicalTabbleWhere objTyped = obj as logicalTabbleWhere;
          if (objTyped != null)
          {
            int tagEquals = this._tag;
            int tagEquals_ = objTyped._tag;
            if (tagEquals == tagEquals_)
            {
              {
                switch (this.Tag)
                {
                  case 0: {
                    LtwTaggableNameContains target = (LtwTaggableNameContains) this;
                    LtwTaggableNameContains objTypedTerget = (LtwTaggableNameContains) objTyped;
                    // string.Equals here is ordinal and accepts nulls, so two null strings count
                    // as equal and the int is still checked.
                    if (string.Equals(target.item1, objTypedTerget.item1))
                    { return target.item2 == objTypedTerget.item2; }
                    else
                    { return false; }
                  }
                  case 1: {
                    LtwExtensionIs target = (LtwExtensionIs) this;
                    LtwExtensionIs objTypedTerget = (LtwExtensionIs) objTyped;
                    logicalFileType _item = target.item;
                    logicalFileType _item_ = objTypedTerget.item;
                    return _item.Equals(_item_, comp);
                  }
                  case 2: {
                    LtwExtensionIsNot target = (LtwExtensionIsNot) this;
                    LtwExtensionIsNot objTypedTerget = (LtwExtensionIsNot) objTyped;
                    logicalFileType _item = target.item;
                    logicalFileType _item_ = objTypedTerget.item;
                    return _item.Equals(_item_, comp);
                  }
                  case 3: {
                    LtwDoesNotHaveTag target = (LtwDoesNotHaveTag) this;
                    LtwDoesNotHaveTag objTypedTerget = (LtwDoesNotHaveTag) objTyped;
                    logiTag _item1 = target.item1;
                    logiTag _item1_ = objTypedTerget.item1;
                    // The logiTag is compared first, and the int is read only if the logiTags
                    // match.
                    if (_item1.Equals(_item1_, comp))
                    { return target.item2 == objTypedTerget.item2; }
                    else
                    { return false; }
                  }
                  case 4: {
                    LtwIsNotAnUrl target = (LtwIsNotAnUrl) this;
                    LtwIsNotAnUrl objTypedTerget = (LtwIsNotAnUrl) objTyped;
                    return target.item == objTypedTerget.item;
                  }
                  // Two instances with the same unknown case number are treated as equal.
                  default: { return true; }
                }
              }
            }
            else
            { return false; }
          }
          else
          { return false; }
        }
        else return obj == null;
      }
      /// <summary>
      /// Typed equality with the same case-then-fields rule. The logicalFileType and logiTag fields
      /// here use their own Equals without a comparer, while the structural overload above passes
      /// comp.
      /// </summary>
      public bool Equals(logicalTabbleWhere obj)
      {
        if (this != null)
        {
          // A null argument is never equal to a non-null instance.
          if (obj != null)
          {
            int tagEquals = this._tag;
            int tagEquals_ = obj._tag;
            if (tagEquals == tagEquals_)
            {
              {
                switch (this.Tag)
                {
                  case 0: {
                    LtwTaggableNameContains target = (LtwTaggableNameContains) this;
                    LtwTaggableNameContains objTypedTerget = (LtwTaggableNameContains) obj;
                    if (string.Equals(target.item1, objTypedTerget.item1))
                    { return target.item2 == objTypedTerget.item2; }
                    else
                    { return false; }
                  }
                  case 1: {
                    LtwExtensionIs target = (LtwExtensionIs) this;
                    LtwExtensionIs objTypedTerget = (LtwExtensionIs) obj;
                    return target.item.Equals(objTypedTerget.item);
                  }
                  case 2: {
                    LtwExtensionIsNot target = (LtwExtensionIsNot) this;
                    LtwExtensionIsNot objTypedTerget = (LtwExtensionIsNot) obj;
                    return target.item.Equals(objTypedTerget.item);
                  }
                  case 3: {
                    LtwDoesNotHaveTag target = (LtwDoesNotHaveTag) this;
                    LtwDoesNotHaveTag objTypedTerget = (LtwDoesNotHaveTag) obj;
                    if (target.item1.Equals(objTypedTerget.item1))
                    { return target.item2 == objTypedTerget.item2; }
                    else
                    { return false; }
                  }
                  case 4: {
                    LtwIsNotAnUrl target = (LtwIsNotAnUrl) this;
                    LtwIsNotAnUrl objTypedTerget = (LtwIsNotAnUrl) obj;
                    return target.item == objTypedTerget.item;
                  }
                  default: { return true; }
                }
              }
            }
            else
            { return false; }
          }
          else
          { return false; }
        }
        else return obj == null;
      }
      /// <summary>
      /// Sealed, so every case shares one equality rule. It accepts only logicalTabbleWhere
      /// arguments and forwards them to the typed overload, so null or a foreign type returns
      /// false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        logicalTabbleWhere objTyped = obj as logicalTabbleWhere;
        if (objTyped != null)
        {
          return this.Equals((logicalTabbleWhere) objTyped);
        }
        else
        {
          return false;
        }
      } 
    }
    [Serializable, StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class physicalTabbleWhere: IEquatable<physicalTabbleWhere>, IStructuralEquatable, IComparable<physicalTabbleWhere>, System.IComparable, IStructuralComparable
    {
      /// <summary>
      /// Holds the case number set once by the constructor. The two Is properties and the factory
      /// methods depend on it being 0 or 1.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// True only for instances built by NewPtwTaggableNameContains, which uses case number 0.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPtwTaggableNameContains {[DebuggerNonUserCode] get { return this.Tag == 0; } }
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPtwExtensionIs {[DebuggerNonUserCode] get { return this.Tag == 1; } }
      /// <summary>
      /// Internal, so instances come only from the factory methods and their case classes.
      /// </summary>
      [DebuggerNonUserCode]
      internal physicalTabbleWhere(int _tag) {
        this._tag = _tag;
      }
      /// <summary>
      /// Builds case 0 from a string and an int, returned as the base type.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static physicalTabbleWhere NewPtwTaggableNameContains(string item1, int item2) { return new physicalTabbleWhere.PtwTaggableNameContains(item1, item2); }
      /// <summary>
      /// Builds case 1 from a logicalFileType, returned as the base type.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static physicalTabbleWhere NewPtwExtensionIs(logicalFileType item) { return new physicalTabbleWhere.PtwExtensionIs(item); }
    }
  }
