/*
 * Turns the contents of WPF tree views into F# lists, either of TreeViewItems or of pairs of an
 * item and a list of phTabble values. Each sequence class is a lazy state machine on
 * GeneratedSequenceBase. It reads a tree's Items through their CollectionView.SourceCollection and
 * casts every element to TreeViewItem. Its pc field moves from 0 (not started) to 1 (enumerator
 * open), 2 (item yielded) and 3 (finished). The list thunks run a fresh sequence to the end with
 * SeqModule.ToList, and some of them append the result to an existing list. The remaining small
 * closures read a tree item's header, a global flag or an item's expansion state at the moment
 * they are invoked, or pass a list on to a function that takes a sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec{

/// <summary>
/// Deferred list builder: when invoked it returns rest followed by every item that
/// TreeItemSubtreeSequence yields for tvi. For example, rest [a; b] and a subtree yielding c, d
/// gives [a; b; c; d].
/// </summary>
[global::System.Serializable]
internal class ItemAppendThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Collections.FSharpList<System.Windows.Controls.TreeViewItem>>
{
  public System.Windows.Controls.TreeViewItem tvi;
  /// <summary>
  /// Items placed in front of the generated ones. F# lists are immutable, so appending builds a new
  /// list and leaves this one as it was.
  /// </summary>
  public Microsoft.FSharp.Collections.FSharpList<System.Windows.Controls.TreeViewItem> rest;
  
  
  internal ItemAppendThunk(System.Windows.Controls.TreeViewItem tvi, Microsoft.FSharp.Collections.FSharpList<System.Windows.Controls.TreeViewItem> rest)
    {
    this.tvi = tvi;
    this.rest = rest;
  }
  
  /// <summary>
  /// A new sequence starting at pc 0 is built on every call, so each invocation reads the tree as
  /// it is at that moment. ToList runs the sequence to the end before op_Append joins the two
  /// lists.
  /// </summary>
  public override Microsoft.FSharp.Collections.FSharpList<System.Windows.Controls.TreeViewItem> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
  {
    return Microsoft.FSharp.Core.Operators.op_Append<System.Windows.Controls.TreeViewItem>(this.rest, Microsoft.FSharp.Collections.SeqModule.ToList<System.Windows.Controls.TreeViewItem>(((System.Collections.Generic.IEnumerable<System.Windows.Controls.TreeViewItem>)(new TreeItemSubtreeSequence(this.tvi, null, null, 0, null)))));
  }
}

/// <summary>
/// Supplies the start step of EnumerateFromFunctions by calling GetEnumerator on the stored untyped
/// collection. It is invoked when the wrapping sequence is enumerated, and each invocation opens a
/// new enumerator.
/// </summary>
[global::System.Serializable]
internal class ItemEnumeratorThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Collections.IEnumerator>
{
  /// <summary>
  /// Untyped source taken from a CollectionView's SourceCollection; it has no element type, which
  /// is why the three-function wrapper is needed.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public System.Collections.IEnumerable inputSequence;
  
  
  internal ItemEnumeratorThunk(System.Collections.IEnumerable inputSequence)
    {
    this.inputSequence = inputSequence;
  }
  
  public override System.Collections.IEnumerator Invoke(Microsoft.FSharp.Core.Unit unitVar)
  {
    return this.inputSequence.GetEnumerator();
  }
}

/// <summary>
/// Step function for EnumerateFromFunctions: a false result from MoveNext ends the wrapping
/// sequence.
/// </summary>
[global::System.Serializable]
internal class ItemMoveNextPredicate : Microsoft.FSharp.Core.FSharpFunc<System.Collections.IEnumerator, bool>
{
  
  internal ItemMoveNextPredicate()
  {
  }
  
  public override bool Invoke(System.Collections.IEnumerator enumerator)
  {
    return enumerator.MoveNext();
  }
}

/// <summary>
/// Yields each element as a plain object; FilePanelItemSequence casts it to TreeViewItem
/// afterwards.
/// </summary>
[global::System.Serializable]
internal class ItemCurrentSelector : Microsoft.FSharp.Core.FSharpFunc<System.Collections.IEnumerator, object>
{
  
  internal ItemCurrentSelector()
  {
  }
  
  public override object Invoke(System.Collections.IEnumerator enumerator)
  {
    return enumerator.Current;
  }
}

/// <summary>
/// Lazily yields each top-level TreeViewItem of fp.tv, in source-collection order. One item is
/// produced per GenerateNext call, and the enumerator stays open between calls.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class FilePanelItemSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<System.Windows.Controls.TreeViewItem>
{
  public BelmeVan.wnd_file_panel fp;
  /// <summary>
  /// Raw element last read from the enumerator, held only while its item is the current one.
  /// </summary>
  public object it;
  
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public System.Collections.Generic.IEnumerator<object> @enum;
  
  /// <summary>
  /// State of the machine: 0 not started, 1 enumerator just opened, 2 an item was yielded, 3
  /// finished. CheckClose and Close depend on these exact values.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public int pc;
  
  /// <summary>
  /// Value returned by LastGenerated. It is null before the first item and again after the end.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public System.Windows.Controls.TreeViewItem current;
  
  public FilePanelItemSequence(BelmeVan.wnd_file_panel fp, object it, System.Collections.Generic.IEnumerator<object> @enum, int pc, System.Windows.Controls.TreeViewItem current)
    {
    this.fp = fp;
    this.it = it;
    this.@enum = @enum;
    this.pc = pc;
    this.current = current;
  }
  
  /// <summary>
  /// Returns 1 when current holds a new item and 0 when the sequence is over. The next argument is
  /// never assigned, so this sequence never hands off to a nested one.
  /// </summary>
  public override int GenerateNext(ref System.Collections.Generic.IEnumerable<System.Windows.Controls.TreeViewItem> next)
  {
    // Once finished, every further call returns 0 without touching the enumerator again.
    if (this.pc == 3)
    {
      this.current = null;
      return 0;
    }
    // pc is 1 only between opening the enumerator and its first MoveNext within the same call.
    // Entry with pc 1 therefore skips this block and goes straight to finishing.
    if (this.pc != 1)
    {
      if (this.pc == 2)
      {
        // Coming back after a yield: the previous element is dropped before advancing.
        this.it = default(object);
      }
      else
      {
        // First call (pc 0). The cast holds because WPF's ItemCollection derives from
        // CollectionView, and enumeration goes over its SourceCollection.
        System.Collections.IEnumerable source = ((System.Windows.Data.CollectionView)this.fp.tv.Items).SourceCollection;
        // Wraps the untyped enumerable so it can be read as IEnumerator<object>. GetEnumerator
        // here calls ItemEnumeratorThunk once.
        this.@enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<System.Collections.IEnumerator, object>(new ItemEnumeratorThunk(source), new ItemMoveNextPredicate(), new ItemCurrentSelector()).GetEnumerator();
        this.pc = 1;
      }
      if (this.@enum.MoveNext())
      {
        this.it = this.@enum.Current;
        this.pc = 2;
        // The cast throws InvalidCastException if the source holds any object that is not a
        // TreeViewItem.
        this.current = ((System.Windows.Controls.TreeViewItem)(this.it));
        return 1;
      }
    }
    // End of the source. The enumerator is disposed and set to null so that later calls take the
    // early exit at pc 3.
    this.pc = 3;
    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<System.Object>>(this.@enum);
    this.@enum = null;
    this.pc = 3;
    this.current = null;
    return 0;
  }
  
  /// <summary>
  /// Called when a consumer stops before the end. pc is set to 3 before Dispose, so the loop makes
  /// one pass even if Dispose throws. Any exception is kept and rethrown after the state is already
  /// final.
  /// </summary>
  public override void Close()
  {
    System.Exception ex = null;
    while (this.pc != 3)
    {
      try
      {
        // At pc 0 no enumerator was opened yet, so there is nothing to dispose.
        if (this.pc != 0)
        {
          this.pc = 3;
          Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<System.Object>>(this.@enum);
        }
        this.pc = 3;
        this.current = null;
      }
      catch (System.Exception exception)
      {
        // Exceptions that do not derive from Exception arrive wrapped in RuntimeWrappedException.
        // The wrapped object is taken out and cast back to Exception before rethrowing.
        object obj = exception as System.Runtime.CompilerServices.RuntimeWrappedException;
        if (obj != null)
        {
          object exception2 = ((System.Runtime.CompilerServices.RuntimeWrappedException)(obj)).WrappedException;
          System.Exception exception1 = ((System.Exception)(exception2));
          ex = exception1;
        }
        else
        {
          ex = exception;
        }
      }
    }
    if (((null != ((object)ex))))
    {
      throw ex;
    }
  }
  
  /// <summary>
  /// True only in states 1 and 2, the states in which an enumerator is open and Close has to
  /// dispose it.
  /// </summary>
  public override bool CheckClose
  {
    get
    {
      switch (this.pc) {
        case 0:
        case 3:
          return false;
        default:
          return true;
      }
    }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCode]
  public override System.Windows.Controls.TreeViewItem LastGenerated
  {
    get
    {
      return this.current;
    }
  }
  
  /// <summary>
  /// Each enumeration gets its own instance at pc 0 with the same fp. Two enumerations of one
  /// sequence object therefore do not share position or enumerator.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  public override System.Collections.Generic.IEnumerator<System.Windows.Controls.TreeViewItem> GetFreshEnumerator()
  {
    return new FilePanelItemSequence(this.fp, null, null, 0, null);
  }
}

/// <summary>
/// Deferred snapshot of fp.tv's top-level items: each invocation walks the tree again and returns a
/// new F# list.
/// </summary>
[global::System.Serializable]
internal class FilePanelItemListThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Collections.FSharpList<System.Windows.Controls.TreeViewItem>>
{
  public BelmeVan.wnd_file_panel fp;
  
  
  internal FilePanelItemListThunk(BelmeVan.wnd_file_panel fp)
    {
    this.fp = fp;
  }
  
  public override Microsoft.FSharp.Collections.FSharpList<System.Windows.Controls.TreeViewItem> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
  {
    return Microsoft.FSharp.Collections.SeqModule.ToList<System.Windows.Controls.TreeViewItem>(((System.Collections.Generic.IEnumerable<System.Windows.Controls.TreeViewItem>)(new FilePanelItemSequence(this.fp, null, null, 0, null))));
  }
}

/// <summary>
/// Returns tvi's Header cast to ucTabbleTree at the time of invocation. A null header yields null,
/// and any other header type throws InvalidCastException.
/// </summary>
[global::System.Serializable]
internal class HeaderTabbleThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, BelmeVan.ucTabbleTree>
{
  public System.Windows.Controls.TreeViewItem tvi;
  
  
  internal HeaderTabbleThunk(System.Windows.Controls.TreeViewItem tvi)
    {
    this.tvi = tvi;
  }
  
  public override BelmeVan.ucTabbleTree Invoke(Microsoft.FSharp.Core.Unit unitVar0)
  {
    return ((BelmeVan.ucTabbleTree)(this.tvi.Header));
  }
}

/// <summary>
/// Start step for ChildPathSequence3's enumeration; it opens a new enumerator over a child
/// collection on every call.
/// </summary>
[global::System.Serializable]
internal class ChildEnumeratorThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Collections.IEnumerator>
{
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public System.Collections.IEnumerable inputSequence;
  
  
  internal ChildEnumeratorThunk(System.Collections.IEnumerable inputSequence)
    {
    this.inputSequence = inputSequence;
  }
  
  public override System.Collections.IEnumerator Invoke(Microsoft.FSharp.Core.Unit unitVar)
  {
    return this.inputSequence.GetEnumerator();
  }
}

/// <summary>
/// Step function for ChildPathSequence3; the sequence ends when MoveNext returns false.
/// </summary>
[global::System.Serializable]
internal class ChildMoveNextPredicate : Microsoft.FSharp.Core.FSharpFunc<System.Collections.IEnumerator, bool>
{
  
  internal ChildMoveNextPredicate()
  {
  }
  
  public override bool Invoke(System.Collections.IEnumerator enumerator)
  {
    return enumerator.MoveNext();
  }
}

/// <summary>
/// Reads the current child as an object; ChildPathSequence3 casts it to TreeViewItem.
/// </summary>
[global::System.Serializable]
internal class ChildCurrentSelector : Microsoft.FSharp.Core.FSharpFunc<System.Collections.IEnumerator, object>
{
  
  internal ChildCurrentSelector()
  {
  }
  
  public override object Invoke(System.Collections.IEnumerator enumerator)
  {
    return enumerator.Current;
  }
}

/// <summary>
/// For each direct child of tvi, yields the child paired with kit.m_ak consed onto path. For
/// example, path [A] and kit.m_ak B give (c1, [B; A]) and then (c2, [B; A]). Only direct children
/// are visited; deeper levels are not reached here.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class ChildPathSequence3 : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>
{
  public System.Windows.Controls.TreeViewItem tvi;
  public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> path;
  /// <summary>
  /// Supplies the value added at the head of each yielded path, read again at every yield. The
  /// caller chooses kit; this class does not relate it to tvi.
  /// </summary>
  public BelmeVan.ucTabbleTree kit;
  public object it;
  /// <summary>
  /// Current child after the cast, kept alongside the raw it until the next call clears both.
  /// </summary>
  public System.Windows.Controls.TreeViewItem tviCh;
  
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public System.Collections.Generic.IEnumerator<object> @enum;
  
  /// <summary>
  /// Same state values as in FilePanelItemSequence: 0 not started, 1 enumerator open, 2 yielded, 3
  /// finished.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public int pc;
  
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>> current;
  
  public ChildPathSequence3(System.Windows.Controls.TreeViewItem tvi, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> path, BelmeVan.ucTabbleTree kit, object it, System.Windows.Controls.TreeViewItem tviCh, System.Collections.Generic.IEnumerator<object> @enum, int pc, System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>> current)
    {
    this.tvi = tvi;
    this.path = path;
    this.kit = kit;
    this.it = it;
    this.tviCh = tviCh;
    this.@enum = @enum;
    this.pc = pc;
    this.current = current;
  }
  
  public override int GenerateNext(ref System.Collections.Generic.IEnumerable<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>> next)
  {
    if (this.pc == 3)
    {
      this.current = null;
      return 0;
    }
    if (this.pc != 1)
    {
      if (this.pc == 2)
      {
        // Returning after a yield: both the typed and the raw reference to the previous child are
        // cleared before advancing.
        this.tviCh = null;
        this.it = default(object);
      }
      else
      {
        // Children come from tvi's own Items, read through the SourceCollection of its
        // CollectionView in the same way as the top-level items.
        System.Collections.IEnumerable source = ((System.Windows.Data.CollectionView)this.tvi.Items).SourceCollection;
        this.@enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<System.Collections.IEnumerator, object>(new ChildEnumeratorThunk(source), new ChildMoveNextPredicate(), new ChildCurrentSelector()).GetEnumerator();
        this.pc = 1;
      }
      if (this.@enum.MoveNext())
      {
        this.it = this.@enum.Current;
        this.tviCh = ((System.Windows.Controls.TreeViewItem)(this.it));
        this.pc = 2;
        // Each yield creates a new cons cell whose tail is the shared path list. The newest value
        // therefore sits at the head, so a path built level by level starts with the deepest
        // entry.
        this.current = new System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>(this.tviCh, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>.Cons(this.kit.m_ak, this.path));
        return 1;
      }
    }
    // End of children: the enumerator is disposed and cleared, and later calls return 0 at once.
    this.pc = 3;
    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<System.Object>>(this.@enum);
    this.@enum = null;
    this.pc = 3;
    this.current = null;
    return 0;
  }
  
  /// <summary>
  /// Same shutdown rules as FilePanelItemSequence.Close: pc reaches 3 before Dispose, and an
  /// exception is unwrapped and rethrown after the loop.
  /// </summary>
  public override void Close()
  {
    System.Exception ex = null;
    while (this.pc != 3)
    {
      try
      {
        if (this.pc != 0)
        {
          this.pc = 3;
          Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<System.Object>>(this.@enum);
        }
        this.pc = 3;
        this.current = null;
      }
      catch (System.Exception exception)
      {
        object obj = exception as System.Runtime.CompilerServices.RuntimeWrappedException;
        if (obj != null)
        {
          object exception2 = ((System.Runtime.CompilerServices.RuntimeWrappedException)(obj)).WrappedException;
          System.Exception exception1 = ((System.Exception)(exception2));
          ex = exception1;
        }
        else
        {
          ex = exception;
        }
      }
    }
    if (((null != ((object)ex))))
    {
      throw ex;
    }
  }
  
  /// <summary>
  /// An enumerator is open, and must be disposed, only in states 1 and 2.
  /// </summary>
  public override bool CheckClose
  {
    get
    {
      switch (this.pc) {
        case 0:
        case 3:
          return false;
        default:
          return true;
      }
    }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCode]
  public override System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>> LastGenerated
  {
    get
    {
      return this.current;
    }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCode]
  public override System.Collections.Generic.IEnumerator<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>> GetFreshEnumerator()
  {
    // The fresh instance keeps tvi, path and kit but resets the cursor fields, so every
    // enumeration rereads the children and m_ak.
    return new ChildPathSequence3(this.tvi, this.path, this.kit, null, null, null, 0, null);
  }
}

/// <summary>
/// Deferred builder returning rest followed by all pairs from ChildPathSequence3. For example, rest
/// [(x, [A])] with children c1 and c2 gives [(x, [A]); (c1, [B; A]); (c2, [B; A])] when m_ak is B
/// and path is [A].
/// </summary>
[global::System.Serializable]
internal class ChildPathListThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Collections.FSharpList<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>>
{
  public System.Windows.Controls.TreeViewItem tvi;
  public Microsoft.FSharp.Collections.FSharpList<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>> rest;
  public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> path;
  public BelmeVan.ucTabbleTree kit;
  
  
  internal ChildPathListThunk(System.Windows.Controls.TreeViewItem tvi, Microsoft.FSharp.Collections.FSharpList<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>> rest, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble> path, BelmeVan.ucTabbleTree kit)
    {
    this.tvi = tvi;
    this.rest = rest;
    this.path = path;
    this.kit = kit;
  }
  
  public override Microsoft.FSharp.Collections.FSharpList<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
  {
    // ToList runs the child sequence to the end before the append, so any cast error inside it
    // surfaces here.
    return Microsoft.FSharp.Core.Operators.op_Append<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>(this.rest, Microsoft.FSharp.Collections.SeqModule.ToList<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>(((System.Collections.Generic.IEnumerable<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>)(new ChildPathSequence3(this.tvi, this.path, this.kit, null, null, null, 0, null)))));
  }
}

/// <summary>
/// Start step used by UserPathSequence, not by ChildPathSequence3; it opens an enumerator over
/// fp.tv's source collection.
/// </summary>
[global::System.Serializable]
internal class ChildPathEnumeratorThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Collections.IEnumerator>
{
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public System.Collections.IEnumerable inputSequence;
  
  
  internal ChildPathEnumeratorThunk(System.Collections.IEnumerable inputSequence)
    {
    this.inputSequence = inputSequence;
  }
  
  public override System.Collections.IEnumerator Invoke(Microsoft.FSharp.Core.Unit unitVar)
  {
    return this.inputSequence.GetEnumerator();
  }
}

/// <summary>
/// Step function used by UserPathSequence; a false MoveNext ends that sequence.
/// </summary>
[global::System.Serializable]
internal class ChildPathMoveNextPredicate : Microsoft.FSharp.Core.FSharpFunc<System.Collections.IEnumerator, bool>
{
  
  internal ChildPathMoveNextPredicate()
  {
  }
  
  public override bool Invoke(System.Collections.IEnumerator enumerator)
  {
    return enumerator.MoveNext();
  }
}

/// <summary>
/// Current-element reader used by UserPathSequence; elements stay untyped until that sequence casts
/// them.
/// </summary>
[global::System.Serializable]
internal class ChildPathCurrentSelector : Microsoft.FSharp.Core.FSharpFunc<System.Collections.IEnumerator, object>
{
  
  internal ChildPathCurrentSelector()
  {
  }
  
  public override object Invoke(System.Collections.IEnumerator enumerator)
  {
    return enumerator.Current;
  }
}

/// <summary>
/// Yields each top-level TreeViewItem of fp.tv paired with a one-element path holding
/// uid.udWorkspaceTabble. For example, items t1 and t2 give (t1, [w]) and (t2, [w]), where w is
/// that value.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class UserPathSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>
{
  /// <summary>
  /// Source of the path value, read again at every yield rather than once at construction.
  /// </summary>
  public Tabbles_decl.userData uid;
  public BelmeVan.wnd_file_panel fp;
  public object it;
  
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public System.Collections.Generic.IEnumerator<object> @enum;
  
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public int pc;
  
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>> current;
  
  public UserPathSequence(Tabbles_decl.userData uid, BelmeVan.wnd_file_panel fp, object it, System.Collections.Generic.IEnumerator<object> @enum, int pc, System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>> current)
    {
    this.uid = uid;
    this.fp = fp;
    this.it = it;
    this.@enum = @enum;
    this.pc = pc;
    this.current = current;
  }
  
  public override int GenerateNext(ref System.Collections.Generic.IEnumerable<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>> next)
  {
    if (this.pc == 3)
    {
      this.current = null;
      return 0;
    }
    if (this.pc != 1)
    {
      if (this.pc == 2)
      {
        // After a yield only the raw element is cleared; unlike the child sequence, this class
        // keeps no typed copy of the item.
        this.it = default(object);
      }
      else
      {
        System.Collections.IEnumerable source = ((System.Windows.Data.CollectionView)this.fp.tv.Items).SourceCollection;
        this.@enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<System.Collections.IEnumerator, object>(new ChildPathEnumeratorThunk(source), new ChildPathMoveNextPredicate(), new ChildPathCurrentSelector()).GetEnumerator();
        this.pc = 1;
      }
      if (this.@enum.MoveNext())
      {
        this.it = this.@enum.Current;
        this.pc = 2;
        // Each item gets its own new one-element list. The item is cast inline, so a
        // non-TreeViewItem element throws here.
        this.current = new System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>(((System.Windows.Controls.TreeViewItem)(this.it)), Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>.Cons(this.uid.udWorkspaceTabble, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>.Empty));
        return 1;
      }
    }
    // End of the top-level items: the enumerator is disposed and cleared so that later calls
    // return 0 immediately.
    this.pc = 3;
    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<System.Object>>(this.@enum);
    this.@enum = null;
    this.pc = 3;
    this.current = null;
    return 0;
  }
  
  /// <summary>
  /// Same shutdown rules as the other sequences: pc is set to 3 first, Dispose runs if an
  /// enumerator was opened, and any exception is rethrown after the loop.
  /// </summary>
  public override void Close()
  {
    System.Exception ex = null;
    while (this.pc != 3)
    {
      try
      {
        if (this.pc != 0)
        {
          this.pc = 3;
          Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<System.Object>>(this.@enum);
        }
        this.pc = 3;
        this.current = null;
      }
      catch (System.Exception exception)
      {
        object obj = exception as System.Runtime.CompilerServices.RuntimeWrappedException;
        if (obj != null)
        {
          object exception2 = ((System.Runtime.CompilerServices.RuntimeWrappedException)(obj)).WrappedException;
          System.Exception exception1 = ((System.Exception)(exception2));
          ex = exception1;
        }
        else
        {
          ex = exception;
        }
      }
    }
    if (((null != ((object)ex))))
    {
      throw ex;
    }
  }
  
  /// <summary>
  /// Returns true only while an enumerator is open (states 1 and 2).
  /// </summary>
  public override bool CheckClose
  {
    get
    {
      switch (this.pc) {
        case 0:
        case 3:
          return false;
        default:
          return true;
      }
    }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCode]
  public override System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>> LastGenerated
  {
    get
    {
      return this.current;
    }
  }
  
  [global::System.Diagnostics.DebuggerNonUserCode]
  public override System.Collections.Generic.IEnumerator<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>> GetFreshEnumerator()
  {
    // Starts a new enumeration with the same uid and fp and a reset cursor.
    return new UserPathSequence(this.uid, this.fp, null, null, 0, null);
  }
}

/// <summary>
/// Deferred builder returning a new list of (top-level item, [uid.udWorkspaceTabble]) pairs each
/// time it is invoked.
/// </summary>
[global::System.Serializable]
internal class UserPathListThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Collections.FSharpList<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>>
{
  public Tabbles_decl.userData uid;
  public BelmeVan.wnd_file_panel fp;
  
  
  internal UserPathListThunk(Tabbles_decl.userData uid, BelmeVan.wnd_file_panel fp)
    {
    this.uid = uid;
    this.fp = fp;
  }
  
  public override Microsoft.FSharp.Collections.FSharpList<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
  {
    return Microsoft.FSharp.Collections.SeqModule.ToList<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>(((System.Collections.Generic.IEnumerable<System.Tuple<System.Windows.Controls.TreeViewItem, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.phTabble>>>)(new UserPathSequence(this.uid, this.fp, null, null, 0, null))));
  }
}

/// <summary>
/// Reads Misc.gShowTagsOfSubordinateUsers when invoked, not when created, so a later change to the
/// flag is seen by calls made after it.
/// </summary>
[global::System.Serializable]
internal class ShowTagsThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>
{
  
  internal ShowTagsThunk()
  {
  }
  
  public override bool Invoke(Microsoft.FSharp.Core.Unit unitVar0)
  {
    return Misc.gShowTagsOfSubordinateUsers;
  }
}

/// <summary>
/// Returns tviParent's IsExpanded as it is at call time. The closure holds a reference to the item,
/// not a copy of its state.
/// </summary>
[global::System.Serializable]
internal class ParentExpandedThunk : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, bool>
{
  public System.Windows.Controls.TreeViewItem tviParent;
  
  
  internal ParentExpandedThunk(System.Windows.Controls.TreeViewItem tviParent)
    {
    this.tviParent = tviParent;
  }
  
  public override bool Invoke(Microsoft.FSharp.Core.Unit unitVar0)
  {
    return this.tviParent.IsExpanded;
  }
}

/// <summary>
/// Bridges a function that takes a sequence to callers that pass an F# list. FSharpList implements
/// IEnumerable, so the list is passed to Continuation unchanged and its result is returned.
/// </summary>
[global::System.Serializable]
internal class ListConsumerAdapter : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>, Microsoft.FSharp.Core.Unit>
{
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>, Microsoft.FSharp.Core.Unit> Continuation;
  
  
  internal ListConsumerAdapter(Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>, Microsoft.FSharp.Core.Unit> Continuation)
    {
    this.Continuation = Continuation;
  }
  
  public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, bool>> arg60)
  {
    return this.Continuation.Invoke(arg60);
  }
}

[global::System.Serializable]
internal partial class TreeItemStyleClosure : Microsoft.FSharp.Core.FSharpFunc<System.Windows.Style, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>, Microsoft.FSharp.Core.Unit>>
{
  /// <summary>
  /// Curried function that takes a Style and then a sequence of (optional item, flag) pairs.
  /// ListConsumerAdapter has the shape needed to offer its second stage to callers that hold an F#
  /// list of such pairs.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public Microsoft.FSharp.Core.FSharpFunc<System.Windows.Style, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>, Microsoft.FSharp.Core.Unit>> Inner;
  
  
  internal TreeItemStyleClosure(Microsoft.FSharp.Core.FSharpFunc<System.Windows.Style, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.IEnumerable<System.Tuple<Microsoft.FSharp.Core.FSharpOption<System.Windows.Controls.TreeViewItem>, bool>>, Microsoft.FSharp.Core.Unit>> Inner)
    {
    this.Inner = Inner;
  }
}

}
