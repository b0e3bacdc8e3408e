/*
 * Defines two tagged result types for building and fetching connection strings.
 * createConnectionStringResult has an OK case that carries a string and three error cases: no
 * server, no user name and no password. getConnectionStringResult has an OK case that carries
 * serverData, three failures with no data (endpoint not found, proxy blocked, web-service timeout)
 * and a catch-all case that carries an Exception. Each value stores an integer _tag: cases with
 * data are subclasses built by the New* factories, and cases without data come back from static
 * fields. Equality and hashing compare the tag first and then any payload, and
 * createConnectionStringResult also orders values by tag.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Text;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Dynamic;
using BelmeVan.TabblesServ;

public static partial class mainSplit2
{
  public partial class createConnectionStringResult : System.IEquatable<createConnectionStringResult>, IStructuralEquatable, IComparable<createConnectionStringResult>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Builds the OK case as a CsrOkDebugProxy with tag 0 that holds the text; callers read the
    /// text back by casting to that type and using Item.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static createConnectionStringResult NewCsrOk(string item)
    {
      return new createConnectionStringResult.CsrOkDebugProxy(item);
    }

    /// <summary>
    /// True only for tag 0, the tag that CsrOkDebugProxy's constructor passes.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCsrOk
    {
      [DebuggerNonUserCode]
      get { return this._tag == 0; }
    }

    /// <summary>
    /// The error cases carry no data, so the getter hands back the value stored in a static field
    /// rather than building a new object.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static createConnectionStringResult CsrErrorNoServerSpecified
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get { return mainSplit2.createConnectionStringResult._unique_CsrErrorNoServerSpecified; }
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCsrErrorNoServerSpecified
    {
      [DebuggerNonUserCode]
      get { return this._tag == 1; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static createConnectionStringResult CsrErrorNoUserNameSpecified
    {
      // Case index 2 matches the tag that IsCsrErrorNoUserNameSpecified tests below.
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      get { return mainSplit2.createConnectionStringResult._unique_CsrErrorNoUserNameSpecified; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static createConnectionStringResult CsrErrorNoPwdSpecified
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      get { return mainSplit2.createConnectionStringResult._unique_CsrErrorNoPwdSpecified; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCsrErrorNoPwdSpecified
    {
      [DebuggerNonUserCode]
      get { return this._tag == 3; }
    }

    /// <summary>
    /// The raw case number, 0 to 3. CompareTo subtracts it and GetHashCode mixes it in, so
    /// renumbering cases changes both sort order and hash values.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode]
      get { return this._tag; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCsrErrorNoUserNameSpecified
    {
      [DebuggerNonUserCode]
      get { return this._tag == 2; }
    }

    /// <summary>
    /// DebuggerDisplay attributes call this with nq, so the debugger shows F# structured "%+0.8A"
    /// output without surrounding quotes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString
        <FSharpFunc<createConnectionStringResult, string>>
        (new PrintfFormat<FSharpFunc<createConnectionStringResult, string>,
        Unit, string, string, string>("%+0.8A"))
        .Invoke(this);
    }

    /// <summary>
    /// Orders by case first and returns the tag difference; for example, CsrErrorNoServerSpecified
    /// (1) against CsrErrorNoPwdSpecified (3) gives -2. Two OK values go on to compare their
    /// strings ordinally, and two errors of the same case compare as 0.
    /// </summary>
    public int CompareTo(createConnectionStringResult obj)
    {
      // A null sorts before any non-null value and equals another null.
      if (this == null)
        return obj == null ? 0 : -1;
      if (obj == null)
        return 1;
      if (this._tag != obj._tag)
        return this._tag - obj._tag;
      // Both casts hold because tags already match, and tag 0 is what CsrOkDebugProxy's
      // constructor sets.
      if (this._tag == 0)
        return string.CompareOrdinal(((createConnectionStringResult.CsrOkDebugProxy) this).item, ((createConnectionStringResult.CsrOkDebugProxy) obj).item);
      return 0;
    }

    public int CompareTo(object obj)
    {
      // The cast throws InvalidCastException for an object of another type; a null argument passes
      // through and sorts after this value.
      return this.CompareTo((createConnectionStringResult) obj);
    }

    /// <summary>
    /// Same ordering as the typed CompareTo; the string payload is compared ordinally whatever
    /// comparer is passed.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      createConnectionStringResult connectionStringResult = (createConnectionStringResult) obj;
      if (this == null)
        return connectionStringResult == null ? 0 : -1;
      if (connectionStringResult == null)
        return 1;
      if (this._tag != connectionStringResult._tag)
        return this._tag - connectionStringResult._tag;
      if (this._tag == 0)
        return string.CompareOrdinal(((createConnectionStringResult.CsrOkDebugProxy) this).item, ((createConnectionStringResult.CsrOkDebugProxy) connectionStringResult).item);
      return 0;
    }

    /// <summary>
    /// The hash starts from the tag, so each error case hashes to its case number;
    /// CsrErrorNoPwdSpecified gives 3. For the OK case the tag is 0, so both shifts add nothing and
    /// the result is -1640531527 plus the string's hash, with a null string counting as 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = this._tag;
        if (this is createConnectionStringResult.CsrOkDebugProxy)
        {
          createConnectionStringResult.CsrOkDebugProxy csrOk = (createConnectionStringResult.CsrOkDebugProxy) this;
          num = -1640531527 + ((object) csrOk.item != null ? csrOk.item.GetHashCode() : 0) + (num << 6) + (num >> 2);
        }
        return num;
      }
      return 0;
    }

    /// <summary>
    /// Routes through the F# generic equality comparer so that GetHashCode agrees with Equals.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Values must share a tag; only OK values then compare their strings with string.Equals, which
    /// is ordinal and counts two nulls as equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      if (!(obj is createConnectionStringResult connectionStringResult) || this._tag != connectionStringResult._tag)
        return false;
      return !(this is createConnectionStringResult.CsrOkDebugProxy) || string.Equals(((createConnectionStringResult.CsrOkDebugProxy) this).item, ((createConnectionStringResult.CsrOkDebugProxy) connectionStringResult).item);
    }

    /// <summary>
    /// Same rules as the comparer overload, without the runtime type test on the argument.
    /// </summary>
    public bool Equals(createConnectionStringResult obj)
    {
      if (this == null)
        return obj == null;
      return obj != null && this._tag == obj._tag && (!(this is createConnectionStringResult.CsrOkDebugProxy) || string.Equals(((createConnectionStringResult.CsrOkDebugProxy) this).item, ((createConnectionStringResult.CsrOkDebugProxy) obj).item));
    }

    /// <summary>
    /// Any createConnectionStringResult goes to the typed Equals; any other object, including null,
    /// is unequal.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      if (obj is createConnectionStringResult)
        return ((createConnectionStringResult) this).Equals((createConnectionStringResult) obj);
      else
        return false;
    }

    /// <summary>
    /// The OK case itself rather than a display helper: NewCsrOk returns it, and CompareTo, Equals
    /// and GetHashCode cast to it to reach the string.
    /// </summary>
    [Serializable()]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (CsrOkDebugView))]
    public class CsrOkDebugProxy : createConnectionStringResult
    {
      /// <summary>
      /// Set once in the constructor; it may be null, since NewCsrOk passes its argument through
      /// unchecked.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode]
        get { return this.item; }
      }
      /// <summary>
      /// base(0) fixes the tag that IsCsrOk and the comparison code rely on.
      /// </summary>
      [DebuggerNonUserCode]
      internal CsrOkDebugProxy(string item) :
        base(0)
      {
        this.item = item;
      }
    }
    /// <summary>
    /// DebuggerTypeProxy points the debugger at this class, which wraps an OK value and shows only
    /// Item in place of the raw fields.
    /// </summary>
    [SpecialName]
    internal class CsrOkDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal createConnectionStringResult.CsrOkDebugProxy _obj;
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode]
        get { return this._obj.item; }
      }
      [DebuggerNonUserCode]
      public CsrOkDebugView(createConnectionStringResult.CsrOkDebugProxy obj)
      {
        this._obj = obj;
      }
    }
  }
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Serializable()]
  public partial class getConnectionStringResult : IEquatable<getConnectionStringResult>, IStructuralEquatable
  {
    /// <summary>
    /// The case number, 0 to 4; for the three cases without data it is the only thing that equality
    /// and hashing look at.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// The stored static instances and both subclasses pass their case number through this
    /// constructor.
    /// </summary>
    [DebuggerNonUserCode]
    internal getConnectionStringResult(int _tag)
    {
      this._tag = _tag;
    }

    /// <summary>
    /// Wraps the serverData in GcsOk with tag 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static getConnectionStringResult NewGcsOk(serverData item)
    {
      return new getConnectionStringResult.GcsOk(item);
    }

    /// <summary>
    /// Returns the instance built with tag 1 when the class is initialised, so every call yields
    /// the same object.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static getConnectionStringResult GcsEndpointNotFound
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get { return mainSplit2.getConnectionStringResult._unique_GcsEndpointNotFound; }
    }

    /// <summary>
    /// Each data-less case is created once by a static initialiser, with its case number as the
    /// tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly getConnectionStringResult _unique_GcsEndpointNotFound = new getConnectionStringResult(1);
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static getConnectionStringResult GcsProxyBlocked
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      get { return mainSplit2.getConnectionStringResult._unique_GcsProxyBlocked; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly getConnectionStringResult _unique_GcsProxyBlocked = new getConnectionStringResult(2);

    /// <summary>
    /// Tag 3 instance, returned by the GcsTimeOutWebService getter below.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly getConnectionStringResult _unique_GcsTimeOutWebService = new getConnectionStringResult(3);
    /// <summary>
    /// Wraps any exception as tag 4; along with GcsOk, it is one of the two cases that carry data.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static getConnectionStringResult NewGcsErrorOther(Exception item)
    {
      return new getConnectionStringResult.GcsErrorOther(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static getConnectionStringResult GcsTimeOutWebService
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      get { return mainSplit2.getConnectionStringResult._unique_GcsTimeOutWebService; }
    }

    /// <summary>
    /// Each Is* property only compares _tag with its case number, so it needs no type test.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGcsOk
    {
      [DebuggerNonUserCode]
      get { return this._tag == 0; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGcsEndpointNotFound
    {
      [DebuggerNonUserCode]
      get { return this._tag == 1; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGcsErrorOther
    {
      [DebuggerNonUserCode]
      get { return this._tag == 4; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGcsProxyBlocked
    {
      [DebuggerNonUserCode]
      get { return this._tag == 2; }
    }

    /// <summary>
    /// The raw case number, 0 to 4, which the hash for the three data-less cases returns directly.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode]
      get { return this._tag; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsGcsTimeOutWebService
    {
      [DebuggerNonUserCode]
      get { return this._tag == 3; }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString
        <FSharpFunc<getConnectionStringResult, string>>
        (new PrintfFormat<FSharpFunc<getConnectionStringResult, string>,
        Unit, string, string, string>("%+0.8A"))
        .Invoke(this);
    }

    /// <summary>
    /// Hashes mix the payload through comp for the two data cases; the other cases hash to their
    /// tag, so GcsProxyBlocked gives 2.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        // For GcsOk num stays 0, so both shifts add nothing and the hash is -1640531527 plus the
        // serverData hash.
        var num = 0;
        if (this is getConnectionStringResult.GcsOk)
        {
          getConnectionStringResult.GcsOk gcsOk = (getConnectionStringResult.GcsOk)this;
          num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<serverData>(comp, gcsOk.item) + (num << 6) + (num >> 2);
        } else
        if (this is getConnectionStringResult.GcsErrorOther)
        {
          getConnectionStringResult.GcsErrorOther gcsEo = (getConnectionStringResult.GcsErrorOther)this;
          // With num at 4, the shifts add 256 and 1, so the hash is -1640531527 plus the exception
          // hash plus 257; C#'s default unchecked arithmetic wraps on overflow.
          num = 4;
          num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, gcsEo.item) + (num << 6) + (num >> 2);
        }
        else
        {
          num = this._tag;
        }
        return num;
      }
      return 0;
    }

    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Needs a matching tag; GcsOk and GcsErrorOther then compare payloads through comp, while the
    /// other cases are equal on the tag alone.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      // as yields null for null or any object of another type, which falls through to false.
      var obj2 = obj as getConnectionStringResult;
      if (obj2 != null && this._tag == obj2._tag)
      {
        if (this is getConnectionStringResult.GcsOk)
        {
          getConnectionStringResult.GcsOk gcsOk = (getConnectionStringResult.GcsOk)this;
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<
            serverData>(comp, gcsOk.item,
            ((getConnectionStringResult.GcsOk)obj2).item);
        } 
        else if (this is getConnectionStringResult.GcsErrorOther)
        {
          getConnectionStringResult.GcsErrorOther gcsEo = (getConnectionStringResult.GcsErrorOther)this;
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<
            Exception>(comp, gcsEo.item,
            ((getConnectionStringResult.GcsErrorOther) obj2).item);
        }
        else
        {
          // Tags 1 to 3 carry no data, so matching tags are enough.
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Same structure as the comparer overload, but compares payloads with F# ER generic equality
    /// rather than a passed comparer.
    /// </summary>
    public bool Equals(getConnectionStringResult obj)
    {
      if (this == null)
        return obj == null;
      if (obj == null || this._tag != obj._tag)
        return false;
      if (this is getConnectionStringResult.GcsOk)
      {
        getConnectionStringResult.GcsOk gcsOk = (getConnectionStringResult.GcsOk)this;
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<serverData>(
          gcsOk.item, ((getConnectionStringResult.GcsOk)obj).item);
      }
      else if (this is getConnectionStringResult.GcsErrorOther)
      {
        getConnectionStringResult.GcsErrorOther gcsEo = (getConnectionStringResult.GcsErrorOther)this;
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(
          gcsEo.item, ((getConnectionStringResult.GcsErrorOther)obj).item);
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Any getConnectionStringResult goes to the typed Equals; any other object, including null, is
    /// unequal.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      if (obj is getConnectionStringResult)
        return ((getConnectionStringResult) this).Equals((getConnectionStringResult) obj);
      else
        return false;
    }

    /// <summary>
    /// The tag-0 case that holds the serverData returned on success; equality and hashing cast to
    /// it to reach the payload.
    /// </summary>
    [Serializable()]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (GcsOkDebugView))]
    public class GcsOk : getConnectionStringResult
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly serverData item;
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public serverData Item
      {
        [DebuggerNonUserCode]
        get { return this.item; }
      }
      /// <summary>
      /// base(0) ties this subclass to IsGcsOk and to the GcsOk branches in Equals and GetHashCode.
      /// </summary>
      [DebuggerNonUserCode]
      internal GcsOk(serverData item) :
        base(0)
      {
        this.item = item;
      }
    }

    /// <summary>
    /// The debugger builds this around a GcsOk value and shows its Item.
    /// </summary>
    [SpecialName]
    internal class GcsOkDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal getConnectionStringResult.GcsOk _obj;
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public serverData Item
      {
        [DebuggerNonUserCode]
        get { return this._obj.item; }
      }
      [DebuggerNonUserCode]
      public GcsOkDebugView(getConnectionStringResult.GcsOk obj)
      {
        this._obj = obj;
      }
    }

    /// <summary>
    /// The tag-4 case that keeps whatever exception ended the lookup, for cases that none of the
    /// named failures cover.
    /// </summary>
    [Serializable()]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof (GcsErrorOtherDebugView))]
    public class GcsErrorOther : getConnectionStringResult
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Exception item;
      /// <summary>
      /// base(4) must match the tag that IsGcsErrorOther tests and the 4 that GetHashCode seeds for
      /// this case.
      /// </summary>
      [DebuggerNonUserCode]
      internal GcsErrorOther(Exception item) :
        base(4)
      {
        this.item = item;
      }

      /// <summary>
      /// The mapping marks Item as field 0 of case 4.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      [DebuggerNonUserCode]
      public Exception Item
      {
        [DebuggerNonUserCode]
        get { return this.item; }
      }
    }
    [SpecialName]
    internal partial class GcsErrorOtherDebugView
    {
      /// <summary>
      /// Holds the GcsErrorOther value that the DebuggerTypeProxy on that class hands to the
      /// debugger.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal getConnectionStringResult.GcsErrorOther _obj;
      [DebuggerNonUserCode]
      public GcsErrorOtherDebugView(getConnectionStringResult.GcsErrorOther obj)
      {
        this._obj = obj;
      }
    }
  }
}
