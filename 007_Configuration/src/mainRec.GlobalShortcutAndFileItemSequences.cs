/*
 * Bridges F# functions and sequences to WPF events and collections for the file panel and the
 * global shortcut setup. Adapters hold curried F# callbacks and expose an Invoke that fits
 * EventHandler or KeyEventHandler. Small function objects add such a handler to a file panel's
 * PreviewKeyDown or remove it. A handler registers the global shortcut on the hidden window and
 * turns the setting off if that fails. Several resumable sequence classes walk panel children or
 * file panel data: each GenerateNext call advances an integer State, stores the value in current,
 * and returns 1 for an item or 0 at the end, while Close disposes any enumerators that State says
 * are still open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec {
/// <summary>
/// Holds a curried F# callback so that its Invoke method can be the target of an EventHandler
/// delegate. InvokeFast passes sender and arguments in one call instead of applying them one at a
/// time.
/// </summary>
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class EventHandlerAdapter2 {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
  internal void Invoke(object sender, EventArgs e) {
    FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback,sender,e);
  }
  
  public EventHandlerAdapter2(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
    this.callback = callback;
  }
  
}
/// <summary>
/// Turns an F# callback into a new EventHandler. Every call creates a separate adapter, so two
/// calls with the same callback give delegates that are not equal and cannot remove each other from
/// an event.
/// </summary>
[Serializable]
internal class EventHandlerFactory6 : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler> {
  public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
    return new EventHandler(new EventHandlerAdapter2(callback).Invoke);
  }
}
/// <summary>
/// Event handler that registers the global shortcut when configFile.gGlobalShortcutAltC is set. It
/// needs the hidden window: when HiddenWindowHandle is None, nothing is tried and the setting stays
/// on.
/// </summary>
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class GlobalShortcutInitializer {
  internal void Invoke(object sender, EventArgs e) {
    if (configFile.gGlobalShortcutAltC) {
      FSharpOption<IntPtr> option = wndInvisible.HiddenWindowHandle;
      // A null FSharpOption is None, meaning the hidden window has no handle yet.
      if (null != option) {
        IntPtr value = option.Value;
        bool flag = Misc.myRegisterHotKey(value);
        // On failure the user sees an error popup with an empty action list, and the setting is
        // switched off in memory so later checks treat the shortcut as disabled. Success leaves
        // the setting unchanged.
        if (!flag) {
          popup.showPopup2(Resource1.infoShort, Resource1.couldNotInitializeGlobalAltC, ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>(), popupKind.PkNormal, Misc.popupColor.PopupColorError, null, ListModule.Empty<phTag>());
          configFile.gGlobalShortcutAltC = false;
          return;
        }
        else {
          return;
        }
      }
      else {
        return;
      }
    }
    else {
      return;
    }
  }
  
}
/// <summary>
/// Adds the given key handler to the panel's PreviewKeyDown, the tunnelling phase that runs before
/// child controls see the key. Returns null, which is the F# unit value.
/// </summary>
[Serializable]
internal class FilePanelKeyDownSubscriber : FSharpFunc<KeyEventHandler, Unit> {
  public wnd_file_panel fp;
  public override Unit Invoke(KeyEventHandler eventDelegate) {
    this.fp.PreviewKeyDown += eventDelegate;
    return null;
  }
  
  internal FilePanelKeyDownSubscriber(wnd_file_panel fp) {
    this.fp = fp;
  }
  
}
/// <summary>
/// Removes a handler from PreviewKeyDown. Removal only works with the same delegate that was added,
/// or an equal one, so keep the delegate from KeyEventHandlerFactory3 rather than building a new
/// one.
/// </summary>
[Serializable]
internal class FilePanelKeyDownUnsubscriber : FSharpFunc<KeyEventHandler, Unit> {
  public wnd_file_panel fp;
  public override Unit Invoke(KeyEventHandler eventDelegate) {
    this.fp.PreviewKeyDown -= eventDelegate;
    return null;
  }
  
  internal FilePanelKeyDownUnsubscriber(wnd_file_panel fp) {
    this.fp = fp;
  }
  
}
/// <summary>
/// Key-event counterpart of EventHandlerAdapter2. Its Invoke fits KeyEventHandler and passes the
/// same KeyEventArgs object on, so setting e.Handled inside the callback reaches WPF.
/// </summary>
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class KeyEventAdapter {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback;
  internal void Invoke(object sender, KeyEventArgs e) {
    FSharpFunc<object, KeyEventArgs>.InvokeFast<Unit>(this.callback,sender,e);
  }
  
  public KeyEventAdapter(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback) {
    this.callback = callback;
  }
  
}
/// <summary>
/// Wraps an F# key callback in a fresh KeyEventHandler. As with the EventHandler version, each call
/// gives a distinct delegate.
/// </summary>
[Serializable]
internal class KeyEventHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler> {
  public override KeyEventHandler Invoke(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback) {
    return new KeyEventHandler(new KeyEventAdapter(callback).Invoke);
  }
}
/// <summary>
/// These three function objects feed RuntimeHelpers.EnumerateFromFunctions. This one opens the
/// non-generic enumerator of a UIElementCollection, the next one advances it, and the third casts
/// Current to UIElement, which gives a typed IEnumerable&lt;UIElement&gt;.
/// </summary>
[Serializable]
internal class ChildrenEnumeratorFactory5 : FSharpFunc<Unit, IEnumerator> {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public UIElementCollection inputSequence;
  public override IEnumerator Invoke(Unit unitVar) {
    return this.inputSequence.GetEnumerator();
  }
  
  internal ChildrenEnumeratorFactory5(UIElementCollection inputSequence) {
    this.inputSequence = inputSequence;
  }
  
}
[Serializable]
internal class ChildrenMoveNext : FSharpFunc<IEnumerator, bool> {
  public override bool Invoke(IEnumerator enumerator) {
    return enumerator.MoveNext();
  }
}
[Serializable]
internal class ChildrenCurrentElement : FSharpFunc<IEnumerator, UIElement> {
  public override UIElement Invoke(IEnumerator enumerator) {
    return (UIElement)enumerator.Current;
  }
}
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class PanelFileItemSequence : GeneratedSequenceBase<i_file_item> {
  public Panel ParentPanel;
  public UIElement CurrentChild;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public object matchValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public IEnumerator<UIElement> @enum;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public i_file_item CurrentFileItem;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public IEnumerator<i_file_item> enum0;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int State;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public i_file_item current;
  public override int GenerateNext(ref IEnumerable<i_file_item> next) {
    switch (this.State) {
      // Entering in state 1 ends the sequence without reading more children.
      case 1:
        return this.FinishOuter();
      case 2:
        this.ReleaseInner();
        break;
      // Resuming after a yield. The singleton has no second item, so TryYieldInner fails and the
      // child is released before the loop goes on.
      case 3:
        this.CurrentFileItem = null;
        if (this.TryYieldInner()) {
          return 1;
        }
        this.ReleaseInner();
        break;
      case 4:
        this.current = null;
        return 0;
      default: {
        // Children is read on the first call, not when the sequence is built, so it reflects the
        // panel at that moment.
        UIElementCollection a = this.ParentPanel.Children;
        this.@enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, UIElement>(new ChildrenEnumeratorFactory5(a),new ChildrenMoveNext(),new ChildrenCurrentElement()).GetEnumerator();
        this.State = 1;
        break;
      }
    }
    while (this.@enum.MoveNext()) {
      this.CurrentChild = this.@enum.Current;
      this.matchValue = this.CurrentChild;
      // The as cast gives null for children that do not implement i_file_item. Those become an
      // empty inner sequence and produce nothing.
      i_file_item b = this.matchValue as i_file_item;
      IEnumerable<i_file_item> f;
      if (null != b) {
        i_file_item c = b;
        f = SeqModule.Singleton<i_file_item>(c);
      }
      else {
        f = SeqModule.Empty<i_file_item>();
      }
      this.enum0 = f.GetEnumerator();
      this.State = 2;
      if (this.TryYieldInner()) {
        return 1;
      }
      this.ReleaseInner();
    }
    return this.FinishOuter();
  }
  
  /// <summary>
  /// Advances the inner enumerator. On success it stores the item in both CurrentFileItem and
  /// current and sets state 3, so the next call resumes there.
  /// </summary>
  private bool TryYieldInner() {
    if (this.enum0.MoveNext()) {
      this.CurrentFileItem = this.enum0.Current;
      this.State = 3;
      this.current = this.CurrentFileItem;
      return true;
    }
    return false;
  }
  
  /// <summary>
  /// Drops back to state 1, disposes the inner enumerator and clears the per-child fields, so a
  /// released child is no longer referenced from here.
  /// </summary>
  private void ReleaseInner() {
    this.State = 1;
    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<i_file_item>>(this.enum0);
    this.enum0 = null;
    this.matchValue = null;
    this.CurrentChild = null;
  }
  
  /// <summary>
  /// Final step. It disposes the child enumerator, clears current and returns 0; state 4 makes
  /// every later call return 0 at once.
  /// </summary>
  private int FinishOuter() {
    this.State = 4;
    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(this.@enum);
    this.@enum = null;
    this.current = null;
    return 0;
  }
  
  /// <summary>
  /// Disposes open enumerators when enumeration stops early. State changes before each Dispose, so
  /// a throwing Dispose is not repeated and the loop still reaches 4. A caught
  /// RuntimeWrappedException is replaced by its wrapped object, and the last exception caught is
  /// rethrown after cleanup.
  /// </summary>
  public override void Close() {
    Exception exception = null;
    while (this.State != 4) {
      try {
        if (this.State != 0 && this.State != 1) {
          this.State = 1;
          LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<i_file_item>>(this.enum0);
        }
        if (this.State == 1) {
          this.State = 4;
          LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(this.@enum);
        }
        this.State = 4;
        this.current = null;
      }
      catch (Exception e) {
        object a = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
        exception = (Exception)a;
      }
    }
    if (null != exception) {
      throw exception;
    }
  }
  
  /// <summary>
  /// Tells whether Close has work to do: true only after the first call and before the end.
  /// </summary>
  public override bool CheckClose {
    get {
      return this.State != 0 && this.State != 4;
    }
  }
  
  public override i_file_item LastGenerated {
    [DebuggerNonUserCode]
    get {
      return this.current;
    }
  }
  
  /// <summary>
  /// Each enumeration gets a new instance in state 0 that shares only ParentPanel, so separate
  /// enumerations keep separate state.
  /// </summary>
  [DebuggerNonUserCode]
  public override IEnumerator<i_file_item> GetFreshEnumerator() {
    return new PanelFileItemSequence(this.ParentPanel, null, null, null, null, null, 0, null);
  }
  
  public PanelFileItemSequence(Panel parentPanel, UIElement currentChild, object matchValue, IEnumerator<UIElement> @enum, i_file_item currentFileItem, IEnumerator<i_file_item> enum0, int state, i_file_item current) {
    this.ParentPanel = parentPanel;
    this.CurrentChild = currentChild;
    this.matchValue = matchValue;
    this.@enum = @enum;
    this.CurrentFileItem = currentFileItem;
    this.enum0 = enum0;
    this.State = state;
    this.current = current;
  }
  
}
/// <summary>
/// True only for CtFile entries whose file info marks a directory; CtUrl and CtGen give false.
/// Every case other than CtUrl and CtGen is handled as CtFile.
/// </summary>
[Serializable]
internal class FileDirectoryPredicate : FSharpFunc<ctInDbFormat, bool> {
  public override bool Invoke(ctInDbFormat ct) {
    ctInDbFormat.CtFile a;
    ctInDbFormat b = ct;
    if (!(b is ctInDbFormat.CtUrl || b is ctInDbFormat.CtGen)) {
      a = (ctInDbFormat.CtFile)ct;
      return a.Item.fiIsDir;
    }
    else {
      return false;
    }
  }
}
/// <summary>
/// F# function object that returns the sa_ak field of an ActiveTabbleEntry.
/// </summary>
[Serializable]
internal class TabbleSelector2 : FSharpFunc<ActiveTabbleEntry, phTabble> {
  public override phTabble Invoke(ActiveTabbleEntry sa) {
    return sa.sa_ak;
  }
}
/// <summary>
/// Lazily yields the fileInDbFormat of each entry in FilePanel.selected_cts that is a CtFile marked
/// as a directory, in selection order, using the same test as FileDirectoryPredicate. States are 0
/// not started, 1 enumerating, 2 just yielded and 3 finished. Example: the selection [CtUrl u,
/// CtFile dir D, CtFile file F] yields only D.
/// </summary>
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class SelectedFileSequence : GeneratedSequenceBase<fileInDbFormat> {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public wnd_file_panel FilePanel;
  public ctInDbFormat CurrentContent;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public ctInDbFormat.CtFile unionCase;
  public fileInDbFormat FileEntry;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public IEnumerator<ctInDbFormat> @enum;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int State;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public fileInDbFormat current;
  /// <summary>
  /// selected_cts is read on the first call. After a yield (state 2), the per-item fields are
  /// cleared and the while loop resumes with MoveNext. A call that enters in state 1 skips the loop
  /// and finishes.
  /// </summary>
  public override int GenerateNext(ref IEnumerable<fileInDbFormat> next) {
    bool iterate = true;
    switch (this.State) {
      case 1:
        iterate = false;
        break;
      case 2:
        this.FileEntry = null;
        this.unionCase = null;
        this.CurrentContent = null;
        break;
      case 3:
        this.current = null;
        return 0;
      default:
        this.@enum = ((IEnumerable<ctInDbFormat>)this.FilePanel.selected_cts).GetEnumerator();
        this.State = 1;
        break;
    }
    while (iterate && this.@enum.MoveNext()) {
      this.CurrentContent = this.@enum.Current;
      ctInDbFormat b = this.CurrentContent;
      // Anything that is neither CtUrl nor CtGen is cast to CtFile.
      if (!(b is ctInDbFormat.CtUrl || b is ctInDbFormat.CtGen)) {
        this.unionCase = (ctInDbFormat.CtFile)this.CurrentContent;
        this.FileEntry = this.unionCase.Item;
        // Only directories are yielded. Plain files are cleared and skipped without returning.
        if (this.FileEntry.fiIsDir) {
          this.State = 2;
          this.current = this.FileEntry;
          return 1;
        }
        this.FileEntry = null;
        this.unionCase = null;
      }
      this.CurrentContent = null;
    }
    // Reached when the selection runs out. The enumerator is disposed once, and state 3 makes
    // later calls return 0.
    this.State = 3;
    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
    this.@enum = null;
    this.current = null;
    return 0;
  }
  
  /// <summary>
  /// Disposes the selection enumerator if enumeration began. State is set to 3 before Dispose, so a
  /// throwing Dispose still ends the loop, and its exception, unwrapped, is rethrown afterwards.
  /// </summary>
  public override void Close() {
    Exception exception = null;
    while (this.State != 3) {
      try {
        if (this.State != 0) {
          this.State = 3;
          LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<ctInDbFormat>>(this.@enum);
        }
        this.State = 3;
        this.current = null;
      }
      catch (Exception e) {
        object a = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
        exception = (Exception)a;
      }
    }
    if (null != exception) {
      throw exception;
    }
  }
  
  /// <summary>
  /// True while the selection enumerator may still be open.
  /// </summary>
  public override bool CheckClose {
    get {
      return this.State != 0 && this.State != 3;
    }
  }
  
  public override fileInDbFormat LastGenerated {
    [DebuggerNonUserCode]
    get {
      return this.current;
    }
  }
  
  /// <summary>
  /// Each enumeration gets a fresh instance in state 0 that shares only the panel.
  /// </summary>
  [DebuggerNonUserCode]
  public override IEnumerator<fileInDbFormat> GetFreshEnumerator() {
    return new SelectedFileSequence(this.FilePanel, null, null, null, null, 0, null);
  }
  
  public SelectedFileSequence(
    wnd_file_panel filePanel, ctInDbFormat currentContent, ctInDbFormat.CtFile unionCase, fileInDbFormat fileEntry, IEnumerator<ctInDbFormat> @enum, int state, fileInDbFormat current
  ) {
    this.FilePanel = filePanel;
    this.CurrentContent = currentContent;
    this.unionCase = unionCase;
    this.FileEntry = fileEntry;
    this.@enum = @enum;
    this.State = state;
    this.current = current;
  }
  
}
/// <summary>
/// Lazily yields atdAt.at_ak for each entry in FilePanel.ats, one output per entry in order. States
/// are 0 not started, 1 enumerating, 2 just yielded and 3 finished.
/// </summary>
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed class ActiveTabbleSequence : GeneratedSequenceBase<phTabble> {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public wnd_file_panel FilePanel;
  public activeTabbleAndData ActiveTabble;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public IEnumerator<activeTabbleAndData> @enum;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int State;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public phTabble current;
  /// <summary>
  /// Every element gives an output, so a single if takes the place of a loop and each call does at
  /// most one MoveNext. An empty ats goes straight from state 0 to 3 and returns 0 on the first
  /// call.
  /// </summary>
  public override int GenerateNext(ref IEnumerable<phTabble> next) {
    bool iterate = true;
    switch (this.State) {
      case 1:
        iterate = false;
        break;
      case 2:
        this.ActiveTabble = null;
        break;
      case 3:
        this.current = null;
        return 0;
      default:
        this.@enum = ((IEnumerable<activeTabbleAndData>)this.FilePanel.ats).GetEnumerator();
        this.State = 1;
        break;
    }
    if (iterate && this.@enum.MoveNext()) {
      this.ActiveTabble = this.@enum.Current;
      this.State = 2;
      this.current = this.ActiveTabble.atdAt.at_ak;
      return 1;
    }
    this.State = 3;
    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
    this.@enum = null;
    this.current = null;
    return 0;
  }
  
  /// <summary>
  /// Disposes the ats enumerator if enumeration started. A Dispose failure is rethrown, unwrapped,
  /// once state reaches 3.
  /// </summary>
  public override void Close() {
    Exception exception = null;
    while (this.State != 3) {
      try {
        if (this.State != 0) {
          this.State = 3;
          LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
        }
        this.State = 3;
        this.current = null;
      }
      catch (Exception e) {
        object a = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
        exception = (Exception)a;
      }
    }
    if (null != exception) {
      throw exception;
    }
  }
  
  public override bool CheckClose {
    get {
      return this.State != 0 && this.State != 3;
    }
  }
  
  public override phTabble LastGenerated {
    [DebuggerNonUserCode]
    get {
      return this.current;
    }
  }
  
  [DebuggerNonUserCode]
  public override IEnumerator<phTabble> GetFreshEnumerator() {
    return new ActiveTabbleSequence(this.FilePanel, null, null, 0, null);
  }
  
  public ActiveTabbleSequence(wnd_file_panel filePanel, activeTabbleAndData activeTabble, IEnumerator<activeTabbleAndData> @enum, int state, phTabble current) {
    this.FilePanel = filePanel;
    this.ActiveTabble = activeTabble;
    this.@enum = @enum;
    this.State = state;
    this.current = current;
  }
  
}
/// <summary>
/// Same trio as ChildrenEnumeratorFactory5 and its two partners: open, advance and read a
/// UIElementCollection enumerator for EnumerateFromFunctions.
/// </summary>
[Serializable]
internal class ChildrenEnumeratorSource : FSharpFunc<Unit, IEnumerator> {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public UIElementCollection inputSequence;
  public override IEnumerator Invoke(Unit unitVar) {
    return this.inputSequence.GetEnumerator();
  }
  
  internal ChildrenEnumeratorSource(UIElementCollection inputSequence) {
    this.inputSequence = inputSequence;
  }
  
}
[Serializable]
internal class ChildrenSourceMoveNext : FSharpFunc<IEnumerator, bool> {
  public override bool Invoke(IEnumerator enumerator) {
    return enumerator.MoveNext();
  }
}
[Serializable]
internal class ChildrenSourceCurrentElement : FSharpFunc<IEnumerator, UIElement> {
  public override UIElement Invoke(IEnumerator enumerator) {
    return (UIElement)enumerator.Current;
  }
}
[Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.Closure)]
internal sealed partial class PanelFileItemSeq : GeneratedSequenceBase<i_file_item> {
  public Panel Panel;
  public UIElement Child;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public object matchValue;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public IEnumerator<UIElement> @enum;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public i_file_item CurrentFileItem;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public IEnumerator<i_file_item> enum0;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int State;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public i_file_item current;
  /// <summary>
  /// Every field is passed in, so an instance can be made in state 0 with null fields, as
  /// PanelFileItemSequence.GetFreshEnumerator does for its own type.
  /// </summary>
  public PanelFileItemSeq(
    Panel panel, UIElement child, object matchValue, IEnumerator<UIElement> @enum, i_file_item currentFileItem, IEnumerator<i_file_item> enum0, int state, i_file_item current
  ) {
    this.Panel = panel;
    this.Child = child;
    this.matchValue = matchValue;
    this.@enum = @enum;
    this.CurrentFileItem = currentFileItem;
    this.enum0 = enum0;
    this.State = state;
    this.current = current;
  }
}
}
