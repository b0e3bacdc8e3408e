/*
 * Provides equality, ordering, hashing and debugger views for two tagged result types. PluginLoad
 * has a success case carrying a list of (IPlugin, string) pairs plus a string, and an error case
 * carrying a message string. errorLoadingXmlAtStartup has three cases: ElxNone, ElxBackupLoaded,
 * and ElxDefaultDbLoaded, which carries a string and an optional string. Every comparison first
 * maps each value to an integer case tag and reads payloads only when both tags match, so values
 * of different cases are never equal and are ordered by tag. The object-typed overrides cast and
 * then delegate to the typed methods, while the IEqualityComparer and IComparer overloads compare
 * payload parts one at a time with the comparer passed in.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TabblesApi;
public static partial class Tabbles_logic
{
  public abstract partial class PluginLoad : IEquatable<PluginLoad>, IStructuralEquatable
  {

    /// <summary>
    /// Structural equality driven by an outside comparer. Each side gets tag 1 if it is a
    /// PluginLoadError and 0 otherwise, and unequal tags give false. With equal tags, two Ok values
    /// compare their list through its own structural Equals with comp and their trailing string
    /// ordinally. Two Error values compare their messages ordinally.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        PluginLoad pluginLoad = obj as PluginLoad;
        if (pluginLoad != null)
        {
          int value = !(this is PluginLoad.PluginLoadError) ? 0 : 1;
          int num = !(pluginLoad is PluginLoad.PluginLoadError) ? 0 : 1;
          if (value == num)
          {
            if (this is PluginLoad.PluginLoadOk)
            {
              PluginLoad.PluginLoadOk pluginLoadOk1 = (PluginLoad.PluginLoadOk) this;
              PluginLoad.PluginLoadOk pluginLoadOk2 = (PluginLoad.PluginLoadOk) pluginLoad;
              Tuple<FSharpList<Tuple<IPlugin, string>>, string> tuple1 = pluginLoadOk1.item;
              Tuple<FSharpList<Tuple<IPlugin, string>>, string> tuple2 = pluginLoadOk2.item;
              // comp is passed on to the list's Equals, but the trailing string is compared with
              // plain string.Equals rather than through comp.
              return tuple1.Item1.Equals((object) tuple2.Item1, comp) && string.Equals(tuple1.Item2, tuple2.Item2);
            }
            PluginLoad.PluginLoadError pluginLoadError1 = (PluginLoad.PluginLoadError) this;
            PluginLoad.PluginLoadError pluginLoadError2 = (PluginLoad.PluginLoadError) pluginLoad;
            return string.Equals(pluginLoadError1.item, pluginLoadError2.item);
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Uses the same tag test as the comparer overload. Ok payloads, however, are compared as whole
    /// tuples with the library's ER generic equality instead of a caller-supplied comparer.
    /// </summary>
    public bool Equals(PluginLoad obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int value = !(this is PluginLoad.PluginLoadError) ? 0 : 1;
          int num = !(obj is PluginLoad.PluginLoadError) ? 0 : 1;
          if (value == num)
          {
            if (this is PluginLoad.PluginLoadOk)
            {
              PluginLoad.PluginLoadOk pluginLoadOk1 = (PluginLoad.PluginLoadOk) this;
              PluginLoad.PluginLoadOk pluginLoadOk2 = (PluginLoad.PluginLoadOk) obj;
              Tuple<FSharpList<Tuple<IPlugin, string>>, string> tuple1 = pluginLoadOk1.item;
              Tuple<FSharpList<Tuple<IPlugin, string>>, string> tuple2 = pluginLoadOk2.item;
              // A single generic call walks the tuple, so the plugin list and the trailing string
              // are checked together.
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<FSharpList<Tuple<IPlugin, string>>, string>>(tuple1, tuple2);
            }
            PluginLoad.PluginLoadError pluginLoadError1 = (PluginLoad.PluginLoadError) this;
            PluginLoad.PluginLoadError pluginLoadError2 = (PluginLoad.PluginLoadError) obj;
            return string.Equals(pluginLoadError1.item, pluginLoadError2.item);
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Returns false for null or non-PluginLoad arguments before delegating, so the typed Equals
    /// receives only non-null PluginLoad values from here.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      PluginLoad pluginLoad = obj as PluginLoad;
      return pluginLoad != null && this.Equals(pluginLoad);
    }

    /// <summary>
    /// Success case, whose payload tuple pairs a list of (IPlugin, string) with one more string.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof (PluginLoad.PluginLoadOkDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class PluginLoadOk : PluginLoad
    {
      /// <summary>
      /// Backing field that the equality methods and the debug view read directly; Item is a
      /// read-only view of it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Tuple<FSharpList<Tuple<IPlugin, string>>, string> item;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public Tuple<FSharpList<Tuple<IPlugin, string>>, string> Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }

      /// <summary>
      /// The constructor is internal, so code outside this assembly cannot build this case
      /// directly.
      /// </summary>
      [DebuggerNonUserCode]
      internal PluginLoadOk(Tuple<FSharpList<Tuple<IPlugin, string>>, string> item)
      {
        this.item = item;
      }
    }

    /// <summary>
    /// Failure case holding a single message string, which is compared ordinally in both Equals
    /// methods.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof (PluginLoad.PluginLoadErrorDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public class PluginLoadError : PluginLoad
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }

      [DebuggerNonUserCode]
      internal PluginLoadError(string item)
      {
        this.item = item;
      }
    }

    /// <summary>
    /// Proxy named by PluginLoadOk's DebuggerTypeProxy attribute; the debugger shows its Item in
    /// place of the hidden field.
    /// </summary>
    [SpecialName]
    internal class PluginLoadOkDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal PluginLoad.PluginLoadOk _obj;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public Tuple<FSharpList<Tuple<IPlugin, string>>, string> Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }

      [DebuggerNonUserCode]
      public PluginLoadOkDebugView(PluginLoad.PluginLoadOk obj)
      {
        this._obj = obj;
      }
    }

    /// <summary>
    /// Plays the same proxy role for PluginLoadError, showing the message string.
    /// </summary>
    [SpecialName]
    internal class PluginLoadErrorDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal PluginLoad.PluginLoadError _obj;

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public string Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }

      [DebuggerNonUserCode]
      public PluginLoadErrorDebugView(PluginLoad.PluginLoadError obj)
      {
        this._obj = obj;
      }
    }
  }

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract partial class errorLoadingXmlAtStartup : IEquatable<errorLoadingXmlAtStartup>, IStructuralEquatable, IComparable<errorLoadingXmlAtStartup>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Shared instance for the payload-free ElxNone case. Every read of the ElxNone property
    /// returns this same reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly errorLoadingXmlAtStartup _unique_ElxNone = (errorLoadingXmlAtStartup) new errorLoadingXmlAtStartup._ElxNone();
    /// <summary>
    /// Shared instance for ElxBackupLoaded, returned by the ElxBackupLoaded property on every read.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly errorLoadingXmlAtStartup _unique_ElxBackupLoaded = (errorLoadingXmlAtStartup) new errorLoadingXmlAtStartup._ElxBackupLoaded();

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static errorLoadingXmlAtStartup ElxNone
    {
      [DebuggerNonUserCode] get
      {
        return errorLoadingXmlAtStartup._unique_ElxNone;
      }
    }

    /// <summary>
    /// The IsX properties test the runtime type directly rather than reading Tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsElxNone
    {
      [DebuggerNonUserCode] get
      {
        return this is errorLoadingXmlAtStartup._ElxNone;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static errorLoadingXmlAtStartup ElxBackupLoaded
    {
      [DebuggerNonUserCode] get
      {
        return errorLoadingXmlAtStartup._unique_ElxBackupLoaded;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsElxBackupLoaded
    {
      [DebuggerNonUserCode] get
      {
        return this is errorLoadingXmlAtStartup._ElxBackupLoaded;
      }
    }

    /// <summary>
    /// Each call allocates a new ElxDefaultDbLoaded, so two values with the same payload are equal
    /// by Equals but are different references.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static errorLoadingXmlAtStartup NewElxDefaultDbLoaded(Tuple<string, FSharpOption<string>> item)
    {
      return (errorLoadingXmlAtStartup) new errorLoadingXmlAtStartup.ElxDefaultDbLoaded(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsElxDefaultDbLoaded
    {
      [DebuggerNonUserCode] get
      {
        return this is errorLoadingXmlAtStartup.ElxDefaultDbLoaded;
      }
    }

    /// <summary>
    /// Tags are 2 for ElxDefaultDbLoaded and 1 for ElxBackupLoaded; any other instance, including
    /// ElxNone, gets 0. CompareTo, Equals and GetHashCode below repeat this mapping inline, so a
    /// change to the numbering must be made in each of them.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode] get
      {
        errorLoadingXmlAtStartup loadingXmlAtStartup = this;
        return loadingXmlAtStartup is errorLoadingXmlAtStartup.ElxDefaultDbLoaded ? 2 : (loadingXmlAtStartup is errorLoadingXmlAtStartup._ElxBackupLoaded ? 1 : 0);
      }
    }

    /// <summary>
    /// The internal constructor keeps all case subclasses inside this assembly.
    /// </summary>
    [DebuggerNonUserCode]
    internal errorLoadingXmlAtStartup()
    {
    }

    /// <summary>
    /// Backs the DebuggerDisplay attributes by formatting the value with the structured %A-style
    /// format string shown.
    /// </summary>
    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay()
    {
      return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<errorLoadingXmlAtStartup, string>>((PrintfFormat<FSharpFunc<errorLoadingXmlAtStartup, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<errorLoadingXmlAtStartup, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Null sorts before any value, and two nulls compare as 0. Different cases return the tag
    /// difference; for example, ElxNone against ElxDefaultDbLoaded gives 0 - 2 = -2. Two instances
    /// of the same payload-free case give 0. Two ElxDefaultDbLoaded values compare their first
    /// strings first and fall back to the optional strings only on a tie.
    /// </summary>
    public int CompareTo(errorLoadingXmlAtStartup obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int value = this is errorLoadingXmlAtStartup.ElxDefaultDbLoaded ? 2 : (this is errorLoadingXmlAtStartup._ElxBackupLoaded ? 1 : 0);
          int num = obj is errorLoadingXmlAtStartup.ElxDefaultDbLoaded ? 2 : (obj is errorLoadingXmlAtStartup._ElxBackupLoaded ? 1 : 0);
          if (value == num)
          {
            if (this is errorLoadingXmlAtStartup.ElxDefaultDbLoaded)
            {
              errorLoadingXmlAtStartup.ElxDefaultDbLoaded defaultDbLoaded1 = (errorLoadingXmlAtStartup.ElxDefaultDbLoaded) this;
              errorLoadingXmlAtStartup.ElxDefaultDbLoaded defaultDbLoaded2 = (errorLoadingXmlAtStartup.ElxDefaultDbLoaded) obj;
              IComparer genericComparer = (IComparer) LanguagePrimitives.GenericComparer;
              Tuple<string, FSharpOption<string>> tuple1 = defaultDbLoaded1.item;
              Tuple<string, FSharpOption<string>> tuple2 = defaultDbLoaded2.item;
              string str1 = tuple1.Item1;
              FSharpOption<string> fsharpOption1 = tuple1.Item2;
              string str2 = tuple2.Item1;
              FSharpOption<string> fsharpOption2 = tuple2.Item2;
              // Ordinal comparison orders by UTF-16 code unit, so "B" (66) sorts before "a" (97).
              int num2 = string.CompareOrdinal(str1, str2);
              // On a tie, the optional strings are ordered by LanguagePrimitives.GenericComparer.
              return num2 != 0 ? num2 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(genericComparer, fsharpOption1, fsharpOption2);
            }
            return 0;
          }
          return value - num;
        }
        return 1;
      }
      return obj == null ? 0 : -1;
    }

    /// <summary>
    /// The cast is direct, so an argument of another type throws InvalidCastException, while null
    /// passes the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((errorLoadingXmlAtStartup) obj);
    }

    /// <summary>
    /// Gives the same ordering as the typed CompareTo, except that the caller's comparer decides
    /// the optional-string tiebreak.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      // The cast happens before any null check, so a wrongly typed argument throws before anything
      // is compared.
      errorLoadingXmlAtStartup loadingXmlAtStartup = (errorLoadingXmlAtStartup) obj;
      if (this != null)
      {
        if ((errorLoadingXmlAtStartup) obj != null)
        {
          int value = this is errorLoadingXmlAtStartup.ElxDefaultDbLoaded ? 2 : (this is errorLoadingXmlAtStartup._ElxBackupLoaded ? 1 : 0);
          int num = loadingXmlAtStartup is errorLoadingXmlAtStartup.ElxDefaultDbLoaded ? 2 : (loadingXmlAtStartup is errorLoadingXmlAtStartup._ElxBackupLoaded ? 1 : 0);
          if (value == num)
          {
            if (this is errorLoadingXmlAtStartup.ElxDefaultDbLoaded)
            {
              errorLoadingXmlAtStartup.ElxDefaultDbLoaded defaultDbLoaded1 = (errorLoadingXmlAtStartup.ElxDefaultDbLoaded) this;
              errorLoadingXmlAtStartup.ElxDefaultDbLoaded defaultDbLoaded2 = (errorLoadingXmlAtStartup.ElxDefaultDbLoaded) loadingXmlAtStartup;
              Tuple<string, FSharpOption<string>> tuple1 = defaultDbLoaded1.item;
              Tuple<string, FSharpOption<string>> tuple2 = defaultDbLoaded2.item;
              string str1 = tuple1.Item1;
              FSharpOption<string> fsharpOption1 = tuple1.Item2;
              string str2 = tuple2.Item1;
              FSharpOption<string> fsharpOption2 = tuple2.Item2;
              int num2 = string.CompareOrdinal(str1, str2);
              return num2 != 0 ? num2 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, fsharpOption1, fsharpOption2);
            }
            return 0;
          }
          return value - num;
        }
        return 1;
      }
      return (errorLoadingXmlAtStartup) obj == null ? 0 : -1;
    }

    /// <summary>
    /// ElxNone hashes to 0 and ElxBackupLoaded to 1. ElxDefaultDbLoaded combines the first string's
    /// hash, the option's hash through comp, and its tag 2 with the constant below.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num1 = 0;
        errorLoadingXmlAtStartup loadingXmlAtStartup = this;
        if (!(loadingXmlAtStartup is errorLoadingXmlAtStartup._ElxNone))
        {
          if (loadingXmlAtStartup is errorLoadingXmlAtStartup._ElxBackupLoaded)
            return num1 = 1;
          if (loadingXmlAtStartup is errorLoadingXmlAtStartup.ElxDefaultDbLoaded)
          {
            errorLoadingXmlAtStartup.ElxDefaultDbLoaded defaultDbLoaded = (errorLoadingXmlAtStartup.ElxDefaultDbLoaded) this;
            num1 = 2;
            int num2 = -1640531527;
            Tuple<string, FSharpOption<string>> tuple = defaultDbLoaded.item;
            string str = tuple.Item1;
            FSharpOption<string> fsharpOption = tuple.Item2;
            // A null first string contributes 0 instead of calling GetHashCode.
            int num3 = str != null ? str.GetHashCode() : 0;
            // Because + binds tighter than ^, this is (num3 * 33) XOR optionHash, plus (2 << 6) +
            // (2 >> 2) = 128. For example, num3 = 1 with an option hash of 0 gives 33 + 128 = 161,
            // and the method returns -1640531527 + 161 = -1640531366.
            int num4 = ((num3 << 5) + num3 ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, fsharpOption)) + ((num1 << 6) + (num1 >> 2));
            return num1 = num2 + num4;
          }
        }
        return num1 = 0;
      }
      return 0;
    }

    /// <summary>
    /// Routes the parameterless hash through GetHashCode(comp) using
    /// LanguagePrimitives.GenericEqualityComparer.
    /// </summary>
    public override sealed int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Tags must match first. Two ElxDefaultDbLoaded values then compare their first strings with
    /// string.Equals and their optional strings through comp. Any two instances of the same
    /// payload-free case are equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        // A null argument or one of another type becomes null here and ends at false.
        errorLoadingXmlAtStartup loadingXmlAtStartup = obj as errorLoadingXmlAtStartup;
        if (loadingXmlAtStartup != null)
        {
          int value = this is errorLoadingXmlAtStartup.ElxDefaultDbLoaded ? 2 : (this is errorLoadingXmlAtStartup._ElxBackupLoaded ? 1 : 0);
          int num = loadingXmlAtStartup is errorLoadingXmlAtStartup.ElxDefaultDbLoaded ? 2 : (loadingXmlAtStartup is errorLoadingXmlAtStartup._ElxBackupLoaded ? 1 : 0);
          if (value == num)
          {
            if (this is errorLoadingXmlAtStartup.ElxDefaultDbLoaded)
            {
              errorLoadingXmlAtStartup.ElxDefaultDbLoaded defaultDbLoaded1 = (errorLoadingXmlAtStartup.ElxDefaultDbLoaded) this;
              errorLoadingXmlAtStartup.ElxDefaultDbLoaded defaultDbLoaded2 = (errorLoadingXmlAtStartup.ElxDefaultDbLoaded) loadingXmlAtStartup;
              Tuple<string, FSharpOption<string>> tuple1 = defaultDbLoaded1.item;
              Tuple<string, FSharpOption<string>> tuple2 = defaultDbLoaded2.item;
              string str1 = tuple1.Item1;
              FSharpOption<string> fsharpOption1 = tuple1.Item2;
              string str2 = tuple2.Item1;
              FSharpOption<string> fsharpOption2 = tuple2.Item2;
              return string.Equals(str1, str2) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, fsharpOption1, fsharpOption2);
            }
            return true;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Follows the same tag rule, but ElxDefaultDbLoaded payloads are compared as whole tuples with
    /// ER generic equality and no caller-supplied comparer.
    /// </summary>
    public bool Equals(errorLoadingXmlAtStartup obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int value = this is errorLoadingXmlAtStartup.ElxDefaultDbLoaded ? 2 : (this is errorLoadingXmlAtStartup._ElxBackupLoaded ? 1 : 0);
          int num = obj is errorLoadingXmlAtStartup.ElxDefaultDbLoaded ? 2 : (obj is errorLoadingXmlAtStartup._ElxBackupLoaded ? 1 : 0);
          if (value == num)
          {
            if (this is errorLoadingXmlAtStartup.ElxDefaultDbLoaded)
            {
              errorLoadingXmlAtStartup.ElxDefaultDbLoaded defaultDbLoaded1 = (errorLoadingXmlAtStartup.ElxDefaultDbLoaded) this;
              errorLoadingXmlAtStartup.ElxDefaultDbLoaded defaultDbLoaded2 = (errorLoadingXmlAtStartup.ElxDefaultDbLoaded) obj;
              Tuple<string, FSharpOption<string>> tuple1 = defaultDbLoaded1.item;
              Tuple<string, FSharpOption<string>> tuple2 = defaultDbLoaded2.item;
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<string, FSharpOption<string>>>(tuple1, tuple2);
            }
            return true;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Rejects null and foreign types before delegating to the typed Equals.
    /// </summary>
    public override sealed bool Equals(object obj)
    {
      errorLoadingXmlAtStartup loadingXmlAtStartup = obj as errorLoadingXmlAtStartup;
      return loadingXmlAtStartup != null && this.Equals(loadingXmlAtStartup);
    }

    /// <summary>
    /// Payload-free case type; it is internal, so outside code reaches it only through the ElxNone
    /// property.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof (errorLoadingXmlAtStartup.ElxNoneDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    internal class _ElxNone : errorLoadingXmlAtStartup
    {
      [DebuggerNonUserCode]
      internal _ElxNone()
      {
      }
    }

    /// <summary>
    /// Payload-free case type, reached from outside through the ElxBackupLoaded property.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof (errorLoadingXmlAtStartup.ElxBackupLoadedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    internal class _ElxBackupLoaded : errorLoadingXmlAtStartup
    {
      [DebuggerNonUserCode]
      internal _ElxBackupLoaded()
      {
      }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof (errorLoadingXmlAtStartup.ElxDefaultDbLoadedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    public partial class ElxDefaultDbLoaded : errorLoadingXmlAtStartup
    {
      /// <summary>
      /// Holds a required string and an optional string; CompareTo, GetHashCode and both Equals
      /// methods read this field directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Tuple<string, FSharpOption<string>> item;

      [DebuggerNonUserCode]
      internal ElxDefaultDbLoaded(Tuple<string, FSharpOption<string>> item)
      {
        this.item = item;
      }
    }
  }
}
