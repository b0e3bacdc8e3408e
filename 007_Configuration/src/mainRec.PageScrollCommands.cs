/*
 * Lets WPF animations and command bindings be driven from F# function values, mainly for
 * page-scrolling two ScrollViewer areas of a file panel, the files list and the tree. Adder and
 * remover objects wrap subscribing and unsubscribing a handler on a DoubleAnimation's Completed
 * event or a CommandBinding's Executed event. Bridge objects turn a curried F# callback into an
 * ordinary .NET delegate, and factories build a new bridge and delegate on each call. Page
 * handlers call AnimateScrollVertical or AnimateScrollHorizontal with a viewer, its offset
 * mediator and a direction flag. The two scroller types run when an animation completes: they pin
 * the final offset and then drop the animation.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using BelmeVan;
using Microsoft.FSharp.Core;

public static partial class mainRec
{
  internal partial class AddCompletedFunc : FSharpFunc<EventHandler, Unit>
  {
    /// <summary>
    /// Subscribes the given delegate to the Completed event of the animation held in Animation;
    /// every Invoke adds one more subscription, so calling it twice with one delegate makes it fire
    /// twice.
    /// </summary>
    public override Unit Invoke(EventHandler eventDelegate)
    {
      this.Animation.Completed += eventDelegate;
      // F# represents the unit value as null at run time, so returning null is the normal way to
      // hand back Unit.
      return null;
    }
  }

  /// <summary>
  /// Undoes what the matching adder did: it holds the same kind of animation reference and detaches
  /// a handler from Completed.
  /// </summary>
  [Serializable]
  internal class RemoveCompletedFunc : FSharpFunc<EventHandler, Unit>
  {
    /// <summary>
    /// Set once by the constructor; Invoke reads it on every call and does not check it for null.
    /// </summary>
    public DoubleAnimation Animation;

    internal RemoveCompletedFunc(DoubleAnimation an)
    {
      this.Animation = an;
    }

    /// <summary>
    /// Delegate removal matches on target object and method, so only the same EventHandler instance
    /// that was added is detached; a handler freshly built by a factory has a new bridge target and
    /// leaves the old one attached. Removing a handler that was never added does nothing.
    /// </summary>
    public override Unit Invoke(EventHandler eventDelegate)
    {
      this.Animation.Completed -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Holds a curried F# callback so it can be exposed as a method with the EventHandler signature.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class EventHandlerBridge
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

    public EventHandlerBridge(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    /// <summary>
    /// Applies the callback to the sender first, which yields a second function, and then applies
    /// that to the event args; both steps run on every event.
    /// </summary>
    internal void Invoke(object sender, EventArgs e)
    {
      this.callback.Invoke(sender).Invoke(e);
    }
  }

  /// <summary>
  /// Each Invoke allocates a new bridge, so two calls with the same callback return delegates that
  /// do not compare equal.
  /// </summary>
  [Serializable]
  internal class EventHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
  {
    internal EventHandlerFactory2()
    {
    }

    public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
    {
      return new EventHandler(new mainRec.EventHandlerBridge(callback).Invoke);
    }
  }

  /// <summary>
  /// Runs when a vertical scroll animation completes and makes targetY the lasting offset of both
  /// the mediator and the ScrollViewer.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class VerticalOffsetScroller
  {
    public ScrollViewer sv;
    public ScrollViewerOffsetMediator mediator;
    /// <summary>
    /// The final vertical offset in the viewer's own units, for example 300 when the animation was
    /// moving from 0 toward 300.
    /// </summary>
    public double targetY;

    public VerticalOffsetScroller(ScrollViewer sv, ScrollViewerOffsetMediator mediator, double targetY)
    {
      this.sv = sv;
      this.mediator = mediator;
      this.targetY = targetY;
    }

    /// <summary>
    /// The sender and event args are ignored; everything it needs was captured when the object was
    /// built.
    /// </summary>
    internal void Invoke(object sender, EventArgs e)
    {
      // Sets the mediator's local value first. While the animation is still attached it keeps the
      // effective value, so this write only changes the base value underneath it.
      this.mediator.VerticalOffset = this.targetY;
      // Moves the real viewer to the same offset, so its position is correct even if the
      // mediator's last animated frame landed short of targetY.
      this.sv.ScrollToVerticalOffset(this.targetY);
      // Passing a null timeline removes the animation from the property. Because the base value
      // was set to targetY first, the effective value stays at 300 in the example; done in the
      // other order it would briefly fall back to the old base value.
      this.mediator.BeginAnimation(ScrollViewerOffsetMediator.VerticalOffsetProperty, (AnimationTimeline) null);
    }
  }

  /// <summary>
  /// Second adder for DoubleAnimation.Completed; it works like the first but receives its animation
  /// through the constructor.
  /// </summary>
  [Serializable]
  internal class AddCompletedHandler : FSharpFunc<EventHandler, Unit>
  {
    public DoubleAnimation Animation;

    internal AddCompletedHandler(DoubleAnimation an)
    {
      this.Animation = an;
    }

    public override Unit Invoke(EventHandler eventDelegate)
    {
      this.Animation.Completed += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Remover paired with AddCompletedHandler; the same delegate-identity rule applies, so it must
  /// get the exact instance that was added.
  /// </summary>
  [Serializable]
  internal class RemoveCompletedHandler : FSharpFunc<EventHandler, Unit>
  {
    public DoubleAnimation Animation;

    internal RemoveCompletedHandler(DoubleAnimation an)
    {
      this.Animation = an;
    }

    public override Unit Invoke(EventHandler eventDelegate)
    {
      this.Animation.Completed -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Same adapter as EventHandlerBridge: sender is applied to the F# callback, then the args, each
  /// time the event is raised.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class EventHandlerRelay
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

    public EventHandlerRelay(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, EventArgs e)
    {
      this.callback.Invoke(sender).Invoke(e);
    }
  }

  /// <summary>
  /// Builds a new EventHandlerRelay for each callback and returns a delegate bound to that relay's
  /// Invoke method.
  /// </summary>
  [Serializable]
  internal class EventHandlerRelayFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
  {
    internal EventHandlerRelayFactory()
    {
    }

    public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
    {
      return new EventHandler(new mainRec.EventHandlerRelay(callback).Invoke);
    }
  }

  /// <summary>
  /// Horizontal counterpart of VerticalOffsetScroller, run when a horizontal scroll animation
  /// completes.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class HorizontalOffsetScroller
  {
    public ScrollViewer sv;
    public ScrollViewerOffsetMediator mediator;
    /// <summary>
    /// The final horizontal offset; it is written to the mediator and to the viewer before the
    /// animation is removed.
    /// </summary>
    public double targetX;

    public HorizontalOffsetScroller(ScrollViewer sv, ScrollViewerOffsetMediator mediator, double targetX)
    {
      this.sv = sv;
      this.mediator = mediator;
      this.targetX = targetX;
    }

    internal void Invoke(object sender, EventArgs e)
    {
      // The local value goes in first so that, once the animation is dropped, the property stays
      // at targetX instead of returning to its value from before the animation.
      this.mediator.HorizontalOffset = this.targetX;
      this.sv.ScrollToHorizontalOffset(this.targetX);
      // Detaches the horizontal animation; after this, later writes to HorizontalOffset take
      // effect right away.
      this.mediator.BeginAnimation(ScrollViewerOffsetMediator.HorizontalOffsetProperty, (AnimationTimeline) null);
    }
  }

  /// <summary>
  /// Subscribes a handler to the Executed event of the command binding that pages the main body
  /// down.
  /// </summary>
  [Serializable]
  internal class AddPageDownMainBodyFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageDownMainBody;

    internal AddPageDownMainBodyFunc(CommandBinding cbPageDownMainBody)
    {
      this.cbPageDownMainBody = cbPageDownMainBody;
    }

    /// <summary>
    /// Executed is raised when the bound command runs on an element that holds this binding; each
    /// Invoke adds one subscription.
    /// </summary>
    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageDownMainBody.Executed += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Detaches a handler from the page-down binding; it has to be the same
  /// ExecutedRoutedEventHandler instance that was attached.
  /// </summary>
  [Serializable]
  internal class RemovePageDownMainBodyFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageDownMainBody;

    internal RemovePageDownMainBodyFunc(CommandBinding cbPageDownMainBody)
    {
      this.cbPageDownMainBody = cbPageDownMainBody;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageDownMainBody.Executed -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried F# callback taking the sender and then ExecutedRoutedEventArgs to the
  /// ExecutedRoutedEventHandler signature.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageDownMainBodyExecutedBridge
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback;

    public PageDownMainBodyExecutedBridge(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      this.callback.Invoke(sender).Invoke(e);
    }
  }

  /// <summary>
  /// Creates a new bridge and ExecutedRoutedEventHandler per call, so keep the returned handler if
  /// it is to be removed later.
  /// </summary>
  [Serializable]
  internal class PageDownMainBodyExecutedFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>
  {
    internal PageDownMainBodyExecutedFactory()
    {
    }

    public override ExecutedRoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      return new ExecutedRoutedEventHandler(new mainRec.PageDownMainBodyExecutedBridge(callback).Invoke);
    }
  }

  /// <summary>
  /// Handles the page-down command for the files area; the sender and args are not used.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageDownFilesHandler
  {
    /// <summary>
    /// The panel whose svFiles viewer and svMediatorMainBody mediator are read on every command,
    /// not captured as they were at construction.
    /// </summary>
    public wnd_file_panel fp;

    public PageDownFilesHandler(wnd_file_panel fp)
    {
      this.fp = fp;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      // Passes true as the direction flag; true is also what page-right passes, while page-up and
      // page-left pass false.
      mainRec.AnimateScrollVertical(this.fp.svFiles, this.fp.svMediatorMainBody, true);
    }
  }

  /// <summary>
  /// Subscribes a handler to the page-up command binding for the main body; its remover is
  /// RemovePageUpMainBodyFunc.
  /// </summary>
  [Serializable]
  internal class AddPageUpMainBodyFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageUpMainBody;

    internal AddPageUpMainBodyFunc(CommandBinding cbPageUpMainBody)
    {
      this.cbPageUpMainBody = cbPageUpMainBody;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageUpMainBody.Executed += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Detaches from the page-up binding; a handler built by a new factory call will not match one
  /// attached earlier.
  /// </summary>
  [Serializable]
  internal class RemovePageUpMainBodyFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageUpMainBody;

    internal RemovePageUpMainBodyFunc(CommandBinding cbPageUpMainBody)
    {
      this.cbPageUpMainBody = cbPageUpMainBody;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageUpMainBody.Executed -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Curried-callback adapter for the page-up command, applying sender and then args on each
  /// Executed event.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageUpMainBodyExecutedBridge
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback;

    public PageUpMainBodyExecutedBridge(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      this.callback.Invoke(sender).Invoke(e);
    }
  }

  /// <summary>
  /// Each call wraps the callback in a fresh PageUpMainBodyExecutedBridge.
  /// </summary>
  [Serializable]
  internal class PageUpMainBodyExecutedFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>
  {
    internal PageUpMainBodyExecutedFactory()
    {
    }

    public override ExecutedRoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      return new ExecutedRoutedEventHandler(new mainRec.PageUpMainBodyExecutedBridge(callback).Invoke);
    }
  }

  /// <summary>
  /// Pages the files area up through the same viewer and mediator pair used for page-down, so both
  /// directions act on one mediator.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageUpFilesHandler
  {
    public wnd_file_panel fp;

    public PageUpFilesHandler(wnd_file_panel fp)
    {
      this.fp = fp;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      // Only the direction flag differs from the page-down handler: false here.
      mainRec.AnimateScrollVertical(this.fp.svFiles, this.fp.svMediatorMainBody, false);
    }
  }

  /// <summary>
  /// Subscribes a handler to the page-left binding for the main body.
  /// </summary>
  [Serializable]
  internal class AddPageLeftMainBodyFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageLeftMainBody;

    internal AddPageLeftMainBodyFunc(CommandBinding cbPageLeftMainBody)
    {
      this.cbPageLeftMainBody = cbPageLeftMainBody;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageLeftMainBody.Executed += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Removes a handler from the page-left binding by delegate identity.
  /// </summary>
  [Serializable]
  internal class RemovePageLeftMainBodyFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageLeftMainBody;

    internal RemovePageLeftMainBodyFunc(CommandBinding cbPageLeftMainBody)
    {
      this.cbPageLeftMainBody = cbPageLeftMainBody;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageLeftMainBody.Executed -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Adapter for the page-left command; sender is applied first, then the ExecutedRoutedEventArgs.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageLeftMainBodyExecutedBridge
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback;

    public PageLeftMainBodyExecutedBridge(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      this.callback.Invoke(sender).Invoke(e);
    }
  }

  /// <summary>
  /// Returns a new handler bound to a new PageLeftMainBodyExecutedBridge on each call.
  /// </summary>
  [Serializable]
  internal class PageLeftMainBodyExecutedFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>
  {
    internal PageLeftMainBodyExecutedFactory()
    {
    }

    public override ExecutedRoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      return new ExecutedRoutedEventHandler(new mainRec.PageLeftMainBodyExecutedBridge(callback).Invoke);
    }
  }

  /// <summary>
  /// Pages the files area horizontally; it shares svMediatorMainBody with the vertical handlers, so
  /// one mediator carries both offsets.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageLeftFilesHandler
  {
    public wnd_file_panel fp;

    public PageLeftFilesHandler(wnd_file_panel fp)
    {
      this.fp = fp;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      // False is the flag for this direction, paired with true in the page-right handler.
      mainRec.AnimateScrollHorizontal(this.fp.svFiles, this.fp.svMediatorMainBody, false);
    }
  }

  /// <summary>
  /// Subscribes a handler to the page-right binding for the main body.
  /// </summary>
  [Serializable]
  internal class AddPageRightMainBodyFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageRightMainBody;

    internal AddPageRightMainBodyFunc(CommandBinding cbPageRightMainBody)
    {
      this.cbPageRightMainBody = cbPageRightMainBody;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageRightMainBody.Executed += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Detaches from the page-right binding; an instance that was never attached is ignored.
  /// </summary>
  [Serializable]
  internal class RemovePageRightMainBodyFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageRightMainBody;

    internal RemovePageRightMainBodyFunc(CommandBinding cbPageRightMainBody)
    {
      this.cbPageRightMainBody = cbPageRightMainBody;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageRightMainBody.Executed -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Adapter for the page-right command with the same sender-then-args application order.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageRightMainBodyExecutedBridge
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback;

    public PageRightMainBodyExecutedBridge(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      this.callback.Invoke(sender).Invoke(e);
    }
  }

  /// <summary>
  /// One fresh bridge and delegate per call, so handlers from separate calls are distinct for
  /// removal.
  /// </summary>
  [Serializable]
  internal class PageRightMainBodyExecutedFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>
  {
    internal PageRightMainBodyExecutedFactory()
    {
    }

    public override ExecutedRoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      return new ExecutedRoutedEventHandler(new mainRec.PageRightMainBodyExecutedBridge(callback).Invoke);
    }
  }

  /// <summary>
  /// Pages the files area to the right using the file panel's viewer and main-body mediator.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageRightFilesHandler
  {
    public wnd_file_panel fp;

    public PageRightFilesHandler(wnd_file_panel fp)
    {
      this.fp = fp;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      // Passes true, the same flag value page-down uses for its direction.
      mainRec.AnimateScrollHorizontal(this.fp.svFiles, this.fp.svMediatorMainBody, true);
    }
  }

  /// <summary>
  /// Subscribes a handler to the page-down binding of the tree area, a binding separate from the
  /// main body's.
  /// </summary>
  [Serializable]
  internal class AddPageDownTreeFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageDownTree;

    internal AddPageDownTreeFunc(CommandBinding cbPageDownTree)
    {
      this.cbPageDownTree = cbPageDownTree;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageDownTree.Executed += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Detaches a handler from the tree's page-down binding by delegate identity.
  /// </summary>
  [Serializable]
  internal class RemovePageDownTreeFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageDownTree;

    internal RemovePageDownTreeFunc(CommandBinding cbPageDownTree)
    {
      this.cbPageDownTree = cbPageDownTree;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageDownTree.Executed -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Adapter for the tree's page-down command; sender first, then args.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageDownTreeExecutedBridge
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback;

    public PageDownTreeExecutedBridge(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      this.callback.Invoke(sender).Invoke(e);
    }
  }

  /// <summary>
  /// Builds a new PageDownTreeExecutedBridge and handler each call.
  /// </summary>
  [Serializable]
  internal class PageDownTreeExecutedFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>
  {
    internal PageDownTreeExecutedFactory()
    {
    }

    public override ExecutedRoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
    {
      return new ExecutedRoutedEventHandler(new mainRec.PageDownTreeExecutedBridge(callback).Invoke);
    }
  }

  /// <summary>
  /// Pages the tree area down; unlike the files handlers it uses the tree's own viewer and
  /// mediator.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PageDownTreeHandler
  {
    public wnd_file_panel fp;

    public PageDownTreeHandler(wnd_file_panel fp)
    {
      this.fp = fp;
    }

    internal void Invoke(object sender, ExecutedRoutedEventArgs e)
    {
      // svTree and svMediatorTree are read from the panel at the moment the command runs, so the
      // tree and files areas scroll independently.
      mainRec.AnimateScrollVertical(this.fp.svTree, this.fp.svMediatorTree, true);
    }
  }

  /// <summary>
  /// Subscribes a handler to the page-up binding of the tree area.
  /// </summary>
  [Serializable]
  internal class AddPageUpTreeFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageUpTree;

    internal AddPageUpTreeFunc(CommandBinding cbPageUpTree)
    {
      this.cbPageUpTree = cbPageUpTree;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      this.cbPageUpTree.Executed += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Remover for the tree's page-up binding; pass the exact handler instance that was attached.
  /// </summary>
  [Serializable]
  internal class RemovePageUpTreeFunc : FSharpFunc<ExecutedRoutedEventHandler, Unit>
  {
    public CommandBinding cbPageUpTree;

    internal RemovePageUpTreeFunc(CommandBinding cbPageUpTree)
    {
      this.cbPageUpTree = cbPageUpTree;
    }

    public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate)
    {
      // Unsubscribing leaves other handlers on the same binding attached.
      this.cbPageUpTree.Executed -= eventDelegate;
      return null;
    }
  }
}
