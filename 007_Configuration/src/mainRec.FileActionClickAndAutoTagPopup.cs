/*
 * Handles clicks on file-panel menu items and shows the popups for automatic tagging.
 * file_action_clicked reads a Misc.command3 from the clicked MenuItem's Tag, takes the owning
 * panel and a Misc.command2 value from it, and branches on that value's case number. Each branch
 * casts the value to its case and calls helpers that run programs, open folders or URLs, tag,
 * rename or delete cts, or copy paths. Many file branches go through
 * mainSplit1.wrapper_file_inesistenti, which gets a file list, an action to run and a handler
 * object for shadow files. ShowOneClickTaggingPopup reads popupBeforeDb.g_visible_popups and
 * mainSplit1.gTemporarilyDisableOneClickPopups to choose between a popup for one file, one grouped
 * popup, or none.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec
{
    /// <summary>
    /// The attribute gives F# callers three separate curried argument groups: user data, sender and
    /// event args.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    public static void file_action_clicked(userData uid, object sender, RoutedEventArgs e)
    {
        string item;
        FSharpList<fileInDbFormat> lst;
        // The cast throws InvalidCastException if sender is not a MenuItem; the Tag must likewise
        // hold a Misc.command3.
        MenuItem the_mi = (MenuItem) sender;

        FSharpList<fileInDbFormat> list2;
        // The Tag carries both the file panel and the command, and every branch uses this panel as
        // owner or target.
        Misc.command3 tup1 = (Misc.command3) ((FrameworkElement) the_mi).Tag;
        wnd_file_panel wnd = tup1.filePanel;
        Misc.command2 tag2 = tup1.command;
        // Tag is the case number of the command2 union, so each case number must match the cast in
        // its branch, or that cast throws.
        switch (tag2.Tag)
        {
            case 0:
            {
                Misc.command2.C2_cmd_line c2_cmd_line = (Misc.command2.C2_cmd_line) tag2;
                lst = c2_cmd_line.item.Item2;
                Misc.command command4 = c2_cmd_line.item.Item1;
                // The files are sorted by path once, and the same sorted list goes to the wrapper
                // and into FileListCommandRunner, so both see one order.
                FSharpList<fileInDbFormat> sfl_list = ListModule.SortWith<fileInDbFormat>(new FileByPathComparer(), lst);
                mainSplit1.wrapper_file_inesistenti(FSharpOption<wnd_file_panel>.Some(wnd), sfl_list, new FileListCommandRunner(command4, sfl_list), new ShadowFilesDialogHandler());
                break;
            }
            case 1:
            {
                Misc.command2.C2_enter_dir c2_enter_dir = (Misc.command2.C2_enter_dir) tag2;
                System.Windows.Point pt = c2_enter_dir.item3;
                fileInDbFormat f2 = c2_enter_dir.item1;
                // F# stores None as null, so a null option means no local path could be built from
                // the disk id and path; the branch then ends with nothing shown.
                FSharpOption<string> option = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(f2.fiDiskId, f2.fiPathInDbFormat);
                if (option != null)
                {
                    item = option.Value;
                    FSharpOption<wnd_file_panel> fo_wnd_0 = FSharpOption<wnd_file_panel>.Some(wnd);
                    // An empty file list is passed, so the work rests on the drop action built
                    // from uid, the panel, the point pt and the resolved path.
                    FSharpList<fileInDbFormat> fifs_0 = FSharpList<fileInDbFormat>.Empty;
                    mainSplit1.wrapper_file_inesistenti(fo_wnd_0, fifs_0, CreateMouseDropAction<FSharpList<fileWithFullPath>>(uid, wnd, pt, item), new ShadowFilesDialogNotifier());
                    return;
                }
                return;
            }
            case 2:
            {
                Misc.command2.C2_special_attach_tabbles_to_cts c2_special_attach_tabbles_to_cts = (Misc.command2.C2_special_attach_tabbles_to_cts) tag2;
                // false makes uiQuickTagOrUntagCts tag; case 5 calls it with true to untag, with
                // the same caller kind.
                uiQuickTagOrUntagCts(c2_special_attach_tabbles_to_cts.item, Misc.whoCalledQuickCategorize.NewWcq_file_panel(wnd), false, uid);
                break;
            }
            case 3:
            {
                Misc.command2.C2_special_rename_ct c2_special_rename_ct = (Misc.command2.C2_special_rename_ct) tag2;
                MiscAfterDb2.uiRenameCt(c2_special_rename_ct.item, FSharpOption<wnd_file_panel>.Some(wnd));
                break;
            }
            case 4:
            {
                Misc.command2.C2_special_delete_cts c2_special_delete_cts = (Misc.command2.C2_special_delete_cts) tag2;
                FSharpList<ctInDbFormat> cts_to_delete = c2_special_delete_cts.item;
                // DoNotUpdateAks is passed, so this deletion asks for no update of that data.
                MiscAfterDb.uiDeleteCtsFromDiskAndDb(Misc.recalculateSuggestedAndUpdateAks.DoNotUpdateAks, cts_to_delete, FSharpOption<wnd_file_panel>.Some(wnd));
                break;
            }
            case 5:
            {
                Misc.command2.C2_special_detach_tabbles_from_cts c2_special_detach_tabbles_from_cts = (Misc.command2.C2_special_detach_tabbles_from_cts) tag2;
                uiQuickTagOrUntagCts(c2_special_detach_tabbles_from_cts.item, Misc.whoCalledQuickCategorize.NewWcq_file_panel(wnd), true, uid);
                break;
            }
            case 6:
            {
                Misc.command2.C2_open_extension_with_program c2_open_extension_with_program = (Misc.command2.C2_open_extension_with_program) tag2;
                list2 = c2_open_extension_with_program.item.Item2;
                FSharpOption<string> option9 = c2_open_extension_with_program.item.Item1;
                if (option9 != null)
                {
                    string ext = option9.Value;
                    open_with_dialog owd_2 = new open_with_dialog();
                    // The flag starts true and is handed to the CancelFlagClearer that runs on the
                    // OK button's Click.
                    FSharpRef<bool> should_clear_so = new FSharpRef<bool>(true);
                    owd_2.btnOk.Click += new RoutedEventHandler(new CancelFlagClearer(should_clear_so).Invoke);
                    // The placeholder "[1]" in the resource text is replaced by the upper-cased
                    // extension, so "pdf" gives "PDF".
                    owd_2.Titolo = Resource1.specif.Replace("[1]", ext.ToUpper());
                    // The same radio button is passed both to the setup call and to
                    // ConfirmOpenWithProgram, so both read one control.
                    RadioButton chkb = (RadioButton) ((FrameworkElement) owd_2).FindName("rb_titolo");
                    RunOpenWithDialogAction(ext, owd_2, chkb, null);
                    // The owner is set before ShowDialog so the modal dialog belongs to the file
                    // panel.
                    Misc.setOwnerSafe(owd_2, wnd);
                    ((Window) owd_2).ShowDialog();
                    // ShowDialog blocks, so the flag is read only after the dialog closes: false
                    // leads to ConfirmOpenWithProgram, true ends the branch with no change.
                    if (!should_clear_so.contents)
                    {
                        ConfirmOpenWithProgram(wnd, list2, ext, owd_2, chkb, null);
                        return;
                    }
                    return;
                }
                // A None extension is the case where the selected files have no single shared
                // extension, as the message says.
                popup.showPopup2(Resource1.error, " All selected files must have the same extension in order to use this feature.", ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>(), popupKind.PkNormal, Misc.popupColor.PopupColorError, null, ListModule.Empty<phTag>());
                return;
            }
            case 7:
            {
                Misc.command2.C2_open_with_explorer c2_open_with_explorer = (Misc.command2.C2_open_with_explorer) tag2;
                ctInDbFormat pcifs_0_1 = c2_open_with_explorer.item;
                // Only the CtFile case opens anything; a CtUrl and any other kind each call fail2
                // with their own code.
                if (pcifs_0_1 is ctInDbFormat.CtFile)
                {
                    ctInDbFormat.CtFile file = (ctInDbFormat.CtFile) c2_open_with_explorer.item;
                    mainSplit1.openFileWithExplorer(file.Item);
                    return;
                }
                if (pcifs_0_1 is ctInDbFormat.CtUrl)
                {
                    fail2<Unit>("ss8xxlxàEc");
                    return;
                }
                fail2<Unit>("vf9f3i4kt99go33_g_4.4k");
                return;
            }
            case 8:
            {
                Misc.command2.C2_open_with_program c2_open_with_program = (Misc.command2.C2_open_with_program) tag2;
                list2 = c2_open_with_program.item.Item2;
                string prog_name = c2_open_with_program.item.Item1;
                // The executable path comes from Globals.g_data_of_program, looked up by the
                // program name the menu item carries.
                mainSplit1.esegui_programma_con_files_e_aggiorna_stats(Globals.g_data_of_program[prog_name].exePath, list2, wnd);
                break;
            }
            case 9:
            {
                Misc.command2.C2_locate_in_explorer c2_locate_in_explorer = (Misc.command2.C2_locate_in_explorer) tag2;
                fileInDbFormat item8 = c2_locate_in_explorer.item;
                // The one file is wrapped in a one-element list so it takes the same wrapper path
                // as multi-file commands.
                mainSplit1.wrapper_file_inesistenti(FSharpOption<wnd_file_panel>.Some(wnd), ListModule.OfArray<fileInDbFormat>(new fileInDbFormat[] { item8 }), new ProcessFileListAction(), new ShowShadowFilesDialog());
                return;
            }
            case 10:
            {
                Misc.command2.C2_locate_in_tabbles c2_locate_in_tabbles = (Misc.command2.C2_locate_in_tabbles) tag2;
                fileInDbFormat btn4 = c2_locate_in_tabbles.item;
                // The locate action keeps uid, the panel and the file, and runs only on the list
                // the wrapper passes to it.
                FSharpFunc<FSharpList<fileWithFullPath>, Unit> load_a_result = new LocateFileAction(uid, wnd, btn4);
                mainSplit1.wrapper_file_inesistenti(FSharpOption<wnd_file_panel>.Some(wnd), ListModule.OfArray<fileInDbFormat>(new fileInDbFormat[] { btn4 }), load_a_result, new ShowShadowFilesDialog2());
                return;
            }
            case 11:
            {
                Misc.command2.C2_copy_path_to_clipboard c2_copy_path_to_clipboard = (Misc.command2.C2_copy_path_to_clipboard) tag2;
                string pth_cp = c2_copy_path_to_clipboard.item;
                // The clipboard copy is handed to Misc.execInThread with the path captured in the
                // action.
                Misc.execInThread.Invoke(new CopyPathToClipboardAction(pth_cp));
                return;
            }
            case 12:
            {
                fail2<Unit>("not impl v_c_bf_fr_");
                return;
            }
            case 13:
            {
                Misc.command2.C2_open_folder_of_file c2_open_folder_of_file = (Misc.command2.C2_open_folder_of_file) tag2;
                fileInDbFormat item4 = c2_open_folder_of_file.item;
                FSharpOption<string> option3 = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(item4.fiDiskId, item4.fiPathInDbFormat);
                if (option3 != null)
                {
                    item = option3.Value;
                    // Path.GetDirectoryName returns null for a root such as "C:\", which leads to
                    // the error popup below instead of entering a folder.
                    string directoryName = Path.GetDirectoryName(item);
                    if (string.Equals(directoryName, null))
                    {
                        popup.showPopup2(Resource1.infoLong, Resource1.parentFolderDoesNotExist, ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>(), popupKind.PkNormal, Misc.popupColor.PopupColorError, null, ListModule.Empty<phTag>());
                        return;
                    }
                    // The folder holding the file is opened in the same panel, with null as the
                    // third argument.
                    enterDirectory(directoryName, wnd, null, uid);
                    return;
                }
                return;
            }
            case 14:
            {
                Misc.command2.C2_show_properties_dialog c2_show_properties_dialog = (Misc.command2.C2_show_properties_dialog) tag2;
                fileInDbFormat item6 = c2_show_properties_dialog.item;
                FSharpOption<string> option5 = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(item6.fiDiskId, item6.fiPathInDbFormat);
                if (option5 != null)
                {
                    // Only a path that resolves locally gets the properties dialog; otherwise
                    // nothing happens.
                    BelmeVan.file_properties.show_properties_for_file(option5.Value);
                    return;
                }
                return;
            }
            case 15:
            {
                Misc.command2.C2_open_url_in_browser c2_open_url_in_browser = (Misc.command2.C2_open_url_in_browser) tag2;
                logicalUrl item17 = c2_open_url_in_browser.item;
                try
                {
                    // When a default browser is found, its command is used directly; otherwise
                    // openUrlInBrowserSafe is the fallback.
                    FSharpOption<string> option10 = BelmeVan.CDefaultBrowser.getDefaultBrowser();
                    if (option10 != null)
                    {
                        item = option10.Value;
                        // The URL is put in quotes after the browser command, with inner quotes
                        // turned to %22 and null read as empty; a"b gives browser "a%22b".
                        string cmd_1 = (item + " \"") + (item17.luUrl ?? "").Replace("\"", "%22") + "\"";
                        // Wait is false, so Shell starts the browser and does not block the click
                        // handler.
                        Interaction.Shell(cmd_1, AppWinStyle.NormalFocus, false, -1);
                        break;
                    }
                    openUrlInBrowserSafe(item17.luUrl);
                    break;
                }
                catch (Win32Exception exn_2)
                {
                    // Only Win32Exception is caught here, and its message is shown in an error
                    // popup; other exceptions propagate.
                    popup.showPopup2(Resource1.error, exn_2.Message, ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>(), popupKind.PkNormal, Misc.popupColor.PopupColorError, null, ListModule.Empty<phTag>());
                    break;
                }
            }
            case 16:
            {
                Misc.command2.C2_open_generic c2_open_generic = (Misc.command2.C2_open_generic) tag2;
                logicalGeneric item20 = c2_open_generic.item;
                try
                {
                    // The stored command line is started as given; a Win32Exception from a failed
                    // start goes to the error popup below.
                    Process.Start(item20.lgCommandLine);
                    break;
                }
                catch (Win32Exception exn_5)
                {
                    popup.showPopup2(Resource1.error, exn_5.Message, ListModule.Empty<Tuple<string, FSharpFunc<Unit, Unit>>>(), popupKind.PkNormal, Misc.popupColor.PopupColorError, null, ListModule.Empty<phTag>());
                    break;
                }
            }
            // Every case number above 16 falls here, and the cast succeeds only for
            // C2_displayAllShadowFilesInThisFolder.
            default:
            {
                Misc.command2.C2_displayAllShadowFilesInThisFolder c2_display_shadow_files = (Misc.command2.C2_displayAllShadowFilesInThisFolder) tag2;
                fileInDbFormat folder_fif = c2_display_shadow_files.item;
                // The search for shadow files in the folder of folder_fif runs through
                // Misc.execInThread, together with the panel.
                Misc.execInThread.Invoke(new FindShadowFilesAction(wnd, folder_fif));
                return;
            }
        }
    }

    /// <summary>
    /// Two curried argument groups for F# callers: the cts and the user data.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static void uiAutoTagCtsAndPopup(FSharpList<ctInDbFormat> cts, userData uid)
    {
        // Checking the cts and any popup are left to TagSelectionValidator, run through
        // Misc.execInThread.
        Misc.execInThread.Invoke(new TagSelectionValidator(cts, uid));
    }

    internal static bool HasVisiblePopup(Unit unitVar0)
    {
        // True as soon as any visible popup passes IsNotOneClickPopup; the argument is ignored.
        return ListModule.Exists<wnd_popup>(new IsNotOneClickPopup(), popupBeforeDb.g_visible_popups);
    }

    internal static bool HasMatchingVisiblePopup(Unit unitVar0)
    {
        // Builds the whole filtered list and is true when at least one visible popup passes
        // NonNormalPopupFilter; the argument is ignored.
        return (ListModule.Filter<wnd_popup>(new NonNormalPopupFilter(), popupBeforeDb.g_visible_popups).Length > 0);
    }

    internal static void ShowOneClickTaggingPopup(ImageSource ic, appliedRuleGrouped rar)
    {
        // This global switch turns off every one-click popup, both the single and the grouped one.
        if (mainSplit1.gTemporarilyDisableOneClickPopups)
            return;
        // A null tail means an empty F# list, so a popup is shown only when no visible popup
        // matches this rule result under SamePathPopupFilter.
        FSharpList<wnd_popup> visible_popups_1 = ListModule.Filter<wnd_popup>(new SamePathPopupFilter(rar), popupBeforeDb.g_visible_popups);
        if (visible_popups_1.TailOrNull == null)
        {
            // The grouped popup's text and its one action are built here but used only by the last
            // call.
            string txt_2 = Resource1.filesTaggedAuto_6r;
            FSharpFunc<Unit, Unit> show_details = new ShowAppliedRulesWindow();
            string txt_3 = Resource1.clickHereForDetails_2r;
            Tuple<string, FSharpFunc<Unit, Unit>> item = new Tuple<string, FSharpFunc<Unit, Unit>>(txt_3, show_details);
            // With no other one-click popup on screen, the file gets its own popup with what can
            // be done to it; while one is shown, the next files are told of in one grouped popup.
            if (!HasMatchingVisiblePopup(null))
            {
                userData uid = Misc.getUid();
                // The path is full when the disk is mounted and partial otherwise; only its file
                // name goes into the message.
                string fiFullPath = Misc.getFullPathOrPartialPathIfUnmounted(rar.argFi.fiDiskId, rar.argFi.fiPathInDbFormat);
                string nome = Path.GetFileName(fiFullPath);
                // Each added tag name is quoted by QuoteTagName and joined with ", ", so two tags
                // give one string with both names.
                string tabblesStr = string.Join(", ", ListModule.Map(new QuoteTagName(), rar.argAddedTabbles));
                // A rule that added no tabble leaves nothing to undo: the popup names the file and
                // offers to tag it.
                FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions = rar.argAddedTabbles.IsEmpty ? ListModule.OfArray(new[] {
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.tagThisObj, new QuickTagFileAction(uid, rar)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.locateInTabbles, new LocateFileAction2(uid, rar)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.locatewe, new ShowFileInExplorer2(fiFullPath)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.open_, new OpenFileInExplorer(rar.argFi)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.appliedRulesHistory_2, new RestoreAppliedRulesWindow()),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.copypa, new CopyPathInThread(fiFullPath)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.disableThesePopups, new ShowDisablePopupsMessage()) }) : ListModule.OfArray(new[] {
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.undo, new UndoTaggingCollector(rar, nome, tabblesStr)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.tagThisObj, new QuickTagFileCommand(uid, rar)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.locateInTabbles, new LocateFileCommand(uid, rar)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.locatewe, new ShowFileInExplorerCommand(fiFullPath)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.open_, new OpenFileInExplorerCommand(rar.argFi)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.appliedRulesHistory_2, new ActivateAppliedRulesWindow()),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.copypa, new CopyPathInThreadCommand(fiFullPath)),
                    Tuple.Create<string, FSharpFunc<Unit, Unit>>(Resource1.disableThesePopups, new ShowDisablePopupsMessageCommand()) });
                // With no added tags the text is just the file name; otherwise "(F)" becomes the
                // file name and "(T)" the joined tag list. The popup kind carries rar, and the
                // last argument lists the added tags.
                popup.showPopup2(Resource1.oneClickTagging, rar.argAddedTabbles.IsEmpty ? nome : Resource1.fold_msg_2.Replace("(F)", nome).Replace("(T)", tabblesStr), actions, popupKind.NewPkOneClickTaggingSingle(rar), Misc.popupColor.PopupColorOneClickTagging, FSharpOption<ImageSource>.Some(ic), SeqModule.ToList(new AddedTagsSequence(rar, null, null, 0, null)));
                return;
            }
            // While any visible popup passes IsNotOneClickPopup, no grouped popup is added.
            if (HasVisiblePopup(null))
                return;
            // The grouped popup has one action, which opens the applied-rules window, and no tag
            // list.
            popup.showPopup2(Resource1.oneClickTagging, txt_2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Cons(item, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty), popupKind.PkOneClickTaggingGrouped, Misc.popupColor.PopupColorOneClickTagging, FSharpOption<ImageSource>.Some(ic), ListModule.Empty<phTag>());
            return;
        }
    }
}
