/*
 * Declares immutable records and unions for tabbles, colours, tagging rules and disk volumes, most
 * of which get equality, ordering and hashing from one generic base. Each type only lists its
 * values in the fields array. The base compares, equates and hashes those arrays element by
 * element through the F# generic comparers, so the order of fields decides sort priority. Unions
 * put their integer tag at index 0 and keep one shared instance, built once in a static field, for
 * each case without data. Constructors store their arguments unchanged in readonly fields, and the
 * last two types keep object's reference equality.
 */
using System;
using System.Collections;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
  /// <summary>
  /// Structural equality, ordering and hashing over the values that fields lists (a union lists
  /// its Tag first, so cases order by tag), under F#'s generic rules: strings ordinal and
  /// case-sensitive, None before Some, lists element by element.
  /// </summary>
  [Serializable]
  public abstract class structural<T> : IEquatable<T>, IStructuralEquatable, IComparable<T>, IComparable, IStructuralComparable where T : structural<T>
  {
    /// <summary>
    /// Each subtype returns a newly allocated array, so every compare, equality test or hash builds
    /// new arrays. The index order is the priority order for sorting, and unions put their tag at
    /// index 0 so that different cases are told apart before any data is looked at.
    /// </summary>
    internal abstract object[] fields { get; }

    public int CompareTo(object obj, IComparer comp)
    {
      // A non-null object of another type makes this cast throw InvalidCastException, where Equals
      // below answers false instead.
      T other = (T)obj;
      // Any value sorts after null.
      if (other == null)
        return 1;
      object[] a = fields, b = other.fields;
      // Values of one case always give arrays of the same length, and different cases already
      // differ at the tag in index 0, so stopping at the shorter array never hides a difference.
      // Example: compact_sort gives {0} and {1}, and 0 against 1 is negative at the first step.
      for (int i = 0; i < a.Length && i < b.Length; i++)
      {
        // The first field that differs decides the result; the fields after it are not looked at.
        int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a[i], b[i]);
        if (c != 0)
          return c;
      }
      return 0;
    }

    /// <summary>
    /// Entry point for IComparable&lt;T&gt;; a null argument reaches the check above and gives 1.
    /// </summary>
    public int CompareTo(T obj) { return CompareTo(obj, LanguagePrimitives.GenericComparer); }

    /// <summary>
    /// Casts before comparing, so an object of another type throws here rather than returning a
    /// result.
    /// </summary>
    public int CompareTo(object obj) { return CompareTo((T)obj, LanguagePrimitives.GenericComparer); }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      // as turns both null and any object of another type into null, so both answer false without
      // throwing.
      T other = obj as T;
      if (other == null)
        return false;
      object[] a = fields, b = other.fields;
      // Records of one type always agree in length; for unions a mismatch means the cases differ.
      if (a.Length != b.Length)
        return false;
      for (int i = 0; i < a.Length; i++)
        if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a[i], b[i]))
          return false;
      return true;
    }

    /// <summary>
    /// Entry point for IEquatable&lt;T&gt;; the same F# comparer is handed down to every field
    /// test, including nested structural values and lists.
    /// </summary>
    public bool Equals(T obj) { return Equals(obj, LanguagePrimitives.GenericEqualityERComparer); }

    /// <summary>
    /// Sealed so no record or case can replace it; every path ends in the field-by-field test
    /// above.
    /// </summary>
    public sealed override bool Equals(object obj) { return Equals(obj as T); }

    /// <summary>
    /// Folds the fields from last to first as h = -1640531527 + (field hash + (h &lt;&lt; 6) + (h &gt;&gt; 2)).
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      int h = 0;
      object[] a = fields;
      // Walks from the last field to the first, so a union's tag at index 0 is mixed in last.
      // Example for the single field {0} of a case without data: the field hashes to 0 and h
      // starts at 0, so h = -1640531527 + (0 + 0 + 0) = -1640531527; for {1} the result is
      // -1640531526.
      for (int i = a.Length - 1; i >= 0; i--)
        h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a[i]) + ((h << 6) + (h >> 2)));
      return h;
    }

    /// <summary>
    /// Hashes each field with the F# generic equality comparer, so nested structural values are
    /// hashed through their own GetHashCode(IEqualityComparer).
    /// </summary>
    public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
  }

  /// <summary>
  /// A colour as the database keeps it: three bytes, and an optional name.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class color : structural<color>
  {
    /// <summary>
    /// Bytes, so each channel lies in 0..255.
    /// </summary>
    internal readonly byte _r, _g, _b;
    internal readonly FSharpOption<string> _name;
    public color(byte r, byte g, byte b, FSharpOption<string> name) { _r = r; _g = g; _b = b; _name = name; }
    public byte r { get { return _r; } }
    public byte g { get { return _g; } }
    public byte b { get { return _b; } }
    public FSharpOption<string> name { get { return _name; } }
    /// <summary>
    /// Red first, then green, blue and the name, so (10,0,0,None) sorts after (9,255,255,Some "x")
    /// because red already differs; with equal channels a colour without a name sorts first.
    /// </summary>
    internal override object[] fields { get { return new object[] { _r, _g, _b, _name }; } }
  }

  /// <summary>
  /// What a tabble element is built with: its shown name, a note of where it was made, whether it
  /// has children, its text colour, its owner's name, whether it is a folder that is not watched.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class initTabbleElementData : structural<initTabbleElementData>
  {
    internal readonly string name;
    /// <summary>
    /// note, flag2 and flag5 have no public property below, but all three are in fields, so two
    /// values that differ only in one of them are still unequal.
    /// </summary>
    internal readonly FSharpOption<string> note;
    internal readonly bool flag2;
    internal readonly bool hasChildren;
    internal readonly color textColor;
    internal readonly bool flag5;
    internal readonly FSharpOption<string> ownerName;
    internal readonly bool isUnwatchedDir;

    public initTabbleElementData(string uiuName, FSharpOption<string> uiuNote, bool flag2, bool uiuHasChildren, color uiuTextColor, bool flag5, FSharpOption<string> uiuOwnerName, bool uiuIsUnwatchedDir)
    {
      name = uiuName; note = uiuNote; this.flag2 = flag2; hasChildren = uiuHasChildren;
      textColor = uiuTextColor; this.flag5 = flag5; ownerName = uiuOwnerName; isUnwatchedDir = uiuIsUnwatchedDir;
    }

    public string uiuName { get { return name; } }
    public bool uiuHasChildren { get { return hasChildren; } }
    public color uiuTextColor { get { return textColor; } }
    public FSharpOption<string> uiuOwnerName { get { return ownerName; } }
    public bool uiuIsUnwatchedDir { get { return isUnwatchedDir; } }
    /// <summary>
    /// The name comes first, so these values sort by name, ordinal and case-sensitive, before any
    /// other field counts.
    /// </summary>
    internal override object[] fields { get { return new object[] { name, note, flag2, hasChildren, textColor, flag5, ownerName, isUnwatchedDir }; } }
  }

  /// <summary>
  /// An open tabble and how it was opened.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class active_tabble : structural<active_tabble>
  {
    /// <summary>
    /// Compared before htwa, so values with different ak are ordered without looking at how they
    /// were opened.
    /// </summary>
    internal readonly phTabble ak;
    internal readonly HtwaHandle htwa;
    public active_tabble(phTabble at_ak, HtwaHandle at_htwa) { ak = at_ak; htwa = at_htwa; }
    public phTabble at_ak { get { return ak; } }
    public HtwaHandle at_htwa { get { return htwa; } }
    internal override object[] fields { get { return new object[] { ak, htwa }; } }
  }

  /// <summary>
  /// Where a tabble was opened from. Tags: 0 ground floor, 1 atb, 2 file panel, 3 dialog.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class HtwaHandle : structural<HtwaHandle>
  {
    /// <summary>
    /// One shared instance for each case without data; equality goes by tag, so it does not depend
    /// on every such value being this same object.
    /// </summary>
    internal static readonly HtwaHandle _unique_Htwa_from_atb = new _Htwa_from_atb();
    internal static readonly HtwaHandle _unique_Htwa_from_dialog = new _Htwa_from_dialog();
    internal HtwaHandle() { }
    /// <summary>
    /// Each call builds a new object; two built from equal items are equal though distinct.
    /// </summary>
    public static HtwaHandle NewHtwa_from_ground_floor(htwagf item) { return new Htwa_from_ground_floor(item); }
    public static HtwaHandle Htwa_from_atb { get { return _unique_Htwa_from_atb; } }
    public static HtwaHandle NewHtwa_from_file_panel(htwagf item) { return new Htwa_from_file_panel(item); }
    public static HtwaHandle Htwa_from_dialog { get { return _unique_Htwa_from_dialog; } }
    /// <summary>
    /// Any instance that is none of the three tested classes reports 3, which here is the dialog
    /// case.
    /// </summary>
    public int Tag { get { return this is Htwa_from_ground_floor ? 0 : this is _Htwa_from_atb ? 1 : this is Htwa_from_file_panel ? 2 : 3; } }
    internal override object[] fields
    {
      get
      {
        // The cases without data give only their tag, {1} or {3}, so the four cases sort as ground
        // floor, atb, file panel, dialog before their items are compared.
        return this is Htwa_from_ground_floor ? new object[] { 0, ((Htwa_from_ground_floor)this).item }
             : this is Htwa_from_file_panel ? new object[] { 2, ((Htwa_from_file_panel)this).item }
             : new object[] { Tag };
      }
    }

    [Serializable]
    public class Htwa_from_ground_floor : HtwaHandle
    {
      internal readonly htwagf item;
      internal Htwa_from_ground_floor(htwagf item) { this.item = item; }
      public htwagf Item { get { return item; } }
    }

    [Serializable]
    internal class _Htwa_from_atb : HtwaHandle { }

    [Serializable]
    public class Htwa_from_file_panel : HtwaHandle
    {
      internal readonly htwagf item;
      internal Htwa_from_file_panel(htwagf item) { this.item = item; }
      public htwagf Item { get { return item; } }
    }

    [Serializable]
    internal class _Htwa_from_dialog : HtwaHandle { }
  }

  /// <summary>
  /// Opened from the ground floor or the file panel: with no start point, or with the element
  /// and the point the opening started from.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class htwagf : structural<htwagf>
  {
    internal static readonly htwagf _unique_Htwagf_none = new _Htwagf_none();
    internal htwagf() { }
    public static htwagf Htwagf_none { get { return _unique_Htwagf_none; } }
    public static htwagf NewHtwagf_some(Tuple<UIElement, Point> item) { return new Htwagf_some(item); }
    public int Tag { get { return this is Htwagf_some ? 1 : 0; } }
    /// <summary>
    /// None is {0} alone, so it sorts before every Htwagf_some, whose array starts with 1.
    /// </summary>
    internal override object[] fields { get { return this is Htwagf_some ? new object[] { 1, ((Htwagf_some)this).item } : new object[] { 0 }; } }

    [Serializable]
    internal class _Htwagf_none : htwagf { }

    [Serializable]
    public class Htwagf_some : htwagf
    {
      /// <summary>
      /// The tuple of element and point is handed to the generic comparers as one value when two
      /// Htwagf_some cases are compared, equated or hashed.
      /// </summary>
      internal readonly Tuple<UIElement, Point> item;
      internal Htwagf_some(Tuple<UIElement, Point> item) { this.item = item; }
      public Tuple<UIElement, Point> Item { get { return item; } }
    }
  }

  /// <summary>
  /// How the quick dialog lays out its tabbles: as a tree, or as a flat list in a given order.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class arrange_mode_quick_dialog : structural<arrange_mode_quick_dialog>
  {
    internal static readonly arrange_mode_quick_dialog _unique_Amq_tree = new _Amq_tree();
    internal arrange_mode_quick_dialog() { }
    public static arrange_mode_quick_dialog Amq_tree { get { return _unique_Amq_tree; } }
    public static arrange_mode_quick_dialog NewAmqFlat(compact_sort item) { return new AmqFlat(item); }
    /// <summary>
    /// Gives the same answer as Tag == 1.
    /// </summary>
    public bool IsAmqFlat { get { return this is AmqFlat; } }
    public int Tag { get { return this is AmqFlat ? 1 : 0; } }
    /// <summary>
    /// Tree, {0}, sorts before every flat arrangement; two flat ones are then ordered by their
    /// compact_sort.
    /// </summary>
    internal override object[] fields { get { return this is AmqFlat ? new object[] { 1, ((AmqFlat)this).item } : new object[] { 0 }; } }

    [Serializable]
    internal class _Amq_tree : arrange_mode_quick_dialog { }

    [Serializable]
    public class AmqFlat : arrange_mode_quick_dialog
    {
      internal readonly compact_sort item;
      internal AmqFlat(compact_sort item) { this.item = item; }
      public compact_sort Item { get { return item; } }
    }
  }

  /// <summary>
  /// The order of the flat list: by recent use (tag 0) or by recent linking to files (tag 1).
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed class compact_sort : structural<compact_sort>
  {
    internal readonly int _tag;
    internal static readonly compact_sort _unique_Cs_recent_usage = new compact_sort(0);
    internal static readonly compact_sort _unique_Cs_recent_link = new compact_sort(1);
    /// <summary>
    /// A single sealed class carrying its tag, as neither case has data; the constructor is
    /// internal, so only code in this assembly can build a tag other than the two below.
    /// </summary>
    internal compact_sort(int tag) { _tag = tag; }
    public static compact_sort Cs_recent_usage { get { return _unique_Cs_recent_usage; } }
    public static compact_sort Cs_recent_link { get { return _unique_Cs_recent_link; } }
    public int Tag { get { return _tag; } }
    /// <summary>
    /// Order and equality rest on the tag alone: recent usage (0) sorts before recent link (1), and
    /// a newly built compact_sort(0) equals the shared instance.
    /// </summary>
    internal override object[] fields { get { return new object[] { _tag }; } }
  }

  /// <summary>
  /// The parents a tabble is moved away from: unknown, one tag, or the tabbles open in the atb.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class labParentsForMoving : structural<labParentsForMoving>
  {
    internal static readonly labParentsForMoving _unique_LpNotAvailable = new _LpNotAvailable();
    internal labParentsForMoving() { }
    public static labParentsForMoving LpNotAvailable { get { return _unique_LpNotAvailable; } }
    public static labParentsForMoving NewLpSingleLab(phTag item) { return new LpSingleLab(item); }
    public static labParentsForMoving NewLpAtb(FSharpList<phTabble> item) { return new LpAtb(item); }
    /// <summary>
    /// LpNotAvailable is the fallthrough and reports 0.
    /// </summary>
    public int Tag { get { return this is LpSingleLab ? 1 : this is LpAtb ? 2 : 0; } }
    internal override object[] fields
    {
      get
      {
        // Not available {0} sorts first, then single-tag cases ordered by their phTag, then atb
        // cases ordered by their list.
        return this is LpSingleLab ? new object[] { 1, ((LpSingleLab)this).item }
             : this is LpAtb ? new object[] { 2, ((LpAtb)this).item } : new object[] { 0 };
      }
    }

    [Serializable]
    internal class _LpNotAvailable : labParentsForMoving { }

    [Serializable]
    public class LpSingleLab : labParentsForMoving
    {
      internal readonly phTag item;
      internal LpSingleLab(phTag item) { this.item = item; }
      public phTag Item { get { return item; } }
    }

    [Serializable]
    public class LpAtb : labParentsForMoving
    {
      /// <summary>
      /// Compared element by element, so a list that is a prefix of a longer one sorts first.
      /// </summary>
      internal readonly FSharpList<phTabble> item;
      internal LpAtb(FSharpList<phTabble> item) { this.item = item; }
      public FSharpList<phTabble> Item { get { return item; } }
    }
  }

  /// <summary>
  /// Joins a tabble, the parents it is being moved from and the data to build its element with;
  /// ordered by ak, then parent, then dat.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class akAndParent : structural<akAndParent>
  {
    internal readonly phTabble ak;
    internal readonly labParentsForMoving parent;
    internal readonly initTabbleElementData dat;
    public akAndParent(phTabble apAk, labParentsForMoving apParent, initTabbleElementData apDat) { ak = apAk; parent = apParent; dat = apDat; }
    public phTabble apAk { get { return ak; } }
    public labParentsForMoving apParent { get { return parent; } }
    public initTabbleElementData apDat { get { return dat; } }
    internal override object[] fields { get { return new object[] { ak, parent, dat }; } }
  }

  /// <summary>
  /// The folder a rule watches, and whether its subfolders count.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class rulePath : structural<rulePath>
  {
    internal readonly string path, diskId;
    internal readonly bool subfolders;
    public rulePath(string rpPathInDbFormat, string rpDiskId, bool rpSubfolders) { path = rpPathInDbFormat; diskId = rpDiskId; subfolders = rpSubfolders; }
    public string rpPathInDbFormat { get { return path; } }
    public string rpDiskId { get { return diskId; } }
    public bool rpSubfolders { get { return subfolders; } }
    /// <summary>
    /// Path first, then disk id, both ordinal, then the subfolder flag with false before true.
    /// </summary>
    internal override object[] fields { get { return new object[] { path, diskId, subfolders }; } }
  }

  /// <summary>
  /// A rule's file-name patterns and how they match.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ruPattern : structural<ruPattern>
  {
    internal readonly FSharpList<string> patterns;
    internal readonly bool wholeWord, matchWholePath;
    public ruPattern(FSharpList<string> rpnPatterns, bool rpnWholeWord, bool rpnMatchWholePath) { patterns = rpnPatterns; wholeWord = rpnWholeWord; matchWholePath = rpnMatchWholePath; }
    public FSharpList<string> rpnPatterns { get { return patterns; } }
    public bool rpnWholeWord { get { return wholeWord; } }
    public bool rpnMatchWholePath { get { return matchWholePath; } }
    /// <summary>
    /// The pattern list is compared before the two flags, so rules with different lists never reach
    /// the flags.
    /// </summary>
    internal override object[] fields { get { return new object[] { patterns, wholeWord, matchWholePath }; } }
  }

  /// <summary>
  /// A tagging rule: owner, folder, regular expression, the tags it applies, its patterns, its
  /// pattern for the end of the name, and whether it asks with a popup (one-click tagging).
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class logicalRule : structural<logicalRule>
  {
    /// <summary>
    /// The owner id is the first field, so rules sort by owner before anything else.
    /// </summary>
    internal readonly int idUserOwner;
    internal readonly FSharpOption<rulePath> path;
    internal readonly FSharpOption<string> regExp;
    internal readonly FSharpList<logicalTagWithColor> tags;
    /// <summary>
    /// Both pattern sets share the ruPattern type; patterns is compared before patternsNeg.
    /// </summary>
    internal readonly ruPattern patterns, patternsNeg;
    internal readonly FSharpOption<string> patternEnd;
    internal readonly bool showPopup;

    public logicalRule(int ruIdUserOwner, FSharpOption<rulePath> ruPath, FSharpOption<string> ruRegExp, FSharpList<logicalTagWithColor> ruTags, ruPattern ruPatterns, ruPattern ruPatternsNeg, FSharpOption<string> ruPatternEnd, bool ruShowPopup)
    {
      idUserOwner = ruIdUserOwner; path = ruPath; regExp = ruRegExp; tags = ruTags;
      patterns = ruPatterns; patternsNeg = ruPatternsNeg; patternEnd = ruPatternEnd; showPopup = ruShowPopup;
    }

    public int ruIdUserOwner { get { return idUserOwner; } }
    public FSharpOption<rulePath> ruPath { get { return path; } }
    public FSharpOption<string> ruRegExp { get { return regExp; } }
    public FSharpList<logicalTagWithColor> ruTags { get { return tags; } }
    public ruPattern ruPatterns { get { return patterns; } }
    public ruPattern ruPatternsNeg { get { return patternsNeg; } }
    public FSharpOption<string> ruPatternEnd { get { return patternEnd; } }
    public bool ruShowPopup { get { return showPopup; } }
    /// <summary>
    /// All eight constructor arguments take part, in declaration order.
    /// </summary>
    internal override object[] fields { get { return new object[] { idUserOwner, path, regExp, tags, patterns, patternsNeg, patternEnd, showPopup }; } }
  }

  /// <summary>
  /// A rule as read from an exported XML file: its tags are still names.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class xmlRule : structural<xmlRule>
  {
    /// <summary>
    /// There is no owner id here, so the optional folder is the first field compared, with None
    /// before any folder.
    /// </summary>
    internal readonly FSharpOption<rulePath> rulePath;
    internal readonly FSharpOption<string> regExp;
    /// <summary>
    /// Tag names as plain strings, compared ordinal and element by element.
    /// </summary>
    internal readonly FSharpList<string> tabbles;
    internal readonly ruPattern patterns, patternsNeg;
    internal readonly FSharpOption<string> patternEnd;
    internal readonly bool showPopup;

    public xmlRule(FSharpOption<rulePath> ruRulePath, FSharpOption<string> ruRegExp, FSharpList<string> ruTabbles, ruPattern ruPatterns, ruPattern ruPatternsNeg, FSharpOption<string> ruPatternEnd, bool ruShowPopup)
    {
      rulePath = ruRulePath; regExp = ruRegExp; tabbles = ruTabbles; patterns = ruPatterns;
      patternsNeg = ruPatternsNeg; patternEnd = ruPatternEnd; showPopup = ruShowPopup;
    }

    public FSharpOption<rulePath> ruRulePath { get { return rulePath; } }
    public FSharpOption<string> ruRegExp { get { return regExp; } }
    public FSharpList<string> ruTabbles { get { return tabbles; } }
    public ruPattern ruPatterns { get { return patterns; } }
    public ruPattern ruPatternsNeg { get { return patternsNeg; } }
    public FSharpOption<string> ruPatternEnd { get { return patternEnd; } }
    public bool ruShowPopup { get { return showPopup; } }
    internal override object[] fields { get { return new object[] { rulePath, regExp, tabbles, patterns, patternsNeg, patternEnd, showPopup }; } }
  }

  /// <summary>
  /// The tags that an applied rule added.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class appliedRule : structural<appliedRule>
  {
    internal readonly FSharpList<logicalTagWithColor> addedTabbles;
    public appliedRule(FSharpList<logicalTagWithColor> arAddedTabbles) { addedTabbles = arAddedTabbles; }
    public FSharpList<logicalTagWithColor> arAddedTabbles { get { return addedTabbles; } }
    /// <summary>
    /// The list is the only field, so two values are equal just when their lists are.
    /// </summary>
    internal override object[] fields { get { return new object[] { addedTabbles }; } }
  }

  /// <summary>
  /// A file and the tags that the rules applied to it added.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class appliedRuleGrouped : structural<appliedRuleGrouped>
  {
    internal readonly fileInDbFormat fi;
    internal readonly FSharpList<logicalTagWithColor> addedTabbles;
    public appliedRuleGrouped(fileInDbFormat argFi, FSharpList<logicalTagWithColor> argAddedTabbles) { fi = argFi; addedTabbles = argAddedTabbles; }
    public fileInDbFormat argFi { get { return fi; } }
    public FSharpList<logicalTagWithColor> argAddedTabbles { get { return addedTabbles; } }
    /// <summary>
    /// The file is compared first, then its list of added tags.
    /// </summary>
    internal override object[] fields { get { return new object[] { fi, addedTabbles }; } }
  }

  /// <summary>
  /// A disk's volume: its serial and its size in bytes.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class volumeInfo : structural<volumeInfo>
  {
    internal readonly string volumeSerial;
    /// <summary>
    /// Unsigned, so comparison treats every size as non-negative; the serial string is compared
    /// before the size.
    /// </summary>
    internal readonly ulong size;
    public volumeInfo(string viVolumeSerial, ulong viSize) { volumeSerial = viVolumeSerial; size = viSize; }
    public string viVolumeSerial { get { return volumeSerial; } }
    public ulong viSize { get { return size; } }
    internal override object[] fields { get { return new object[] { volumeSerial, size }; } }
  }

  /// <summary>
  /// Either the volume info for a disk id or a failure with a text; neither case is shared, each is
  /// built by its New method.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class resultGetVolumeInfoOfDiskId : structural<resultGetVolumeInfoOfDiskId>
  {
    internal resultGetVolumeInfoOfDiskId() { }
    public static resultGetVolumeInfoOfDiskId NewRgviOk(volumeInfo item) { return new RgviOk(item); }
    public static resultGetVolumeInfoOfDiskId NewRgviFail(string strDebug) { return new RgviFail(strDebug); }
    public int Tag { get { return this is RgviFail ? 1 : 0; } }
    /// <summary>
    /// Anything that is not RgviOk is cast to RgviFail; success {0,...} sorts before failure
    /// {1,...}.
    /// </summary>
    internal override object[] fields { get { return this is RgviOk ? new object[] { 0, ((RgviOk)this).item } : new object[] { 1, ((RgviFail)this)._strDebug }; } }

    [Serializable]
    public class RgviOk : resultGetVolumeInfoOfDiskId
    {
      internal readonly volumeInfo item;
      internal RgviOk(volumeInfo item) { this.item = item; }
      public volumeInfo Item { get { return item; } }
    }

    [Serializable]
    public class RgviFail : resultGetVolumeInfoOfDiskId
    {
      internal readonly string _strDebug;
      internal RgviFail(string strDebug) { _strDebug = strDebug; }
      public string strDebug { get { return _strDebug; } }
    }
  }

  /// <summary>
  /// Where a drag of tabbles started. Carried by the drag data; its cases belong to the drag
  /// sources.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class whereDidTheDragStart
  {
    /// <summary>
    /// Does not derive from structural, so Equals and GetHashCode are object's reference versions,
    /// and a value equals only the same instance; the properties hand out these two.
    /// </summary>
    internal static readonly whereDidTheDragStart _unique_WdtsFilePanel = new _WdtsFilePanel(), _unique_WdtsSideTree = new _WdtsSideTree();
    internal whereDidTheDragStart() { }
    /// <summary>A tabble element of a file panel (its desktop or open-tabbles bar).</summary>
    public static whereDidTheDragStart WdtsFilePanel { get { return _unique_WdtsFilePanel; } }
    /// <summary>A tabble of a file panel's side tree.</summary>
    public static whereDidTheDragStart WdtsSideTree { get { return _unique_WdtsSideTree; } }
    /// <summary>
    /// Tag is 1 only for the side tree; the file panel and any other instance report 0.
    /// </summary>
    public int Tag { get { return this is _WdtsSideTree ? 1 : 0; } }

    [Serializable]
    internal class _WdtsFilePanel : whereDidTheDragStart { }

    [Serializable]
    internal class _WdtsSideTree : whereDidTheDragStart { }
  }

  /// <summary>
  /// The look of an item's text in a combo box.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class text_special_effect
  {
    /// <summary>
    /// The internal constructor lets only code in this assembly derive from this type, and it takes
    /// no part in the structural equality above.
    /// </summary>
    internal text_special_effect() { }
  }
}
