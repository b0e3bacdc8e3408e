/*
 * Builds the Tools menu of a file panel, copies or moves files into a folder through a shell file
 * operation, and changes which items are selected in the panel. openToolsMenu rebuilds every entry
 * on each call and wires click handlers that capture the panel and user data. pasteFilesToDir
 * sends the source files through mainSplit1.wrapper_file_inesistenti with a callback, and
 * CopyOrMoveFilesToDir runs the shell copy or move and updates the database only for moves. The
 * selection methods share panel state: ifiUltimoSelezionato is the anchor for range selection, and
 * selected_cts holds the selected items, which are replaced through the set_selected_cts function.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading; // per DispatcherPriority
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using _Path = System.IO.Path;
using BelmeVan;


/* File name mainRec.cs */

/* Module mainRec */


    public static partial class mainRec    {
    /// <summary>
    /// The items are cleared first, so opening the menu again rebuilds it rather than adding a
    /// second copy of every entry.
    /// </summary>
    public static void openToolsMenu(MenuItem me, wnd_file_panel fp, userData uid) {
        ((ItemsControl)(me)).Items.Clear();
        {MenuItem quickOpenItem = new MenuItem();
            {
                quickOpenItem.Header = Resource1.quick_open_tabbles_shortc;
                // In WPF, InputGestureText only shows the shortcut text beside the header and does
                // not bind the key.
                quickOpenItem.InputGestureText = "ALT+c";
                quickOpenItem.Click += new RoutedEventHandler(new QuickOpenClickHandler(fp, uid).Invoke);
            }
            ((ItemsControl)(me)).Items.Add(quickOpenItem);}
        {MenuItem addInternetItem = new MenuItem();
            {
                addInternetItem.Header = Resource1.add_internet;
                addInternetItem.InputGestureText = "ALT+d";
                addInternetItem.Click += new RoutedEventHandler(new AddInternetClickHandler(fp).Invoke);
            }
            ((ItemsControl)(me)).Items.Add(addInternetItem);}
        ((ItemsControl)(me)).Items.Add(new Separator());
        {MenuItem rulesItem = new MenuItem();
            {
                rulesItem.Header = Resource1.rules_2;
                // Width 16 scales the large auto-tagging bitmap down to menu icon size.
                rulesItem.Icon = new Image {Source = Globals.gBitmapAutoTaggingBig, Width = 16};
                rulesItem.Click += new RoutedEventHandler(new RulesClickHandler(uid).Invoke);
            }
            ((ItemsControl)(me)).Items.Add(rulesItem);}
        {MenuItem runRulesItem = new MenuItem();
            {
                runRulesItem.Header = Resource1.runRulesNow;
                runRulesItem.Click += new RoutedEventHandler(new RunRulesClickHandler(fp, uid).Invoke);
            }
            ((ItemsControl)(me)).Items.Add(runRulesItem);}
        ((ItemsControl)(me)).Items.Add(new Separator());
        {MenuItem advancedItem = new MenuItem();
            {
                advancedItem.Header = Resource1.advanced;
                // The Advanced click handler is attached through an event object that CreateEvent
                // builds from add and remove delegates, not with +=.
                Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AdvancedAddHandler(advancedItem), new AdvancedRemoveHandler(advancedItem), new AdvancedEventFactory()).AddHandler(new RoutedEventHandler(new AdvancedClickHandler().Invoke));
            }
            // Advanced becomes a submenu: the three items below are added to its Items, not to the
            // top menu.
            MenuItem mi_export = advancedItem;
            ((ItemsControl)(me)).Items.Add(mi_export);
            {MenuItem allTaggedFilesItem = new MenuItem();
            {
                allTaggedFilesItem.Header = Resource1.allTaggedFiles;
                allTaggedFilesItem.InputGestureText = "ALT+T";
                allTaggedFilesItem.Click += new RoutedEventHandler(new AllTaggedFilesClickHandler(fp, uid).Invoke);
            }
            mi_export.Items.Add(allTaggedFilesItem);}
            {MenuItem appliedRulesHistoryItem = new MenuItem();
            {
                appliedRulesHistoryItem.Header = Resource1.appliedRulesHistory_2;
                appliedRulesHistoryItem.Click += new RoutedEventHandler(new AppliedRulesHistoryClickHandler().Invoke);
            }
            mi_export.Items.Add(appliedRulesHistoryItem);}
            {MenuItem tasksItem = new MenuItem();
            {
                tasksItem.Header = Resource1.tasks_2;
                tasksItem.Click += new RoutedEventHandler(new TasksClickHandler().Invoke);
            }
            mi_export.Items.Add(tasksItem);}}
      return;}

    /// <summary>
    /// The extra entries from dirsAssociatedToHtmlFiles are appended after the sources, and both
    /// the source and the destination path lists are built from this combined list.
    /// </summary>
    internal static void CopyOrMoveFilesToDir(FSharpList<fileInDbFormat> filesSrc, fileInDbFormat dir_dest, bool copy, Unit unitVar0) {
    try {
        var files = MiscAfterDb.dirsAssociatedToHtmlFiles(filesSrc);
        var allFiles = ListModule.Append(filesSrc, files);
        var files1 = ArrayModule.OfList(allFiles);
        FSharpOption<string> noPath = null;

        // Destination paths are derived from dir_dest for each entry of allFiles and become the
        // shell operation's DestFiles.
        var filesToCutOrCopy = ArrayModule.OfList(SeqModule.ToList<string>(new DestinationPathsEnumerable(dir_dest, allFiles, null, null, null, null, noPath, null, 0, null)));
        var s = new ShellLib.ShellFileOperation();

        // The copy flag picks the shell operation: true copies and false moves.
        s.Operation = (copy ? ShellLib.ShellFileOperation.FileOperations.FO_COPY : ShellLib.ShellFileOperation.FileOperations.FO_MOVE);
        s.SourceFiles = ArrayModule.OfList(SeqModule.ToList<string>(new SourcePathsEnumerable(files1, null, null, noPath, null, 0, null))); s.DestFiles = filesToCutOrCopy;
        var b_flag = s.DoOperation();
        // Only a move changes where files live, so only a move updates the database. The shell
        // operation object is passed along.
        if (!copy)
        {
            Misc.pasteFilesToDirPart2UpdateDb_CrashesIfDirDestDoesNotExist(allFiles, dir_dest, s);
        }
       }
     catch (Exception ex)
    { Exception exp = (ex is System.Runtime.CompilerServices.RuntimeWrappedException)
                ? (Exception)(object)((System.Runtime.CompilerServices.RuntimeWrappedException)ex)
                .WrappedException:ex;
    // A detached disk shows an error popup and ends the operation without rethrowing.
    var diskDetached = exp as Misc.DiskDetached;
    if (diskDetached!=null) {
        popup.showPopup2(Resource1.error, Resource1.diskDetachedOperationNotCompleted, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
        return;
    }
    else {
        // A missing file or a COM failure from the shell ends the operation silently.
        var fileNotFound = exp as FileNotFoundException;
        if (fileNotFound!=null) {
            return;
        }
        else {
            var comException = exp as System.Runtime.InteropServices.COMException;
            if (comException != null)
            {
                return;
            }
            else {
                // Any other exception is rethrown unchanged, with its original stack.
                throw;
            }}}}
   }

    /// <summary>
    /// The argument counts mark the F# curried form, with each of the three arguments as its own
    /// group.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[]{1, 1, 1})]
    public static void pasteFilesToDir(FSharpList<fileInDbFormat> filesSrc, fileInDbFormat dir_dest, bool copy) {
        // The callback captures the sources, the destination and the copy flag. It is handed to
        // the existence check below, together with an error callback for missing files.
        FSharpFunc<FSharpList<fileWithFullPath>, Unit> onExistingFiles = new PasteFilesPromptCallback(filesSrc, dir_dest, copy);
        mainSplit1.wrapper_file_inesistenti(null, filesSrc, onExistingFiles, new MissingFilesErrorCallback());
    }

    public static void pasteFilesInClipboardToDir(fileInDbFormat destDir) {
        // The paste is not run here. A thunk that captures destDir is handed to Misc.execInThread.
        Misc.execInThread.Invoke(new PasteClipboardThunk(destDir));
    }

    internal static void ShowImageViewerForItem(i_file_item ifi, wnd_file_panel fp, FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer, Unit unitVar0) {
        // The viewer is opened through RunOnDispatcher at Normal priority, so the window work goes
        // through the WPF dispatcher.
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ShowImageViewerThunk(ifi, fp, aggiorna_pic_nel_viewer));
    }

    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[]{1, 1, 1, 1})]
    public static void zoomIfi(i_file_item ifi, wnd_file_panel fp, FSharpFunc<wnd_image_viewer, Unit> aggiorna_pic_nel_viewer, FSharpFunc<FSharpList<fileInDbFormat>, Unit> showDialogWhichDisplaysAndSolvesShadowFiles) {
        FSharpFunc<FSharpList<fileWithFullPath>, Unit> g = new ShadowFilesPasteCallback(ifi, fp, aggiorna_pic_nel_viewer);
        var ct = ifi.ifi_ct;
        // URL and generic items open the viewer directly. Any other kind is cast to CtFile, so a
        // kind other than these three throws InvalidCastException.
        if (ct is ctInDbFormat.CtUrl || ct is ctInDbFormat.CtGen)
        {
            ShowImageViewerForItem(ifi, fp, aggiorna_pic_nel_viewer, null);
        }
        else {
            var file = (ctInDbFormat.CtFile)ct;
            fileInDbFormat fidbf = file.Item;
            // A file item goes through the existence check as a one-element list, with g as the
            // callback and the shadow-files dialog as the fallback.
            mainSplit1.wrapper_file_inesistenti(FSharpOption<wnd_file_panel>.Some(fp), FSharpList<fileInDbFormat>.Cons(fidbf, FSharpList<fileInDbFormat>.Empty), g, showDialogWhichDisplaysAndSolvesShadowFiles);
        }
    }

    /// <summary>
    /// Selects a clicked item and makes it the anchor. The selection list is rebuilt only when the
    /// item is not already in selected_cts.
    /// </summary>
    internal static void SelectSingleItem(i_file_item ifi, wnd_file_panel fp, FSharpFunc<FSharpList<ctInDbFormat>, FSharpFunc<wnd_file_panel, Unit>> set_selected_cts, Unit unitVar0) {
        fp.ifiUltimoSelezionato = ifi;
        ifi.ifi_state = ifi_st.selected;
        if (!SeqModule.Exists<ctInDbFormat>(new FileItemCtMatcher(ifi), fp.selected_cts))
        {
            bool control_isdown;
            if (Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                control_isdown = true;
            }
            else {
                control_isdown = false;
            }
            FSharpList<ctInDbFormat> newselected_cts;
            // With Ctrl held, the item is added to the front of the current selection. Otherwise
            // it replaces the whole selection.
            if (control_isdown)
            {
                newselected_cts = FSharpList<ctInDbFormat>.Cons(ifi.ifi_ct, fp.selected_cts);
            }
            else {
                newselected_cts = FSharpList<ctInDbFormat>.Cons(ifi.ifi_ct, FSharpList<ctInDbFormat>.Empty);
            }
            FSharpFunc<FSharpList<ctInDbFormat>, wnd_file_panel>.InvokeFast<Unit>(set_selected_cts, newselected_cts, fp);
            // The visual selected state of every item is synced to the new list.
            Misc.setta_stato_selected_di_tutti_i_ct_item(newselected_cts, fp);
        }
        // Selecting an item clears the panel's tabble selection, and the tabble visuals are
        // refreshed with an empty list.
        fp.sas = FSharpList<ActiveTabbleEntry>.Empty;
        MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<ActiveTabbleEntry>.Empty, false, fp);
    }

    /// <summary>
    /// Selects the item at a zero-based index and adds it to selected_cts unless it is already
    /// there. Nothing is removed. For example, with 3 items, an index of 3 or -1 gives no item and
    /// reaches fail2.
    /// </summary>
    internal static void SelectItemAtIndex(wnd_file_panel fp, FSharpFunc<FSharpList<ctInDbFormat>, FSharpFunc<wnd_file_panel, Unit>> set_selected_cts, FSharpList<i_file_item> allIfis, int i_da_0) {
        FSharpOption<i_file_item> i_fileitem_opt;
        var arr = allIfis.ToArray();
        FSharpOption<int> index;
        if (i_da_0 < 0)
        {
            index = null;
        }
        else if (i_da_0 > (arr.Length - 1))
        {
            index = null;
        }
        else {
            index = FSharpOption<int>.Some(i_da_0);
        }
        if (index != null)
        {
            i_fileitem_opt = FSharpOption<i_file_item>.Some(arr[index.Value]);
        }
        else {
            i_fileitem_opt = null;
        }
        if (i_fileitem_opt != null)
        {
            var ifi = i_fileitem_opt.Value;
            ifi.ifi_state = ifi_st.selected;
            if (!SeqModule.Exists<ctInDbFormat>(new ItemCtMatcher(ifi), fp.selected_cts))
            {
                FSharpFunc<FSharpList<ctInDbFormat>, wnd_file_panel>.InvokeFast<Unit>(set_selected_cts, FSharpList<ctInDbFormat>.Cons(ifi.ifi_ct, fp.selected_cts), fp);
            }
            return;
        }
        else {
            Tabbles_decl.fail2<Unit>("diuvdfui2");
        }
    }

    /// <summary>
    /// The anchor moves to the clicked item only after the whole range is selected, so the next
    /// range click starts from here.
    /// </summary>
    internal static void SelectRangeOfItems(i_file_item ifi, wnd_file_panel fp, FSharpFunc<FSharpList<ctInDbFormat>, FSharpFunc<wnd_file_panel, Unit>> set_selected_cts, FSharpList<i_file_item> allIfis, FSharpList<int> indici) {
        ListModule.Iterate<int>(new SelectIndexHandler(fp, set_selected_cts, allIfis), indici);
        fp.ifiUltimoSelezionato = ifi;
    }

    /// <summary>
    /// Handles a range click. With no anchor, or when the predicate built from the panel matches no
    /// listed item, it falls back to a single selection.
    /// </summary>
    internal static void SelectItemWithModifiers(i_file_item ifi, wnd_file_panel fp, FSharpFunc<FSharpList<ctInDbFormat>, FSharpFunc<wnd_file_panel, Unit>> set_selected_cts, Unit unitVar) {
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<i_file_item>(fp.ifiUltimoSelezionato, null))
        {
            SelectSingleItem(ifi, fp, set_selected_cts, null);
            return;
        }
        FSharpList<i_file_item> allIfis = Misc.allIfisInFp(fp);
        bool found = SeqModule.Exists<i_file_item>(new MatchesIfiPredicate(fp), allIfis);
        if (!found)
        {
            SelectSingleItem(ifi, fp, set_selected_cts, null);
            return;
        }
        try {
            int i_target = ListModule.FindIndex<i_file_item>(new FindItemIndexPredicate(ifi), allIfis);
            int i_fine = ListModule.FindIndex<i_file_item>(new FindPanelSelectionIndexPredicate(fp), allIfis);
            // RangeInt32 is inclusive at both ends. With the anchor at 2 and the target at 5,
            // indices 2 to 5 are selected. With the target at 1 and the anchor at 4, indices 1 to
            // 4 are selected.
            if (i_fine < i_target)
            {
                SelectRangeOfItems(ifi, fp, set_selected_cts, allIfis, SeqModule.ToList<int>(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(i_fine, 1, i_target))));
            }
            else if (i_target < i_fine)
            {
                SelectRangeOfItems(ifi, fp, set_selected_cts, allIfis, SeqModule.ToList<int>(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(i_target, 1, i_fine))));
            }
            else {
                // If the anchor and the target are the same item, this is a plain single
                // selection.
                SelectSingleItem(ifi, fp, set_selected_cts, null);
            }
        }
        catch (KeyNotFoundException)
        {
            SelectSingleItem(ifi, fp, set_selected_cts, null);
        }
    }
}
