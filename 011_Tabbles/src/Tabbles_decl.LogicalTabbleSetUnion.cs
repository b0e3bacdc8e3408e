/*
 * Models a logical set of tabbles as a four-case tagged union. A set is given either by a logiTag,
 * by a logicalFolderShortcut, by an integer in the URL case or by an integer in the tagged case.
 * Each case is a nested subclass that passes its own fixed tag, 0 to 3, to the internal base
 * constructor, so code outside this assembly builds values only through the static New* methods.
 * Equality, hashing and ordering read the tag first and the case's single item second, so values
 * of different cases are never equal and sort in case order. Debugger proxies and an F# %A display
 * show each case's item, and the file also holds a physical set's debugger getter and the ordering
 * of the logicalExt record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
  public abstract partial class physicalTabbleSet : IEquatable<physicalTabbleSet>, IStructuralEquatable, IComparable<physicalTabbleSet>, IComparable, IStructuralComparable
  {
    internal partial class PtsIsTaggedProxy
    {
      /// <summary>
      /// Gives the debugger view of a physical set's tagged case its integer item, read from the
      /// wrapped object each time it is shown.
      /// </summary>
      [CompilationMapping( SourceConstructFlags.Field, 3, 0 )]
      [DebuggerNonUserCode]
      public int Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }
  }

  /// <summary>
  /// Base of the union; the SumType mapping lets F# reflection and the %A printer treat the nested
  /// subclasses as its cases, and Serializable lets values take part in .NET serialization.
  /// </summary>
  [Serializable]
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  [DebuggerDisplay( "{__DebugDisplay(),nq}" )]
  [CompilationMapping( SourceConstructFlags.SumType )]
  public abstract class logicalTabbleSet : IEquatable<logicalTabbleSet>, IStructuralEquatable, IComparable<logicalTabbleSet>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Case number fixed at construction: 0 for LtsTag, 1 for LtsFolder, 2 for LtsIsUrl, 3 for
    /// LtsIsTagged. The Is* properties, comparisons and hashing all read this number instead of
    /// testing the runtime type.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only the nested case classes, each passing its own constant, set the tag.
    /// </summary>
    [DebuggerNonUserCode]
    internal logicalTabbleSet( int _tag )
    {
      this._tag = _tag;
    }

    /// <summary>
    /// Upcasts the new case to the base type, so callers hold a logicalTabbleSet and learn its case
    /// through Tag or the Is* properties.
    /// </summary>
    [CompilationMapping( SourceConstructFlags.UnionCase, 0 )]
    public static logicalTabbleSet NewLtsTag( logiTag item )
    {
      return ( logicalTabbleSet )new logicalTabbleSet.LtsTag( item );
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    public bool IsLtsTag
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 0;
      }
    }

    [CompilationMapping( SourceConstructFlags.UnionCase, 1 )]
    public static logicalTabbleSet NewLtsFolder( logicalFolderShortcut item )
    {
      return ( logicalTabbleSet )new logicalTabbleSet.LtsFolder( item );
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    public bool IsLtsFolder
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 1;
      }
    }

    [CompilationMapping( SourceConstructFlags.UnionCase, 2 )]
    public static logicalTabbleSet NewLtsIsUrl( int item )
    {
      return ( logicalTabbleSet )new logicalTabbleSet.LtsIsUrl( item );
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    public bool IsLtsIsUrl
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 2;
      }
    }

    [CompilationMapping( SourceConstructFlags.UnionCase, 3 )]
    public static logicalTabbleSet NewLtsIsTagged( int item )
    {
      return ( logicalTabbleSet )new logicalTabbleSet.LtsIsTagged( item );
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    public bool IsLtsIsTagged
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 3;
      }
    }

    /// <summary>
    /// Public read of _tag; each Is* property is just a test of this value against one case number.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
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
      // Renders the value through F#'s %A structured formatting; the DebuggerDisplay attributes on
      // the base and every case call this to show the case name and its item.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<logicalTabbleSet, string>>( ( PrintfFormat<FSharpFunc<logicalTabbleSet, string>, Unit, string, string>
        )new PrintfFormat<FSharpFunc<logicalTabbleSet, string>, Unit, string, string, string>( "%+0.8A" ) ).Invoke( ( logicalTabbleSet )this );
    }

    /// <summary>
    /// Orders first by case number, then by the item of the shared case. Example: LtsIsUrl 9
    /// against LtsIsTagged 2 returns 2 - 3 = -1 without looking at either item.
    /// </summary>
    public int CompareTo( logicalTabbleSet obj )
    {
      if ( this != null )
      {
        if ( obj != null )
        {
          int num1 = this._tag;
          int num2 = obj._tag;
          // Tags lie in 0 to 3, so the difference stays within -3 to 3 and cannot overflow.
          if ( num1 != num2 )
            return num1 - num2;
          // Equal tags guarantee that both casts in each branch succeed.
          switch ( this.Tag )
          {
            case 0:
              logicalTabbleSet.LtsTag ltsTag1 = ( logicalTabbleSet.LtsTag )( object )this;
              logicalTabbleSet.LtsTag ltsTag2 = ( logicalTabbleSet.LtsTag )( object )obj;
              var comparer1 = LanguagePrimitives.GenericComparer;
              logiTag logiTag1 = ltsTag1.item;
              logiTag logiTag2 = ltsTag2.item;
              // logiTag and logicalFolderShortcut items are compared with the F# generic comparer,
              // so their own fields decide the order inside a case.
              return logiTag1.CompareTo( ( object )logiTag2, comparer1 );
            case 1:
              var ltsFolder1 = ( logicalTabbleSet.LtsFolder )( object )this;
              var ltsFolder2 = ( logicalTabbleSet.LtsFolder )( object )obj;
              comparer1 = LanguagePrimitives.GenericComparer;
              logicalFolderShortcut lhs = ltsFolder1.item;
              logicalFolderShortcut fsObj = ltsFolder2.item;
              return lhs.CompareTo( ( object )fsObj, comparer1 );
            case 2:
              var ltsIsUrl1 = ( logicalTabbleSet.LtsIsUrl )( object )this;
              logicalTabbleSet.LtsIsUrl ltsIsUrl2 = ( logicalTabbleSet.LtsIsUrl )( object )obj;
              comparer1 = LanguagePrimitives.GenericComparer;
              int num4 = ltsIsUrl1.item;
              int num5 = ltsIsUrl2.item;
              // Integer items yield only -1, 0 or 1, for example 4 against 7 gives -1, while a
              // difference in case can give up to 3 in either direction.
              if ( num4 < num5 )
                return -1;
              return num4 > num5 ? 1 : 0;
            case 3:
              logicalTabbleSet.LtsIsTagged ltsIsTagged1 = ( logicalTabbleSet.LtsIsTagged )( object )this;
              var ltsIsTagged2 = ( logicalTabbleSet.LtsIsTagged )( object )obj;
              comparer1 = LanguagePrimitives.GenericComparer;
              int num6 = ltsIsTagged1.item;
              int num7 = ltsIsTagged2.item;
              if ( num6 < num7 )
                return -1;
              return num6 > num7 ? 1 : 0;
          }
        }
        else
          return 1;
      }
      if ( obj != null )
        return -1;
      return 0;
    }

    public int CompareTo( object obj )
    {
      // Casts directly, so a non-null argument of another type throws InvalidCastException, while
      // null passes through and sorts first.
      return this.CompareTo( ( logicalTabbleSet )obj );
    }

    /// <summary>
    /// Same ordering as the typed overload, but the given comparer is handed on to logiTag and
    /// logicalFolderShortcut items, so an IStructuralComparable caller decides how nested fields
    /// compare.
    /// </summary>
    public int CompareTo( object obj, IComparer comp )
    {
      // The cast runs before any check, so a non-null object of another type throws here.
      logicalTabbleSet logicalTabbleSet1 = ( logicalTabbleSet )obj;
      if ( this != null )
      {
        if ( ( logicalTabbleSet )obj != null )
        {
          int num1 = this._tag;
          int num2 = logicalTabbleSet1._tag;
          if ( num1 != num2 )
            return num1 - num2;
          switch ( this.Tag )
          {
            case 0:
              logicalTabbleSet.LtsTag ltsTag1 = ( logicalTabbleSet.LtsTag )( object )this;
              logicalTabbleSet.LtsTag ltsTag2 = ( logicalTabbleSet.LtsTag )( object )logicalTabbleSet1;
              var comparer = comp;
              logiTag logiTag1 = ltsTag1.item;
              logiTag logiTag2 = ltsTag2.item;
              return logiTag1.CompareTo( ( object )logiTag2, comparer );
            case 1:
              var ltsFolder1 = ( logicalTabbleSet.LtsFolder )( object )this;
              var ltsFolder2 = ( logicalTabbleSet.LtsFolder )( object )logicalTabbleSet1;
              comparer = comp;
              logicalFolderShortcut lhs = ltsFolder1.item;
              logicalFolderShortcut fsObj = ltsFolder2.item;
              return lhs.CompareTo( ( object )fsObj, comparer );
            case 2:
              var ltsIsUrl1 = ( logicalTabbleSet.LtsIsUrl )( object )this;
              var ltsIsUrl2 = ( logicalTabbleSet.LtsIsUrl )( object )logicalTabbleSet1;
              comparer = comp;
              int num4 = ltsIsUrl1.item;
              int num5 = ltsIsUrl2.item;
              if ( num4 < num5 )
                return -1;
              return num4 > num5 ? 1 : 0;
            case 3:
              logicalTabbleSet.LtsIsTagged ltsIsTagged1 = ( logicalTabbleSet.LtsIsTagged )( object )this;
              var ltsIsTagged2 = ( logicalTabbleSet.LtsIsTagged )( object )logicalTabbleSet1;
              comparer = comp;
              int num6 = ltsIsTagged1.item;
              int num7 = ltsIsTagged2.item;
              if ( num6 < num7 )
                return -1;
              return num6 > num7 ? 1 : 0;
          }
        }
        else
          return 1;
      }
      if ( ( logicalTabbleSet )obj != null )
        return -1;
      return 0;
    }

    /// <summary>
    /// Adds the case number, mixed as (n &lt;&lt; 6) + (n &gt;&gt; 2), to the item's hash and a
    /// fixed constant, so equal items under different cases hash apart. The mix is 0, 64, 128 and
    /// 192 for cases 0 to 3. Example: LtsIsUrl 5 gives -1640531527 + (5 + 128) = -1640531394.
    /// </summary>
    public int GetHashCode( IEqualityComparer comp )
    {
      if ( this != null )
      {
        int num = 0;
        switch ( this.Tag )
        {
          case 0:
            logicalTabbleSet.LtsTag ltsTag = ( logicalTabbleSet.LtsTag )( object )this;
            num = 0;
            // Nested items hash with the same comparer the caller passes, which keeps this hash in
            // step with Equals(object, IEqualityComparer) under that comparer.
            return -1640531527 + ( ltsTag.item.GetHashCode( comp ) + ( ( num << 6 ) + ( num >> 2 ) ) );
          case 1:
            var ltsFolder = ( logicalTabbleSet.LtsFolder )( object )this;
            num = 1;
            return -1640531527 + ( ltsFolder.item.GetHashCode( comp ) + ( ( num << 6 ) + ( num >> 2 ) ) );
          case 2:
            var ltsIsUrl = ( logicalTabbleSet.LtsIsUrl )( object )this;
            num = 2;
            // Integer items are used directly as their own hash value.
            return -1640531527 + ( ltsIsUrl.item + ( ( num << 6 ) + ( num >> 2 ) ) );
          case 3:
            var ltsIsTagged = ( logicalTabbleSet.LtsIsTagged )( object )this;
            num = 3;
            return -1640531527 + ( ltsIsTagged.item + ( ( num << 6 ) + ( num >> 2 ) ) );
        }
      }
      // Reached only for a tag outside 0 to 3, which none of the case constructors sets.
      return 0;
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so nested logiTag and logicalFolderShortcut items
    /// hash through their structural hashing.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode( LanguagePrimitives.GenericEqualityComparer );
    }

    /// <summary>
    /// Unlike the typed CompareTo overloads, this uses `as`, so an object of another type returns
    /// false instead of throwing.
    /// </summary>
    public bool Equals( object obj, IEqualityComparer comp )
    {
      if ( this != null )
      {
        logicalTabbleSet logicalTabbleSet1 = obj as logicalTabbleSet;
        // A differing tag or an argument that is not a logicalTabbleSet returns false before any
        // item is read.
        if ( logicalTabbleSet1 != null && this._tag == logicalTabbleSet1._tag )
        {
          switch ( this.Tag )
          {
            case 0:
              logicalTabbleSet.LtsTag ltsTag1 = ( logicalTabbleSet.LtsTag )( object )this;
              logicalTabbleSet.LtsTag ltsTag2 = ( logicalTabbleSet.LtsTag )( object )logicalTabbleSet1;
              var comparer = comp;
              logiTag logiTag1 = ltsTag1.item;
              logiTag logiTag2 = ltsTag2.item;
              // The caller's comparer is forwarded, so nested fields follow the same equality
              // rules as the hashing above.
              return logiTag1.Equals( ( object )logiTag2, comparer );
            case 1:
              var ltsFolder1 = ( logicalTabbleSet.LtsFolder )( object )this;
              var ltsFolder2 = ( logicalTabbleSet.LtsFolder )( object )logicalTabbleSet1;
              comparer = comp;
              logicalFolderShortcut fsObj1 = ltsFolder1.item;
              logicalFolderShortcut fsObj2 = ltsFolder2.item;
              return fsObj1.Equals( ( object )fsObj2, comparer );
            case 2:
              var ltsIsUrl1 = ( logicalTabbleSet.LtsIsUrl )( object )this;
              var ltsIsUrl2 = ( logicalTabbleSet.LtsIsUrl )( object )logicalTabbleSet1;
              int num2 = ltsIsUrl1.item;
              int num3 = ltsIsUrl2.item;
              // Integer items need no comparer; plain value equality decides.
              return num2 == num3;
            case 3:
              logicalTabbleSet.LtsIsTagged ltsIsTagged1 = ( logicalTabbleSet.LtsIsTagged )( object )this;
              var ltsIsTagged2 = ( logicalTabbleSet.LtsIsTagged )( object )logicalTabbleSet1;
              int num4 = ltsIsTagged1.item;
              int num5 = ltsIsTagged2.item;
              return num4 == num5;
          }
        }
        else
          return false;
      }
      return !(obj != null);
    }

    /// <summary>
    /// Backs Equals(object) and IEquatable; nested items use their own typed Equals and no comparer
    /// is involved.
    /// </summary>
    public bool Equals( logicalTabbleSet obj )
    {
      if ( this != null )
      {
        if ( obj != null )
        {
          int num1;
          int num2;
          // Values of different cases are never equal, even when their items match, for example
          // LtsIsUrl 5 and LtsIsTagged 5.
          if ( ( num1 = this._tag ) != ( num2 = obj._tag ) )
            return false;
          switch ( this.Tag )
          {
            case 0:
              logicalTabbleSet.LtsTag ltsTag1 = ( logicalTabbleSet.LtsTag )( object )this;
              logicalTabbleSet.LtsTag ltsTag2 = ( logicalTabbleSet.LtsTag )( object )obj;
              return ltsTag1.item.Equals( ltsTag2.item );
            case 1:
              var ltsFolder1 = ( logicalTabbleSet.LtsFolder )( object )this;
              var ltsFolder2 = ( logicalTabbleSet.LtsFolder )( object )obj;
              logicalFolderShortcut fsObj1 = ltsFolder1.item;
              logicalFolderShortcut fsObj2 = ltsFolder2.item;
              return fsObj1.Equals( fsObj2 );
            case 2:
              var ltsIsUrl1 = ( logicalTabbleSet.LtsIsUrl )( object )this;
              var ltsIsUrl2 = ( logicalTabbleSet.LtsIsUrl )( object )obj;
              int num3 = ltsIsUrl1.item;
              int num4 = ltsIsUrl2.item;
              return num3 == num4;
            case 3:
              logicalTabbleSet.LtsIsTagged ltsIsTagged1 = ( logicalTabbleSet.LtsIsTagged )( object )this;
              var ltsIsTagged2 = ( logicalTabbleSet.LtsIsTagged )( object )obj;
              int num5 = ltsIsTagged1.item;
              int num6 = ltsIsTagged2.item;
              return num5 == num6;
          }
        }
        else
          return false;
      }
      return !(obj != null);
    }

    /// <summary>
    /// Null or any other type gives false, and a match goes to the typed overload.
    /// </summary>
    public sealed override bool Equals( object obj )
    {
      logicalTabbleSet logicalTabbleSet1 = obj as logicalTabbleSet;
      if ( logicalTabbleSet1 != null )
        return this.Equals( logicalTabbleSet1 );
      return false;
    }

    /// <summary>
    /// Case 0, wrapping a logiTag; its proxy replaces the default debugger view with just Item.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy( typeof( logicalTabbleSet.LtsTagProxy ) )]
    [DebuggerDisplay( "{__DebugDisplay(),nq}" )]
    public class LtsTag : logicalTabbleSet
    {
      /// <summary>
      /// Set once by the constructor; comparison, hashing and the proxies read this field directly
      /// rather than through Item.
      /// </summary>
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal readonly logiTag item;

      [DebuggerNonUserCode]
      internal LtsTag( logiTag item ) : base( 0 )
      {
        this.item = item;
      }

      [CompilationMapping( SourceConstructFlags.Field, 0, 0 )]
      [DebuggerNonUserCode]
      public logiTag Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 1, wrapping a logicalFolderShortcut that is ordered, hashed and compared with the F#
    /// generic comparers.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy( typeof( logicalTabbleSet.LtsFolderProxy ) )]
    [DebuggerDisplay( "{__DebugDisplay(),nq}" )]
    public class LtsFolder : logicalTabbleSet
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal readonly logicalFolderShortcut item;

      [DebuggerNonUserCode]
      internal LtsFolder( logicalFolderShortcut item ) : base( 1 )
      {
        this.item = item;
      }

      [CompilationMapping( SourceConstructFlags.Field, 1, 0 )]
      [DebuggerNonUserCode]
      public logicalFolderShortcut Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 2, holding an integer item that is ordered, hashed and compared by its value alone.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy( typeof( logicalTabbleSet.LtsIsUrlProxy ) )]
    [DebuggerDisplay( "{__DebugDisplay(),nq}" )]
    public class LtsIsUrl : logicalTabbleSet
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal readonly int item;

      [DebuggerNonUserCode]
      internal LtsIsUrl( int item ) : base( 2 )
      {
        this.item = item;
      }

      [CompilationMapping( SourceConstructFlags.Field, 2, 0 )]
      [DebuggerNonUserCode]
      public int Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 3, handled exactly like LtsIsUrl except for its tag, so with equal items LtsIsUrl sorts
    /// first.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy( typeof( logicalTabbleSet.LtsIsTaggedProxy ) )]
    [DebuggerDisplay( "{__DebugDisplay(),nq}" )]
    public class LtsIsTagged : logicalTabbleSet
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal readonly int item;

      [DebuggerNonUserCode]
      internal LtsIsTagged( int item ) : base( 3 )
      {
        this.item = item;
      }

      [DebuggerNonUserCode]
      [CompilationMapping( SourceConstructFlags.Field, 3, 0 )]
      public int Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Debugger type proxy: when a case value is inspected, the debugger shows this object's Item
    /// in place of the case's own members; each of the four cases has one such proxy.
    /// </summary>
    [SpecialName]
    internal class LtsTagProxy
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal logicalTabbleSet.LtsTag _obj;

      [DebuggerNonUserCode]
      public LtsTagProxy( logicalTabbleSet.LtsTag obj )
      {
        this._obj = obj;
      }

      [CompilationMapping( SourceConstructFlags.Field, 0, 0 )]
      [DebuggerNonUserCode]
      public logiTag Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    [SpecialName]
    internal class LtsFolderProxy
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal logicalTabbleSet.LtsFolder _obj;

      [DebuggerNonUserCode]
      public LtsFolderProxy( logicalTabbleSet.LtsFolder obj )
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping( SourceConstructFlags.Field, 1, 0 )]
      public logicalFolderShortcut Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    [SpecialName]
    internal class LtsIsUrlProxy
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal logicalTabbleSet.LtsIsUrl _obj;

      [DebuggerNonUserCode]
      public LtsIsUrlProxy( logicalTabbleSet.LtsIsUrl obj )
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping( SourceConstructFlags.Field, 2, 0 )]
      public int Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    [SpecialName]
    internal class LtsIsTaggedProxy
    {
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal logicalTabbleSet.LtsIsTagged _obj;

      [DebuggerNonUserCode]
      public LtsIsTaggedProxy( logicalTabbleSet.LtsIsTagged obj )
      {
        this._obj = obj;
      }

      [CompilationMapping( SourceConstructFlags.Field, 3, 0 )]
      [DebuggerNonUserCode]
      public int Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }
  }

  [Serializable]
  [CompilationMapping( SourceConstructFlags.RecordType )]
  public sealed partial class logicalExt : IEquatable<logicalExt>, IStructuralEquatable, IComparable<logicalExt>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Backing fields with no setters in the properties, so outside code sees a record's values
    /// fixed once the constructor has stored them.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal string lfeExtField;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal int lfeIdUserOwnerField;

    [CompilationMapping( SourceConstructFlags.Field, 0 )]
    public string lfeExt
    {
      get
      {
        return this.lfeExtField;
      }
    }

    [CompilationMapping( SourceConstructFlags.Field, 1 )]
    public int lfeIdUserOwner
    {
      get
      {
        return this.lfeIdUserOwnerField;
      }
    }

    /// <summary>
    /// Stores both values as given; a null extension is accepted, and ordinal comparison in
    /// CompareTo sorts it before any non-null extension.
    /// </summary>
    public logicalExt( string lfeExt, int lfeIdUserOwner )
    {
      this.lfeExtField = lfeExt;
      this.lfeIdUserOwnerField = lfeIdUserOwner;
    }

    /// <summary>
    /// Orders by extension first and owner id second. Example: "doc" against "pdf" returns a
    /// negative value from the first character, while two "doc" records with owners 3 and 7 return
    /// -1.
    /// </summary>
    public int CompareTo( logicalExt obj )
    {
      if ( this != null )
      {
        if ( obj != null )
        {
          var comparer = LanguagePrimitives.GenericComparer;
          // Ordinal comparison works on UTF-16 code units, so letter case matters and "PDF" sorts
          // before "pdf". The result can be any signed number, not just -1 or 1, and it is
          // returned unchanged.
          int num2 = string.CompareOrdinal( this.lfeExtField, obj.lfeExtField );
          if ( num2 < 0 )
            return num2;
          if ( num2 > 0 )
            return num2;
          var genericComparer = LanguagePrimitives.GenericComparer;
          int num3 = this.lfeIdUserOwnerField;
          int num4 = obj.lfeIdUserOwnerField;
          // Owner ids are compared only when extensions match, and they give -1, 0 or 1.
          if ( num3 < num4 )
            return -1;
          return num3 > num4 ? 1 : 0;
        }
        else
          return 1;
      }
      // A null argument sorts before any record, so only a null receiver with a non-null argument
      // gives -1.
      if ( obj != null )
        return -1;
      return 0;
    }

    public int CompareTo( object obj )
    {
      // Direct cast, so a non-null argument of another type throws InvalidCastException, while
      // null sorts first.
      return this.CompareTo( ( logicalExt )obj );
    }
  }
}
