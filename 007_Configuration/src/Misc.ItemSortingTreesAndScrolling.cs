using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.Win32;
using static Tabbles_decl;
using BelmeVan;

/// <summary>Items and their names, sorting, the file panels' trees and scrolling, programs of file types and the mail add-in.</summary>
public static partial class Misc
{
    // ---- items ----

    /// <summary>The name an item is shown and sorted by.</summary>
    public static Tuple<ctInDbFormat, string> annotateCtWithName(ctInDbFormat ct)
    {
        var u = ct as ctInDbFormat.CtUrl;
        if (u != null) return Tuple.Create(ct, u.Item.luDesc);
        var g = ct as ctInDbFormat.CtGen;
        if (g != null) return Tuple.Create(ct, g.Item.lgDesc);
        return Tuple.Create(ct, Path.GetFileName(((ctInDbFormat.CtFile)ct).Item.fiPathInDbFormat));
    }

    public static string stringOfCtForDebug(ctInDbFormat ct)
    {
        var f = ct as ctInDbFormat.CtFile;
        return f != null ? "file " + f.Item.fiDiskId + ":" + f.Item.fiPathInDbFormat : annotateCtWithName(ct).Item2;
    }

    /// <summary>Files of the program's own folder, hidden files and system files are not handled.</summary>
    public static bool ctMustNotBeIgnored(ctInDbFormat ct)
    {
        var f = ct as ctInDbFormat.CtFile;
        if (f == null) return true;
        var full = getFullLocalPathOfDiskIdAndPathInDbFormat(f.Item.fiDiskId, f.Item.fiPathInDbFormat);
        if (full == null) return true;
        if (pathMustBeIgnoredByExplorerIntegration(full.Value)) return false;
        var fi = f.Item.fiIsDir ? (FileSystemInfo)new DirectoryInfo(full.Value) : new FileInfo(full.Value);
        return !fi.Exists || fi_is_not_system_or_hidden(fi);
    }

    /// <summary>True when the path has the extension ext (with or without its dot), ignoring case.</summary>
    public static bool extensionOfPathIs(string path, string ext)
    {
        return string.Equals(Path.GetExtension(path).TrimStart('.'), ext.TrimStart('.'), StringComparison.OrdinalIgnoreCase);
    }

    private static int foldersFirst(ctInDbFormat c1, ctInDbFormat c2)
    {
        var f1 = c1 as ctInDbFormat.CtFile;
        var f2 = c2 as ctInDbFormat.CtFile;
        bool d1 = f1 != null && f1.Item.fiIsDir, d2 = f2 != null && f2.Item.fiIsDir;
        return d1 == d2 ? 0 : d1 ? -1 : 1;
    }

    /// <summary>Folders first, then by name ignoring case.</summary>
    public static int ct_comparison_alphabetic(ctInDbFormat c1, string n1, ctInDbFormat c2, string n2)
    {
        int r = foldersFirst(c1, c2);
        return r != 0 ? r : string.Compare(n1, n2, StringComparison.CurrentCultureIgnoreCase);
    }

    /// <summary>Folders first, then the newest first; items without a date last; then by name.</summary>
    public static int ct_comparison_modification_date(ctInDbFormat c1, FSharpOption<DateTime> d1, string n1, ctInDbFormat c2, FSharpOption<DateTime> d2, string n2)
    {
        int r = foldersFirst(c1, c2);
        if (r != 0) return r;
        if (d1 != null && d2 != null && d1.Value != d2.Value) return d2.Value.CompareTo(d1.Value);
        if ((d1 == null) != (d2 == null)) return d1 == null ? 1 : -1;
        return ct_comparison_alphabetic(c1, n1, c2, n2);
    }

    /// <summary>Folders first, then the largest first, then by name.</summary>
    public static int ct_comparison_size(ctInDbFormat c1, long s1, string n1, ctInDbFormat c2, long s2, string n2)
    {
        int r = foldersFirst(c1, c2);
        if (r != 0) return r;
        return s1 != s2 ? s2.CompareTo(s1) : ct_comparison_alphabetic(c1, n1, c2, n2);
    }

    /// <summary>
    /// Puts the selected files and folders that are on a mounted disk on the Windows clipboard,
    /// to be pasted in Explorer; cut marks them to be moved.
    /// </summary>
    public static void cutCopy_of_blackListedFiles(FSharpList<ctInDbFormat> cts, bool cut)
    {
        var paths = new StringCollection();
        foreach (var f in cts.OfType<ctInDbFormat.CtFile>())
        {
            var full = getFullLocalPathOfDiskIdAndPathInDbFormat(f.Item.fiDiskId, f.Item.fiPathInDbFormat);
            if (full != null) paths.Add(full.Value);
        }
        RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
        {
            var data = new DataObject();
            data.SetFileDropList(paths);
            data.SetData("Preferred DropEffect", new MemoryStream(BitConverter.GetBytes((int)(cut ? DragDropEffects.Move : DragDropEffects.Copy))));
            Clipboard.SetDataObject(data, true);
            return null;
        }));
    }

    /// <summary>
    /// Commands registered in Windows for an extension ("txt", or None for every file): each verb
    /// of the file type's shell key, with its command line.
    /// </summary>
    public static FSharpList<command> commands_of_extension(FSharpOption<string> mext)
    {
        var res = new List<command>();
        try
        {
            string typeKey = "*";
            if (mext != null)
            {
                using (var ext = Registry.ClassesRoot.OpenSubKey("." + mext.Value.TrimStart('.')))
                    typeKey = ext != null ? ext.GetValue("") as string : null;
            }
            if (typeKey != null)
                using (var shell = Registry.ClassesRoot.OpenSubKey(typeKey + "\\shell"))
                    if (shell != null)
                        foreach (var verb in shell.GetSubKeyNames())
                            using (var cmd = shell.OpenSubKey(verb + "\\command"))
                            {
                                var line = cmd != null ? cmd.GetValue("") as string : null;
                                if (line != null) res.Add(new command(verb, line));
                            }
        }
        catch (Exception e) when (e is System.Security.SecurityException || e is UnauthorizedAccessException || e is IOException)
        {
            myLog.printDisp.Invoke("cannot read the commands of an extension: " + e.Message);
        }
        return ListModule.OfSeq(res);
    }

    // ---- tasks and formulas ----

    public static string stringOfTask(task t)
    {
        var folder = t as task.TaTagOrUntagThisFolderWithTheseLabelsRecursively;
        if (folder != null)
            return folder.Item.taFolder.fiPathInDbFormat + ": " + string.Join(", ", folder.Item.taLabels.Select(l => l.pgName));
        var rules = t as task.TaApplyAllRulesToThisFolder;
        if (rules != null)
            return rules.Item.trPathInDbFormat;
        return ((task.TaImportOldDb)t).Item1;
    }

    /// <summary>The name of an open location: a tabble's name, or the names of combined tabbles joined by "+".</summary>
    public static string string_of_formula_for_menu(formula_key f, userData uid)
    {
        var t = f as formula_key.FkTabble;
        if (t != null) return stringOfAkForTabble(whatNameForFolderTabble.WhatNameForFolderTabble_readableName, t.Item);
        return string.Join(" + ", ((formula_key.FkCombo)f).Item.Select(a => stringOfAkForTabble(whatNameForFolderTabble.WhatNameForFolderTabble_readableName, a)));
    }

    // ---- file panels ----

    /// <summary>Reloads the items of a file panel; alsoTree rebuilds its side tree too.</summary>
    public static void asyncRefreshFp(string debugId, wnd_file_panel fp, bool alsoTree)
    {
        myLog.printDisp.Invoke("refresh file panel " + debugId);
        mainRec.rebuildFilePanel(alsoTree ? forceRebuildTree.NewForceRebuildTreeYes(ampiezzaOProfondità.AopAmpiezza) : forceRebuildTree.ForceRebuildTreeNo,
            file_panel_rebuild_option.Fpr_recalc_files_yes, false, fp, null);
    }

    /// <summary>Visits the items breadth-first: each item, then the children of the items of its level.</summary>
    public static void traverseTreeBreadth<a>(FSharpList<a> items, FSharpFunc<a, FSharpList<a>> children, FSharpFunc<a, Unit> visit)
    {
        var q = new Queue<a>(items);
        while (q.Count > 0)
        {
            var x = q.Dequeue();
            visit.Invoke(x);
            foreach (var c in children.Invoke(x)) q.Enqueue(c);
        }
    }

    public static void fpTreeExpandChildrenOfTvi(TreeViewItem tvi)
    {
        tvi.IsExpanded = true;
        foreach (var c in tvi.Items.OfType<TreeViewItem>()) c.IsExpanded = true;
    }

    /// <summary>Selects the item of the panel's side tree that holds the tabble element.</summary>
    public static void fpTreeSelectNodeWithIst(ISelectableTabble ist, wnd_file_panel fp)
    {
        var tvi = ist.ist_uiel as TreeViewItem ?? FindParent<TreeViewItem>(ist.ist_uiel);
        if (tvi != null)
        {
            tvi.IsSelected = true;
            tvi.BringIntoView();
        }
    }

    private static T FindParent<T>(DependencyObject d) where T : DependencyObject
    {
        while (d != null && !(d is T)) d = System.Windows.Media.VisualTreeHelper.GetParent(d);
        return (T)d;
    }

    /// <summary>Shows the expander of a tree item only when its tabble has children.</summary>
    public static void tviSetVisibilityOfTriangle(TreeViewItem tvi, bool hasChildren)
    {
        tvi.ApplyTemplate();
        var expander = tvi.Template != null ? tvi.Template.FindName("Expander", tvi) as UIElement : null;
        if (expander != null) expander.Visibility = hasChildren ? Visibility.Visible : Visibility.Hidden;
    }

    /// <summary>A tabble of a quick dialog's lists is dimmed, and adds nothing on a click, while it is among the chosen ones.</summary>
    public static void attivaODisattivaKitASecondaSeEInAtb(ucTabbleTree kit, FSharpList<ucTabbleTree> kitsInAtb)
    {
        kit.Opacity = kitsInAtb.Any(k => k.m_ak.Equals(kit.m_ak)) ? 0.5 : 1.0;
    }

    /// <summary>The enlarge icon of a file item shows while the mouse is over its area.</summary>
    public static void aggiorna_vis_enlarge(i_file_item ifi)
    {
        var img = ifi.ifi_img_enlarge;
        if (img == null) return;
        var el = ifi.ifi_elemento_mouseover_enlarge;
        img.Value.Visibility = el != null && el.Value.IsMouseOver ? Visibility.Visible : Visibility.Collapsed;
    }

    // ---- scrolling ----

    private static void scrollAnimated(ScrollViewerOffsetMediator med, DependencyProperty offset, double from, double to)
    {
        var an = new DoubleAnimation(from, to, new Duration(TimeSpan.FromSeconds(0.2))) { EasingFunction = new QuadraticEase() };
        med.BeginAnimation(offset, an);
    }

    /// <summary>Scrolls by amount (down when down is true), smoothly, through the viewer's offset mediator.</summary>
    public static void scrollUpOrDownWheel(ScrollViewer sv, ScrollViewerOffsetMediator med, bool down, double amount)
    {
        double to = Math.Max(0.0, Math.Min(sv.ScrollableHeight, sv.VerticalOffset + (down ? amount : -amount)));
        scrollAnimated(med, ScrollViewerOffsetMediator.VerticalOffsetProperty, sv.VerticalOffset, to);
    }

    public static void scrollLeftOrRightWheel(ScrollViewer sv, ScrollViewerOffsetMediator med, bool right, double amount)
    {
        double to = Math.Max(0.0, Math.Min(sv.ScrollableWidth, sv.HorizontalOffset + (right ? amount : -amount)));
        scrollAnimated(med, ScrollViewerOffsetMediator.HorizontalOffsetProperty, sv.HorizontalOffset, to);
    }

    /// <summary>
    /// Flashes a border: its opacity goes down and back up (to a low or a full intensity) the
    /// given number of times; leaveSelected keeps it visible at the end.
    /// </summary>
    public static void fai_lampeggiare_bordo(bordo_o_rett bor, double repetitions, flash_max_intensity intensity, bool leaveSelected)
    {
        var b = ((bordo_o_rett.Bor_border)bor).Item;
        double max = intensity.Equals(flash_max_intensity.Fmi_low) ? 0.5 : 1.0;
        b.Visibility = Visibility.Visible;
        var an = new DoubleAnimation(0.0, max, new Duration(TimeSpan.FromSeconds(0.25))) { AutoReverse = true, RepeatBehavior = new RepeatBehavior(repetitions) };
        if (leaveSelected)
            an.Completed += (s, e) => { b.BeginAnimation(UIElement.OpacityProperty, null); b.Opacity = max; };
        b.BeginAnimation(UIElement.OpacityProperty, an);
    }

    /// <summary>True when the two segments cross.</summary>
    public static bool edges_crossing(Edge e1, Edge e2)
    {
        Func<Point, Point, Point, double> side = (a, b, c) => (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        double d1 = side(e1.p1, e1.p2, e2.p1), d2 = side(e1.p1, e1.p2, e2.p2);
        double d3 = side(e2.p1, e2.p2, e1.p1), d4 = side(e2.p1, e2.p2, e1.p2);
        return d1 * d2 < 0 && d3 * d4 < 0;
    }

    // ---- the mail add-in ----

    /// <summary>Name of the pipe the mail add-in listens on.</summary>
    internal const string outlookAddInPipeName = "TABBLES_OUTLOOK_ADDIN_PIPE_SERVER";

    /// <summary>Sends a request to the mail add-in; when it is not running the request is only logged.</summary>
    public static void sendXmlToOutlook(XDocument doc)
    {
        try
        {
            using (var client = new NamedPipeClientStream(".", outlookAddInPipeName, PipeDirection.Out))
            {
                client.Connect(2000);
                doc.Save(client);
            }
        }
        catch (Exception e) when (e is TimeoutException || e is IOException)
        {
            myLog.printDisp.Invoke("cannot send to the mail add-in: " + e.Message);
        }
    }

    /// <summary>
    /// After files were moved into a folder on disk, their records follow them: each keeps its
    /// name under the folder, and a moved folder takes the records stored under it along. The
    /// folder must exist in the database's format (same disk id).
    /// The shell operation that moved them is not consulted.
    /// </summary>
    public static void pasteFilesToDirPart2UpdateDb_CrashesIfDirDestDoesNotExist(FSharpList<fileInDbFormat> files, fileInDbFormat dirDest, object shellOperation)
    {
        foreach (var f in files)
        {
            var fNew = new fileInDbFormat(removeTrailingSlash(dirDest.fiPathInDbFormat) + "\\" + Path.GetFileName(f.fiPathInDbFormat), dirDest.fiDiskId, f.fiIsDir);
            MiscBeforeDb.movePathInDb(dbFunctionsWithTransactions.movedOrRenamed.MorMoved, f, fNew);
        }
    }
}
