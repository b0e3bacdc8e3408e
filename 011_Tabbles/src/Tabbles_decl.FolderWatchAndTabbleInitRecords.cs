/*
 * Defines record types for a logical folder to watch (a path in database format, a disk id and an
 * integer id) and for tabble values paired with their init data, plus formulaWithData, a two-case
 * union holding either one logicalTabbleWithInitData or a list of them. Each type gets structural
 * equality and hashing over all its fields. All but activeTabbleAndData also get an ordering, so
 * values can be keys in sets, maps and sorted collections. Comparisons walk fields in declaration
 * order and stop at the first difference, while hashes fold fields in reverse order with a
 * shift-and-add mix. formulaWithData compares and hashes by case first, then delegates to the
 * nested records and through them to active_tabble, phTabble and initTabbleElementData.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl {
  /// <summary>
  /// Record of the three folder values with read-only public properties. Equality, hashing and
  /// ordering all cover every field, so two instances built from the same three values are
  /// interchangeable as keys even when they are different objects.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public sealed class logicalFolderToWatch : IEquatable<logicalFolderToWatch>, System.Collections.IStructuralEquatable, IComparable<logicalFolderToWatch>, System.IComparable, System.Collections.IStructuralComparable {
    /// <summary>
    /// Backing field for lftPathInDbFormat. It is the first sort key, so folders order mainly by
    /// path.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal string pathInDbFormat;

    /// <summary>
    /// Backing field for lftDiskId. It is the second sort key and is consulted only when the paths
    /// are ordinally equal.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal string diskId;

    /// <summary>
    /// Backing field for lftId. It is the last sort key and breaks ties between folders with the
    /// same path and disk.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal int id;

    [CompilationMapping(SourceConstructFlags.Field, 0)] public string lftPathInDbFormat {
      get {
        return pathInDbFormat;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Field, 1)] public string lftDiskId {
      get {
        return diskId;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Field, 2)] public int lftId {
      get {
        return id;
      }
    }
    
    /// <summary>
    /// Stores the arguments as given. Nulls are accepted, and the comparison and hashing code below
    /// tolerates null strings.
    /// </summary>
    public logicalFolderToWatch(string lftPathInDbFormat, string lftDiskId, int lftId) {
      pathInDbFormat = lftPathInDbFormat;
      diskId = lftDiskId;
      id = lftId;
    }

    /// <summary>
    /// Orders by path, then disk id, then id, returning as soon as one field differs. Any non-null
    /// instance sorts after null, because the final branch returns 1.
    /// </summary>
    public int CompareTo(Tabbles_decl.logicalFolderToWatch obj) {
      if (this == null) {
        if (obj == null) {
          return 0;
        };
        return -1;
      }
      if (obj != null) {
        int num;
        System.Collections.IComparer genericComparer;
        // Ordinal comparison goes by UTF-16 code units with no culture or case folding, so "B"
        // sorts before "a". It may return any negative or positive value, not just -1 or 1, and
        // callers should test only the sign.
        num = string.CompareOrdinal(pathInDbFormat, obj.pathInDbFormat);
        if (num < 0) {
          return num;
        }
        if (num > 0) {
          return num;
        }
        genericComparer = LanguagePrimitives.GenericComparer;
        int num2;
        // Reached only when the paths are ordinally equal. A null disk id sorts before any
        // non-null one, and two nulls compare equal.
        num2 = string.CompareOrdinal(diskId, obj.diskId);
        if (num2 < 0) {
          return num2;
        }
        if (num2 > 0) {
          return num2;
        }
        genericComparer = LanguagePrimitives.GenericComparer;
        // Ids are compared with < and > rather than by subtraction. A difference such as
        // int.MinValue - 1 would overflow and flip the sign.
        bool flag = id < obj.id;
        if (flag) {
          return -1;
        } else {
          return id > obj.id ? 1 : 0;
        }
      } else {
        // A null argument sorts below this instance.
        return 1;
      }
    }
    
    /// <summary>
    /// The direct cast throws InvalidCastException when obj is some other non-null type. A null obj
    /// casts to null and yields 1 through the typed overload.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((Tabbles_decl.logicalFolderToWatch)obj);
    }
    
    /// <summary>
    /// Same field order as the typed CompareTo. The supplied comparer is not consulted: strings are
    /// always compared ordinally and ids numerically, so results do not depend on comp.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      Tabbles_decl.logicalFolderToWatch tabbleslogicalFolderToWatch = (Tabbles_decl.logicalFolderToWatch)obj;
      if (this == null) {
        if ((Tabbles_decl.logicalFolderToWatch)obj == null) {
          return 0;
        };
        return -1;
      }
      if ((Tabbles_decl.logicalFolderToWatch)obj != null) {
        int num = System.String.CompareOrdinal(pathInDbFormat, tabbleslogicalFolderToWatch.pathInDbFormat);
        if (num < 0) {
          return num;
        } else if (num > 0) {
          return num;
        } else {
          int num2 = System.String.CompareOrdinal(diskId, tabbleslogicalFolderToWatch.diskId);
          if (num2 < 0) {
            return num2;
          } else if (num2 > 0) {
            return num2;
          } else {
            bool flag = id < tabbleslogicalFolderToWatch.id;
            if (flag) {
              return -1;
            } else {
              return id > tabbleslogicalFolderToWatch.id ? 1 : 0;
            }
          }
        }
      } else {
        return 1;
      }
    }
    
    /// <summary>
    /// Mixes the fields in the order id, diskId, pathInDbFormat, and a null string adds 0. Strings
    /// hash with their own GetHashCode, so comp has no effect. The unchecked block lets the
    /// additions wrap on overflow instead of throwing.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      unchecked {
        if (this == null) {
          return 0;
        }
        int num = 0;
        // Worked example: num starts at 0, so the shifts add nothing and the first step gives
        // -1640531527 + id. For id = 5 that is -1640531522.
        num = -1640531527 + (id + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((diskId != null ? diskId.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
        // Each step adds the field hash to num << 6 plus num >> 2 (arithmetic shift) of the
        // running value before adding the constant. Swapping two fields' values therefore usually
        // changes the result.
        num = -1640531527 + ((pathInDbFormat != null ? pathInDbFormat.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
        return num;
      }
    }
    
    public override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Equal only when obj is a logicalFolderToWatch whose three fields match: strings by ordinal
    /// string.Equals, ids by ==. Any other type or null gives false, and comp is not used.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      if (this == null) {
        return (object)obj == null;
      }
      Tabbles_decl.logicalFolderToWatch tabbleslogicalFolderToWatch = obj as Tabbles_decl.logicalFolderToWatch;
      if (!object.ReferenceEquals(tabbleslogicalFolderToWatch, null)) {
        // The nested conditional stops at the first mismatch, so diskId is read only if the paths
        // match, and id only if both strings match.
        return string.Equals(pathInDbFormat, tabbleslogicalFolderToWatch.pathInDbFormat) ? string.Equals(diskId, tabbleslogicalFolderToWatch.diskId) ? id == tabbleslogicalFolderToWatch.id : false : false;
      }
      return false;
    }
    
    public bool Equals(Tabbles_decl.logicalFolderToWatch obj) {
      if (this == null) {
        return (object)obj == null;
      }
      if (obj != null) {
        return string.Equals(pathInDbFormat, obj.pathInDbFormat) ? string.Equals(diskId, obj.diskId) ? id == obj.id : false : false;
      }
      return false;
    }
    
    /// <summary>
    /// Routes through the typed Equals after an "as" cast, so a different runtime type yields false
    /// rather than an exception.
    /// </summary>
    public override bool Equals(object obj) {
      Tabbles_decl.logicalFolderToWatch tabbleslogicalFolderToWatch = obj as Tabbles_decl.logicalFolderToWatch;
      if (!object.ReferenceEquals(tabbleslogicalFolderToWatch, null)) {
        return this.Equals(tabbleslogicalFolderToWatch);
      }
      return false;
    }
  }
  
  /// <summary>
  /// Pairs an active_tabble with its initTabbleElementData. It has equality and hashing but no
  /// ordering, so it cannot be sorted or used as a key where comparison is required.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public sealed class activeTabbleAndData : IEquatable<activeTabbleAndData>, System.Collections.IStructuralEquatable {
    /// <summary>
    /// Must be non-null for hashing and equality, because Equals and GetHashCode are called on it
    /// directly.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal Tabbles_decl.active_tabble at;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal Tabbles_decl.initTabbleElementData data;

    [CompilationMapping(SourceConstructFlags.Field, 0)] public Tabbles_decl.active_tabble atdAt {
      get {
        return at;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Field, 1)] public Tabbles_decl.initTabbleElementData atdData {
      get {
        return data;
      }
    }
    
    /// <summary>
    /// Stores both references as given, without copying or checking for null.
    /// </summary>
    public activeTabbleAndData(Tabbles_decl.active_tabble atdAt, Tabbles_decl.initTabbleElementData atdData) {
      at = atdAt;
      data = atdData;
    }

    /// <summary>
    /// Folds data first and then at into the running value, both hashed with the supplied comparer.
    /// The hash therefore stays consistent with Equals(object, comp) for the same comp.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      unchecked {
        if (this == null) {
          return 0;
        }
        int num = 0;
        // First step from num = 0: the shifts contribute 0, so num becomes -1640531527 +
        // hash(data).
        num = -1640531527 + ((data).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((at).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }
    }
    
    public override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Returns true only for another activeTabbleAndData whose at and data are both equal under
    /// comp. data is compared only after at matches.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      if (this == null) {
        return (object)obj == null;
      }
      Tabbles_decl.activeTabbleAndData tabblesactiveTabbleAndData = obj as Tabbles_decl.activeTabbleAndData;
      if (!object.ReferenceEquals(tabblesactiveTabbleAndData, null)) {
        return ((at).Equals(tabblesactiveTabbleAndData.at, comp)) ? ((data).Equals(tabblesactiveTabbleAndData.data, comp)) : false;
      }
      return false;
    }
    
    /// <summary>
    /// The typed form uses each member's default Equals, not a supplied comparer. It can differ
    /// from the comp-based overload only if those members' two Equals forms differ.
    /// </summary>
    public bool Equals(Tabbles_decl.activeTabbleAndData obj) {
      if (this == null) {
        return (object)obj == null;
      }
      if (obj != null) {
        return at.Equals(obj.at) ? data.Equals(obj.data) : false;
      }
      return false;
    }
    
    public override bool Equals(object obj) {
      Tabbles_decl.activeTabbleAndData tabblesactiveTabbleAndData = obj as Tabbles_decl.activeTabbleAndData;
      if (!object.ReferenceEquals(tabblesactiveTabbleAndData, null)) {
        return this.Equals(tabblesactiveTabbleAndData);
      }
      return false;
    }
  }
  
  /// <summary>
  /// Pairs a phTabble with its initTabbleElementData. It orders by the phTabble first and by the
  /// data second, and it is the payload of both formulaWithData cases.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public sealed class logicalTabbleWithInitData : IEquatable<logicalTabbleWithInitData>, System.Collections.IStructuralEquatable, IComparable<logicalTabbleWithInitData>, System.IComparable, System.Collections.IStructuralComparable {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal Tabbles_decl.phTabble lt;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal Tabbles_decl.initTabbleElementData dat;

    [CompilationMapping(SourceConstructFlags.Field, 0)] public Tabbles_decl.phTabble ltiLt {
      get {
        return lt;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Field, 1)] public Tabbles_decl.initTabbleElementData ltiDat {
      get {
        return dat;
      }
    }
    
    public logicalTabbleWithInitData(Tabbles_decl.phTabble ltiLt, Tabbles_decl.initTabbleElementData ltiDat) {
      lt = ltiLt;
      dat = ltiDat;
    }

    /// <summary>
    /// Typed ordering: lt decides unless it ties, and then dat decides. Both are compared with F#
    /// generic comparison, and a null argument sorts below this instance.
    /// </summary>
    public int CompareTo(Tabbles_decl.logicalTabbleWithInitData obj) {
      if (this == null) {
        if (obj == null) {
          return 0;
        };
        return -1;
      }
      if (obj != null) {
        int num;
        System.Collections.IComparer genericComparer;
        // Any non-zero result from lt is returned unchanged, so dat is never consulted when the
        // tabbles differ.
        num = ((lt).CompareTo(obj.lt, genericComparer = LanguagePrimitives.GenericComparer));
        if (num < 0) {
          return num;
        }
        if (num > 0) {
          return num;
        }
        genericComparer = LanguagePrimitives.GenericComparer;
        // dat must be non-null here, since CompareTo is called on it.
        return dat.CompareTo(obj.dat, genericComparer);
      } else {
        return 1;
      }
    }
    
    public int CompareTo(object obj) {
      return this.CompareTo((Tabbles_decl.logicalTabbleWithInitData)obj);
    }
    
    /// <summary>
    /// Same order as the typed overload, but passes the caller's comparer through to both lt and
    /// dat. Nested elements are ordered consistently with the comparer used at the top level.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      Tabbles_decl.logicalTabbleWithInitData tabbleslogicalTabbleWithInitData = (Tabbles_decl.logicalTabbleWithInitData)obj;
      if (this == null) {
        if ((Tabbles_decl.logicalTabbleWithInitData)obj == null) {
          return 0;
        };
        return -1;
      }
      if ((Tabbles_decl.logicalTabbleWithInitData)obj != null) {
        int num = ((lt).CompareTo(tabbleslogicalTabbleWithInitData.lt, comp));
        if (num < 0) {
          return num;
        } else if (num > 0) {
          return num;
        } else {
          return dat.CompareTo(tabbleslogicalTabbleWithInitData.dat, comp);
        }
      } else {
        return 1;
      }
    }
    
    /// <summary>
    /// Hashes dat first, then lt, both with comp, using the same shift-and-add step as the other
    /// records. Two instances that are equal under comp therefore get the same hash.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      unchecked {
        if (this == null) {
          return 0;
        }
        int num = 0;
        num = -1640531527 + ((dat).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((lt).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }
    }
    
    public override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// True only when obj is a logicalTabbleWithInitData and both lt and dat are equal under comp.
    /// Any other type or null returns false.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      if (this == null) {
        return (object)obj == null;
      }
      Tabbles_decl.logicalTabbleWithInitData tabbleslogicalTabbleWithInitData = obj as Tabbles_decl.logicalTabbleWithInitData;
      if (!object.ReferenceEquals(tabbleslogicalTabbleWithInitData, null)) {
        return ((lt).Equals(tabbleslogicalTabbleWithInitData.lt, comp)) ? (dat).Equals(tabbleslogicalTabbleWithInitData.dat, comp) : false;
      }
      return false;
    }
    
    public bool Equals(Tabbles_decl.logicalTabbleWithInitData obj) {
      if (this == null) {
        return (object)obj == null;
      }
      if (obj != null) {
        return lt.Equals(obj.lt) ? dat.Equals(obj.dat) : false;
      }
      return false;
    }
    
    public override bool Equals(object obj) {
      Tabbles_decl.logicalTabbleWithInitData tabbleslogicalTabbleWithInitData = obj as Tabbles_decl.logicalTabbleWithInitData;
      if (!object.ReferenceEquals(tabbleslogicalTabbleWithInitData, null)) {
        return this.Equals(tabbleslogicalTabbleWithInitData);
      }
      return false;
    }
  }
  
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract partial class formulaWithData : IEquatable<formulaWithData>, System.Collections.IStructuralEquatable, IComparable<formulaWithData>, System.IComparable, System.Collections.IStructuralComparable {
    /// <summary>
    /// The constructor is internal, so code outside the assembly cannot derive new cases. Values
    /// are made through NewFkdTabble and NewFkdCombo.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal formulaWithData() {
    }
    
    /// <summary>
    /// Builds the single-tabble case, which has tag 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Tabbles_decl.formulaWithData NewFkdTabble(Tabbles_decl.logicalTabbleWithInitData item) {
      return new Tabbles_decl.formulaWithData.FkdTabble(item);
    }
    
    /// <summary>Get a value indicating if the union value was constructed with NewFkdTabble</summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsFkdTabble {
      [System.Diagnostics.DebuggerNonUserCode]
      get{ return (this is Tabbles_decl.formulaWithData.FkdTabble); }
    }
    
    /// <summary>
    /// Builds the list case, which has tag 1. The list may be empty, and an empty combo is still a
    /// FkdCombo distinct from any FkdTabble.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Tabbles_decl.formulaWithData NewFkdCombo(FSharpList<Tabbles_decl.logicalTabbleWithInitData> item) {
      return new Tabbles_decl.formulaWithData.FkdCombo(item);
    }
    
    /// <summary>Get a value indicating if the union value was constructed with NewFkdCombo</summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsFkdCombo {
      [System.Diagnostics.DebuggerNonUserCode]
      get{ return (this is Tabbles_decl.formulaWithData.FkdCombo); }
    }
    
    /// <summary>Get an integer indicating which case of which union type this value has, follows the order of definition in the source</summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag {
      // Only FkdCombo is tested for. Every other instance reports 0, which the comparison, hashing
      // and equality code below relies on when it treats a non-combo as FkdTabble.
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        var tmp = this;
        var tmpDU = tmp as Tabbles_decl.formulaWithData.FkdCombo;
        int tag;
        if (tmpDU != null) {
          tag = 1;
        } else {
          tag = 0;
        }
        return tag;
      }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() {
      // Formats the whole value with F# structured "%A" printing for the debugger display
      // attribute, so the debugger shows case and payload instead of a type name.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Tabbles_decl.formulaWithData,string>>(new PrintfFormat<FSharpFunc<Tabbles_decl.formulaWithData,string>,Unit,string,string,string>("%+0.8A")).Invoke(this);
    }
    
    /// <summary>
    /// Orders first by case tag, then by payload within the same case. The local tag computation
    /// repeats the Tag property's rule inline.
    /// </summary>
    public int CompareTo(Tabbles_decl.formulaWithData obj) {
      if (this == null) {
        if (obj == null) {
          return 0;
        };
        return -1;
      }
      if (obj != null) {
        int num;
        Tabbles_decl.formulaWithData.FkdTabble fkdTabble;
        Tabbles_decl.formulaWithData.FkdTabble fkdTabble2;
        System.Collections.IComparer genericComparer;
        Tabbles_decl.logicalTabbleWithInitData logicalTabbleWithInitData;
        Tabbles_decl.logicalTabbleWithInitData logicalTabbleWithInitData2;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo2;
        FSharpList<Tabbles_decl.logicalTabbleWithInitData> list;
        FSharpList<Tabbles_decl.logicalTabbleWithInitData> list2;
        Tabbles_decl.formulaWithData tabblesformulaWithData = this;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo3 = tabblesformulaWithData as Tabbles_decl.formulaWithData.FkdCombo;
        int tag;
        if (fkdCombo3 != null) {
          tag = 1;
        } else {
          tag = 0;
        };
        Tabbles_decl.formulaWithData tabblesformulaWithData2 = obj;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo4 = tabblesformulaWithData2 as Tabbles_decl.formulaWithData.FkdCombo;
        int tag2;
        if (fkdCombo4 != null) {
          tag2 = 1;
        } else {
          tag2 = 0;
        };
        // Tags are only 0 or 1, so the difference is -1, 0 or 1. Example: FkdTabble vs FkdCombo
        // gives 0 - 1 = -1, so every FkdTabble sorts before every FkdCombo whatever their
        // contents.
        num = tag - tag2;
        if (num == 0) {
          if (tabblesformulaWithData is Tabbles_decl.formulaWithData.FkdTabble) {
            fkdTabble = (Tabbles_decl.formulaWithData.FkdTabble)tabblesformulaWithData;
            fkdTabble2 = (Tabbles_decl.formulaWithData.FkdTabble)obj;
            genericComparer = LanguagePrimitives.GenericComparer;
            logicalTabbleWithInitData = fkdTabble.item;
            logicalTabbleWithInitData2 = fkdTabble2.item;
            // Both sides are known to be FkdTabble, so the casts cannot fail, and the single
            // payloads are compared with F# generic comparison.
            return logicalTabbleWithInitData.CompareTo(logicalTabbleWithInitData2, genericComparer);
          } else {
            fkdCombo = (Tabbles_decl.formulaWithData.FkdCombo)tabblesformulaWithData;
            fkdCombo2 = (Tabbles_decl.formulaWithData.FkdCombo)obj;
            genericComparer = LanguagePrimitives.GenericComparer;
            list = fkdCombo.item;
            list2 = fkdCombo2.item;
            // Both sides are FkdCombo, and their lists are compared element by element with F#
            // generic comparison. A list that is a prefix of the other sorts first, so an empty
            // combo sorts before any non-empty combo.
            return list.CompareTo(list2, genericComparer);
          }
        } else {
          return num;
        }
      } else {
        return 1;
      }
    }

    public int CompareTo(object obj) {
      return this.CompareTo((Tabbles_decl.formulaWithData)obj);
    }
    
    /// <summary>
    /// Same case-then-payload order as the typed overload, but the caller's comparer is handed on
    /// to the payload comparison. The upfront cast throws for a non-null obj of another type.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      Tabbles_decl.formulaWithData tabblesformulaWithData = (Tabbles_decl.formulaWithData)obj;
      if (this == null) {
        if ((Tabbles_decl.formulaWithData)obj == null) {
          return 0;
        };
        return -1;
      }
      if ((Tabbles_decl.formulaWithData)obj != null) {
        int num;
        Tabbles_decl.formulaWithData.FkdTabble fkdTabble;
        Tabbles_decl.formulaWithData.FkdTabble fkdTabble2;
        Tabbles_decl.logicalTabbleWithInitData logicalTabbleWithInitData;
        Tabbles_decl.logicalTabbleWithInitData logicalTabbleWithInitData2;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo2;
        FSharpList<Tabbles_decl.logicalTabbleWithInitData> list;
        FSharpList<Tabbles_decl.logicalTabbleWithInitData> list2;
        Tabbles_decl.formulaWithData tabblesformulaWithData2 = this;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo3 = tabblesformulaWithData2 as Tabbles_decl.formulaWithData.FkdCombo;
        int tag;
        if (fkdCombo3 != null) {
          tag = 1;
        } else {
          tag = 0;
        };
        Tabbles_decl.formulaWithData tabblesformulaWithData3 = tabblesformulaWithData;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo4 = tabblesformulaWithData3 as Tabbles_decl.formulaWithData.FkdCombo;
        int tag2;
        if (fkdCombo4 != null) {
          tag2 = 1;
        } else {
          tag2 = 0;
        };
        num = tag - tag2;
        if (num == 0) {
          if (tabblesformulaWithData2 is Tabbles_decl.formulaWithData.FkdTabble) {
            fkdTabble = (Tabbles_decl.formulaWithData.FkdTabble)tabblesformulaWithData2;
            fkdTabble2 = (Tabbles_decl.formulaWithData.FkdTabble)tabblesformulaWithData;
            logicalTabbleWithInitData = fkdTabble.item;
            logicalTabbleWithInitData2 = fkdTabble2.item;
            return logicalTabbleWithInitData.CompareTo(logicalTabbleWithInitData2, comp);
          } else {
            fkdCombo = (Tabbles_decl.formulaWithData.FkdCombo)tabblesformulaWithData2;
            fkdCombo2 = (Tabbles_decl.formulaWithData.FkdCombo)tabblesformulaWithData;
            list = fkdCombo.item;
            list2 = fkdCombo2.item;
            return list.CompareTo(list2, comp);
          }
        } else {
          return num;
        }
      } else {
        return 1;
      }
    }

    /// <summary>
    /// The case decides the seed: 0 for FkdTabble and 1 for FkdCombo. The payload hash is then
    /// mixed in once with comp. Anything that is not FkdTabble is cast to FkdCombo.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      unchecked {
        if (this == null) {
          return 0;
        }
        Tabbles_decl.formulaWithData.FkdTabble fkdTabble = this as Tabbles_decl.formulaWithData.FkdTabble;
        int num;
        if (fkdTabble != null) {
          num = 0;
          num = -1640531527 + ((fkdTabble.item).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        } else {
          Tabbles_decl.formulaWithData.FkdCombo fkdCombo = (Tabbles_decl.formulaWithData.FkdCombo)this;
          // Worked example: with num = 1, num << 6 is 64 and num >> 2 is 0, so the result is
          // -1640531527 + hash(list) + 64. The FkdTabble branch instead gets -1640531527 +
          // hash(item).
          num = 1;
          num = -1640531527 + ((fkdCombo.item).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        return num;
      }
    }
    
    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Returns false for null, another type, or a different case. Only same-case values reach the
    /// payload check, which uses comp for both the single item and the list.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      if (this == null) {
        return (object)obj == null;
      }
      Tabbles_decl.formulaWithData tabblesformulaWithData = obj as Tabbles_decl.formulaWithData;
      if (!object.ReferenceEquals(tabblesformulaWithData, null)) {
        Tabbles_decl.formulaWithData tabblesformulaWithData2 = this;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo = tabblesformulaWithData2 as Tabbles_decl.formulaWithData.FkdCombo;
        int tag;
        if (fkdCombo != null) {
          tag = 1;
        } else {
          tag = 0;
        };
        Tabbles_decl.formulaWithData tabblesformulaWithData3 = tabblesformulaWithData;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo2 = tabblesformulaWithData3 as Tabbles_decl.formulaWithData.FkdCombo;
        int tag2;
        if (fkdCombo2 != null) {
          tag2 = 1;
        } else {
          tag2 = 0;
        };
        // Differing tags skip the payload block and fall through to the final false.
        int num = tag - tag2;
        if (num == 0) {
          Tabbles_decl.formulaWithData.FkdTabble fkdTabble = this as Tabbles_decl.formulaWithData.FkdTabble;
          if (fkdTabble != null) {
            Tabbles_decl.formulaWithData.FkdTabble fkdTabble2 = (Tabbles_decl.formulaWithData.FkdTabble)tabblesformulaWithData;
            return (fkdTabble.item).Equals(fkdTabble2.item, comp);
          }
          Tabbles_decl.formulaWithData.FkdCombo fkdCombo3 = (Tabbles_decl.formulaWithData.FkdCombo)this;
          Tabbles_decl.formulaWithData.FkdCombo fkdCombo4 = (Tabbles_decl.formulaWithData.FkdCombo)tabblesformulaWithData;
          return (fkdCombo3.item).Equals(fkdCombo4.item, comp);
        }
      }
      return false;
    }
    
    /// <summary>
    /// Typed equality with the same case-then-payload structure. It uses default equality for the
    /// single item and F# generic equality for the list instead of a supplied comparer.
    /// </summary>
    public bool Equals(Tabbles_decl.formulaWithData obj) {
      if (this == null) {
        return (object)obj == null;
      }
      if (obj != null) {
        Tabbles_decl.formulaWithData tabblesformulaWithData = this;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo = tabblesformulaWithData as Tabbles_decl.formulaWithData.FkdCombo;
        int tag;
        if (fkdCombo != null) {
          tag = 1;
        } else {
          tag = 0;
        };
        Tabbles_decl.formulaWithData tabblesformulaWithData2 = obj;
        Tabbles_decl.formulaWithData.FkdCombo fkdCombo2 = tabblesformulaWithData2 as Tabbles_decl.formulaWithData.FkdCombo;
        int tag2;
        if (fkdCombo2 != null) {
          tag2 = 1;
        } else {
          tag2 = 0;
        };
        int num = tag - tag2;
        if (num == 0) {
          Tabbles_decl.formulaWithData.FkdTabble fkdTabble = this as Tabbles_decl.formulaWithData.FkdTabble;
          if (fkdTabble != null) {
            Tabbles_decl.formulaWithData.FkdTabble fkdTabble2 = (Tabbles_decl.formulaWithData.FkdTabble)obj;
            return (fkdTabble.item).Equals(fkdTabble2.item);
          }
          Tabbles_decl.formulaWithData.FkdCombo fkdCombo3 = (Tabbles_decl.formulaWithData.FkdCombo)this;
          Tabbles_decl.formulaWithData.FkdCombo fkdCombo4 = (Tabbles_decl.formulaWithData.FkdCombo)obj;
          // Compares the two lists with F# structural equality, element by element in order. Lists
          // of different length, or with the same elements in a different order, are unequal.
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tabbles_decl.logicalTabbleWithInitData>>(fkdCombo3.item, fkdCombo4.item);
        }
      }
      return false;
    }
    
    /// <summary>
    /// Sealed so the two cases share this equality, and an "as" cast turns non-formula objects into
    /// false instead of an exception.
    /// </summary>
    public sealed override bool Equals(object obj) {
      Tabbles_decl.formulaWithData tabblesformulaWithData = obj as Tabbles_decl.formulaWithData;
      if (!object.ReferenceEquals(tabblesformulaWithData, null)) {
        return this.Equals(tabblesformulaWithData);
      }
      return false;
    }

    /// <summary>
    /// Case holding exactly one logicalTabbleWithInitData, whose Tag is 0.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(formulaWithData.FkdTabbleDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class FkdTabble : Tabbles_decl.formulaWithData {
      /// <summary>
      /// Readonly, so the payload reference cannot change after construction, keeping the hash
      /// stable while the value sits in a hashed collection.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly Tabbles_decl.logicalTabbleWithInitData item;
      
      [System.Diagnostics.DebuggerNonUserCode] internal FkdTabble(Tabbles_decl.logicalTabbleWithInitData item) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)] [System.Diagnostics.DebuggerNonUserCode]
      public Tabbles_decl.logicalTabbleWithInitData Item {
        [System.Diagnostics.DebuggerNonUserCode]
        get {
          return item;
        }
      }
    }
    
    /// <summary>
    /// Case holding a list of logicalTabbleWithInitData, whose Tag is 1. The list order matters for
    /// both equality and ordering.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [DebuggerTypeProxy(typeof(formulaWithData.FkdComboDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class FkdCombo : Tabbles_decl.formulaWithData {
      /// <summary>
      /// Readonly list reference, set once by the internal constructor from NewFkdCombo.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly FSharpList<Tabbles_decl.logicalTabbleWithInitData> item;
      
      [System.Diagnostics.DebuggerNonUserCode] internal FkdCombo(FSharpList<Tabbles_decl.logicalTabbleWithInitData> item) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)] [System.Diagnostics.DebuggerNonUserCode]
      public FSharpList<Tabbles_decl.logicalTabbleWithInitData> Item {
        [System.Diagnostics.DebuggerNonUserCode]
        get {
          return item;
        }
      }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal partial class FkdTabbleDebugView {
      /// <summary>
      /// The FkdTabble value this debugger view wraps. FkdTabble names this class in its
      /// DebuggerTypeProxy attribute.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] internal Tabbles_decl.formulaWithData.FkdTabble _obj;
    }
  }
}
