/*
 * Provides small closure objects that let F# function values drive WPF menu items in file context
 * menus: locate, cut, copy and paste items, plus tabble submenus. Three kinds of piece recur.
 * Adder/remover pairs attach a RoutedEventHandler to one MenuItem's Click or SubmenuOpened event,
 * or detach it. Converters wrap a curried F# callback (sender first, then event args) in a holder
 * whose Invoke becomes a RoutedEventHandler. Action objects, whose Invoke matches
 * RoutedEventHandler, forward data captured at construction to mainRec or mainSplit2. Nothing runs
 * until a delegate or closure is invoked, and a remover detaches a handler only when given the
 * same delegate the adder received.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec
{
    /// <summary>
    /// Adapts a curried F# callback to the two-argument WPF delegate shape.
    /// RoutedCallbackHolderFactory creates one holder per callback, and the holder's Invoke method
    /// becomes the delegate target, so the holder lives as long as the delegate does.
    /// </summary>
    internal sealed class RoutedCallbackHolder
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public RoutedCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies sender and args in a single call when the callback is an
            // optimized two-argument closure. Otherwise it applies them one at a time. The Unit
            // result is discarded.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Turns a curried callback into a RoutedEventHandler. Each call wraps a fresh holder, so
    /// converting the same callback twice yields two delegates that are not equal. A handler
    /// attached through one of them cannot be removed with the other.
    /// </summary>
    internal class RoutedCallbackHolderFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedCallbackHolderFactory()
        {
        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedCallbackHolder(callback).Invoke);
        }
    }

    /// <summary>
    /// Sends a click to mainRec.file_action_clicked, together with the userData captured at
    /// construction; sender and args are passed on unchanged.
    /// </summary>
    internal sealed class FileActionClickHandler
    {
        public userData uid;
        public FileActionClickHandler(userData uid)
        {
            this.uid = uid;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainRec.file_action_clicked(uid, sender, e);
        }
    }

    /// <summary>
    /// Subscribes a handler to the captured item's SubmenuOpened event, which WPF raises when that
    /// item's submenu opens.
    /// </summary>
    internal class SubmenuOpenedAdder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal SubmenuOpenedAdder(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.SubmenuOpened += eventDelegate;
            // F# represents the unit value as null in .NET, so returning null is this function's
            // unit result; every adder and remover here does the same.
            return null;
        }
    }

    /// <summary>
    /// Counterpart of SubmenuOpenedAdder. The -= operator removes only a delegate equal to one
    /// already attached and silently does nothing otherwise, so this must receive the exact
    /// delegate the adder was given.
    /// </summary>
    internal class SubmenuOpenedRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal SubmenuOpenedRemover(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Has the same role as RoutedCallbackHolder; ClickCallbackFactory wraps callbacks with it.
    /// </summary>
    internal sealed class ClickCallbackHolder
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public ClickCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal class ClickCallbackFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ClickCallbackFactory()
        {
        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new ClickCallbackHolder(callback).Invoke);
        }
    }

    /// <summary>
    /// Its Invoke marks the routed event as handled. WPF then skips later handlers along the
    /// event's route, except those registered to receive handled events.
    /// </summary>
    internal sealed class HandledMarker2
    {
        public HandledMarker2()
        {
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Fills the context menu of tabbles; used for both directory menus and file menus.
    /// </summary>
    internal class ContextMenuBuilderFactory : OptimizedClosures.FSharpFunc<userData, MenuItem, FSharpList<Misc.AkEntry>, Misc.tabble_menu_kind, FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>
    {
        internal ContextMenuBuilderFactory()
        {
        }
        /// <summary>
        /// Because this is a five-argument optimized closure, a caller can apply all five arguments
        /// in one step. The result is a one-argument function still waiting for the cleanup
        /// callback, so no menu work happens yet. Example: applying it to (uid, cm, akas, kind,
        /// None) returns a ContextMenuBuilderClosure; applying that closure to a cleanup function
        /// fills the menu.
        /// </summary>
        public override FSharpFunc<FSharpFunc<Unit, Unit>, Unit> Invoke(userData uid, MenuItem cm, FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind tkm, FSharpOption<wnd_file_panel> mfp2)
        {
            return new ContextMenuBuilderClosure(this, uid, cm, akas, tkm, mfp2);
        }
    }

    /// <summary>
    /// Keeps the factory's five arguments until the cleanup callback arrives. The fields are public
    /// and mutable, so any value reassigned before Invoke is the one that gets used.
    /// </summary>
    internal class ContextMenuBuilderClosure : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
    {
        public ContextMenuBuilderFactory outerClosure;
        public userData uid;
        public MenuItem contextMenu;
        public FSharpList<Misc.AkEntry> akas;
        public Misc.tabble_menu_kind menuKind;
        public FSharpOption<wnd_file_panel> filePanelOption;
        internal ContextMenuBuilderClosure(ContextMenuBuilderFactory outer, userData uid, MenuItem contextMenu, FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind menuKind, FSharpOption<wnd_file_panel> filePanelOption)
        {
            outerClosure = outer;
            this.uid = uid;
            this.contextMenu = contextMenu;
            this.akas = akas;
            this.menuKind = menuKind;
            this.filePanelOption = filePanelOption;
        }
        public override Unit Invoke(FSharpFunc<Unit, Unit> cleanupCode)
        {
            // The menu is filled only here. The five stored values go to fillTabbleContextMenu2 in
            // the order the factory received them, with the cleanup callback last.
            mainRec.fillTabbleContextMenu2(uid, contextMenu, akas, menuKind, filePanelOption, cleanupCode);
            return null;
        }
    }

    /// <summary>
    /// A Unit-to-Unit thunk that puts off filling a menu with tabbles for one content type. All
    /// four inputs are captured at construction and read only when the thunk runs.
    /// </summary>
    internal class CtMenuFiller : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;
        public userData uid;
        public ctInDbFormat contentType;
        public MenuItem menuItem;
        internal CtMenuFiller(wnd_file_panel filePanel, userData uid, ctInDbFormat contentType, MenuItem menuItem)
        {
            this.filePanel = filePanel;
            this.uid = uid;
            this.contentType = contentType;
            this.menuItem = menuItem;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            // Creates a new ContextMenuBuilderFactory on every run. The factory holds no state, so
            // each instance behaves the same, and the callee receives the five-argument builder as
            // a function value.
            mainSplit2.fillMenuWithTabblesOfCt(menuItem, contentType, filePanel, uid, new ContextMenuBuilderFactory());
            return null;
        }
    }

    /// <summary>
    /// Subscribes to the Click event of the captured locate item. With LocateClickRemover and a
    /// handler converter, it lets a curried callback be attached and later detached.
    /// </summary>
    internal class LocateClickAdder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem m_locate;
        internal LocateClickAdder(MenuItem m_locate)
        {
            this.m_locate = m_locate;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            m_locate.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches from the same Click event; only a delegate equal to an attached one is removed.
    /// </summary>
    internal class LocateClickRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem m_locate;
        internal LocateClickRemover(MenuItem m_locate)
        {
            this.m_locate = m_locate;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            m_locate.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same wrapping role as RoutedCallbackHolder; LocateInExplorerHandlerConverter creates one per
    /// callback.
    /// </summary>
    internal sealed class MenuCallbackHolder
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public MenuCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Each call creates a new MenuCallbackHolder, so the delegate it returns must be kept if it is
    /// later to be passed to a remover.
    /// </summary>
    internal class LocateInExplorerHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal LocateInExplorerHandlerConverter()
        {
        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new MenuCallbackHolder(callback).Invoke);
        }
    }

    /// <summary>
    /// Behaves like FileActionClickHandler: the captured userData, sender and args all go to
    /// mainRec.file_action_clicked.
    /// </summary>
    internal sealed class FileActionMenuHandler
    {
        public userData uid;
        public FileActionMenuHandler(userData uid)
        {
            this.uid = uid;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainRec.file_action_clicked(uid, sender, e);
        }
    }

    /// <summary>
    /// Click add/remove pair. Like every pair in this file, it holds only the MenuItem reference,
    /// so a subscription stays on that item until the same delegate is removed.
    /// </summary>
    internal class LocateInTabblesAddHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal LocateInTabblesAddHandler(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    internal class LocateInTabblesRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal LocateInTabblesRemoveHandler(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holder created by ItemCallbackFactory; it behaves like the other callback holders.
    /// </summary>
    internal sealed class ItemCallbackHolder
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public ItemCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal class ItemCallbackFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ItemCallbackFactory()
        {
        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new ItemCallbackHolder(callback).Invoke);
        }
    }

    /// <summary>
    /// A third handler that forwards to mainRec.file_action_clicked with its captured userData,
    /// just like the two above.
    /// </summary>
    internal sealed class FileActionItemHandler
    {
        public userData uid;
        public FileActionItemHandler(userData uid)
        {
            this.uid = uid;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainRec.file_action_clicked(uid, sender, e);
        }
    }

    /// <summary>
    /// Adds a handler to the captured item's Click event; CutItemRemoveHandler undoes it given the
    /// same delegate.
    /// </summary>
    internal class CutItemAddHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal CutItemAddHandler(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    internal class CutItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal CutItemRemoveHandler(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holder created by ActionCallbackFactory; it calls its curried callback with sender and args
    /// through InvokeFast.
    /// </summary>
    internal sealed class ActionCallbackHolder
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public ActionCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal class ActionCallbackFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ActionCallbackFactory()
        {
        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new ActionCallbackHolder(callback).Invoke);
        }
    }

    /// <summary>
    /// On click, copies the captured content types to the clipboard. The captured FSharpList is
    /// immutable, so every click copies exactly the list given at construction.
    /// </summary>
    internal sealed class ClipboardCopyAction
    {
        public FSharpList<ctInDbFormat> cts;
        public ClipboardCopyAction(FSharpList<ctInDbFormat> cts)
        {
            this.cts = cts;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Passes true as the second argument; ClipboardCopyAltAction is identical apart from
            // passing false.
            mainSplit2.uiCopyCtsToClipboard(cts, true);
        }
    }

    /// <summary>
    /// Click add/remove pair for a copy item, built the same way as the other pairs.
    /// </summary>
    internal class CopyItemAddHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal CopyItemAddHandler(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    internal class CopyItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal CopyItemRemoveHandler(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holder created by CopyItemHandlerConverter; it has the same delegate-target role as the
    /// other holders.
    /// </summary>
    internal sealed class ItemActionCallbackHolder
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public ItemActionCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal class CopyItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal CopyItemHandlerConverter()
        {
        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new ItemActionCallbackHolder(callback).Invoke);
        }
    }

    /// <summary>
    /// Same capture-and-forward as ClipboardCopyAction, but the flag given to uiCopyCtsToClipboard
    /// is false.
    /// </summary>
    internal sealed class ClipboardCopyAltAction
    {
        public FSharpList<ctInDbFormat> cts;
        public ClipboardCopyAltAction(FSharpList<ctInDbFormat> cts)
        {
            this.cts = cts;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainSplit2.uiCopyCtsToClipboard(cts, false);
        }
    }

    /// <summary>
    /// Another Click pair for a copy item; it is independent of CopyItemAddHandler, so each pair
    /// manages only the delegates it is given.
    /// </summary>
    internal class CopyItemClickAdder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal CopyItemClickAdder(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    internal class CopyItemClickRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal CopyItemClickRemover(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holder created by ClipboardCallbackFactory; each converted callback gets its own instance.
    /// </summary>
    internal sealed class ClipboardCallbackHolder
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public ClipboardCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal class ClipboardCallbackFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ClipboardCallbackFactory()
        {
        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new ClipboardCallbackHolder(callback).Invoke);
        }
    }

    /// <summary>
    /// On click, calls mainRec.pasteFilesInClipboardToDir with the fileInDbFormat captured at
    /// construction. The argument is fixed when the handler is built, not when it is clicked.
    /// </summary>
    internal sealed class PasteFilesAction
    {
        public fileInDbFormat fileInfo;
        public PasteFilesAction(fileInDbFormat fileInfo)
        {
            this.fileInfo = fileInfo;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainRec.pasteFilesInClipboardToDir(fileInfo);
        }
    }

    /// <summary>
    /// Subscribes a handler to the paste item's Click event; the click then runs the paste.
    /// </summary>
    internal class PasteItemClickAdder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal PasteItemClickAdder(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a paste handler. If the delegate was never attached, the event is left unchanged and
    /// no error is raised.
    /// </summary>
    internal class PasteItemClickRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem menuItem;
        internal PasteItemClickRemover(MenuItem menuItem)
        {
            this.menuItem = menuItem;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            menuItem.Click -= eventDelegate;
            return null;
        }
    }
}
