public static partial class Tabbles_decl
{
  public abstract partial class popupKind : System.IEquatable<Tabbles_decl.popupKind>, System.Collections.IStructuralEquatable
  {
    /// <summary>
    /// A case of popupKind that carries no data; its constructor is internal, so code outside the
    /// assembly cannot create it, and the debugger renders it through
    /// PkOneClickTaggingGroupedDebugView.
    /// </summary>
    [System.Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(Tabbles_decl.popupKind.PkOneClickTaggingGroupedDebugView))]
    internal class _PkOneClickTaggingGrouped : Tabbles_decl.popupKind
    {
      /// <summary>
      /// Adds no state of its own, so two instances differ only by reference unless the base class
      /// defines equality otherwise.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode()]
      internal _PkOneClickTaggingGrouped() : base()
      {
      }
    }
    /// <summary>
    /// A case of popupKind that wraps exactly one appliedRuleGrouped; the debugger shows it through
    /// PkOneClickTaggingSingleDebugView, which re-exposes that value.
    /// </summary>
    [System.Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(Tabbles_decl.popupKind.PkOneClickTaggingSingleDebugView))]
    public class PkOneClickTaggingSingle : Tabbles_decl.popupKind
    {
      /// <summary>
      /// Hidden from the debugger so the value appears once, through Item, rather than twice; the
      /// debug view below reads this field directly.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly Tabbles_decl.appliedRuleGrouped item;

      /// <summary>
      /// Stores the argument as given with no null check, so a null item is kept and returned later
      /// by Item.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode()]
      internal PkOneClickTaggingSingle(Tabbles_decl.appliedRuleGrouped item) : base()
      {
        this.item = item;
      }

      /// <summary>
      /// The mapping attribute marks this as field 0 of union case 2, which lets F# reflection and
      /// printing find the value; it returns the stored item unchanged.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      [System.Diagnostics.DebuggerNonUserCode()]
      public Tabbles_decl.appliedRuleGrouped Item
      {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
                    return this.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for _PkNormal; its only field is hidden, so the debugger shows no members for
    /// that case.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class PkNormalDebugView
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Tabbles_decl.popupKind._PkNormal _obj;

      /// <summary>
      /// Keeps a reference to the inspected object; nothing else is done with it in this class.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode()]
      public PkNormalDebugView(Tabbles_decl.popupKind._PkNormal obj) : base()
      {
        this._obj = obj;
      }
    }

    /// <summary>
    /// Debugger view for _PkOneClickTaggingGrouped; like the view above, it hides its single field
    /// and exposes nothing, matching a case that carries no data.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class PkOneClickTaggingGroupedDebugView
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Tabbles_decl.popupKind._PkOneClickTaggingGrouped _obj;

      [System.Diagnostics.DebuggerNonUserCode()]
      public PkOneClickTaggingGroupedDebugView(Tabbles_decl.popupKind._PkOneClickTaggingGrouped obj) : base()
      {
        this._obj = obj;
      }
    }

    /// <summary>
    /// Debugger view for PkOneClickTaggingSingle; it hides the wrapped object and instead shows the
    /// carried appliedRuleGrouped as one Item entry.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class PkOneClickTaggingSingleDebugView
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Tabbles_decl.popupKind.PkOneClickTaggingSingle _obj;

      [System.Diagnostics.DebuggerNonUserCode()]
      public PkOneClickTaggingSingleDebugView(Tabbles_decl.popupKind.PkOneClickTaggingSingle obj) : base()
      {
        this._obj = obj;
      }

      /// <summary>
      /// Uses the same case-2, field-0 mapping as the property on the case itself, so the debugger
      /// shows matching metadata.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      [System.Diagnostics.DebuggerNonUserCode()]
      public Tabbles_decl.appliedRuleGrouped Item
      {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
                    // Reads the internal field rather than the public Item property; this is
                    // possible because both classes are nested in popupKind.
                    return this._obj.item;
        }
      }
    }
  }

  /// <summary>
  /// Immutable-by-interface record of a URL, an owner id and a description, with equality, ordering
  /// and hashing all defined field by field over those three values.
  /// </summary>
  [System.Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class logicalUrl : System.IEquatable<Tabbles_decl.logicalUrl>, System.Collections.IStructuralEquatable, System.IComparable<Tabbles_decl.logicalUrl>, System.IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Assigned in the constructor and read by every comparison, equality and hash method below;
    /// luUrl exposes it read-only.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string url;

    /// <summary>
    /// Compared as a plain int in ordering and equality, and added directly into the hash.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int idUserOwner;

    /// <summary>
    /// The last tie-breaker in ordering and the first value mixed into the hash.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string desc;

    /// <summary>
    /// Field 0 of the record mapping; the index also fixes its place in F# printing and reflection.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string luUrl
    {
      get
      {
                return this.url;
      }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public int luIdUserOwner
    {
      get
      {
                return this.idUserOwner;
      }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public string luDesc
    {
      get
      {
                return this.desc;
      }
    }

    /// <summary>
    /// Stores all three arguments without validation; null strings are accepted, and
    /// CompareOrdinal, string.Equals and the hash's null checks all tolerate them.
    /// </summary>
    public logicalUrl(string luUrl, int luIdUserOwner, string luDesc)
    {
      this.url = luUrl;
      this.idUserOwner = luIdUserOwner;
      this.desc = luDesc;
    }

    /// <summary>
    /// Orders by url (ordinal), then idUserOwner, then desc (ordinal), stopping at the first
    /// difference; for ("a",5,"x") versus ("a",3,"z") the urls tie and 5 &gt; 3 gives 1, so desc is
    /// never looked at.
    /// </summary>
    public int CompareTo(Tabbles_decl.logicalUrl obj)
    {
            if (this != null) {
                if (obj != null) {
                    int num;
                    // CompareOrdinal compares UTF-16 code units and ranks null below any string,
                    // so the magnitude of num can be greater than 1 and callers should test only
                    // its sign.
                    num = string.CompareOrdinal(this.url, obj.url);
                    if (num < 0) {
                        return num;
                    } else if (0 < num) {
                        return num;
                    } else {
                        int num1;
                        int num2 = this.idUserOwner;
                        int num3 = obj.idUserOwner;
                        int num4;
                        // Produces -1, 0 or 1 by comparison instead of subtracting the ids, so
                        // extreme values such as int.MinValue against int.MaxValue cannot overflow
                        // into the wrong sign.
                        if (num2 < num3)
                            num4 = -1;
                        else
                            num4 = (num2 > num3) ? 1 : 0;
                        num1 = num4;
                        if (num1 < 0) {
                            return num1;
                        } else if (0 < num1) {
                            return num1;
                        } else {
                            return string.CompareOrdinal(this.desc, obj.desc);
                        }
                    }
                } else {
                    // A non-null record ranks above null, so sorting puts nulls first.
                    return 1;
                }
            } else {
                if (obj != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
    }

    /// <summary>
    /// Casts directly: an argument of another type throws InvalidCastException, while null casts
    /// cleanly and returns 1 through the typed overload.
    /// </summary>
    public int CompareTo(object obj)
    {
            return this.CompareTo((Tabbles_decl.logicalUrl)obj);
    }

    /// <summary>
    /// Gives the same ordering as the typed overload; comp is never consulted, because every field
    /// is a string or int compared directly.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      Tabbles_decl.logicalUrl _obj = (Tabbles_decl.logicalUrl)obj;
            if (this != null) {
                if (_obj != null) {
                    int num;
                    num = string.CompareOrdinal(this.url, _obj.url);
                    if (num < 0) {
                        return num;
                    } else if (0 < num) {
                        return num;
                    } else {
                        int num1;
                        int num2 = this.idUserOwner;
                        int num3 = _obj.idUserOwner;
                        int num4;
                        if (num2 < num3)
                            num4 = -1;
                        else
                            num4 = (num2 > num3) ? 1 : 0;
                        num1 = num4;
                        if (num1 < 0) {
                            return num1;
                        } else if (0 < num1) {
                            return num1;
                        } else {
                            return string.CompareOrdinal(this.desc, _obj.desc);
                        }
                    }
                } else {
                    return 1;
                }
            } else {
                if (_obj != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
    }

    /// <summary>
    /// Folds desc, then idUserOwner, then url into one int, adding -1640531527 plus the running
    /// value shifted left 6 and right 2 at each step; a null string contributes 0, and comp is
    /// unused. Equal records have equal fields and so get equal hashes.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
            if (this != null) {
                int res = 0;
                // res is still 0 here, so both shift terms vanish and the first step is just the
                // constant plus the desc hash.
                int mix = (-1640531527 + ((this.desc != null ? this.desc.GetHashCode() : 0) + ((res << 6) + (res >> 2))));
                int mix2 = (-1640531527 + (this.idUserOwner + (mix << 6) + (mix >> 2)));
                // The sums may exceed int range and wrap in the default unchecked context; string
                // hash codes are not guaranteed stable between runs, so the result should not be
                // persisted.
                res = (-1640531527 + ((this.url != null ? this.url.GetHashCode() : 0) + (mix2 << 6) + (mix2 >> 2)));
                return res;
            } else {
                return 0;
            }
    }

    /// <summary>
    /// Passes the F# generic equality comparer, which the structural overload ignores, so both
    /// overloads return the same value.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false for null or any object that is not a logicalUrl, and otherwise compares url,
    /// owner and desc in turn, stopping at the first mismatch; comp is unused.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
            if (this != null) {
                Tabbles_decl.logicalUrl _obj = obj as Tabbles_decl.logicalUrl;
                if (_obj != null) {
                    // string.Equals is an ordinal comparison that treats two nulls as equal, which
                    // keeps equality in line with CompareTo returning 0.
                    if (string.Equals(this.url, _obj.url)) {
                        if (this.idUserOwner == _obj.idUserOwner) {
                            return string.Equals(this.desc, _obj.desc);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
    }

    /// <summary>
    /// Same field checks as the structural overload, but without a type test; a null argument
    /// returns false.
    /// </summary>
    public bool Equals(Tabbles_decl.logicalUrl obj)
    {
            if (this != null) {
                if (obj != null) {
                    if (string.Equals(this.url, obj.url)) {
                        if (this.idUserOwner == obj.idUserOwner) {
                            return string.Equals(this.desc, obj.desc);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
    }

    /// <summary>
    /// The as-cast sends null and foreign types to false before the typed Equals runs.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
            Tabbles_decl.logicalUrl _obj = obj as Tabbles_decl.logicalUrl;
            if (_obj != null) {
                return this.Equals(_obj);
            } else {
                return false;
            }
    }
  }

  /// <summary>
  /// Has the same shape and rules as logicalUrl, with commandLine taking the url's place as the
  /// first field for ordering and equality and the last value folded into the hash.
  /// </summary>
  [System.Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class logicalGeneric : System.IEquatable<Tabbles_decl.logicalGeneric>, System.Collections.IStructuralEquatable, System.IComparable<Tabbles_decl.logicalGeneric>, System.IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// First key in ordering and the last value mixed into the hash; lgCommandLine exposes it
    /// read-only.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string commandLine;

    /// <summary>
    /// Compared three-way as an int and added directly into the hash.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int idUserOwner;

    /// <summary>
    /// Final tie-breaker in ordering and the first input to the hash.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string desc;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string lgCommandLine
    {
      get
      {
                return this.commandLine;
      }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public int lgIdUserOwner
    {
      get
      {
                return this.idUserOwner;
      }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public string lgDesc
    {
      get
      {
                return this.desc;
      }
    }

    /// <summary>
    /// Stores the arguments unchecked; null command lines and descriptions are handled by the
    /// ordinal comparisons and null-guarded hashing.
    /// </summary>
    public logicalGeneric(string lgCommandLine, int lgIdUserOwner, string lgDesc)
    {
      this.commandLine = lgCommandLine;
      this.idUserOwner = lgIdUserOwner;
      this.desc = lgDesc;
    }

    /// <summary>
    /// Orders by commandLine ordinally, then owner id, then desc; for example, ("run",1,"b")
    /// against ("run",1,"a") ties twice and then returns a positive value from the desc comparison.
    /// </summary>
    public int CompareTo(Tabbles_decl.logicalGeneric obj)
    {
            if (this != null) {
                if (obj != null) {
                    int num;
                    num = string.CompareOrdinal(this.commandLine, obj.commandLine);
                    if (num < 0) {
                        return num;
                    } else if (0 < num) {
                        return num;
                    } else {
                        int num1;
                        int num2 = this.idUserOwner;
                        int num3 = obj.idUserOwner;
                        int num4;
                        // A three-way test rather than subtraction keeps the sign right for any
                        // pair of ids.
                        if (num2 < num3)
                            num4 = -1;
                        else
                            num4 = (num2 > num3) ? 1 : 0;
                        num1 = num4;
                        if (num1 < 0) {
                            return num1;
                        } else if (0 < num1) {
                            return num1;
                        } else {
                            return string.CompareOrdinal(this.desc, obj.desc);
                        }
                    }
                } else {
                    // Non-null ranks above null.
                    return 1;
                }
            } else {
                if (obj != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
    }

    /// <summary>
    /// Throws InvalidCastException for any non-null argument of another type.
    /// </summary>
    public int CompareTo(object obj)
    {
            return this.CompareTo((Tabbles_decl.logicalGeneric)obj);
    }

    /// <summary>
    /// Mirrors the typed overload; the supplied comparer is not used.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      Tabbles_decl.logicalGeneric _obj = (Tabbles_decl.logicalGeneric)obj;
            if (this != null) {
                if (_obj != null) {
                    int num;
                    num = string.CompareOrdinal(this.commandLine, _obj.commandLine);
                    if (num < 0) {
                        return num;
                    } else if (0 < num) {
                        return num;
                    } else {
                        int num1;
                        int num2 = this.idUserOwner;
                        int num3 = _obj.idUserOwner;
                        int num4;
                        if (num2 < num3)
                            num4 = -1;
                        else
                            num4 = (num2 > num3) ? 1 : 0;
                        num1 = num4;
                        if (num1 < 0) {
                            return num1;
                        } else if (0 < num1) {
                            return num1;
                        } else {
                            return string.CompareOrdinal(this.desc, _obj.desc);
                        }
                    }
                } else {
                    return 1;
                }
            } else {
                if (_obj != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
    }

    /// <summary>
    /// Same mixing scheme as logicalUrl: desc, then owner id, then commandLine, with nulls
    /// contributing 0 and comp ignored.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
            if (this != null) {
                int res = 0;
                int mix = (-1640531527 + ((this.desc != null ? this.desc.GetHashCode() : 0) + ((res << 6) + (res >> 2))));
                int mix2 = (-1640531527 + (this.idUserOwner + (mix << 6) + (mix >> 2)));
                res = (-1640531527 + ((this.commandLine != null ? this.commandLine.GetHashCode() : 0) + (mix2 << 6) + (mix2 >> 2)));
                return res;
            } else {
                return 0;
            }
    }

    /// <summary>
    /// Delegates with the F# generic comparer, so the parameterless and structural hashes agree.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// False for null or a non-logicalGeneric; otherwise all three fields must match ordinally.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
            if (this != null) {
                Tabbles_decl.logicalGeneric _obj = obj as Tabbles_decl.logicalGeneric;
                if (_obj != null) {
                    if (string.Equals(this.commandLine, _obj.commandLine)) {
                        if (this.idUserOwner == _obj.idUserOwner) {
                            return string.Equals(this.desc, _obj.desc);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
    }

    /// <summary>
    /// Typed path: a null argument gives false and a field mismatch stops the check early.
    /// </summary>
    public bool Equals(Tabbles_decl.logicalGeneric obj)
    {
            if (this != null) {
                if (obj != null) {
                    if (string.Equals(this.commandLine, obj.commandLine)) {
                        if (this.idUserOwner == obj.idUserOwner) {
                            return string.Equals(this.desc, obj.desc);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
    }

    /// <summary>
    /// Filters by type with as before calling the typed Equals.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
            Tabbles_decl.logicalGeneric _obj = obj as Tabbles_decl.logicalGeneric;
            if (_obj != null) {
                return this.Equals(_obj);
            } else {
                return false;
            }
    }
  }

  [System.Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract partial class ctInDbFormat : System.IEquatable<Tabbles_decl.ctInDbFormat>, System.Collections.IStructuralEquatable, System.IComparable<Tabbles_decl.ctInDbFormat>, System.IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// The internal constructor keeps case classes inside the assembly; values are built through
    /// NewCtUrl, NewCtFile and NewCtGen, which map to tags 0, 1 and 2.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    internal ctInDbFormat() : base()
    {
    }

    /// <summary>
    /// Wraps a logicalUrl in the tag-0 case without a null check.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static Tabbles_decl.ctInDbFormat NewCtUrl(Tabbles_decl.logicalUrl item)
    {
            return new Tabbles_decl.ctInDbFormat.CtUrl(item);
    }

    /// <summary>
    /// A plain type test; exactly one of IsCtUrl, IsCtFile and IsCtGen is true for each of the
    /// three case classes.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsCtUrl
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      get
      {
                return this is Tabbles_decl.ctInDbFormat.CtUrl;
      }
    }

    /// <summary>
    /// Wraps a fileInDbFormat in the tag-1 case.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static Tabbles_decl.ctInDbFormat NewCtFile(Tabbles_decl.fileInDbFormat item)
    {
            return new Tabbles_decl.ctInDbFormat.CtFile(item);
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsCtFile
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      get
      {
                return this is Tabbles_decl.ctInDbFormat.CtFile;
      }
    }

    /// <summary>
    /// Wraps a logicalGeneric in the tag-2 case.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static Tabbles_decl.ctInDbFormat NewCtGen(Tabbles_decl.logicalGeneric item)
    {
            return new Tabbles_decl.ctInDbFormat.CtGen(item);
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsCtGen
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      get
      {
                return this is Tabbles_decl.ctInDbFormat.CtGen;
      }
    }

    /// <summary>
    /// Tests for CtGen first, then CtFile, and returns 0 for anything else; the numbers match the
    /// UnionCase indices on the factory methods and the tags computed inside CompareTo and
    /// GetHashCode.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      get
      {
                if (this is Tabbles_decl.ctInDbFormat.CtGen) {
                    return 2;
                } else if (this is Tabbles_decl.ctInDbFormat.CtFile) {
                    return 1;
                } else {
                    return 0;
                }
      }
    }

    /// <summary>
    /// Used by the DebuggerDisplay attribute; it formats the value with F#'s structured %A printer,
    /// so the debugger shows the case name and its contents.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCode()]
    internal object __DebugDisplay()
    {
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.ctInDbFormat, string>>(
                 new Microsoft.FSharp.Core.PrintfFormat<
                     Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.ctInDbFormat, string>,
                     Microsoft.FSharp.Core.Unit,
                     string,
                     string,
                     string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Ranks first by case tag and then, within one case, by the wrapped item's own comparison;
    /// CtUrl sorts before CtFile, and CtFile before CtGen.
    /// </summary>
    public int CompareTo(Tabbles_decl.ctInDbFormat obj)
    {
            if (this != null) {
                if (obj != null) {
                    int num;
                    int num1;
                    Tabbles_decl.ctInDbFormat _obj = obj;
                    // Recomputes the tag inline in the same order as the Tag property; the two
                    // must stay consistent, or ordering and Tag will disagree.
                    if (_obj is Tabbles_decl.ctInDbFormat.CtGen) {
                        num = 2;
                    } else if (_obj is Tabbles_decl.ctInDbFormat.CtFile) {
                        num = 1;
                    } else {
                        num = 0;
                    }
                    Tabbles_decl.ctInDbFormat _obj2 = this;
                    if (_obj2 is Tabbles_decl.ctInDbFormat.CtGen) {
                        num1 = 2;
                    } else if (_obj2 is Tabbles_decl.ctInDbFormat.CtFile) {
                        num1 = 1;
                    } else {
                        num1 = 0;
                    }
                    // Equal tags mean both values are the same case class, so the casts on obj
                    // below match the checks made on this.
                    if (num1 == num) {
                        Tabbles_decl.ctInDbFormat _obj3 = this;
                        if (_obj3 is Tabbles_decl.ctInDbFormat.CtFile) {
                            Tabbles_decl.ctInDbFormat.CtFile _obj11 = (Tabbles_decl.ctInDbFormat.CtFile)this;
                            Tabbles_decl.ctInDbFormat.CtFile _obj12 = (Tabbles_decl.ctInDbFormat.CtFile)obj;
                            System.Collections.IComparer gcmp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            Tabbles_decl.fileInDbFormat _obj13 = _obj11.item;
                            Tabbles_decl.fileInDbFormat obj2 = _obj12.item;
                            return _obj13.CompareTo(obj2, gcmp);
                        } else if (_obj3 is Tabbles_decl.ctInDbFormat.CtGen) {
                            Tabbles_decl.ctInDbFormat.CtGen _obj7 = (Tabbles_decl.ctInDbFormat.CtGen)this;
                            Tabbles_decl.ctInDbFormat.CtGen _obj8 = (Tabbles_decl.ctInDbFormat.CtGen)obj;
                            System.Collections.IComparer gcmp2 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            Tabbles_decl.logicalGeneric _obj9 = _obj7.item;
                            Tabbles_decl.logicalGeneric obj3 = _obj8.item;
                            return _obj9.CompareTo(obj3, gcmp2);
                        } else {
                            // Anything with tag 0 is handled as CtUrl and compared through
                            // logicalUrl's field order.
                            Tabbles_decl.ctInDbFormat.CtUrl _obj4 = (Tabbles_decl.ctInDbFormat.CtUrl)this;
                            Tabbles_decl.ctInDbFormat.CtUrl _obj5 = (Tabbles_decl.ctInDbFormat.CtUrl)obj;
                            System.Collections.IComparer gcmp1 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            Tabbles_decl.logicalUrl _obj6 = _obj4.item;
                            Tabbles_decl.logicalUrl obj1 = _obj5.item;
                            return _obj6.CompareTo(obj1, gcmp1);
                        }
                    } else {
                        // The tag difference is at most 2 in size; for example, CtGen against
                        // CtUrl gives 2 - 0 = 2.
                        return num1 - num;
                    }
                } else {
                    // A non-null value ranks above null, as in the record types.
                    return 1;
                }
            } else {
                if (obj != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
    }

    /// <summary>
    /// Casts directly, so a non-null argument of another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj)
    {
            return this.CompareTo((Tabbles_decl.ctInDbFormat)obj);
    }

    /// <summary>
    /// Same tag-then-item ordering as the typed overload, but it passes the caller's comparer down
    /// to the item comparisons instead of the F# generic comparer.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      Tabbles_decl.ctInDbFormat _obj = (Tabbles_decl.ctInDbFormat)obj;
            if (this != null) {
                if (_obj != null) {
                    int num;
                    int num1;
                    Tabbles_decl.ctInDbFormat _obj1 = _obj;
                    if (_obj1 is Tabbles_decl.ctInDbFormat.CtGen) {
                        num = 2;
                    } else if (_obj1 is Tabbles_decl.ctInDbFormat.CtFile) {
                        num = 1;
                    } else {
                        num = 0;
                    }
                    Tabbles_decl.ctInDbFormat _obj2 = this;
                    if (_obj2 is Tabbles_decl.ctInDbFormat.CtGen) {
                        num1 = 2;
                    } else if (_obj2 is Tabbles_decl.ctInDbFormat.CtFile) {
                        num1 = 1;
                    } else {
                        num1 = 0;
                    }
                    if (num1 == num) {
                        Tabbles_decl.ctInDbFormat _obj3 = this;
                        if (_obj3 is Tabbles_decl.ctInDbFormat.CtFile) {
                            Tabbles_decl.ctInDbFormat.CtFile _obj10 = (Tabbles_decl.ctInDbFormat.CtFile)this;
                            Tabbles_decl.ctInDbFormat.CtFile _obj11 = (Tabbles_decl.ctInDbFormat.CtFile)_obj;
                            Tabbles_decl.fileInDbFormat _obj12 = _obj10.item;
                            Tabbles_decl.fileInDbFormat obj1 = _obj11.item;
                            return _obj12.CompareTo(obj1, comp);
                        } else if (_obj3 is Tabbles_decl.ctInDbFormat.CtGen) {
                            Tabbles_decl.ctInDbFormat.CtGen _obj7 = (Tabbles_decl.ctInDbFormat.CtGen)this;
                            Tabbles_decl.ctInDbFormat.CtGen _obj8 = (Tabbles_decl.ctInDbFormat.CtGen)_obj;
                            Tabbles_decl.logicalGeneric _obj9 = _obj7.item;
                            Tabbles_decl.logicalGeneric obj2 = _obj8.item;
                            return _obj9.CompareTo(obj2, comp);
                        } else {
                            Tabbles_decl.ctInDbFormat.CtUrl _obj4 = (Tabbles_decl.ctInDbFormat.CtUrl)this;
                            Tabbles_decl.ctInDbFormat.CtUrl _obj5 = (Tabbles_decl.ctInDbFormat.CtUrl)_obj;
                            Tabbles_decl.logicalUrl _obj6 = _obj4.item;
                            Tabbles_decl.logicalUrl obj3 = _obj5.item;
                            return _obj6.CompareTo(obj3, comp);
                        }
                    } else {
                        // Different cases are ordered by tag difference alone, without looking at
                        // the items.
                        return num1 - num;
                    }
                } else {
                    return 1;
                }
            } else {
                if (_obj != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
    }

    /// <summary>
    /// Hashes the wrapped item with comp and mixes in the case tag: the constant -1640531527, plus
    /// the item hash, plus (tag &lt;&lt; 6) + (tag &gt;&gt; 2). That adds 0 for CtUrl, 64 for
    /// CtFile and 128 for CtGen, so equal items in different cases usually get different hashes.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
            if (this != null) {
                int res = 0;
                Tabbles_decl.ctInDbFormat _obj = this;
                if (_obj is Tabbles_decl.ctInDbFormat.CtFile) {
                    res = 1;
                    Tabbles_decl.ctInDbFormat.CtFile _obj1 = (Tabbles_decl.ctInDbFormat.CtFile)this;
                    // Calls the item's structural hash directly, so this depends on the wrapped
                    // fileInDbFormat being non-null.
                    int mix = (-1640531527 + (_obj1.item.GetHashCode(comp) + ((res << 6) + (res >> 2))));
                    return mix;
                } else if (_obj is Tabbles_decl.ctInDbFormat.CtGen) {
                    res = 2;
                    Tabbles_decl.ctInDbFormat.CtGen _obj3 = (Tabbles_decl.ctInDbFormat.CtGen)this;
                    int mix2 = (-1640531527 + (_obj3.item.GetHashCode(comp) + ((res << 6) + (res >> 2))));
                    return mix2;
                } else {
                    res = 0;
                    Tabbles_decl.ctInDbFormat.CtUrl _obj2 = (Tabbles_decl.ctInDbFormat.CtUrl)this;
                    int mix1 = (-1640531527 + (_obj2.item.GetHashCode(comp) + ((res << 6) + (res >> 2))));
                    return mix1;
                }
            } else {
                return 0;
            }
    }

    /// <summary>
    /// Uses the F# generic equality comparer, which the logicalUrl and logicalGeneric hashes
    /// ignore, so for those cases the result matches their own GetHashCode.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
  }
}
