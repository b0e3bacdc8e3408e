/*
 * Connects one file panel's scroll viewers to WPF command, mouse-wheel and drag events by wrapping
 * F# function values as WPF delegates. Each factory takes a curried callback (sender, then event
 * args) and returns a new WPF handler whose closure forwards both arguments in one InvokeFast
 * call. Each attacher or detacher captures a ScrollViewer and adds or removes whatever delegate it
 * is given on one event, so one delegate instance must be kept and passed to both. The panel-bound
 * closures do the real work: wheel closures scroll the tree by 140 or the file list by 240, and
 * one command closure animates the tree. The drag closures share state through the global
 * Misc.g_smooth_scroll_state, which the position-capturing closure sets and the two reset closures
 * clear to Sss_none, each through Misc.execInThread.
 */
using System;
using System.Collections.Generic;
using Db;
using System.ServiceModel;
using System.ServiceModel.Web;
using Microsoft.FSharp.Core;
using Xceed.Wpf.Toolkit;
using BelmeVan;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Transactions;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using TModel = System.Collections.Generic.Dictionary<System.Tuple<string, string>, System.Tuple<bool, System.Text.RegularExpressions.Regex, object>>;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Runtime;
using Microsoft.Win32;
using System.Windows.Shell;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

public static partial class mainRec
{

    /// <summary>
    /// Adapts a curried F# callback to the (sender, ExecutedRoutedEventArgs) shape, so that a bound
    /// method delegate can be built over Invoke and attached as a command Executed handler.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class ExecutedHandlerClosure
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback;

        public ExecutedHandlerClosure(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
            return;
        }

        internal void Invoke(object sender, ExecutedRoutedEventArgs e)
        {
            // InvokeFast applies both arguments in one step: when the callback is a two-argument
            // optimized closure it is called directly; otherwise sender is applied first and e is
            // then applied to the resulting function. The returned Unit is discarded.
            FSharpFunc<object, ExecutedRoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
            return;
        }
    }


    /// <summary>
    /// An F# function from callback to handler. Each Invoke builds a new closure and delegate, so
    /// two calls with the same callback give delegates that are not equal. Removing a handler
    /// therefore needs the exact instance this call returned.
    /// </summary>
    [global::System.Serializable]
    internal class ExecutedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>
    {
        internal ExecutedHandlerFactory()
        {
            return;
        }

        public override ExecutedRoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback)
        {
            // The delegate is bound to a fresh closure instance, and delegate equality compares
            // both target and method.
            return new ExecutedRoutedEventHandler(new mainRec.ExecutedHandlerClosure(callback).Invoke);
        }
    }



    /// <summary>
    /// Command handler bound to one panel. It ignores sender and args and runs
    /// AnimateScrollVertical on the panel's tree viewer and its mediator, passing false.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class TreeSyncClosure
    {
        /// <summary>
        /// Panel is captured once, but svTree and svMediatorTree are read on each invocation, so
        /// the handler uses whatever those fields hold when the command runs.
        /// </summary>
        public wnd_file_panel Panel;

        public TreeSyncClosure(wnd_file_panel Panel)
        {
            this.Panel = Panel;
            return;
        }

        internal void Invoke(object sender, ExecutedRoutedEventArgs e)
        {
            mainRec.AnimateScrollVertical(this.Panel.svTree, this.Panel.svMediatorTree, false);
            return;
        }
    }



    /// <summary>
    /// F# function that subscribes a given handler to the captured viewer's PreviewMouseWheel. The
    /// matching PreviewWheelDetacher on the same viewer undoes it.
    /// </summary>
    [global::System.Serializable]
    internal class PreviewWheelAttacher : FSharpFunc<MouseWheelEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal PreviewWheelAttacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(MouseWheelEventHandler eventDelegate)
        {
            // PreviewMouseWheel tunnels before the bubbling MouseWheel that ScrollViewer handles
            // itself. A handler here that sets e.Handled can therefore stop the viewer's built-in
            // wheel scrolling.
            this.eventTarget.PreviewMouseWheel += eventDelegate;
            // null is the runtime value of F# unit, so returning it satisfies the Unit result.
            return null;
        }
    }



    /// <summary>
    /// Counterpart of PreviewWheelAttacher. It removes the handler passed in, and removing a
    /// delegate that is not subscribed leaves the event unchanged.
    /// </summary>
    [global::System.Serializable]
    internal class PreviewWheelDetacher : FSharpFunc<MouseWheelEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal PreviewWheelDetacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(MouseWheelEventHandler eventDelegate)
        {
            // Removal matches by delegate equality, so this only unsubscribes if eventDelegate is
            // the instance that was added, or an equal one.
            this.eventTarget.PreviewMouseWheel -= eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Same forwarding shape as ExecutedHandlerClosure, for MouseWheelEventHandler: sender and args
    /// go to the curried callback in one InvokeFast call.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class MouseWheelClosure
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>> callback;

        public MouseWheelClosure(FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>> callback)
        {
            this.callback = callback;
            return;
        }

        internal void Invoke(object sender, MouseWheelEventArgs e)
        {
            FSharpFunc<object, MouseWheelEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
            return;
        }
    }


    /// <summary>
    /// Builds a new MouseWheelEventHandler over a fresh MouseWheelClosure on each call. As with the
    /// other factories, the result must be kept if it is to be detached later.
    /// </summary>
    [global::System.Serializable]
    internal class MouseWheelHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>>, MouseWheelEventHandler>
    {
        internal MouseWheelHandlerFactory()
        {
            return;
        }

        public override MouseWheelEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>> callback)
        {
            return new MouseWheelEventHandler(new mainRec.MouseWheelClosure(callback).Invoke);
        }
    }



    /// <summary>
    /// Wheel handler for the panel's tree. It turns the wheel direction into a flag and scrolls
    /// svTree together with svMediatorTree by a fixed amount.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class TreeWheelScrollClosure
    {
        public wnd_file_panel Panel;

        public TreeWheelScrollClosure(wnd_file_panel Panel)
        {
            this.Panel = Panel;
            return;
        }

        internal void Invoke(object sender, MouseWheelEventArgs e)
        {
            // The flag is true only for a negative Delta. For example, -120 gives true, while +120
            // and 0 both give false, so a zero delta is treated like a positive one.
            var smallerWithEqualsCond = e.Delta < 0;
            // The amount is parsed from the string "140" on every event; it has no separator, so
            // it reads as 140 in any culture. e.Handled is left false, so routing continues after
            // this handler, unlike in the file-list handler.
            Misc.scrollUpOrDownWheel(this.Panel.svTree, this.Panel.svMediatorTree, smallerWithEqualsCond, double.Parse("140"));
            return;
        }
    }



    /// <summary>
    /// Same behaviour as PreviewWheelAttacher: it adds the given handler to the captured viewer's
    /// PreviewMouseWheel. It is held as a separate type from the tree's attacher.
    /// </summary>
    [global::System.Serializable]
    internal class ScrollViewerWheelAttacher : FSharpFunc<MouseWheelEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal ScrollViewerWheelAttacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(MouseWheelEventHandler eventDelegate)
        {
            this.eventTarget.PreviewMouseWheel += eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Removes the given handler from the captured viewer's PreviewMouseWheel. It pairs with
    /// ScrollViewerWheelAttacher and needs the same delegate instance.
    /// </summary>
    [global::System.Serializable]
    internal class ScrollViewerWheelDetacher : FSharpFunc<MouseWheelEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal ScrollViewerWheelDetacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(MouseWheelEventHandler eventDelegate)
        {
            this.eventTarget.PreviewMouseWheel -= eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Forwards a wheel event's sender and args to a curried callback in one InvokeFast call. It is
    /// a separate type with the same shape as MouseWheelClosure.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class WheelDispatchClosure
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>> callback;

        public WheelDispatchClosure(FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>> callback)
        {
            this.callback = callback;
            return;
        }

        internal void Invoke(object sender, MouseWheelEventArgs e)
        {
            FSharpFunc<object, MouseWheelEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
            return;
        }
    }


    /// <summary>
    /// Builds a MouseWheelEventHandler over a new WheelDispatchClosure for each callback it is
    /// given.
    /// </summary>
    [global::System.Serializable]
    internal class WheelDispatchHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>>, MouseWheelEventHandler>
    {
        internal WheelDispatchHandlerFactory()
        {
            return;
        }

        public override MouseWheelEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>> callback)
        {
            return new MouseWheelEventHandler(new mainRec.WheelDispatchClosure(callback).Invoke);
        }
    }



    /// <summary>
    /// Wheel handler for the panel's file list. It picks a vertical or a horizontal scroll from the
    /// current view mode, then consumes the event.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class FileWheelScrollClosure
    {
        public wnd_file_panel Panel;

        public FileWheelScrollClosure(wnd_file_panel Panel)
        {
            this.Panel = Panel;
            return;
        }

        internal void Invoke(object sender, MouseWheelEventArgs e)
        {
            // The flag is true only for negative Delta, as in the tree handler. For example, -120
            // gives true and +120 gives false.
            var smallerWithEqualsCond = e.Delta < 0;
            // Tag is the case index of the global view mode. Tags 0, 1 and 2 scroll up or down,
            // and every other tag scrolls left or right. For example, Tag 1 scrolls vertically and
            // Tag 3 horizontally.
            switch (Misc.gFileViewMode.Tag)
            {
                case 0:
                case 1:
                case 2:
                    // Both branches move svFiles and svMediatorMainBody by 240, parsed from a
                    // string on each event.
                    Misc.scrollUpOrDownWheel(this.Panel.svFiles, this.Panel.svMediatorMainBody, smallerWithEqualsCond, double.Parse("240"));
                    break;
                default:
                    Misc.scrollLeftOrRightWheel(this.Panel.svFiles, this.Panel.svMediatorMainBody, smallerWithEqualsCond, double.Parse("240"));
                    break;
            }
            // Marking the tunnelling event handled stops the bubbling MouseWheel, so
            // ScrollViewer's own wheel scrolling does not also move svFiles.
            e.Handled = true;
            return;
        }
    }



    /// <summary>
    /// Subscribes a given handler to the captured viewer's DragOver event; DragOverDetacher removes
    /// it.
    /// </summary>
    [global::System.Serializable]
    internal class DragOverAttacher : FSharpFunc<DragEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal DragOverAttacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            this.eventTarget.DragOver += eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Removes the given handler from DragOver. Only an equal delegate instance is removed.
    /// </summary>
    [global::System.Serializable]
    internal class DragOverDetacher : FSharpFunc<DragEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal DragOverDetacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            this.eventTarget.DragOver -= eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Forwards a drag event's sender and args to a curried F# callback in one InvokeFast call.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class DragEventClosure
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DragEventClosure(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
            return;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
            return;
        }
    }


    /// <summary>
    /// Builds a DragEventHandler over a fresh DragEventClosure for each callback. The returned
    /// instance is what a detacher must later receive.
    /// </summary>
    [global::System.Serializable]
    internal class DragEventHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        internal DragEventHandlerFactory2()
        {
            return;
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new mainRec.DragEventClosure(callback).Invoke);
        }
    }



    /// <summary>
    /// Deferred action that, when run, replaces the global smooth-scroll state with the
    /// position-dependent case. It carries the panel and a point already captured.
    /// </summary>
    [global::System.Serializable]
    internal class SmoothScrollStateSetter : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel Panel;

        /// <summary>
        /// Some point relative to svFiles, taken when the drag event fired, not when this action
        /// runs.
        /// </summary>
        public FSharpOption<Point> posBody;

        internal SmoothScrollStateSetter(wnd_file_panel Panel, FSharpOption<Point> posBody)
        {
            this.Panel = Panel;
            this.posBody = posBody;
            return;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Overwrites any previous state, whatever its case. The second constructor argument is
            // passed as null and the captured point as the third.
            Misc.g_smooth_scroll_state = Misc.smooth_scroll_state.NewSssMousePosDependentFp(this.Panel, null, this.posBody);
            return null;
        }
    }






    /// <summary>
    /// Drag handler bound to one panel. It records the pointer position over svFiles and schedules
    /// the state update through Misc.execInThread.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class FileDropClosure
    {
        public wnd_file_panel Panel;

        public FileDropClosure(wnd_file_panel Panel)
        {
            this.Panel = Panel;
            return;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // The position is read here, inside the event, so the stored point reflects this event
            // even if execInThread runs the setter later. For example, a pointer 10 right of and
            // 300 below svFiles' top-left gives Some(10,300).
            var a = FSharpOption<Point>.Some(e.GetPosition(Panel.svFiles));
            // The global is written by the setter's Invoke, not by this handler, so it changes
            // only when execInThread runs that action.
            Misc.execInThread.Invoke(new mainRec.SmoothScrollStateSetter(Panel, a));
            return;
        }
    }



    /// <summary>
    /// Subscribes a given handler to the captured viewer's DragLeave event; DragLeaveDetacher
    /// removes it.
    /// </summary>
    [global::System.Serializable]
    internal class DragLeaveAttacher : FSharpFunc<DragEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal DragLeaveAttacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            this.eventTarget.DragLeave += eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Removes the given handler from DragLeave on the captured viewer.
    /// </summary>
    [global::System.Serializable]
    internal class DragLeaveDetacher : FSharpFunc<DragEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal DragLeaveDetacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            this.eventTarget.DragLeave -= eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Forwards a drag event's sender and args to a curried callback in one InvokeFast call, with
    /// the same shape as DragEventClosure.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class DropClosure
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DropClosure(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
            return;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
            return;
        }
    }


    /// <summary>
    /// Builds a DragEventHandler over a new DropClosure for each callback it is given.
    /// </summary>
    [global::System.Serializable]
    internal class DropHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        internal DropHandlerFactory()
        {
            return;
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new mainRec.DropClosure(callback).Invoke);
        }
    }



    /// <summary>
    /// Deferred action that clears the global smooth-scroll state to Sss_none, whatever it held. It
    /// ignores its unit argument.
    /// </summary>
    [global::System.Serializable]
    internal class SmoothScrollResetThunk : FSharpFunc<Unit, Unit>
    {
        internal SmoothScrollResetThunk()
        {
            return;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Misc.g_smooth_scroll_state = Misc.smooth_scroll_state.Sss_none;
            return null;
        }
    }






    /// <summary>
    /// Drag handler that hands a fresh SmoothScrollResetThunk to execInThread.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class DropActionClosure
    {
        public DropActionClosure()
        {
            return;
        }

        /// <summary>
        /// Sender and args are ignored, and each call allocates a new reset action. The reset goes
        /// through execInThread, the same path the position setter uses, so both writes to
        /// g_smooth_scroll_state are made by actions that execInThread runs.
        /// </summary>
        internal void Invoke(object sender, DragEventArgs e)
        {
            Misc.execInThread.Invoke(new mainRec.SmoothScrollResetThunk());
            return;
        }
    }



    /// <summary>
    /// Subscribes a given handler to DragLeave on the captured viewer. It is a separate type with
    /// the same effect as DragLeaveAttacher.
    /// </summary>
    [global::System.Serializable]
    internal class DragLeaveHandlerAttacher : FSharpFunc<DragEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal DragLeaveHandlerAttacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            this.eventTarget.DragLeave += eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Removes the given handler from DragLeave. It pairs with DragLeaveHandlerAttacher and needs
    /// the same delegate instance.
    /// </summary>
    [global::System.Serializable]
    internal class DragLeaveHandlerDetacher : FSharpFunc<DragEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal DragLeaveHandlerDetacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            this.eventTarget.DragLeave -= eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Forwards a drag event's sender and args to a curried callback in one InvokeFast call.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class DragEventDispatchClosure
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DragEventDispatchClosure(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
            return;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
            return;
        }
    }


    /// <summary>
    /// Builds a DragEventHandler over a fresh DragEventDispatchClosure for each callback.
    /// </summary>
    [global::System.Serializable]
    internal class DragEventDispatchFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        internal DragEventDispatchFactory()
        {
            return;
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new mainRec.DragEventDispatchClosure(callback).Invoke);
        }
    }



    /// <summary>
    /// Sets the global smooth-scroll state to Sss_none when run. Its effect is the same as
    /// SmoothScrollResetThunk's.
    /// </summary>
    [global::System.Serializable]
    internal class SmoothScrollResetThunkAlt : FSharpFunc<Unit, Unit>
    {
        internal SmoothScrollResetThunkAlt()
        {
            return;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Misc.g_smooth_scroll_state = Misc.smooth_scroll_state.Sss_none;
            return null;
        }
    }






    /// <summary>
    /// Drag handler that hands a fresh SmoothScrollResetThunkAlt to execInThread.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class EmptyActionClosure
    {
        public EmptyActionClosure()
        {
            return;
        }

        /// <summary>
        /// Sender and args are ignored. Each call queues a new reset through execInThread, so
        /// repeated events each schedule their own reset.
        /// </summary>
        internal void Invoke(object sender, DragEventArgs e)
        {
            Misc.execInThread.Invoke(new mainRec.SmoothScrollResetThunkAlt());
            return;
        }
    }



    /// <summary>
    /// Subscribes a given handler to DragOver on the captured viewer. Its effect is the same as
    /// DragOverAttacher's.
    /// </summary>
    [global::System.Serializable]
    internal class DragOverHandlerAttacher : FSharpFunc<DragEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal DragOverHandlerAttacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            this.eventTarget.DragOver += eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Removes the given handler from DragOver. It pairs with DragOverHandlerAttacher and needs the
    /// same delegate instance.
    /// </summary>
    [global::System.Serializable]
    internal class DragOverHandlerDetacher : FSharpFunc<DragEventHandler, Unit>
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public ScrollViewer eventTarget;

        internal DragOverHandlerDetacher(ScrollViewer eventTarget)
        {
            this.eventTarget = eventTarget;
            return;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            this.eventTarget.DragOver -= eventDelegate;
            return null;
        }
    }



    /// <summary>
    /// Forwards a drag event's sender and args to a curried F# callback in one InvokeFast call,
    /// discarding the Unit result.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Closure)]
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class DragOverDispatchClosure
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DragOverDispatchClosure(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
            return;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
            return;
        }
    }

}
