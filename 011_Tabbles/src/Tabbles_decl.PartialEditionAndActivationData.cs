/*
 * Defines two F# data types in C# form, each with value equality, ordering and hashing: a six-case
 * union of the license kinds you may hold, and a three-field record of an activation key, a
 * Windows user name and a list of machine names. Each union case is a nested subclass that passes
 * its own case number to the base class. Tag exposes that number, and Equals compares it before
 * any payload. The record orders its fields by activation key, then user name, then machine names,
 * and its equality checks them in that same order. The debugger is pointed at __DebugDisplay and
 * at one proxy class per case, so the hidden payload fields show up readably.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class Tabbles_decl
{
  public abstract partial class tabbles_version_you_have_bought_partial : IEquatable<Tabbles_decl.tabbles_version_you_have_bought_partial>, IStructuralEquatable, IComparable<Tabbles_decl.tabbles_version_you_have_bought_partial>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// True only for the case built with tag 5. The case constructors below use tag numbers 0 to 5
    /// in declaration order, so 5 is Tvp_basic_v3.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsTvp_basic_v3
    {
      [DebuggerNonUserCode] get
      {
        return this.Tag == 5;
      }
    }

    /// <summary>
    /// The case number, from 0 for Tvp_corporate_v3 to 5 for Tvp_basic_v3. Equals switches on it to
    /// choose which subclass to cast both sides to, so a new case needs a new number and a new
    /// switch arm.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode] get
      {
        return this._tag;
      }
    }

    /// <summary>
    /// Called through each case's DebuggerDisplay attribute, shown with "nq" so no quotes are
    /// added. It renders the value with the F# "%A" structured printer, and the "+" flag asks that
    /// printer to include private members.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Tabbles_decl.tabbles_version_you_have_bought_partial, string>>(new PrintfFormat<FSharpFunc<Tabbles_decl.tabbles_version_you_have_bought_partial, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// A null argument sorts before any instance, so x.CompareTo(null) is 1. When both sides are
    /// present, the pair is handed to dy, whose result is returned unchanged.
    /// </summary>
    public int CompareTo(Tabbles_decl.tabbles_version_you_have_bought_partial obj)
    {
      if (this != null)
      {
        if ((object) obj != null)
          return Tabbles_decl.dy(this, obj, null);
        return 1;
      }
      // This branch and the 0 below mirror the non-null branch, so null against null compares
      // equal and null against a value returns -1.
      if ((object) obj != null)
        return -1;
      return 0;
    }

    /// <summary>
    /// A direct cast, so passing an object of another type throws InvalidCastException rather than
    /// returning a result. A null argument goes through the cast and then takes the null branch of
    /// the typed overload.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((Tabbles_decl.tabbles_version_you_have_bought_partial) obj);
    }

    /// <summary>
    /// The same null rules as the typed overload, but the caller's comparer is passed on to dz
    /// instead of a default. This is the overload F# structural comparison calls on nested values.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      Tabbles_decl.tabbles_version_you_have_bought_partial obj1 = (Tabbles_decl.tabbles_version_you_have_bought_partial) obj;
      if (this != null)
      {
        if ((object) obj1 != null)
          return Tabbles_decl.dz(comp, this, obj1, null);
        return 1;
      }
      if ((object) obj1 != null)
        return -1;
      return 0;
    }

    /// <summary>
    /// Hashing with the given comparer is delegated to ea. GetHashCode() below routes through here
    /// with F#'s generic equality comparer, so both hash paths share one code path.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
        return Tabbles_decl.ea(comp, this, null);
      return 0;
    }

    /// <summary>
    /// Sealed so no case subclass can change hashing away from what Equals expects. Equal values
    /// must hash alike for dictionary and set lookups to find them.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Uses "as" rather than a cast, so an argument of another type gives false instead of
    /// throwing. The comparer is passed on to eb for the payload check.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        Tabbles_decl.tabbles_version_you_have_bought_partial obj1 = obj as Tabbles_decl.tabbles_version_you_have_bought_partial;
        if (obj1 != null)
          return Tabbles_decl.eb(this, obj1, comp, null);
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Two values are equal only when their tags match and their payloads match. For example,
    /// Tvp_home_v3 "x" and Tvp_student_v3 "x" hold the same string but differ at the tag check (4
    /// against 3), so the result is false.
    /// </summary>
    public bool Equals(Tabbles_decl.tabbles_version_you_have_bought_partial obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1 = this._tag;
          int tag2 = obj._tag;
          if (tag1 == tag2)
          {
            // Both sides were just found to share a tag, so each arm can cast both this and obj to
            // the same case class without a type check.
            switch (this.Tag)
            {
              case 0:
                // C# string == compares by value and ordinally, and two null serials count as
                // equal.
                return (this as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_corporate_v3)._serial == (obj as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_corporate_v3)._serial;
              case 1:
                return (this as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_business_v3)._serial == (obj as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_business_v3)._serial;
              case 2:
                FSharpOption<DateTime> fsharpOption1 = (this as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_trial).item;
                FSharpOption<DateTime> fsharpOption2 = (obj as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_trial).item;
                // The trial payload is an optional date. F# represents None as null, so the
                // comparison goes through F# generic equality, which handles a null option as well
                // as two Some values holding equal DateTimes.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(fsharpOption1, fsharpOption2);
              case 3:
                return (this as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_student_v3).item == (obj as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_student_v3).item;
              case 4:
                return (this as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_home_v3).item == (obj as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_home_v3).item;
              case 5:
                return (this as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_basic_v3).item == (obj as Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_basic_v3).item;
              default:
                Tabbles_decl.tabbles_version_you_have_bought_partial obj1 = this;
                return ((Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_corporate_v3) obj1)._serial == ((Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_corporate_v3) obj)._serial;
            }
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Any non-instance argument, including null, gives false; instances go to the typed Equals.
    /// That means the tag-and-payload switch decides equality, not ea or eb.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      Tabbles_decl.tabbles_version_you_have_bought_partial obj1 = obj as Tabbles_decl.tabbles_version_you_have_bought_partial;
      if (obj1 != null)
        return this.Equals(obj1);
      return false;
    }

    /// <summary>
    /// Each case class holds one readonly payload set in an internal constructor, so values can
    /// only be created inside this assembly and cannot change afterwards. The payload field is
    /// hidden from the debugger, and the proxy named here displays it instead.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_corporate_v3_DebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Tvp_corporate_v3 : Tabbles_decl.tabbles_version_you_have_bought_partial
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly string _serial;

      /// <summary>
      /// The 0 passed to base is this case's tag, the number that Equals and IsTvp_basic_v3 test.
      /// </summary>
      [DebuggerNonUserCode]
      internal Tvp_corporate_v3(string _serial) : base(0)
      {
        this._serial = _serial;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public string serial
      {
        [DebuggerNonUserCode] get
        {
          return this._serial;
        }
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_business_v3_DebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Tvp_business_v3 : Tabbles_decl.tabbles_version_you_have_bought_partial
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly string _serial;

      [DebuggerNonUserCode]
      internal Tvp_business_v3(string _serial) : base(1)
      {
        this._serial = _serial;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public string serial
      {
        [DebuggerNonUserCode] get
        {
          return this._serial;
        }
      }
    }

    /// <summary>
    /// Unlike the other five cases, the trial case carries an optional DateTime rather than a
    /// string. Its Item can therefore be None, which is stored as null.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_trial_DebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Tvp_trial : Tabbles_decl.tabbles_version_you_have_bought_partial
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly FSharpOption<DateTime> item;

      [DebuggerNonUserCode]
      internal Tvp_trial(FSharpOption<DateTime> item) : base(2)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public FSharpOption<DateTime> Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_student_v3_DebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Tvp_student_v3 : Tabbles_decl.tabbles_version_you_have_bought_partial
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly string item;

      [DebuggerNonUserCode]
      internal Tvp_student_v3(string item) : base(3)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_home_v3_DebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Tvp_home_v3 : Tabbles_decl.tabbles_version_you_have_bought_partial
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly string item;

      [DebuggerNonUserCode]
      internal Tvp_home_v3(string item) : base(4)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_basic_v3_DebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Tvp_basic_v3 : Tabbles_decl.tabbles_version_you_have_bought_partial
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly string item;

      [DebuggerNonUserCode]
      internal Tvp_basic_v3(string item) : base(5)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// The debugger shows one of these proxies in place of the case object. Each proxy keeps a
    /// reference to the wrapped case and reads its hidden payload field straight through, so the
    /// proxy holds no copy of its own.
    /// </summary>
    [SpecialName]
    internal class Tvp_corporate_v3_DebugView
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_corporate_v3 _obj;

      [DebuggerNonUserCode]
      public Tvp_corporate_v3_DebugView(Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_corporate_v3 obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public string serial
      {
        [DebuggerNonUserCode] get
        {
          return this._obj._serial;
        }
      }
    }

    [SpecialName]
    internal class Tvp_business_v3_DebugView
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_business_v3 _obj;

      [DebuggerNonUserCode]
      public Tvp_business_v3_DebugView(Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_business_v3 obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public string serial
      {
        [DebuggerNonUserCode] get
        {
          return this._obj._serial;
        }
      }
    }

    [SpecialName]
    internal class Tvp_trial_DebugView
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_trial _obj;

      [DebuggerNonUserCode]
      public Tvp_trial_DebugView(Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_trial obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public FSharpOption<DateTime> Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }

    [SpecialName]
    internal class Tvp_student_v3_DebugView
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_student_v3 _obj;

      [DebuggerNonUserCode]
      public Tvp_student_v3_DebugView(Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_student_v3 obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }

    [SpecialName]
    internal class Tvp_home_v3_DebugView
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_home_v3 _obj;

      [DebuggerNonUserCode]
      public Tvp_home_v3_DebugView(Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_home_v3 obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }

    [SpecialName]
    internal class Tvp_basic_v3_DebugView
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_basic_v3 _obj;

      [DebuggerNonUserCode]
      public Tvp_basic_v3_DebugView(Tabbles_decl.tabbles_version_you_have_bought_partial.Tvp_basic_v3 obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }
    }
  }

  /// <summary>
  /// A record compared and hashed by value over all three fields, so two instances built from equal
  /// strings and equal lists are Equals and hash alike. The fields are internal and are set only in
  /// the constructor shown here.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class dataThatOnlyExistWithActivationKeySpecified : IEquatable<Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified>, IStructuralEquatable, IComparable<Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Backing fields for the dto-prefixed properties. They are hidden from the debugger, and the
    /// properties read them directly.
    /// </summary>
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal string activationKey;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal string windowsUserName;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal FSharpList<string> machineNames;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string dtoActivationKey
    {
      get
      {
        return this.activationKey;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string dtoWindowsUserName
    {
      get
      {
        return this.windowsUserName;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpList<string> dtoMachineNames
    {
      get
      {
        return this.machineNames;
      }
    }

    /// <summary>
    /// Stores the arguments as given, with no null checks. Null strings are tolerated later by the
    /// comparisons and the hash.
    /// </summary>
    public dataThatOnlyExistWithActivationKeySpecified(string dtoActivationKey, string dtoWindowsUserName, FSharpList<string> dtoMachineNames)
    {
      this.activationKey = dtoActivationKey;
      this.windowsUserName = dtoWindowsUserName;
      this.machineNames = dtoMachineNames;
    }

    /// <summary>
    /// Compares fields in order, and the first nonzero result decides. For example, keys "A1" and
    /// "A2" return a negative number without looking at the user names, while equal keys fall
    /// through to the user-name comparison.
    /// </summary>
    public int CompareTo(Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified obj)
    {
      if (this != null)
      {
        if ((object) obj != null)
        {
          // Ordinal comparison orders strings by character code, independent of culture, and
          // string.CompareOrdinal places a null string before any non-null one. The sign is what
          // callers should rely on, not the size.
          int num1 = string.CompareOrdinal(this.activationKey, obj.activationKey);
          if (num1 < 0)
            return num1;
          if (num1 > 0)
            return num1;
          int num2 = string.CompareOrdinal(this.windowsUserName, obj.windowsUserName);
          if (num2 < 0)
            return num2;
          if (num2 > 0)
            return num2;
          // With no comparer supplied, the machine-name list is compared using F#'s generic
          // comparer. The lists are compared element by element, and a shorter list that is a
          // prefix of a longer one sorts first.
          IComparer comp = LanguagePrimitives.GenericComparer;
          FSharpList<string> fsharpList1 = this.machineNames;
          FSharpList<string> fsharpList2 = obj.machineNames;
          return ((IStructuralComparable) fsharpList1).CompareTo(fsharpList2, comp);
        }
        else
          return 1;
      }
      else
      {
        if ((object) obj != null)
          return -1;
        return 0;
      }
    }

    /// <summary>
    /// A direct cast, so an object of another type throws InvalidCastException instead of returning
    /// a result.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified) obj);
    }

    /// <summary>
    /// Same field order and null rules as the typed CompareTo. The only difference is that the
    /// caller's comparer, not the generic one, is used for the machine-name list.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified obj1 = (Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified) obj;
      if (this != null)
      {
        if ((object) obj1 != null)
        {
          int num1 = string.CompareOrdinal(this.activationKey, obj1.activationKey);
          if (num1 < 0)
            return num1;
          if (num1 > 0)
            return num1;
          int num2 = string.CompareOrdinal(this.windowsUserName, obj1.windowsUserName);
          if (num2 < 0)
            return num2;
          if (num2 > 0)
            return num2;
          FSharpList<string> fsharpList1 = this.machineNames;
          FSharpList<string> fsharpList2 = obj1.machineNames;
          return ((IStructuralComparable) fsharpList1).CompareTo(fsharpList2, comp);
        }
        else
          return 1;
      }
      if ((object) obj1 != null)
        return -1;
      return 0;
    }

    /// <summary>
    /// Folds the fields in reverse order: machine names first, then user name, then activation key.
    /// Each step computes a constant plus the field hash plus (previous &lt;&lt; 6) + (previous
    /// &gt;&gt; 2). For a previous value of 4, that mix adds 256 + 1 = 257. A null string hashes as
    /// 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num1 = 0;
        // Starting from num1 = 0, the shift terms add nothing, so num2 is the constant plus the
        // machine-name list's hash under the given comparer.
        int num2 = -1640531527 + (((IStructuralEquatable) this.machineNames).GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
        int num3 = -1640531527;
        string str1 = this.windowsUserName;
        int num4;
        if (str1 != null)
          num4 = str1.GetHashCode();
        else
          num4 = 0;
        // The user-name hash uses string.GetHashCode directly rather than the comparer. Only the
        // list's hash depends on which comparer is passed in.
        int num5 = num3 + (num4 + ((num2 << 6) + (num2 >> 2)));
        int num6 = -1640531527;
        string str2 = this.activationKey;
        int num7;
        if (str2 != null)
          num7 = str2.GetHashCode();
        else
          num7 = 0;
        // The activation key is folded in last, on top of the mixed hash of the other two fields.
        // Unchecked integer arithmetic lets the additions and shifts wrap around instead of
        // throwing.
        int num8 = num6 + (num7 + ((num5 << 6) + (num5 >> 2)));
        return num8;
      }
      else
        return 0;
    }

    /// <summary>
    /// Sealed and routed through the comparer overload with F#'s generic equality comparer, so
    /// hashing agrees with the Equals overloads below.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks the fields in the same order as CompareTo. Both strings are matched with ordinal
    /// string.Equals, where two nulls count as equal, and only then is the list compared with the
    /// caller's comparer.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified obj1 = obj as Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified;
        if (obj1 != null)
        {
          if (string.Equals(this.activationKey, obj1.activationKey))
          {
            if (string.Equals(this.windowsUserName, obj1.windowsUserName))
            {
              FSharpList<string> fsharpList1 = this.machineNames;
              FSharpList<string> fsharpList2 = obj1.machineNames;
              IEqualityComparer eq = comp;
              return ((IStructuralEquatable) fsharpList1).Equals((object) fsharpList2, eq);
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Same field order as the comparer overload, but the machine-name list is compared with F#
    /// generic equality. Two lists are equal when they have the same length and equal strings at
    /// each position.
    /// </summary>
    public bool Equals(Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.activationKey, obj.activationKey))
          {
            if (string.Equals(this.windowsUserName, obj.windowsUserName))
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(this.machineNames, obj.machineNames);
            else
              return false;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Uses "as", so null or any other type gives false, and instances are handled by the typed
    /// Equals above.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified obj1 = obj as Tabbles_decl.dataThatOnlyExistWithActivationKeySpecified;
      if (obj1 != null)
        return this.Equals(obj1);
      else
        return false;
    }
  }
}
