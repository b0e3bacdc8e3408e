public static partial class dbImportExport
{
  public abstract partial class ct_data : global::System.IEquatable<global::dbImportExport.ct_data>, global::System.IComparable<global::dbImportExport.ct_data>, global::System.IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Builds the text the debugger shows for any ct_data value by running F#'s printf formatting
    /// with the "%+0.8A" pattern on this instance. Each case class names this method in its
    /// DebuggerDisplay attribute, with nq so the result appears without quotes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::dbImportExport.ct_data, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::dbImportExport.ct_data, string>, global::Microsoft.FSharp.Core.Unit, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Ordering first puts null before any value: null against null gives 0, and null against a
    /// value gives -1. It then ranks the case kinds, so every Cd_url sorts before every Cd_file,
    /// and every Cd_file before every Cd_gen. Only values of the same case go on to compare their
    /// payloads.
    /// </summary>
    public int CompareTo(global::dbImportExport.ct_data obj)
    {
      if (this == null)
        return obj == null ? 0 : -1;
      else if (obj == null)
        return 1;
      else
      {
        // The ranks are Cd_gen = 2, Cd_file = 1, and anything else = 0, which the branches below
        // treat as Cd_url. For example, a Cd_url against a Cd_gen gives 0 - 2 = -2, so the url
        // value sorts first.
        int num1 = this is global::dbImportExport.ct_data.Cd_gen ? 2 : (this is global::dbImportExport.ct_data.Cd_file ? 1 : 0);
        int num2 = obj is global::dbImportExport.ct_data.Cd_gen ? 2 : (obj is global::dbImportExport.ct_data.Cd_file ? 1 : 0);
        if (num1 != num2)
          return num1 - num2;
        // At this point both ranks are equal, so the cast of obj to the same case as this cannot
        // fail.
        if (this is global::dbImportExport.ct_data.Cd_url)
        {
          global::Tabbles_decl.url_data itm0 = ((global::dbImportExport.ct_data.Cd_url) this).item;
          global::Tabbles_decl.url_data itm0_ = ((global::dbImportExport.ct_data.Cd_url) obj).item;
          // F#'s GenericComparer is passed in so the payload records compare their own fields with
          // structural F# rules.
          global::System.Collections.IComparer genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          return itm0.CompareTo((object) itm0_, genericComparer);
        }
        else if (this is global::dbImportExport.ct_data.Cd_file)
        {
          global::dbImportExport.file_data itm0 = ((global::dbImportExport.ct_data.Cd_file) this).item;
          global::dbImportExport.file_data itm0_ = ((global::dbImportExport.ct_data.Cd_file) obj).item;
          global::System.Collections.IComparer genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          return itm0.CompareTo((object) itm0_, genericComparer);
        }
        else
        {
          global::dbImportExport.gen_data itm0 = ((global::dbImportExport.ct_data.Cd_gen) this).genData;
          global::dbImportExport.gen_data itm0_ = ((global::dbImportExport.ct_data.Cd_gen) obj).genData;
          global::System.Collections.IComparer genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          return itm0.CompareTo((object) itm0_, genericComparer);
        }
      }
    }
    /// <summary>
    /// The direct cast makes a non-null argument of another type throw InvalidCastException. A null
    /// argument takes the null branch of the typed overload and returns 1.
    /// </summary>
    public int CompareTo(object obj) => ((global::System.IComparable<global::dbImportExport.ct_data>) this).CompareTo((global::dbImportExport.ct_data) obj);
    /// <summary>
    /// Works the same way as the typed CompareTo, except that the payloads use the comparer the
    /// caller supplies instead of GenericComparer. This is the path taken when a ct_data sits
    /// inside a larger structure being compared.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      // The cast runs before any null check, so obj of a foreign type throws here. A null obj
      // casts cleanly and is then handled by the null checks below.
      global::dbImportExport.ct_data data = (global::dbImportExport.ct_data) obj;
      if (this == null)
        return obj == null ? 0 : -1;
      else if (obj == null)
        return 1;
      else
      {
        // These ranks must stay in step with the ones in the typed CompareTo, Equals and
        // GetHashCode, or sorting and equality would disagree.
        int num1 = this is global::dbImportExport.ct_data.Cd_gen ? 2 : (this is global::dbImportExport.ct_data.Cd_file ? 1 : 0);
        int num2 = data is global::dbImportExport.ct_data.Cd_gen ? 2 : (data is global::dbImportExport.ct_data.Cd_file ? 1 : 0);
        if (num1 != num2)
          return num1 - num2;
        if (this is global::dbImportExport.ct_data.Cd_url)
        {
          global::Tabbles_decl.url_data itm0 = ((global::dbImportExport.ct_data.Cd_url) this).item;
          global::Tabbles_decl.url_data itm0_ = ((global::dbImportExport.ct_data.Cd_url) data).item;
          return itm0.CompareTo((object) itm0_, comp);
        }
        else if (this is global::dbImportExport.ct_data.Cd_file)
        {
          global::dbImportExport.file_data itm0 = ((global::dbImportExport.ct_data.Cd_file) this).item;
          global::dbImportExport.file_data itm0_ = ((global::dbImportExport.ct_data.Cd_file) data).item;
          return itm0.CompareTo((object) itm0_, comp);
        }
        else
        {
          global::dbImportExport.gen_data itm0 = ((global::dbImportExport.ct_data.Cd_gen) this).genData;
          global::dbImportExport.gen_data itm0_ = ((global::dbImportExport.ct_data.Cd_gen) data).genData;
          return itm0.CompareTo((object) itm0_, comp);
        }
      }
    }
    /// <summary>
    /// The starting value of h is the case rank (url 0, file 1, gen 2), which is then mixed with
    /// the payload hash. This stops equal payloads in different cases from colliding in a simple
    /// way.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      else
      {
        int h = 0;
        if (this is global::dbImportExport.ct_data.Cd_url)
        {
          h = 0;
          // With h = 0 the shift term (h << 6) + (h >> 2) is 0, so the result is -1640531527 plus
          // the payload hash. Overflow wraps in C#'s default unchecked context.
          h = -1640531527 + (((global::dbImportExport.ct_data.Cd_url) this).item.GetHashCode(comp) + ((h << 6) + (h >> 2)));
        }
        else if (this is global::dbImportExport.ct_data.Cd_file)
        {
          h = 1;
          // With h = 1 the shift term is 64 + 0 = 64, so the result is -1640531527 + itemHash +
          // 64.
          h = -1640531527 + (((global::dbImportExport.ct_data.Cd_file) this).item.GetHashCode(comp) + ((h << 6) + (h >> 2)));
        }
        else
        {
          h = 2;
          // With h = 2 the shift term is 128 + 0 = 128, so the result is -1640531527 + genDataHash
          // + 128.
          h = -1640531527 + (((global::dbImportExport.ct_data.Cd_gen) this).genData.GetHashCode(comp) + ((h << 6) + (h >> 2)));
        }
        return h;
      }
    }
    /// <summary>
    /// Sends the ordinary hash through the comparer-taking overload with F#'s
    /// GenericEqualityComparer. The plain hash and the structural hash therefore share one
    /// calculation.
    /// </summary>
    public sealed override int GetHashCode() => ((global::System.Collections.IStructuralEquatable) this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Unlike CompareTo, a wrong-typed or null obj gives false here instead of throwing, because
    /// the `as` cast yields null.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      global::dbImportExport.ct_data data = obj as global::dbImportExport.ct_data;
      if (data == null)
        return false;
      // Values of different cases are never equal, whatever their payloads hold, so a rank
      // mismatch ends the check at once.
      int num1 = this is global::dbImportExport.ct_data.Cd_gen ? 2 : (this is global::dbImportExport.ct_data.Cd_file ? 1 : 0);
      int num2 = data is global::dbImportExport.ct_data.Cd_gen ? 2 : (data is global::dbImportExport.ct_data.Cd_file ? 1 : 0);
      if (num1 != num2)
        return false;
      if (this is global::dbImportExport.ct_data.Cd_url)
        return ((global::dbImportExport.ct_data.Cd_url) this).item.Equals((object) ((global::dbImportExport.ct_data.Cd_url) data).item, comp);
      else if (this is global::dbImportExport.ct_data.Cd_file)
        return ((global::dbImportExport.ct_data.Cd_file) this).item.Equals((object) ((global::dbImportExport.ct_data.Cd_file) data).item, comp);
      else
        return ((global::dbImportExport.ct_data.Cd_gen) this).genData.Equals((object) ((global::dbImportExport.ct_data.Cd_gen) data).genData, comp);
    }
    /// <summary>
    /// Follows the same case-then-payload check as the comparer overload, but calls the payloads'
    /// own Equals without passing a comparer.
    /// </summary>
    public bool Equals(global::dbImportExport.ct_data obj)
    {
      if (this == null)
        return obj == null;
      else if (obj == null)
        return false;
      int num1 = this is global::dbImportExport.ct_data.Cd_gen ? 2 : (this is global::dbImportExport.ct_data.Cd_file ? 1 : 0);
      int num2 = obj is global::dbImportExport.ct_data.Cd_gen ? 2 : (obj is global::dbImportExport.ct_data.Cd_file ? 1 : 0);
      if (num1 != num2)
        return false;
      else
        return this is global::dbImportExport.ct_data.Cd_url ? ((global::dbImportExport.ct_data.Cd_url) this).item.Equals(((global::dbImportExport.ct_data.Cd_url) obj).item) : (this is global::dbImportExport.ct_data.Cd_file ? ((global::dbImportExport.ct_data.Cd_file) this).item.Equals(((global::dbImportExport.ct_data.Cd_file) obj).item) : ((global::dbImportExport.ct_data.Cd_gen) this).genData.Equals(((global::dbImportExport.ct_data.Cd_gen) obj).genData));
    }
    /// <summary>
    /// The `is` test sends null and foreign types to false before the typed Equals is reached.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is global::dbImportExport.ct_data && this.Equals(obj as global::dbImportExport.ct_data);

    /// <summary>
    /// One of the three cases, carrying a Tabbles_decl.url_data payload. Its debugger view comes
    /// from CacheUrlDebugView and its display text from __DebugDisplay.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof (global::dbImportExport.ct_data.CacheUrlDebugView))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public class Cd_url : global::dbImportExport.ct_data
    {
      /// <summary>
      /// The payload is hidden from the debugger's raw view, so the proxy's Item property is what
      /// shows instead.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::Tabbles_decl.url_data item;

      /// <summary>
      /// The constructor is internal, so code outside this assembly cannot build a case directly.
      /// The payload is stored as given, with no null check.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Cd_url(global::Tabbles_decl.url_data item)
      {
        this.item = item;
      }

      /// <summary>
      /// The CompilationMapping numbers give the case number (0) and the field position that F#
      /// metadata uses. The case numbers 0, 1 and 2 match the ranks used in comparison.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Tabbles_decl.url_data Item => this.item;
    }

    /// <summary>
    /// The file case ranks 1 in ordering and carries a file_data payload.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof (global::dbImportExport.ct_data.CacheFileDebugView))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public class Cd_file : global::dbImportExport.ct_data
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::dbImportExport.file_data item;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Cd_file(global::dbImportExport.file_data item)
      {
        this.item = item;
      }

      /// <summary>
      /// Case number 1, field position 0.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::dbImportExport.file_data Item => this.item;
    }

    /// <summary>
    /// The gen case ranks highest, 2, so it sorts after both the url and file cases. Its payload is
    /// kept in the genData field.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof (global::dbImportExport.ct_data.CacheGenDebugView))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public class Cd_gen : global::dbImportExport.ct_data
    {
      /// <summary>
      /// This field is named genData, unlike the item fields of the other two cases. Every member
      /// that reads it uses this name.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::dbImportExport.gen_data genData;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Cd_gen(global::dbImportExport.gen_data item)
      {
        this.genData = item;
      }

      /// <summary>
      /// The public property is still called Item, so the three cases expose their payload the same
      /// way.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::dbImportExport.gen_data Item => this.genData;
    }

    /// <summary>
    /// A debugger proxy for Cd_url that exposes only the payload as Item.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class CacheUrlDebugView
    {
      /// <summary>
      /// Holds the case instance being inspected. It is hidden so the debugger shows just Item.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::dbImportExport.ct_data.Cd_url _obj;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public CacheUrlDebugView(global::dbImportExport.ct_data.Cd_url obj)
      {
        this._obj = obj;
      }

      /// <summary>
      /// Reads the internal item field straight from the wrapped case.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Tabbles_decl.url_data Item => this._obj.item;
    }

    /// <summary>
    /// A debugger proxy for Cd_file that works the same way as the url proxy.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class CacheFileDebugView
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::dbImportExport.ct_data.Cd_file _obj;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public CacheFileDebugView(global::dbImportExport.ct_data.Cd_file obj)
      {
        this._obj = obj;
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::dbImportExport.file_data Item => this._obj.item;
    }

    /// <summary>
    /// A debugger proxy for Cd_gen, which reads the genData field.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class CacheGenDebugView
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::dbImportExport.ct_data.Cd_gen _obj;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public CacheGenDebugView(global::dbImportExport.ct_data.Cd_gen obj)
      {
        this._obj = obj;
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::dbImportExport.gen_data Item => this._obj.genData;
    }
  }

  /// <summary>
  /// A five-field immutable record. Equality, hashing and ordering all look at every field, and
  /// nothing can change a field after construction.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  [global::System.Serializable]
  public sealed class common_data : global::System.IEquatable<global::dbImportExport.common_data>, global::System.IComparable<global::dbImportExport.common_data>, global::System.IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// This is a list of strings and is the first key in ordering and the first field checked for
    /// equality.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Collections.FSharpList<string> parents;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool inWorkspace;
    /// <summary>
    /// The option is None when no time is stored. F# generic comparison and equality handle None
    /// directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<global::System.DateTime> lastUsageTime;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int usageCount;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.DateTime creationDate;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public global::Microsoft.FSharp.Collections.FSharpList<string> cdParents => this.parents;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public bool cdInWorkspace => this.inWorkspace;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public global::Microsoft.FSharp.Core.FSharpOption<global::System.DateTime> cd_last_usage_time => this.lastUsageTime;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public int cd_usage_count => this.usageCount;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public global::System.DateTime cd_creation_date => this.creationDate;

    /// <summary>
    /// The arguments are stored exactly as passed, with no validation. A null list or a negative
    /// count is accepted as is.
    /// </summary>
    public common_data(global::Microsoft.FSharp.Collections.FSharpList<string> cdParents, bool cdInWorkspace, global::Microsoft.FSharp.Core.FSharpOption<global::System.DateTime> cd_last_usage_time, int cd_usage_count, global::System.DateTime cd_creation_date)
    {
      this.parents = cdParents;
      this.inWorkspace = cdInWorkspace;
      this.lastUsageTime = cd_last_usage_time;
      this.usageCount = cd_usage_count;
      this.creationDate = cd_creation_date;
    }

    /// <summary>
    /// Compares parents first. A null obj gives 1, and null against null gives 0.
    /// </summary>
    public int CompareTo(global::dbImportExport.common_data obj)
    {
      if (this == null)
        return obj == null ? 0 : -1;
      if (obj == null)
        return 1;
      // Uses F# structural comparison of the lists, element by element with GenericComparer.
      int num = this.parents.CompareTo((object) obj.parents, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
      // A negative parents result is returned at once. Zero or positive results go to
      // compareCommonDataTail together with both records, and its return value becomes the answer.
      if (num < 0)
        return num;
      // The comparer argument is null on this path, whereas the structural overload below passes
      // the caller's comparer.
      return global::dbImportExport.compareCommonDataTail(this, obj, num, (global::System.Collections.IComparer) null);
    }

    public int CompareTo(object obj) => ((global::System.IComparable<global::dbImportExport.common_data>) this).CompareTo((global::dbImportExport.common_data) obj);

    /// <summary>
    /// Ordering with a supplied comparer. The cast before the null check throws for a non-null
    /// argument of a foreign type.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      global::dbImportExport.common_data data = (global::dbImportExport.common_data) obj;
      if (this == null)
        return obj == null ? 0 : -1;
      if (obj == null)
        return 1;
      // The cast to IStructuralComparable lets the caller's comparer reach the list elements.
      int num = ((global::System.Collections.IStructuralComparable) this.parents).CompareTo((object) data.parents, comp);
      if (num < 0)
        return num;
      // Passes the caller's comparer first and the parents result after it, unlike the typed
      // overload's helper call.
      return global::dbImportExport.compareCommonDataTailWithComparer(comp, this, data, num, (global::System.Collections.IComparer) null);
    }

    /// <summary>
    /// Folds the fields into h in reverse of their declared order: creation date first, parents
    /// last. Adding or removing a field means updating this method, both Equals methods and both
    /// CompareTo paths together.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int h = 0;
      // With h = 0 the shift term is 0, so this first step is simply -1640531527 plus the date's
      // hash.
      h = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTime>(comp, this.creationDate) + ((h << 6) + (h >> 2)));
      // The count goes in as its own int value. For example, usageCount 3 adds 3 before the
      // shifted h is added.
      h = -1640531527 + (this.usageCount + ((h << 6) + (h >> 2)));
      h = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::System.DateTime>>(comp, this.lastUsageTime) + ((h << 6) + (h >> 2)));
      // The boolean contributes 1 for true and 0 for false.
      h = -1640531527 + ((this.inWorkspace ? 1 : 0) + ((h << 6) + (h >> 2)));
      h = -1640531527 + (this.parents.GetHashCode(comp) + ((h << 6) + (h >> 2)));
      return h;
    }

    /// <summary>
    /// Routes through the structural overload with GenericEqualityComparer, so one calculation
    /// serves both kinds of hash.
    /// </summary>
    public sealed override int GetHashCode() => ((global::System.Collections.IStructuralEquatable) this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null or wrong-typed obj gives false. Otherwise each field pair must be equal, checked in
    /// declared order with short-circuiting.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      global::dbImportExport.common_data data = obj as global::dbImportExport.common_data;
      // The lists use the caller's comparer for their elements. The option and date fields go
      // through the F# generic equality helper with that same comparer.
      return data != null && this.parents.Equals((object) data.parents, comp) && (this.inWorkspace == data.inWorkspace && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::System.DateTime>>(comp, this.lastUsageTime, data.lastUsageTime)) && (this.usageCount == data.usageCount && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTime>(comp, this.creationDate, data.creationDate));
    }

    /// <summary>
    /// Checks the same fields in the same order as the comparer overload, but uses F#'s ER equality
    /// helpers instead of a supplied comparer.
    /// </summary>
    public bool Equals(global::dbImportExport.common_data obj)
    {
      if (this == null)
        return obj == null;
      return obj != null && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<string>>(this.parents, obj.parents) && (this.inWorkspace == obj.inWorkspace && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::System.DateTime>>(this.lastUsageTime, obj.lastUsageTime)) && (this.usageCount == obj.usageCount && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTime>(this.creationDate, obj.creationDate));
    }

    /// <summary>
    /// The `is` test makes null and other types give false before the typed Equals runs.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is global::dbImportExport.common_data && this.Equals(obj as global::dbImportExport.common_data);
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  [global::System.Serializable]
  public sealed partial class xTag : global::System.IEquatable<global::dbImportExport.xTag>, global::System.IComparable<global::dbImportExport.xTag>, global::System.IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Holds the tag's name. The constructor accepts null, and every member below handles a null
    /// name.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string tagName;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string xtaName => this.tagName;

    /// <summary>
    /// Stores the name unchanged, with no trimming and no change of case.
    /// </summary>
    public xTag(string xtaName) => this.tagName = xtaName;

    /// <summary>
    /// Orders tags by ordinal comparison of UTF-16 code units, with null tags first. For example,
    /// "B" (66) sorts before "a" (97), the reverse of a case-insensitive order.
    /// </summary>
    public int CompareTo(global::dbImportExport.xTag obj)
    {
      if (this == null)
        return obj == null ? 0 : -1;
      // String.CompareOrdinal places a null name before any non-null name, so a tag with a null
      // name sorts first among non-null tags.
      return obj == null ? 1 : string.CompareOrdinal(this.tagName, obj.tagName);
    }

    public int CompareTo(object obj) => ((global::System.IComparable<global::dbImportExport.xTag>) this).CompareTo((global::dbImportExport.xTag) obj);

    /// <summary>
    /// Ignores comp and always uses ordinal comparison, so this agrees with the typed CompareTo.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      // Casting null succeeds and falls to the null branches below. Casting a foreign type throws
      // InvalidCastException.
      global::dbImportExport.xTag xtag = (global::dbImportExport.xTag) obj;
      return this != null ? obj != null ? string.CompareOrdinal(this.tagName, xtag.tagName) : 1 : (obj != null ? -1 : 0);
    }

    /// <summary>
    /// Ignores comp and hashes the name with String.GetHashCode, so name-equal tags hash alike.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this == null)
        return 0;
      int h = 0;
      // With h = 0 the shift term is 0, so the hash is -1640531527 plus the name's hash. A null
      // name gives just -1640531527.
      return -1640531527 + ((this.tagName != null ? this.tagName.GetHashCode() : 0) + ((h << 6) + (h >> 2)));
    }

    public sealed override int GetHashCode() => ((global::System.Collections.IStructuralEquatable) this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality is exact, case-sensitive ordinal string equality of the names. A null or non-xTag
    /// obj gives false, and two null names count as equal.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => this != null ? obj is global::dbImportExport.xTag && ((global::dbImportExport.xTag) obj != null ? string.Equals(this.tagName, ((global::dbImportExport.xTag) obj).tagName) : false) : obj == null;

    /// <summary>
    /// Uses the same name test as the comparer overload. It does not depend on any comparer.
    /// </summary>
    public bool Equals(global::dbImportExport.xTag obj)
    {
      if (this == null)
        return obj == null;
      // String.Equals treats two null names as equal and a null against a non-null name as
      // unequal.
      return obj != null && string.Equals(this.tagName, obj.tagName);
    }
  }
}
