/*
 * Holds the closure objects behind three database commands and the event plumbing around them.
 * Export asks for a target file with a save dialog, then runs the export as a long blocking
 * operation and reports the result in a popup. Import asks for an existing file, adds an item to
 * the task list and starts the import task on another thread inside a critical section. Moving
 * files walks a list of path changes, updates each record in the database and moves the progress
 * bar at intervals, then shows a completion or abort popup. The remaining classes add or remove
 * handlers on menu-item and button Click events and wrap curried F# callbacks as
 * RoutedEventHandler delegates.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Diagnostics;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Xml.XPath;
using BelmeVan;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using System.Data.Linq;
using res = BelmeVan.Resource1;
using File = System.IO.File;

public static partial class mainRec
{
    internal partial class ErrorPopupAction : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            // Shows the message in an error-coloured popup with the given clickable actions, and
            // an empty tag list; it returns null because the F# unit value is null at runtime.
            popup.showPopup2(res.infoShort, msg, actions, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
            return null;
        }
    }

    /// <summary>
    /// The long-running body of the database export; progressBar.executeLongBlockingOperation calls
    /// it with a cancellation token and the progress bar it shows.
    /// </summary>
    [Serializable]
    internal class ExportDbProgressAction<TToken> : OptimizedClosures.FSharpFunc<TToken, ProgressBar, Unit>
    {
        public override Unit Invoke(TToken _cancToken, ProgressBar pb)
        {
            // exportDb receives no progress callback here, so the bar is only switched to
            // indeterminate; the change goes through gui2 so the ProgressBar is touched on the
            // dispatcher at Normal priority.
            Tabbles_decl.gui2<Unit>(DispatcherPriority.Normal).Invoke(new SetProgressIndeterminate(pb));

            // save to file
            Misc.saveXmlResult saveXmlResult = dbImportExport.exportDb(dial1.FileName, false, false);

            // check result
            switch (saveXmlResult.Tag)
            {
                // The three path and permission failures below each show a plain info popup with
                // the message carried by the result; a lock by another process gets an error popup
                // with a help action instead.
                case Misc.saveXmlResult.Tags.SxUnauthorizedAccess:
                    {
                        // The cast is safe only because Tag has just been matched; each union case
                        // carries its message in item.
                        string info = ((Misc.saveXmlResult.SxUnauthorizedAccess)saveXmlResult).item;
                        return Tabbles_decl.gui2<Unit>(DispatcherPriority.Normal).Invoke(new ShowInfoPopup(info));
                    }
                case Misc.saveXmlResult.Tags.SxDirectoryNotFound:
                    {
                        string info = ((Misc.saveXmlResult.SxDirectoryNotFound)saveXmlResult).item;
                        return Tabbles_decl.gui2<Unit>(DispatcherPriority.Normal).Invoke(new ShowInfoPopup(info));
                    }
                case Misc.saveXmlResult.Tags.SxDriveNotFound:
                    {
                        string info = ((Misc.saveXmlResult.SxDriveNotFound)saveXmlResult).item;
                        return Tabbles_decl.gui2<Unit>(DispatcherPriority.Normal).Invoke(new ShowInfoPopup(info));
                    }
                case Misc.saveXmlResult.Tags.SxLockedByOtherProcess:
                    {
                        string info = ((Misc.saveXmlResult.SxLockedByOtherProcess)saveXmlResult).item;
                        FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions;
                        FSharpFunc<Unit, Unit> f = new OpenLockedDbHelpUrl();
                        // Cons onto Empty builds a one-entry list that pairs the clickForMoreInfo
                        // label with an OpenLockedDbHelpUrl action, which becomes the popup's
                        // clickable link.
                        actions = FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Cons(new Tuple<string, FSharpFunc<Unit, Unit>>(res.clickForMoreInfo, f),
                        Microsoft.FSharp.Collections.FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                        return Tabbles_decl.gui2<Unit>(DispatcherPriority.Normal).Invoke(new ErrorPopupAction(info, actions));
                    }
            }

            // Every tag not matched by the switch falls through to here and shows the export-info
            // popup.
            return Tabbles_decl.gui2<Unit>(DispatcherPriority.Normal).Invoke(new ShowDbExportInfoPopup());
        }

        /// <summary>
        /// The dialog the user has already confirmed; only its FileName is read, as the export
        /// target.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Microsoft.Win32.SaveFileDialog dial1;
        internal ExportDbProgressAction(Microsoft.Win32.SaveFileDialog dial1)
        {
            this.dial1 = dial1;
        }
    }

    /// <summary>
    /// Does nothing and returns unit; the export uses it as its completion callback, because
    /// ExportDbProgressAction shows its own popups.
    /// </summary>
    internal class NoOpAction : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            return (Unit)null;
        }

        internal NoOpAction()
        {
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class ExportDbClickHandler
    {
        /// <summary>
        /// Suggests a fixed zip name in My Documents and starts the export only when the dialog
        /// returns true; a cancel or a null result does nothing.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            var d = new Microsoft.Win32.SaveFileDialog();
            d.Title = res.pickf;
            // FileName is set to a full path, so the suggested name already points into My
            // Documents as well as InitialDirectory doing so.
            d.FileName = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments),
                "Tabbles_db_xml.zip"); // Default file name
            d.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            // Show save file dialog box
            var result = d.ShowDialog();
            // Process save file dialog box results 
            if (result == true)
            {
                FSharpFunc<Unit, Unit> ffu = new NoOpAction();
                // The first null is the None case of the optional total, and the fourth leaves out
                // an abort callback; the file panel is the owner window of the progress display.
                progressBar.executeLongBlockingOperation<Unit>(null, new ExportDbProgressAction<CancellationToken>(d), ffu, null, FSharpOption<Window>.Some((Window)FilePanel));
            }
        }

        public BelmeVan.wnd_file_panel FilePanel;
        public ExportDbClickHandler(BelmeVan.wnd_file_panel filePanel)
        {
            this.FilePanel = filePanel;
        }
    }

    /// <summary>
    /// Adds the delegate to the menu item's Click event; MenuItemClickUnsubscribe removes it, and
    /// removal only works if it is given the same delegate instance.
    /// </summary>
    internal class MenuItemClickSubscribe : FSharpFunc<RoutedEventHandler, Unit>
    {
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuEntry.Click += eventDelegate;
            return null;
        }

        public System.Windows.Controls.MenuItem MenuEntry;
        internal MenuItemClickSubscribe(MenuItem menuEntry)
        {
            this.MenuEntry = menuEntry;
        }
    }

    /// <summary>
    /// Removes the delegate from the menu item's Click event; a delegate that was never added
    /// leaves the event unchanged.
    /// </summary>
    internal class MenuItemClickUnsubscribe : FSharpFunc<RoutedEventHandler, Unit>
    {
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuEntry.Click -= eventDelegate;
            return null;
        }

        public System.Windows.Controls.MenuItem MenuEntry;
        internal MenuItemClickUnsubscribe(MenuItem menuEntry)
        {
            this.MenuEntry = menuEntry;
        }
    }

    /// <summary>
    /// Turns a curried F# callback (sender, then args) into an ordinary method that can be bound as
    /// a RoutedEventHandler.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class CallbackEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast passes both arguments in one call, which skips building the partial
            // application when the callback is an optimized two-argument closure.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback,
                sender, e);
        }

        public CallbackEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
    }

    /// <summary>
    /// Each call wraps the callback in a new forwarder, so two calls with the same callback give
    /// delegates that are not equal; an unsubscribe must use the delegate that was returned here.
    /// </summary>
    internal class CallbackHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackEventForwarder(callback).Invoke);
        }

        internal CallbackHandlerFactory()
        {
        }
    }

    internal partial class CritSecTaskAction : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// The task to run; ImportTaskStarter creates this action and hands it to critSec.
        /// </summary>
        public Tabbles_decl.task newTask;
        internal CritSecTaskAction(Tabbles_decl.task newTask)
        {
            this.newTask = newTask;
        }
    }

    internal class ImportTaskStarter : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Runs on the thread that execInThread supplies and wraps the task's work in
        /// Tabbles_decl.critSec, so it runs inside that critical section.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            return Tabbles_decl.critSec<Unit>(new CritSecTaskAction(newTask));
        }

        public Tabbles_decl.task newTask;
        internal ImportTaskStarter(Tabbles_decl.task newTask)
        {
            this.newTask = newTask;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class ImportOldDbClickHandler
    {
        /// <summary>
        /// Lets the user pick an existing file and queues an import-old-database task for it, shown
        /// in the task window's list.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog1;

            // Create an instance of the open file dialog box.
            openFileDialog1 = new Microsoft.Win32.OpenFileDialog();

            // With CheckFileExists set the dialog refuses a name that does not exist, so the
            // import is never started with a missing path.
            openFileDialog1.CheckFileExists = true;

            openFileDialog1.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);

            // Call the ShowDialog method to show the dialog box.
            bool? showDialog1 = openFileDialog1.ShowDialog();

            bool dialogueDone;
            // nullableIsTrue turns the bool? into a plain bool, so a null result counts as
            // cancelled.
            dialogueDone = Misc.nullableIsTrue(showDialog1);

            if (dialogueDone)
            {
                string fileName = openFileDialog1.FileName;
                // create a new task and add it to the list
                ucTaskListItem tli = new ucTaskListItem();
                Tabbles_decl.task newTask;
                // The task is built from the list item's progress bar, so the item has to exist
                // first; tli.Task is set afterwards to link the item back to the task.
                newTask = Tabbles_decl.task.NewTaImportOldDb(fileName, tli.progress);
                tli.Task = newTask;
                tli.Text = Misc.stringOfTask(newTask);
                // The bar is set to indeterminate before the item is added to the list.
                tli.progress.IsIndeterminate = true;
                // The item is added to the list before the thread starts, so the task is visible
                // in the list from the moment it runs.
                int ix = Misc.gWndTasks.lb.Items.Add(tli);

                // execute in thread
                Misc.execInThread.Invoke(new ImportTaskStarter(newTask));
            }
        }
    }

    /// <summary>
    /// Same role as MenuItemClickSubscribe: adds the delegate to this menu item's Click event.
    /// </summary>
    internal class MenuItemClickSubscribeTwo : FSharpFunc<RoutedEventHandler, Unit>
    {
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuEntry.Click += eventDelegate;
            return null;
        }

        public System.Windows.Controls.MenuItem MenuEntry;
        internal MenuItemClickSubscribeTwo(MenuItem menuEntry)
        {
            this.MenuEntry = menuEntry;
        }
    }

    /// <summary>
    /// Same role as MenuItemClickUnsubscribe: removes the delegate from this menu item's Click
    /// event, and needs the same instance that was added.
    /// </summary>
    internal class MenuItemClickUnsubscribeTwo : FSharpFunc<RoutedEventHandler, Unit>
    {
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuEntry.Click -= eventDelegate;
            return null;
        }

        public System.Windows.Controls.MenuItem MenuEntry;
        internal MenuItemClickUnsubscribeTwo(MenuItem menuEntry)
        {
            this.MenuEntry = menuEntry;
        }
    }

    /// <summary>
    /// Same forwarding as CallbackEventForwarder: both arguments go to the curried callback through
    /// InvokeFast.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class CallbackEventForwarderTwo
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback,
                sender, e);
        }

        public CallbackEventForwarderTwo(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
    }

    /// <summary>
    /// Builds a new forwarder and delegate on every call, so the returned delegate is the one to
    /// keep for removal.
    /// </summary>
    internal class CallbackHandlerFactoryTwo : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackEventForwarderTwo(callback).Invoke);
        }

        internal CallbackHandlerFactoryTwo()
        {
        }
    }

    /// <summary>
    /// Adds the delegate to the button's Click event; ButtonClickUnsubscribe takes it off again.
    /// </summary>
    internal class ButtonClickSubscribe : FSharpFunc<RoutedEventHandler, Unit>
    {
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal ButtonClickSubscribe(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
    }

    /// <summary>
    /// Removes the delegate from the button's Click event; only the instance that was added is
    /// removed.
    /// </summary>
    internal class ButtonClickUnsubscribe : FSharpFunc<RoutedEventHandler, Unit>
    {
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal ButtonClickUnsubscribe(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
    }

    /// <summary>
    /// Passes sender and args straight to the curried callback, the same way the other forwarders
    /// do.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class CallbackEventForwarderThree
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback,
                sender, e);
        }

        public CallbackEventForwarderThree(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
    }

    /// <summary>
    /// Wraps the callback in a new CallbackEventForwarderThree each time it is called.
    /// </summary>
    internal class CallbackHandlerFactoryThree : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackEventForwarderThree(callback).Invoke);
        }

        internal CallbackHandlerFactoryThree()
        {
        }
    }

    /// <summary>
    /// Adds the delegate to this button's Click event.
    /// </summary>
    internal class ButtonClickSubscribeTwo : FSharpFunc<RoutedEventHandler, Unit>
    {
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal ButtonClickSubscribeTwo(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
    }

    /// <summary>
    /// Removes the delegate from this button's Click event.
    /// </summary>
    internal class ButtonClickUnsubscribeTwo : FSharpFunc<RoutedEventHandler, Unit>
    {
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal ButtonClickUnsubscribeTwo(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
    }

    /// <summary>
    /// Forwards a routed event to the curried callback with one InvokeFast call.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class CallbackEventForwarderFour
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback,
                sender, e);
        }

        public CallbackEventForwarderFour(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
    }

    /// <summary>
    /// Each call returns a delegate over a new CallbackEventForwarderFour instance.
    /// </summary>
    internal class CallbackHandlerFactoryFour : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackEventForwarderFour(callback).Invoke);
        }

        internal CallbackHandlerFactoryFour()
        {
        }
    }

    internal class MoveFileCompleteAction : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Completion callback for the file move: it shows the completed popup and then closes the
        /// move window.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            popup.showPopup(res.infoLong, res.completed, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
            Window.Close();
            return null;
        }

        public BelmeVan.wnd_move_file_in_db_2 Window;
        internal MoveFileCompleteAction(wnd_move_file_in_db_2 window)
        {
            this.Window = window;
        }
    }

    internal class MoveFileAbortedAction : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            // Abort callback for the file move: it only shows the aborted popup and leaves the
            // move window open.
            popup.showPopup(res.aborted, res.theop, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
            return (Unit)null;
        }

        internal MoveFileAbortedAction()
        {
        }
    }

    /// <summary>
    /// Carries an index to the UI thread; the move handler runs it through gui2, so the ProgressBar
    /// is only written on the dispatcher.
    /// </summary>
    internal class ProgressBarValueSetter : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            Bar.Value = (double)Index;

            return (Unit)null;
        }

        public System.Windows.Controls.ProgressBar Bar;
        public int Index;
        internal ProgressBarValueSetter(ProgressBar bar, int index)
        {
            this.Bar = bar;
            this.Index = index;
        }
    }

    internal class MoveFilePathChangedHandler : OptimizedClosures.FSharpFunc<int, dbFunctionsWithTransactions.pathChanged, Unit>
    {
        /// <summary>
        /// Handles one path change: first the cancellation check, then the database update, then a
        /// progress update only if the index is a multiple of incr.
        /// </summary>
        public override Unit Invoke(int i, dbFunctionsWithTransactions.pathChanged ch)
        {
            // The check comes before the database write, so cancelling stops the move before the
            // next record; records already updated stay moved.
            cancToken.ThrowIfCancellationRequested();
            Tabbles_decl.fileInDbFormat fileNameOld;
            // The old and new locations share ch.IsDir: a moved record stays a file or a folder,
            // whichever it was.
            fileNameOld = new Tabbles_decl.fileInDbFormat(ch.OldPath, ch.OldDiskId, ch.IsDir);
            Tabbles_decl.fileInDbFormat fileNameNew;
            fileNameNew = new Tabbles_decl.fileInDbFormat(ch.NewPath, ch.NewDiskId, ch.IsDir);
            dbFunctionsWithTransactions.moveFileInDbResult moveFileInDbResult;
            // Updates a single record as a move rather than a rename and does not wake the other
            // threads.
            moveFileInDbResult = MiscAfterDb.dbUpdateFilePathSingle(
                dbFunctionsWithTransactions.movedOrRenamed.MorMoved, MiscAfterDb.wakeUpThreads.DoNotWakeUpThreads,
                fileNameOld, fileNameNew, false);

            // With 100 pairs incr is 3, so the bar is set at i = 0, 3, ..., 99, which is 34
            // dispatcher calls instead of 100; the value set is the zero-based index i.
            if (i % incr == 0)
                return Tabbles_decl.gui2<Unit>(DispatcherPriority.Normal).Invoke(new ProgressBarValueSetter(Bar, i));

            return (Unit)null;
        }

        /// <summary>
        /// Always at least 1, because MoveFilesClickHandler computes it with Math.Max, so the
        /// modulo never divides by zero.
        /// </summary>
        public int incr;
        public System.Threading.CancellationToken cancToken;
        public ProgressBar Bar;
        internal MoveFilePathChangedHandler(int incr, System.Threading.CancellationToken cancToken, ProgressBar bar)
        {
            this.incr = incr;
            this.cancToken = cancToken;
            this.Bar = bar;
        }
    }

    internal class MoveFilesLongOperation : OptimizedClosures.FSharpFunc<System.Threading.CancellationToken, ProgressBar, Unit>
    {
        public override Unit Invoke(System.Threading.CancellationToken cancToken, ProgressBar pb)
        {
            // IterateIndexed hands each pair to the handler with its zero-based position, in list
            // order, on the thread where the long operation runs.
            Microsoft.FSharp.Collections.ListModule.IterateIndexed(new MoveFilePathChangedHandler(incr, cancToken, pb), pairs);

            return null;
        }

        public Microsoft.FSharp.Collections.FSharpList<dbFunctionsWithTransactions.pathChanged> pairs;
        public int incr;
        internal MoveFilesLongOperation(FSharpList<dbFunctionsWithTransactions.pathChanged> pairs, int incr)
        {
            this.pairs = pairs;
            this.incr = incr;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class MoveFilesClickHandler
    {
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The pair count is passed as the operation's total, in the same units as the index
            // the handler sets on the bar.
            double total1 = pairs.Length;
            // Integer division aims at about 30 bar updates: 90 pairs gives incr 3 and 30 updates;
            // 29 pairs gives 0, which Math.Max raises to 1, so every pair updates the bar.
            int incr = Math.Max(1, pairs.Length / 30);

            FSharpOption<Window> owner;
            owner = FSharpOption<Window>.Some(MoveWindow);

            FSharpFunc<Unit, Unit> callBack;
            callBack = new MoveFileCompleteAction(MoveWindow);

            FSharpFunc<Unit, Unit> abortCallBack;
            abortCallBack = new MoveFileAbortedAction();

            // Unlike the export, this passes a total and an abort callback; the move window owns
            // the progress display and is closed by the completion callback.
            progressBar.executeLongBlockingOperation<Unit>(FSharpOption<double>.Some(total1), new MoveFilesLongOperation(pairs, incr),
                callBack,
                FSharpOption<FSharpFunc<Unit, Unit>>.Some(abortCallBack),
                owner);
        }

        public Microsoft.FSharp.Collections.FSharpList<dbFunctionsWithTransactions.pathChanged> pairs;
        public BelmeVan.wnd_move_file_in_db_2 MoveWindow;
        public MoveFilesClickHandler(FSharpList<dbFunctionsWithTransactions.pathChanged> pairs, wnd_move_file_in_db_2 moveWindow)
        {
            this.pairs = pairs;
            this.MoveWindow = moveWindow;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed partial class MoveFileConfirmHandler
    {
        /// <summary>
        /// The move window passed in at construction.
        /// </summary>
        public BelmeVan.wnd_move_file_in_db Window;
        public MoveFileConfirmHandler(wnd_move_file_in_db window)
        {
            this.Window = window;
        }
    }
}
