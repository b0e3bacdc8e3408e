using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;
using Db;

/// <summary>After tagging and untagging, the file panels' views, and moving files in the database.</summary>
public static partial class MiscAfterDb
{
    // ---- after tagging and untagging ----

    private static void afterTagsChanged(Misc.recalculateSuggestedAndUpdateAks recalc, FSharpList<phTag> tags, Misc.Pulse pulse)
    {
        if (recalc.Equals(Misc.recalculateSuggestedAndUpdateAks.RecalculateSuggestedAndUpdateAks_Slow))
            mainRec.onAksModifiedInDbUpdateDesktopAndFps(ListModule.OfSeq(tags.Select(t => Tuple.Create(phTabble.NewPts(physicalTabbleSet.NewPtsTag(t)), pulse, (FSharpOption<phTabble>)null,
                Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.DoNotBringIntoView)))), Misc.getUid());
        mainRec.rebuildAllFilePanels(Misc.forceRebuildTree.ForceRebuildTreeNo);
    }

    /// <summary>Items were untagged: the file panels show their new tags (and the tags' tabbles are updated when asked).</summary>
    public static void afterUntagTaggables(Misc.recalculateSuggestedAndUpdateAks recalc, FSharpList<phTag> tags)
    {
        afterTagsChanged(recalc, tags, Misc.Pulse.PulsNone);
    }

    /// <summary>Items were tagged: as afterUntagTaggables, and the tags' tabbles pulse once.</summary>
    public static void afterCtsTagged(Misc.recalculateSuggestedAndUpdateAks recalc, FSharpList<phTag> tags)
    {
        afterTagsChanged(recalc, tags, Misc.Pulse.PulsSingle);
    }

    // ---- file panels ----

    /// <summary>A tree item of a tabble: its text in the tabble's text colour, and a highlight under the mouse.</summary>
    public static void initUcTabbleTree(ucTabbleTree kit)
    {
        if (kit.ist_dat != null)
            kit.tbl.Foreground = new SolidColorBrush(windowsColorOfColor(kit.ist_dat.uiuTextColor));
        kit.border_item.MouseEnter += (s, e) => kit.border_item.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x33, 0x99, 0xFF));
        kit.border_item.MouseLeave += (s, e) => kit.border_item.Background = Brushes.Transparent;
    }

    /// <summary>Shows the panel of the current view mode (list or icons) and hides the other.</summary>
    public static void fpShowCorrectPanel(wnd_file_panel fp)
    {
        bool list = Misc.gFileViewMode.Tag <= 2;
        fp.spFiles.Visibility = list ? Visibility.Visible : Visibility.Collapsed;
        fp.wpFiles.Visibility = list ? Visibility.Collapsed : Visibility.Visible;
    }

    private static Tuple<Misc.file_view_mode, string>[] viewModes => new[]
    {
        Tuple.Create(Misc.file_view_mode.UltraCompact, BelmeVan.Resource1.viewUltraCompact), Tuple.Create(Misc.file_view_mode.Compact, BelmeVan.Resource1.viewCompact),
        Tuple.Create(Misc.file_view_mode.Side, BelmeVan.Resource1.viewDetails), Tuple.Create(Misc.file_view_mode.MediumIcons, BelmeVan.Resource1.viewMediumIcons),
        Tuple.Create(Misc.file_view_mode.LargeIcons, BelmeVan.Resource1.viewLargeIcons), Tuple.Create(Misc.file_view_mode.VeryLargeIcons, BelmeVan.Resource1.viewVeryLargeIcons)
    };

    /// <summary>One item per view mode, the current one checked; choosing one rebuilds the panel in it.</summary>
    public static void fillFileViewModeMenu<T>(MenuItem mnu, wnd_file_panel fp, OptimizedClosures.FSharpFunc<Misc.forceRebuildTree, Misc.file_panel_rebuild_option, bool, wnd_file_panel, FSharpOption<T>, Unit> rebuild)
    {
        foreach (var m in viewModes)
        {
            var mode = m.Item1;
            var mi = new MenuItem { Header = m.Item2, IsCheckable = true, IsChecked = Misc.gFileViewMode.Equals(mode) };
            mi.Click += (s, e) =>
            {
                Misc.gFileViewMode = mode;
                Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
                    rebuild.Invoke(Misc.forceRebuildTree.ForceRebuildTreeNo, Misc.file_panel_rebuild_option.Fpr_recalc_files_yes, false, fp, null)));
            };
            mnu.Items.Add(mi);
        }
    }

    /// <summary>A menu item showing the server and database the program is connected to.</summary>
    public static void addMenuItemShowServerInfo(MenuItem me)
    {
        var mi = new MenuItem { Header = BelmeVan.Resource1.serverInfo };
        mi.Click += (s, e) =>
        {
            var cs = configFile.gConnectionString;
            string text;
            try
            {
                var b = new SqlConnectionStringBuilder(cs != null ? cs.Value : "");
                text = BelmeVan.Resource1.serverLabel + b.DataSource + Environment.NewLine + BelmeVan.Resource1.databaseLabel + b.InitialCatalog + Environment.NewLine + BelmeVan.Resource1.userLabel + Misc.getUid().udUserName;
            }
            catch (ArgumentException ex) { text = ex.Message; }
            MessageBox.Show(text, BelmeVan.Resource1.infoLong);
        };
        me.Items.Add(mi);
    }

    /// <summary>The folders that belong to saved web pages ("page_files" beside "page.html") among the files.</summary>
    public static FSharpList<fileInDbFormat> dirsAssociatedToHtmlFiles(FSharpList<fileInDbFormat> files)
    {
        return ListModule.OfSeq(files.Where(f => !f.fiIsDir && (Misc.extensionOfPathIs(f.fiPathInDbFormat, "htm") || Misc.extensionOfPathIs(f.fiPathInDbFormat, "html")))
            .SelectMany(f => new[] { "_files", ".files" }.Select(suffix => new fileInDbFormat(Path.ChangeExtension(f.fiPathInDbFormat, null) + suffix, f.fiDiskId, true)))
            .Where(d => { var full = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(d.fiDiskId, d.fiPathInDbFormat); return full != null && DirectoryChecker.directoryExists(full.Value); }));
    }

    // ---- moving files in the database ----

    /// <summary>Whether the background threads are woken after a path change; moves of many files leave them asleep.</summary>
    [Serializable]
    public sealed class wakeUpThreads : Misc.TagUnion
    {
        wakeUpThreads(int t) : base(t) { }
        public static readonly wakeUpThreads DoNotWakeUpThreads = new wakeUpThreads(0);
    }

    /// <summary>Moves (or renames) one stored file to its new path, keeping its tags; simulate changes nothing.</summary>
    public static dbFunctionsWithTransactions.moveFileInDbResult dbUpdateFilePathSingle(dbFunctionsWithTransactions.movedOrRenamed mor, wakeUpThreads wake, fileInDbFormat fOld, fileInDbFormat fNew, bool simulate)
    {
        var ud = Misc.getUid();
        int? error = sqlServerInterop.ccr<int?>(FSharpFunc<tabblesEntities, int?>.FromConverter(dd =>
        {
            int? noAuth = null, err = null;
            bool? moved = mor.Tag == dbFunctionsWithTransactions.movedOrRenamed.MorMoved.Tag;
            dd.moveSingleCtWithTags(ud.udUserName, ud.udPassword, ref noAuth, fOld.fiPathInDbFormat, fNew.fiPathInDbFormat, fOld.fiDiskId, fNew.fiDiskId, simulate, ref moved, ref err).ToList();
            Misc.failIfNoAuth(noAuth);
            return err;
        }));
        return error.HasValue && error.Value != 0 ? dbFunctionsWithTransactions.moveFileInDbResult.MfrNotInDb : dbFunctionsWithTransactions.moveFileInDbResult.MfrMoved;
    }
}
