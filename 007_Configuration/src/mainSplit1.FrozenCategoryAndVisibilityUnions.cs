using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

public static partial class mainSplit1 {
  public abstract partial class zoom_after : IEquatable<zoom_after>, IStructuralEquatable, IComparable<zoom_after>, IComparable, IStructuralComparable {
    /// <summary>
    /// Debugger proxy for the silent zoom case, which has no fields to show.
    /// </summary>
    internal class SilentZoomView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly zoom_after._Za_no_silent _obj;
      public SilentZoomView(zoom_after._Za_no_silent obj) { _obj = obj; }
    }
    /// <summary>
    /// Debugger proxy that shows the message case's string as Item.
    /// </summary>
    internal class MessageZoomView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly zoom_after.Za_no_message _obj;
      public MessageZoomView(zoom_after.Za_no_message obj) { _obj = obj; }

      /// Gets the value of the object field.
      /// This member is part of the F# pattern matching mechanism and is not intended for use from other code.
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public string Item { get { return this._obj.item; } }
    }
  
  }
  
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public class category_frozen1 : IEquatable<category_frozen1>, IComparable<category_frozen1>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Kept internal so that only the cases declared in this type can set a tag.
    /// </summary>
    internal category_frozen1(int _tag) {
      this._tag = _tag;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly category_frozen1 _unique_Cf1_my_computer = new category_frozen1(0);

    /// This static property implements the construction semantics of discriminator Cf1_my_computer.
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static category_frozen1 Cf1_my_computer {
      // Cases 0 to 3 are shared singletons, one instance per tag.
      get { return _unique_Cf1_my_computer; }
    }

    /// Indicates if the union is for the 'Cf1_my_computer' union case.
    /// This member is part of the F# pattern name resolution mechanism and is not intended for use from other code.
    public bool IsCf1_my_computer { get { return this._tag == 0; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly category_frozen1 _unique_Cf1_none = new category_frozen1(1);

    /// This static property implements the construction semantics of discriminator Cf1_none.
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static category_frozen1 Cf1_none {
      get { return _unique_Cf1_none; }
    }

    /// Indicates if the union is for the 'Cf1_none' union case.
    /// This member is part of the F# pattern name resolution mechanism and is not intended for use from other code.
    public bool IsCf1_none { get { return this._tag == 1; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly category_frozen1 _unique_Cf1_imports = new category_frozen1(2);

    /// This static property implements the construction semantics of discriminator Cf1_imports.
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static category_frozen1 Cf1_imports {
      get { return _unique_Cf1_imports; }
    }

    /// Indicates if the union is for the 'Cf1_imports' union case.
    /// This member is part of the F# pattern name resolution mechanism and is not intended for use from other code.
    public bool IsCf1_imports { get { return this._tag == 2; } }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly category_frozen1 _unique_Cf1_file_extensions = new category_frozen1(3);

    /// This static property implements the construction semantics of discriminator Cf1_file_extensions.
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static category_frozen1 Cf1_file_extensions {
      get { return _unique_Cf1_file_extensions; }
    }

    /// Indicates if the union is for the 'Cf1_file_extensions' union case.
    /// This member is part of the F# pattern name resolution mechanism and is not intended for use from other code.
    public bool IsCf1_file_extensions { get { return this._tag == 3; } }

    /// This static operation implements the construction semantics of union case Cf1_user_defined.
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static category_frozen1 NewCf1_user_defined(string item) {
      return new Cf1_user_defined(item);
    }

    /// Tests if this is a 'Cf1_user_defined' value.
    /// This member is part of the F# pattern name resolution mechanism and is not intended for use from other code.
    public bool IsCf1_user_defined { get { return this._tag == 4; } }

    /// This member is part of the F# pattern name resolution mechanism and is not intended for use from other code.
    public int Tag { get { return this._tag; } }

    /// <summary>
    /// The debugger display formats the value with F# structured printing, for example the case
    /// name followed by its field.
    /// </summary>
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<category_frozen1, string>>(
        new PrintfFormat<FSharpFunc<category_frozen1, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Orders first by tag (my computer, none, imports, file extensions, user-defined), then
    /// user-defined names ordinally. A null argument sorts before every value, so the result is 1.
    /// </summary>
    public int CompareTo(category_frozen1 obj) {
      if (this != null) {
        if (obj != null) {
          int index = this._tag;
          int index2 = obj._tag;
          if (index == index2) {
            if (this.Tag == 4) {
              // The casts rely on tag 4 being set only by the Cf1_user_defined constructor. Any
              // other subclass using tag 4 would throw InvalidCastException here.
              category_frozen1.Cf1_user_defined u = (category_frozen1.Cf1_user_defined)this;
              category_frozen1.Cf1_user_defined u2 = (category_frozen1.Cf1_user_defined)obj;
              // Uses ordinal comparison so that 0 is returned exactly when the string.Equals used
              // by Equals is true. This keeps ordering, equality and hashing consistent for sorted
              // and hashed collections.
              return string.CompareOrdinal(u.item, u2.item);
            }
            return 0;
          }
          // The tags only run from 0 to 4, so the subtraction cannot overflow. For example,
          // Cf1_none against Cf1_file_extensions gives 1 - 3 = -2.
          return index - index2;
        }
        return 1;
      }
      if (obj != null) {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Throws InvalidCastException when the object is not a category_frozen1. A null object is
    /// still accepted.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((category_frozen1)obj);
    }

    /// <summary>
    /// The comparer argument is never used. Names are always compared ordinally, the same as in the
    /// typed overload.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      category_frozen1 vcategory_frozen = (category_frozen1)obj;
      if (this != null) {
        if (vcategory_frozen != null) {
          int index = this._tag;
          int index2 = vcategory_frozen._tag;
          if (index == index2) {
            if (this.Tag == 4) {
              category_frozen1.Cf1_user_defined u = (category_frozen1.Cf1_user_defined)this;
              category_frozen1.Cf1_user_defined u2 = (category_frozen1.Cf1_user_defined)vcategory_frozen;
              return string.CompareOrdinal(u.item, u2.item);
            }
            return 0;
          }
          return index - index2;
        }
        return 1;
      }
      if (vcategory_frozen != null) {
        return -1;
      }
      return 0;
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      if (this != null) {
        int num = 0;
        switch (this.Tag) {
          case 0:
            num = 0;
            return num;
          case 1:
            num = 1;
            return num;
          case 2:
            num = 2;
            return num;
          case 3:
            num = 3;
            return num;
          case 4:
            category_frozen1.Cf1_user_defined u =
              (category_frozen1.Cf1_user_defined)this;
            num = 4;
            // Tags 0 to 3 hash to the tag itself, so the singleton cases never collide with each
            // other. Only the user-defined case mixes in its string.
            int num2 = -1640531527;
            string text = u.item;
            int num3;
            if (text != null) {
              num3 = text.GetHashCode();
            }
            else {
              num3 = 0;
            }
            // Mixes the tag into the string hash: 4 << 6 = 256 and 4 >> 2 = 1, so the result is
            // -1640531527 + hash + 257, wrapping on overflow. A null item hashes as 0, giving
            // -1640531270.
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            return num;
          default:
            num = 0;
            return num;
        }
      }
      return 0;
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false for any object that is not a category_frozen1, rather than throwing like
    /// CompareTo does.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      if (this != null) {
        category_frozen1 vcategory_frozen = obj as category_frozen1;
        if (vcategory_frozen != null) {
          int index = this._tag;
          int index2 = vcategory_frozen._tag;
          if (index == index2) {
            if (this.Tag == 4) {
              category_frozen1.Cf1_user_defined u =
                (category_frozen1.Cf1_user_defined)this;
              category_frozen1.Cf1_user_defined u2 =
                (category_frozen1.Cf1_user_defined)vcategory_frozen;
              // Two user-defined cases with null names are equal. This matches their shared hash
              // of -1640531270.
              return string.Equals(u.item, u2.item);
            }
            return true;
          }
          return false;
        }
        return false;
      }
      return !(obj != null);
    }

    public bool Equals(category_frozen1 obj) {
      if (this != null) {
        if (obj != null) {
          int index = this._tag;
          int index2 = obj._tag;
          if (index == index2) {
            if (this.Tag == 4) {
              category_frozen1.Cf1_user_defined u =
                (category_frozen1.Cf1_user_defined)this;
              category_frozen1.Cf1_user_defined u2 =
                (category_frozen1.Cf1_user_defined)obj;
              return string.Equals(u.item, u2.item);
            }
            return true;
          }
          return false;
        }
        return false;
      }
      return !(obj != null);
    }

    /// <summary>
    /// Sealed so that the case subclasses keep the tag-based equality defined here.
    /// </summary>
    public sealed override bool Equals(object obj) {
      category_frozen1 obj2 = obj as category_frozen1;
      if (obj2 != null) {
        return this.Equals(obj2);
      }
      return false;
    }

    [DebuggerTypeProxy(typeof(category_frozen1.UserDefinedView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    public class Cf1_user_defined : category_frozen1 {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      /// <summary>
      /// Tag 4 is the value the equality, hashing and ordering members test before casting to this
      /// type.
      /// </summary>
      internal Cf1_user_defined(string item) : base(4) {
        this.item = item;
      }

      /// Gets the value of the object field.
      /// This member is part of the F# pattern matching mechanism and is not intended for use from other code.
      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      public string Item { get { return this.item; } }
    }

    /// <summary>
    /// Debugger proxy that shows only the user-defined name while the raw field stays hidden.
    /// </summary>
    internal class UserDefinedView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly category_frozen1.Cf1_user_defined _obj;
      public UserDefinedView(category_frozen1.Cf1_user_defined obj) { _obj = obj; }

      /// Gets the value of the object field.
      /// This member is part of the F# pattern matching mechanism and is not intended for use from other code.
      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      public string Item { get { return this._obj.item; } }
    }
  
  }
  
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract partial class ad_visible_in_gf_frozen1 : IEquatable<ad_visible_in_gf_frozen1>, System.Collections.IStructuralEquatable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ad_visible_in_gf_frozen1 _unique_Apf1_invisible = new _Apf1_invisible();

    /// <summary>
    /// Kept internal so that only the two nested cases can derive from this type.
    /// </summary>
    internal ad_visible_in_gf_frozen1() {
    }

    /// This static property implements the construction semantics of discriminator Apf1_invisible.
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ad_visible_in_gf_frozen1 Apf1_invisible {
      // The invisible case is one shared instance, so equality between two invisible values never
      // needs their fields.
      get { return _unique_Apf1_invisible; }
    }

    /// Indicates if the union is for the 'Apf1_invisible' union case.
    /// This member is part of the F# pattern name resolution mechanism and is not intended for use from other code.
    public bool IsApf1_invisible { get { return this is _Apf1_invisible; } }

    /// This static operation implements the construction semantics of union case Apf1_visible.
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ad_visible_in_gf_frozen1 NewApf1_visible(System.Windows.Point item1, bool item2) {
      return new Apf1_visible(item1, item2);
    }

    /// Tests if this is a 'Apf1_visible' value.
    /// This member is part of the F# pattern name resolution mechanism and is not intended for use from other code.
    public bool IsApf1_visible { get { return this is Apf1_visible; } }

    /// This member is part of the F# pattern name resolution mechanism and is not intended for use from other code.
    public int Tag { get { return this is Apf1_visible ? 1 : 0; } }

    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ad_visible_in_gf_frozen1, string>>(
        new PrintfFormat<FSharpFunc<ad_visible_in_gf_frozen1, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      if (this != null) {
        int num = 0;
        // The invisible case always hashes to 0 and the visible case always carries tag 1 in the
        // mix.
        if (this is _Apf1_invisible) {
          num = 0;
          return num;
        }
        Apf1_visible visible = (Apf1_visible)this;
        num = 1;
        // Mixes the flag first: 1 << 6 = 64 and 1 >> 2 = 0, so the step gives -1640531527 + (0 or
        // 1) + 64. Changing the order of the two steps changes every stored hash.
        num = -1640531527 + (
          (visible.item2 ? 1 : 0) + ((num << 6) + (num >> 2))
        );
        // Folds the point in last, using comp, so the structural comparer decides how the point is
        // hashed.
        num = -1640531527 + (
          LanguagePrimitives.HashCompare.
            GenericHashWithComparerIntrinsic<System.Windows.Point>(comp, visible.item1) 
          + ((num << 6) + (num >> 2))
        );
        return num;
      }
      return 0;
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      if (this != null) {
        ad_visible_in_gf_frozen1 vad_visible_in_gf = obj as ad_visible_in_gf_frozen1;
        if (vad_visible_in_gf != null) {
          // The invisible case counts as 0 and the visible case as 1, matching Tag.
          int i = this is _Apf1_invisible ? 0 : 1;
          int i2 = (vad_visible_in_gf is _Apf1_invisible) ? 0 : 1;
          if (i == i2) {
            if (this is _Apf1_invisible) {
              return true;
            }
            Apf1_visible visible = (Apf1_visible)this;
            Apf1_visible visible2 = (Apf1_visible)vad_visible_in_gf;
            // The comparer overload lets comp decide point equality.
            // Equals(ad_visible_in_gf_frozen1) uses the F# equivalence-relation form instead, so
            // the two overloads can differ for unusual point values.
            if (LanguagePrimitives.HashCompare.
                  GenericEqualityWithComparerIntrinsic<System.Windows.Point>(
                  comp, visible.item1, visible2.item1)) {
              // Points are compared before the flag, so the flag is only read once the positions
              // match.
              return visible.item2 == visible2.item2;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return !(obj != null);
    }

    public bool Equals(ad_visible_in_gf_frozen1 obj) {
      if (this != null) {
        if (obj != null) {
          int i = this is _Apf1_invisible ? 0 : 1;
          int i2 = (obj is _Apf1_invisible) ? 0 : 1;
          if (i == i2) {
            if (this is _Apf1_invisible) {
              return true;
            }
            Apf1_visible visible = (Apf1_visible)this;
            Apf1_visible visible2 = (Apf1_visible)obj;
            if (LanguagePrimitives.HashCompare.
                  GenericEqualityERIntrinsic<System.Windows.Point>(
                    visible.item1, visible2.item1)) {
              return visible.item2 == visible2.item2;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return !(obj != null);
    }

    /// <summary>
    /// Returns false for null or for an object of another type.
    /// </summary>
    public sealed override bool Equals(object obj) {
      ad_visible_in_gf_frozen1 obj2 = obj as ad_visible_in_gf_frozen1;
      if (obj2 != null) {
        return this.Equals(obj2);
      }
      return false;
    }

    [DebuggerTypeProxy(typeof(ad_visible_in_gf_frozen1.InvisibleView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    internal class _Apf1_invisible : ad_visible_in_gf_frozen1 {
      internal _Apf1_invisible() {
      }
    }
    
    [DebuggerTypeProxy(typeof(ad_visible_in_gf_frozen1.GridVisibilityView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    public class Apf1_visible : ad_visible_in_gf_frozen1 {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly System.Windows.Point item1;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly bool item2;

      internal Apf1_visible(System.Windows.Point item1, bool item2) {
        this.item1 = item1;
        this.item2 = item2;
      }

      /// Gets the value of the object field.
      /// This member is part of the F# pattern matching mechanism and is not intended for use from other code.
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public System.Windows.Point Item1 { get { return this.item1; } }

      /// Gets the value of the object field.
      /// This member is part of the F# pattern matching mechanism and is not intended for use from other code.
      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      public bool Item2 { get { return this.item2; } }
    }

    /// <summary>
    /// Debugger proxy for the invisible case, which has no fields.
    /// </summary>
    internal class InvisibleView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ad_visible_in_gf_frozen1._Apf1_invisible _obj;
      public InvisibleView(ad_visible_in_gf_frozen1._Apf1_invisible obj) { _obj = obj; }
    }
  
  }

}
