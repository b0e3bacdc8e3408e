/*
 * Wires up a file panel window and supplies the small function objects that connect curried F#
 * callbacks to WPF events. Each adder/remover pair attaches or detaches a delegate on one event of
 * one control, and each factory turns a curried callback (sender, then args) into a WPF delegate
 * through a wrapper object whose Invoke has the delegate's shape. FilePanelInitializer puts these
 * to use on the panel's tree view: a drag leaving the tree leads to CollapseFilePanelTree, and a
 * mouse or drag entering it leads to ExpandFilePanelTree. The initializer also makes the window
 * resizable and runs ShowSuggestedPanel. Other handler classes capture the panel and route button
 * clicks and left clicks on empty areas to the panel-level operations.
 */
using System;
using System.Windows.Input;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Ink;
using Db;
using static Tabbles_decl;
using BelmeVan;
using Xceed.Wpf.Toolkit;
using TabblesApi;
using System.Diagnostics;
using System.Web;
using Microsoft.FSharp.Core;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

public static partial class mainRec
{
    internal partial class PreviewDragLeaveUnsubscriber : FSharpFunc<DragEventHandler, Unit>
    {
        // Constructor
        internal PreviewDragLeaveUnsubscriber(TreeView eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        /// <summary>
        /// Detaches the given delegate from the tree's PreviewDragLeave. The delegate must be the
        /// same instance that was attached, or equal to it, or the call does nothing.
        /// </summary>
        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            eventTarget.PreviewDragLeave -= eventDelegate;
            // The F# unit value is null at runtime, so returning null is the unit result that
            // FSharpFunc<_, Unit> expects.
            return null;
        }
    }

    /// <summary>
    /// Keeps a curried F# drag callback and exposes it as a method with the DragEventHandler
    /// signature, so a WPF delegate can point at it.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DragEventCallbackInvoker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        // Constructor
        public DragEventCallbackInvoker(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // InvokeFast passes sender and args together and discards the unit result. A callback
            // built as a two-argument function runs in one call instead of through a partial
            // application.
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Turns a curried drag callback into a DragEventHandler for F# event plumbing. Each call
    /// creates a new wrapper, so two calls with the same callback give delegates that are not
    /// equal, and a later -= only works with the very instance that was added.
    /// </summary>
    [Serializable]
    internal class DragEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        // Constructor
        internal DragEventHandlerFactory()
        {
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new mainRec.DragEventCallbackInvoker(callback).Invoke);
        }
    }

    /// <summary>
    /// Keeps a file panel so that a drag handler on its tree can act on it. FilePanelInitializer
    /// attaches it to the tree's PreviewDragLeave. It ignores sender and event args.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FilePanelDropHandler
    {
        public wnd_file_panel fp;

        // Constructor
        public FilePanelDropHandler(wnd_file_panel fp)
        {
            this.fp = fp;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // Null fills the second parameter, the same way every expand and collapse call in this
            // file does.
            mainRec.CollapseFilePanelTree(this.fp, null);
        }
    }

    /// <summary>
    /// The "add" half of a pair over TreeView.MouseEnter that F# event plumbing can call. Invoke
    /// attaches the delegate it is given.
    /// </summary>
    [Serializable]
    internal class TreeViewMouseEnterAdder : FSharpFunc<MouseEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public TreeView eventTarget;

        // Constructor
        internal TreeViewMouseEnterAdder(TreeView eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate)
        {
            eventTarget.MouseEnter += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// The "remove" half of the MouseEnter pair. It must receive the same delegate instance that
    /// the adder attached.
    /// </summary>
    [Serializable]
    internal class TreeViewMouseEnterRemover : FSharpFunc<MouseEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public TreeView eventTarget;

        // Constructor
        internal TreeViewMouseEnterRemover(TreeView eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate)
        {
            eventTarget.MouseEnter -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Exposes a curried F# mouse callback as a method with the MouseEventHandler signature.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MouseEventCallbackInvoker2
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback;

        // Constructor
        public MouseEventCallbackInvoker2(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            FSharpFunc<object, MouseEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a MouseEventHandler from a curried mouse callback, with a new wrapper object on each
    /// call.
    /// </summary>
    [Serializable]
    internal class MouseEventHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler>
    {
        // Constructor
        internal MouseEventHandlerFactory2()
        {
        }

        public override MouseEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            return new MouseEventHandler(new mainRec.MouseEventCallbackInvoker2(callback).Invoke);
        }
    }

    /// <summary>
    /// Keeps a file panel for the tree's MouseEnter subscription made in FilePanelInitializer.
    /// Sender and args are not used.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FilePanelMouseEnterHandler
    {
        public wnd_file_panel fp;

        // Constructor
        public FilePanelMouseEnterHandler(wnd_file_panel fp)
        {
            this.fp = fp;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            // Mouse entry expands the tree. The PreviewDragLeave handler is the only thing in this
            // file that collapses it.
            mainRec.ExpandFilePanelTree(this.fp, null);
        }
    }

    /// <summary>
    /// The "add" half of a pair over TreeView.PreviewDragEnter. Preview events tunnel from the root
    /// down, so the handler sees the drag before child elements do.
    /// </summary>
    [Serializable]
    internal class TreeViewPreviewDragEnterAdder : FSharpFunc<DragEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public TreeView eventTarget;

        // Constructor
        internal TreeViewPreviewDragEnterAdder(TreeView eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            eventTarget.PreviewDragEnter += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// The "remove" half of the PreviewDragEnter pair. Like the other removers, it needs the same
    /// delegate instance to detach anything.
    /// </summary>
    [Serializable]
    internal class TreeViewPreviewDragEnterRemover : FSharpFunc<DragEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public TreeView eventTarget;

        // Constructor
        internal TreeViewPreviewDragEnterRemover(TreeView eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            eventTarget.PreviewDragEnter -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// A second wrapper with the same shape as DragEventCallbackInvoker. It turns a curried drag
    /// callback into a DragEventHandler-compatible method.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DragEventCallbackWrapper
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        // Constructor
        public DragEventCallbackWrapper(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a DragEventHandler around a DragEventCallbackWrapper. It works like
    /// DragEventHandlerFactory but uses the other wrapper type.
    /// </summary>
    [Serializable]
    internal class DragEventHandlerCreator : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        // Constructor
        internal DragEventHandlerCreator()
        {
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new mainRec.DragEventCallbackWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Keeps a file panel for a drag handler. FilePanelInitializer attaches it to PreviewDragEnter,
    /// not to DragOver, so it runs when a drag enters the tree.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FilePanelDragOverHandler
    {
        public wnd_file_panel fp;

        // Constructor
        public FilePanelDragOverHandler(wnd_file_panel fp)
        {
            this.fp = fp;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            mainRec.ExpandFilePanelTree(this.fp, null);
        }
    }

    /// <summary>
    /// A unit-to-unit function that sets up one file panel. Each run creates new handler delegates,
    /// so running it twice on the same panel subscribes every handler twice and each event then
    /// fires its handler twice.
    /// </summary>
    [Serializable]
    internal class FilePanelInitializer : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel fp;

        // Constructor
        internal FilePanelInitializer(wnd_file_panel fp)
        {
            this.fp = fp;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // In WPF, only an element with AllowDrop set to true is a drop target, so this line
            // comes first. Without it, the drag handlers attached below would not see drags over
            // the tree.
            this.fp.tv.AllowDrop = true;
            TreeView tree = this.fp.tv;
            // Builds an F# event from an adder, a remover and a delegate factory for the tree,
            // then uses AddHandler to attach a handler bound to this panel. This subscription goes
            // through the function objects instead of a direct +=.
            Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(new mainRec.AddMouseLeaveHandler2(tree), new mainRec.RemoveMouseLeaveHandler2(tree), new mainRec.MouseHandlerFactory4()).AddHandler(new MouseEventHandler(new mainRec.FilePanelMouseForwarder(this.fp).Invoke));
            // Each subscription reads fp.tv again, so every handler goes on the tree view the
            // panel holds at that moment.
            tree = this.fp.tv;
            // Leaving the tree during a drag collapses it, while MouseEnter and PreviewDragEnter
            // below expand it. Together they keep the tree expanded while the pointer or a drag is
            // over it.
            tree.PreviewDragLeave += new DragEventHandler(new mainRec.FilePanelDropHandler(this.fp).Invoke);
            tree = this.fp.tv;
            tree.MouseEnter += new MouseEventHandler(new mainRec.FilePanelMouseEnterHandler(this.fp).Invoke);
            tree = this.fp.tv;
            tree.PreviewDragEnter += new DragEventHandler(new mainRec.FilePanelDragOverHandler(this.fp).Invoke);
            // A normal single border together with CanResize gives the panel a standard frame that
            // the user can resize.
            this.fp.WindowStyle = WindowStyle.SingleBorderWindow;
            this.fp.ResizeMode = ResizeMode.CanResize;
            // A new panel shows at once whether one-click tagging popups are turned off.
            new mainRec.ShowSuggestedPanel(this.fp, new mainRec.OneClickPopupVisibility().Invoke(null)).Invoke(null);
            // Returns the unit value, null, once all subscriptions and window settings are in
            // place.
            return null;
        }
    }

    /// <summary>
    /// Places a file panel at a given point when it is run. The point is captured at construction,
    /// so later changes to the caller's variable have no effect.
    /// </summary>
    [Serializable]
    internal class FilePanelPositioner : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel fp;

        public Point pos;

        // Constructor
        internal FilePanelPositioner(wnd_file_panel fp, Point pos)
        {
            this.fp = fp;
            this.pos = pos;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Manual startup location must be set so that Left and Top decide where the window
            // appears when shown. Otherwise a startup placement such as centering could override
            // them.
            this.fp.WindowStartupLocation = WindowStartupLocation.Manual;
            // The point maps straight onto the window edges. For example, pos (120, 80) gives Left
            // = 120 and Top = 80, in WPF device-independent units.
            this.fp.Left = this.pos.X;
            this.fp.Top = this.pos.Y;
            return null;
        }
    }

    /// <summary>
    /// The "add" half of a pair over Button.Click, for routed click handlers built by
    /// RoutedEventHandlerFactory.
    /// </summary>
    [Serializable]
    internal class ButtonClickAdder : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        // Constructor
        internal ButtonClickAdder(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// The "remove" half of the Button.Click pair. It detaches only a delegate equal to one already
    /// attached.
    /// </summary>
    [Serializable]
    internal class ButtonClickRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        // Constructor
        internal ButtonClickRemover(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Exposes a curried F# routed-event callback as a method with the RoutedEventHandler
    /// signature.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RoutedEventCallbackWrapper
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        // Constructor
        public RoutedEventCallbackWrapper(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a RoutedEventHandler from a curried callback, with a new wrapper object on each call.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        // Constructor
        internal RoutedEventHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new mainRec.RoutedEventCallbackWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Keeps the panel and the user data needed when a click should create a new tabble. Both
    /// values are fixed when the handler is built.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class NewTabbleClickHandler
    {
        public wnd_file_panel fp;

        public userData uid;

        // Constructor
        public NewTabbleClickHandler(wnd_file_panel fp, userData uid)
        {
            this.fp = fp;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Sender and args are ignored. The captured panel and user data are all that reach the
            // workspace call.
            mainRec.uiCreateNewTabbleInWorkspaceAndScrollTreeToShowIt(this.fp, this.uid);
        }
    }

    /// <summary>
    /// The "add" half of a pair over Border.MouseLeftButtonDown. It is bubbling, so clicks inside
    /// the border's content reach it unless something marks them handled.
    /// </summary>
    [Serializable]
    internal class BorderMouseDownAdder : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Border eventTarget;

        // Constructor
        internal BorderMouseDownAdder(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// The "remove" half of the Border.MouseLeftButtonDown pair.
    /// </summary>
    [Serializable]
    internal class BorderMouseDownRemover : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Border eventTarget;

        // Constructor
        internal BorderMouseDownRemover(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Exposes a curried F# mouse-button callback as a method with the MouseButtonEventHandler
    /// signature.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MouseButtonCallbackWrapper
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        // Constructor
        public MouseButtonCallbackWrapper(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a MouseButtonEventHandler from a curried callback through MouseButtonCallbackWrapper.
    /// </summary>
    [Serializable]
    internal class MouseButtonHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        // Constructor
        internal MouseButtonHandlerFactory2()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new mainRec.MouseButtonCallbackWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Keeps a file panel so that a left click can be reported to it. The args, including which
    /// element was hit, are not passed on.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class EmptyAreaClickHandler
    {
        public wnd_file_panel fp;

        // Constructor
        public EmptyAreaClickHandler(wnd_file_panel fp)
        {
            this.fp = fp;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The only data passed on is the captured panel. The handler does not check whether
            // the click landed on an item.
            mainSplit1.file_panel_cliccato_nel_vuoto(this.fp);
        }
    }

    /// <summary>
    /// The same MouseLeftButtonDown add step as the Border version, but for any FrameworkElement. A
    /// Border is itself a FrameworkElement, so this pair can serve it as well.
    /// </summary>
    [Serializable]
    internal class FrameworkMouseDownAdder : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FrameworkElement eventTarget;

        // Constructor
        internal FrameworkMouseDownAdder(FrameworkElement eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// The "remove" half of the FrameworkElement.MouseLeftButtonDown pair.
    /// </summary>
    [Serializable]
    internal class FrameworkMouseDownRemover : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FrameworkElement eventTarget;

        // Constructor
        internal FrameworkMouseDownRemover(FrameworkElement eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Another mouse-button wrapper with the same shape as MouseButtonCallbackWrapper, paired with
    /// MouseButtonHandlerCreator.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MouseButtonCallbackInvoker2
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        // Constructor
        public MouseButtonCallbackInvoker2(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a MouseButtonEventHandler through MouseButtonCallbackInvoker2. Each call gives a
    /// distinct delegate.
    /// </summary>
    [Serializable]
    internal class MouseButtonHandlerCreator : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        // Constructor
        internal MouseButtonHandlerCreator()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new mainRec.MouseButtonCallbackInvoker2(callback).Invoke);
        }
    }

    /// <summary>
    /// Has the same body as EmptyAreaClickHandler, so handlers built from either class make the
    /// same call for the captured panel.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilerGenerated]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class EmptyAreaMouseDownHandler
    {
        public wnd_file_panel fp;

        // Constructor
        public EmptyAreaMouseDownHandler(wnd_file_panel fp)
        {
            this.fp = fp;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // As in EmptyAreaClickHandler, sender and args are dropped and only the panel is
            // passed.
            mainSplit1.file_panel_cliccato_nel_vuoto(this.fp);
        }
    }

    [Serializable]
    internal partial class AddCompletedFunc : FSharpFunc<EventHandler, Unit>
    {
        /// <summary>
        /// The DoubleAnimation passed to the constructor, stored as given and not copied.
        /// </summary>
        public DoubleAnimation Animation;

        // Constructor
        internal AddCompletedFunc(DoubleAnimation an)
        {
            this.Animation = an;
        }
    }
}
