/*
 * Closures and small adapters behind file-panel reuse, shadow-file detection, clipboard copying,
 * click-event wiring and listing the programs tied to a file extension. Panels are tracked in the
 * global list Misc.g_fps: one closure prepends to it, and the lookup closure filters it by active
 * tabbles. The shadow-file scan works through a chain. FindShadowFilesAction creates a shared ref
 * cell and hands ShadowFileScanRunner to progressBar.executeLongBlockingOperation. The runner then
 * calls ShadowFileScanAction once per taggable, which adds missing files under the folder to that
 * cell. After the operation returns, the cell decides between a "none found" popup and the
 * shadow-files dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using BelmeVan;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class mainRec
{
    /// <summary>
    /// Looks up a reusable panel for a set of active tabbles. It returns None when no panel in
    /// Misc.g_fps matches and Some when exactly one does. Two or more matches go to fail2 with its
    /// code instead of picking one.
    /// </summary>
    internal class FindExistingPanelFunc : FSharpFunc<Unit, FSharpOption<wnd_file_panel>>
    {
        /// <summary>
        /// The tabble list handed to PanelAtsMatchPredicate when filtering the panels.
        /// </summary>
        public FSharpList<Tabbles_decl.activeTabbleAndData> activeTabbles;

        internal FindExistingPanelFunc(FSharpList<Tabbles_decl.activeTabbleAndData> activeTabbles)
        {
            this.activeTabbles = activeTabbles;
        }

        public override FSharpOption<wnd_file_panel> Invoke(Unit unitVar0)
        {
            try
            {
                // Filters the whole global panel list, so the cost grows with the number of open
                // panels.
                FSharpList<wnd_file_panel> matches = ListModule.Filter<wnd_file_panel>(new PanelAtsMatchPredicate(activeTabbles), Misc.g_fps);
                if (matches.IsEmpty)
                {
                    // In F# interop a null FSharpOption stands for None.
                    return null;
                }
                // The list is non-empty here, so an empty tail means exactly one match.
                if (matches.Tail.IsEmpty)
                {
                    return FSharpOption<wnd_file_panel>.Some(matches.Head);
                }
                return Tabbles_decl.fail2<FSharpOption<wnd_file_panel>>("v933");
            }
            catch (NullReferenceException)
            {
                // A NullReferenceException anywhere in the filter is reported as "no panel found"
                // rather than propagated.
                return null;
            }
        }
    }

    internal class CreateFilePanelFunc : FSharpFunc<Unit, wnd_file_panel>
    {
        internal CreateFilePanelFunc()
        {
        }

        public override wnd_file_panel Invoke(Unit unitVar0)
        {
            return new wnd_file_panel();
        }
    }

    /// <summary>
    /// Registers a panel in Misc.g_fps, which makes it a candidate for FindExistingPanelFunc.
    /// </summary>
    internal class AddFilePanelAction : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;

        internal AddFilePanelAction(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // F# lists are immutable, so the global is replaced by a new list with the panel at
            // its head; the newest panel comes first.
            Misc.g_fps = FSharpList<wnd_file_panel>.Cons(filePanel, Misc.g_fps);
            return null;
        }
    }

    /// <summary>
    /// Stores a tabble list on a panel's ats field, replacing whatever it held before.
    /// </summary>
    internal class AssignTabblesAction : FSharpFunc<Unit, Unit>
    {
        public FSharpList<Tabbles_decl.activeTabbleAndData> ats;
        public wnd_file_panel fp;

        internal AssignTabblesAction(FSharpList<Tabbles_decl.activeTabbleAndData> ats, wnd_file_panel fp)
        {
            this.ats = ats;
            this.fp = fp;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The field is overwritten, not merged with the panel's previous tabbles.
            fp.ats = ats;
            return null;
        }
    }

    /// <summary>
    /// Moves a progress bar to a given count; it is built per update and run through gui2.
    /// </summary>
    internal class SetProgressValueAction : FSharpFunc<Unit, Unit>
    {
        public ProgressBar progressBar;
        public int i;

        internal SetProgressValueAction(ProgressBar progressBar, int i)
        {
            this.progressBar = progressBar;
            this.i = i;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // ProgressBar.Value is a double, so the integer index is widened here.
            progressBar.Value = (double)i;
            return null;
        }
    }

    /// <summary>
    /// Per-item step of the shadow-file scan, called by ListModule.IterateIndexed with the item
    /// index and the taggable. A taggable is counted as a shadow file when it is a file entry under
    /// folder2 on the same disk id and its local path resolves but no longer exists on disk.
    /// </summary>
    internal class ShadowFileScanAction : OptimizedClosures.FSharpFunc<int, Tabbles_decl.ctInDbFormat, Unit>
    {
        public Tabbles_decl.fileInDbFormat folder2;
        public FSharpRef<FSharpList<Tabbles_decl.fileInDbFormat>> shadowFilesInFolder;
        public CancellationToken cancToken;
        public ProgressBar pb;
        public int increment;

        internal ShadowFileScanAction(Tabbles_decl.fileInDbFormat folder2, FSharpRef<FSharpList<Tabbles_decl.fileInDbFormat>> shadowFilesInFolder, CancellationToken cancToken, ProgressBar pb, int increment)
        {
            this.folder2 = folder2;
            this.shadowFilesInFolder = shadowFilesInFolder;
            this.cancToken = cancToken;
            this.pb = pb;
            this.increment = increment;
        }

        public override Unit Invoke(int i, Tabbles_decl.ctInDbFormat ct)
        {
            // Checked once per item. Cancelling throws OperationCanceledException, which ends the
            // iteration early and leaves only the shadow files found so far in the list.
            cancToken.ThrowIfCancellationRequested();
            // Only the CtFile case is examined; other cases skip straight to the progress update
            // below.
            var fileCt = ct as Tabbles_decl.ctInDbFormat.CtFile;
            if (fileCt != null)
            {
                Tabbles_decl.fileInDbFormat file = fileCt.Item;
                // The backslash is appended so that only entries strictly inside the folder match.
                // If removeTrailingSlash yields "a\b", the prefix is "a\b\". That matches
                // "a\b\c.txt" but not the sibling "a\bc.txt" or the folder entry "a\b" itself.
                string folderPrefix = string.Concat(Misc.removeTrailingSlash(folder2.fiPathInDbFormat), "\\");
                // The path check alone is not enough, because the same path in database format can
                // exist on different disks.
                if (file.fiPathInDbFormat.StartsWith(folderPrefix) && string.Equals(file.fiDiskId, folder2.fiDiskId))
                {
                    FSharpOption<string> fullPath = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(file.fiDiskId, file.fiPathInDbFormat);
                    // When no local path can be resolved, the entry is skipped and not reported as
                    // a shadow file.
                    if (fullPath != null)
                    {
                        // Directories and files need different existence checks, chosen by the
                        // entry's fiIsDir flag.
                        bool exists = file.fiIsDir
                            ? DirectoryChecker.directoryExists(fullPath.Value)
                            : DirectoryChecker.fileExists(fullPath.Value);
                        if (!exists)
                        {
                            // Prepending keeps each step O(1), but it leaves the results in
                            // reverse taggable order.
                            shadowFilesInFolder.contents = FSharpList<Tabbles_decl.fileInDbFormat>.Cons(file, shadowFilesInFolder.contents);
                        }
                    }
                }
            }
            // Throttles UI updates to every increment-th item. Index 0 always passes, so the bar
            // is updated at the start.
            if (i % increment == 0)
            {
                // The bar update goes through gui2 at Normal priority instead of setting the bar
                // directly from this loop.
                return Tabbles_decl.gui2<Unit>(DispatcherPriority.Normal).Invoke(new SetProgressValueAction(pb, i));
            }
            return null;
        }
    }

    /// <summary>
    /// Starts the scan for one folder once the long-operation helper supplies a cancellation token
    /// and progress bar.
    /// </summary>
    internal class ShadowFileScanRunner : OptimizedClosures.FSharpFunc<CancellationToken, ProgressBar, Unit>
    {
        public Tabbles_decl.fileInDbFormat folder;
        public FSharpRef<FSharpList<Tabbles_decl.fileInDbFormat>> shadowFilesInFolder;
        public FSharpList<Tabbles_decl.ctInDbFormat> tagables;

        internal ShadowFileScanRunner(Tabbles_decl.fileInDbFormat folder, FSharpRef<FSharpList<Tabbles_decl.fileInDbFormat>> shadowFilesInFolder, FSharpList<Tabbles_decl.ctInDbFormat> tagables)
        {
            this.folder = folder;
            this.shadowFilesInFolder = shadowFilesInFolder;
            this.tagables = tagables;
        }

        public override Unit Invoke(CancellationToken cancToken, ProgressBar pb)
        {
            // Aims for about 30 progress updates. With 3000 taggables the increment is 100. With
            // 10 taggables, 10 / 30 is 0, so Math.Max makes it 1 and every item updates the bar,
            // which also avoids a modulo by zero.
            int increment = Math.Max(1, tagables.Length / 30);
            ListModule.IterateIndexed<Tabbles_decl.ctInDbFormat>(new ShadowFileScanAction(folder, shadowFilesInFolder, cancToken, pb, increment), tagables);
            return null;
        }
    }

    /// <summary>
    /// Does nothing; passed as the extra action to the long operation.
    /// </summary>
    internal class NoOpUnitAction : FSharpFunc<Unit, Unit>
    {
        internal NoOpUnitAction()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    /// <summary>
    /// Does nothing; passed as the after-operation callback.
    /// </summary>
    internal class NoOpUnitAction2 : FSharpFunc<Unit, Unit>
    {
        internal NoOpUnitAction2()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    /// <summary>
    /// Finds and reports shadow files under one folder, using the panel as the owner window of the
    /// progress display.
    /// </summary>
    internal class FindShadowFilesAction : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel fp;
        public Tabbles_decl.fileInDbFormat folder;

        internal FindShadowFilesAction(wnd_file_panel fp, Tabbles_decl.fileInDbFormat folder)
        {
            this.fp = fp;
            this.folder = folder;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Shared ref cell filled by ShadowFileScanAction and read below once the operation
            // returns.
            var shadowFilesInFolder = new FSharpRef<FSharpList<Tabbles_decl.fileInDbFormat>>(FSharpList<Tabbles_decl.fileInDbFormat>.Empty);
            // Scans every taggable the user can access, not just those inside the folder; the
            // folder filter is applied per item.
            FSharpList<Tabbles_decl.ctInDbFormat> tagables = dbFunctionsWithTransactions.getAllTaggablesAccessibleToUser();
            FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, Unit>> scan = new ShadowFileScanRunner(folder, shadowFilesInFolder, tagables);
            // The maximum equals the item count, so the index passed to the bar stays in range.
            FSharpOption<double> maxValue = FSharpOption<double>.Some((double)tagables.Length);
            FSharpOption<Window> owner = FSharpOption<Window>.Some(fp);
            FSharpFunc<Unit, Unit> extraAction = new NoOpUnitAction();
            FSharpFunc<Unit, Unit> afterOperation = new NoOpUnitAction2();
            // The result list is read right after this call, so what it holds depends on how far
            // the scan got by then.
            progressBar.executeLongBlockingOperation<Unit>(maxValue, scan, afterOperation, FSharpOption<FSharpFunc<Unit, Unit>>.Some(extraAction), owner);
            // An empty result gives an information popup instead of an empty dialog.
            if (shadowFilesInFolder.contents.IsEmpty)
            {
                popup.showPopup(Resource1.infoShort, Resource1.noShadowFilesFound, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                return null;
            }
            MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(shadowFilesInFolder.contents);
            return null;
        }
    }

    /// <summary>
    /// Copies a path to the clipboard and shows an error popup if Misc.setClipboardTextWithRetry
    /// reports failure.
    /// </summary>
    internal class CopyPathToClipboardAction : FSharpFunc<Unit, Unit>
    {
        public string path;

        internal CopyPathToClipboardAction(string path)
        {
            this.path = path;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            bool copied = Misc.setClipboardTextWithRetry(path);
            if (!copied)
            {
                // The popup has no buttons and no tags; only the error colour marks it as a
                // failure.
                popup.showPopup2(Resource1.error, Resource1.yourWindowsClipboardIsNotWorkingAtThisTime, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
            }
            return null;
        }
    }

    /// <summary>
    /// Passes a list of files with full paths on to mainRec.ShowFileInExplorer.
    /// </summary>
    internal class ProcessFileListAction : FSharpFunc<FSharpList<Tabbles_decl.fileWithFullPath>, Unit>
    {
        internal ProcessFileListAction()
        {
        }

        public override Unit Invoke(FSharpList<Tabbles_decl.fileWithFullPath> files)
        {
            mainRec.ShowFileInExplorer(files);
            return null;
        }
    }

    /// <summary>
    /// Adapts MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles to an F# function value
    /// taking the files that were not found.
    /// </summary>
    internal class ShowShadowFilesDialog : FSharpFunc<FSharpList<Tabbles_decl.fileInDbFormat>, Unit>
    {
        internal ShowShadowFilesDialog()
        {
        }

        public override Unit Invoke(FSharpList<Tabbles_decl.fileInDbFormat> filesNotFound)
        {
            MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(filesNotFound);
            return null;
        }
    }

    /// <summary>
    /// Callback that ignores its file list argument and locates the captured file in the captured
    /// panel for the captured user.
    /// </summary>
    internal class LocateFileAction : FSharpFunc<FSharpList<Tabbles_decl.fileWithFullPath>, Unit>
    {
        public Tabbles_decl.userData uid;
        public wnd_file_panel fp;
        public Tabbles_decl.fileInDbFormat file;

        internal LocateFileAction(Tabbles_decl.userData uid, wnd_file_panel fp, Tabbles_decl.fileInDbFormat file)
        {
            this.uid = uid;
            this.fp = fp;
            this.file = file;
        }

        public override Unit Invoke(FSharpList<Tabbles_decl.fileWithFullPath> files)
        {
            mainRec.locateFileInTabblesExistingWin(file, fp, uid);
            return null;
        }
    }

    /// <summary>
    /// Same behaviour as ShowShadowFilesDialog, kept as a separate closure type.
    /// </summary>
    internal class ShowShadowFilesDialog2 : FSharpFunc<FSharpList<Tabbles_decl.fileInDbFormat>, Unit>
    {
        internal ShowShadowFilesDialog2()
        {
        }

        public override Unit Invoke(FSharpList<Tabbles_decl.fileInDbFormat> filesNotFound)
        {
            MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(filesNotFound);
            return null;
        }
    }

    /// <summary>
    /// Attaches a handler to a button's Click event; paired with RemoveClickHandler3 so F# event
    /// code can subscribe and unsubscribe.
    /// </summary>
    internal class AddClickHandler4 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public Button eventTarget;

        internal AddClickHandler4(Button eventTarget)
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
    /// Detaches a handler from a button's Click event. Removal only works for the same delegate
    /// instance that was added.
    /// </summary>
    internal class RemoveClickHandler3 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public Button eventTarget;

        internal RemoveClickHandler3(Button eventTarget)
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
    /// Wraps a curried F# handler so it can serve as a WPF RoutedEventHandler.
    /// </summary>
    internal sealed class RoutedEventAdapter2
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventAdapter2(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast passes sender and args in one call instead of applying them one at a
            // time.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Builds a RoutedEventHandler from a curried F# callback. Each call creates a new delegate, so
    /// keep the returned instance if it must be removed later.
    /// </summary>
    internal class RoutedEventHandlerFactory9 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory9()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedEventAdapter2(callback).Invoke);
        }
    }

    /// <summary>
    /// Click target that resets a shared cancel flag.
    /// </summary>
    internal sealed class CancelFlagClearer
    {
        public FSharpRef<bool> canceled;

        public CancelFlagClearer(FSharpRef<bool> canceled)
        {
            this.canceled = canceled;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Writes false into the shared cell, so whoever reads it afterwards sees the flag
            // cleared.
            canceled.contents = false;
        }
    }

    /// <summary>
    /// Orders program entries by key, ignoring case. Both keys are lower-cased with the invariant
    /// culture and then compared ordinally, so "Notepad" and "notepad" compare as 0.
    /// </summary>
    internal class KeyOrdinalComparer : OptimizedClosures.FSharpFunc<KeyValuePair<string, Misc.program_data>, KeyValuePair<string, Misc.program_data>, int>
    {
        internal KeyOrdinalComparer()
        {
        }

        public override int Invoke(KeyValuePair<string, Misc.program_data> a, KeyValuePair<string, Misc.program_data> b)
        {
            return string.CompareOrdinal(a.Key.ToLowerInvariant(), b.Key.ToLowerInvariant());
        }
    }

    /// <summary>
    /// True when a program name equals the captured entry's key. string.Equals is ordinal and
    /// case-sensitive, unlike the sorting comparers.
    /// </summary>
    internal class KeyMatchPredicate : FSharpFunc<string, bool>
    {
        public KeyValuePair<string, Misc.program_data> p;

        internal KeyMatchPredicate(KeyValuePair<string, Misc.program_data> p)
        {
            this.p = p;
        }

        public override bool Invoke(string p2)
        {
            return string.Equals(p2, p.Key);
        }
    }

    /// <summary>
    /// Lazy sequence of the Globals.g_data_of_program entries whose key is listed among the given
    /// extension's programs.
    /// </summary>
    internal sealed class ExtensionEntrySequence : IEnumerable<KeyValuePair<string, Misc.program_data>>
    {
        public string extension;

        public ExtensionEntrySequence(string extension)
        {
            this.extension = extension;
        }

        public IEnumerator<KeyValuePair<string, Misc.program_data>> GetEnumerator()
        {
            foreach (KeyValuePair<string, Misc.program_data> entry in (IEnumerable<KeyValuePair<string, Misc.program_data>>)Globals.g_data_of_program)
            {
                // Looks up the extension again for every program entry. An unknown extension falls
                // back to an empty program list, so the sequence then yields nothing.
                Misc.extension_data extensionData = Misc.itemDefault<string, Misc.extension_data>(Globals.g_data_of_extension, extension, new Misc.extension_data(FSharpList<string>.Empty));
                if (SeqModule.Exists<string>(new KeyMatchPredicate(entry), extensionData.programs))
                {
                    yield return entry;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Turns the extension's program entries into an F# list when invoked.
    /// </summary>
    internal class ExtensionEntryListFactory : FSharpFunc<Unit, FSharpList<KeyValuePair<string, Misc.program_data>>>
    {
        public string extension;

        internal ExtensionEntryListFactory(string extension)
        {
            this.extension = extension;
        }

        public override FSharpList<KeyValuePair<string, Misc.program_data>> Invoke(Unit unitVar0)
        {
            // ToList enumerates straight away, so the list reflects the global tables at the
            // moment of the call.
            return SeqModule.ToList<KeyValuePair<string, Misc.program_data>>(new ExtensionEntrySequence(extension));
        }
    }

    /// <summary>
    /// Same case-insensitive ordinal ordering as KeyOrdinalComparer.
    /// </summary>
    internal class KeyOrdinalComparerSecond : OptimizedClosures.FSharpFunc<KeyValuePair<string, Misc.program_data>, KeyValuePair<string, Misc.program_data>, int>
    {
        internal KeyOrdinalComparerSecond()
        {
        }

        public override int Invoke(KeyValuePair<string, Misc.program_data> a, KeyValuePair<string, Misc.program_data> b)
        {
            return string.CompareOrdinal(a.Key.ToLowerInvariant(), b.Key.ToLowerInvariant());
        }
    }

    /// <summary>
    /// Same exact, case-sensitive key match as KeyMatchPredicate.
    /// </summary>
    internal class KeyMatchPredicateSecond : FSharpFunc<string, bool>
    {
        public KeyValuePair<string, Misc.program_data> p;

        internal KeyMatchPredicateSecond(KeyValuePair<string, Misc.program_data> p)
        {
            this.p = p;
        }

        public override bool Invoke(string p2)
        {
            return string.Equals(p2, p.Key);
        }
    }
}
