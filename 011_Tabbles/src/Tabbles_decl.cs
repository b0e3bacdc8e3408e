/*
 * Defines F#-style immutable records for files, folder shortcuts, owned tags and coloured tags,
 * each with field-by-field equality, ordering and hashing, plus small F# function objects that
 * animate WPF gradient stops. Every record orders its fields lexicographically in a fixed order,
 * and ties on one field pass to the next. Strings are compared ordinally and case-sensitively in
 * both equality and ordering, so records that are equal also compare as 0. Hashes fold the same
 * fields in reverse order with one shift-and-add formula, so records that are equal hash alike.
 * The animation helpers take a stop or a (stop, colour) pair and start a ColorAnimation on the
 * stop's Color property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

public static partial class Tabbles_decl
{
  public sealed partial class fileInDbFormat : System.IEquatable<fileInDbFormat>, System.Collections.IStructuralEquatable, System.IComparable<fileInDbFormat>, System.IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Routes the parameterless hash through the comparer-taking overload with F#'s generic
    /// equality comparer, so dictionaries and structural comparers get one hash value for one
    /// instance.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// The comparer is ignored. pathInDbFormat and diskId must match case-sensitively and isDir exactly, just as in
    /// the typed Equals.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        // A null argument or an object of another type fails the `as` cast and is reported unequal
        // here rather than throwing.
        var obj1 = obj as fileInDbFormat;
        if (obj1 != null)
        {
          // The static string.Equals treats two null strings as equal, so records whose path and
          // disk id are both null can still be equal.
          if (string.Equals(this.pathInDbFormat, obj1.pathInDbFormat))
          {
            if (string.Equals(this.diskId, obj1.diskId))
            {
              // This is reached only after both strings matched, so the flag decides alone only
              // when path and disk id already agree.
              if (this.isDir == obj1.isDir)
              {
                return true;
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// A null argument is unequal. Otherwise all of pathInDbFormat, diskId and isDir must match.
    /// </summary>
    public bool Equals(fileInDbFormat obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // The fields are tested in the order path, disk id, flag, and the first mismatch returns
          // false without reading the remaining fields.
          if (string.Equals(this.pathInDbFormat, obj.pathInDbFormat))
          {
            if (string.Equals(this.diskId, obj.diskId))
            {
              if (this.isDir == obj.isDir)
              {
                return true;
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// A null or differently typed argument returns false. Otherwise the typed Equals decides, so
    /// both public Equals overloads give the same answer for the same pair.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      var obj1 = obj as fileInDbFormat;
      if (obj1 != null)
      {
        return this.Equals(obj1);
      }
      else
      {
        return false;
      }
    }
  }

  /// <summary>
  /// An immutable record of a full path, a disk id and a directory flag. The fields are set only in
  /// the constructor and exposed through read-only ff* properties. Equality, ordering and hashing
  /// all use exactly these three fields.
  /// </summary>
  [Serializable]
  [ CompilationMapping(SourceConstructFlags.RecordType) ]
  public sealed class fileWithFullPath : System.IEquatable<fileWithFullPath>, System.Collections.IStructuralEquatable, System.IComparable<fileWithFullPath>, System.IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// The backing fields are hidden from the debugger's variable view, and the ff* properties show
    /// the same values.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string pathFull;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string diskId;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool isDir;
    /// <summary>
    /// The Field index (0, 1, 2) gives each property's position in the record, which F# reflection
    /// uses for construction and printing.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string ffPathFull
    {
      get
      {
        return this.pathFull;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string ffDiskId
    {
      get
      {
        return this.diskId;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool ffIsDir
    {
      get
      {
        return this.isDir;
      }
    }
    /// <summary>
    /// Stores the arguments as given with no checks. A null path or disk id is kept and then
    /// handled by the null rules of string.CompareOrdinal, string.Equals and the hash.
    /// </summary>
    public fileWithFullPath(string ffPathFull, string ffDiskId, bool ffIsDir)
    {
      this.pathFull = ffPathFull;
      this.diskId = ffDiskId;
      this.isDir = ffIsDir;
    }
    /// <summary>
    /// Orders by pathFull ordinally, then by diskId, then by isDir with false before true. For
    /// example, equal paths and disk ids with isDir false on this side and true on the other give
    /// -1. A null argument makes this instance the greater one and returns 1.
    /// </summary>
    public int CompareTo(fileWithFullPath obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int r;
          IComparer comp1 = LanguagePrimitives.GenericComparer;
          // CompareOrdinal returns a signed difference, not just -1, 0 or 1, so callers should
          // test only the sign. A null string sorts before any non-null string, and two nulls
          // compare equal.
          r = string.CompareOrdinal(this.pathFull, obj.pathFull);
          if (r < 0)
          {
            return r;
          }
          if (r > 0)
          {
            return r;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r2;
          // This field is compared only when the paths are equal. The same path on two disks is
          // ordered by disk id.
          r2 = string.CompareOrdinal(this.diskId, obj.diskId);
          if (r2 < 0)
          {
            return r2;
          }
          if (r2 > 0)
          {
            return r2;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r3;
          // The booleans map to exactly -1, 0 or 1, and false sorts first.
          r3 = !this.isDir && obj.isDir ? -1 : (this.isDir && !obj.isDir ? 1 : 0);
          return r3;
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
    /// <summary>
    /// The explicit cast throws InvalidCastException for an object of another type. Null casts to
    /// null and reaches the typed overload, which returns 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((fileWithFullPath)obj);
    }
    /// <summary>
    /// The IStructuralComparable entry point. The comparer argument is not consulted, and the
    /// fields, their order and the ordinal rules match the typed CompareTo, so both paths sort
    /// identically.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      var obj1 = (fileWithFullPath)obj;
      if (this != null)
      {
        // Tests the same reference as obj1, so a null argument returns 1 here just as in the typed
        // overload.
        if ((fileWithFullPath)obj != null)
        {
          int r;
          r = string.CompareOrdinal(this.pathFull, obj1.pathFull);
          if (r < 0)
          {
            return r;
          }
          if (r > 0)
          {
            return r;
          }
          int r2;
          r2 = string.CompareOrdinal(this.diskId, obj1.diskId);
          if (r2 < 0)
          {
            return r2;
          }
          if (r2 > 0)
          {
            return r2;
          }
          int r3;
          r3 = !this.isDir && obj1.isDir ? -1 : (this.isDir && !obj1.isDir ? 1 : 0);
          return r3;
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if ((fileWithFullPath)obj != null)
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
    /// Starts at r = 0 and, for each field, sets r = -1640531527 + (fieldHash + (r &lt;&lt; 6) + (r
    /// &gt;&gt; 2)), folding isDir, then diskId, then pathFull. A null string contributes 0 and a
    /// true flag contributes 1, and the comparer is not used. Example: with isDir true, the first
    /// step gives -1640531527 + 1 = -1640531526.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int r = 0;
        // The intermediate sums exceed int range. In C#'s default unchecked arithmetic they wrap,
        // and `>>` on an int is an arithmetic shift that keeps the sign.
        r = -1640531527 + ((this.isDir ? 1 : 0) + ((r << 6) + (r >> 2)));
        r = -1640531527 + (((object)this.diskId != null ? ((object)this.diskId).GetHashCode() : 0) + ((r << 6) + (r >> 2)));
        // The path is folded last, so it has the least mixing applied. Equal strings still give
        // equal contributions because string.GetHashCode is ordinal, matching the ordinal
        // equality.
        r = -1640531527 + (((object)this.pathFull != null ? ((object)this.pathFull).GetHashCode() : 0) + ((r << 6) + (r >> 2)));
        return r;
      }
      else
      {
        return 0;
      }
    }
    /// <summary>
    /// Uses the same hash as the structural overload, so HashSet and Dictionary buckets agree with
    /// IStructuralEquatable users.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Applies the same three-field test as the typed Equals below. The comparer parameter plays no
    /// part in the result.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        var obj1 = obj as fileWithFullPath;
        if (obj1 != null)
        {
          // The static string.Equals is ordinal and case-sensitive, so paths that differ only in
          // letter case are different records.
          if (string.Equals(this.pathFull, obj1.pathFull))
          {
            if (string.Equals(this.diskId, obj1.diskId))
            {
              if (this.isDir == obj1.isDir)
              {
                return true;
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// A null argument is unequal. Otherwise all of pathFull, diskId and isDir must match, the
    /// first mismatch returns false, and no later field is read.
    /// </summary>
    public bool Equals(fileWithFullPath obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.pathFull, obj.pathFull))
          {
            if (string.Equals(this.diskId, obj.diskId))
            {
              if (this.isDir == obj.isDir)
              {
                return true;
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// Narrows to the typed overload. A null or foreign object returns false instead of throwing,
    /// unlike CompareTo(object).
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      var obj1 = obj as fileWithFullPath;
      if (obj1 != null)
      {
        return this.Equals(obj1);
      }
      else
      {
        return false;
      }
    }
  }

  /// <summary>
  /// An F# function value that maps a gradient stop to a pair of that stop and the result of
  /// fondi_colori on the stop's current Color and mouse_over_color. Its output type is exactly the
  /// input type of animateStopToColor.
  /// </summary>
  [Serializable]
  internal class mouseOverTargetColor : FSharpFunc<System.Windows.Media.GradientStop, System.Tuple<System.Windows.Media.GradientStop, System.Windows.Media.Color>>
  {
    internal mouseOverTargetColor()
    {
    }
    public override System.Tuple<System.Windows.Media.GradientStop, System.Windows.Media.Color> Invoke(System.Windows.Media.GradientStop c)
    {
      // Reads c.Color when invoked, so the target comes from the colour the stop shows at that
      // moment, which may be an animated value.
      return new System.Tuple<System.Windows.Media.GradientStop, System.Windows.Media.Color>(c, Tabbles_decl.fondi_colori(c.Color, Tabbles_decl.mouse_over_color));
    }
  }

  /// <summary>
  /// Captures a Duration at construction. Each invocation with a (stop, colour) pair then starts an
  /// animation of that stop toward that colour over the captured duration.
  /// </summary>
  [Serializable]
  internal class animateStopToColor : FSharpFunc<System.Tuple<System.Windows.Media.GradientStop, System.Windows.Media.Color>, Unit>
  {
    public System.Windows.Duration dur;
    internal animateStopToColor(System.Windows.Duration dur)
    {
      this.dur = dur;
    }
    public override Unit Invoke(System.Tuple<System.Windows.Media.GradientStop, System.Windows.Media.Color> tupledArg)
    {
      var stop = tupledArg.Item1;
      var color = tupledArg.Item2;
      (stop).BeginAnimation(System.Windows.Media.GradientStop.ColorProperty, new System.Windows.Media.Animation.ColorAnimation(color, dur));
      // F# represents unit as null, so returning null is the unit result that FSharpFunc<_, Unit>
      // expects.
      return null;
    }
  }

  /// <summary>
  /// Holds one ColorAnimation instance and applies it to every stop it is invoked with, so all
  /// those stops share its target, duration and timing settings.
  /// </summary>
  [Serializable]
  internal class animateStop : FSharpFunc<System.Windows.Media.GradientStop, Unit>
  {
    public System.Windows.Media.Animation.ColorAnimation anim;
    internal animateStop(System.Windows.Media.Animation.ColorAnimation anim)
    {
      this.anim = anim;
    }
    public override Unit Invoke(System.Windows.Media.GradientStop c)
    {
      (c).BeginAnimation(System.Windows.Media.GradientStop.ColorProperty, anim);
      return null;        
    }
  }

  /// <summary>
  /// An immutable record of a disk id, a path in database form, an owning user id and a name. All
  /// four fields take part in equality, ordering and hashing.
  /// </summary>
  [Serializable]
  [ CompilationMapping(SourceConstructFlags.RecordType) ]
  public sealed class logicalFolderShortcut : System.IEquatable<logicalFolderShortcut>, System.Collections.IStructuralEquatable, System.IComparable<logicalFolderShortcut>, System.IComparable, 
                                                      System.Collections.IStructuralComparable
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string diskId;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string pathInDbFormat;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int idUserOwner;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string name;
    [ CompilationMapping(SourceConstructFlags.Field, 0) ]
    public string lfDiskId
    {
      get
      {
        return this.diskId;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string lfPathInDbFormat
    {
      get
      {
        return this.pathInDbFormat;
      }
    }
    [ CompilationMapping(SourceConstructFlags.Field, 2) ]
    public int lfIdUserOwner
    {
      get
      {
        return this.idUserOwner;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string lfName
    {
      get
      {
        return this.name;
      }
    }
    /// <summary>
    /// Stores the four values without validation. The owner id may be any int, including zero or a
    /// negative value.
    /// </summary>
    public logicalFolderShortcut(string lfDiskId, string lfPathInDbFormat, int lfIdUserOwner, string lfName)
    {
      this.diskId = lfDiskId;
      this.pathInDbFormat = lfPathInDbFormat;
      this.idUserOwner = lfIdUserOwner;
      this.name = lfName;
    }
    /// <summary>
    /// Orders by diskId, then pathInDbFormat, then idUserOwner, then name, so the disk comes before
    /// the path here. Example: with equal disk and path, owners 3 and 7 give -1 whatever the names
    /// are. A null argument returns 1.
    /// </summary>
    public int CompareTo(logicalFolderShortcut obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int r;
          IComparer comp1 = LanguagePrimitives.GenericComparer;
          r = string.CompareOrdinal(this.diskId, obj.diskId);
          if (r < 0)
          {
            return r;
          }
          if (r > 0)
          {
            return r;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r2;
          r2 = string.CompareOrdinal(this.pathInDbFormat, obj.pathInDbFormat);
          if (r2 < 0)
          {
            return r2;
          }
          if (r2 > 0)
          {
            return r2;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r3;
          // Yields exactly -1, 0 or 1 for any two ints. It does not use a subtraction, which could
          // overflow.
          r3 = !(this.idUserOwner < obj.idUserOwner) ? (this.idUserOwner > obj.idUserOwner ? 1 : 0) : -1;
          if (r3 < 0)
          {
            return r3;
          }
          if (r3 > 0)
          {
            return r3;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r4;
          // The last field's ordinal result is returned as it is and can be any signed int.
          r4 = string.CompareOrdinal(this.name, obj.name);
          return r4;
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
    public int CompareTo(object obj)
    {
      return this.CompareTo((logicalFolderShortcut)obj);
    }
    /// <summary>
    /// The structural overload. It ignores the comparer and follows the typed overload field for
    /// field. The cast throws for a foreign type, and a null argument returns 1.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      var obj1 = (logicalFolderShortcut)obj;
      if (this != null)
      {
        if ((logicalFolderShortcut)obj != null)
        {
          int r;
          r = string.CompareOrdinal(this.diskId, obj1.diskId);
          if (r < 0)
          {
            return r;
          }
          if (r > 0)
          {
            return r;
          }
          int r2;
          r2 = string.CompareOrdinal(this.pathInDbFormat, obj1.pathInDbFormat);
          if (r2 < 0)
          {
            return r2;
          }
          if (r2 > 0)
          {
            return r2;
          }
          int r3;
          r3 = !(this.idUserOwner < obj1.idUserOwner) ? (this.idUserOwner > obj1.idUserOwner ? 1 : 0) : -1;
          if (r3 < 0)
          {
            return r3;
          }
          if (r3 > 0)
          {
            return r3;
          }
          int r4;
          r4 = string.CompareOrdinal(this.name, obj1.name);
          return r4;
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if ((logicalFolderShortcut)obj != null)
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
    /// Folds name, idUserOwner, pathInDbFormat and diskId in that order with the same shift-and-add
    /// step as the other records. The owner id is added directly, not through GetHashCode. Example:
    /// with a null name, the first step gives -1640531527 + 0 = -1640531527.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int r = 0;
        r = -1640531527 + (((object)this.name != null ? ((object)this.name).GetHashCode() : 0) + ((r << 6) + (r >> 2)));
        r = -1640531527 + (this.idUserOwner + ((r << 6) + (r >> 2)));
        r = -1640531527 + (((object)this.pathInDbFormat != null ? ((object)this.pathInDbFormat).GetHashCode() : 0) + ((r << 6) + (r >> 2)));
        r = -1640531527 + (((object)this.diskId != null ? ((object)this.diskId).GetHashCode() : 0) + ((r << 6) + (r >> 2)));
        return r;
      }
      else
      {
        return 0;
      }
    }
    /// <summary>
    /// Shares the structural hash, so equal shortcuts always hash alike in both collection kinds.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        var obj1 = obj as logicalFolderShortcut;
        if (obj1 != null)
        {
          if (string.Equals(this.diskId, obj1.diskId))
          {
            if (string.Equals(this.pathInDbFormat, obj1.pathInDbFormat))
            {
              if (this.idUserOwner == obj1.idUserOwner)
              {
                // Name is the final field, so its ordinal string.Equals result is the answer once
                // the other three agree.
                return string.Equals(this.name, obj1.name);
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// A null argument is unequal. Otherwise it checks disk id, path, owner id and then name,
    /// stopping at the first difference.
    /// </summary>
    public bool Equals(logicalFolderShortcut obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.diskId, obj.diskId))
          {
            if (string.Equals(this.pathInDbFormat, obj.pathInDbFormat))
            {
              if (this.idUserOwner == obj.idUserOwner)
              {
                return string.Equals(this.name, obj.name);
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// Returns false for null or non-shortcut objects. Otherwise it delegates, keeping the object
    /// and typed overloads consistent.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      var obj1 = obj as logicalFolderShortcut;
      if (obj1 != null)
      {
        return this.Equals(obj1);
      }
      else
      {
        return false;
      }
    }
  }

  /// <summary>
  /// An immutable record of a tag name and an owner id. Two tags with the same name but different
  /// owners are distinct and sort next to each other.
  /// </summary>
  [Serializable]
  [ CompilationMapping(SourceConstructFlags.RecordType) ]
  public sealed class phTag : System.IEquatable<phTag>, System.Collections.IStructuralEquatable, System.IComparable<phTag>, System.IComparable, System.Collections.IStructuralComparable
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string name;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int idOwner;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string pgName
    {
      get
      {
        return this.name;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int pgIdOwner
    {
      get
      {
        return this.idOwner;
      }
    }
    /// <summary>
    /// Stores the name and owner as given. A null name is allowed, sorts first, hashes as 0 and
    /// equals only another null name.
    /// </summary>
    public phTag(string pgName, int pgIdOwner)
    {
      this.name = pgName;
      this.idOwner = pgIdOwner;
    }
    /// <summary>
    /// Orders ordinally by name, then by idOwner. Example: ("a", 9) sorts before ("b", 1) because
    /// the name decides first. A null argument returns 1.
    /// </summary>
    public int CompareTo(phTag obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int r;
          IComparer comp1 = LanguagePrimitives.GenericComparer;
          r = string.CompareOrdinal(this.name, obj.name);
          if (r < 0)
          {
            return r;
          }
          if (r > 0)
          {
            return r;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r2;
          // For int arguments these F# intrinsics reduce to plain < and >, giving exactly -1, 0 or
          // 1.
          r2 = LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<int>(this.idOwner, obj.idOwner) ? -1 : (LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic<int>(this.idOwner, obj.idOwner) ? 1 : 0);
          return r2;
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
    public int CompareTo(object obj)
    {
      return this.CompareTo((phTag)obj);
    }
    /// <summary>
    /// This overload also serves as the entry point tagWithColor uses to order its tag field. It
    /// ignores the comparer and returns 1 when the argument is null.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      var obj1 = (phTag)obj;
      if (this != null)
      {
        if ((phTag)obj != null)
        {
          int r;
          r = string.CompareOrdinal(this.name, obj1.name);
          if (r < 0)
          {
            return r;
          }
          if (r > 0)
          {
            return r;
          }
          int r2;
          r2 = LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<int>(this.idOwner, obj1.idOwner) ? -1 : (LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic<int>(this.idOwner, obj1.idOwner) ? 1 : 0);
          return r2;
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if ((phTag)obj != null)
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
    /// Folds idOwner first and then name. Example: with idOwner 5, the first step gives -1640531527
    /// + 5 = -1640531522 before the name's hash is mixed in.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int r = 0;
        r = -1640531527 + (this.idOwner + ((r << 6) + (r >> 2)));
        r = -1640531527 + (((object)this.name != null ? ((object)this.name).GetHashCode() : 0) + ((r << 6) + (r >> 2)));
        return r;
      }
      else
      {
        return 0;
      }
    }
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Ignores the comparer and matches the typed Equals: name ordinally, then owner id.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        var obj1 = obj as phTag;
        if (obj1 != null)
        {
          if (string.Equals(this.name, obj1.name))
          {
            if (this.idOwner == obj1.idOwner)
            {
              return true;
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// A null argument is unequal. Both name and owner must match exactly.
    /// </summary>
    public bool Equals(phTag obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.name, obj.name))
          {
            if (this.idOwner == obj.idOwner)
            {
              return true;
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// Any non-phTag object, including a logiTag with the same fields, fails the `as` cast and is
    /// unequal.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      var obj1 = obj as phTag;
      if (obj1 != null)
      {
        return this.Equals(obj1);
      }
      else
      {
        return false;
      }
    }
  }

  /// <summary>
  /// Has the same layout and rules as phTag but is a separate type. A logiTag and a phTag with
  /// equal name and owner are never Equal, because each Equals casts only to its own type.
  /// </summary>
  [Serializable]
  [ CompilationMapping(SourceConstructFlags.RecordType) ]
  public sealed class logiTag : System.IEquatable<logiTag>, System.Collections.IStructuralEquatable, System.IComparable<logiTag>, System.IComparable, System.Collections.IStructuralComparable
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string name;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int idOwner;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string lgName
    {
      get
      {
        return this.name;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int lgIdOwner
    {
      get
      {
        return this.idOwner;
      }
    }
    /// <summary>
    /// Stores the name and owner unchecked, like phTag's constructor.
    /// </summary>
    public logiTag(string lgName, int lgIdOwner)
    {
      this.name = lgName;
      this.idOwner = lgIdOwner;
    }
    /// <summary>
    /// Orders by name ordinally, then by idOwner numerically. A null argument sorts first, so this
    /// returns 1.
    /// </summary>
    public int CompareTo(logiTag obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int r;
          IComparer comp1 = LanguagePrimitives.GenericComparer;
          r = string.CompareOrdinal(this.name, obj.name);
          if (r < 0)
          {
            return r;
          }
          if (r > 0)
          {
            return r;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r2;
          r2 = LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<int>(this.idOwner, obj.idOwner) ? -1 : (LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic<int>(this.idOwner, obj.idOwner) ? 1 : 0);
          return r2;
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
    public int CompareTo(object obj)
    {
      return this.CompareTo((logiTag)obj);
    }
    /// <summary>
    /// The structural entry point, with the same rules as the typed overload. The cast throws
    /// InvalidCastException when given a phTag or any other type.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      var obj1 = (logiTag)obj;
      if (this != null)
      {
        if ((logiTag)obj != null)
        {
          int r;
          r = string.CompareOrdinal(this.name, obj1.name);
          if (r < 0)
          {
            return r;
          }
          if (r > 0)
          {
            return r;
          }
          int r2;
          r2 = LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<int>(this.idOwner, obj1.idOwner) ? -1 : (LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic<int>(this.idOwner, obj1.idOwner) ? 1 : 0);
          return r2;
        }
        else
        {
          return 1;
        }
      }
      else
      {
        if ((logiTag)obj != null)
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
    /// Uses the same formula and field order as phTag, so a logiTag and a phTag with equal fields
    /// hash alike, even though Equals keeps them apart.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int r = 0;
        r = -1640531527 + (this.idOwner + ((r << 6) + (r >> 2)));
        r = -1640531527 + (((object)this.name != null ? ((object)this.name).GetHashCode() : 0) + ((r << 6) + (r >> 2)));
        return r;
      }
      else
      {
        return 0;
      }
    }
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Ignores the comparer and tests name and then owner, as the typed overload does.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        var obj1 = obj as logiTag;
        if (obj1 != null)
        {
          if (string.Equals(this.name, obj1.name))
          {
            if (this.idOwner == obj1.idOwner)
            {
              return true;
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// A null argument is unequal. Otherwise name and owner must both match.
    /// </summary>
    public bool Equals(logiTag obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.name, obj.name))
          {
            if (this.idOwner == obj.idOwner)
            {
              return true;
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
        if (obj != null)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    /// <summary>
    /// Narrows to logiTag and delegates. Anything else returns false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      var obj1 = obj as logiTag;
      if (obj1 != null)
      {
        return this.Equals(obj1);
      }
      else
      {
        return false;
      }
    }
  }

  [Serializable]
  [ CompilationMapping(SourceConstructFlags.RecordType) ]
  public sealed partial class tagWithColor : System.IEquatable<tagWithColor>, System.Collections.IStructuralEquatable, System.IComparable<tagWithColor>, System.IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// The tag that is compared first. The constructor accepts null, but ordering calls CompareTo
    /// on this instance's tag, so the left-hand operand needs a non-null tag.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal phTag tag;
    /// <summary>
    /// The three colour channels are bytes with values 0 to 255. There is no alpha field.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal byte colorR;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal byte colorG;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal byte colorB;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public phTag tcTag
    {
      get
      {
        return this.tag;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public byte tcColorR
    {
      get
      {
        return this.colorR;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public byte tcColorG
    {
      get
      {
        return this.colorG;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public byte tcColorB
    {
      get
      {
        return this.colorB;
      }
    }
    /// <summary>
    /// Stores the tag reference and the channels unchanged. The tag object is shared with the
    /// caller, not copied.
    /// </summary>
    public tagWithColor(phTag tcTag, byte tcColorR, byte tcColorG, byte tcColorB)
    {
      this.tag = tcTag;
      this.colorR = tcColorR;
      this.colorG = tcColorG;
      this.colorB = tcColorB;
    }
    /// <summary>
    /// Orders by tag through phTag's structural CompareTo, then by R, G and B as unsigned bytes.
    /// Example: equal tags with R values 200 and 10 give 1. If only the other side's tag is null,
    /// phTag's overload returns 1.
    /// </summary>
    public int CompareTo(tagWithColor obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int r;
          IComparer comp1 = LanguagePrimitives.GenericComparer;
          // Passes the tag as object to reach phTag's IStructuralComparable overload. That
          // overload ignores the comparer and orders by name and then owner.
          r = this.tag.CompareTo((object)obj.tag, comp1);
          if (r < 0)
          {
            return r;
          }
          if (r > 0)
          {
            return r;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r2;
          // Byte comparison is unsigned, so 255 is the greatest channel value, and each step
          // yields exactly -1, 0 or 1.
          r2 = LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<byte>(this.colorR, obj.colorR) ? -1 : (LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic<byte>(this.colorR, obj.colorR) ? 1 : 0);
          if (r2 < 0)
          {
            return r2;
          }
          if (r2 > 0)
          {
            return r2;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r3;
          r3 = LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<byte>(this.colorG, obj.colorG) ? -1 : (LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic<byte>(this.colorG, obj.colorG) ? 1 : 0);
          if (r3 < 0)
          {
            return r3;
          }
          if (r3 > 0)
          {
            return r3;
          }
          comp1 = LanguagePrimitives.GenericComparer;
          int r4;
          // Blue is the last field, so its result is returned directly once tag, red and green are
          // equal.
          r4 = LanguagePrimitives.HashCompare.GenericLessThanIntrinsic<byte>(this.colorB, obj.colorB) ? -1 : (LanguagePrimitives.HashCompare.GenericGreaterThanIntrinsic<byte>(this.colorB, obj.colorB) ? 1 : 0);
          return r4;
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
    /// <summary>
    /// The explicit cast throws InvalidCastException for a foreign object. Null becomes a null
    /// tagWithColor, which the typed overload orders first by returning 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((tagWithColor)obj);
    }
  }
}
