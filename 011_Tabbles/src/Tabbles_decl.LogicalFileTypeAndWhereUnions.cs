/*
 * Defines two tagged unions, logicalFileType and logicalTabbleWhere, and the comparison, hashing
 * and equality code of logicalExt. Each union case is a nested subclass built only through a
 * static New… factory, and the base class exposes Is… tests and a Tag number. Ordering, equality
 * and hashing work the same way in all of them: check the case first, then the case's fields. The
 * checks chain downward. A logicalTabbleWhere extension case defers to logicalFileType, whose file
 * case defers to logicalExt, which orders by extension text and then by owner id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
  /// <summary>
  /// A closed union with two cases: LftFolder carries an int and LftFile carries a logicalExt. Only
  /// code in the same assembly can derive from it, because the constructor is internal. Values are
  /// created with NewLftFolder or NewLftFile and inspected with IsLftFolder, IsLftFile or Tag.
  /// DebuggerDisplay shows the result of __DebugDisplay, and nq drops the surrounding quotes.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DataContract]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class logicalFileType : IEquatable<logicalFileType>, IStructuralEquatable, IComparable<logicalFileType>, IComparable, IStructuralComparable
  {
    [DebuggerNonUserCode]
    internal logicalFileType()
    {
    }

    /// <summary>
    /// Returns the new case typed as the base class, so callers see a logicalFileType and must use
    /// IsLftFolder or a type test to get back to Item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static logicalFileType NewLftFolder(int item)
    {
      return (logicalFileType) new logicalFileType.LftFolder(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLftFolder
    {
      [DebuggerNonUserCode] get
      {
        return this is logicalFileType.LftFolder;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static logicalFileType NewLftFile(logicalExt item)
    {
      return (logicalFileType) new logicalFileType.LftFile(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLftFile
    {
      [DebuggerNonUserCode] get
      {
        return this is logicalFileType.LftFile;
      }
    }

    /// <summary>
    /// The case number is worked out by a type test, because this union stores no tag field. Any
    /// value that is not an LftFile reports 0, which is the folder case. CompareTo uses the number
    /// to order cases.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode] get
      {
        if (this is logicalFileType.LftFile)
          return 1;
        else
          return 0;
      }
    }

    /// <summary>
    /// Formats the value with the F# structured printer, using the "%+0.8A" pattern. The debugger
    /// display attributes call this to render the value.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<logicalFileType, string>>(
          new PrintfFormat<FSharpFunc<logicalFileType, string>, Unit, string, string, string>("%+0.8A"))
        .Invoke(this);
    }

    /// <summary>
    /// Orders nulls first, then by case, then by payload. A folder id is compared numerically, and
    /// a file is compared through logicalExt.
    /// </summary>
    public int CompareTo(logicalFileType obj)
    {
      if (this == null)
        return obj != null ? -1 : 0;
      else if (obj == null)
        return 1;
      // When the cases differ, the result is tag1 - tag2. For example, a folder (0) compared with
      // a file (1) gives -1, so every folder sorts before every file whatever its payload.
      int tag1 = this.Tag;
      int tag2 = obj.Tag;
      if (tag1 == tag2)
      {
        if (this is logicalFileType.LftFolder)
        {
          logicalFileType.LftFolder lftFolder1 = (logicalFileType.LftFolder) this;
          logicalFileType.LftFolder lftFolder2 = (logicalFileType.LftFolder) obj;
          IComparer genericComparer = (IComparer) LanguagePrimitives.GenericComparer;
          int num1 = lftFolder1.item;
          int num2 = lftFolder2.item;
          // Operators.Compare on two ints gives -1, 0 or 1. The switch passes on that sign, so
          // folder ids 4 and 9 give -1.
          switch (Operators.Compare(num1, num2))
          {
            case -1:
              return -1;
            case 0:
              return 0;
            default:
              return 1;
          }
        }
        else
        {
          logicalFileType.LftFile lftFile1 = (logicalFileType.LftFile) this;
          logicalFileType.LftFile lftFile2 = (logicalFileType.LftFile) obj;
          IComparer genericComparer = (IComparer) LanguagePrimitives.GenericComparer;
          logicalExt obj1 = lftFile1.item;
          logicalExt obj2 = lftFile2.item;
          // File cases order by their logicalExt: ordinal comparison of lfeExtField first, then lfeIdUserOwnerField.
          return obj1.CompareTo((object) obj2, genericComparer);
        }
      }
      else
        return tag1 - tag2;
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object that is not a logicalFileType. A null
    /// argument becomes a null logicalFileType, so the result is 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((logicalFileType) obj);
    }

    /// <summary>
    /// This is the IStructuralComparable form. It follows the same rules as
    /// CompareTo(logicalFileType), but the caller's comparer is passed down to logicalExt for file
    /// cases. Folder ids are compared directly.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      // The cast runs before the null checks, so a non-null argument of another type throws before
      // any comparison takes place.
      logicalFileType logicalFileType1 = (logicalFileType) obj;
      if (this == null)
        return obj != null ? -1 : 0;
      else if (obj == null)
        return 1;
      int tag1 = this.Tag;
      int tag2 = logicalFileType1.Tag;
      if (tag1 == tag2)
      {
        if (this is logicalFileType.LftFolder)
        {
          logicalFileType.LftFolder lftFolder1 = (logicalFileType.LftFolder) this;
          logicalFileType.LftFolder lftFolder2 = (logicalFileType.LftFolder) logicalFileType1;
          int num1 = lftFolder1.item;
          int num2 = lftFolder2.item;
          switch (Operators.Compare(num1, num2))
          {
            case -1:
              return -1;
            case 0:
              return 0;
            default:
              return 1;
          }
        }
        else
        {
          logicalFileType.LftFile lftFile1 = (logicalFileType.LftFile) this;
          logicalFileType.LftFile lftFile2 = (logicalFileType.LftFile) logicalFileType1;
          logicalExt obj1 = lftFile1.item;
          logicalExt obj2 = lftFile2.item;
          return obj1.CompareTo((object) obj2, comp);
        }
      }
      else
        return tag1 - tag2;
    }

    /// <summary>
    /// The hash depends only on the case and its payload, matching what Equals compares, so equal
    /// values always hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int num = 0;
      if (this is logicalFileType.LftFolder)
      {
        logicalFileType.LftFolder lftFolder = (logicalFileType.LftFolder) this;
        int num1 = 0;
        int num2 = num1;
        int item = lftFolder.item;
        // The hash mixes the item into a seed: it adds the constant, the item, seed shifted left
        // by 6 and seed shifted right by 2, then truncates the sum to int. For a folder the seed
        // is 0, so folder id 5 hashes to -1640531527 + 5 = -1640531522.
        int num3 = (int) (-1640531527L + item + ((long) num2 << 6) + (num2 >> 2));
        return num3;
      }
      else
      {
        logicalFileType.LftFile lftFile = (logicalFileType.LftFile) this;
        int num1 = 1;
        int num2 = num1;
        int hashCode = lftFile.item.GetHashCode(comp);
        // For a file the seed is 1, which adds 64 and makes the result differ from a folder whose
        // id equals the logicalExt hash. A logicalExt hash of 0 gives -1640531463. A hash of
        // -1000000000 gives -2640531463, and the cast to int wraps that to 1654435833.
        int num3 = (int) (-1640531527L + hashCode + ((long) num2 << 6) + (num2 >> 2));
        return num3;
      }
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so the object override and the IStructuralEquatable
    /// form give the same number.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode((IEqualityComparer) LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// This is the IStructuralEquatable form. A folder compares its int ids with ==. A file passes
    /// comp down to logicalExt.Equals(object, IEqualityComparer).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      // The as cast turns an argument that is null or of another type into null, so such arguments
      // return false instead of throwing.
      logicalFileType logicalFileType1 = obj as logicalFileType;
      if (logicalFileType1 == null)
        return false;
      int tag = this.Tag;
      int num1 = logicalFileType1.Tag;
      if (tag == num1)
      {
        if (this is logicalFileType.LftFolder)
        {
          logicalFileType.LftFolder lftFolder1 = (logicalFileType.LftFolder) this;
          logicalFileType.LftFolder lftFolder2 = (logicalFileType.LftFolder) logicalFileType1;
          int num2 = lftFolder1.item;
          int num3 = lftFolder2.item;
          return num2 == num3;
        }
        else
        {
          logicalFileType.LftFile lftFile1 = (logicalFileType.LftFile) this;
          logicalFileType.LftFile lftFile2 = (logicalFileType.LftFile) logicalFileType1;
          logicalExt obj1 = lftFile1.item;
          logicalExt obj2 = lftFile2.item;
          return obj1.Equals((object) obj2, comp);
        }
      }
      else
        return false;
    }

    /// <summary>
    /// Two values are equal only if they are the same case with equal payloads. A folder and a file
    /// are never equal, even when their numbers happen to match.
    /// </summary>
    public bool Equals(logicalFileType obj)
    {
      if (this == null)
        return obj == null;
      if (obj == null)
        return false;
      int tag = this.Tag;
      int num1 = obj.Tag;
      if (tag == num1)
      {
        if (this is logicalFileType.LftFolder)
        {
          logicalFileType.LftFolder lftFolder1 = (logicalFileType.LftFolder) this;
          logicalFileType.LftFolder lftFolder2 = (logicalFileType.LftFolder) obj;
          int num2 = lftFolder1.item;
          int num3 = lftFolder2.item;
          return num2 == num3;
        }
        else
        {
          logicalFileType.LftFile lftFile1 = (logicalFileType.LftFile) this;
          logicalFileType.LftFile lftFile2 = (logicalFileType.LftFile) obj;
          return lftFile1.item.Equals(lftFile2.item);
        }
      }
      else
        return false;
    }

    /// <summary>
    /// Used by Dictionary, HashSet and object.Equals. It delegates to the typed Equals and returns
    /// false for null or for any other type.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      logicalFileType logicalFileType1 = obj as logicalFileType;
      if (logicalFileType1 != null)
        return this.Equals(logicalFileType1);
      else
        return false;
    }

    /// <summary>
    /// The folder case. Its int is stored in the read-only field item and exposed through Item. The
    /// debugger shows it through LftFolderDebugProxy.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (logicalFileType.LftFolderDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class LftFolder : logicalFileType
    {
      /// <summary>
      /// Hidden from the debugger, so that the proxy's Item does not show the same value twice.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int item;

      /// <summary>
      /// Internal, so code outside the assembly must call NewLftFolder. The field is set once here
      /// and never changed, which keeps hashes stable while a value sits in a collection.
      /// </summary>
      [DebuggerNonUserCode]
      internal LftFolder(int item)
        : base()
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public int Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (logicalFileType.LftFileDebugProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class LftFile : logicalFileType
    {
      /// <summary>
      /// The payload of the file case. The comparison, equality and hashing methods of
      /// logicalFileType all read this field directly rather than calling Item.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly logicalExt item;

      [DebuggerNonUserCode]
      internal LftFile(logicalExt item)
        : base()
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public logicalExt Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// The debugger shows this in place of an LftFolder because of the DebuggerTypeProxy attribute.
    /// Its only member is Item, which reads the wrapped case's field.
    /// </summary>
    [SpecialName]
    internal class LftFolderDebugProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal logicalFileType.LftFolder _obj;

      [DebuggerNonUserCode]
      public LftFolderDebugProxy(logicalFileType.LftFolder obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public int Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }

    [SpecialName]
    internal class LftFileDebugProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal logicalFileType.LftFile _obj;

      [DebuggerNonUserCode]
      public LftFileDebugProxy(logicalFileType.LftFile obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public logicalExt Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }
  }

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract partial class logicalTabbleWhere : IEquatable<logicalTabbleWhere>, IStructuralEquatable, IComparable<logicalTabbleWhere>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The case number, set once by the constructor. Tag, the Is… tests and CompareTo all read it,
    /// so it must match the concrete case class.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal logicalTabbleWhere(int _tag)
      : base()
    {
      this._tag = _tag;
    }

    /// <summary>
    /// The first case carries a string and an int. CompareTo orders it by the string first and uses
    /// the int only to break ties.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static logicalTabbleWhere NewLtwTaggableNameContains(string item1, int item2)
    {
      return (logicalTabbleWhere) new logicalTabbleWhere.LtwTaggableNameContains(item1, item2);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLtwTaggableNameContains
    {
      [DebuggerNonUserCode] get
      {
        return this.Tag == 0;
      }
    }

    /// <summary>
    /// Wraps a logicalFileType. This case and NewLtwExtensionIsNot carry the same payload type but
    /// are different cases: CompareTo never treats them as equal, because their tags differ.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static logicalTabbleWhere NewLtwExtensionIs(logicalFileType item)
    {
      return (logicalTabbleWhere) new logicalTabbleWhere.LtwExtensionIs(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLtwExtensionIs
    {
      [DebuggerNonUserCode] get
      {
        return this.Tag == 1;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static logicalTabbleWhere NewLtwExtensionIsNot(logicalFileType item)
    {
      return (logicalTabbleWhere) new logicalTabbleWhere.LtwExtensionIsNot(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLtwExtensionIsNot
    {
      [DebuggerNonUserCode] get
      {
        return this.Tag == 2;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static logicalTabbleWhere NewLtwDoesNotHaveTag(logiTag item1, int item2)
    {
      return (logicalTabbleWhere) new logicalTabbleWhere.LtwDoesNotHaveTag(item1, item2);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLtwDoesNotHaveTag
    {
      [DebuggerNonUserCode] get
      {
        return this.Tag == 3;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static logicalTabbleWhere NewLtwIsNotAnUrl(int item)
    {
      return (logicalTabbleWhere) new logicalTabbleWhere.LtwIsNotAnUrl(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLtwIsNotAnUrl
    {
      [DebuggerNonUserCode] get
      {
        return this.Tag == 4;
      }
    }

    /// <summary>
    /// Returns the stored _tag, unlike logicalFileType.Tag, which uses type tests.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode] get
      {
        return this._tag;
      }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<logicalTabbleWhere, string>>(
          new PrintfFormat<FSharpFunc<logicalTabbleWhere, string>, Unit, string, string, string>("%+0.8A"))
        .Invoke(this);
    }

    /// <summary>
    /// Orders by _tag first and then by the fields of the shared case. Each branch casts both
    /// operands to the class that the tag implies, so a case class built with the wrong tag would
    /// throw InvalidCastException here.
    /// </summary>
    public int CompareTo(logicalTabbleWhere obj)
    {
      if (this == null)
        return obj != null ? -1 : 0;
      else if (obj == null)
        return 1;
      int tag = this._tag;
      int num1 = obj._tag;
      if (tag == num1)
      {
        // When the cases differ, the fall-through returns the raw tag difference. For example,
        // LtwTaggableNameContains (0) compared with LtwIsNotAnUrl (4) gives -4, so callers should
        // test only the sign.
        switch (this.Tag)
        {
          case 0:
            logicalTabbleWhere.LtwTaggableNameContains taggableNameContains1 = (logicalTabbleWhere.LtwTaggableNameContains) this;
            logicalTabbleWhere.LtwTaggableNameContains taggableNameContains2 = (logicalTabbleWhere.LtwTaggableNameContains) obj;
            IComparer genericComparer1 = (IComparer) LanguagePrimitives.GenericComparer;
            string str1 = taggableNameContains1.item1;
            string str2 = taggableNameContains2.item1;
            // Ordinal comparison looks at UTF-16 code units and ignores culture and case, so "Zip"
            // sorts before "zip". The result can be any negative or positive value and is returned
            // without being scaled to -1 or 1.
            int nameCompare = string.CompareOrdinal(str1, str2);
            if (nameCompare != 0)
              return nameCompare;
            IComparer genericComparer2 = (IComparer) LanguagePrimitives.GenericComparer;
            int num2 = taggableNameContains1.item2;
            int num3 = taggableNameContains2.item2;
            // This branch is reached only when the names are equal, for example two
            // LtwTaggableNameContains("doc", …) values with ints 2 and 7, which give -1.
            switch (Operators.Compare(num2, num3))
            {
              case -1:
                return -1;
              case 0:
                return 0;
              default:
                return 1;
            }
          // Both extension cases hand over to logicalFileType's comparison. For LtwExtensionIs, a
          // folder payload therefore sorts before a file payload.
          case 1:
            logicalTabbleWhere.LtwExtensionIs lwtExtIs1 = (logicalTabbleWhere.LtwExtensionIs) this;
            logicalTabbleWhere.LtwExtensionIs lwtExtIs2 = (logicalTabbleWhere.LtwExtensionIs) obj;
            IComparer genericComparer3 = (IComparer) LanguagePrimitives.GenericComparer;
            logicalFileType obj1 = lwtExtIs1.item;
            logicalFileType obj2 = lwtExtIs2.item;
            return obj1.CompareTo((object) obj2, genericComparer3);
          case 2:
            logicalTabbleWhere.LtwExtensionIsNot lwtExtIsNot1 = (logicalTabbleWhere.LtwExtensionIsNot) this;
            logicalTabbleWhere.LtwExtensionIsNot lwtExtIsNot2 = (logicalTabbleWhere.LtwExtensionIsNot) obj;
            IComparer genericComparer4 = (IComparer) LanguagePrimitives.GenericComparer;
            logicalFileType obj3 = lwtExtIsNot1.item;
            logicalFileType obj4 = lwtExtIsNot2.item;
            return obj3.CompareTo((object) obj4, genericComparer4);
          case 3:
            logicalTabbleWhere.LtwDoesNotHaveTag doesNotHaveTag1 = (logicalTabbleWhere.LtwDoesNotHaveTag) this;
            logicalTabbleWhere.LtwDoesNotHaveTag doesNotHaveTag2 = (logicalTabbleWhere.LtwDoesNotHaveTag) obj;
            IComparer genericComparer5 = (IComparer) LanguagePrimitives.GenericComparer;
            logiTag obj5 = doesNotHaveTag1.item1;
            logiTag obj6 = doesNotHaveTag2.item1;
            // The logiTag payload comes first, and only a result of 0 lets the int payload decide
            // the order.
            int tagCompare = obj5.CompareTo((object) obj6, genericComparer5);
            if (tagCompare != 0)
              return tagCompare;
            IComparer genericComparer6 = (IComparer) LanguagePrimitives.GenericComparer;
            int num6 = doesNotHaveTag1.item2;
            int num7 = doesNotHaveTag2.item2;
            switch (Operators.Compare(num6, num7))
            {
              case -1:
                return -1;
              case 0:
                return 0;
              default:
                return 1;
            }
          case 4:
            logicalTabbleWhere.LtwIsNotAnUrl ltwIsNotAnUrl1 = (logicalTabbleWhere.LtwIsNotAnUrl) this;
            logicalTabbleWhere.LtwIsNotAnUrl ltwIsNotAnUrl2 = (logicalTabbleWhere.LtwIsNotAnUrl) obj;
            IComparer genericComparer7 = (IComparer) LanguagePrimitives.GenericComparer;
            int num4 = ltwIsNotAnUrl1.item;
            int num5 = ltwIsNotAnUrl2.item;
            switch (Operators.Compare(num4, num5))
            {
              case -1:
                return -1;
              case 0:
                return 0;
              default:
                return 1;
            }
        }
      }
      return tag - num1;
    }

    /// <summary>
    /// Throws InvalidCastException for an object of another type. A null argument becomes a null
    /// logicalTabbleWhere and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((logicalTabbleWhere) obj);
    }
  }

  public sealed partial class logicalExt : IEquatable<logicalExt>, IStructuralEquatable, IComparable<logicalExt>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The comparer argument is never used. The extension text is compared ordinally, and
    /// string.CompareOrdinal sorts a null string before any non-null one. Only equal extensions
    /// fall through to the owner id.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      logicalExt logicalExt1 = (logicalExt) obj;
      if (this == null)
        return obj != null ? -1 : 0;
      else if (obj == null)
        return 1;
      else
      {
        string str1 = this.lfeExtField;
        string str2 = logicalExt1.lfeExtField;
        // For example, extensions "pdf" and "pdf" with owner ids 3 and 9 reach Operators.Compare,
        // which returns -1. Extensions "doc" and "pdf" return the negative value from
        // CompareOrdinal without ever looking at the owners.
        int num = string.CompareOrdinal(str1, str2);
        if (num < 0)
          return num;
        else if (num > 0)
          return num;
        else
          return Operators.Compare(this.lfeIdUserOwnerField, logicalExt1.lfeIdUserOwnerField);
      }
    }

    /// <summary>
    /// The fields are mixed in the reverse of the compare order: the owner id goes first and the
    /// extension goes second.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int num1 = 0;
      // The same mixing as above, chained: lfeIdUserOwnerField is mixed in first with seed 0, and that result
      // becomes the seed for lfeExtField. A null lfeExtField adds 0.
      int num2 = (int) (-1640531527L + this.lfeIdUserOwnerField + ((long) num1 << 6) + (num1 >> 2));
      string str = this.lfeExtField;
      int num3 = str != null ? str.GetHashCode() : 0;
      int num4 = (int) (-1640531527L + num3 + ((long) num2 << 6) + (num2 >> 2));
      return num4;
    }

    public sealed override int GetHashCode()
    {
      return this.GetHashCode((IEqualityComparer) LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The comparer argument is not used. Extensions are compared with the static string.Equals,
    /// which is ordinal and case-sensitive and treats two nulls as equal, and the owner id is
    /// compared only after the extensions match.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      logicalExt logicalExt1 = obj as logicalExt;
      if (logicalExt1 == null || !string.Equals(this.lfeExtField, logicalExt1.lfeExtField))
        return false;
      return this.lfeIdUserOwnerField == logicalExt1.lfeIdUserOwnerField;
    }

    public bool Equals(logicalExt obj)
    {
      if (this == null)
        return obj == null;
      if (obj == null || !string.Equals(this.lfeExtField, obj.lfeExtField))
        return false;
      return this.lfeIdUserOwnerField == obj.lfeIdUserOwnerField;
    }

    /// <summary>
    /// An argument that is null or of another type gives false. Otherwise it uses the same
    /// two-field check as Equals(logicalExt), which fits GetHashCode, since both read lfeExtField
    /// and lfeIdUserOwnerField.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      logicalExt logicalExt1 = obj as logicalExt;
      if (logicalExt1 != null)
        return this.Equals(logicalExt1);
      else
        return false;
    }
  }
}
