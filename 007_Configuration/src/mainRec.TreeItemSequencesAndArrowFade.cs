/*
 * Lazy sequences here yield the TreeViewItem entries of one tree item's Items, or of a file
 * panel's tree view `tv`, through a numbered state that the other members read. Small function
 * objects let RuntimeHelpers.EnumerateFromFunctions walk a non-generic Items.SourceCollection. Two
 * list actions fully read those sequences into F# lists. Two other actions fade the "ExpandPath"
 * arrow inside an item's "Expander" toggle in or out. The rest adds or removes MouseLeave and
 * PreviewDragLeave handlers on a TreeView and forwards mouse events to a curried callback or to
 * CollapseFilePanelTree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;

public static partial class mainRec {

    internal sealed partial class FileTreeItemsSequence {

        /// <summary>
        /// Stops the sequence whatever state it is in. State is set to 3 before Dispose, so the
        /// loop body runs once even if Dispose throws. The caught exception is rethrown only after
        /// the state is final.
        /// </summary>
        public override void Close() {
            Exception error = null;
            // A sequence that was never started (State 0) has no enumerator, so it only moves to 3
            // and clears current.
            while(State != 3) {
                try {
                    if(State != 0) {
                        State = 3;
                        if(@enum != null) {
                            @enum.Dispose();
                        }
                    }
                    State = 3;
                    current = null;
                }
                catch(Exception e) {
                    error = e;
                }
            }
            if(error != null) {
                throw error;
            }
        }

        /// <summary>
        /// True only in states 1 and 2, the states in which an enumerator may still be open and
        /// Close has work to do.
        /// </summary>
        public override bool CheckClose {
            get { return State != 0 && State != 3; }
        }

        public override TreeViewItem LastGenerated {
            get { return current; }
        }

        /// <summary>
        /// Each new enumeration starts from State 0 with the same panel, so it re-reads the tree
        /// view's Items instead of reusing an earlier position.
        /// </summary>
        public override IEnumerator<TreeViewItem> GetFreshEnumerator() {
            return new FileTreeItemsSequence(FilePanel, null, null, 0, null);
        }
    }

    /// <summary>
    /// Returns a new enumerator of the stored collection each time it is invoked.
    /// EnumerateFromFunctions calls it to start the walk.
    /// </summary>
    [Serializable]
    internal class ItemsEnumeratorFactory : FSharpFunc<Unit, IEnumerator> {
        public IEnumerable inputSequence;

        internal ItemsEnumeratorFactory(IEnumerable inputSequence) {
            this.inputSequence = inputSequence;
        }

        public override IEnumerator Invoke(Unit unitVar) {
            return inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Moves the wrapped non-generic enumerator forward. Its result tells EnumerateFromFunctions
    /// whether another element exists.
    /// </summary>
    [Serializable]
    internal class EnumeratorMoveNext3 : FSharpFunc<IEnumerator, bool> {
        internal EnumeratorMoveNext3() {
        }

        public override bool Invoke(IEnumerator enumerator) {
            return enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Reads the element the non-generic enumerator is on, as a plain object, and leaves the cast
    /// to the caller.
    /// </summary>
    [Serializable]
    internal class EnumeratorCurrent : FSharpFunc<IEnumerator, object> {
        internal EnumeratorCurrent() {
        }

        public override object Invoke(IEnumerator enumerator) {
            return enumerator.Current;
        }
    }

    /// <summary>
    /// Yields, one by one, the entries of TreeItem.Items.SourceCollection. It reads only that one
    /// level and does not recurse. Every entry must be a TreeViewItem, or the cast in GenerateNext
    /// throws InvalidCastException.
    /// </summary>
    [Serializable]
    internal sealed class TreeItemDescendantsSequence : GeneratedSequenceBase<TreeViewItem> {
        public TreeViewItem TreeItem;
        public object Item;
        public IEnumerator<object> @enum;
        /// <summary>
        /// State values: 0 not started, 1 enumerator just created, 2 an element was just yielded, 3
        /// finished.
        /// </summary>
        public int State;
        public TreeViewItem current;

        public TreeItemDescendantsSequence(TreeViewItem tvi, object it, IEnumerator<object> @enum, int pc, TreeViewItem current) {
            this.TreeItem = tvi;
            this.Item = it;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with current set to the next item, or 0 when done. With children A and B the
        /// calls go like this. First call: state 0 builds the enumerator and yields A. Second call:
        /// state 2 yields B. Third call: MoveNext fails, so it disposes, sets state 3 and returns
        /// 0.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<TreeViewItem> next) {
            if(State == 3) {
                current = null;
                return 0;
            }
            // State 1 only lasts inside one call, so seeing it on entry skips straight to the
            // finishing branch.
            if(State != 1) {
                if(State == 2) {
                    // Drops the reference to the previous element before moving on.
                    Item = null;
                } else {
                    // SourceCollection is read when the first element is requested, not when the
                    // sequence is built.
                    IEnumerable items = TreeItem.Items.SourceCollection;
                    @enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, object>(new ItemsEnumeratorFactory(items), new EnumeratorMoveNext3(), new EnumeratorCurrent()).GetEnumerator();
                    State = 1;
                }
                if(@enum.MoveNext()) {
                    Item = @enum.Current;
                    State = 2;
                    current = (TreeViewItem)Item;
                    return 1;
                }
            }
            // Finishing path: it is reached when the items run out or on entry in state 1. It
            // disposes and clears the enumerator so that later calls and Close find nothing to
            // release.
            State = 3;
            if(@enum != null) {
                @enum.Dispose();
            }
            @enum = null;
            current = null;
            return 0;
        }

        public override void Close() {
            Exception error = null;
            while(State != 3) {
                try {
                    if(State != 0) {
                        State = 3;
                        if(@enum != null) {
                            @enum.Dispose();
                        }
                    }
                    State = 3;
                    current = null;
                }
                catch(Exception e) {
                    error = e;
                }
            }
            if(error != null) {
                throw error;
            }
        }

        public override bool CheckClose {
            get { return State != 0 && State != 3; }
        }

        public override TreeViewItem LastGenerated {
            get { return current; }
        }

        /// <summary>
        /// Makes a new state-0 sequence over the same TreeItem, so enumerating twice gives two
        /// separate walks.
        /// </summary>
        public override IEnumerator<TreeViewItem> GetFreshEnumerator() {
            return new TreeItemDescendantsSequence(TreeItem, null, null, 0, null);
        }
    }

    /// <summary>
    /// Runs a state-0 TreeItemDescendantsSequence to its end, so the returned F# list holds the
    /// item's direct children as they were at the moment of the call.
    /// </summary>
    [Serializable]
    internal class ItemVisualAction : FSharpFunc<TreeViewItem, FSharpList<TreeViewItem>> {
        internal ItemVisualAction() {
        }

        public override FSharpList<TreeViewItem> Invoke(TreeViewItem tvi) {
            return SeqModule.ToList<TreeViewItem>(new TreeItemDescendantsSequence(tvi, null, null, 0, null));
        }
    }

    /// <summary>
    /// Fades the expander arrow to full opacity over 0.4 s and returns null as the F# unit value.
    /// </summary>
    [Serializable]
    internal class ItemStateAction : FSharpFunc<TreeViewItem, Unit> {
        internal ItemStateAction() {
        }

        public override Unit Invoke(TreeViewItem tvi) {
            // Template parts are looked up by name. If the item's template has no "Expander",
            // nothing happens.
            var tab = (ToggleButton)tvi.Template.FindName("Expander", tvi);
            if(tab != null) {
                var path = (Path)tab.Template.FindName("ExpandPath", tab);
                // With only To set, the animation starts from the path's current opacity, so a
                // fade already under way continues smoothly.
                var da = new DoubleAnimation();
                da.To = 1.0;
                da.Duration = new Duration(TimeSpan.FromSeconds(0.4));
                path.BeginAnimation(UIElement.OpacityProperty, da);
            }
            return null;
        }
    }

    [Serializable]
    internal class ChildEnumeratorFactory2 : FSharpFunc<Unit, IEnumerator> {
        public IEnumerable inputSequence;

        internal ChildEnumeratorFactory2(IEnumerable inputSequence) {
            this.inputSequence = inputSequence;
        }

        public override IEnumerator Invoke(Unit unitVar) {
            return inputSequence.GetEnumerator();
        }
    }

    [Serializable]
    internal class ChildEnumeratorMoveNext : FSharpFunc<IEnumerator, bool> {
        internal ChildEnumeratorMoveNext() {
        }

        public override bool Invoke(IEnumerator enumerator) {
            return enumerator.MoveNext();
        }
    }

    [Serializable]
    internal class ChildEnumeratorCurrent : FSharpFunc<IEnumerator, object> {
        internal ChildEnumeratorCurrent() {
        }

        public override object Invoke(IEnumerator enumerator) {
            return enumerator.Current;
        }
    }

    /// <summary>
    /// Works like TreeItemDescendantsSequence, but its root is FilePanel.tv and it uses the same
    /// 0–3 states.
    /// </summary>
    [Serializable]
    internal sealed class FileTreeItemsSequenceAlt : GeneratedSequenceBase<TreeViewItem> {
        public wnd_file_panel FilePanel;
        public object Item;
        public IEnumerator<object> @enum;
        public int State;
        public TreeViewItem current;

        public FileTreeItemsSequenceAlt(wnd_file_panel fp, object it, IEnumerator<object> @enum, int pc, TreeViewItem current) {
            this.FilePanel = fp;
            this.Item = it;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<TreeViewItem> next) {
            if(State == 3) {
                current = null;
                return 0;
            }
            if(State != 1) {
                if(State == 2) {
                    Item = null;
                } else {
                    // The panel's tree view items are read only when the first element is asked
                    // for, and again on each fresh enumeration.
                    IEnumerable items = FilePanel.tv.Items.SourceCollection;
                    @enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, object>(new ChildEnumeratorFactory2(items), new ChildEnumeratorMoveNext(), new ChildEnumeratorCurrent()).GetEnumerator();
                    State = 1;
                }
                if(@enum.MoveNext()) {
                    Item = @enum.Current;
                    State = 2;
                    current = (TreeViewItem)Item;
                    return 1;
                }
            }
            State = 3;
            if(@enum != null) {
                @enum.Dispose();
            }
            @enum = null;
            current = null;
            return 0;
        }

        public override void Close() {
            Exception error = null;
            while(State != 3) {
                try {
                    if(State != 0) {
                        State = 3;
                        if(@enum != null) {
                            @enum.Dispose();
                        }
                    }
                    State = 3;
                    current = null;
                }
                catch(Exception e) {
                    error = e;
                }
            }
            if(error != null) {
                throw error;
            }
        }

        public override bool CheckClose {
            get { return State != 0 && State != 3; }
        }

        public override TreeViewItem LastGenerated {
            get { return current; }
        }

        public override IEnumerator<TreeViewItem> GetFreshEnumerator() {
            return new FileTreeItemsSequenceAlt(FilePanel, null, null, 0, null);
        }
    }

    /// <summary>
    /// Gives EnumerateFromFunctions a new enumerator of the captured collection each time it is
    /// invoked.
    /// </summary>
    [Serializable]
    internal class FilePanelEnumeratorFactory2 : FSharpFunc<Unit, IEnumerator> {
        public IEnumerable inputSequence;

        internal FilePanelEnumeratorFactory2(IEnumerable inputSequence) {
            this.inputSequence = inputSequence;
        }

        public override IEnumerator Invoke(Unit unitVar) {
            return inputSequence.GetEnumerator();
        }
    }

    [Serializable]
    internal class FilePanelMoveNext2 : FSharpFunc<IEnumerator, bool> {
        internal FilePanelMoveNext2() {
        }

        public override bool Invoke(IEnumerator enumerator) {
            return enumerator.MoveNext();
        }
    }

    [Serializable]
    internal class FilePanelCurrent2 : FSharpFunc<IEnumerator, object> {
        internal FilePanelCurrent2() {
        }

        public override object Invoke(IEnumerator enumerator) {
            return enumerator.Current;
        }
    }

    /// <summary>
    /// Yields the direct entries of TreeItem.Items.SourceCollection with the same state steps and
    /// casts as TreeItemDescendantsSequence.
    /// </summary>
    [Serializable]
    internal sealed class TreeItemSubtreeSequence : GeneratedSequenceBase<TreeViewItem> {
        public TreeViewItem TreeItem;
        public object Item;
        public IEnumerator<object> @enum;
        public int State;
        public TreeViewItem current;

        public TreeItemSubtreeSequence(TreeViewItem tvi, object it, IEnumerator<object> @enum, int pc, TreeViewItem current) {
            this.TreeItem = tvi;
            this.Item = it;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with current set, or 0 after disposing the enumerator and moving to state 3.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<TreeViewItem> next) {
            if(State == 3) {
                current = null;
                return 0;
            }
            if(State != 1) {
                if(State == 2) {
                    Item = null;
                } else {
                    IEnumerable items = TreeItem.Items.SourceCollection;
                    @enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, object>(new FilePanelEnumeratorFactory2(items), new FilePanelMoveNext2(), new FilePanelCurrent2()).GetEnumerator();
                    State = 1;
                }
                if(@enum.MoveNext()) {
                    Item = @enum.Current;
                    State = 2;
                    current = (TreeViewItem)Item;
                    return 1;
                }
            }
            State = 3;
            if(@enum != null) {
                @enum.Dispose();
            }
            @enum = null;
            current = null;
            return 0;
        }

        public override void Close() {
            Exception error = null;
            while(State != 3) {
                try {
                    if(State != 0) {
                        State = 3;
                        if(@enum != null) {
                            @enum.Dispose();
                        }
                    }
                    State = 3;
                    current = null;
                }
                catch(Exception e) {
                    error = e;
                }
            }
            if(error != null) {
                throw error;
            }
        }

        public override bool CheckClose {
            get { return State != 0 && State != 3; }
        }

        public override TreeViewItem LastGenerated {
            get { return current; }
        }

        public override IEnumerator<TreeViewItem> GetFreshEnumerator() {
            return new TreeItemSubtreeSequence(TreeItem, null, null, 0, null);
        }
    }

    /// <summary>
    /// Fully reads a TreeItemSubtreeSequence into an F# list of the item's direct children.
    /// </summary>
    [Serializable]
    internal class ItemCollapseAction : FSharpFunc<TreeViewItem, FSharpList<TreeViewItem>> {
        internal ItemCollapseAction() {
        }

        public override FSharpList<TreeViewItem> Invoke(TreeViewItem tvi) {
            return SeqModule.ToList<TreeViewItem>(new TreeItemSubtreeSequence(tvi, null, null, 0, null));
        }
    }

    /// <summary>
    /// Fades the expander arrow to opacity 0 over 0.9 s, more than twice as long as the 0.4 s
    /// fade-in.
    /// </summary>
    [Serializable]
    internal class ItemExpandAction : FSharpFunc<TreeViewItem, Unit> {
        internal ItemExpandAction() {
        }

        public override Unit Invoke(TreeViewItem tvi) {
            var tab = (ToggleButton)tvi.Template.FindName("Expander", tvi);
            if(tab != null) {
                var path = (Path)tab.Template.FindName("ExpandPath", tab);
                var da = new DoubleAnimation();
                // Opacity 0 hides the arrow but keeps its layout space, so the tree rows do not
                // shift.
                da.To = 0.0;
                da.Duration = new Duration(TimeSpan.FromSeconds(0.9));
                path.BeginAnimation(UIElement.OpacityProperty, da);
            }
            return null;
        }
    }

    /// <summary>
    /// Subscribes a delegate to the captured tree view's MouseLeave event.
    /// </summary>
    [Serializable]
    internal class AddMouseLeaveHandler2 : FSharpFunc<MouseEventHandler, Unit> {
        public TreeView eventTarget;

        internal AddMouseLeaveHandler2(TreeView eventTarget) {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate) {
            eventTarget.MouseLeave += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Unsubscribes from MouseLeave. It has an effect only when given the same delegate instance
    /// that was added.
    /// </summary>
    [Serializable]
    internal class RemoveMouseLeaveHandler2 : FSharpFunc<MouseEventHandler, Unit> {
        public TreeView eventTarget;

        internal RemoveMouseLeaveHandler2(TreeView eventTarget) {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate) {
            eventTarget.MouseLeave -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Turns a curried two-argument F# callback into a method that can be bound as a WPF
    /// MouseEventHandler.
    /// </summary>
    [Serializable]
    internal sealed class MouseEventForwarder2 {
        public FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback;

        public MouseEventForwarder2(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback) {
            this.callback = callback;
        }

        /// <summary>
        /// InvokeFast passes sender and args in one call rather than applying the curried function
        /// one step at a time.
        /// </summary>
        internal void Invoke(object sender, MouseEventArgs e) {
            FSharpFunc<object, MouseEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Each call wraps the callback in a new forwarder, so two calls give delegates that are not
    /// equal. To remove a handler, keep the delegate this returns.
    /// </summary>
    [Serializable]
    internal class MouseHandlerFactory4 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler> {
        internal MouseHandlerFactory4() {
        }

        public override MouseEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback) {
            return new MouseEventHandler(new MouseEventForwarder2(callback).Invoke);
        }
    }

    /// <summary>
    /// Binds a file panel so that a mouse event can trigger CollapseFilePanelTree on it.
    /// </summary>
    [Serializable]
    internal sealed class FilePanelMouseForwarder {
        public wnd_file_panel FilePanel;

        public FilePanelMouseForwarder(wnd_file_panel fp) {
            this.FilePanel = fp;
        }

        /// <summary>
        /// Sender and event args are ignored. Only the stored panel and null are passed on.
        /// </summary>
        internal void Invoke(object sender, MouseEventArgs e) {
            CollapseFilePanelTree(FilePanel, null);
        }
    }

    /// <summary>
    /// Subscribes a delegate to the captured tree view's PreviewDragLeave event.
    /// </summary>
    [Serializable]
    internal class AddPreviewDragLeaveHandler : FSharpFunc<DragEventHandler, Unit> {
        public TreeView eventTarget;

        internal AddPreviewDragLeaveHandler(TreeView eventTarget) {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(DragEventHandler eventDelegate) {
            eventTarget.PreviewDragLeave += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal partial class PreviewDragLeaveUnsubscriber : FSharpFunc<DragEventHandler, Unit> {
        /// <summary>
        /// The TreeView whose PreviewDragLeave subscription this function object handles.
        /// </summary>
        public TreeView eventTarget;
    }
}
