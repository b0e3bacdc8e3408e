/*
 * Shows the Windows shell context menu for the file items in Commands and supplies the small
 * function objects that wire WPF menu events to the rest of the program. ContextMenuOpener turns
 * the items into FileInfo objects and opens the shell menu at the mouse position, showing a popup
 * when nothing resolves or the shell call fails. Most other classes come in three kinds:
 * FSharpFunc add/remove pairs that subscribe or unsubscribe a RoutedEventHandler on a MenuItem's
 * Click or SubmenuOpened event, converters that wrap a curried (sender, args) F# function as a
 * RoutedEventHandler, and handlers that capture user data or an item list and forward a click to
 * file_action_clicked or uiAutoTagCtsAndPopup. ContextToExtensionSelector maps an item to its file
 * extension. FileEntryEnumerable is a resumable sequence that keeps its position in fields between
 * GenerateNext calls and yields the file record of each item in a list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class mainRec 
{
    internal sealed partial class ContextMenuOpener {
        /// <summary>
        /// Builds a FileInfo array from Commands and either shows a "not available" popup or hands
        /// the array to ShellContextMenu at the mouse position. Only MyExc and SEHException are
        /// caught; any other exception from ShowContextMenu propagates to the caller of this event
        /// handler.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e) {
            var cm = new n_context_menu.ShellContextMenu();
            // Each item goes through FileInfoResolver to an optional FileInfo, the list passes
            // through ListUtils.selsom, and the result becomes the array the shell menu receives,
            // in list order.
            FileInfo[] arrFI = ArrayModule.OfList(ListUtils.selsom<FileInfo>(
                    ListModule.Map<Tabbles_decl.ctInDbFormat, FSharpOption<FileInfo>>(new FileInfoResolver(), Commands)));
            // Covers an empty Commands list and the case where no item resolved to a FileInfo;
            // both end here without creating any shell menu.
            if (ArrayModule.IsEmpty(arrFI)) {
                popup.showPopup(BelmeVan.Resource1.not_available, BelmeVan.Resource1.not_available, FSharpList<Tuple<string, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty);
            }
            else {
                // The mouse position is read relative to FilePanel and then converted to screen
                // coordinates, because the shell menu is positioned in screen space and not inside
                // the WPF panel.
                Point p_tmp = Mouse.GetPosition(FilePanel);
                Point p1 = FilePanel.PointToScreen(p_tmp);
                // The casts truncate toward zero, so a screen point of (812.7, 403.2) becomes
                // (812, 403).
                System.Drawing.Point p = new System.Drawing.Point((int)p1.X, (int)p1.Y);
                try {
                    cm.ShowContextMenu(arrFI, p, false);
                }
                catch (Exception e_) when (e_ is n_context_menu.MyExc) {
                    // MyExc gets its own message text (the same_dir resource), separate from the
                    // generic failure below.
                    popup.showPopup(
                        BelmeVan.Resource1.not_available,
                        BelmeVan.Resource1.same_dir, FSharpList<Tuple<string, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty);
                }
                catch (System.Runtime.InteropServices.SEHException eseh) {
                    // Logs the HRESULT from ErrorCode together with the message before showing the
                    // user a generic error popup, so the log keeps detail the popup lacks.
                    Misc.myLog.printDisp.Invoke("error opening context menu. hresult  = " + eseh.ErrorCode + ", message = " + eseh.Message);
                    popup.showPopup(
                        BelmeVan.Resource1.not_available,
                        BelmeVan.Resource1.errorOpeningContextMenu, FSharpList<Tuple<string, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty);
                }
            }                
        }
    }

    /// <summary>
    /// FSharpFunc from an item to its optional file extension; items that are not files give None,
    /// which F# represents as null.
    /// </summary>
    [Serializable]
    internal class ContextToExtensionSelector : Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.ctInDbFormat, Microsoft.FSharp.Core.FSharpOption<string>> {
        public override Microsoft.FSharp.Core.FSharpOption<string> Invoke(Tabbles_decl.ctInDbFormat ct) {
            // Any union case other than CtFile fails this cast and yields None.
            var f = ct as Tabbles_decl.ctInDbFormat.CtFile;
            if (f == null) {
                return null;
            }
            else
            {
                // Path.GetExtension keeps the leading dot, so a path ending in "report.pdf" gives
                // Some(".pdf"); a path with no extension gives Some of an empty string, and only a
                // null result is turned into None.
                var s = Path.GetExtension(f.Item.fiPathInDbFormat);
                if (string.Equals(s, null))
                    return null;
                else
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(s);
            }
        }
    }

    /// <summary>
    /// Lazy sequence over CtList that yields each item's fileInDbFormat record, one per
    /// GenerateNext call, through the GeneratedSequenceBase protocol. Position lives in the fields,
    /// so one instance is one enumeration in progress; GetFreshEnumerator starts a new one.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FileEntryEnumerable : GeneratedSequenceBase<Tabbles_decl.fileInDbFormat> {
        /// <summary>
        /// Source list; it is the only field copied into a fresh enumerator.
        /// </summary>
        public FSharpList<Tabbles_decl.ctInDbFormat> CtList;
        /// <summary>
        /// Item currently being examined; cleared when the loop resumes after a yield.
        /// </summary>
        public Tabbles_decl.ctInDbFormat CurrentCt;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tabbles_decl.ctInDbFormat.CtFile unionCase;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Tabbles_decl.ctInDbFormat> enumerator;
        /// <summary>
        /// State: 0 not started, 1 enumerator open and looping, 2 an item was just yielded, 3
        /// finished and enumerator disposed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateIndex;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tabbles_decl.fileInDbFormat current;
        /// <summary>
        /// GetFreshEnumerator calls this with nulls and state 0; the other arguments only matter
        /// when resuming mid-enumeration.
        /// </summary>
        public FileEntryEnumerable(FSharpList<Tabbles_decl.ctInDbFormat> ctList, Tabbles_decl.ctInDbFormat currentCt, Tabbles_decl.ctInDbFormat.CtFile unionCase, IEnumerator<Tabbles_decl.ctInDbFormat> enumerator, int stateIndex, Tabbles_decl.fileInDbFormat current) {
            this.CtList = ctList;
            this.CurrentCt = currentCt;
            this.unionCase = unionCase;
            this.enumerator = enumerator;
            this.StateIndex = stateIndex;
            this.current = current;
        }
        /// <summary>
        /// Returns 1 after storing the next file record in current, or 0 once the list is
        /// exhausted. Each call resumes from StateIndex, so the same instance must not be driven
        /// from two places at once.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Tabbles_decl.fileInDbFormat> next) {
            bool resumeLoop = true;
            switch (StateIndex)
            {
                // Entering in state 1 skips the loop and goes straight to the finishing code.
                case 1:
                    resumeLoop = false;
                    break;
                // Resuming after a yield: the previous item's references are dropped and the while
                // loop continues from the enumerator's current position.
                case 2:
                    unionCase = null;
                    CurrentCt = null;
                    break;
                // Already finished, so repeated calls keep returning 0 without touching the
                // disposed enumerator.
                case 3:
                    current = null;
                    return 0;
                // First call (state 0): opens an enumerator over CtList and starts looping.
                default:
                    enumerator = ((IEnumerable<Tabbles_decl.ctInDbFormat>)CtList).GetEnumerator();
                    StateIndex = 1;
                    break;
            }
            if (resumeLoop)
            {
                while (enumerator.MoveNext())
                {
                    CurrentCt = enumerator.Current;
                    // A CtFile item is yielded; StateIndex 2 tells the next call to resume the
                    // loop and not reopen the enumerator.
                    if (CurrentCt is Tabbles_decl.ctInDbFormat.CtFile) 
                    {                                        
                        unionCase = (Tabbles_decl.ctInDbFormat.CtFile)CurrentCt;
                        StateIndex = 2;
                        current = unionCase.Item;
                        return 1;
                    }
                    // An item that is not CtFile is handed to Tabbles_decl.fail2 with a fixed tag;
                    // if that call returns, the item is dropped and the loop moves on.
                    Tabbles_decl.fail2<Microsoft.FSharp.Core.Unit>("dcdcdide33e3d3");
                    CurrentCt = null;
                }
            }
            // End of list: the state is set to finished before disposing, so a failure in Dispose
            // cannot leave the sequence looking active.
            StateIndex = 3;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.ctInDbFormat>>(enumerator);
            enumerator = null;
            current = null;
            return 0;
        }
        /// <summary>
        /// Brings the sequence to state 3 from any state, disposing the enumerator only if one was
        /// opened. An exception during disposal is remembered and rethrown after the loop; since
        /// StateIndex is already 3 by then, the loop always exits.
        /// </summary>
        public override void Close() {
            Exception error = null;
            while (StateIndex != 3)
            {
                try
                {
                    // In state 0 no enumerator exists yet, so there is nothing to dispose.
                    if (StateIndex != 0)
                    {
                        StateIndex = 3;
                        Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.ctInDbFormat>>(enumerator);
                    }
                    StateIndex = 3;
                    current = null;
                }
                catch (Exception e_)
                {
                    // Unwraps a RuntimeWrappedException so the caller sees the thrown object
                    // itself.
                    Exception ex = e_ is System.Runtime.CompilerServices.RuntimeWrappedException ? (Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)e_).WrappedException : e_;
                    error = ex;
                }
            }
            // Only the last captured error is rethrown.
            if (error != null)
            {
                throw error;
            }
        }
        /// <summary>
        /// True only mid-enumeration (states 1 and 2), when an open enumerator still needs Close.
        /// </summary>
        public override bool CheckClose {
            get {
                return StateIndex != 0 && StateIndex != 3;
            }
        }
        public override Tabbles_decl.fileInDbFormat LastGenerated {
            [DebuggerNonUserCode]
            get {
                return this.current;
            }
        }
        [DebuggerNonUserCode]
        public override IEnumerator<Tabbles_decl.fileInDbFormat> GetFreshEnumerator() {
            return new FileEntryEnumerable(this.CtList, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Subscribes the given delegate to MenuItem's Click event; ItemClickDetacher removes it.
    /// Removal matches by delegate equality, so the same RoutedEventHandler instance has to be
    /// passed to both.
    /// </summary>
    [Serializable]
    internal class ItemClickAttacher : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem MenuItem;
        public ItemClickAttacher(MenuItem menuItem) {
            this.MenuItem = menuItem;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            MenuItem.Click += eventDelegate;
            // Returning null is how F# unit is represented.
            return null;
        }
    }

    /// <summary>
    /// Removes a delegate previously added through ItemClickAttacher; removing one that was never
    /// added leaves Click unchanged.
    /// </summary>
    [Serializable]
    internal class ItemClickDetacher : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem MenuItem;
        public ItemClickDetacher(MenuItem menuItem) {
            this.MenuItem = menuItem;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            MenuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# function so it can be exposed as an ordinary (sender, args) method for a
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RoutedCallbackForwarder {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public RoutedCallbackForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e) {
            // InvokeFast applies sender and args in one call, without building an intermediate
            // partially applied function.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Turns a curried F# handler into a RoutedEventHandler by wrapping it in a new
    /// RoutedCallbackForwarder each call, so two calls give two delegates that do not compare
    /// equal.
    /// </summary>
    [Serializable]
    internal class OpenWithItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler> {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            return new RoutedEventHandler(new mainRec.RoutedCallbackForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Captures the user data at construction and passes it, with the event arguments, to
    /// file_action_clicked on each click.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FileActionTrigger {
        public Tabbles_decl.userData uid;     
        public FileActionTrigger(Tabbles_decl.userData uid) {
            this.uid = uid;
        }
        internal void Invoke(object sender, RoutedEventArgs e) {
            mainRec.file_action_clicked(this.uid, sender, e);
        }
    }

    /// <summary>
    /// Subscribes a delegate to the Click event of the menu item stored in m_add_files_to_tabbles.
    /// </summary>
    [Serializable]
    internal class AddFilesAttacher : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem m_add_files_to_tabbles;
        public AddFilesAttacher(MenuItem m_add_files_to_tabbles) {
            this.m_add_files_to_tabbles = m_add_files_to_tabbles;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            m_add_files_to_tabbles.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Unsubscribes a delegate from that same menu item's Click event; it must be the instance
    /// passed to AddFilesAttacher.
    /// </summary>
    [Serializable]
    internal class AddFilesDetacher : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem m_add_files_to_tabbles;
        public AddFilesDetacher(MenuItem m_add_files_to_tabbles) {
            this.m_add_files_to_tabbles = m_add_files_to_tabbles;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            m_add_files_to_tabbles.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same forwarding as RoutedCallbackForwarder: stores a curried handler and calls it with both
    /// event arguments.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RoutedCallbackRelay {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public RoutedCallbackRelay(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e) {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried handler in a new RoutedCallbackRelay and returns its Invoke as a
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    internal class AttachItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler> {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            return new RoutedEventHandler(new mainRec.RoutedCallbackRelay(callback).Invoke);
        }
    }

    /// <summary>
    /// Click target that forwards the captured user data to file_action_clicked; identical in
    /// effect to FileActionTrigger.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class AttachItemClickHandler {
        public Tabbles_decl.userData uid;
        public AttachItemClickHandler(Tabbles_decl.userData uid) {
            this.uid = uid;
        }
        internal void Invoke(object sender, RoutedEventArgs e) {
            mainRec.file_action_clicked(this.uid, sender, e);
        }
    }

    /// <summary>
    /// Adds a delegate to the Click event of the captured menu item.
    /// </summary>
    [Serializable]
    internal class AddFilesSubscriber : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem m_add_files_to_tabbles;
        public AddFilesSubscriber(MenuItem m_add_files_to_tabbles) {
            this.m_add_files_to_tabbles = m_add_files_to_tabbles;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            m_add_files_to_tabbles.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a delegate from the Click event of the captured menu item; pairs with
    /// AddFilesSubscriber.
    /// </summary>
    [Serializable]
    internal class AddFilesUnsubscriber : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem m_add_files_to_tabbles;
        public AddFilesUnsubscriber(MenuItem m_add_files_to_tabbles) {
            this.m_add_files_to_tabbles = m_add_files_to_tabbles;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            m_add_files_to_tabbles.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Stores a curried handler and forwards sender and args to it in one call.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RoutedCallbackBridge {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public RoutedCallbackBridge(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e) {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried handler in a new RoutedCallbackBridge and returns the resulting
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    internal class DetachItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler> {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            return new RoutedEventHandler(new mainRec.RoutedCallbackBridge(callback).Invoke);
        }
    }

    /// <summary>
    /// Forwards each click, with the user data captured at construction, to file_action_clicked.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DetachItemClickHandler {
        public Tabbles_decl.userData uid;
        public DetachItemClickHandler(Tabbles_decl.userData uid) {
            this.uid = uid;
        }
        internal void Invoke(object sender, RoutedEventArgs e) {
            mainRec.file_action_clicked(this.uid, sender, e);
        }
    }

    /// <summary>
    /// Subscribes to SubmenuOpened rather than Click, so the delegate runs when miSub's submenu
    /// opens, not when the item is clicked.
    /// </summary>
    [Serializable]
    internal class MoreItemAddHandler : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem miSub;
        public MoreItemAddHandler(MenuItem miSub) {
            this.miSub = miSub;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            miSub.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a SubmenuOpened delegate from miSub; pairs with MoreItemAddHandler.
    /// </summary>
    [Serializable]
    internal class MoreItemRemoveHandler : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem miSub;
        public MoreItemRemoveHandler(MenuItem miSub) {
            this.miSub = miSub;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            miSub.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Stores a curried handler and forwards both event arguments to it through InvokeFast.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RoutedCallbackTarget {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public RoutedCallbackTarget(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e) {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried handler in a new RoutedCallbackTarget and exposes it as a
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    internal class MoreItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler> {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            return new RoutedEventHandler(new mainRec.RoutedCallbackTarget(callback).Invoke);
        }
    }

    /// <summary>
    /// Handler with no captured state whose only effect is to mark the routed event as handled.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class HandledMarker {
        public HandledMarker() {
        }
        internal void Invoke(object sender, RoutedEventArgs e) {
            // Setting Handled stops the event from reaching handlers higher in the element tree
            // unless they were registered to receive handled events as well.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Adds a delegate to the captured menu item's Click event.
    /// </summary>
    [Serializable]
    internal class AutoTagFolderAddHandler : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem MenuItem;
        public AutoTagFolderAddHandler(MenuItem menuItem) {
            this.MenuItem = menuItem;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            MenuItem.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a delegate from the captured menu item's Click event; pairs with
    /// AutoTagFolderAddHandler.
    /// </summary>
    [Serializable]
    internal class AutoTagFolderRemoveHandler : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem MenuItem;
        public AutoTagFolderRemoveHandler(MenuItem menuItem) {
            this.MenuItem = menuItem;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            MenuItem.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Stores a curried handler and calls it with sender and args together.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RoutedCallbackLink {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public RoutedCallbackLink(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e) {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried handler in a new RoutedCallbackLink and returns its Invoke as a
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    internal class AutoTagFolderHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler> {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
            return new RoutedEventHandler(new mainRec.RoutedCallbackLink(callback).Invoke);
        }
    }

    /// <summary>
    /// Captures an item list and user data when built and passes both to uiAutoTagCtsAndPopup on
    /// click; the list is immutable, so later changes elsewhere do not alter what this click acts
    /// on.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class AutoTagFolderClickHandler {
        public FSharpList<Tabbles_decl.ctInDbFormat> CtList;
        public Tabbles_decl.userData uid;                
        public AutoTagFolderClickHandler(FSharpList<Tabbles_decl.ctInDbFormat> ctList, Tabbles_decl.userData uid) {                
            this.CtList = ctList;
            this.uid = uid;
        }
        internal void Invoke(object sender, RoutedEventArgs e) {                                
            // Sender and event arguments are ignored; only the captured values reach
            // uiAutoTagCtsAndPopup.
            mainRec.uiAutoTagCtsAndPopup(this.CtList, this.uid);
        }
    }

    /// <summary>
    /// Adds a delegate to the captured menu item's Click event.
    /// </summary>
    [Serializable]
    internal class MenuClickAttacher2 : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem MenuItem;
        public MenuClickAttacher2(MenuItem menuItem) {
            this.MenuItem = menuItem;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            MenuItem.Click += eventDelegate;                
            return null;
        }
    }

    /// <summary>
    /// Removes a delegate from the captured menu item's Click event; pairs with MenuClickAttacher2
    /// and needs the same delegate instance.
    /// </summary>
    [Serializable]
    internal class MenuClickDetacher2 : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
        public MenuItem MenuItem;
        public MenuClickDetacher2(MenuItem menuItem) {
            this.MenuItem = menuItem;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
            MenuItem.Click -= eventDelegate;
            return null;
        }
    }
}
