/*
 * Gives two union types structural equality, ordering and hashing, and turns a non-generic
 * IEnumerable into a lazily stepped sequence of objects. For what_canvas_to_put_tabble_into, tags
 * 5 and 7 carry a ctInDbFormat and compare through it, while any other tag compares by tag alone.
 * UntypedSequence drives the source enumerator through a small pc state machine, and gets its
 * enumerator from three function objects that open, advance and read it. first_letter separates a
 * shared non-alphabetic case from an alphabetic case that holds a char, and orders the
 * non-alphabetic case first.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

public static partial class Tabbles_decl
{
  public partial class what_canvas_to_put_tabble_into : IEquatable<what_canvas_to_put_tabble_into>, System.Collections.IStructuralEquatable, IComparable<what_canvas_to_put_tabble_into>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// The hash is built by a switch on Tag. Data-less cases return their tag number, so equal tags
    /// hash equally, which matches Equals treating them as equal. Tags 5 and 7 mix the item's
    /// comparer-based hash into the tag.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int hash = 0;
        switch (Tag)
        {
          default:
          {
            hash = 0;
            return hash;
          }

          case 1:
          {
            hash = 1;
            return hash;
          }

          case 2:
          {
            hash = 2;
            return hash;
          }

          case 3:
          {
            hash = 3;
            return hash;
          }

          case 4:
          {
            hash = 4;
            return hash;
          }

          case 5:
          {
            what_canvas_to_put_tabble_into.Wctpti_file_panel filePanel = (what_canvas_to_put_tabble_into.Wctpti_file_panel)this;
            hash = 5;
            // For tag 5, (5 << 6) + (5 >> 2) = 320 + 1 = 321, so the result is the fixed offset
            // plus the item's hash plus 321.
            return -1640531527 + (filePanel.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          }

          case 6:
          {
            hash = 6;
            return hash;
          }

          case 7:
          {
            what_canvas_to_put_tabble_into.WctTabblesMenu tabblesMenu = (what_canvas_to_put_tabble_into.WctTabblesMenu)this;
            hash = 7;
            // Same mix with tag 7: (7 << 6) + (7 >> 2) = 448 + 1 = 449 is added to the item's
            // hash.
            return -1640531527 + (tabblesMenu.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          }
        }
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so plain hashing gives the same value as the comparer
    /// overload when it is called with that comparer.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(what_canvas_to_put_tabble_into.Wctpti_file_panelDebugTypeProxy))]
    public class Wctpti_file_panel : what_canvas_to_put_tabble_into
    {
      /// <summary>
      /// Hidden from the debugger view; the debug proxy shows it through its Item property instead.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ctInDbFormat item;

      [DebuggerNonUserCode]
      internal Wctpti_file_panel(ctInDbFormat item) : base(5)
      {
        this.item = item;
      }

      [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
      [DebuggerNonUserCode]
      public ctInDbFormat Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(what_canvas_to_put_tabble_into.WctTabblesMenuDebugTypeProxy))]
    public class WctTabblesMenu : what_canvas_to_put_tabble_into
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ctInDbFormat item;

      [DebuggerNonUserCode]
      internal WctTabblesMenu(ctInDbFormat item) : base(7)
      {
        this.item = item;
      }

      [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
      [DebuggerNonUserCode]
      public ctInDbFormat Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Shown by the debugger in place of a Wctpti_file_panel, exposing only the wrapped item as
    /// Item.
    /// </summary>
    internal class Wctpti_file_panelDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_file_panel _obj;

      [DebuggerNonUserCode]
      public Wctpti_file_panelDebugTypeProxy(Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_file_panel obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
      [DebuggerNonUserCode]
      public ctInDbFormat Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger proxy for WctTabblesMenu that exposes the same single Item view.
    /// </summary>
    internal class WctTabblesMenuDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Tabbles_decl.what_canvas_to_put_tabble_into.WctTabblesMenu _obj;

      [DebuggerNonUserCode]
      public WctTabblesMenuDebugTypeProxy(Tabbles_decl.what_canvas_to_put_tabble_into.WctTabblesMenu obj)
      {
        this._obj = obj;
      }

      [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
      [DebuggerNonUserCode]
      public ctInDbFormat Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Returns false for a null obj or one that is not this union type. Otherwise, equal tags are
    /// needed before any payload is compared.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        what_canvas_to_put_tabble_into other = obj as what_canvas_to_put_tabble_into;
        if (other != null)
        {
          int thisTag = _tag;
          int otherTag = other._tag;
          // Each tag maps to a single case, so equal tags make the casts below succeed.
          if (thisTag == otherTag)
          {
            switch (Tag)
            {
              // Cases other than 5 and 7 hold no data, so matching tags are enough for equality.
              default:
              {
                return true;
              }

              case 5:
              {
                what_canvas_to_put_tabble_into.Wctpti_file_panel thisPanel = (what_canvas_to_put_tabble_into.Wctpti_file_panel)this;
                what_canvas_to_put_tabble_into.Wctpti_file_panel otherPanel = (what_canvas_to_put_tabble_into.Wctpti_file_panel)other;
                // Passes the comparer on, so the item is compared structurally under the same
                // comparer the caller supplied.
                return thisPanel.item.Equals((object)otherPanel.item, comp);
              }

              case 7:
              {
                what_canvas_to_put_tabble_into.WctTabblesMenu thisMenu = (what_canvas_to_put_tabble_into.WctTabblesMenu)this;
                what_canvas_to_put_tabble_into.WctTabblesMenu otherMenu = (what_canvas_to_put_tabble_into.WctTabblesMenu)other;
                return thisMenu.item.Equals((object)otherMenu.item, comp);
              }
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
        return (object)obj == null;
      }
    }

    /// <summary>
    /// Same tag-then-payload logic as the comparer overload, except that the items are compared
    /// with their own typed Equals and no comparer is passed.
    /// </summary>
    public bool Equals(what_canvas_to_put_tabble_into obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int thisTag = _tag;
          int otherTag = obj._tag;
          if (thisTag == otherTag)
          {
            switch (Tag)
            {
              default:
              {
                return true;
              }

              case 5:
              {
                what_canvas_to_put_tabble_into.Wctpti_file_panel thisPanel = (what_canvas_to_put_tabble_into.Wctpti_file_panel)this;
                what_canvas_to_put_tabble_into.Wctpti_file_panel otherPanel = (what_canvas_to_put_tabble_into.Wctpti_file_panel)obj;
                return thisPanel.item.Equals(otherPanel.item);
              }

              case 7:
              {
                what_canvas_to_put_tabble_into.WctTabblesMenu thisMenu = (what_canvas_to_put_tabble_into.WctTabblesMenu)this;
                what_canvas_to_put_tabble_into.WctTabblesMenu otherMenu = (what_canvas_to_put_tabble_into.WctTabblesMenu)obj;
                return thisMenu.item.Equals(otherMenu.item);
              }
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
        return (object)obj == null;
      }
    }

    /// <summary>
    /// Any obj that is not this union, including null, gives false. Otherwise the check is
    /// delegated to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      what_canvas_to_put_tabble_into other = obj as what_canvas_to_put_tabble_into;
      if (other != null)
      {
        return Equals(other);
      }
      else
      {
        return false;
      }
    }
  }

  /// <summary>
  /// Function object that returns a new enumerator over il on each call, so every enumeration
  /// restarts the source.
  /// </summary>
  [Serializable]
  internal class GetUntypedEnumerator : FSharpFunc<Microsoft.FSharp.Core.Unit, System.Collections.IEnumerator>
  {
    public System.Collections.IEnumerable il;

    internal GetUntypedEnumerator(System.Collections.IEnumerable il)
    {
      this.il = il;
    }

    public override System.Collections.IEnumerator Invoke(Microsoft.FSharp.Core.Unit unitVar)
    {
      return il.GetEnumerator();
    }
  }

  /// <summary>
  /// Advances the given enumerator; EnumerateFromFunctions uses the result to decide whether
  /// another element exists.
  /// </summary>
  [Serializable]
  internal class MoveNextUntyped : FSharpFunc<System.Collections.IEnumerator, bool>
  {
    internal MoveNextUntyped()
    {

    }

    public override bool Invoke(System.Collections.IEnumerator enumerator)
    {
      return enumerator.MoveNext();
    }
  }

  /// <summary>
  /// Reads the element at the enumerator's current position as an object.
  /// </summary>
  [Serializable]
  internal class CurrentUntyped : FSharpFunc<System.Collections.IEnumerator, object>
  {
    internal CurrentUntyped()
    {

    }

    public override object Invoke(System.Collections.IEnumerator enumerator)
    {
      return enumerator.Current;
    }
  }

  /// <summary>
  /// Steps through il as a sequence of object. pc holds its progress: 0 means not started, 2 means
  /// an element was just yielded, and 3 means finished. pc is 1 only inside GenerateNext, between
  /// opening the enumerator and its first advance.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
  internal sealed class UntypedSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<object>
  {
    public System.Collections.IEnumerable il;

    /// <summary>
    /// Holds the element most recently taken from the enumerator; it is cleared when the next step
    /// starts.
    /// </summary>
    public object x;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<object> @enum;

    /// <summary>
    /// Position in the state machine; GenerateNext, Close and CheckClose all branch on it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int pc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public object current;

    public UntypedSequence(System.Collections.IEnumerable il, object x, IEnumerator<object> @enum, int pc, object current)
    {
      this.il = il;
      this.x = x;
      this.@enum = @enum;
      this.pc = pc;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 when an element is ready in LastGenerated and 0 when the sequence has ended.
    /// Example: for a source with a single element, the first call opens the enumerator (pc 0 to
    /// 1), yields the element (pc 2) and returns 1. The second call clears x, finds no more
    /// elements, disposes the enumerator and returns 0 with pc 3.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<object> next)
    {
      // Once the sequence has finished, later calls keep reporting the end without touching the
      // disposed enumerator.
      if (this.pc == 3)
      {
        current = null;
        return 0;
      }
      if (this.pc != 1)
      {
        if (this.pc == 2)
        {
          // Resuming after a yield: drop the previous element before advancing.
          x = null;
        }
        else
        {
          // First call: builds the enumerator from the three function objects, which open, advance
          // and read il.
          @enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<System.Collections.IEnumerator, object>(new GetUntypedEnumerator(il), new MoveNextUntyped(), new CurrentUntyped()).GetEnumerator();
          this.pc = 1;
        }
        // Both a fresh start and a resume reach this advance; a false result falls through to the
        // shutdown below.
        if (((System.Collections.IEnumerator)@enum).MoveNext())
        {
          x = @enum.Current;
          pc = 2;
          current = x;
          return 1;
        }
      }
      // pc is set to 3 before Dispose, so if disposal throws, the sequence is still seen as
      // finished and is not disposed twice.
      this.pc = 3;
      Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(@enum);
      @enum = null;
      this.pc = 3;
      current = null;
      return 0;
    }

    /// <summary>
    /// Brings the machine to pc 3 and disposes the enumerator if iteration had started. An
    /// exception from disposal is kept, the loop is allowed to finish, and the exception is thrown
    /// afterwards.
    /// </summary>
    public override void Close()
    {
      Exception ex = null;
      while (this.pc != 3)
      {
        try
        {
          // At pc 0 no enumerator exists yet, so there is nothing to dispose.
          if (this.pc != 0)
          {
            this.pc = 3;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<object>>(@enum);
          }
          this.pc = 3;
          current = null;
        }
        catch (Exception caught)
        {
          // Exceptions that do not derive from Exception arrive wrapped in
          // RuntimeWrappedException; the inner object is taken out so that the original is
          // rethrown.
          object wrapped = ((caught is RuntimeWrappedException) ? ((RuntimeWrappedException)caught).WrappedException : caught);
          ex = (Exception)wrapped;
        }
      }
      if (ex != null)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Close has work to do only while iteration is under way (pc 1 or 2). Not started and finished
    /// both need no cleanup.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        switch (pc)
        {
          case 0:
          case 3:
            return false;
          default:
            return true;
        }
      }
    }

    [DebuggerNonUserCode]
    public override object LastGenerated
    {
      get
      {
        return current;
      }
    }

    /// <summary>
    /// Each new enumeration gets its own instance starting at pc 0 that shares only il, so
    /// enumerations do not disturb each other's state.
    /// </summary>
    [DebuggerNonUserCode]
    public override IEnumerator<object> GetFreshEnumerator()
    {
      return new UntypedSequence(il, null, null, 0, null);
    }
  }

  [Serializable]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract partial class first_letter : IEquatable<first_letter>, System.Collections.IStructuralEquatable, IComparable<first_letter>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Case with tag 0 and no data. Its one instance is shared through _unique_Fl_non_alpha.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(first_letter.Fl_non_alphaDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Fl_non_alpha : first_letter
    {
      [DebuggerNonUserCode]
      internal _Fl_non_alpha()
      {

      }
    }

    /// <summary>
    /// Single shared instance, so every Fl_non_alpha value is the same object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly first_letter _unique_Fl_non_alpha = (first_letter)new _Fl_non_alpha();

    /// <summary>
    /// Case with tag 1 that holds one char.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(first_letter.Fl_alphaDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Fl_alpha : first_letter
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly char item;

      [DebuggerNonUserCode]
      internal Fl_alpha(char item)
      {
        this.item = item;
      }

      [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public char Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Debugger proxy for the data-less case; it has no members to show.
    /// </summary>
    internal class Fl_non_alphaDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal first_letter._Fl_non_alpha _obj;

      [DebuggerNonUserCode]
      public Fl_non_alphaDebugTypeProxy(first_letter._Fl_non_alpha obj)
      {
        this._obj = obj;
      }
    }

    internal partial class Fl_alphaDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal first_letter.Fl_alpha _obj;

      [DebuggerNonUserCode]
      public Fl_alphaDebugTypeProxy(first_letter.Fl_alpha obj)
      {
        this._obj = obj;
      }
    }

    /// <summary>
    /// Always returns the shared instance rather than creating a new one.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static first_letter Fl_non_alpha
    {
      [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      get
      {
        return _unique_Fl_non_alpha;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsFl_non_alpha
    {
      [DebuggerNonUserCode]
      get
      {
        return this is _Fl_non_alpha;
      }
    }

    /// <summary>
    /// Builds a new Fl_alpha for each call; equality compares the char, not the reference.
    /// </summary>
    [CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static first_letter NewFl_alpha(char item)
    {
      return (first_letter)new first_letter.Fl_alpha(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsFl_alpha
    {
      [DebuggerNonUserCode]
      get
      {
        return this is Fl_alpha;
      }
    }

    /// <summary>
    /// Worked out by a type test: 1 for Fl_alpha and 0 for anything else, which leaves only the
    /// non-alphabetic case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        int result;
        if (this is Fl_alpha)
        {
          result = 1;
        }
        else
        {
          result = 0;
        }
        return result;
      }
    }

    /// <summary>
    /// Feeds DebuggerDisplay by formatting the value with the structured "%+0.8A" printf format.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<first_letter, string>>(new PrintfFormat<FSharpFunc<first_letter, string>, Microsoft.FSharp.Core.Unit, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Orders by tag first, so the non-alphabetic case sorts before any letter. Two letters are
    /// then ordered by char code: 'B' (66) comes before 'a' (97). A non-null value sorts after
    /// null.
    /// </summary>
    public int CompareTo(first_letter obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int thisTag;
          if (this is Fl_alpha)
          {
            thisTag = 1;
          }
          else
          {
            thisTag = 0;
          }
          int otherTag;
          if (obj is Fl_alpha)
          {
            otherTag = 1;
          }
          else
          {
            otherTag = 0;
          }
          // Equal tags: only Fl_alpha has data, so two non-alphabetic values compare as 0.
          if (thisTag == otherTag)
          {
            if (this is Fl_alpha)
            {
              Fl_alpha thisAlpha = (Fl_alpha)this;
              Fl_alpha otherAlpha = (Fl_alpha)obj;
              char item = thisAlpha.item;
              char item2 = otherAlpha.item;
              if (item < item2)
              {
                return -1;
              }
              if (item > item2)
              {
                return 1;
              }
              return 0;
            }
            return 0;
          }
          // Tags are 0 or 1, so this gives -1 when only obj is Fl_alpha and 1 when only this is.
          return thisTag - otherTag;
        }
        return 1;
      }
      if (obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException if obj is some other type; a null obj casts to null and
    /// compares as greater (1).
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((first_letter)obj);
    }

    /// <summary>
    /// Same ordering as the typed CompareTo; the chars are compared directly with their operators.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      first_letter other = (first_letter)obj;
      if (this != null)
      {
        if ((first_letter)obj != null)
        {
          int thisTag;
          if (this is Fl_alpha)
          {
            thisTag = 1;
          }
          else
          {
            thisTag = 0;
          }
          int otherTag;
          if (other is Fl_alpha)
          {
            otherTag = 1;
          }
          else
          {
            otherTag = 0;
          }
          if (thisTag == otherTag)
          {
            if (this is Fl_alpha)
            {
              Fl_alpha thisAlpha = (Fl_alpha)this;
              Fl_alpha otherAlpha = (Fl_alpha)other;
              char item = thisAlpha.item;
              char item2 = otherAlpha.item;
              if (item < item2)
              {
                return -1;
              }
              if (item > item2)
              {
                return 1;
              }
              return 0;
            }
            return 0;
          }
          return thisTag - otherTag;
        }
        return 1;
      }
      if ((first_letter)obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// The non-alphabetic case hashes to 0. Fl_alpha mixes the char's hash with tag 1: (1 &lt;&lt;
    /// 6) + (1 &gt;&gt; 2) = 64 + 0 = 64 is added to the char hash and the fixed offset.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int hash = 0;
        if (this is _Fl_non_alpha)
        {
          hash = 0;
          return hash;
        }
        Fl_alpha alpha = (Fl_alpha)this;
        hash = 1;
        return -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<char>(comp, alpha.item) + ((hash << 6) + (hash >> 2)));
      }
      return 0;
    }

    /// <summary>
    /// Hashes with the F# generic equality comparer, so plain hashing matches the comparer overload
    /// when it is called with that comparer.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false for null or a non-first_letter obj. Otherwise it needs matching tags, and for
    /// Fl_alpha the same char; the supplied comparer is not consulted.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        first_letter other = obj as first_letter;
        if (other != null)
        {
          int thisTag;
          if (this is Fl_alpha)
          {
            thisTag = 1;
          }
          else
          {
            thisTag = 0;
          }
          int otherTag;
          if (other is Fl_alpha)
          {
            otherTag = 1;
          }
          else
          {
            otherTag = 0;
          }
          if (thisTag == otherTag)
          {
            if (this is Fl_alpha)
            {
              Fl_alpha thisAlpha = (Fl_alpha)this;
              Fl_alpha otherAlpha = (Fl_alpha)other;
              // Equal only for the same char value, so 'a' and 'A' differ.
              return thisAlpha.item == otherAlpha.item;
            }
            return true;
          }
          return false;
        }
        return false;
      }
      return (object)obj == null;
    }

    /// <summary>
    /// Typed equality: tags must match, and letters must hold the same char.
    /// </summary>
    public bool Equals(first_letter obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int thisTag;
          if (this is Fl_alpha)
          {
            thisTag = 1;
          }
          else
          {
            thisTag = 0;
          }
          int otherTag;
          if (obj is Fl_alpha)
          {
            otherTag = 1;
          }
          else
          {
            otherTag = 0;
          }
          if (thisTag == otherTag)
          {
            if (this is Fl_alpha)
            {
              Fl_alpha thisAlpha = (Fl_alpha)this;
              Fl_alpha otherAlpha = (Fl_alpha)obj;
              return thisAlpha.item == otherAlpha.item;
            }
            return true;
          }
          return false;
        }
        return false;
      }
      return (object)obj == null;
    }

    /// <summary>
    /// Non-first_letter objects and null give false; anything else goes to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      first_letter other = obj as first_letter;
      if (other != null)
      {
        return Equals(other);
      }
      return false;
    }

    /// <summary>
    /// Internal constructor, so only the nested case classes in this assembly can extend the union.
    /// </summary>
    [DebuggerNonUserCode]
    internal first_letter()
    {

    }
  }

}
#pragma warning restore 1591
