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
        string text = "Also untag the files and folders inside " + Misc.getFullPathOrPartialPathIfUnmounted(folder.fiDiskId, folder.fiPathInDbFormat) + "?"
            + (howManyFoldersRemain > 0 ? " (The answer is used for the other " + howManyFoldersRemain + " folders too.)" : "");
        var r = owner != null ? MessageBox.Show(owner, text, BelmeVan.Resource1.question, MessageBoxButton.YesNoCancel) : MessageBox.Show(text, BelmeVan.Resource1.question, MessageBoxButton.YesNoCancel);
        if (r == MessageBoxResult.Cancel)
            return null;
        var pref = r == MessageBoxResult.Yes ? UntagChoice.preference.ArnYesRecursive : UntagChoice.preference.ArnYesSimple;
        return FSharpOption<Tuple<dbFunctionsWithTransactions.untagFolderResult, FSharpOption<UntagChoice.preference>>>.Some(
            Tuple.Create(UntagFolderRecursively(folder, akStrL, pref), FSharpOption<UntagChoice.preference>.Some(pref)));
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
