/*
 * Builds the mouse wiring for tabble items, shown either as rows of a tree view or inside a
 * dialog, out of small F# function objects. CombinableTviSetup creates a ucTabbleTree header for a
 * TreeViewItem. It hooks a preview right-button handler that opens the tabble context menu, and a
 * left-button handler on the header's border that closes the popup and hands the selection to
 * Misc.execInThread. It then adds the item under its parent item or at the tree's root. Each
 * hookup goes through RuntimeHelpers.CreateEvent with an add function, a remove function and a
 * factory that adapts a curried F# callback to a MouseButtonEventHandler. The NewItem types and
 * DialogTabbleMenuHandler repeat that pattern for a dialog, where the menu gets no file panel and
 * a close action that does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using BelmeVan;

public static partial class mainRec
{
    /// <summary>
    /// Makes an empty TreeViewItem with a hand cursor and an 8.0 top margin applied by
    /// SetTviTopMarginAlt; each Invoke returns a new item that is not yet in any tree.
    /// </summary>
    internal class CreateCombinableTvi : FSharpFunc<Unit, TreeViewItem>
    {
        internal CreateCombinableTvi()
        {
        }

        public override TreeViewItem Invoke(Unit unitVar0)
        {
            TreeViewItem item = new TreeViewItem();
            item.Cursor = Cursors.Hand;
            SetTviTopMarginAlt(item, 8.0);
            return item;
        }
    }

    /// <summary>
    /// Add function for the preview right-button event of a ucTabbleTree, paired with
    /// PreviewRightButtonUnsubscriber and PreviewRightButtonHandlerFactory in CreateEvent;
    /// returning null is how F# unit is represented.
    /// </summary>
    internal class PreviewRightButtonSubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucTabbleTree kit;

        internal PreviewRightButtonSubscriber(ucTabbleTree kit)
        {
            this.kit = kit;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            kit.PreviewMouseRightButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove function matching PreviewRightButtonSubscriber; it detaches the given delegate from
    /// the same kit it was built with.
    /// </summary>
    internal class PreviewRightButtonUnsubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucTabbleTree kit;

        internal PreviewRightButtonUnsubscriber(ucTabbleTree kit)
        {
            this.kit = kit;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            kit.PreviewMouseRightButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# callback, taking the sender and then the event args, so that it can be
    /// bound as the target method of a MouseButtonEventHandler.
    /// </summary>
    internal sealed class PreviewRightButtonHandlerAdapter
    {
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public PreviewRightButtonHandlerAdapter(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // InvokeFast applies both arguments in one call instead of applying the sender first
            // and then calling the returned function with the args.
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Turns a curried callback into a MouseButtonEventHandler by wrapping it in a new
    /// PreviewRightButtonHandlerAdapter; CreateEvent calls this when a handler is supplied as an F#
    /// function rather than as a delegate.
    /// </summary>
    internal class PreviewRightButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal PreviewRightButtonHandlerFactory()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new PreviewRightButtonHandlerAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Sets IsOpen to false; because it touches a WPF element, ClosePopupAndClearChildren queues it
    /// through RunOnDispatcher instead of calling it directly.
    /// </summary>
    internal class ClosePopup : FSharpFunc<Unit, Unit>
    {
        public Popup pop;

        internal ClosePopup(Popup pop)
        {
            this.pop = pop;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            pop.IsOpen = false;
            return null;
        }
    }

    internal class ClearPopupChildren : FSharpFunc<Unit, Unit>
    {
        internal ClearPopupChildren()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Drops the reference held in gPopupCombinableChildren; this object is run only
            // through critSec in ClosePopupAndClearChildren.
            mainSplit2.gPopupCombinableChildren = null;
            return null;
        }
    }

    internal class ClosePopupAndClearChildren : FSharpFunc<Unit, Unit>
    {
        public Popup pop;

        internal ClosePopupAndClearChildren(Popup pop)
        {
            this.pop = pop;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The close is queued on the dispatcher first, and only after that is
            // gPopupCombinableChildren cleared through critSec, whose unit result becomes this
            // function's result.
            Sytador_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ClosePopup(pop));
            return Sytador_decl.critSec<Unit>(new ClearPopupChildren());
        }
    }

    /// <summary>
    /// Close action passed to openTabbleContextMenu2 by TabbleTreeMenuHandler; it starts
    /// ClosePopupAndClearChildren through Misc.execInThread and returns what that call returns.
    /// </summary>
    internal class ClosePopupInThread : FSharpFunc<Unit, Unit>
    {
        public Popup pop;

        internal ClosePopupInThread(Popup pop)
        {
            this.pop = pop;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return Misc.execInThread.Invoke(new ClosePopupAndClearChildren(pop));
        }
    }

    /// <summary>
    /// Right-click handler for a tree row; CombinableTviSetup fixes its fields when the row is
    /// built, and each click reads them to open the tabble context menu.
    /// </summary>
    internal sealed class TabbleTreeMenuHandler
    {
        public Sytador_decl.phTabble ak;
        public Sytador_decl.initTabbleElementData dat;
        public FSharpOption<TreeViewItem> parent;
        public Popup pop;
        public wnd_file_panel fp;
        public Sytador_decl.userData uid;
        public TreeViewItem tvi;

        public TabbleTreeMenuHandler(Sytador_decl.phTabble ak, Sytador_decl.initTabbleElementData dat, FSharpOption<TreeViewItem> parent, Popup pop, wnd_file_panel fp, Sytador_decl.userData uid, TreeViewItem tvi)
        {
            this.ak = ak;
            this.dat = dat;
            this.parent = parent;
            this.pop = pop;
            this.fp = fp;
            this.uid = uid;
            this.tvi = tvi;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The menu gets a one-entry list: ak placed as WctTreeCombinableChildren with AkpOther
            // placement, together with the same init data dat.
            FSharpList<Misc.AkEntry> list_with_aka = FSharpList<Misc.AkEntry>.Cons(new Misc.AkEntry(ak, Sytador_decl.what_canvas_to_put_tabble_into.WctTreeCombinableChildren, Misc.TabbleMenuPlacement.AkpOther, dat), FSharpList<Misc.AkEntry>.Empty);

            FSharpOption<Sytador_decl.phTag> parentTag;
            // A null FSharpOption is None, so a row added at the tree's root opens its menu with
            // no parent tag.
            if (parent != null)
            {
                // The parent's Header is cast directly to ucTabbleTree; if the parent's Header is
                // some other type, this cast throws InvalidCastException.
                ucTabbleTree parentItem = (ucTabbleTree)parent.Value.Header;
                Sytador_decl.phTabble.Pts pts = parentItem.m_ak as Sytador_decl.phTabble.Pts;
                // A tag is taken only when the parent's m_ak is a Pts whose Item is a PtsTag; a
                // Pts holding any other physicalTabbleSet case, or an m_ak that is not a Pts, goes
                // to the else branch.
                if (pts != null && pts.Item is Sytador_decl.physicalTabbleSet.PtsTag)
                {
                    Sytador_decl.phTag tag = ((Sytador_decl.physicalTabbleSet.PtsTag)pts.Item).Item;
                    parentTag = FSharpOption<Sytador_decl.phTag>.Some(tag);
                }
                else
                {
                    // Any other parent is handed to fail2 with the message as written, and
                    // whatever fail2 returns becomes parentTag.
                    parentTag = Sytador_decl.fail2<FSharpOption<Sytador_decl.phTag>>("not a label vi89jbfjjkfdkvc,.cc.");
                }
            }
            else
            {
                parentTag = null;
            }

            // The menu kind pairs the parent tag with the clicked tvi, fp is passed as Some, and
            // the close action is ClosePopupInThread for this row's popup.
            openTabbleContextMenu2(list_with_aka, null, Misc.tabble_menu_kind.NewTkm_clickedTabbleInTree(new Tuple<FSharpOption<Sytador_decl.phTag>, TreeViewItem>(parentTag, tvi)), FSharpOption<wnd_file_panel>.Some(fp), new ClosePopupInThread(pop), uid);
        }
    }

    /// <summary>
    /// Add function for MouseLeftButtonDown on a ucTabbleTree's border_item Border, used together
    /// with LeftButtonUnsubscriber and LeftButtonHandlerFactory.
    /// </summary>
    internal class LeftButtonSubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Border eventTarget;

        internal LeftButtonSubscriber(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    internal class LeftButtonUnsubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Border eventTarget;

        internal LeftButtonUnsubscriber(Border eventTarget)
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
    /// Same adapter shape as PreviewRightButtonHandlerAdapter, here serving the left-button event.
    /// </summary>
    internal sealed class LeftButtonHandlerAdapter
    {
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public LeftButtonHandlerAdapter(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback in a new LeftButtonHandlerAdapter so CreateEvent can turn an F#
    /// function handler into a delegate.
    /// </summary>
    internal class LeftButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal LeftButtonHandlerFactory()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new LeftButtonHandlerAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Sets Handled on the captured args; TabbleClickAction queues it on the dispatcher once the
    /// selection call has returned.
    /// </summary>
    internal class MarkEventHandled2 : FSharpFunc<Unit, Unit>
    {
        public MouseButtonEventArgs ea;

        internal MarkEventHandled2(MouseButtonEventArgs ea)
        {
            this.ea = ea;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            ea.Handled = true;
            return null;
        }
    }

    /// <summary>
    /// Runs through Misc.execInThread, started by TabbleClickHandler; the ucTabbleTree kit is cast
    /// to ISelectableTabble for the selection call, so the header type must implement that
    /// interface.
    /// </summary>
    internal class TabbleClickAction : FSharpFunc<Unit, Unit>
    {
        public Sytador_decl.phTabble ak;
        public wnd_file_panel fp;
        public Sytador_decl.userData uid;
        public ucTabbleTree kit;
        public MouseButtonEventArgs ea;

        internal TabbleClickAction(Sytador_decl.phTabble ak, wnd_file_panel fp, Sytador_decl.userData uid, ucTabbleTree kit, MouseButtonEventArgs ea)
        {
            this.ak = ak;
            this.fp = fp;
            this.uid = uid;
            this.kit = kit;
            this.ea = ea;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // TabbleClickHandler marked the click handled while it was routing; the selection in
            // the file panel runs here, then the mark is set once more.
            cliccatoTabbleNelMenuCombinableChildren(fp, ak, (ISelectableTabble)kit, uid);
            return Sytador_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new MarkEventHandled2(ea));
        }
    }

    /// <summary>
    /// Left-button handler attached to a row's border_item; its fields are fixed when
    /// CombinableTviSetup builds the row, and each click closes the popup before handing off the
    /// selection.
    /// </summary>
    internal sealed class TabbleClickHandler
    {
        public Sytador_decl.phTabble ak;
        public Popup pop;
        public wnd_file_panel fp;
        public Sytador_decl.userData uid;
        public ucTabbleTree kit;

        public TabbleClickHandler(Sytador_decl.phTabble ak, Popup pop, wnd_file_panel fp, Sytador_decl.userData uid, ucTabbleTree kit)
        {
            this.ak = ak;
            this.pop = pop;
            this.fp = fp;
            this.uid = uid;
            this.kit = kit;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The popup is closed synchronously on the thread raising the mouse event, before any
            // work reaches the worker thread.
            pop.IsOpen = false;
            // The click is marked handled here, while the event is still routing, so it does not
            // bubble to parent controls; the selection then runs on a worker thread.
            e.Handled = true;
            Misc.execInThread.Invoke(new TabbleClickAction(ak, fp, uid, kit, e));
        }
    }

    /// <summary>
    /// Builds one tree row: the header control, its two mouse handlers and its place in the tree.
    /// tvi must not already belong to another items control, because Items.Add throws for an
    /// element that already has a logical parent.
    /// </summary>
    internal class CombinableTviSetup : FSharpFunc<Unit, TreeViewItem>
    {
        public Sytador_decl.phTabble ak;
        public Sytador_decl.initTabbleElementData dat;
        public FSharpOption<TreeViewItem> parent;
        public TreeView tv;
        public Sytador_decl.labParentsForMoving labParent;
        public Popup pop;
        public wnd_file_panel fp;
        public Sytador_decl.userData uid;
        public string tname;
        public TreeViewItem tvi;
        public FrameworkElement ball;

        internal CombinableTviSetup(Sytador_decl.phTabble ak, Sytador_decl.initTabbleElementData dat, FSharpOption<TreeViewItem> parent, TreeView tv, Sytador_decl.labParentsForMoving labParent, Popup pop, wnd_file_panel fp, Sytador_decl.userData uid, string tname, TreeViewItem tvi, FrameworkElement ball)
        {
            this.ak = ak;
            this.dat = dat;
            this.parent = parent;
            this.tv = tv;
            this.labParent = labParent;
            this.pop = pop;
            this.fp = fp;
            this.uid = uid;
            this.tname = tname;
            this.tvi = tvi;
            this.ball = ball;
        }

        public override TreeViewItem Invoke(Unit unitVar0)
        {
            // The header is built with WctTreeFp placement, while a right-click later places ak in
            // the menu as WctTreeCombinableChildren.
            ucTabbleTree new_item = new ucTabbleTree(tname, ak, Sytador_decl.what_canvas_to_put_tabble_into.WctTreeFp, labParent, dat);
            // initUcTabbleTree runs before ball goes into border_icon and before either handler is
            // attached.
            MiscAfterDb.initUcTabbleTree(new_item);
            ball.VerticalAlignment = VerticalAlignment.Center;
            // Border holds a single Child, so ball replaces whatever border_icon held before.
            new_item.border_icon.Child = ball;

            // AddHandler passes the delegate straight to PreviewRightButtonSubscriber, so this
            // amounts to adding it to new_item.PreviewMouseRightButtonDown; the tunnelling preview
            // event reaches new_item before any of its child controls.
            RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(
                new PreviewRightButtonSubscriber(new_item),
                new PreviewRightButtonUnsubscriber(new_item),
                new PreviewRightButtonHandlerFactory())
                .AddHandler(new MouseButtonEventHandler(new TabbleTreeMenuHandler(ak, dat, parent, pop, fp, uid, tvi).Invoke));

            // The left-button handler is on border_item, not on new_item, so only clicks that
            // reach border_item start a selection.
            Border border_item = new_item.border_item;
            RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(
                new LeftButtonSubscriber(border_item),
                new LeftButtonUnsubscriber(border_item),
                new LeftButtonHandlerFactory())
                .AddHandler(new MouseButtonEventHandler(new TabbleClickHandler(ak, pop, fp, uid, new_item).Invoke));

            tvi.Header = new_item;
            // A non-null parent is Some: tvi then becomes a child of that item, and otherwise it
            // goes to the root of tv.
            if (parent != null)
            {
                parent.Value.Items.Add(tvi);
            }
            else
            {
                tv.Items.Add(tvi);
            }
            // Returns the same tvi that was passed in, now carrying the header and placed in the
            // tree.
            return tvi;
        }
    }

    /// <summary>
    /// Preview right-button add function for a dialog item, in the same role as
    /// PreviewRightButtonSubscriber.
    /// </summary>
    internal class NewItemRightButtonSubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucTabbleTree new_item;

        internal NewItemRightButtonSubscriber(ucTabbleTree new_item)
        {
            this.new_item = new_item;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            new_item.PreviewMouseRightButtonDown += eventDelegate;
            return null;
        }
    }

    internal class NewItemRightButtonUnsubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucTabbleTree new_item;

        internal NewItemRightButtonUnsubscriber(ucTabbleTree new_item)
        {
            this.new_item = new_item;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            new_item.PreviewMouseRightButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter shape as PreviewRightButtonHandlerAdapter, used for the dialog item's right
    /// button.
    /// </summary>
    internal sealed class NewItemRightButtonAdapter
    {
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public NewItemRightButtonAdapter(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback in a new NewItemRightButtonAdapter so CreateEvent can turn an F#
    /// function handler into a delegate.
    /// </summary>
    internal class NewItemRightButtonFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal NewItemRightButtonFactory()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new NewItemRightButtonAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Close action that does nothing, passed by DialogTabbleMenuHandler because no popup is
    /// involved.
    /// </summary>
    internal class NoOpAction3 : FSharpFunc<Unit, Unit>
    {
        internal NoOpAction3()
        {
        }

        public override Unit Invoke(Unit a)
        {
            return null;
        }
    }

    /// <summary>
    /// Right-click handler for a tabble shown in a dialog window; it opens the same context menu as
    /// the tree rows, but with dialog data instead of a parent tag.
    /// </summary>
    internal sealed class DialogTabbleMenuHandler
    {
        public Sytador_decl.phTabble ak;
        public Window dialog_win;
        public Sytador_decl.userData uid;
        public Sytador_decl.initTabbleElementData dat;

        public DialogTabbleMenuHandler(Sytador_decl.phTabble ak, Window dialog_win, Sytador_decl.userData uid, Sytador_decl.initTabbleElementData dat)
        {
            this.ak = ak;
            this.dialog_win = dialog_win;
            this.uid = uid;
            this.dat = dat;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The entry uses Wctpti_dialog placement, unlike the WctTreeCombinableChildren
            // placement used by TabbleTreeMenuHandler.
            Misc.AkEntry aka_obj = new Misc.AkEntry(ak, Sytador_decl.what_canvas_to_put_tabble_into.Wctpti_dialog, Misc.TabbleMenuPlacement.AkpOther, dat);

            // The dialog data holds dialog_win and a one-item list pairing ak with dat; its first
            // argument is null.
            Misc.DialogMenuData quick_menu_data = new Misc.DialogMenuData(null, dialog_win, FSharpList<Sytador_decl.logicalTabbleWithInitData>.Cons(new Sytador_decl.logicalTabbleWithInitData(ak, dat), FSharpList<Sytador_decl.logicalTabbleWithInitData>.Empty));

            // No file panel is passed, since null is None, and NoOpAction3 serves as the close
            // action.
            openTabbleContextMenu2(FSharpList<Misc.AkEntry>.Cons(aka_obj, FSharpList<Misc.AkEntry>.Empty), null, Misc.tabble_menu_kind.NewTkm_quick_dialog(quick_menu_data), null, new NoOpAction3(), uid);
        }
    }

    /// <summary>
    /// Left-button add function on the whole new_item, unlike LeftButtonSubscriber, which targets
    /// only border_item.
    /// </summary>
    internal class NewItemLeftButtonSubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucTabbleTree new_item;

        internal NewItemLeftButtonSubscriber(ucTabbleTree new_item)
        {
            this.new_item = new_item;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            new_item.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    internal class NewItemLeftButtonUnsubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucTabbleTree new_item;

        internal NewItemLeftButtonUnsubscriber(ucTabbleTree new_item)
        {
            this.new_item = new_item;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            new_item.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter shape as LeftButtonHandlerAdapter, used for the dialog item's left button.
    /// </summary>
    internal sealed class NewItemLeftButtonAdapter
    {
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public NewItemLeftButtonAdapter(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal partial class ItemClickHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        /// <summary>
        /// Only the constructor is declared in this part of the class, and it sets no state.
        /// </summary>
        internal ItemClickHandlerFactory()
        {
        }
    }
}
