/*
 * Wires up a file panel window's events and supplies the handlers that run on them. For most of
 * the events there are three small F# function objects: one adds a delegate to the event, one
 * removes it, and a factory turns a curried callback into a .NET delegate through a forwarder that
 * calls the callback with sender and event args. The handlers update shared state: the panel's
 * last normal-state position in Misc.gPosFp, its last non-minimized window state in
 * mainSplit1.g_file_panel_window_state, the left mouse button state in MiscAfterDb2, and the list
 * of open panels in Misc.g_fps. A closing panel is removed from that list through execInThread and
 * critSec. Other handlers close a popup, clear the panel's tree, or pass their arguments on to
 * activateSearchDesktop.
 */
using BelmeVan;
using System;
using System.ComponentModel;
using System.IO.Packaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class mainRec {
/// <summary>
///UnhookLocationChanged(fp)(eventDelegate) -> ((fp).LocationChanged -= eventDelegate)
/// </summary>
internal partial class UnhookLocationChanged : FSharpFunc<EventHandler, Unit> {
  /// <summary>
  /// Keeps the panel in FilePanel so Invoke can later detach a handler from its LocationChanged
  /// event.
  /// </summary>
  internal UnhookLocationChanged(wnd_file_panel fp) {
    this.FilePanel = fp;
  }
  /// <summary>
  /// To detach, pass the same delegate that was attached, meaning the same target object and
  /// method. A delegate made fresh from a factory wraps a new forwarder, so passing it removes
  /// nothing and raises no error. Returns null, the value used for F# Unit.
  /// </summary>
  public override Unit Invoke(EventHandler eventDelegate) {
    FilePanel.LocationChanged -= eventDelegate;
    return null;
  }
}
/// <summary>
///EventForwarder2(callback)(sender)(e) -> callback sender e
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class EventForwarder2 {
  /// <summary>
  /// The curried callback, taking sender and then event args. It is set once by the constructor and
  /// hidden from the debugger view.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
  public EventForwarder2(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
    this.callback = callback;
  }
  /// <summary>
  /// InvokeFast passes sender and e in one call when the callback is an optimized two-argument F#
  /// function, and applies them one after the other otherwise. Either way the callback's Unit
  /// result is dropped.
  /// </summary>
  internal void Invoke(object sender, EventArgs e) {
    FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}
/// <summary>
///EventHandlerFactory3(callback) -> EventHandler(EventForwarder2(callback).Invoke)
/// </summary>
[Serializable]
internal class EventHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler> {
  internal EventHandlerFactory3() {
  }
  /// <summary>
  /// Each call makes a new forwarder and a new delegate, so two calls with the same callback give
  /// delegates that do not compare equal. Keep the returned delegate if it must be removed later.
  /// </summary>
  public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
    return new EventHandler(new EventForwarder2(callback).Invoke);
  }
}
/// <summary>
///RememberFilePanelPosition(fp)(sender)(e) -> (if (fp).WindowState = Normal then let left = max 0.0 (fp).Left : float64,top = max 0.0 (fp).Top : float64 Misc.gPosFp <- Some (new System.Windows.Point(left, top)))
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class RememberFilePanelPosition {
  public wnd_file_panel fp;
  public RememberFilePanelPosition(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Stores the panel's top-left corner as the remembered position, but only while the window is
  /// Normal. In the Maximized or Minimized state the stored value is left alone, so it keeps the
  /// last normal-state position.
  /// </summary>
  internal void Invoke(object sender, EventArgs e) {
    {
      if (fp.WindowState == WindowState.Normal) {
          // Negative coordinates are clamped to 0 on each axis separately: Left -8 and Top 120 are
          // stored as the point (0, 120). Values of 0 or more pass unchanged.
          double left = Math.Max(0.0, fp.Left);
          double top = Math.Max(0.0, fp.Top);
          // Overwrites any earlier value, so the option is Some from the first normal-state event
          // on.
          Misc.gPosFp = FSharpOption<Point>.Some(new Point(left, top));
          return;
      }
      else {
          return;
      }
    }
  }
}
/// <summary>
///SubscribeStateChanged(fp)(eventDelegate) -> ((fp).StateChanged += eventDelegate)
/// </summary>
[Serializable]
internal class SubscribeStateChanged : FSharpFunc<EventHandler, Unit> {
  public wnd_file_panel fp;
  internal SubscribeStateChanged(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Adds the given delegate to the panel's StateChanged event. Adding the same delegate twice
  /// makes it run twice per event.
  /// </summary>
  public override Unit Invoke(EventHandler eventDelegate) {
    fp.StateChanged += eventDelegate;
    return null;
  }
}
/// <summary>
///UnsubscribeStateChanged(fp)(eventDelegate) -> ((fp).StateChanged -= eventDelegate)
/// </summary>
[Serializable]
internal class UnsubscribeStateChanged : FSharpFunc<EventHandler, Unit> {
  public wnd_file_panel fp;
  internal UnsubscribeStateChanged(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Has an effect only for a delegate equal to one added before; otherwise the event's handler
  /// list is unchanged.
  /// </summary>
  public override Unit Invoke(EventHandler eventDelegate) {
    fp.StateChanged -= eventDelegate;
    return null;
  }
}
/// <summary>
///StateChangedForwarder(callback)(sender)(e) -> callback sender e
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class StateChangedForwarder {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
  public StateChangedForwarder(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
    this.callback = callback;
  }
  internal void Invoke(object sender, EventArgs e) {
    // Forwards exactly as EventForwarder2 does; only the type differs.
    FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}
/// <summary>
///StateChangedHandlerFactory(callback) -> EventHandler(StateChangedForwarder(callback).Invoke)
/// </summary>
[Serializable]
internal class StateChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler> {
  internal StateChangedHandlerFactory() {
  }
  /// <summary>
  /// Same shape as EventHandlerFactory3 but wraps the callback in a StateChangedForwarder. The
  /// resulting delegate fits SubscribeStateChanged and UnsubscribeStateChanged.
  /// </summary>
  public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
    return new EventHandler(new StateChangedForwarder(callback).Invoke);
  }
}
/// <summary>
///OnWindowStateChanged(fp)(sender)(e) -> (if (fp).WindowState <> Minimized then mainSplit1.g_file_panel_window_state <- (fp).WindowState) ; mainSplit2.onWindowStateChangedFp(fp)
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class OnWindowStateChanged {
  public wnd_file_panel fp;
  public OnWindowStateChanged(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Saves the window state unless it is Minimized, so this handler only ever stores Normal or
  /// Maximized. After Normal, then Maximized, then Minimized, the shared value holds Maximized.
  /// </summary>
  internal void Invoke(object sender, EventArgs e) {
    {
      WindowState windowState = fp.WindowState;
      WindowState windowState1 = WindowState.Minimized;
      if (windowState != windowState1) {
          mainSplit1.g_file_panel_window_state = fp.WindowState;
      }
    }
    // Runs on every state change, including a change to Minimized. It comes after the shared state
    // is updated, so onWindowStateChangedFp already sees any new non-minimized value.
    mainSplit2.onWindowStateChangedFp(fp);
  }
}
/// <summary>
///SubscribePreviewMouseDown(fp)(eventDelegate) -> ((fp).PreviewMouseLeftButtonDown += eventDelegate)
/// </summary>
[Serializable]
internal class SubscribePreviewMouseDown : FSharpFunc<MouseButtonEventHandler, Unit> {
  public wnd_file_panel fp;
  internal SubscribePreviewMouseDown(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Attaches to the preview, tunnelling form of the left-button-down event, which the window
  /// receives before its child elements get the bubbling event.
  /// </summary>
  public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
    fp.PreviewMouseLeftButtonDown += eventDelegate;
    return null;
  }
}
/// <summary>
///UnsubscribePreviewMouseDown(fp)(eventDelegate) -> ((fp).PreviewMouseLeftButtonDown -= eventDelegate)
/// </summary>
[Serializable]
internal class UnsubscribePreviewMouseDown : FSharpFunc<MouseButtonEventHandler, Unit> {
  public wnd_file_panel fp;
  internal UnsubscribePreviewMouseDown(wnd_file_panel fp) {
    this.fp = fp;
  }
  public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
    fp.PreviewMouseLeftButtonDown -= eventDelegate;
    return null;
  }
}
/// <summary>
///PreviewMouseDownForwarder(callback)(sender)(e) -> callback sender e
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class PreviewMouseDownForwarder {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;
  public PreviewMouseDownForwarder(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) {
    this.callback = callback;
  }
  /// <summary>
  /// Forwards like the other forwarders, but typed for MouseButtonEventArgs so the callback can
  /// read the button and pointer position.
  /// </summary>
  internal void Invoke(object sender, MouseButtonEventArgs e) {
    FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}
/// <summary>
///PreviewMouseDownHandlerFactory(callback) -> MouseButtonEventHandler(PreviewMouseDownForwarder(callback).Invoke)
/// </summary>
[Serializable]
internal class PreviewMouseDownHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler> {
  internal PreviewMouseDownHandlerFactory() {
  }
  /// <summary>
  /// Creates a MouseButtonEventHandler; like the other factories, it builds a new delegate on every
  /// call.
  /// </summary>
  public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) {
    return new MouseButtonEventHandler(new PreviewMouseDownForwarder(callback).Invoke);
  }
}
/// <summary>
///MouseDownRelay(sender)(e) -> closeCombinableChildrenPopup(null)
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class MouseDownRelay {
  /// <summary>
  /// Holds no state, so any instance behaves the same as any other.
  /// </summary>
  public MouseDownRelay() {
  }
  internal void Invoke(object sender, MouseButtonEventArgs e) {
    // This handler ignores both the sender and the event arguments and always calls closeCombinableChildrenPopup with null.
    mainRec.closeCombinableChildrenPopup(null);
  }
}
/// <summary>
///SubscribeDockPanelMouseDown(eventTarget)(eventDelegate) -> ((eventTarget).MouseLeftButtonDown += eventDelegate)
/// </summary>
[Serializable]
internal class SubscribeDockPanelMouseDown : FSharpFunc<MouseButtonEventHandler, Unit> {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public DockPanel eventTarget;
  internal SubscribeDockPanelMouseDown(DockPanel eventTarget) {
    this.eventTarget = eventTarget;
  }
  /// <summary>
  /// Targets a DockPanel rather than the window. The delegate runs on that panel's bubbling
  /// MouseLeftButtonDown, which also arrives from its children unless one of them marks the event
  /// handled.
  /// </summary>
  public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
    eventTarget.MouseLeftButtonDown += eventDelegate;
    return null;
  }
}
/// <summary>
///UnsubscribeDockPanelMouseDown(eventTarget)(eventDelegate) -> ((eventTarget).MouseLeftButtonDown -= eventDelegate)
/// </summary>
[Serializable]
internal class UnsubscribeDockPanelMouseDown : FSharpFunc<MouseButtonEventHandler, Unit> {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public DockPanel eventTarget;
  internal UnsubscribeDockPanelMouseDown(DockPanel eventTarget) {
    this.eventTarget = eventTarget;
  }
  public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
    eventTarget.MouseLeftButtonDown -= eventDelegate;
    return null;
  }
}
/// <summary>
///DockPanelMouseForwarder(callback)(sender)(e) -> callback sender e
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class DockPanelMouseForwarder {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;
  public DockPanelMouseForwarder(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) {
    this.callback = callback;
  }
  internal void Invoke(object sender, MouseButtonEventArgs e) {
    FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}
/// <summary>
///DockPanelMouseHandlerFactory(callback) -> MouseButtonEventHandler(DockPanelMouseForwarder(callback).Invoke)
/// </summary>
[Serializable]
internal class DockPanelMouseHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler> {
  internal DockPanelMouseHandlerFactory() {
  }
  public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) {
    // Each call wraps the callback in a new DockPanelMouseForwarder, so removal needs the delegate
    // returned here, not a fresh one.
    return new MouseButtonEventHandler(new DockPanelMouseForwarder(callback).Invoke);
  }
}
/// <summary>
///HandleBodyMouseDown(fp)(sender)(e) -> (if ((fp).dp_main_body).IsMouseDirectlyOver then g_left_mouse_button_state_fp <- Lmf_pressed_maybe_drawing_file_and_tabble_sel(e.GetPosition(fp), Wtdfs_deselect_all_files) ; (e).Handled <- true)
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class HandleBodyMouseDown {
  public wnd_file_panel fp;
  public HandleBodyMouseDown(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Acts only when the press lands on dp_main_body itself. IsMouseDirectlyOver is false while the
  /// pointer is over one of its child elements, so presses on child items pass through untouched.
  /// </summary>
  internal void Invoke(object sender, MouseButtonEventArgs e) {
    {
      if (fp.dp_main_body.IsMouseDirectlyOver) {
          // The position is measured relative to the window fp, not to dp_main_body.
          Point position = e.GetPosition(fp);
          // Stores a pressed state that carries the start point and Wtdfs_deselect_all_files,
          // overwriting whatever state the shared field held before.
          MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.NewLmf_pressed_maybe_drawing_file_and_tabble_sel(position, MiscAfterDb2.what_to_do_if_i_dont_draw_file_selection.Wtdfs_deselect_all_files);
          // Marks the event handled, so later handlers on its route that do not ask for handled
          // events are skipped.
          e.Handled = true;
      }
    }
  }
}
/// <summary>
///SubscribeClosing(fp)(eventDelegate) -> ((fp).Closing += eventDelegate)
/// </summary>
[Serializable]
internal class SubscribeClosing : FSharpFunc<CancelEventHandler, Unit> {
  public wnd_file_panel fp;
  internal SubscribeClosing(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Closing is raised before the window closes and lets handlers set Cancel to keep it open.
  /// </summary>
  public override Unit Invoke(CancelEventHandler eventDelegate) {
    fp.Closing += eventDelegate;
    return null;
  }
}
/// <summary>
///UnsubscribeClosing(fp)(eventDelegate) -> ((fp).Closing -= eventDelegate)
/// </summary>
[Serializable]
internal class UnsubscribeClosing : FSharpFunc<CancelEventHandler, Unit> {
  public wnd_file_panel fp;
  internal UnsubscribeClosing(wnd_file_panel fp) {
    this.fp = fp;
  }
  public override Unit Invoke(CancelEventHandler eventDelegate) {
    fp.Closing -= eventDelegate;
    return null;
  }
}
/// <summary>
///ClosingForwarder(callback)(sender)(e) -> callback sender e
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class ClosingForwarder {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback;
  public ClosingForwarder(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback) {
    this.callback = callback;
  }
  /// <summary>
  /// Forwards the CancelEventArgs object itself, so a callback that sets Cancel affects whether the
  /// window closes.
  /// </summary>
  internal void Invoke(object sender, CancelEventArgs e) {
    FSharpFunc<object, CancelEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}
/// <summary>
///ClosingHandlerFactory(callback) -> CancelEventHandler(ClosingForwarder(callback).Invoke)
/// </summary>
[Serializable]
internal class ClosingHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>>, CancelEventHandler> {
  internal ClosingHandlerFactory() {
  }
  public override CancelEventHandler Invoke(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback) {
    return new CancelEventHandler(new ClosingForwarder(callback).Invoke);
  }
}
/// <summary>
///IsNotThisPanel(fp)(fp2) -> not GenericEqualityIntrinsic<wnd_file_panel>(fp2, fp)
/// </summary>
[Serializable]
internal class IsNotThisPanel : FSharpFunc<wnd_file_panel, bool> {
  public wnd_file_panel fp;
  internal IsNotThisPanel(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Returns true for every panel that is not equal to fp under F# generic equality, which calls
  /// Equals. As a filter, it keeps the other panels.
  /// </summary>
  public override bool Invoke(wnd_file_panel fp2) {
    return !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<wnd_file_panel>(fp2, fp);
  }
}
/// <summary>
///RemoveFromOpenPanels(fp)(unitVar0) -> g_fps <- ListModule.Filter(IsNotThisPanel(fp), g_fps)
/// </summary>
[Serializable]
internal class RemoveFromOpenPanels : FSharpFunc<Unit, Unit> {
  public wnd_file_panel fp;
  internal RemoveFromOpenPanels(wnd_file_panel fp) {
    this.fp = fp;
  }
  public override Unit Invoke(Unit unitVar0) {
    // Builds a new list without fp and stores it back in the shared field. Every entry equal to fp
    // is dropped, duplicates included; if fp is absent, the list keeps the same entries. Reading
    // g_fps and storing it back are two steps, and RemoveInCriticalSection runs them as a single
    // call passed to critSec.
    Misc.g_fps = ListModule.Filter<wnd_file_panel>(new IsNotThisPanel(fp), Misc.g_fps);
    return null;
  }
}
/// <summary>
///RemoveInCriticalSection(fp)(unitVar0) -> critSec<Unit>(RemoveFromOpenPanels(fp))
/// </summary>
[Serializable]
internal class RemoveInCriticalSection : FSharpFunc<Unit, Unit> {
  public wnd_file_panel fp;
  internal RemoveInCriticalSection(wnd_file_panel fp) {
    this.fp = fp;
  }
  public override Unit Invoke(Unit unitVar0) {
    // Hands the removal to critSec as one function value and returns whatever critSec returns.
    return Tabbles_decl.critSec<Unit>(new RemoveFromOpenPanels(fp));
  }
}
/// <summary>
///ExecuteClosingInThread(fp)(sender)(e) -> Misc.execInThread <| RemoveInCriticalSection(fp)
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class ExecuteClosingInThread {
  public wnd_file_panel fp;
  public ExecuteClosingInThread(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Passes the removal to execInThread instead of running it here. e.Cancel is never set, so this
  /// handler never stops the close.
  /// </summary>
  internal void Invoke(object sender, CancelEventArgs e) {
    Misc.execInThread.Invoke(new RemoveInCriticalSection(fp));
  }
}
/// <summary>
///SubscribeClosed(fp)(eventDelegate) -> ((fp).Closed += eventDelegate)
/// </summary>
[Serializable]
internal class SubscribeClosed : FSharpFunc<EventHandler, Unit> {
  public wnd_file_panel fp;
  internal SubscribeClosed(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Closed is raised after the window has closed, when the close can no longer be cancelled.
  /// </summary>
  public override Unit Invoke(EventHandler eventDelegate) {
    fp.Closed += eventDelegate;
    return null;
  }
}
/// <summary>
///UnsubscribeClosed(fp)(eventDelegate) -> ((fp).Closed -= eventDelegate)
/// </summary>
[Serializable]
internal class UnsubscribeClosed : FSharpFunc<EventHandler, Unit> {
  public wnd_file_panel fp;
  internal UnsubscribeClosed(wnd_file_panel fp) {
    this.fp = fp;
  }
  public override Unit Invoke(EventHandler eventDelegate) {
    fp.Closed -= eventDelegate;
    return null;
  }
}
/// <summary>
///ClosedForwarder(callback)(sender)(e) -> callback sender e
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class ClosedForwarder {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
  public ClosedForwarder(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
    this.callback = callback;
  }
  internal void Invoke(object sender, EventArgs e) {
    FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}
/// <summary>
///ClosedHandlerFactory(callback) -> EventHandler(ClosedForwarder(callback).Invoke)
/// </summary>
[Serializable]
internal class ClosedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler> {
  internal ClosedHandlerFactory() {
  }
  public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) {
    // Like the other factories, this returns a new delegate on each call; keep it to pass to
    // UnsubscribeClosed.
    return new EventHandler(new ClosedForwarder(callback).Invoke);
  }
}
/// <summary>
///ClearTreeItems2(fp)(sender)(e) -> ((fp).tv).Items.Clear()
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class ClearTreeItems2 {
  public wnd_file_panel fp;
  public ClearTreeItems2(wnd_file_panel fp) {
    this.fp = fp;
  }
  /// <summary>
  /// Empties the panel's tree view. Its signature matches the delegates made by
  /// ClosedHandlerFactory and EventHandlerFactory3.
  /// </summary>
  internal void Invoke(object sender, EventArgs e) {
    // Items.Clear throws if the tree's ItemsSource is set, because Items is read-only in that
    // case.
    fp.tv.Items.Clear();
  }
}
/// <summary>
///SubscribeSubmenuOpened(eventTarget)(eventDelegate) -> ((eventTarget).SubmenuOpened += eventDelegate)
/// </summary>
[Serializable]
internal class SubscribeSubmenuOpened : FSharpFunc<RoutedEventHandler, Unit> {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public MenuItem eventTarget;
  internal SubscribeSubmenuOpened(MenuItem eventTarget) {
    this.eventTarget = eventTarget;
  }
  /// <summary>
  /// SubmenuOpened is a routed event, so a handler on this menu item also runs when a nested
  /// submenu below it opens. e.Source tells which submenu opened.
  /// </summary>
  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    eventTarget.SubmenuOpened += eventDelegate;
    return null;
  }
}
/// <summary>
///UnsubscribeSubmenuOpened(eventTarget)(eventDelegate) -> ((eventTarget).SubmenuOpened -= eventDelegate)
/// </summary>
[Serializable]
internal class UnsubscribeSubmenuOpened : FSharpFunc<RoutedEventHandler, Unit> {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public MenuItem eventTarget;
  internal UnsubscribeSubmenuOpened(MenuItem eventTarget) {
    this.eventTarget = eventTarget;
  }
  public override Unit Invoke(RoutedEventHandler eventDelegate) {
    eventTarget.SubmenuOpened -= eventDelegate;
    return null;
  }
}
/// <summary>
///SubmenuOpenedForwarder(callback)(sender)(e) -> callback sender e
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Runtime.CompilerServices.SpecialName]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
internal sealed class SubmenuOpenedForwarder {
  [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
  public SubmenuOpenedForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }
  /// <summary>
  /// Forwards the RoutedEventArgs unchanged, so the callback can read Source or set Handled.
  /// </summary>
  internal void Invoke(object sender, RoutedEventArgs e) {
    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
  }
}
/// <summary>
///SubmenuOpenedHandlerFactory(callback) -> RoutedEventHandler(SubmenuOpenedForwarder(callback).Invoke)
/// </summary>
[Serializable]
internal class SubmenuOpenedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
  internal SubmenuOpenedHandlerFactory() {
  }
  public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
    return new RoutedEventHandler(new SubmenuOpenedForwarder(callback).Invoke);
  }
}
/// <summary>
///ActivateSearchDesktopInvoker(ak)(htwa)(ctToHighlight)(uid) -> activateSearchDesktop(ak, htwa, ctToHighlight, uid)
/// </summary>
[Serializable]
internal class ActivateSearchDesktopInvoker : OptimizedClosures.FSharpFunc<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle, FSharpOption<Misc.ctToHighlight>, Tabbles_decl.userData, Unit> {
  internal ActivateSearchDesktopInvoker() {
  }
  /// <summary>
  /// The optimized four-argument form receives all four values in one call instead of one curried
  /// step each. After activateSearchDesktop runs, null, the Unit value, is returned.
  /// </summary>
  public override Unit Invoke(Tabbles_decl.logicalTabbleWithInitData ak, Tabbles_decl.HtwaHandle htwa, FSharpOption<Misc.ctToHighlight> ctToHighlight, Tabbles_decl.userData uid) {
    mainRec.activateSearchDesktop(ak, htwa, ctToHighlight, uid);
    return null;
  }
}
[Serializable]
internal partial class ActivateSearchFpClosureFactory : OptimizedClosures.FSharpFunc<Tabbles_decl.phTabble, Tabbles_decl.HtwaHandle, bool, wnd_file_panel, FSharpOption<Misc.ctToHighlight>, FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<Tabbles_decl.userData, FSharpFunc<Tabbles_decl.initTabbleElementData, Unit>>>>> {
  /// <summary>
  /// Takes a tabble, a handle, a flag, the panel and an optional highlight target in one optimized
  /// call. It yields a curried function over reset_file_filter, forceRebuildTree, userData and
  /// initTabbleElementData, which must be applied in that order.
  /// </summary>
  internal ActivateSearchFpClosureFactory() {
  }
}
}
