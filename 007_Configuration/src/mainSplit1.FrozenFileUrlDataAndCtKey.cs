/*
 * Defines immutable records for per-file and per-URL usage data, plus a two-case key that names an
 * entry either by a URL string or by a file_key_frozen1. Each type supports value equality,
 * ordering and hashing. Records get their values only through their constructors and expose them
 * through read-only properties; no member changes state after construction. Equality checks fields
 * in declaration order and stops at the first mismatch, while hashing folds the same fields in
 * reverse order through a shift-and-add mix. The Object-typed CompareTo overloads cast their
 * argument directly, so passing an instance of another type throws InvalidCastException.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using System.Windows;
using System.Windows.Controls;

public static partial class mainSplit1
{
    public sealed partial class file_key_frozen1 : IEquatable<mainSplit1.file_key_frozen1>, global::System.Collections.IStructuralEquatable, IComparable<mainSplit1.file_key_frozen1>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Routes any file_key_frozen1 argument to the typed Equals overload of this class; null or
      /// an object of any other type gives false without calling it.
      /// </summary>
      public sealed override bool Equals(Object obj)
      {
        var a = (obj as mainSplit1.file_key_frozen1);
        if (a != null)
        {
          return this.Equals(a);
        }
        else
        {
          return false;
        }
      }
    } // end of class mainSplit1.file_key_frozen1
    
    /// <summary>
    /// Immutable record of a usage count, an optional last usage time, a list of tabble strings and
    /// an optional time the latest tabble was added. The CompilationMapping Field indexes 0 to 3 on
    /// the properties give the record's field order, which the equality checks follow.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class file_data_frozen1 : IEquatable<mainSplit1.file_data_frozen1>, global::System.Collections.IStructuralEquatable
    , IComparable<mainSplit1.file_data_frozen1>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Backing fields are hidden from the debugger view; the public properties below return the
      /// same values unchanged.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int FileUsageCountValue;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<DateTime> FileLastUsageTimeValue;
      
      /// <summary>
      /// An F# immutable list, so equality and hashing compare its strings element by element and
      /// in order rather than by reference.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<string> FileTabblesValue;
      
      /// <summary>
      /// None when no time is recorded; equality and hashing treat None and Some values
      /// structurally through the F# generic helpers.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<DateTime> FileLatestTabbleAddedValue;
      
      /// <summary>
      /// Field 0 of the record; the getter returns the stored int with no transformation.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public int fidf1_usage_count
      {
        get
        {
          return this.FileUsageCountValue;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public FSharpOption<DateTime> fidf1_last_usage_time
      {
        get
        {
          return this.FileLastUsageTimeValue;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public FSharpList<string> fidf1_tabbles
      {
        get
        {
          return this.FileTabblesValue;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public FSharpOption<DateTime> fidf1_date_added_latest_tabble
      {
        get
        {
          return this.FileLatestTabbleAddedValue;
        }
      }
      
      /// <summary>
      /// Stores the four arguments exactly as given with no validation, so whatever the caller
      /// passes, including None options or an empty list, is what equality and hashing later see.
      /// </summary>
      public file_data_frozen1(int fidf1_usage_count, FSharpOption<DateTime> fidf1_last_usage_time, FSharpList<string> fidf1_tabbles, FSharpOption<DateTime> fidf1_date_added_latest_tabble)
      {
        this.FileUsageCountValue = fidf1_usage_count;
        this.FileLastUsageTimeValue = fidf1_last_usage_time;
        this.FileTabblesValue = fidf1_tabbles;
        this.FileLatestTabbleAddedValue = fidf1_date_added_latest_tabble;
      }
      
      /// <summary>
      /// Hands the whole field-by-field ordering to the static CompareFileDataFrozen helper,
      /// passing obj through unchanged together with a null third argument.
      /// </summary>
      public int CompareTo(mainSplit1.file_data_frozen1 obj)
      {
        if (this != null)
        {
          return mainSplit1.CompareFileDataFrozen(this, obj, null);
        }
        else
        {
          if (obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      
      /// <summary>
      /// A direct cast rather than "as": a non-record argument throws InvalidCastException, while
      /// null casts to null and reaches the typed overload.
      /// </summary>
      public int CompareTo(Object obj)
      {
        var a = (mainSplit1.file_data_frozen1) obj;
        return this.CompareTo(a);
      }
      
      /// <summary>
      /// Structural comparison under a caller-supplied comparer; both the raw obj and its cast form
      /// are passed with comp to CompareFileDataFrozenWithComparer.
      /// </summary>
      public int CompareTo(Object obj, global::System.Collections.IComparer comp)
      {
        var a = (mainSplit1.file_data_frozen1) obj;
        if (this != null)
        {
          return mainSplit1.CompareFileDataFrozenWithComparer(comp, this, obj, a, null);
        }
        else
        {
          if ((mainSplit1.file_data_frozen1) obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      
      /// <summary>
      /// Folds the four fields from last to first, each step computing a = -1640531527 + (fieldHash
      /// + (a &lt;&lt; 6) + (a &gt;&gt; 2)) in int arithmetic that wraps on overflow. Starting from
      /// a = 0, the shifts contribute nothing on the first step, so a becomes -1640531527 plus the
      /// hash of the latest-tabble-added option. Each later step mixes in the previous value, so
      /// the order of the fields changes the result.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          var a = 0;
          a = -1640531527 + ((global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.FileLatestTabbleAddedValue) + ((a << 6) + (a >> 2))));
          // The list computes its own structural hash with the same comp used for the option
          // fields.
          a = -1640531527 + ((this.FileTabblesValue.GetHashCode(comp) + ((a << 6) + (a >> 2))));
          a = -1640531527 + ((global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.FileLastUsageTimeValue) + ((a << 6) + (a >> 2))));
          // The int count is added as it stands and serves as its own hash.
          a = -1640531527 + ((this.FileUsageCountValue + ((a << 6) + (a >> 2))));
          return a;
        }
        else
        {
          return 0;
        }
      }
      
      /// <summary>
      /// Uses the F# GenericEqualityComparer, so the parameterless hash runs through the same
      /// structural routine as the comparer-taking overload.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// Structural equality under comp. It returns false for a null or differently typed obj, then
      /// compares count, last usage time, tabbles and latest-tabble time in that order, returning
      /// false at the first difference.
      /// </summary>
      public bool Equals(Object obj, global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          var a = (obj as mainSplit1.file_data_frozen1);
          if (a != null)
          {
            // Count is compared first; a mismatch returns false before any option or list is
            // examined.
            if (this.FileUsageCountValue == a.FileUsageCountValue)
            {
              if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.FileLastUsageTimeValue, a.FileLastUsageTimeValue))
              {
                var b = this.FileTabblesValue;
                var c = a.FileTabblesValue;
                // List equality runs with the same comp, so its elements are compared under the
                // caller's comparer too.
                if (b.Equals(c, comp))
                {
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.FileLatestTabbleAddedValue, a.FileLatestTabbleAddedValue);
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (obj != null) ? false : true;
        }
      }
      
      /// <summary>
      /// Typed equality used by Equals(Object) and IEquatable callers. It checks the same four
      /// fields in the same order as the comparer overload, but uses F# generic equality instead of
      /// a caller comparer; a null obj yields false.
      /// </summary>
      public bool Equals(mainSplit1.file_data_frozen1 obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (this.FileUsageCountValue == obj.FileUsageCountValue)
            {
              if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.FileLastUsageTimeValue, obj.FileLastUsageTimeValue))
              {
                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(this.FileTabblesValue, obj.FileTabblesValue))
                {
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.FileLatestTabbleAddedValue, obj.FileLatestTabbleAddedValue);
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (obj != null) ? false : true;
        }
      }
      
      /// <summary>
      /// Any argument that is not a file_data_frozen1, including null, gives false; otherwise the
      /// typed overload decides.
      /// </summary>
      public sealed override bool Equals(Object obj)
      {
        var a = (obj as mainSplit1.file_data_frozen1);
        if (a != null)
        {
          return this.Equals(a);
        }
        else
        {
          return false;
        }
      }
    } // end of class mainSplit1.file_data_frozen1
    
    /// <summary>
    /// Immutable record of a description, a usage count, an optional last usage time, a tabble
    /// list, a last-modification date and an optional latest-tabble-added time. The modification
    /// date is a plain DateTime, a value type, so unlike the option fields it always carries a
    /// value.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class url_data_frozen1 : IEquatable<mainSplit1.url_data_frozen1>, global::System.Collections.IStructuralEquatable
    , IComparable<mainSplit1.url_data_frozen1>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// May hold null; ordinal comparison, static string.Equals and the hash step below each
      /// accept a null description without throwing.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string UrlDescriptionValue;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int UrlUsageCountValue;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<DateTime> UrlLastUsageTimeValue;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<string> UrlTabblesValue;
      
      /// <summary>
      /// A plain DateTime rather than an option; its equality and hashing still go through the F#
      /// generic helpers, like the optional fields.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DateTime UrlLastModificationDateValue;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<DateTime> UrlLatestTabbleAddedValue;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string udf1_description
      {
        get
        {
          return this.UrlDescriptionValue;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public int udf1_usage_count
      {
        get
        {
          return this.UrlUsageCountValue;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public FSharpOption<DateTime> udf1_last_usage_time
      {
        get
        {
          return this.UrlLastUsageTimeValue;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public FSharpList<string> udf1_tabbles
      {
        get
        {
          return this.UrlTabblesValue;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
      public DateTime udf1_last_modification_date
      {
        get
        {
          return this.UrlLastModificationDateValue;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
      public FSharpOption<DateTime> udf1_date_added_latest_tabble
      {
        get
        {
          return this.UrlLatestTabbleAddedValue;
        }
      }
      
      /// <summary>
      /// Stores the six arguments in declaration order with no checks.
      /// </summary>
      public url_data_frozen1(string udf1_description, int udf1_usage_count, FSharpOption<DateTime> udf1_last_usage_time, FSharpList<string> udf1_tabbles, DateTime udf1_last_modification_date, FSharpOption<DateTime> udf1_date_added_latest_tabble)
      {
        this.UrlDescriptionValue = udf1_description;
        this.UrlUsageCountValue = udf1_usage_count;
        this.UrlLastUsageTimeValue = udf1_last_usage_time;
        this.UrlTabblesValue = udf1_tabbles;
        this.UrlLastModificationDateValue = udf1_last_modification_date;
        this.UrlLatestTabbleAddedValue = udf1_date_added_latest_tabble;
      }
      
      /// <summary>
      /// Orders by description first, using ordinal code-unit comparison, and returns that result
      /// as soon as it is non-zero; only ties on description go to CompareUrlDataFrozen. For
      /// example, descriptions "a" and "b" return a negative value without consulting the helper.
      /// </summary>
      public int CompareTo(mainSplit1.url_data_frozen1 obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            var a = 0;
            global::System.Collections.IComparer b = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            // string.CompareOrdinal ranks null below any string and treats two nulls as equal, so
            // a null description sorts first.
            a = string.CompareOrdinal(this.UrlDescriptionValue, obj.UrlDescriptionValue);
            if (a < 0)
            {
              return a;
            }
            else
            {
              if (a > 0)
              {
                return a;
              }
              else
              {
                return mainSplit1.CompareUrlDataFrozen(this, obj, null);
              }
            }
          }
          else
          {
            // A non-null record ranks above a null argument.
            return 1;
          }
        }
        else
        {
          if (obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      
      /// <summary>
      /// A direct cast, so a foreign type throws InvalidCastException and null passes on to the
      /// typed overload.
      /// </summary>
      public int CompareTo(Object obj)
      {
        var a = (mainSplit1.url_data_frozen1) obj;
        return this.CompareTo(a);
      }
      
      /// <summary>
      /// Same description-first ordering as the typed CompareTo, but ties are resolved by
      /// CompareUrlDataFrozenWithComparer using the caller's comp. The description itself is
      /// compared ordinally whatever comp is.
      /// </summary>
      public int CompareTo(Object obj, global::System.Collections.IComparer comp)
      {
        var a = (mainSplit1.url_data_frozen1) obj;
        if (this != null)
        {
          if ((mainSplit1.url_data_frozen1) obj != null)
          {
            var b = 0;
            b = string.CompareOrdinal(this.UrlDescriptionValue, a.UrlDescriptionValue);
            if (b < 0)
            {
              return b;
            }
            else
            {
              if (b > 0)
              {
                return b;
              }
              else
              {
                return mainSplit1.CompareUrlDataFrozenWithComparer(comp, this, a, null);
              }
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if ((mainSplit1.url_data_frozen1) obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      
      /// <summary>
      /// Folds all six fields from last to first with the same shift-and-add step as the file
      /// record. The description is folded last: it contributes 0 when null and otherwise its own
      /// string hash, which comp does not affect.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          var a = 0;
          a = -1640531527 + ((global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.UrlLatestTabbleAddedValue) + ((a << 6) + (a >> 2))));
          // The modification date is hashed through comp in the same way as the option fields.
          a = -1640531527 + ((global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, this.UrlLastModificationDateValue) + ((a << 6) + (a >> 2))));
          a = -1640531527 + ((this.UrlTabblesValue.GetHashCode(comp) + ((a << 6) + (a >> 2))));
          a = -1640531527 + ((global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.UrlLastUsageTimeValue) + ((a << 6) + (a >> 2))));
          a = -1640531527 + ((this.UrlUsageCountValue + ((a << 6) + (a >> 2))));
          a = -1640531527 + ((((this.UrlDescriptionValue != null) ? ((object) this.UrlDescriptionValue).GetHashCode() : 0) + ((a << 6) + (a >> 2))));
          return a;
        }
        else
        {
          return 0;
        }
      }
      
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// Compares description first, then count, last usage time, tabbles, modification date and
      /// latest-tabble time, stopping at the first mismatch. A null or differently typed obj yields
      /// false.
      /// </summary>
      public bool Equals(Object obj, global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          var a = (obj as mainSplit1.url_data_frozen1);
          if (a != null)
          {
            // Static string.Equals is ordinal and case-sensitive, and it treats two null
            // descriptions as equal.
            if (string.Equals(this.UrlDescriptionValue, a.UrlDescriptionValue))
            {
              if (this.UrlUsageCountValue == a.UrlUsageCountValue)
              {
                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.UrlLastUsageTimeValue, a.UrlLastUsageTimeValue))
                {
                  var b = this.UrlTabblesValue;
                  var c = a.UrlTabblesValue;
                  if (b.Equals(c, comp))
                  {
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTime>(comp, this.UrlLastModificationDateValue, a.UrlLastModificationDateValue))
                    {
                      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.UrlLatestTabbleAddedValue, a.UrlLatestTabbleAddedValue);
                    }
                    else
                    {
                      return false;
                    }
                  }
                  else
                  {
                    return false;
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (obj != null) ? false : true;
        }
      }
      
      /// <summary>
      /// Typed counterpart that checks the same six fields in the same order, using F# generic
      /// equality instead of a caller comparer.
      /// </summary>
      public bool Equals(mainSplit1.url_data_frozen1 obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (string.Equals(this.UrlDescriptionValue, obj.UrlDescriptionValue))
            {
              if (this.UrlUsageCountValue == obj.UrlUsageCountValue)
              {
                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.UrlLastUsageTimeValue, obj.UrlLastUsageTimeValue))
                {
                  if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(this.UrlTabblesValue, obj.UrlTabblesValue))
                  {
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTime>(this.UrlLastModificationDateValue, obj.UrlLastModificationDateValue))
                    {
                      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.UrlLatestTabbleAddedValue, obj.UrlLatestTabbleAddedValue);
                    }
                    else
                    {
                      return false;
                    }
                  }
                  else
                  {
                    return false;
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (obj != null) ? false : true;
        }
      }
      
      /// <summary>
      /// Non-matching types and null give false; a url_data_frozen1 argument goes to the typed
      /// overload.
      /// </summary>
      public sealed override bool Equals(Object obj)
      {
        var a = (obj as mainSplit1.url_data_frozen1);
        if (a != null)
        {
          return this.Equals(a);
        }
        else
        {
          return false;
        }
      }
    } // end of class mainSplit1.url_data_frozen1
    
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract partial class ct_key_frozen1 : IEquatable<mainSplit1.ct_key_frozen1>, global::System.Collections.IStructuralEquatable
    , IComparable<mainSplit1.ct_key_frozen1>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Abstract base of a two-case key: a URL case holding a string and a file case holding a
      /// file_key_frozen1. The internal constructor means only types in this assembly can derive
      /// from it, and callers build keys through NewCtf1_url and NewCtf1_file.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ct_key_frozen1()
      {
      }
      
      /// <summary>
      /// Builds the URL case and stores the string as given; null is accepted and handled by the
      /// comparison, equality and hash members.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      public static mainSplit1.ct_key_frozen1 NewCtf1_url(string item)
      {
        return new mainSplit1.ct_key_frozen1.Ctf1_url(item);
      }
      
      /// <summary>
      /// A type test against the URL case class; it is true exactly when Tag is 0.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCtf1_url
      {
        [DebuggerNonUserCode]
        get
        {
          return this is mainSplit1.ct_key_frozen1.Ctf1_url;
        }
      }
      
      /// <summary>
      /// Builds the file case around the given file_key_frozen1.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      public static mainSplit1.ct_key_frozen1 NewCtf1_file(mainSplit1.file_key_frozen1 item)
      {
        return new mainSplit1.ct_key_frozen1.Ctf1_file(item);
      }
      
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCtf1_file
      {
        [DebuggerNonUserCode]
        get
        {
          return this is mainSplit1.ct_key_frozen1.Ctf1_file;
        }
      }
      
      /// <summary>
      /// Case number: 1 for a Ctf1_file instance and 0 otherwise, so the URL case is 0. The
      /// comparison, equality and hash members compute the same numbering inline.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          var a = this;
          int b;
          if (a is mainSplit1.ct_key_frozen1.Ctf1_file)
          {
            b = 1;
          }
          else
          {
            b = 0;
          }
          return b;
        }
      }
      
      /// <summary>
      /// Supplies the text shown by the DebuggerDisplay attribute, formatting this key with the F#
      /// printf %A structured pattern so the case and its payload appear in the debugger.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      [DebuggerNonUserCode]
      internal Object __DebugDisplay()
      {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<mainSplit1.ct_key_frozen1, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<mainSplit1.ct_key_frozen1, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      
      /// <summary>
      /// Orders keys by case first. A URL key (0) against a file key (1) yields 0 - 1 = -1, so
      /// every URL key sorts before every file key. Within the URL case the strings are compared
      /// ordinally; within the file case the payloads are compared through their structural
      /// CompareTo with the F# GenericComparer. A null obj sorts first, giving 1.
      /// </summary>
      public int CompareTo(mainSplit1.ct_key_frozen1 obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int a;
            int b;
            mainSplit1.ct_key_frozen1.Ctf1_url c;
            mainSplit1.ct_key_frozen1.Ctf1_url d;
            global::System.Collections.IComparer e;
            mainSplit1.ct_key_frozen1.Ctf1_file f;
            mainSplit1.ct_key_frozen1.Ctf1_file g;
            mainSplit1.file_key_frozen1 h;
            mainSplit1.file_key_frozen1 i;
            var j = this;
            int l;
            // The case number is worked out inline in the same way as the Tag property.
            if (j is mainSplit1.ct_key_frozen1.Ctf1_file)
            {
              l = 1;
            }
            else
            {
              l = 0;
            }
            a = l;
            var k = obj;
            int m;
            if (k is mainSplit1.ct_key_frozen1.Ctf1_file)
            {
              m = 1;
            }
            else
            {
              m = 0;
            }
            b = m;
            if (a == b)
            {
              if (this is mainSplit1.ct_key_frozen1.Ctf1_url)
              {
                c = (mainSplit1.ct_key_frozen1.Ctf1_url) this;
                d = (mainSplit1.ct_key_frozen1.Ctf1_url) obj;
                e = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                return string.CompareOrdinal(c.item, d.item);
              }
              else
              {
                f = (mainSplit1.ct_key_frozen1.Ctf1_file) this;
                g = (mainSplit1.ct_key_frozen1.Ctf1_file) obj;
                e = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                h = f.item;
                i = g.item;
                // The payload comparison passes GenericComparer explicitly, so nested values are
                // ordered by F# generic ordering.
                return h.CompareTo(i, e);
              }
            }
            else
            {
              // Here the cases differ, so the result is -1 or 1.
              return a - b;
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if (obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      
      public int CompareTo(Object obj)
      {
        var a = (mainSplit1.ct_key_frozen1) obj;
        return this.CompareTo(a);
      }
      
      /// <summary>
      /// Same case-first ordering as the typed overload, except that file payloads are compared
      /// with the caller's comp; URL strings are still compared ordinally.
      /// </summary>
      public int CompareTo(Object obj, global::System.Collections.IComparer comp)
      {
        var a = (mainSplit1.ct_key_frozen1) obj;
        if (this != null)
        {
          if ((mainSplit1.ct_key_frozen1) obj != null)
          {
            int b;
            int c;
            mainSplit1.ct_key_frozen1.Ctf1_url d;
            mainSplit1.ct_key_frozen1.Ctf1_url e;
            mainSplit1.ct_key_frozen1.Ctf1_file f;
            mainSplit1.ct_key_frozen1.Ctf1_file g;
            mainSplit1.file_key_frozen1 h;
            mainSplit1.file_key_frozen1 i;
            var j = this;
            int l;
            if (j is mainSplit1.ct_key_frozen1.Ctf1_file)
            {
              l = 1;
            }
            else
            {
              l = 0;
            }
            b = l;
            var k = a;
            int m;
            if (k is mainSplit1.ct_key_frozen1.Ctf1_file)
            {
              m = 1;
            }
            else
            {
              m = 0;
            }
            c = m;
            if (b == c)
            {
              if (this is mainSplit1.ct_key_frozen1.Ctf1_url)
              {
                d = (mainSplit1.ct_key_frozen1.Ctf1_url) this;
                e = (mainSplit1.ct_key_frozen1.Ctf1_url) a;
                return string.CompareOrdinal(d.item, e.item);
              }
              else
              {
                f = (mainSplit1.ct_key_frozen1.Ctf1_file) this;
                g = (mainSplit1.ct_key_frozen1.Ctf1_file) a;
                h = f.item;
                i = g.item;
                return h.CompareTo(i, comp);
              }
            }
            else
            {
              return b - c;
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if ((mainSplit1.ct_key_frozen1) obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
      
      /// <summary>
      /// Hashes the case number together with the payload. The URL case seeds a with 0 and folds in
      /// the string hash (0 for null); the file case seeds a with 1 and folds in the payload's
      /// structural hash under comp. For a URL key with a null string, the result is -1640531527 +
      /// (0 + 0) = -1640531527.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          var a = 0;
          mainSplit1.ct_key_frozen1.Ctf1_url b;
          if (this is mainSplit1.ct_key_frozen1.Ctf1_url)
          {
            b = (mainSplit1.ct_key_frozen1.Ctf1_url) this;
            a = 0;
            a = -1640531527 + ((((b.item != null) ? ((object) b.item).GetHashCode() : 0) + ((a << 6) + (a >> 2))));
            return a;
          }
          else
          {
            var d = (mainSplit1.ct_key_frozen1.Ctf1_file) this;
            // Seeding with 1 makes the shift terms add (1 << 6) + (1 >> 2) = 64, so the case
            // number is part of the file key's hash.
            a = 1;
            a = -1640531527 + ((d.item.GetHashCode(comp) + ((a << 6) + (a >> 2))));
            return a;
          }
        }
        else
        {
          return 0;
        }
      }
      
      /// <summary>
      /// Uses the F# GenericEqualityComparer, so the default hash follows the structural path
      /// above.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// Keys are equal only when both are the same case and their payloads match: ordinal string
      /// equality for URLs, and the payload's structural Equals under comp for files. Different
      /// cases return false without looking at the payloads.
      /// </summary>
      public bool Equals(Object obj, global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          var a = (obj as mainSplit1.ct_key_frozen1);
          if (a != null)
          {
            int b;
            int c;
            mainSplit1.ct_key_frozen1.Ctf1_url d;
            mainSplit1.ct_key_frozen1.Ctf1_url e;
            mainSplit1.ct_key_frozen1.Ctf1_file f;
            mainSplit1.ct_key_frozen1.Ctf1_file g;
            mainSplit1.file_key_frozen1 h;
            mainSplit1.file_key_frozen1 i;
            var j = this;
            int l;
            if (j is mainSplit1.ct_key_frozen1.Ctf1_file)
            {
              l = 1;
            }
            else
            {
              l = 0;
            }
            b = l;
            var k = a;
            int m;
            if (k is mainSplit1.ct_key_frozen1.Ctf1_file)
            {
              m = 1;
            }
            else
            {
              m = 0;
            }
            c = m;
            if (b == c)
            {
              if (this is mainSplit1.ct_key_frozen1.Ctf1_url)
              {
                d = (mainSplit1.ct_key_frozen1.Ctf1_url) this;
                e = (mainSplit1.ct_key_frozen1.Ctf1_url) a;
                return string.Equals(d.item, e.item);
              }
              else
              {
                f = (mainSplit1.ct_key_frozen1.Ctf1_file) this;
                g = (mainSplit1.ct_key_frozen1.Ctf1_file) a;
                h = f.item;
                i = g.item;
                return h.Equals(i, comp);
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (obj != null) ? false : true;
        }
      }
      
      /// <summary>
      /// Typed equality with the same case check; in the file case it calls the payload's typed
      /// Equals instead of the comparer overload.
      /// </summary>
      public bool Equals(mainSplit1.ct_key_frozen1 obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int a;
            int b;
            mainSplit1.ct_key_frozen1.Ctf1_url c;
            mainSplit1.ct_key_frozen1.Ctf1_url d;
            mainSplit1.ct_key_frozen1.Ctf1_file e;
            mainSplit1.ct_key_frozen1.Ctf1_file f;
            var g = this;
            int i;
            if (g is mainSplit1.ct_key_frozen1.Ctf1_file)
            {
              i = 1;
            }
            else
            {
              i = 0;
            }
            a = i;
            var h = obj;
            int j;
            if (h is mainSplit1.ct_key_frozen1.Ctf1_file)
            {
              j = 1;
            }
            else
            {
              j = 0;
            }
            b = j;
            if (a == b)
            {
              if (this is mainSplit1.ct_key_frozen1.Ctf1_url)
              {
                c = (mainSplit1.ct_key_frozen1.Ctf1_url) this;
                d = (mainSplit1.ct_key_frozen1.Ctf1_url) obj;
                return string.Equals(c.item, d.item);
              }
              else
              {
                e = (mainSplit1.ct_key_frozen1.Ctf1_file) this;
                f = (mainSplit1.ct_key_frozen1.Ctf1_file) obj;
                return e.item.Equals(f.item);
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (obj != null) ? false : true;
        }
      }
      
      /// <summary>
      /// Non-matching types and null give false; a ct_key_frozen1 argument goes to the typed
      /// overload.
      /// </summary>
      public sealed override bool Equals(Object obj)
      {
        var a = (obj as mainSplit1.ct_key_frozen1);
        if (a != null)
        {
          return this.Equals(a);
        }
        else
        {
          return false;
        }
      }
      
      /// <summary>
      /// Concrete URL case. Its constructor is internal, so code outside this assembly gets
      /// instances only through NewCtf1_url.
      /// </summary>
      [Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [DebuggerTypeProxy(typeof(mainSplit1.ct_key_frozen1.CacheKeyUrlView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Ctf1_url : ct_key_frozen1
      {
        /// <summary>
        /// The payload string, read through the public Item property and directly by the base
        /// class's comparison, equality and hash members.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        
        [DebuggerNonUserCode]
        internal Ctf1_url(string item)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of union case 0, matching this case's Tag value.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      } // end of class mainSplit1.ct_key_frozen1.Ctf1_url
    } // end of class mainSplit1.ct_key_frozen1
} // end of class mainSplit1
