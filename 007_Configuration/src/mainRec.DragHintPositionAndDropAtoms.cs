/*
 * Connects WPF drag, drop and mouse-leave events on a file panel window to F# callbacks, moves the
 * drag hint windows along with the cursor, and enumerates tabbles from drag data or from the
 * panel. Each event is wired through three pieces: an add class, a remove class that must target
 * the same object, and a factory that turns a curried F# callback into a WPF delegate through a
 * forwarder whose Invoke calls InvokeFast. DragOverPositionHandler reads the cursor over the tree
 * and queues a ScrollStateUpdater through execInThread, which replaces the global smooth-scroll
 * state. MouseLeaveResetHandler resets global mouse-button state. The two sequence classes are
 * GeneratedSequenceBase state machines: one yields apAk from each entry of a drag data object, the
 * other yields the panel's matching Pts tabbles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Controls; 
using System.Windows;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec {

  /// <summary>
  /// Turns a curried F# callback, taking the sender first and then the DragEventArgs, into a WPF
  /// DragEventHandler. Each call wraps the callback in a new DragOverDispatchClosure, and that
  /// object's Invoke becomes the delegate's target.
  /// </summary>
  [Serializable]
  internal class DragEventHandlerFactory6 : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>>,DragEventHandler> {
    public override DragEventHandler Invoke (Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback)
      {return new DragEventHandler((new DragOverDispatchClosure(callback)).Invoke);}
  }
  /// <summary>
  /// Deferred action that DragOverPositionHandler passes to execInThread. It keeps only the panel
  /// and the measured point, so the event arguments are not needed by the time it runs.
  /// </summary>
  [Serializable]
  internal class ScrollStateUpdater : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit> {
    public BelmeVan.wnd_file_panel fp;
    /// <summary>
    /// When DragOverPositionHandler builds this, it is always Some, and it holds a point measured
    /// relative to fp.svTree, not relative to the panel window.
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<System.Windows.Point> posTree;
    public ScrollStateUpdater(BelmeVan.wnd_file_panel fp,Microsoft.FSharp.Core.FSharpOption<System.Windows.Point> posTree) {
      this.fp = fp; this.posTree = posTree; }
    public override Microsoft.FSharp.Core.Unit Invoke (Microsoft.FSharp.Core.Unit unitVar0)
      {
       // Replaces the global smooth-scroll state with one tied to this panel and the recorded tree
       // position. Any previous state is overwritten.
       Misc.g_smooth_scroll_state = Misc.smooth_scroll_state.NewSssMousePosDependentFp(this.fp,this.posTree,null);
       return null;}
  }
  /// <summary>
  /// DragOver handler that measures the cursor against the panel's svTree, so the stored position
  /// is in tree coordinates. It leaves e.Handled unchanged, so other DragOver handlers on the same
  /// panel still run.
  /// </summary>
  [Serializable,CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DragOverPositionHandler {
    public BelmeVan.wnd_file_panel fp;
    public DragOverPositionHandler(BelmeVan.wnd_file_panel fp) {
      this.fp = fp; }
    internal void Invoke (Object sender,DragEventArgs e) 
      {Microsoft.FSharp.Core.FSharpOption<System.Windows.Point> posTree = Microsoft.FSharp.Core.FSharpOption<System.Windows.Point>.Some(e.GetPosition((IInputElement) fp.svTree));
       // Only the captured panel and position are handed to execInThread. The DragEventArgs itself
       // is not kept.
       Misc.execInThread.Invoke(new ScrollStateUpdater(fp,posTree));
 }
  }
  /// <summary>
  /// Add half of the fp.DragOver wrapper. DragWindowDetach must be given the same fp, or removing
  /// the handler leaves it attached to the first panel.
  /// </summary>
  [Serializable]
  internal class AddDragOverHandler : Microsoft.FSharp.Core.FSharpFunc<DragEventHandler,Microsoft.FSharp.Core.Unit> {
    public BelmeVan.wnd_file_panel fp;
    public AddDragOverHandler(BelmeVan.wnd_file_panel fp) {
      this.fp = fp; }
    public override Microsoft.FSharp.Core.Unit Invoke (DragEventHandler eventDelegate)
      {this.fp.DragOver += eventDelegate;
       return null;}
  }
  /// <summary>
  /// Remove half that pairs with AddDragOverHandler. It removes exactly the delegate instance the
  /// factory produced when the handler was added.
  /// </summary>
  [Serializable]
  internal class DragWindowDetach : Microsoft.FSharp.Core.FSharpFunc<DragEventHandler,Microsoft.FSharp.Core.Unit> {
    public BelmeVan.wnd_file_panel fp;
    public DragWindowDetach(BelmeVan.wnd_file_panel fp) {
      this.fp = fp; }
    public override Microsoft.FSharp.Core.Unit Invoke (DragEventHandler eventDelegate)
      {this.fp.DragOver -= eventDelegate;
       return null;}
  }
  /// <summary>
  /// Target object for the DragOver delegate. The curried callback receives sender and e in a
  /// single InvokeFast call rather than through two partial applications.
  /// </summary>
  [Serializable,CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DragOverDispatcher {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback;
    public DragOverDispatcher(Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback) {
      this.callback = callback; }
    internal void Invoke (Object sender,DragEventArgs e) 
      {Microsoft.FSharp.Core.FSharpFunc<Object,DragEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback,sender,e);}
  }
  /// <summary>
  /// Each call creates a new DragOverDispatcher, so every F# handler added to DragOver gets its own
  /// delegate instance. That same instance is later passed to the remove half.
  /// </summary>
  [Serializable]
  internal class DragOverDispatcherFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>>,DragEventHandler> {
    public override DragEventHandler Invoke (Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback)
      {return new DragEventHandler((new DragOverDispatcher(callback)).Invoke);}
  }
  /// <summary>
  /// DragOver handler that positions all five hint windows. It sets e.Handled first, so handlers
  /// further along the route that do not ask for handled events do not see this DragOver.
  /// </summary>
  [Serializable,CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DragExplanationPositioner {
    public BelmeVan.wnd_file_panel fp;
    public DragExplanationPositioner(BelmeVan.wnd_file_panel fp) {
      this.fp = fp; }
    internal void Invoke (Object sender,DragEventArgs e) 
      {e.Handled = true; 
       // The cursor is read in panel coordinates and then turned into screen coordinates with
       // PointToScreen. The offset is added only after this step, so it applies on screen and not
       // inside the panel.
       Point pointInFpCoords = e.GetPosition((IInputElement) fp); 
       Point pointInScreenCoords = fp.PointToScreen(pointInFpCoords); 
       // Puts the hint 40 to the left of and 40 below the cursor in screen coordinates. A cursor
       // at screen (600, 350) gives (560, 390) before each window's own adjustment.
       Point newPos = System.Windows.Point.Add(pointInScreenCoords,new System.Windows.Vector(-40.0,40.0)); 
       // Each hint window is adjusted separately because the adjustment takes the window, so the
       // five positions may differ.
       Point dragAtbAdjustedPos = Misc.drag_explan_adjust_pos(newPos,fp.wnd_drag_atb); 
       // Each window gets its own adjusted point from the same newPos, so each window can be
       // nudged differently by drag_explan_adjust_pos.
       Point dragItbAdjustedPos = Misc.drag_explan_adjust_pos(newPos,fp.wnd_drag_itb); 
       Point dragFileAdjustedPos = Misc.drag_explan_adjust_pos(newPos,fp.wnd_drag_file); 
       Point dragFilePanelAdjustedPos = Misc.drag_explan_adjust_pos(newPos,fp.wnd_drag_file_panel); 
       Point dragTabbleAdjustedPos = Misc.drag_explan_adjust_pos(newPos,fp.wnd_drag_tabble); 
       // Left and Top are written only when they change, so repeated DragOver events at the same
       // spot leave the windows where they are.
       if ((fp.wnd_drag_atb.Left != dragAtbAdjustedPos.X)) 
         {fp.wnd_drag_atb.Left = dragAtbAdjustedPos.X;} 
       if ((fp.wnd_drag_atb.Top != dragAtbAdjustedPos.Y)) 
         {fp.wnd_drag_atb.Top = dragAtbAdjustedPos.Y;} 
       if ((fp.wnd_drag_itb.Left != dragItbAdjustedPos.X)) 
         {fp.wnd_drag_itb.Left = dragItbAdjustedPos.X;} 
       if ((fp.wnd_drag_itb.Top != dragItbAdjustedPos.Y)) 
         {fp.wnd_drag_itb.Top = dragItbAdjustedPos.Y;} 
       if ((fp.wnd_drag_file.Left != dragFileAdjustedPos.X)) 
         {fp.wnd_drag_file.Left = dragFileAdjustedPos.X;} 
       if ((fp.wnd_drag_file.Top != dragFileAdjustedPos.Y)) 
         {fp.wnd_drag_file.Top = dragFileAdjustedPos.Y;} 
       if ((fp.wnd_drag_file_panel.Left != dragFilePanelAdjustedPos.X)) 
         {fp.wnd_drag_file_panel.Left = dragFilePanelAdjustedPos.X;} 
       if ((fp.wnd_drag_file_panel.Top != dragFilePanelAdjustedPos.Y)) 
         {fp.wnd_drag_file_panel.Top = dragFilePanelAdjustedPos.Y;} 
       if ((fp.wnd_drag_tabble.Left != dragTabbleAdjustedPos.X)) 
         {fp.wnd_drag_tabble.Left = dragTabbleAdjustedPos.X;} 
       if ((fp.wnd_drag_tabble.Top != dragTabbleAdjustedPos.Y)) 
         {fp.wnd_drag_tabble.Top = dragTabbleAdjustedPos.Y;} 
 }
  }
  /// <summary>
  /// Add half of the fp.MouseLeave wrapper, paired with MouseWindowDetach on the same panel.
  /// </summary>
  [Serializable]
  internal class AddMouseLeaveHandler3 : Microsoft.FSharp.Core.FSharpFunc<MouseEventHandler,Microsoft.FSharp.Core.Unit> {
    public BelmeVan.wnd_file_panel fp;
    public AddMouseLeaveHandler3(BelmeVan.wnd_file_panel fp) {
      this.fp = fp; }
    public override Microsoft.FSharp.Core.Unit Invoke (MouseEventHandler eventDelegate)
      {this.fp.MouseLeave += eventDelegate;
       return null;}
  }
  /// <summary>
  /// Remove half for fp.MouseLeave. It detaches the delegate instance that
  /// MouseEventDispatcherFactory produced.
  /// </summary>
  [Serializable]
  internal class MouseWindowDetach : Microsoft.FSharp.Core.FSharpFunc<MouseEventHandler,Microsoft.FSharp.Core.Unit> {
    public BelmeVan.wnd_file_panel fp;
    public MouseWindowDetach(BelmeVan.wnd_file_panel fp) {
      this.fp = fp; }
    public override Microsoft.FSharp.Core.Unit Invoke (MouseEventHandler eventDelegate)
      {this.fp.MouseLeave -= eventDelegate;
       return null;}
  }
  /// <summary>
  /// Forwards a MouseLeave to the curried F# callback, passing sender and e in one InvokeFast call.
  /// </summary>
  [Serializable,CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class MouseEventDispatcher {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback;
    public MouseEventDispatcher(Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback) {
      this.callback = callback; }
    internal void Invoke (Object sender,MouseEventArgs e) 
      {Microsoft.FSharp.Core.FSharpFunc<Object,MouseEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback,sender,e);}
  }
  /// <summary>
  /// Each call builds a separate MouseEventDispatcher, so the WPF delegate for each subscribed
  /// callback is distinct.
  /// </summary>
  [Serializable]
  internal class MouseEventDispatcherFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>>,MouseEventHandler> {
    public override MouseEventHandler Invoke (Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<MouseEventArgs,Microsoft.FSharp.Core.Unit>> callback)
      {return new MouseEventHandler((new MouseEventDispatcher(callback)).Invoke);}
  }
  /// <summary>
  /// Runs when the pointer leaves the panel. It writes released into both global button states,
  /// restores the arrow cursor on svFiles and hides the volatile selection rectangle. After this,
  /// both states read released even if a button is still physically held down.
  /// </summary>
  [Serializable,CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class MouseLeaveResetHandler {
    public BelmeVan.wnd_file_panel fp;
    public MouseLeaveResetHandler(BelmeVan.wnd_file_panel fp) {
      this.fp = fp; }
    internal void Invoke (Object sender,MouseEventArgs e) 
      {MiscAfterDb2.g_right_mouse_button_state_fp = MiscAfterDb2.right_mouse_button_state_fp.Rmbfp_released;
       this.fp.svFiles.Cursor = Cursors.Arrow;
       this.fp.rect_selected_files_volatile_.Visibility = System.Windows.Visibility.Hidden;
       MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.Lmf_released;
       e.Handled = true;}
  }
  /// <summary>
  /// Add half for Drop on a DockPanel that is passed in, not on the panel window.
  /// DragMainBodyDetach must receive the same DockPanel.
  /// </summary>
  [Serializable]
  internal class AddDropHandler : Microsoft.FSharp.Core.FSharpFunc<DragEventHandler,Microsoft.FSharp.Core.Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DockPanel eventTarget;
    public AddDropHandler(DockPanel eventTarget) {
      this.eventTarget = eventTarget; }
    public override Microsoft.FSharp.Core.Unit Invoke (DragEventHandler eventDelegate)
      {this.eventTarget.Drop += eventDelegate;
       return null;}
  }
  /// <summary>
  /// Remove half for the DockPanel's Drop event, paired with AddDropHandler.
  /// </summary>
  [Serializable]
  internal class DragMainBodyDetach : Microsoft.FSharp.Core.FSharpFunc<DragEventHandler,Microsoft.FSharp.Core.Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DockPanel eventTarget;
    public DragMainBodyDetach(DockPanel eventTarget) {
      this.eventTarget = eventTarget; }
    public override Microsoft.FSharp.Core.Unit Invoke (DragEventHandler eventDelegate)
      {this.eventTarget.Drop -= eventDelegate;
       return null;}
  }
  /// <summary>
  /// Forwards a Drop to the curried F# callback, passing sender and e in one InvokeFast call.
  /// </summary>
  [Serializable,CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DragEventDispatcher {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback;
    public DragEventDispatcher(Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback) {
      this.callback = callback; }
    internal void Invoke (Object sender,DragEventArgs e) 
      {Microsoft.FSharp.Core.FSharpFunc<Object,DragEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback,sender,e);}
  }
  /// <summary>
  /// Builds a new DragEventDispatcher for each callback, which gives a distinct DragEventHandler
  /// for each subscription.
  /// </summary>
  [Serializable]
  internal class DragEventDispatcherFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>>,DragEventHandler> {
    public override DragEventHandler Invoke (Microsoft.FSharp.Core.FSharpFunc<Object,Microsoft.FSharp.Core.FSharpFunc<DragEventArgs,Microsoft.FSharp.Core.Unit>> callback)
      {return new DragEventHandler((new DragEventDispatcher(callback)).Invoke);}
  }
  /// <summary>
  /// True when the active tabble's at_ak equals ap.apAk under F# generic equality. This compares
  /// values structurally, not by reference, so two separately built equal values match.
  /// </summary>
  [Serializable]
  internal class TabbleMatchPredicate2 : Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.activeTabbleAndData,Boolean> {
    public Tabbles_decl.akAndParent ap;
    public TabbleMatchPredicate2(Tabbles_decl.akAndParent ap) {
      this.ap = ap; }
    public override Boolean Invoke (Tabbles_decl.activeTabbleAndData at)
      {return this.ap.apAk.Equals((Object) at.atdAt.at_ak,Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);}
  }
  /// <summary>
  /// For a single entry, true when fp.ats holds at least one active tabble whose at_ak equals the
  /// entry's apAk. When fp.ats is empty, the result is always false.
  /// </summary>
  [Serializable]
  internal class AllAtomsOwnedPredicate : Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.akAndParent,Boolean> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel fp;
    public AllAtomsOwnedPredicate(BelmeVan.wnd_file_panel fp) {
      this.fp = fp; }
    public override Boolean Invoke (Tabbles_decl.akAndParent ap)
      {return Microsoft.FSharp.Collections.SeqModule.Exists<Tabbles_decl.activeTabbleAndData>(new TabbleMatchPredicate2(ap),(IEnumerable<Tabbles_decl.activeTabbleAndData>) this.fp.ats);}
  }
  /// <summary>
  /// Lazy sequence of the apAk values in akd.aks. State is 0 before the first step, 1 once the
  /// enumerator is open, 2 right after yielding, and 3 when finished.
  /// </summary>
  [Serializable,CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class AtomsFromDataSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tabbles_decl.phTabble> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public BelmeVan.AkDataObject akd;
    public Tabbles_decl.akAndParent ap;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<Tabbles_decl.akAndParent> enumerator;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Int32 state;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.phTabble current;
    public AtomsFromDataSequence(BelmeVan.AkDataObject akd,Tabbles_decl.akAndParent ap,IEnumerator<Tabbles_decl.akAndParent> enumerator,Int32 state,Tabbles_decl.phTabble current) {
      this.akd = akd; this.ap = ap; this.enumerator = enumerator; this.state = state; this.current = current; }
    /// <summary>
    /// Returns 1 with the value in current, or 0 when the sequence has ended. The next argument is
    /// never used. With aks [a, b], the calls return 1 (a), 1 (b) and then 0, and the enumerator is
    /// disposed on the third call.
    /// </summary>
    public override Int32 GenerateNext (ref IEnumerable<Tabbles_decl.phTabble> next) 
      {if (this.state == 3) {
        this.current = null;
        return 0;}
       bool finished = this.state == 1;
       // State 2 means a value was yielded last time. The previous entry is released, and the
       // enumerator moves to the next one.
       if (this.state == 2) {
        this.ap = null;} 
       else if (!finished) {
        // The aks collection is read at the first GenerateNext, not when the sequence is built, so
        // each enumeration sees the entries present when it starts.
        this.enumerator = ((IEnumerable<Tabbles_decl.akAndParent>) this.akd.aks).GetEnumerator();
        this.state = 1;}
       // Yields apAk of each entry in aks order, duplicates included. An empty aks ends at once,
       // and the enumerator is disposed below.
       if (!finished && this.enumerator.MoveNext()) {
        this.ap = this.enumerator.Current;
        this.state = 2;
        this.current = this.ap.apAk;
        return 1;}
       this.state = 3;
       Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.akAndParent>>(this.enumerator);
       this.enumerator = null;
       this.current = null;
       return 0;}
    public override void Close () 
      {Exception error = null;
       // Runs until state is 3. State is set to 3 before Dispose, so an exception from Dispose is
       // kept in error and the loop still ends. The exception is rethrown only after cleanup,
       // unwrapped first if it came as a RuntimeWrappedException.
       while (this.state != 3) {
        try {
         if (this.state != 0) {
          this.state = 3;
          Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.akAndParent>>(this.enumerator);}
         this.state = 3;
         this.current = null;} 
        catch (Exception e) {
         Object wrapped = (e is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) e).WrappedException : e;
         error = (Exception) wrapped;}}
       if (error != null)
         throw error;}
    /// <summary>
    /// True only in states 1 and 2, while the enumerator may still be open. The base class uses
    /// this to decide whether Close must run to dispose it.
    /// </summary>
    public override Boolean CheckClose
      {get {return this.state != 0 && this.state != 3;}}
    public override Tabbles_decl.phTabble LastGenerated
      {[DebuggerNonUserCode] get {return this.current;}}
    /// <summary>
    /// A fresh copy shares only akd and starts in state 0, so two enumerations of the same sequence
    /// move through aks independently.
    /// </summary>
    [DebuggerNonUserCode]
    public override IEnumerator<Tabbles_decl.phTabble> GetFreshEnumerator () 
      {return new AtomsFromDataSequence(this.akd,null,null,0,null);}
  }
  /// <summary>
  /// Lazy sequence over fp.ats that yields the at_ak of each active tabble in the Pts case whose
  /// Item.Tag is PtsTag. State is 0 before the start, 1 between outer items, 2 with an inner
  /// sequence open, 3 right after yielding, and 4 when finished.
  /// </summary>
  [Serializable,CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class AtomsInPanelSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tabbles_decl.phTabble> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel fp;
    public Tabbles_decl.activeTabbleAndData at;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.phTabble matchValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<Tabbles_decl.activeTabbleAndData> enumerator;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.phTabble item;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<Tabbles_decl.phTabble> innerEnumerator;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Int32 state;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.phTabble current;
    public AtomsInPanelSequence(BelmeVan.wnd_file_panel fp,Tabbles_decl.activeTabbleAndData at,Tabbles_decl.phTabble matchValue,IEnumerator<Tabbles_decl.activeTabbleAndData> enumerator,Tabbles_decl.phTabble item,IEnumerator<Tabbles_decl.phTabble> innerEnumerator,Int32 state,Tabbles_decl.phTabble current) {
      this.fp = fp; this.at = at; this.matchValue = matchValue; this.enumerator = enumerator; this.item = item; this.innerEnumerator = innerEnumerator; this.state = state; this.current = current; }
    /// <summary>
    /// Flattens one inner sequence per active tabble, each holding zero or one item. In state 3 it
    /// skips fetching a new tabble and drains the current inner sequence, which finds no second
    /// item and falls through to the next tabble. In state 2 it first disposes the leftover inner
    /// enumerator.
    /// </summary>
    public override Int32 GenerateNext (ref IEnumerable<Tabbles_decl.phTabble> next) 
      {if (this.state == 4) {
        this.current = null;
        return 0;}
       bool outerFinished = this.state == 1;
       bool innerActive = this.state == 3;
       if (this.state == 2) {
        this.state = 1;
        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTabble>>(this.innerEnumerator);
        this.innerEnumerator = null;
        this.matchValue = null;
        this.at = null;} 
       else if (innerActive) {
        this.item = null;} 
       else if (!outerFinished) {
        // fp.ats is read at the first GenerateNext, so a fresh enumeration sees the panel's
        // tabbles as they are when it starts.
        this.enumerator = ((IEnumerable<Tabbles_decl.activeTabbleAndData>) this.fp.ats).GetEnumerator();
        this.state = 1;}
       // outerFinished was captured at entry, so resetting state to 1 inside the body does not end
       // the loop. Only an exhausted fp.ats breaks out of it.
       while (!outerFinished) {
        if (!innerActive) {
         if (!this.enumerator.MoveNext())
           break;
         this.at = this.enumerator.Current;
         this.matchValue = this.at.atdAt.at_ak;
         // Starts empty, so a non-matching tabble yields nothing and the loop moves straight on to
         // the next one.
         IEnumerable<Tabbles_decl.phTabble> tagTabbles = Microsoft.FSharp.Collections.SeqModule.Empty<Tabbles_decl.phTabble>();
         Tabbles_decl.phTabble.Pts setCase = this.matchValue as Tabbles_decl.phTabble.Pts;
         // Only at_ak values that are a Pts whose Item has Tag 0 are yielded. Every other
         // tabble gives an empty inner sequence and adds nothing. Order follows fp.ats: of three
         // tabbles where only the second passes, one item comes out.
         if (setCase != null && setCase.Item.Tag == physicalTabbleSet.Tags.PtsTag) {
          tagTabbles = Microsoft.FSharp.Collections.SeqModule.Singleton<Tabbles_decl.phTabble>(this.at.atdAt.at_ak);}
         this.innerEnumerator = tagTabbles.GetEnumerator();
         this.state = 2;}
        if (this.innerEnumerator.MoveNext()) {
         this.item = this.innerEnumerator.Current;
         this.state = 3;
         this.current = this.item;
         return 1;}
        this.state = 1;
        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTabble>>(this.innerEnumerator);
        this.innerEnumerator = null;
        this.matchValue = null;
        this.at = null;
        innerActive = false;}
       // Reached only after fp.ats is exhausted. The outer enumerator is disposed here, and later
       // calls return 0 through the state-4 check.
       this.state = 4;
       Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.activeTabbleAndData>>(this.enumerator);
       this.enumerator = null;
       this.current = null;
       return 0;}
    public override void Close () 
      {Exception error = null;
       // Disposes the inner enumerator first, then the outer one. State drops to 1 before the
       // inner Dispose and to 4 before the outer one, so if the inner Dispose throws, the next
       // pass still disposes the outer enumerator. If both throw, only the later exception is
       // rethrown.
       while (this.state != 4) {
        try {
         if (this.state != 0) {
          if (this.state != 1) {
           this.state = 1;
           Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTabble>>(this.innerEnumerator);}
          this.state = 4;
          Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.activeTabbleAndData>>(this.enumerator);}
         this.state = 4;
         this.current = null;} 
        catch (Exception e) {
         Object wrapped = (e is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) e).WrappedException : e;
         error = (Exception) wrapped;}}
       if (error != null)
         throw error;}
    /// <summary>
    /// True for states 1 to 3, when an outer or inner enumerator may still be open and Close has
    /// work to do.
    /// </summary>
    public override Boolean CheckClose
      {get {return this.state != 0 && this.state != 4;}}
    public override Tabbles_decl.phTabble LastGenerated
      {[DebuggerNonUserCode] get {return this.current;}}
    /// <summary>
    /// Starts a new state machine on the same fp in state 0, so fp.ats is read again when that
    /// enumeration begins.
    /// </summary>
    [DebuggerNonUserCode]
    public override IEnumerator<Tabbles_decl.phTabble> GetFreshEnumerator () 
      {return new AtomsInPanelSequence(this.fp,null,null,null,null,null,0,null);}
  }
}
