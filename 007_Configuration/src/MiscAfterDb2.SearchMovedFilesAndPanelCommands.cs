using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using App.Configuration;
using static Tabbles_decl;
using BelmeVan;

/// <summary>Search for moved files, the side tree, the tasks list, untagging folders and updates.</summary>
public static partial class MiscAfterDb2
{
    // ---- search for moved files ----

    /// <summary>The file being looked at is shown in the title of the progress window.</summary>
    internal static Unit ShowSearchedFileName(wnd_searching_for_moved_files progressWin, string fname)
    {
        return gui2<Unit>(DispatcherPriority.Background).Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ => { progressWin.Title = fname; return null; }));
    }

    /// <summary>A file found in the scan is the new place of every missing file of the same name not yet found.</summary>
    internal static Unit MatchFileAgainstMissingFiles(FSharpList<fileInDbFormat> files_not_found, wnd_searching_for_moved_files progressWin, Dictionary<fileInDbFormat, fileInDbFormat> found, string fpath)
    {
        string name = Path.GetFileName(fpath);
        foreach (var fi in files_not_found)
        {
            if (found.ContainsKey(fi) || !string.Equals(Path.GetFileName(fi.fiPathInDbFormat), name, StringComparison.OrdinalIgnoreCase))
                continue;
            var where = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(fpath);
            if (where != null)
                found[fi] = new fileInDbFormat(where.Value.dpaPathInDbFormat, where.Value.dpaDiskId, fi.fiIsDir);
        }
        return null;
    }

    internal static bool AllMissingFilesFound(FSharpList<fileInDbFormat> files_not_found, Dictionary<fileInDbFormat, fileInDbFormat> found, Unit unitVar)
    {
        return found.Count >= files_not_found.Length;
    }

    internal static bool IsMovedFilesSearchStopped()
    {
        return MainWindow.stopSearchMovedFiles;
    }

    /// <summary>The scan has ended: the bar stops and the window can be dismissed.</summary>
    internal static Unit EnableCancelButton(wnd_searching_for_moved_files progressWin, Unit unitVar)
    {
        progressWin.pbar.IsIndeterminate = false;
        progressWin.pbar.Value = progressWin.pbar.Maximum;
        progressWin.btn_cancel.IsEnabled = true;
        return null;
    }

    /// <summary>The bar shows how many of the items are files missing from their disk (out of all items).</summary>
    internal static Unit UpdateMissingFileProgressBar<a>(FSharpList<ctInDbFormat> cts, a fp, ProgressBar pb)
    {
        int missing = cts.OfType<ctInDbFormat.CtFile>().Count(f =>
        {
            var full = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(f.Item.fiDiskId, f.Item.fiPathInDbFormat);
            return full == null || !(f.Item.fiIsDir ? DirectoryChecker.directoryExists(full.Value) : DirectoryChecker.fileExists(full.Value));
        });
        return gui2<Unit>(DispatcherPriority.Normal).Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ => { pb.Maximum = cts.Length; pb.Value = missing; return null; }));
    }

    /// <summary>
    /// Walks the folders (and their subfolders): each folder's path goes to onDir, each file's to
    /// onFile; it stops when allFound or stopped answers true. Unreadable folders are skipped.
    /// </summary>
    internal static Unit iterFilesInDirRecursively(FSharpList<DirectoryInfo> roots, FSharpFunc<string, Unit> onDir, FSharpFunc<string, Unit> onFile, FSharpFunc<Unit, bool> allFound, FSharpFunc<Unit, bool> stopped)
    {
        var todo = new Stack<DirectoryInfo>(roots);
        while (todo.Count > 0 && !allFound.Invoke(null) && !stopped.Invoke(null))
        {
            var d = todo.Pop();
            onDir.Invoke(d.FullName);
            try
            {
                foreach (var f in d.EnumerateFiles()) onFile.Invoke(f.FullName);
                foreach (var sub in d.EnumerateDirectories()) todo.Push(sub);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is System.Security.SecurityException)
            {
                Misc.myLog.printDisp.Invoke("cannot read folder " + d.FullName + ": " + e.Message);
            }
        }
        return null;
    }

    /// <summary>
    /// Lists the items whose files are missing: specify location searches a folder for them,
    /// purge removes their tags so that their records go, keep closes the window.
    /// </summary>
    internal static Unit ShowShadowFilesWindow(FSharpList<fileInDbFormat> files_not_found)
    {
        var w = new wnd_files_not_found();
        foreach (var f in files_not_found)
            w.lb_files.Items.Add(Misc.getFullPathOrPartialPathIfUnmounted(f.fiDiskId, f.fiPathInDbFormat));
        var iter = FuncConvert.FromFunc<FSharpList<DirectoryInfo>, FSharpFunc<string, Unit>, FSharpFunc<string, Unit>, FSharpFunc<Unit, bool>, FSharpFunc<Unit, bool>, Unit>(iterFilesInDirRecursively);
        w.btn_specify_location.Click += (s, e) => { w.Close(); buttonSpecifyLocationClicked(files_not_found, iter, w); };
        w.btn_keep.Click += (s, e) => w.Close();
        w.btn_purge.Click += (s, e) =>
        {
            w.Close();
            var cts = ListModule.OfSeq(files_not_found.Select(ctInDbFormat.NewCtFile));
            Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                var tags = dbFunctionsWithTransactions.getTagsOfCtsMerged("purge files not found", cts);
                if (!tags.IsEmpty)
                    dbFunctionsWithTransactions.untagCtsInDbAndQueueForRemovingMetadata(tags, cts);
                MiscAfterDb.afterUntagTaggables(Misc.recalculateSuggestedAndUpdateAks.DoNotUpdateAks, tags);
                return null;
            }));
        };
        w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        w.Show();
        return null;
    }

    // ---- the side tree ----

    internal static IEnumerable<TreeViewItem> getAllTreeViewItemsInTree(wnd_file_panel fp)
    {
        return fp.tv.Items.OfType<TreeViewItem>();
    }

    internal static FSharpList<TreeViewItem> GetTreeItemChildren(TreeViewItem tvi)
    {
        return ListModule.OfSeq(tvi.Items.OfType<TreeViewItem>());
    }

    internal static Unit CollapseTreeItem(TreeViewItem tvi, userData uid)
    {
        tvi.IsExpanded = false;
        return null;
    }

    /// <summary>Gives a breadcrumb link its own colour back once the mouse leaves it.</summary>
    internal static void ResetFileSortLinkForeground<a>(a fp, Inline u)
    {
        u.ClearValue(TextElement.ForegroundProperty);
    }

    // ---- the tasks list ----

    internal static ucTaskListItem CreateTaskListItem()
    {
        return new ucTaskListItem();
    }

    internal static Unit ShowTaskListItem(ucTaskListItem ucTli, task t)
    {
        ucTli.Text = Misc.stringOfTask(t);
        Misc.gWndTasks.lb.Items.Add(ucTli);
        Misc.gWndTasks.Show();
        return null;
    }

    /// <summary>Queues a background task; call inside critSec.</summary>
    internal static Unit EnqueueTask(task t)
    {
        SharedState.TaskList = ListModule.Append(SharedState.TaskList, FSharpList<task>.Cons(t, FSharpList<task>.Empty));
        return null;
    }

    // ---- untagging folders ----

    /// <summary>
    /// Asks whether a folder is untagged with its contents: yes untags it recursively as a
    /// background task, no only the folder itself, cancel untags nothing. The answer is kept for
    /// the remaining folders.
    /// </summary>
    internal static FSharpOption<Tuple<dbFunctionsWithTransactions.untagFolderResult, FSharpOption<UntagChoice.preference>>> ShowUntagFolderRecursivelyPrompt(fileInDbFormat folder, int howManyFoldersRemain, FSharpList<phTag> akStrL, Window owner)
    {
        string text = BelmeVan.Resource1.alsoUntagInsideFolder.Replace("{F}", Misc.getFullPathOrPartialPathIfUnmounted(folder.fiDiskId, folder.fiPathInDbFormat))
            + (howManyFoldersRemain > 0 ? BelmeVan.Resource1.answerUsedForOtherFolders.Replace("{N}", howManyFoldersRemain.ToString()) : "");
        var r = owner != null ? MessageBox.Show(owner, text, BelmeVan.Resource1.question, MessageBoxButton.YesNoCancel) : MessageBox.Show(text, BelmeVan.Resource1.question, MessageBoxButton.YesNoCancel);
        if (r == MessageBoxResult.Cancel)
            return null;
        var pref = r == MessageBoxResult.Yes ? UntagChoice.preference.ArnYesRecursive : UntagChoice.preference.ArnYesSimple;
        return FSharpOption<Tuple<dbFunctionsWithTransactions.untagFolderResult, FSharpOption<UntagChoice.preference>>>.Some(
            Tuple.Create(UntagFolderRecursively(folder, akStrL, pref), FSharpOption<UntagChoice.preference>.Some(pref)));
    }

    // ---- the picture viewer ----

    /// <summary>
    /// Opens the viewer on a picture of a file panel: with the size and state it was last left in
    /// (both remembered as it changes), and next/previous going through the panel's pictures.
    /// </summary>
    public static void init_pic_viewer(wnd_image_viewer vi, wnd_file_panel fp, i_file_item ifi, FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer)
    {
        vi.Width = AppSettings.DefaultSize.Width;
        vi.Height = AppSettings.DefaultSize.Height;
        vi.WindowState = g_pic_viewer_window_state;
        vi.ifi = ifi;
        vi.Closing += new ViewerClosingHandler(vi).Invoke;
        vi.SizeChanged += new ViewerSizeChangedHandler(vi).Invoke;
        vi.StateChanged += new ViewerStateChangedHandler(vi).Invoke;
        var binding = new ViewerBinding(vi, fp, aggiorna_pic_nel_viewer);
        vi.btn_next.Click += (s, e) => binding.Step(1);
        vi.btn_previous.Click += (s, e) => binding.Step(-1);
        aggiorna_pic_nel_viewer.Invoke(vi);
    }

    internal sealed partial class ViewerBinding
    {
        /// <summary>Shows the picture that many places after (or before) the current one among the panel's pictures, wrapping around.</summary>
        internal void Step(int by)
        {
            var pictures = Misc.allIfisInFp(FilePanel).Where(i =>
            {
                var f = i.ifi_ct as ctInDbFormat.CtFile;
                return f != null && MiscBeforeDb.gExtensionsThatTabblesCanPreviewNatively.Any(new ExtensionMatcher(Path.GetExtension(f.Item.fiPathInDbFormat).ToLowerInvariant()).Invoke);
            }).ToList();
            if (pictures.Count == 0) return;
            int at = pictures.FindIndex(new FileItemEqualityTest(Viewer.ifi).Invoke);
            Viewer.ifi = pictures[((at < 0 ? 0 : at + by) % pictures.Count + pictures.Count) % pictures.Count];
            aggiorna_pic_nel_viewer.Invoke(Viewer);
        }
    }

    // ---- the address line of a file panel ----

    /// <summary>
    /// The line above a file panel's items: the names of the open tabbles (joined by "+") in
    /// bold, then a link that opens the sorting menu. The rebuilder is what the sorting menu's
    /// choices use through the panel.
    /// </summary>
    public static FSharpList<Inline> inlinesOfFkForFilePanel<a, b>(a fp, FSharpFunc<ContextMenu, FSharpFunc<a, Unit>> fillFileSortMenu, b rebuild, formula_key fk, userData uid) where a : wnd_file_panel
    {
        var tabbles = fk is formula_key.FkTabble ? new[] { ((formula_key.FkTabble)fk).Item } : ((formula_key.FkCombo)fk).Item.ToArray();
        var res = new List<Inline>();
        for (int i = 0; i < tabbles.Length; i++)
        {
            if (i > 0) res.Add(new Run(" + "));
            res.Add(new Bold(new Run(Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, tabbles[i]))));
        }
        res.Add(new Run("   "));
        var sortLink = new Underline(new Run(BelmeVan.Resource1.file_sorting));
        AttachFileSortMenu(fp, fillFileSortMenu, sortLink);
        res.Add(sortLink);
        return ListModule.OfSeq(res);
    }

    // ---- renaming ----

    /// <summary>
    /// Asks for a new name and renames the item: a file or folder on its disk and in the database
    /// (keeping its tags), a link or other item in its stored description. Then the panels are
    /// rebuilt.
    /// </summary>
    public static void uiRenameCt(ctInDbFormat ct, FSharpOption<wnd_file_panel> fp)
    {
        string oldName = Misc.annotateCtWithName(ct).Item2;
        string newName = Microsoft.VisualBasic.Interaction.InputBox(BelmeVan.Resource1.rename + ": " + oldName, BelmeVan.Resource1.rename, oldName).Trim();
        if (newName == "" || newName == oldName)
            return;
        Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
        {
            var ud = Misc.getUid();
            var f = ct as ctInDbFormat.CtFile;
            if (f != null)
            {
                var full = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(f.Item.fiDiskId, f.Item.fiPathInDbFormat);
                if (full == null)
                {
                    popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.diskDetachedOperationNotCompleted, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    return null;
                }
                string target = Path.Combine(Path.GetDirectoryName(full.Value), newName);
                try
                {
                    if (f.Item.fiIsDir) Directory.Move(full.Value, target); else File.Move(full.Value, target);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
                {
                    popup.showPopupNoLists(BelmeVan.Resource1.error, e.Message, popupKind.PkNormal, Misc.popupColor.PopupColorError);
                    return null;
                }
                var fNew = new fileInDbFormat(Path.Combine(Path.GetDirectoryName(f.Item.fiPathInDbFormat) ?? "\\", newName), f.Item.fiDiskId, f.Item.fiIsDir);
                MiscBeforeDb.movePathInDb(dbFunctionsWithTransactions.movedOrRenamed.MorRenamed, f.Item, fNew);
            }
            else
            {
                var u = ct as ctInDbFormat.CtUrl;
                var g = ct as ctInDbFormat.CtGen;
                int? noAuth = sqlServerInterop.ccr<int?>(FSharpFunc<Db.tabblesEntities, int?>.FromConverter(dd =>
                {
                    int? na = null;
                    if (u != null) dd.setUrlDescription(u.Item.luUrl, newName, ud.udUserName, ud.udPassword, ref na);
                    else dd.setGenDescription(g.Item.lgCommandLine, newName, ud.udUserName, ud.udPassword, ref na);
                    return na;
                }));
                Misc.failIfNoAuth(noAuth);
            }
            mainRec.rebuildAllFilePanels(Misc.forceRebuildTree.ForceRebuildTreeNo);
            return null;
        }));
    }

    // ---- updates ----

    /// <summary>Downloads the installer of the new version to the temporary folder and starts it.</summary>
    internal static void download_and_install_tabbles_from_this_thread(string urlDownload)
    {
        try
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(urlDownload).LocalPath));
            using (var wc = new WebClient())
                wc.DownloadFile(urlDownload, file);
            Process.Start(file);
        }
        catch (Exception e) when (e is WebException || e is UriFormatException || e is IOException || e is System.ComponentModel.Win32Exception)
        {
            Misc.myLog.printDisp.Invoke("cannot download the new version: " + e.Message);
            popup.showPopupNoLists(BelmeVan.Resource1.error, e.Message, popupKind.PkNormal, Misc.popupColor.PopupColorError);
        }
    }
}

/// <summary>State of the search for moved files, shared by its window and its scanning thread.</summary>
public static class MainWindow
{
    public static volatile bool stopSearchMovedFiles = false;
}
