/*
 * Defines the immutable record types that describe exported entries (generic items, categories and
 * files), an exception for XML without a version, and the three-case union ct_data that wraps a
 * url, file or generic record. Each record stores its constructor arguments in readonly fields and
 * exposes them through read-only properties. Equality and hashing cover every field. Ordering
 * compares the leading fields here and hands ties to compareGenDataTail or compareFileDataTail.
 * Each type has one overload family that uses the generic F# comparers and one that takes a
 * caller-supplied comparer; the two must stay field-for-field in step so that equal records hash
 * alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;


/// This module deals with reading and writing the chosen tabble entries to/from XML.
public static partial class dbImportExport
{

  /// <summary>
  /// Immutable record of a generic entry: icon, description, usage statistics, list of tabble names
  /// and timestamps. Equality and hashing use all seven fields, while ordering uses icon and
  /// description here and delegates the rest to compareGenDataTail.
  /// </summary>
  [Serializable()]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class gen_data : IEquatable<gen_data>,  IStructuralEquatable, IComparable<gen_data>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly genericIcon icon;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string description;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int usageCount;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<DateTime> lastUsageTime;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<string> tabbles3;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTime lastModificationDate;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<DateTime> dateAddedLatestTabble;

    /// <summary>
    /// Field indices 0 to 6 follow the constructor parameter order, so adding a field means adding
    /// it here, to the constructor and to Equals and GetHashCode together.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public genericIcon gd_icon { get { return this.icon; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string gd_description { get { return this.description; } }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int gd_usage_count { get { return this.usageCount; } }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<DateTime> gd_last_usage_time { get { return this.lastUsageTime; } }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpList<string> gd_tabbles { get { return this.tabbles3; } }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public DateTime gd_last_modification_date { get { return this.lastModificationDate; } }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpOption<DateTime> gd_date_added_latest_tabble { get { return this.dateAddedLatestTabble; } }

    /// <summary>
    /// Arguments are stored without checks; a null description is allowed, since hashing maps it to
    /// 0 and string.CompareOrdinal and string.Equals accept null.
    /// </summary>
    public gen_data(genericIcon gd_icon, string gd_description, int gd_usage_count, FSharpOption<DateTime> gd_last_usage_time, FSharpList<string> gd_tabbles, DateTime gd_last_modification_date, FSharpOption<DateTime> gd_date_added_latest_tabble)
    {
      this.icon = gd_icon;
      this.description = gd_description;
      this.usageCount = gd_usage_count;
      this.lastUsageTime = gd_last_usage_time;
      this.tabbles3 = gd_tabbles;
      this.lastModificationDate = gd_last_modification_date;
      this.dateAddedLatestTabble = gd_date_added_latest_tabble;
  }
    /// <summary>
    /// Orders by icon, then by description compared ordinally. Ties are settled by compareGenDataTail. A null
    /// argument sorts before this record.
    /// </summary>
    public int CompareTo(gen_data obj)
    {
      // Any record sorts after null, so null comes first in an ascending sort.
      if (obj == null)
        return 1;
      // The icon is the primary key and is compared through the generic F# comparer.
      int res = this.icon.CompareTo((object)obj.icon, LanguagePrimitives.GenericComparer);
      if (res != 0)
        return res;
      // Ordinal comparison is culture-independent and puts a null description before any non-null
      // one, for example null before "a".
      res = string.CompareOrdinal(this.description, obj.description);
      if (res != 0)
        return res;
      // Only reached when icon and description are both equal; the tail helper's result is
      // returned unchanged.
      return dbImportExport.compareGenDataTail(this, obj, null);
    }

    public int CompareTo(object obj)
    {
      // The cast throws InvalidCastException for an object of another type; a null argument
      // becomes a null gen_data and yields 1.
      return this.CompareTo((gen_data)obj);
    }

    /// <summary>
    /// Same order as CompareTo(gen_data), but the icon and the tie-break in compareGenDataTailWithComparer use the supplied
    /// comparer instead of the generic one.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      // Same cast rule as the non-generic CompareTo: another type throws, null yields 1.
      gen_data dbimportexport_gen_data = (gen_data)obj;
      if (dbimportexport_gen_data == null)
        return 1;
      // Unlike CompareTo(gen_data), the icon goes through the caller's comparer, which can change
      // the result when that comparer orders icons differently.
      int res = this.icon.CompareTo((object)dbimportexport_gen_data.icon, comp);
      if (res != 0)
        return res;
      res = string.CompareOrdinal(this.description, dbimportexport_gen_data.description);
      if (res != 0)
        return res;
      return dbImportExport.compareGenDataTailWithComparer(comp, this, dbimportexport_gen_data, null);
    }

    /// <summary>
    /// Folds the fields from the last (dateAddedLatestTabble) to the first (icon), each step
    /// computing constant + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). Starting from 0,
    /// the first step gives just constant + fieldHash, and every later step mixes in the previous
    /// value, so reordering these lines changes all hash values.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      int hash = 0;
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.dateAddedLatestTabble) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, this.lastModificationDate) + ((hash << 6) + (hash >> 2)));
      // The list hashes its elements through comp, which keeps this consistent with
      // tabbles3.Equals(…, comp) in Equals.
      hash = -1640531527 + (this.tabbles3.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastUsageTime) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.usageCount + ((hash << 6) + (hash >> 2)));
      // The description uses string.GetHashCode rather than comp, matching the ordinal
      // string.Equals used in both Equals overloads.
      hash = -1640531527 + ((this.description == null ? 0 : this.description.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.icon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    /// <summary>
    /// Uses the generic F# equality comparer so the result matches Equals(object,
    /// GenericEqualityComparer).
    /// </summary>
    public override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false for null or a non-gen_data object, then checks fields in declaration order and
    /// stops at the first mismatch; icon, list and the optional dates go through comp.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      gen_data res_4 = obj as gen_data;
      return res_4 != null
        && this.icon.Equals((object)res_4.icon, comp)
        && string.Equals(this.description, res_4.description)
        && this.usageCount == res_4.usageCount
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastUsageTime, res_4.lastUsageTime)
        && this.tabbles3.Equals((object)res_4.tabbles3, comp)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTime>(comp, this.lastModificationDate, res_4.lastModificationDate)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.dateAddedLatestTabble, res_4.dateAddedLatestTabble);
    }

    /// <summary>
    /// Same field order as the comparer overload, using the generic F# equality intrinsics for the
    /// optional dates, the list and the modification date.
    /// </summary>
    public bool Equals(gen_data obj)
    {
      return obj != null
        && this.icon.Equals(obj.icon)
        && string.Equals(this.description, obj.description)
        && this.usageCount == obj.usageCount
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.lastUsageTime, obj.lastUsageTime)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(this.tabbles3, obj.tabbles3)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTime>(this.lastModificationDate, obj.lastModificationDate)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.dateAddedLatestTabble, obj.dateAddedLatestTabble);
    }

    /// <summary>
    /// Any object that is not a gen_data, including null, is unequal; otherwise the typed Equals
    /// decides.
    /// </summary>
    public override bool Equals(object obj)
    {
      gen_data res_1 = obj as gen_data;
      return (((res_1 != null)) && this.Equals(res_1));
    }
  }

  /// Exception type used in case the xml file doesn't specify the tabbles version.
  [Serializable()]
  [CompilationMapping(SourceConstructFlags.Exception)]
  public class Xml_does_not_contain_version : Exception, IStructuralEquatable
  {
    public Xml_does_not_contain_version()
    {
    }

    /// <summary>
    /// Serialization constructor, needed for a [Serializable] exception to be rebuilt from
    /// SerializationInfo.
    /// </summary>
    protected Xml_does_not_contain_version(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Every instance hashes to 0, which fits Equals treating all instances of this type as equal.
    /// </summary>
    public virtual int GetHashCode(IEqualityComparer comp)
    {
      return 0;
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public virtual bool Equals(object obj, IEqualityComparer comp)
    {
      // Equality depends only on the runtime type passing the type test; message, stack trace and
      // inner exception are ignored, so two instances thrown at different places compare equal.
      Exception res_7 = obj as Exception;
      return res_7 != null && LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Xml_does_not_contain_version>(res_7);
    }

    public bool Equals(Exception obj)
    {
      // A null exception is never equal; any exception that passes the type test is.
      return (obj == null) ? false : LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Xml_does_not_contain_version>(obj);
    }

    public override bool Equals(object obj)
    {
      // Casting to Exception first means non-exception objects and null are unequal before the
      // typed overload runs.
      Xml_does_not_contain_version that = this;
      Exception res_3 = obj as Exception;
      return (((res_3 != null)) && that.Equals(res_3));
    }
  }

  /// <summary>
  /// Record of a category: a color string and an optional name. Ordering, equality and hashing all
  /// use both fields, color first.
  /// </summary>
  [Serializable()]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class category_data : IEquatable<category_data>,  IStructuralEquatable, IComparable<category_data>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string color;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<string> name;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string cad_cat_color { get { return this.color; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<string> cad_name { get { return this.name; } }

    /// <summary>
    /// Stores both values unchecked; a null color is accepted and hashes to 0.
    /// </summary>
    public category_data(string cad_cat_color, FSharpOption<string> cad_name)
    {
      this.color = cad_cat_color;
      this.name = cad_name;
  }
    public int CompareTo(category_data obj)
    {
      if (obj == null)
        return 1;
      // Colors compare ordinally, so case differs: "Red" and "red" are not equal and sort by
      // character code.
      int res = string.CompareOrdinal(this.color, obj.color);
      if (res != 0)
        return res;
      // The optional name only settles ties between equal colors, compared with the generic F#
      // comparer.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, this.name, obj.name);
    }

    public int CompareTo(object obj)
    {
      return this.CompareTo((category_data)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
      category_data dbimportexport_category_data = (category_data)obj;
      if (dbimportexport_category_data == null)
        return 1;
      int res = string.CompareOrdinal(this.color, dbimportexport_category_data.color);
      if (res != 0)
        return res;
      // Same as the typed CompareTo except that the name tie-break uses the caller's comparer.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, this.name, dbimportexport_category_data.name);
    }

    /// <summary>
    /// Folds name and then color with the same constant-and-shift mixing as gen_data; swapping the
    /// two lines changes the hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      int hash = 0;
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.name) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.color == null ? 0 : this.color.GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    public override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Color is compared ordinally regardless of comp; only the optional name uses comp.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      category_data res_4 = obj as category_data;
      return res_4 != null
        && string.Equals(this.color, res_4.color)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.name, res_4.name);
    }

    public bool Equals(category_data obj)
    {
      return obj != null
        && string.Equals(this.color, obj.color)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.name, obj.name);
    }

    public override bool Equals(object obj)
    {
      category_data res_1 = obj as category_data;
      return (((res_1 != null)) && this.Equals(res_1));
    }
  }

  /// The file_data type has a flag for whether it is a directory or not.
  [Serializable()]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class file_data : IEquatable<file_data>,  IStructuralEquatable, IComparable<file_data>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Field order (usage count, last usage, tabbles, directory flag, latest-tabble date) matches
    /// the Field indices below and the constructor parameters.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int usageCount;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<DateTime> lastUsageTime;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<string> tabbles2;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool isDirectory;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<DateTime> dateAddedLatestTabble;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int fid_usage_count { get { return this.usageCount; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<DateTime> fid_last_usage_time { get { return this.lastUsageTime; } }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpList<string> fid_tabbles { get { return this.tabbles2; } }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool fid_isDir { get { return this.isDirectory; } }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpOption<DateTime> fid_date_added_latest_tabble { get { return this.dateAddedLatestTabble; } }

    /// <summary>
    /// Stores every argument as given; the tabble list is kept by reference.
    /// </summary>
    public file_data(int fid_usage_count, FSharpOption<DateTime> fid_last_usage_time, FSharpList<string> fid_tabbles, bool fid_isDir, FSharpOption<DateTime> fid_date_added_latest_tabble)
    {
      this.usageCount = fid_usage_count;
      this.lastUsageTime = fid_last_usage_time;
      this.tabbles2 = fid_tabbles;
      this.isDirectory = fid_isDir;
      this.dateAddedLatestTabble = fid_date_added_latest_tabble;
  }
    public int CompareTo(file_data obj)
    {
      if (obj == null)
        return 1;
      // Three-way comparison written out to avoid subtraction overflow: usage counts 3 and 5 give
      // -1, which returns at once, while 5 and 3 give 1, which goes on to the tail helper.
      int res = this.usageCount < obj.usageCount ? -1 : (this.usageCount > obj.usageCount ? 1 : 0);
      // Only a smaller usage count ends the comparison here. An equal or larger count is passed on
      // to compareFileDataTail as res along with both records, and whatever compareFileDataTail returns is the result.
      if (res < 0)
        return res;
      return dbImportExport.compareFileDataTail(this, obj, res, null);
    }

    public int CompareTo(object obj)
    {
      return this.CompareTo((file_data)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
      // Cast rules match CompareTo(object): another type throws, null yields 1.
      file_data dbimportexport_file_data = (file_data)obj;
      if (dbimportexport_file_data == null)
        return 1;
      int res = this.usageCount < dbimportexport_file_data.usageCount ? -1 : (this.usageCount > dbimportexport_file_data.usageCount ? 1 : 0);
      // Same rule as the generic overload: only a negative result returns here, and res goes on to
      // compareFileDataTailWithComparer together with the caller's comparer.
      if (res < 0)
        return res;
      return dbImportExport.compareFileDataTailWithComparer(comp, this, dbimportexport_file_data, res, null);
    }

    /// <summary>
    /// Hashes all five fields from last to first; the directory flag counts as 1 or 0, and the
    /// tabble list hashes through comp.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      int hash = 0;
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.dateAddedLatestTabble) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((this.isDirectory ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.tabbles2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastUsageTime) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.usageCount + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    public override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Field checks run in declaration order and stop at the first mismatch; the list and both
    /// optional dates use comp.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      file_data res_7 = obj as file_data;
      return res_7 != null
        && this.usageCount == res_7.usageCount
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastUsageTime, res_7.lastUsageTime)
        && this.tabbles2.Equals((object)res_7.tabbles2, comp)
        && this.isDirectory == res_7.isDirectory
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.dateAddedLatestTabble, res_7.dateAddedLatestTabble);
    }

    /// <summary>
    /// Uses the generic F# equality intrinsics for the optional dates and the list, and plain ==
    /// for the count and flag.
    /// </summary>
    public bool Equals(file_data obj)
    {
      return obj != null
        && this.usageCount == obj.usageCount
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.lastUsageTime, obj.lastUsageTime)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(this.tabbles2, obj.tabbles2)
        && this.isDirectory == obj.isDirectory
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.dateAddedLatestTabble, obj.dateAddedLatestTabble);
    }

    /// <summary>
    /// Non-file_data objects, including null, are unequal; otherwise the typed Equals decides.
    /// </summary>
    public override bool Equals(object obj)
    {
      file_data res_1 = obj as file_data;
      return (((res_1 != null)) && this.Equals(res_1));
    }
  }

  [Serializable()]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract partial class ct_data : IEquatable<ct_data>,  IStructuralEquatable, IComparable<ct_data>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Internal constructor, so cases can only be defined inside this assembly; the nested Cd_url,
    /// Cd_file and Cd_gen classes derive from it.
    /// </summary>
    [DebuggerNonUserCode()]
    internal ct_data()
    {
    }

    /// <summary>
    /// Wraps a url_data in the Cd_url case, which has union index 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ct_data NewCd_url(url_data item)
    {
      return new ct_data.Cd_url(item);
    }

    /// <summary>
    /// True only when this instance is the Cd_url case class.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCd_url
    {
      [DebuggerNonUserCode()]
      get
      {
        return this is ct_data.Cd_url;
      }
    }

    /// <summary>
    /// Wraps a file_data in the Cd_file case, which has union index 1.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ct_data NewCd_file(file_data item)
    {
      return new ct_data.Cd_file(item);
    }

    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCd_file
    {
      [DebuggerNonUserCode()]
      get
      {
        return this is ct_data.Cd_file;
      }
    }

    /// <summary>
    /// Wraps a gen_data in the Cd_gen case, which has union index 2.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ct_data NewCd_gen(gen_data item)
    {
      return new ct_data.Cd_gen(item);
    }

    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCd_gen
    {
      [DebuggerNonUserCode()]
      get
      {
        return this is ct_data.Cd_gen;
      }
    }

    /// <summary>
    /// Returns the UnionCase index of the case: 2 for Cd_gen, 1 for Cd_file, and 0 for anything
    /// else, which is Cd_url's index. The tests run in that order, so any new case needs its own
    /// check here or it will report 0.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode()]
      get
      {
        ct_data dbimportexport_ct_data = this;
        return (dbimportexport_ct_data is Cd_gen) ? 2 : (dbimportexport_ct_data is Cd_file) ? 1 : 0;
      }
    }
  }
}
