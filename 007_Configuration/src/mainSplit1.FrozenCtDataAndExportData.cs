/*
 * Defines F#-style discriminated unions and a record that carry frozen cache keys, cache data and
 * export data, plus the start of a drawing-brush union. ct_data_frozen1 has two cases: url with
 * tag 0 and file with tag 1. Its equality, hashing and ordering first compare which case a value
 * is, then hand the single payload to that payload's own structural Equals, CompareTo or
 * GetHashCode. export_data_1 bundles three dictionaries and compares and hashes them through F#'s
 * generic intrinsics. Debugger display comes from F#'s %A printer, and small proxy classes show
 * each case's payload as Item; because the case constructors are internal, outside code creates
 * values through the static New… factories.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Microsoft.FSharp.Core;
using MFC = Microsoft.FSharp.Core;

using Printf = Microsoft.FSharp.Core.ExtraTopLevelOperators;


public static partial class mainSplit1    
{
  public abstract partial class ct_key_frozen1 : IEquatable<ct_key_frozen1>, IStructuralEquatable, IComparable<ct_key_frozen1>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// File case of ct_key_frozen1 that wraps one file_key_frozen1. The debugger shows it through
    /// CacheKeyFileView rather than through its raw fields.
    /// </summary>
    [DebuggerTypeProxy( typeof(CacheKeyFileView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [SpecialName]
    public class Ctf1_file : ct_key_frozen1
    {
      
      /// <summary>
      /// Readonly payload, assigned once by the constructor and read by Item and the debugger
      /// proxy.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly file_key_frozen1 item;
      
      
      [DebuggerNonUserCode]
      internal Ctf1_file(file_key_frozen1 item)
      {
        this.item = item;
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public file_key_frozen1 Item
      {
        get
        {
          return item;
        }
      }
    }
    
    /// <summary>
    /// Debugger proxy for a Ctf1_url value: the debugger shows this object in its place, and Item
    /// exposes the wrapped string.
    /// </summary>
    [SpecialName]
    internal class CacheKeyUrlView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Ctf1_url _obj;
      
      
      [DebuggerNonUserCode]
      public CacheKeyUrlView(Ctf1_url obj)
      {
        _obj=obj;
      }
      
      [CompilationMapping(SourceConstructFlags.Field,0, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        get
        {
        return _obj.item;
        }
      }
    }
    
    /// <summary>
    /// Debugger proxy for Ctf1_file that exposes only the wrapped file_key_frozen1 as Item.
    /// </summary>
    [SpecialName]
    internal class CacheKeyFileView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Ctf1_file _obj;
      
      
      [DebuggerNonUserCode]
      public CacheKeyFileView(Ctf1_file obj)
      {
        _obj=obj;
      }
      
      [CompilationMapping(SourceConstructFlags.Field,1, 0)]
      [DebuggerNonUserCode]
      public file_key_frozen1 Item
      {
        get
        {
        return _obj.item;
        }
      }
    }
  }

  /// <summary>
  /// Two-case union of cached data, where Cdf1_url holds url_data_frozen1 and Cdf1_file holds
  /// file_data_frozen1. Comparison puts every url value before every file value, and payloads are
  /// compared only when both values are the same case.
  /// </summary>
  [MFC.CompilationMapping(MFC.SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Serializable]
  public abstract class ct_data_frozen1 : IEquatable<ct_data_frozen1>, IStructuralEquatable, IComparable<ct_data_frozen1>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The internal constructor keeps subclasses inside this assembly, so the nested Cdf1_url and
    /// Cdf1_file classes are the cases that the tag and comparison code handles.
    /// </summary>
    [DebuggerNonUserCode]
    internal ct_data_frozen1()
    {
    }
    
    
    
    [CompilationMapping(SourceConstructFlags.UnionCase,0)]
    public static ct_data_frozen1 NewCdf1_url(url_data_frozen1 item)
    {
      return new Cdf1_url(item);
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCdf1_url
    {
      get
      {
      return this is Cdf1_url;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.UnionCase,1)]
    public static ct_data_frozen1 NewCdf1_file(file_data_frozen1 item)
    {
      return new Cdf1_file(item);
    }
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCdf1_file
    {
      get
      {
      return this is Cdf1_file;
      }
    }
    
    /// <summary>
    /// The case number comes from a type test: 1 for Cdf1_file and 0 for anything else, so Cdf1_url
    /// is 0. Comparison and equality use this number to tell the cases apart before they look at
    /// payloads.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag { get { 
      var current = 
      this; 
      if (current is Cdf1_file) {
        return 1;
      } 
      return
      0; } }
    
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      // Builds the debugger text by running F#'s structured %A formatter, with the flags in this
      // format string, on the whole union value.
      return Printf.PrintFormatToString<FSharpFunc<ct_data_frozen1,string>>(new PrintfFormat<FSharpFunc<ct_data_frozen1,string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    
    /// <summary>
    /// Ordering rule: a null argument sorts before a non-null one, and two nulls compare equal.
    /// Values of different cases return num - num1, so url against file gives 0 - 1 = -1. Values of
    /// the same case defer to the payload's CompareTo using F#'s GenericComparer.
    /// </summary>
    public int CompareTo(ct_data_frozen1 obj)
    {
      if (this != null) {
        if (obj != null) {
          var num = Tag == 1 ? 1 : 0;
          var obj1 = obj;
          var num1 = obj1 is Cdf1_file ? 1 : 0;
          if (num == num1) {
            if (this is Cdf1_url) {
              return ((Cdf1_url)this).item.CompareTo(((Cdf1_url)(ct_data_frozen1)obj).item, LanguagePrimitives.GenericComparer);
            }
            return ((Cdf1_file)this).item.CompareTo(((Cdf1_file)(ct_data_frozen1)obj).item, LanguagePrimitives.GenericComparer);
          }
          return num - num1;
        }
        else {
          return 1;
        }
      }
      else if (obj != null) {
        return -1;
      }
      else {
        return 0;
      }
    }
    
    /// <summary>
    /// The cast throws InvalidCastException when obj is not a ct_data_frozen1, while null passes
    /// through and gives 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((ct_data_frozen1)obj);
    }
    
    /// <summary>
    /// Same ordering as the typed CompareTo, except the caller's comparer is passed on to the
    /// payload comparison instead of GenericComparer.
    /// </summary>
    public int CompareTo(object obj,  IComparer comp)
    {
      var other_obj = (ct_data_frozen1)obj;
      if (this != null) {
        if ((ct_data_frozen1)obj != null) {
          var num = Tag == 1 ? 1 : 0;
          var obj1 = other_obj;
          var num1 = obj1 is Cdf1_file ? 1 : 0;
          if (num == num1) {
            if (this is Cdf1_url) {
              return ((Cdf1_url)this).item.CompareTo(((Cdf1_url)other_obj).item, comp);
            }
            return ((Cdf1_file)this).item.CompareTo(((Cdf1_file)other_obj).item, comp);
          }
          return num - num1;
        }
        else {
          return 1;
        }
      }
      else if ((ct_data_frozen1)obj != null) {
        return -1;
      }
      else {
        return 0;
      }
    }
    
    /// <summary>
    /// Hash = -1640531527 + payload hash + ((tag &lt;&lt; 6) + (tag &gt;&gt; 2)). For a url value
    /// the tag is 0, so the mix term is 0. For a file value the tag is 1, so the term is 64 + 0 =
    /// 64. Two payloads with equal hashes therefore still give different totals across the two
    /// cases.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null) {
        int hashed_value = 0;
        if (this is Cdf1_url) {
          hashed_value = 0;
          return -1640531527 + ((Cdf1_url)this).item.GetHashCode(comp) + ((hashed_value << 6) + (hashed_value >> 2));
        }
        hashed_value = 1;
        return -1640531527 + ((Cdf1_file)this).item.GetHashCode(comp) + ((hashed_value << 6) + (hashed_value >> 2));
      }
      else {
        return 0;
      }
    }
    
    /// <summary>
    /// Sealed so that subclasses cannot break the link with Equals; the hash uses F#'s generic
    /// equality comparer.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Returns false when obj is not a ct_data_frozen1 or is the other case. For the same case, the
    /// payloads are compared with the given comparer.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null) {
        var other_obj = obj as ct_data_frozen1;
        if (other_obj != null) {
          var num = Tag == 1 ? 1 : 0;
          var obj1 = other_obj;
          var num1 = obj1 is Cdf1_file ? 1 : 0;
          if (num == num1) {
            if (this is Cdf1_url) {
              return ((Cdf1_url)this).item.Equals(((Cdf1_url)other_obj).item, comp);
            }
            return ((Cdf1_file)this).item.Equals(((Cdf1_file)other_obj).item, comp);
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      else {
        return (object)obj == null;
      }
    }
    
    /// <summary>
    /// Typed equality that compares payloads with their own Equals overload, with no comparer
    /// argument.
    /// </summary>
    public bool Equals(ct_data_frozen1 obj)
    {
      if (this != null) {
        if (obj != null) {
          var num = Tag == 1 ? 1 : 0;
          var obj1 = obj;
          var num1 = obj1 is Cdf1_file ? 1 : 0;
          if (num == num1) {
            if (this is Cdf1_url) {
              return ((Cdf1_url)this).item.Equals(((Cdf1_url)obj).item);
            }
            return ((Cdf1_file)this).item.Equals(((Cdf1_file)obj).item);
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      else {
        return (object)obj == null;
      }
    }
    
    /// <summary>
    /// The as-cast turns null and foreign types into false before the typed Equals runs.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      var other_obj = obj as ct_data_frozen1;
      if (other_obj != null) {
        return Equals(other_obj);
      }
      else {
        return false;
      }
    }
    
    /// <summary>
    /// Url case that wraps a url_data_frozen1; the debugger shows it through CacheDataUrlView.
    /// </summary>
    [DebuggerTypeProxy( typeof(CacheDataUrlView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [SpecialName]
    public class Cdf1_url : ct_data_frozen1
    {
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly url_data_frozen1 item;
      
      
      [DebuggerNonUserCode]
      internal Cdf1_url(url_data_frozen1 item)
      {
        this.item = item;
      }
      
      [CompilationMapping(SourceConstructFlags.Field,0, 0)]
      [DebuggerNonUserCode]
      public url_data_frozen1 Item
      {
        get
        {
          return item;
        }
      }
    }
    
    /// <summary>
    /// File case that wraps a file_data_frozen1; the debugger shows it through CacheDataFileView.
    /// </summary>
    [DebuggerTypeProxy( typeof(CacheDataFileView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [SpecialName]
    public class Cdf1_file : ct_data_frozen1
    {
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly file_data_frozen1 item;
      
      
      [DebuggerNonUserCode]
      internal Cdf1_file(file_data_frozen1 item)
      {
        this.item = item;
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public file_data_frozen1 Item
      {
        get
        {
          return item;
        }
      }
    }
    
    /// <summary>
    /// Debugger proxy that shows a Cdf1_url as just its url_data_frozen1 payload.
    /// </summary>
    [SpecialName]
    internal class CacheDataUrlView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Cdf1_url _obj;
      
      
      [DebuggerNonUserCode]
      public CacheDataUrlView(Cdf1_url obj)
      {
        _obj=obj;
      }
      
      [CompilationMapping(SourceConstructFlags.Field,0, 0)]
      [DebuggerNonUserCode]
      public url_data_frozen1 Item
      {
        get
        {
        return _obj.item;
        }
      }
    }
    
    /// <summary>
    /// Debugger proxy that shows a Cdf1_file as just its file_data_frozen1 payload.
    /// </summary>
    [SpecialName]
    internal class CacheDataFileView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Cdf1_file _obj;
      
      
      [DebuggerNonUserCode]
      public CacheDataFileView(Cdf1_file obj)
      {
        _obj=obj;
      }
      
      [CompilationMapping(SourceConstructFlags.Field,1, 0)]
      [DebuggerNonUserCode]
      public file_data_frozen1 Item
      {
        get
        {
        return _obj.item;
        }
      }
    }
  }

  /// <summary>
  /// Record of three lookup tables: category text by category_frozen1, cache data by
  /// ct_key_frozen1, and label data by name. It implements equality but not ordering.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class export_data_1 : IEquatable<export_data_1>, IStructuralEquatable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<category_frozen1,string> categoryTexts;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<ct_key_frozen1,ct_data_frozen1> cacheDataByKey;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Dictionary<string,label_data_frozen1> labelsByName;
    
    /// <summary>
    /// Stores the three dictionary references as given without copying them, so later changes made
    /// through the caller's references show up in this record.
    /// </summary>
    public export_data_1(Dictionary<category_frozen1,string> ed1_data_of_cat, Dictionary<ct_key_frozen1,ct_data_frozen1> ed1_data_of_ct, Dictionary<string,label_data_frozen1> ed1_data_of_label)
    {
      categoryTexts = ed1_data_of_cat;
      cacheDataByKey = ed1_data_of_ct;
      labelsByName = ed1_data_of_label;
    }
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Dictionary<category_frozen1,string> ed1_data_of_cat { get { return categoryTexts; } }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Dictionary<ct_key_frozen1,ct_data_frozen1> ed1_data_of_ct { get { return cacheDataByKey; } }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Dictionary<string,label_data_frozen1> ed1_data_of_label { get { return labelsByName; } }

    /// <summary>
    /// Folds the fields in reverse declaration order (labels, then cache data, then categories)
    /// with h = -1640531527 + fieldHash + ((h &lt;&lt; 6) + (h &gt;&gt; 2)). Since h starts at 0,
    /// the first step is simply -1640531527 + the labels hash, and each later step mixes in the
    /// running value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null) {
        int hashed_value = 0;
        hashed_value = 
        -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Dictionary<string,label_data_frozen1>>(comp, labelsByName) + ((hashed_value << 6) + (hashed_value >> 2));
        hashed_value = 
        -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Dictionary<ct_key_frozen1,ct_data_frozen1>>(comp, cacheDataByKey) + ((hashed_value << 6) + (hashed_value >> 2));
        hashed_value = 
        -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Dictionary<category_frozen1,string>>(comp, categoryTexts) + ((hashed_value << 6) + (hashed_value >> 2));
        return hashed_value;
      }
      else {
        return 0;
      }
    }
    
    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Compares categories, then cache data, then labels with the supplied comparer, and stops at
    /// the first mismatch. A non-export_data_1 argument gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null) {
        var other_obj = obj as export_data_1;
        if (other_obj != null) {
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Dictionary<category_frozen1,string>>(comp, categoryTexts, other_obj.categoryTexts)) {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Dictionary<ct_key_frozen1,ct_data_frozen1>>(comp, cacheDataByKey, other_obj.cacheDataByKey)) {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Dictionary<string,label_data_frozen1>>(comp, labelsByName, other_obj.labelsByName);
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      else {
        return (object)obj == null;
      }
    }
    
    /// <summary>
    /// Same field order as the comparer overload, but it uses F#'s ER (equivalence-relation)
    /// generic equality instead of a supplied comparer.
    /// </summary>
    public bool Equals(export_data_1 obj)
    {
      if (this != null) {
        if (obj != null) {
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Dictionary<category_frozen1,string>>(categoryTexts, obj.categoryTexts)) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Dictionary<ct_key_frozen1,ct_data_frozen1>>(cacheDataByKey, obj.cacheDataByKey)) {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Dictionary<string,label_data_frozen1>>(labelsByName, obj.labelsByName);
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      else {
        return (object)obj == null;
      }
    }
    
    /// <summary>
    /// Null or a foreign type gives false; otherwise it uses the typed Equals, so it agrees with
    /// the sealed GetHashCode.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      var other_obj = obj as export_data_1;
      if (other_obj != null) {
        return Equals(other_obj);
      }
      else {
        return false;
      }
    }
    
  }

  [MFC.CompilationMapping(MFC.SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Serializable]
  public partial class drawingbrush_type : IEquatable<drawingbrush_type>, IStructuralEquatable
  {
    /// <summary>
    /// Case discriminator: 0 means Dbr_none and 1 means Dbr_to_parse. It is set once at
    /// construction.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    
    
    /// <summary>
    /// Shared instance for the case without data, so every read of Dbr_none returns this same
    /// object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly drawingbrush_type _unique_Dbr_none = new drawingbrush_type(0);
    
    
    [DebuggerNonUserCode]
    internal drawingbrush_type(int _tag)
    {
      this._tag = _tag;
    }
    
    
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static drawingbrush_type Dbr_none
    {
      [CompilationMapping(SourceConstructFlags.UnionCase,0)]
      get {return _unique_Dbr_none;}
    }    
    
  
    /// <summary>
    /// True when the case number is 0, the value given to the Dbr_none singleton.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsDbr_none
    {
      get
      {
        return Tag == 0;
      }
    }
    
    
    /// <summary>
    /// Creates the to-parse case, carrying the string to be parsed later. Unlike Dbr_none, each
    /// call makes a new object.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase,1)]
    public static drawingbrush_type NewDbr_to_parse(string item)
    {
      return new Dbr_to_parse(item);
    }
    
    /// <summary>
    /// True when the case number is 1, meaning the value carries a string to parse.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsDbr_to_parse
    {
      get
      {
        return Tag == 1;
      }
    }
    
  }
}
