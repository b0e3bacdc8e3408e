/*
 * Supplies structural comparison, equality and hashing for several record and union types. Three
 * shared helpers compare, test or hash boxed field arrays element by element with F#'s generic
 * primitives, folding hashes through hashMix. Per-type members either compare fields directly or
 * first gather a case's fields into such an array, by tag or by runtime type test, and then hand
 * it to the helpers. Most union members check the case tag before touching any field. Tags
 * constant classes and debugger views expose case numbers and case fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
  /// <summary>
  /// Mixes one field hash into a running hash. It adds the field hash, the running value shifted
  /// left 6 and right 2, and a fixed constant; the right shift is arithmetic, so the sign is kept.
  /// For example hashMix(0, 1) gives -1640531526. In C#'s default unchecked context, overflow
  /// wraps.
  /// </summary>
  internal static int hashMix(int h, int fieldHash)
  {
    return -1640531527 + (fieldHash + ((h << 6) + (h >> 2)));
  }

  /// <summary>
  /// Compares two field lists in order under comp; the first difference decides.
  /// </summary>
  internal static int compareFields(IComparer comp, object[] a, object[] b)
  {
    // Only a.Length bounds the loop, so b must have at least as many elements. Every caller here
    // passes two arrays of the same fixed length, built by one field-gathering method. Two empty
    // arrays compare as 0.
    for (int i = 0; i < a.Length; i++)
    {
      // F#'s generic comparison under comp compares nested records, unions, lists and options
      // structurally, and the first nonzero result is returned unchanged.
      int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a[i], b[i]);
      if (c != 0)
        return c;
    }
    return 0;
  }

  internal static bool equalFields(IEqualityComparer comp, object[] a, object[] b)
  {
    // As in compareFields, a's length bounds the loop. It stops at the first unequal pair, and two
    // empty arrays are equal.
    for (int i = 0; i < a.Length; i++)
      if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a[i], b[i]))
        return false;
    return true;
  }

  internal static int hashFields(IEqualityComparer comp, object[] a)
  {
    int h = 0;
    // Starts from 0 and walks from the last field to the first, so the first field is mixed in
    // last and an empty array hashes to 0. A single field whose hash is 5 gives hashMix(0, 5) =
    // -1640531522.
    for (int i = a.Length - 1; i >= 0; i--)
      h = hashMix(h, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a[i]));
    return h;
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed partial class fileInDbFormat
  {
    /// <summary>
    /// The backing fields are hidden from the debugger; the fi* properties below expose the same
    /// values.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string pathInDbFormat;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string diskId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool isDir;

    /// <summary>
    /// Values are stored as given. Null strings are allowed, because CompareTo and GetHashCode both
    /// handle null.
    /// </summary>
    public fileInDbFormat(string fiPathInDbFormat, string fiDiskId, bool fiIsDir)
    {
      pathInDbFormat = fiPathInDbFormat;
      diskId = fiDiskId;
      isDir = fiIsDir;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string fiPathInDbFormat { get { return pathInDbFormat; } }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string fiDiskId { get { return diskId; } }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool fiIsDir { get { return isDir; } }

    /// <summary>
    /// Path first, then disk id, both ordinal; then files before folders. A null argument sorts
    /// before an instance. The comparer is not needed by these fields.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      // The cast throws InvalidCastException when obj is some other type. A null obj passes the
      // cast and is handled next.
      fileInDbFormat other = (fileInDbFormat)obj;
      if (other == null)
        return 1;
      // Ordinal comparison goes by UTF-16 code units and places a null string before any non-null
      // string.
      int r = string.CompareOrdinal(pathInDbFormat, other.pathInDbFormat);
      if (r != 0)
        return r;
      r = string.CompareOrdinal(diskId, other.diskId);
      if (r != 0)
        return r;
      // false sorts before true, so a file comes before a folder with the same path and disk id.
      return !isDir && other.isDir ? -1 : (isDir && !other.isDir ? 1 : 0);
    }

    /// <summary>
    /// The typed and untyped overloads both pass F#'s generic comparer, which the two-argument form
    /// never reads. The untyped one throws if obj is not a fileInDbFormat.
    /// </summary>
    public int CompareTo(fileInDbFormat obj) { return CompareTo(obj, LanguagePrimitives.GenericComparer); }

    public int CompareTo(object obj) { return CompareTo((fileInDbFormat)obj, LanguagePrimitives.GenericComparer); }

    /// <summary>
    /// Folds isDir, then the disk id, then the path; null strings add 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      // comp is not consulted, and each string uses its own GetHashCode. A file starts from
      // hashMix(0, 0) and a folder from hashMix(0, 1) before the disk id and path are mixed in.
      int h = hashMix(0, isDir ? 1 : 0);
      h = hashMix(h, diskId == null ? 0 : diskId.GetHashCode());
      return hashMix(h, pathInDbFormat == null ? 0 : pathInDbFormat.GetHashCode());
    }
  }

  public abstract partial class ctInDbFormat
  {
    public bool Equals(object obj, IEqualityComparer comp)
    {
      ctInDbFormat other = obj as ctInDbFormat;
      // The tags must match before the payloads are compared, so payloads of different cases are
      // never put side by side. The payloads then compare structurally under comp.
      return other != null && Tag == other.Tag && caseItem.Equals(other.caseItem, comp);
    }

    public bool Equals(ctInDbFormat obj)
    {
      // This is the same check without a comparer, using the payload's own Equals(object)
      // overload.
      return obj != null && Tag == obj.Tag && caseItem.Equals(obj.caseItem);
    }

    public sealed override bool Equals(object obj)
    {
      // An obj of any other type becomes null through the as cast and so yields false.
      return Equals(obj as ctInDbFormat);
    }

    /// <summary>
    /// Picks the payload by runtime type. Anything that is neither CtFile nor CtGen is cast to
    /// CtUrl, so any further subclass would throw here. Each payload type must convert to
    /// IStructuralEquatable for this to compile.
    /// </summary>
    private IStructuralEquatable caseItem
    {
      get
      {
        if (this is CtFile) return ((CtFile)this).item;
        if (this is CtGen) return ((CtGen)this).item;
        return ((CtUrl)this).item;
      }
    }

    [Serializable]
    public class CtUrl : ctInDbFormat
    {
      internal readonly logicalUrl item;
      /// <summary>
      /// The constructors of the three cases are internal, and each payload is readonly once set.
      /// </summary>
      internal CtUrl(logicalUrl item) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public logicalUrl Item { get { return item; } }
    }

    [Serializable]
    public class CtFile : ctInDbFormat
    {
      internal readonly fileInDbFormat item;
      internal CtFile(fileInDbFormat item) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public fileInDbFormat Item { get { return item; } }
    }

    [Serializable]
    public class CtGen : ctInDbFormat
    {
      internal readonly logicalGeneric item;
      internal CtGen(logicalGeneric item) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public logicalGeneric Item { get { return item; } }
    }
  }

  /// <summary>
  /// Tags: 0 PkNormal, 1 PkOneClickTaggingGrouped, 2 PkOneClickTaggingSingle.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract partial class popupKind
  {
    /// <summary>
    /// The two cases without data share one instance each, so every PkNormal reference is the same
    /// object. NewPkOneClickTaggingSingle creates a new instance on each call.
    /// </summary>
    internal static readonly popupKind _unique_PkNormal = new _PkNormal();
    internal static readonly popupKind _unique_PkOneClickTaggingGrouped = new _PkOneClickTaggingGrouped();

    /// <summary>
    /// The internal constructor keeps every subclass inside this assembly.
    /// </summary>
    internal popupKind() { }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static popupKind PkNormal { get { return _unique_PkNormal; } }
    public bool IsPkNormal { get { return this is _PkNormal; } }
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static popupKind PkOneClickTaggingGrouped { get { return _unique_PkOneClickTaggingGrouped; } }
    public bool IsPkOneClickTaggingGrouped { get { return this is _PkOneClickTaggingGrouped; } }
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static popupKind NewPkOneClickTaggingSingle(appliedRuleGrouped item) { return new PkOneClickTaggingSingle(item); }
    public bool IsPkOneClickTaggingSingle { get { return this is PkOneClickTaggingSingle; } }
    /// <summary>
    /// The tag is derived by type tests, from case 2 downward. An instance of neither of the later
    /// two types reports 0.
    /// </summary>
    public int Tag { get { return this is PkOneClickTaggingSingle ? 2 : this is _PkOneClickTaggingGrouped ? 1 : 0; } }

    public int GetHashCode(IEqualityComparer comp)
    {
      // The cases without data hash to their tag: PkNormal gives 0 and PkOneClickTaggingGrouped
      // gives 1. The single case gives hashMix(2, h), where h is its payload's hash under comp.
      return this is PkOneClickTaggingSingle ? hashMix(2, ((PkOneClickTaggingSingle)this).item.GetHashCode(comp)) : Tag;
    }

    public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      popupKind other = obj as popupKind;
      // A differing tag returns before any cast, so the cast of other below runs only when both
      // values are PkOneClickTaggingSingle.
      if (other == null || Tag != other.Tag)
        return false;
      // For the two cases without data, equal tags are enough.
      return !(this is PkOneClickTaggingSingle) || ((PkOneClickTaggingSingle)this).item.Equals(((PkOneClickTaggingSingle)other).item, comp);
    }

    /// <summary>
    /// The typed overload uses F#'s equivalence-relation (ER) equality comparer in place of a
    /// passed one.
    /// </summary>
    public bool Equals(popupKind obj) { return Equals(obj, LanguagePrimitives.GenericEqualityERComparer); }

    /// <summary>
    /// An obj of another type becomes null through the as cast and gives false.
    /// </summary>
    public sealed override bool Equals(object obj) { return Equals(obj as popupKind); }

    [Serializable]
    [DebuggerTypeProxy(typeof(PkNormalDebugView))]
    internal class _PkNormal : popupKind { }
  }

  public sealed partial class diskIdAndPrefixToAdd
  {
    public bool Equals(object obj, IEqualityComparer comp)
    {
      diskIdAndPrefixToAdd other = obj as diskIdAndPrefixToAdd;
      // The static string.Equals compares ordinally and accepts nulls, so two null disk ids are
      // equal. The prefix goes through comp for structural equality.
      return other != null && string.Equals(_dipDiskId, other._dipDiskId) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _dipPrefixToAdd, other._dipPrefixToAdd);
    }

    public bool Equals(diskIdAndPrefixToAdd obj)
    {
      // The typed form uses the ER intrinsic, with no comparer passed in.
      return obj != null && string.Equals(_dipDiskId, obj._dipDiskId) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_dipPrefixToAdd, obj._dipPrefixToAdd);
    }

    public sealed override bool Equals(object obj) { return Equals(obj as diskIdAndPrefixToAdd); }
  }

  public abstract partial class physicalTabbleSet
  {
    /// <summary>
    /// There is one constant per case, numbered 0 to 3 in case order, matching each case's Tag.
    /// </summary>
    public static class Tags
    {
      public const int PtsTag = 0;
      public const int PtsFolder = 1;
      public const int PtsIsUrl = 2;
      public const int PtsIsTagged = 3;
    }
  }

  public abstract partial class physicalTabbleWhere
  {
    /// <summary>
    /// Constants 0 to 5 give the Tag of each case in declaration order.
    /// </summary>
    public static class Tags
    {
      public const int PtwTaggableNameContains = 0;
      public const int PtwExtensionIs = 1;
      public const int PtwExtensionIsNot = 2;
      public const int PtwDoesNotHaveTag = 3;
      public const int PtwIsNotAnUrl = 4;
      public const int PtwIsNotTagged = 5;
    }

    /// <summary>
    /// This debugger view shows a case's two fields as Item1 and Item2 and holds only a reference
    /// to the case object.
    /// </summary>
    internal class _PtwTaggableNameContains
    {
      internal PtwTaggableNameContains _obj;
      public _PtwTaggableNameContains(PtwTaggableNameContains obj) { _obj = obj; }
      public string Item1 { get { return _obj.item1; } }
      public int Item2 { get { return _obj.item2; } }
    }

    internal class _PtwExtensionIs
    {
      internal PtwExtensionIs _obj;
      public _PtwExtensionIs(PtwExtensionIs obj) { _obj = obj; }
      public logicalFileType Item { get { return _obj.item; } }
    }

    internal class _PtwExtensionIsNot
    {
      internal PtwExtensionIsNot _obj;
      public _PtwExtensionIsNot(PtwExtensionIsNot obj) { _obj = obj; }
      public logicalFileType Item { get { return _obj.item; } }
    }

    internal class _PtwDoesNotHaveTag
    {
      internal PtwDoesNotHaveTag _obj;
      public _PtwDoesNotHaveTag(PtwDoesNotHaveTag obj) { _obj = obj; }
      public phTag Item1 { get { return _obj.item1; } }
      public int Item2 { get { return _obj.item2; } }
    }
  }

  public partial class tabbles_version_you_have_bought
  {
    /// <summary>
    /// Constants 0 to 5 give the Tag of each edition case.
    /// </summary>
    public static class Tags
    {
      public const int Tv_corporate_v3 = 0;
      public const int Tv_business_v3 = 1;
      public const int Tv_trial = 2;
      public const int Tv_student_v3 = 3;
      public const int Tv_home_v3 = 4;
      public const int Tv_basic_v3 = 5;
    }
  }

  public partial class what_canvas_to_put_tabble_into
  {
    /// <summary>
    /// Constants 0 to 7 give the Tag of each case in declaration order.
    /// </summary>
    public static class Tags
    {
      public const int WctptiDesktop = 0;
      public const int Wctpti_atb = 1;
      public const int WctChildOfOpenTabble = 2;
      public const int WctTreeCombinableChildren = 3;
      public const int WctTreeFp = 4;
      public const int Wctpti_file_panel = 5;
      public const int Wctpti_dialog = 6;
      public const int WctTabblesMenu = 7;
    }
  }

  public abstract partial class formulaWithData
  {
    /// <summary>
    /// This debugger view shows an FkdCombo case's list payload as Item.
    /// </summary>
    internal class FkdComboDebugView
    {
      internal FkdCombo _obj;
      public FkdComboDebugView(FkdCombo obj) { _obj = obj; }
      public FSharpList<logicalTabbleWithInitData> Item { get { return _obj.item; } }
    }
  }

  public partial class resultAddTagsToPdf
  {
    /// <summary>
    /// The case's fields: the path, plus the version for RatFailVersionTooNew; the message; the
    /// exception; none for the cases without data.
    /// </summary>
    private static object[] ratFields(resultAddTagsToPdf r)
    {
      // Switches on the stored _tag. Tags 4, 6 and 8, and any tag above 10, list no fields and get
      // an empty array.
      switch (r._tag)
      {
        case 0: return new object[] { ((RatOk)r)._path };
        case 1: return new object[] { ((RatFailFileDoesNotExistAnymore)r)._path };
        case 2: return new object[] { ((RatFailPassword)r)._path };
        case 3: return new object[] { ((RatFailDocumentOpenInAnotherApplication)r)._path };
        case 5: return new object[] { ((RatFailVersionTooNew)r)._path, ((RatFailVersionTooNew)r)._ver };
        case 7: return new object[] { ((RatFailDocumentiInvalid)r)._path };
        case 9: return new object[] { ((RatFailPackageInvalidProbablyJustCreatedAndStillSizeZero)r)._message };
        case 10: return new object[] { ((RatOtherUnknownError)r).item };
        default: return new object[0];
      }
    }

    internal static int hashResultAddTagsToPdf(IEqualityComparer comp, resultAddTagsToPdf r, object unused)
    {
      object[] f = ratFields(r);
      // A case with no fields hashes to its bare tag, so tag 4 gives 4. Otherwise the tag is mixed
      // with the folded field hash, so the same field values under different tags usually hash
      // differently.
      return f.Length == 0 ? r._tag : hashMix(r._tag, hashFields(comp, f));
    }

    internal static bool equalsResultAddTagsToPdfWithComparer(resultAddTagsToPdf a, resultAddTagsToPdf b, IEqualityComparer comp, object unused)
    {
      // The two gathered field arrays are compared position by position under comp, bounded by a's
      // field count.
      return equalFields(comp, ratFields(a), ratFields(b));
    }

    internal static bool equalsResultAddTagsToPdf(resultAddTagsToPdf a, resultAddTagsToPdf b, object unused)
    {
      // This is the same positional comparison, with F#'s ER comparer as the comparer.
      return equalFields(LanguagePrimitives.GenericEqualityERComparer, ratFields(a), ratFields(b));
    }

    /// <summary>
    /// The debugger proxies show a case's private field under a readable name.
    /// </summary>
    internal class RatFailDocumentiInvalidDebugTypeProxy
    {
      internal RatFailDocumentiInvalid _obj;
      public RatFailDocumentiInvalidDebugTypeProxy(RatFailDocumentiInvalid obj) { _obj = obj; }
      public string path { get { return _obj._path; } }
    }

    internal class RatFailPackageInvalidProbablyJustCreatedAndStillSizeZeroDebugTypeProxy
    {
      internal RatFailPackageInvalidProbablyJustCreatedAndStillSizeZero _obj;
      public RatFailPackageInvalidProbablyJustCreatedAndStillSizeZeroDebugTypeProxy(RatFailPackageInvalidProbablyJustCreatedAndStillSizeZero obj) { _obj = obj; }
      public string message { get { return _obj._message; } }
    }

    internal class RatOtherUnknownErrorDebugTypeProxy
    {
      internal RatOtherUnknownError _obj;
      public RatOtherUnknownErrorDebugTypeProxy(RatOtherUnknownError obj) { _obj = obj; }
      public Exception Item { get { return _obj.item; } }
    }
  }

  /// <summary>
  /// Returns the single payload of each edition case: the serial for tags 0 and 1, and the item for
  /// the rest. Any tag outside 0 to 4 falls to the default and is cast as Tvp_basic_v3.
  /// </summary>
  private static object tvpItem(tabbles_version_you_have_bought_partial v)
  {
    switch (v.Tag)
    {
      case 0: return ((tabbles_version_you_have_bought_partial.Tvp_corporate_v3)v)._serial;
      case 1: return ((tabbles_version_you_have_bought_partial.Tvp_business_v3)v)._serial;
      case 2: return ((tabbles_version_you_have_bought_partial.Tvp_trial)v).item;
      case 3: return ((tabbles_version_you_have_bought_partial.Tvp_student_v3)v).item;
      case 4: return ((tabbles_version_you_have_bought_partial.Tvp_home_v3)v).item;
      default: return ((tabbles_version_you_have_bought_partial.Tvp_basic_v3)v).item;
    }
  }

  /// <summary>
  /// Order of two editions: by tag, then by the serial (ordinal) or the trial's date (None first).
  /// </summary>
  internal static int dy(tabbles_version_you_have_bought_partial a, tabbles_version_you_have_bought_partial b, object unused)
  {
    // Passes F#'s generic comparer, so the order is that of dz with default generic comparison.
    return dz(LanguagePrimitives.GenericComparer, a, b, null);
  }

  internal static int dz(IComparer comp, tabbles_version_you_have_bought_partial a, tabbles_version_you_have_bought_partial b, object unused)
  {
    // Different editions are ordered by tag difference alone, so tag 0 against tag 2 gives -2.
    // Payloads are compared only when the tags match, so a serial is never compared with a trial
    // payload.
    if (a.Tag != b.Tag)
      return a.Tag - b.Tag;
    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, tvpItem(a), tvpItem(b));
  }

  internal static int ea(IEqualityComparer comp, tabbles_version_you_have_bought_partial v, object unused)
  {
    // The tag is the starting value and the payload hash the mixed-in field, giving hashMix(tag,
    // h).
    return hashMix(v.Tag, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, tvpItem(v)));
  }

  internal static bool eb(tabbles_version_you_have_bought_partial a, tabbles_version_you_have_bought_partial b, IEqualityComparer comp, object unused)
  {
    // Short-circuits on the tag, so tvpItem and the payload comparison run only for matching
    // cases.
    return a.Tag == b.Tag && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, tvpItem(a), tvpItem(b));
  }

  /// <summary>
  /// The rest of url_data's order, after the description: usage count, last usage, tabbles,
  /// last modification, date of the latest tabble added.
  /// </summary>
  private static object[] urlDataTail(url_data u)
  {
    // Boxing lets one loop compare values of different types. Each value meets only the value at
    // the same position in the other record, so the array order is the priority order.
    return new object[] { u._ud_usage_count, u._ud_last_usage_time, u._ud_tabbles, u._ud_last_modification_date, u._ud_date_added_latest_tabble };
  }

  internal static int compareUrlDataTail(url_data a, url_data b, object unused)
  {
    // Uses F#'s generic comparer. Both arrays always hold five elements, as compareFields needs.
    return compareFields(LanguagePrimitives.GenericComparer, urlDataTail(a), urlDataTail(b));
  }

  internal static int compareUrlDataTailWithComparer(IComparer comp, url_data a, url_data b, object unused)
  {
    return compareFields(comp, urlDataTail(a), urlDataTail(b));
  }

  /// <summary>
  /// The rest of taskRules' order, after path and disk id: a positive disk id comparison decides;
  /// on a tie, creation time, task name and the two flags follow.
  /// </summary>
  private static object[] taskRulesTail(taskRules t)
  {
    // Boxed in priority order. Both arrays always hold four elements, which compareFields relies
    // on.
    return new object[] { t._trCreationTime, t._trTaskName, t._trAlsoShowPopupsWhichDoNotAddAnyTabble, t._trGiveFeedbackWhenNoPopupIsShown };
  }

  internal static int compareTaskRulesTail(taskRules a, taskRules b, int diskIdComparison, object unused)
  {
    // Delegates with F#'s generic comparer and forwards the caller's disk id result unchanged.
    return compareTaskRulesTailWithComparer(LanguagePrimitives.GenericComparer, a, b, diskIdComparison, null);
  }

  internal static int compareTaskRulesTailWithComparer(IComparer comp, taskRules a, taskRules b, int diskIdComparison, object unused)
  {
    // diskIdComparison is a result the caller has already computed. A value of 2 is returned as
    // is, without reading either record's tail. With 0, the first differing tail field decides,
    // and four equal fields give 0.
    return diskIdComparison > 0 ? diskIdComparison : compareFields(comp, taskRulesTail(a), taskRulesTail(b));
  }
}
