/*
 * Function objects and sequence state machines that paste files from the clipboard into a
 * directory and open an image viewer window. PasteClipboardThunk reads the clipboard file drop
 * list and passes it through ClipboardFileSequence, which keeps only paths that map to a disk id
 * and partial path. It then reads the Preferred DropEffect format to choose between copy and move,
 * and calls pasteFilesToDir. When PasteFilesPromptCallback is invoked, it starts a background
 * CopyWorker thread that runs CopyOrMoveFilesToDir. For the viewer, ShowImageViewerThunk builds a
 * window, and ViewerCriticalAction first adds it to g_ivs through critSec and then shows it
 * through RunOnDispatcher. MenuItemInitializer and ContextMenuBuildStep take their arguments in
 * two stages and forward them to fillTabbleContextMenu2.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BelmeVan;
using static Tabbles_decl;
using static Misc;

public static partial class mainRec
{
    internal sealed partial class SourcePathsEnumerable : GeneratedSequenceBase<string> {
        /// <summary>
        /// Ends the enumeration early. State 0 means not started and 3 means finished, so the inner
        /// enumerator is disposed only when one may exist. State is set to 3 before Dispose, so a
        /// throwing Dispose still leaves the loop after one pass, and the unwrapped exception is
        /// rethrown afterwards.
        /// </summary>
        public override void Close() {
            Exception exception = null;
            while (this.State != 3) {
                try {
                    if (this.State != 0) {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<fileInDbFormat>>(this.@enum);
                    }
                    this.State = 3;
                    this.current = null;
                } catch (Exception ce) {
                    // Exceptions that are not CLS-compliant arrive wrapped, so the inner exception
                    // is what gets rethrown.
                    exception = ce is RuntimeWrappedException ? (Exception)((RuntimeWrappedException)ce).WrappedException : ce;
                }
            }
            if (exception != null) {
                throw exception;
            }
        }

        /// <summary>
        /// True for any state other than 0 and 3, that is, while an enumerator may still be live
        /// and needs Close.
        /// </summary>
        public override bool CheckClose {
            get {
                switch (this.State) {
                    case 0:
                    case 3:
                        return false;
                }
                return true;
            }
        }

        [DebuggerNonUserCode]
        public override string LastGenerated => this.current;

        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator() {
            fileInDbFormat[] sourceFiles = this.sourceFiles;
            FSharpOption<string> noValue = null;
            return new SourcePathsEnumerable(sourceFiles, null, null, noValue, null, 0, null);
        }
    }

    [Serializable]
    internal sealed class CopyWorker {
        public FSharpList<fileInDbFormat> filesSrc;

        public fileInDbFormat dir_dest;

        public bool copy;

        public CopyWorker(FSharpList<fileInDbFormat> filesSrc, fileInDbFormat dir_dest, bool copy) {
            this.filesSrc = filesSrc;
            this.dir_dest = dir_dest;
            this.copy = copy;
        }

        internal void Invoke() {
            // copy false means the files are moved rather than copied.
            CopyOrMoveFilesToDir(this.filesSrc, this.dir_dest, this.copy, null);
        }
    }

    [Serializable]
    internal class PasteFilesPromptCallback : FSharpFunc<FSharpList<fileWithFullPath>, Unit> {
        public FSharpList<fileInDbFormat> filesSrc;

        public fileInDbFormat dir_dest;

        public bool copy;

        internal PasteFilesPromptCallback(FSharpList<fileInDbFormat> filesSrc, fileInDbFormat dir_dest, bool copy) {
            this.filesSrc = filesSrc;
            this.dir_dest = dir_dest;
            this.copy = copy;
        }

        /// <summary>
        /// Starts the copy or move on a new thread and returns without waiting for it.
        /// </summary>
        public override Unit Invoke(FSharpList<fileWithFullPath> filesFp) {
            try {
                CopyWorker worker = new CopyWorker(filesSrc, dir_dest, copy);
                Thread thread = new Thread(new ThreadStart(worker.Invoke));
                // Gives the worker the UI culture named by g_lang, so resource strings it looks up
                // there follow that language rather than the system default.
                thread.CurrentUICulture = new System.Globalization.CultureInfo(Misc.g_lang);
                thread.Priority = ThreadPriority.BelowNormal;
                // As a background thread, the worker does not keep the process alive if the
                // application exits mid-copy.
                thread.IsBackground = true;
                thread.Start();
            } catch (Exception ce) {
                // Only thread setup runs inside this try, so exceptions raised later inside
                // CopyOrMoveFilesToDir on the worker thread are not caught here.
                Exception ce2 = ce is RuntimeWrappedException ? (Exception)((RuntimeWrappedException)ce).WrappedException : ce;

                // FileNotFoundException and COMException are swallowed and the callback returns
                // unit; anything else is rethrown with its original stack.
                if (ce2 is FileNotFoundException)
                    return null;
                else if (ce2 is COMException)
                    return null;
                else
                    throw;
            }
            return null;
        }
    }

    [Serializable]
    internal class MissingFilesErrorCallback : FSharpFunc<FSharpList<fileInDbFormat>, Unit> {
        internal MissingFilesErrorCallback() {
        }

        /// <summary>
        /// Hands the list of files that were not found to the dialog that displays and resolves
        /// shadow files.
        /// </summary>
        public override Unit Invoke(FSharpList<fileInDbFormat> files_not_found) {
            MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(files_not_found);
            return null;
        }
    }

    [Serializable]
    internal class ClipboardFileDropGetter2 : FSharpFunc<Unit, StringCollection> {
        internal ClipboardFileDropGetter2() {
        }

        /// <summary>
        /// Returns the clipboard's file drop list; PasteClipboardThunk calls this through
        /// RunOnDispatcher.
        /// </summary>
        public override StringCollection Invoke(Unit unitVar0) {
            return System.Windows.Clipboard.GetFileDropList();
        }
    }

    [Serializable]
    internal class ClipboardLinesGetter : FSharpFunc<Unit, StringEnumerator> {
        public StringCollection Lines;

        internal ClipboardLinesGetter(StringCollection lines) {
            this.Lines = lines;
        }

        public override StringEnumerator Invoke(Unit unitVar) {
            return this.Lines.GetEnumerator();
        }
    }

    [Serializable]
    internal class EnumeratorMoveNext10 : FSharpFunc<StringEnumerator, bool> {
        internal EnumeratorMoveNext10() {
        }

        public override bool Invoke(StringEnumerator enumerator) {
            return enumerator.MoveNext();
        }
    }

    [Serializable]
    internal class EnumeratorCurrent5 : FSharpFunc<StringEnumerator, string> {
        internal EnumeratorCurrent5() {
        }

        public override string Invoke(StringEnumerator enumerator) {
            return enumerator.Current;
        }
    }

    [Serializable]
    internal sealed class ClipboardFileSequence : GeneratedSequenceBase<fileInDbFormat> {
        public StringCollection Lines;

        public string Path;

        public FSharpOption<diskIdAndPathInDbFormat> MaybeDiskPath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<diskIdAndPathInDbFormat> unionCase;

        public diskIdAndPathInDbFormat DiskPath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<string> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public fileInDbFormat current;

        public ClipboardFileSequence(StringCollection lines, string path, FSharpOption<diskIdAndPathInDbFormat> maybeDiskPath, FSharpOption<diskIdAndPathInDbFormat> unionCase, diskIdAndPathInDbFormat diskPath, IEnumerator<string> @enum, int state, fileInDbFormat current) {
            this.Lines = lines;
            this.Path = path;
            this.MaybeDiskPath = maybeDiskPath;
            this.unionCase = unionCase;
            this.DiskPath = diskPath;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after storing the next item in current, or 0 once the paths are exhausted and
        /// the enumerator has been disposed.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<fileInDbFormat> next) {
            bool finished = false;
            switch (this.State) {
                // Entering in state 1 skips the loop and goes straight to cleanup.
                case 1:
                    finished = true;
                    break;
                case 2:
                    // Resuming after a yield clears the previous item's fields before the loop
                    // reads the next path.
                    this.DiskPath = null;
                    this.unionCase = null;
                    this.MaybeDiskPath = null;
                    this.Path = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    // First call: wraps the StringCollection as an IEnumerator<string> built from
                    // the three function objects above.
                    this.@enum = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<StringEnumerator, string>(new ClipboardLinesGetter(this.Lines), new EnumeratorMoveNext10(), new EnumeratorCurrent5()).GetEnumerator();
                    this.State = 1;
                    break;
            }

            if (!finished) {
                // Paths for which maybeGetDiskIdAndPartialPathOfFullPath returns None are skipped.
                // For example, three clipboard paths where only the middle one maps to no disk
                // yield two items.
                while (this.@enum.MoveNext()) {
                    this.Path = this.@enum.Current;
                    this.MaybeDiskPath = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(this.Path);
                    if (this.MaybeDiskPath != null) {
                        this.unionCase = this.MaybeDiskPath;
                        this.DiskPath = this.unionCase.Value;
                        this.State = 2;
                        // The directory flag is checked against the full clipboard path, not the
                        // partial path stored in the item.
                        this.current = new fileInDbFormat(this.DiskPath.pathInDbFormat, this.DiskPath.diskId, DirectoryChecker.directoryExists(this.Path));
                        return 1;
                    }
                    this.MaybeDiskPath = null;
                    this.Path = null;
                }
            }

            // Exhaustion: mark the sequence finished, dispose the string enumerator and drop the
            // references so a later call returns 0 through case 3.
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.@enum);
            this.@enum = null;
            this.State = 3;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Same early-termination logic as SourcePathsEnumerable.Close, applied to the string
        /// enumerator.
        /// </summary>
        public override void Close() {
            Exception exception = null;
            while (this.State != 3) {
                try {
                    if (this.State != 0) {
                        this.State = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.@enum);
                    }
                    this.State = 3;
                    this.current = null;
                } catch (Exception ce) {
                    exception = ce is RuntimeWrappedException ? (Exception)((RuntimeWrappedException)ce).WrappedException : ce;
                }
            }
            if (exception != null) {
                throw exception;
            }
        }

        public override bool CheckClose {
            get {
                switch (this.State) {
                    case 0:
                    case 3:
                        return false;
                }
                return true;
            }
        }

        [DebuggerNonUserCode]
        public override fileInDbFormat LastGenerated => this.current;

        [DebuggerNonUserCode]
        public override IEnumerator<fileInDbFormat> GetFreshEnumerator() {
            StringCollection lines = this.Lines;
            FSharpOption<diskIdAndPathInDbFormat> noDiskPath = null;
            return new ClipboardFileSequence(lines, null, null, noDiskPath, null, null, 0, null);
        }
    }

    [Serializable]
    internal class ClipboardDataGetter : FSharpFunc<Unit, IDataObject> {
        internal ClipboardDataGetter() {
        }

        /// <summary>
        /// Returns the whole clipboard data object, so formats other than the file list, such as
        /// Preferred DropEffect, can be read from it.
        /// </summary>
        public override IDataObject Invoke(Unit unitVar0) {
            return System.Windows.Clipboard.GetDataObject();
        }
    }

    [Serializable]
    internal class PasteClipboardThunk : FSharpFunc<Unit, Unit> {
        public fileInDbFormat destDir;

        internal PasteClipboardThunk(fileInDbFormat destDir) {
            this.destDir = destDir;
        }

        /// <summary>
        /// Pastes the clipboard's files into destDir, or shows an informational popup if none of
        /// them can be used.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            FSharpOption<diskIdAndPathInDbFormat> noDiskPath = null;
            ClipboardFileSequence clipboardFiles = new ClipboardFileSequence(RunOnDispatcher<object, StringCollection>(null, DispatcherPriority.Normal, new ClipboardFileDropGetter2()), null, null, noDiskPath, null, null, 0, null);
            // ToList runs the whole sequence at once, so every path is mapped before any copy or
            // move begins.
            FSharpList<fileInDbFormat> files = SeqModule.ToList<fileInDbFormat>(clipboardFiles);
            // A non-null tail means the list has at least one element. An empty list results
            // either from an empty drop list or from no path mapping to a disk, and leads to the
            // popup below.
            if (files.TailOrNull != null) {
                fileInDbFormat destDir = this.destDir;
                IDataObject dataObject = RunOnDispatcher<object, IDataObject>(null, DispatcherPriority.Normal, new ClipboardDataGetter());
                // "Preferred DropEffect" is the Windows clipboard format through which the source
                // tells whether the files were copied or cut.
                MemoryStream ms = (MemoryStream)dataObject.GetData("Preferred DropEffect");
                // DragDropEffects.Copy is 1 and Move is 2. A first byte of 2 gives 2 & 1 = 0, a
                // move, while 5 (Copy | Link) gives 1, a copy. An empty stream makes ReadByte
                // return -1, and -1 & 1 = 1, a copy.
                bool copy;
                // When the format is absent, the paste defaults to a copy, so no source file is
                // removed.
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<MemoryStream>(ms, null)) {
                    copy = true;
                } else {
                    // A first byte with the copy bit (DragDropEffects.Copy) set makes this a copy.
                    // Any other byte value turns the paste into a move, which deletes the sources,
                    // so check this test before changing it.
                    copy = (ms.ReadByte() & (int)DragDropEffects.Copy) != 0;
                }
                mainRec.pasteFilesToDir(files, destDir, copy);
                return null;
            } else {
                // The popup is shown with an empty button list.
                popup.showPopup(Resource1.infoLong, Resource1.diskDetachedOperationNotCompleted, ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>());
                return null;
            }
        }
    }

    [Serializable]
    internal class ViewerRegistration : FSharpFunc<Unit, Unit> {
        public wnd_image_viewer Viewer;

        internal ViewerRegistration(wnd_image_viewer viewer) {
            this.Viewer = viewer;
        }

        public override Unit Invoke(Unit unitVar0) {
            // Prepends the viewer by building a new list and reassigning g_ivs. The list is not
            // modified in place.
            Misc.g_ivs = FSharpList<wnd_image_viewer>.Cons(this.Viewer, Misc.g_ivs);
            return null;
        }
    }

    [Serializable]
    internal class ViewerShowAction : FSharpFunc<Unit, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public i_file_item FileItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_file_panel FilePanel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer;

        public wnd_image_viewer Viewer;

        internal ViewerShowAction(i_file_item fileItem, wnd_file_panel filePanel, FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer, wnd_image_viewer viewer) {
            this.FileItem = fileItem;
            this.FilePanel = filePanel;
            this.aggiorna_pic_nel_viewer = aggiorna_pic_nel_viewer;
            this.Viewer = viewer;
        }

        public override Unit Invoke(Unit unitVar0) {
            // Location and title are set and init_pic_viewer runs before Show, so the window
            // appears already set up. Window.Show returns without waiting for the window to close.
            this.Viewer.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.Viewer.Title = Resource1.picture_viewer;
            MiscAfterDb2.init_pic_viewer(this.Viewer, this.FilePanel, this.FileItem, this.aggiorna_pic_nel_viewer);
            this.Viewer.Show();
            return null;
        }
    }

    [Serializable]
    internal class ViewerCriticalAction : FSharpFunc<Unit, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public i_file_item FileItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_file_panel FilePanel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer;

        public wnd_image_viewer Viewer;

        internal ViewerCriticalAction(i_file_item fileItem, wnd_file_panel filePanel, FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer, wnd_image_viewer viewer) {
            this.FileItem = fileItem;
            this.FilePanel = filePanel;
            this.aggiorna_pic_nel_viewer = aggiorna_pic_nel_viewer;
            this.Viewer = viewer;
        }

        /// <summary>
        /// The viewer is added to g_ivs through critSec before it is shown, so it is already in the
        /// list by the time it becomes visible.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            critSec<Unit>(new ViewerRegistration(this.Viewer));
            // The window is set up and shown through RunOnDispatcher at Normal priority, and its
            // result is returned as this action's unit.
            return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ViewerShowAction(this.FileItem, this.FilePanel, this.aggiorna_pic_nel_viewer, this.Viewer));
        }
    }

    [Serializable]
    internal class ShowImageViewerThunk : FSharpFunc<Unit, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public i_file_item FileItem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_file_panel FilePanel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer;

        internal ShowImageViewerThunk(i_file_item fileItem, wnd_file_panel filePanel, FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer) {
            this.FileItem = fileItem;
            this.FilePanel = filePanel;
            this.aggiorna_pic_nel_viewer = aggiorna_pic_nel_viewer;
        }

        public override Unit Invoke(Unit unitVar0) {
            // Each invocation constructs a new wnd_image_viewer on the calling thread, then passes
            // the register-and-show action to execInThread.
            return Misc.execInThread.Invoke(new ViewerCriticalAction(this.FileItem, this.FilePanel, this.aggiorna_pic_nel_viewer, new wnd_image_viewer()));
        }
    }

    [Serializable]
    internal class ShadowFilesPasteCallback : FSharpFunc<FSharpList<fileWithFullPath>, Unit> {
        public i_file_item FileItem;

        public wnd_file_panel FilePanel;

        public FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer;

        internal ShadowFilesPasteCallback(i_file_item fileItem, wnd_file_panel filePanel, FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer) {
            this.FileItem = fileItem;
            this.FilePanel = filePanel;
            this.aggiorna_pic_nel_viewer = aggiorna_pic_nel_viewer;
        }

        /// <summary>
        /// Reopens the viewer for the captured item and panel through ShowImageViewerForItem, with
        /// null as the final argument.
        /// </summary>
        public override Unit Invoke(FSharpList<fileWithFullPath> files) {
            mainRec.ShowImageViewerForItem(this.FileItem, this.FilePanel, this.aggiorna_pic_nel_viewer, null);
            return null;
        }
    }

    [Serializable]
    internal class ZoomCallback : FSharpFunc<wnd_image_viewer, Unit> {
        internal ZoomCallback() {
        }

        /// <summary>
        /// Forwards the viewer to mainSplit1.aggiorna_pic_nel_viewer.
        /// </summary>
        public override Unit Invoke(wnd_image_viewer vi) {
            mainSplit1.aggiorna_pic_nel_viewer(vi);
            return null;
        }
    }

    [Serializable]
    internal class MenuItemInitializer : OptimizedClosures.FSharpFunc<userData, MenuItem, FSharpList<AkEntry>, tabble_menu_kind, FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>> {
        internal MenuItemInitializer() {
        }

        /// <summary>
        /// Takes the first five arguments at once and returns a function that still waits for the
        /// cleanup code before building the menu.
        /// </summary>
        public override FSharpFunc<FSharpFunc<Unit, Unit>, Unit> Invoke(userData uid, MenuItem menu, FSharpList<AkEntry> akas, tabble_menu_kind menuKind, FSharpOption<wnd_file_panel> filePanel) {
            return new ContextMenuBuildStep(this, uid, menu, akas, menuKind, filePanel);
        }
    }

    [Serializable]
    internal class ContextMenuBuildStep : FSharpFunc<FSharpFunc<Unit, Unit>, Unit> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MenuItemInitializer Owner;

        public userData uid;

        public MenuItem Menu;

        public FSharpList<AkEntry> akas;

        public tabble_menu_kind MenuKind;

        public FSharpOption<wnd_file_panel> FilePanel;

        [DebuggerNonUserCode]
        internal ContextMenuBuildStep(MenuItemInitializer owner, userData uid, MenuItem menu, FSharpList<AkEntry> akas, tabble_menu_kind menuKind, FSharpOption<wnd_file_panel> filePanel) {
            this.Owner = owner;
            this.uid = uid;
            this.Menu = menu;
            this.akas = akas;
            this.MenuKind = menuKind;
            this.FilePanel = filePanel;
        }

        [DebuggerNonUserCode]
        public override Unit Invoke(FSharpFunc<Unit, Unit> cleanupCode) {
            userData uid = this.uid;
            MenuItem menu = this.Menu;
            FSharpList<AkEntry> akas = this.akas;
            tabble_menu_kind menuKind = this.MenuKind;
            FSharpOption<wnd_file_panel> filePanel = this.FilePanel;

            mainRec.fillTabbleContextMenu2(uid, menu, akas, menuKind, filePanel, cleanupCode);
            return null;
        }
    }

    [Serializable]
    internal class SelectedFilePredicate : FSharpFunc<ctInDbFormat, bool> {
        public i_file_item FileItem;

        internal SelectedFilePredicate(i_file_item fileItem) {
            this.FileItem = fileItem;
        }

        /// <summary>
        /// Returns true for every ct that differs from the item's ifi_ct, so used as a filter it
        /// keeps everything except that item's ct. ifi_ct is read again on each call rather than
        /// captured once.
        /// </summary>
        public override bool Invoke(ctInDbFormat f) {
            ctInDbFormat itemCt = this.FileItem.ifi_ct;
            return !f.Equals((object)itemCt, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    [Serializable]
    internal partial class FileItemCtMatcher : FSharpFunc<ctInDbFormat, bool> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public i_file_item FileItem;
    }
}
