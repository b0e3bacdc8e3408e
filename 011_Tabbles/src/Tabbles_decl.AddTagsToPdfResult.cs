/*
 * Models the outcome of adding tags to a PDF as a closed set of cases, each marked by an integer
 * tag from 0 to 10 that is kept in `_tag`. Cases that carry data (a path, a version, a message or
 * an exception) are nested subclasses built through the `New…` factories. Cases with no data are
 * exposed as static properties that return stored instances. Callers branch on `Tag` or the `Is…`
 * properties, then cast to the matching subclass to read its fields. Equality and hashing first
 * compare tags and then hand off to comparison helpers, and debugger proxies show each case's
 * path.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
  public partial class resultAddTagsToPdf : IEquatable<resultAddTagsToPdf>, IStructuralEquatable
  {
    /// <summary>
    /// True only for tag 0, which the `RatOk` constructor passes to the base constructor; the
    /// number in every `Is…` check must stay equal to the value that the matching subclass
    /// constructor passes.
    /// </summary>
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatOk
    {
      get
      {
        return this._tag == 0;
      }
    }

    /// <summary>
    /// Each call builds a new tag-1 case, so two results for the same path are distinct objects;
    /// compare them with `Equals`, not by reference.
    /// </summary>
    public static resultAddTagsToPdf NewRatFailFileDoesNotExistAnymore(string _path)
    {
      return new resultAddTagsToPdf.RatFailFileDoesNotExistAnymore(_path);
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatFailFileDoesNotExistAnymore
    {
      get
      {
        return this._tag == 1;
      }
    }

    /// <summary>
    /// Wraps the path in a tag-2 case; the path is stored as given, with no check for null or
    /// empty.
    /// </summary>
    public static resultAddTagsToPdf NewRatFailPassword(string _path)
    {
      return new resultAddTagsToPdf.RatFailPassword(_path);
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatFailPassword
    {
      get
      {
        return this._tag == 2;
      }
    }

    public static resultAddTagsToPdf NewRatFailDocumentOpenInAnotherApplication(string _path)
    {
      return new resultAddTagsToPdf.RatFailDocumentOpenInAnotherApplication(_path);
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatFailDocumentOpenInAnotherApplication
    {
      get
      {
        return this._tag == 3;
      }
    }

    /// <summary>
    /// Carries no data, so it hands back the instance kept in
    /// `_unique_RatFailAccessDeniedMaybeDiskDetached` instead of creating one on each access; its
    /// tag is 4.
    /// </summary>
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static resultAddTagsToPdf RatFailAccessDeniedMaybeDiskDetached
    {
      get
      {
        return resultAddTagsToPdf._unique_RatFailAccessDeniedMaybeDiskDetached;
      }
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatFailAccessDeniedMaybeDiskDetached
    {
      get
      {
        return this._tag == 4;
      }
    }

    /// <summary>
    /// The only case with two fields: the path and an integer version, both stored unchanged under
    /// tag 5.
    /// </summary>
    public static resultAddTagsToPdf NewRatFailVersionTooNew(string _path, int _ver)
    {
      return new resultAddTagsToPdf.RatFailVersionTooNew(_path, _ver);
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatFailVersionTooNew
    {
      get
      {
        return this._tag == 5;
      }
    }

    /// <summary>
    /// Like the other data-less cases, this returns one stored instance;
    /// `IsRatFailDsoFileDllNotRegistered` recognizes it by tag 6.
    /// </summary>
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static resultAddTagsToPdf RatFailDsoFileDllNotRegistered
    {
      get
      {
        return resultAddTagsToPdf._unique_RatFailDsoFileDllNotRegistered;
      }
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatFailDsoFileDllNotRegistered
    {
      get
      {
        return this._tag == 6;
      }
    }

    public static resultAddTagsToPdf NewRatFailDocumentiInvalid(string _path)
    {
      return new resultAddTagsToPdf.RatFailDocumentiInvalid(_path);
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatFailDocumentiInvalid
    {
      get
      {
        return this._tag == 7;
      }
    }

    /// <summary>
    /// Data-less tag-8 case, read from `_unique_RatFailUnauthorizedAccessException` on every
    /// access.
    /// </summary>
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static resultAddTagsToPdf RatFailUnauthorizedAccessException
    {
      get
      {
        return resultAddTagsToPdf._unique_RatFailUnauthorizedAccessException;
      }
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatFailUnauthorizedAccessException
    {
      get
      {
        return this._tag == 8;
      }
    }

    /// <summary>
    /// Unlike the other failure factories, this one takes a message rather than a path; it is
    /// exposed as `message` on the tag-9 subclass.
    /// </summary>
    public static resultAddTagsToPdf NewRatFailPackageInvalidProbablyJustCreatedAndStillSizeZero(string _message)
    {
      return new resultAddTagsToPdf.RatFailPackageInvalidProbablyJustCreatedAndStillSizeZero(_message);
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatFailPackageInvalidProbablyJustCreatedAndStillSizeZero
    {
      get
      {
        return this._tag == 9;
      }
    }

    /// <summary>
    /// Catch-all tag-10 case that keeps the exception object itself, reachable through `Item` after
    /// a cast to `RatOtherUnknownError`.
    /// </summary>
    public static resultAddTagsToPdf NewRatOtherUnknownError(Exception item)
    {
      return new resultAddTagsToPdf.RatOtherUnknownError(item);
    }

    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRatOtherUnknownError
    {
      get
      {
        return this._tag == 10;
      }
    }

    /// <summary>
    /// Raw tag from 0 to 10, for switching over every case at once instead of testing each `Is…`
    /// property.
    /// </summary>
    [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      get
      {
        return this._tag;
      }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      // Renders the whole value, including the case and its fields, with FSharp.Core's structured
      // `%A` printing; the `DebuggerDisplay` attribute on each case class calls this method.
      string result = ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<resultAddTagsToPdf, string>>(new PrintfFormat<FSharpFunc<resultAddTagsToPdf, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      return result;
    }

    /// <summary>
    /// Structural hash that takes the comparer as a parameter, so that field values can be hashed
    /// by a caller-supplied policy.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      bool flag = this != null;
      checked
      {
        int result;
        if (flag)
        {
          // Delegates to `hashResultAddTagsToPdf` with the same comparer, so hashes stay
          // consistent with the comparer-based `Equals` overload.
          result = hashResultAddTagsToPdf(comp, this, null);
        }
        else
        {
          result = 0;
        }
        return result;
      }
    }

    /// <summary>
    /// Uses FSharp.Core's generic equality comparer, so the hash matches the structural `Equals`
    /// rather than reference identity.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Comparer-aware equality, used through `IStructuralEquatable`, for example when the value
    /// sits inside a structurally compared collection.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      bool flag = this != null;
      bool result;
      if (flag)
      {
        bool flag2 = obj is resultAddTagsToPdf;
        if (flag2)
        {
          resultAddTagsToPdf other = (resultAddTagsToPdf)obj;
          int tag = this._tag;
          int tag2 = other._tag;
          // Differing tags settle the answer without touching any fields. For example,
          // `RatFailPassword("a")` and `RatFailFileDoesNotExistAnymore("a")` have tags 2 and 1, so
          // they are unequal even though the paths match.
          bool flag3 = tag == tag2;
          if (flag3)
          {
            // Same tag, so the per-field comparison is done with the supplied comparer.
            result = equalsResultAddTagsToPdfWithComparer(this, other, comp, null);
          }
          else
          {
            result = false;
          }
        }
        else
        {
          result = false;
        }
      }
      else
      {
        // Any object that is not a `resultAddTagsToPdf`, including null, falls to the outer else
        // and yields false.
        result = obj == null;
      }
      return result;
    }

    /// <summary>
    /// Typed equality used by `IEquatable`. A null argument gives false, and same-tag values go to
    /// `equalsResultAddTagsToPdf` without a comparer argument.
    /// </summary>
    public bool Equals(resultAddTagsToPdf obj)
    {
      bool flag = this != null;
      bool result;
      if (flag)
      {
        bool flag2 = obj != null;
        if (flag2)
        {
          int tag = this._tag;
          int tag2 = obj._tag;
          bool flag3 = tag == tag2;
          if (flag3)
          {
            result = equalsResultAddTagsToPdf(this, obj, null);
          }
          else
          {
            result = false;
          }
        }
        else
        {
          result = false;
        }
      }
      else
      {
        result = obj == null;
      }
      return result;
    }

    public sealed override bool Equals(object obj)
    {
      // An `as` cast turns both null and foreign types into null, so both return false before the
      // typed overload runs.
      resultAddTagsToPdf other = obj as resultAddTagsToPdf;
      if (other != null)
      {
        return this.Equals(other);
      }
      return false;
    }

    /// <summary>
    /// Tag-0 success case that holds the path of the processed file; the proxy attribute tells the
    /// debugger to show `path` instead of the raw fields.
    /// </summary>
    [DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, Serializable, DebuggerTypeProxy(typeof(resultAddTagsToPdf.RatOkDebugTypeProxy))]
    public class RatOk : resultAddTagsToPdf
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _path;

      /// <summary>
      /// The internal constructor keeps the tag fixed at 0 and stops outside code from creating
      /// cases with arbitrary tags.
      /// </summary>
      [DebuggerNonUserCode]
      internal RatOk(string _path) : base(0)
      {
        this._path = _path;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._path;
        }
      }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, Serializable, DebuggerTypeProxy(typeof(resultAddTagsToPdf.RatFailFileDoesNotExistAnymoreDebugTypeProxy))]
    public class RatFailFileDoesNotExistAnymore : resultAddTagsToPdf
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _path;

      /// <summary>
      /// Passes tag 1, which must match `IsRatFailFileDoesNotExistAnymore`.
      /// </summary>
      [DebuggerNonUserCode]
      internal RatFailFileDoesNotExistAnymore(string _path) : base(1)
      {
        this._path = _path;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._path;
        }
      }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, Serializable, DebuggerTypeProxy(typeof(resultAddTagsToPdf.RatFailPasswordDebugTypeProxy))]
    public class RatFailPassword : resultAddTagsToPdf
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _path;

      [DebuggerNonUserCode]
      internal RatFailPassword(string _path) : base(2)
      {
        this._path = _path;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._path;
        }
      }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, Serializable, DebuggerTypeProxy(typeof(resultAddTagsToPdf.RatFailDocumentOpenInAnotherApplicationDebugTypeProxy))]
    public class RatFailDocumentOpenInAnotherApplication : resultAddTagsToPdf
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _path;

      [DebuggerNonUserCode]
      internal RatFailDocumentOpenInAnotherApplication(string _path) : base(3)
      {
        this._path = _path;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._path;
        }
      }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, Serializable, DebuggerTypeProxy(typeof(resultAddTagsToPdf.RatFailVersionTooNewDebugTypeProxy))]
    public class RatFailVersionTooNew : resultAddTagsToPdf
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _path;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _ver;

      /// <summary>
      /// Tag 5 is set here together with both fields; the fields are readonly, so the case cannot
      /// change after construction.
      /// </summary>
      [DebuggerNonUserCode]
      internal RatFailVersionTooNew(string _path, int _ver) : base(5)
      {
        this._path = _path;
        this._ver = _ver;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._path;
        }
      }

      [DebuggerNonUserCode]
      public int ver
      {
        get
        {
          return this._ver;
        }
      }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, Serializable, DebuggerTypeProxy(typeof(resultAddTagsToPdf.RatFailDocumentiInvalidDebugTypeProxy))]
    public class RatFailDocumentiInvalid : resultAddTagsToPdf
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _path;

      [DebuggerNonUserCode]
      internal RatFailDocumentiInvalid(string _path) : base(7)
      {
        this._path = _path;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._path;
        }
      }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, Serializable, DebuggerTypeProxy(typeof(resultAddTagsToPdf.RatFailPackageInvalidProbablyJustCreatedAndStillSizeZeroDebugTypeProxy))]
    public class RatFailPackageInvalidProbablyJustCreatedAndStillSizeZero : resultAddTagsToPdf
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _message;

      [DebuggerNonUserCode]
      internal RatFailPackageInvalidProbablyJustCreatedAndStillSizeZero(string _message) : base(9)
      {
        this._message = _message;
      }

      [DebuggerNonUserCode]
      public string message
      {
        get
        {
          return this._message;
        }
      }
    }

    [DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName, Serializable, DebuggerTypeProxy(typeof(resultAddTagsToPdf.RatOtherUnknownErrorDebugTypeProxy))]
    public class RatOtherUnknownError : resultAddTagsToPdf
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Exception item;

      [DebuggerNonUserCode]
      internal RatOtherUnknownError(Exception item) : base(10)
      {
        this.item = item;
      }

      [DebuggerNonUserCode]
      public Exception Item
      {
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Debugger view of a `RatOk` value, listing `path` in place of the hidden `_path` field.
    /// </summary>
    [SpecialName]
    internal class RatOkDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal resultAddTagsToPdf.RatOk _obj;

      /// <summary>
      /// The debugger passes in the value being inspected, and the proxy only reads from it.
      /// </summary>
      [DebuggerNonUserCode]
      public RatOkDebugTypeProxy(resultAddTagsToPdf.RatOk obj)
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._obj._path;
        }
      }
    }

    [SpecialName]
    internal class RatFailFileDoesNotExistAnymoreDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal resultAddTagsToPdf.RatFailFileDoesNotExistAnymore _obj;

      [DebuggerNonUserCode]
      public RatFailFileDoesNotExistAnymoreDebugTypeProxy(resultAddTagsToPdf.RatFailFileDoesNotExistAnymore obj)
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._obj._path;
        }
      }
    }

    [SpecialName]
    internal class RatFailPasswordDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal resultAddTagsToPdf.RatFailPassword _obj;

      [DebuggerNonUserCode]
      public RatFailPasswordDebugTypeProxy(resultAddTagsToPdf.RatFailPassword obj)
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._obj._path;
        }
      }
    }

    [SpecialName]
    internal class RatFailDocumentOpenInAnotherApplicationDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal resultAddTagsToPdf.RatFailDocumentOpenInAnotherApplication _obj;

      [DebuggerNonUserCode]
      public RatFailDocumentOpenInAnotherApplicationDebugTypeProxy(resultAddTagsToPdf.RatFailDocumentOpenInAnotherApplication obj)
      {
        this._obj = obj;
      }

      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._obj._path;
        }
      }
    }

    [SpecialName]
    internal partial class RatFailVersionTooNewDebugTypeProxy
    {
      /// <summary>
      /// Holds the inspected tag-5 case; this part of the proxy exposes only the path.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal resultAddTagsToPdf.RatFailVersionTooNew _obj;

      [DebuggerNonUserCode]
      public RatFailVersionTooNewDebugTypeProxy(resultAddTagsToPdf.RatFailVersionTooNew obj)
      {
        this._obj = obj;
      }

      /// <summary>
      /// Reads the internal field directly and does not go through the case's public `path` getter.
      /// </summary>
      [DebuggerNonUserCode]
      public string path
      {
        get
        {
          return this._obj._path;
        }
      }
    }
  }
}
