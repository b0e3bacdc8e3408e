/*
 * Handles what happens when tabbles in a file panel are clicked, opened or removed: it edits the
 * panel's active list (fp.ats) and selection list (fp.sas), rebuilds the search formula and
 * address bar, and shows context menus and one-time hint dialogs. Left clicks are timed against
 * shared globals in mainSplit2 so that one handler can tell a double click from a single click. A
 * double click enters a folder, switches or extends the search, or removes an already active
 * tabble. A single click goes to SelectTabbleOnMouseDown. Most real work is queued as small action
 * objects through execInThread or the dispatcher instead of running inline.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using System.Windows.Input;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using BelmeVan;
using static Tabbles_decl;
using static Misc;
using static MiscAfterDb2;


public static partial class mainRec
{
    /// <summary>
    /// Removes the given tabbles from the panel's active list and rebuilds the search from what is
    /// left. If nothing remains, the panel is closed; otherwise the list, filter, selection and
    /// address bar are updated.
    /// </summary>
    public static void remove_tabbles_from_atb(bool resetFilter, FSharpList<phTabble> aks, wnd_file_panel fp, userData uid)
    {
    
        // Keeps only the entries of fp.ats that match none of the tabbles in aks.
        FSharpList<activeTabbleAndData> l = ListUtils.rimuoviDallaLista<activeTabbleAndData>(fp.ats, new AnyTabbleInListFilter(aks));
        FSharpList<activeTabbleAndData> ltt = SeqModule.ToList<activeTabbleAndData>(new ActiveTabbleRewrapSeq(l, null, null, 0, null));
        // This call may add entries back, so l2, not l, decides everything below; an empty l2 is
        // the only case that closes the panel.
        FSharpList<activeTabbleAndData> l2 = mainSplit2.seNecessarioAggiungiAskUsedODesktop(ltt, uid);
        FSharpOption<formulaWithData> f2;
        // In an F# list only the empty list has a null TailOrNull, so this branch means no tabble
        // remains and no formula is built.
        if (l2.TailOrNull == null)
        {
            f2 = null;
        }
        else
        {
            // A one-element list [a] has Empty as its tail, whose own tail is null, so a single
            // remaining tabble becomes a plain tabble formula rather than a combo.
            if (l2.TailOrNull.TailOrNull == null)
            {
                activeTabbleAndData a = l2.HeadOrDefault;
                logicalTabbleWithInitData lt2 = new logicalTabbleWithInitData(a.atdAt.at_ak, a.atdData);
                formulaWithData fd = formulaWithData.NewFkdTabble(lt2);
                f2 = FSharpOption<formulaWithData>.Some(fd);
            }
            else
            {
                var colp0 = ListModule.Map<activeTabbleAndData, logicalTabbleWithInitData>(new ToLogicalTabbleMapper(), l2);
                // Sorting sets the combo's order by LogicalTabbleComparer rather than by the order
                // of entries in fp.ats.
                var colp = ListModule.SortWith<logicalTabbleWithInitData>(new LogicalTabbleComparer(), colp0);
                formulaWithData fd = formulaWithData.NewFkdCombo(colp);
                f2 = FSharpOption<formulaWithData>.Some(fd);
            }
        }

        // A null F# option is None, which happens here only when l2 is empty.
        if (null != f2)
        {
            formulaWithData fd = f2.Value;
            execInThread.Invoke(new FormulaUsageUpdater(uid, fd));
        }
        else { }
        // This is the same emptiness test as above; the panel is closed inside critSec instead of
        // being updated.
        if (null == l2.TailOrNull)
        {
            critSec<Microsoft.FSharp.Core.Unit>(new FilePanelCloser(fp));
        }
        else
        {
            // The new list is stored before the later steps, which all receive fp rather than l2.
            fp.ats = l2;

            if (resetFilter)
            {
                // The result of the filter reset is not checked.
                bool resetOK = Misc.reset_filter_fp(fp);
            }
            else { }

            // Removed tabbles are also dropped from the selection list, so none of them stays
            // marked as selected.
            fp.sas = ListUtils.rimuoviDallaLista<ActiveTabbleEntry>(fp.sas, new SelectableAtInListFilter(aks));

            execInThread.Invoke(new AddressBarRebuilder(fp, uid));
            // Redraws the selected look using the pruned selection list.
            MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(fp.sas, true, fp);
        }
    }

    /// <summary>
    /// Queues a FolderOpenAction through execInThread and returns without waiting for it.
    /// </summary>
    public static void activateSearchFp(phTabble ak, HtwaHandle htwa, bool save_undo_info, wnd_file_panel fp, FSharpOption<ctToHighlight> ctToHighlight, reset_file_filter rf, forceRebuildTree frt, userData uid, initTabbleElementData dat)
    {
        Misc.execInThread.Invoke(new FolderOpenAction(ak, htwa, fp, ctToHighlight, rf, frt, uid, dat));
    }

    #region Tabble context menu
    /// <summary>
    /// Builds and opens a tabble context menu. When a button is given, the menu opens below it, and
    /// the button is made the default button until the menu closes.
    /// </summary>
    public static void openTabbleContextMenu2(FSharpList<Misc.AkEntry> akas, FSharpOption<Button> plac_target, Misc.tabble_menu_kind tkm, FSharpOption<wnd_file_panel> mfp, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> cleanupCode, userData uid)
    {
        ContextMenu ctxmToReturn = new ContextMenu();
        TextOptions.SetTextFormattingMode(ctxmToReturn, TextFormattingMode.Display);
        // The Closed handler is attached before the menu opens, so the button's default state is
        // reset however the menu is dismissed.
        RoutedEventHandler delg = new RoutedEventHandler(new DefaultButtonResetter(plac_target).Invoke);
        ctxmToReturn.Closed += delg;
        if (null != plac_target)
        {
            Button bu = plac_target.Value;
            bu.IsDefault = true;
            ctxmToReturn.PlacementTarget = bu;
            ctxmToReturn.Placement = PlacementMode.Bottom;
        }
        // With StaysOpen false, a click outside the menu closes it, and that raises Closed.
        ctxmToReturn.StaysOpen = false;
        // The menu is filled before IsOpen is set, so it opens with its items in place.
        fillTabbleContextMenu2(uid, ctxmToReturn, akas, tkm, mfp, cleanupCode);
        ctxmToReturn.IsOpen = true;
    }



    /// <summary>
    /// Shows a one-time hint dialog for a plain tag tabble or a folder tabble, each gated by its
    /// own global flag in mainSplit1. A Ptw tabble gets no dialog.
    /// </summary>
    internal static void ShowFirstTimeClickDialog(TabbleControl t_cliccato, Window owner, Microsoft.FSharp.Core.Unit unitVar)
    {
        phTabble ak = t_cliccato.ak;
        if (ak is phTabble.Ptw)
        {
            return;
        }
        // Every phTabble other than Ptw is treated as Pts; any other subtype would fail this cast.
        phTabble.Pts Pts = (phTabble.Pts)ak;
        switch (Pts.Item.Tag)
        {
            case physicalTabbleSet.Tags.PtsTag:
                {
                    if (mainSplit1.g_never_clicked_on_tabble)
                    {
                        wnd_first_time_clicked_on_a_tabble wt = new wnd_first_time_clicked_on_a_tabble();
                        Misc.setOwnerSafe(wt, owner);
                        Button btn = wt.btn_close;
                        btn.Click += new RoutedEventHandler(new TabbleDialogConfirmer(wt).Invoke);
                        Nullable<bool> res = wt.ShowDialog();
                        // The flag is cleared only when ShowDialog returns true and the box is
                        // ticked; closing any other way leaves it set, so the hint appears again
                        // next time.
                        if (Misc.nullableIsTrue(res))
                        {
                            if (Misc.nullableIsTrue(wt.chk_do_not_show.IsChecked))
                            {
                                mainSplit1.g_never_clicked_on_tabble = false;
                            }
                            else { }
                        }
                        else { }
                    }
                    else { }
                    break;
                }
            case physicalTabbleSet.Tags.PtsFolder:
                {
                    physicalTabbleSet.PtsFolder ptsFolder2 = (physicalTabbleSet.PtsFolder)Pts.Item;
                    logicalFolderShortcut lfs = ptsFolder2.Item;
                    if (mainSplit1.g_never_clicked_on_folder_tabble)
                    {
                        try
                        {
                            // Folders that are root directories get no hint.
                            if (!Misc.isARootDirectory(lfs.lfDiskId, lfs.lfPathInDbFormat))
                            {
                                wnd_first_time_clicked_on_folder_tabble wl = new wnd_first_time_clicked_on_folder_tabble();
                                Misc.setOwnerSafe(wl, owner);
                                Button bu = wl.btn_close;
                                bu.Click += new RoutedEventHandler(new FolderDialogConfirmer(wl).Invoke);
                                Nullable<bool> b = wl.ShowDialog();
                                if (Misc.nullableIsTrue(b))
                                {
                                    if (Misc.nullableIsTrue(wl.chk_do_not_show.IsChecked))
                                    {
                                        mainSplit1.g_never_clicked_on_folder_tabble = false;
                                    }
                                    else { }
                                }
                                else { }

                            }
                            else { }

                        }
                        catch (Exception e)
                        {
                            // An ArgumentException or PathTooLongException from the path check or
                            // the dialog is swallowed, so the hint is simply not shown; any other
                            // exception is rethrown with its original stack trace.
                            ArgumentException aru = e as ArgumentException;
                            if (null != aru)
                            {
                                // do nothing
                            }
                            else
                            {
                                PathTooLongException ptl = e as PathTooLongException;
                                if (null != ptl)
                                {
                                    // do nothing
                                }
                                else { throw; }

                            }
                        }
                    }
                    else { }
                    break;
                }
            // URL and tagged-item tabbles have no first-time hint.
            case physicalTabbleSet.Tags.PtsIsUrl:
                break;
            case physicalTabbleSet.Tags.PtsIsTagged:
                break;
            default: break;
        }
    }

    /// <summary>
    /// Handles a single click: either applies the tag selection now or, on the body of a tag shown as
    /// WctChildOfOpenTabble, records the press point so a later move can start a selection rectangle.
    /// </summary>
    internal static void SelectTabbleOnMouseDown(TabbleControl t, MouseButtonEventArgs ea, FSharpOption<wnd_file_panel> mfp, Microsoft.FSharp.Core.Unit unitVar)
    {
        FSharpList<TabbleControl> coppia;
        // The selection list comes from the panel; without a panel, fail2 is called with a fixed
        // message.
        FSharpList<ActiveTabbleEntry> vl = mfp != null ? mfp.Value.sas : fail2<FSharpList<ActiveTabbleEntry>>("gfi9ufieow,.x.,x.vnvkf");

        // When a panel exists, both branches below set coppia to the one-element list [t].
        bool tcIsInSelectionList = ListModule.Exists<ActiveTabbleEntry>(new SaTabbleEqualityPredicate(t), vl);
        if (tcIsInSelectionList)
        {
            if (mfp != null)
            {
                coppia = FSharpList<TabbleControl>.Cons(t, FSharpList<TabbleControl>.Empty);
            }
            else
            {
                coppia = fail2<FSharpList<TabbleControl>>("vbgu8figbglbjgkblm.c_dd_d.dfm,t45kj9wex");
            }
        }
        else
        {
            coppia = FSharpList<TabbleControl>.Cons(t, FSharpList<TabbleControl>.Empty);
        }


        if (null == mfp)
        {
            fail2<Microsoft.FSharp.Core.Unit>("bg98u4ieklmlgbmflm,fb");
        }
        else
        {
            wnd_file_panel fp = mfp.Value;
            // What a press does depends on which canvas the tabble is drawn in.
            switch (t.tc_ist.ist_wctpti.Tag)
            {
                case what_canvas_to_put_tabble_into.Tags.WctptiDesktop:
                    {
                        selectClickedTabble(t, ea, fp, null);
                        return;
                    }
                // Address bar, tree and file panel tabbles are selected at once, the same as
                // desktop tabbles.
                case what_canvas_to_put_tabble_into.Tags.Wctpti_atb:
                case what_canvas_to_put_tabble_into.Tags.WctTreeFp:
                case what_canvas_to_put_tabble_into.Tags.Wctpti_file_panel:
                    {
                        selectClickedTabble(t, ea, fp, null);
                        return;
                    }
                case what_canvas_to_put_tabble_into.Tags.WctChildOfOpenTabble:
                    {
                        // True only when the tabble's element is a ucTabbleSide and the mouse is
                        // over its itn element or over the label.
                        bool isDescText = t.tc_fwel is BelmeVan.ucTabbleSide
                           && (((BelmeVan.ucTabbleSide)t.tc_fwel).itn.itnFwel.IsMouseOver || t.tcLblText.IsMouseOver);
                        // A press on the label or side text selects the tabble now; a press
                        // anywhere else on the body is only recorded.
                        if (t.tcLblText.IsMouseOver || isDescText)
                        {
                            selectClickedTabble(t, ea, fp, null);
                        }
                        else
                        {
                            Point pos_cursor_rel_to_filePanel
                            = ea.GetPosition(fp);
                            // Stores the press point relative to the panel, plus a fallback that
                            // selects or deselects this tabble if no selection rectangle gets
                            // drawn.
                            MiscAfterDb2.g_left_mouse_button_state_fp =
                            left_mouse_button_state_fp.NewLmf_pressed_maybe_drawing_file_and_tabble_sel(
                            pos_cursor_rel_to_filePanel,
                            what_to_do_if_i_dont_draw_file_selection.NewWtdfs_select_or_deselect_tabble(t.tc_ist));
                        }
                        return;
                    }
                // Dialog and tabbles-menu canvases, and any unknown tag, are not handled here and
                // call fail2.
                case what_canvas_to_put_tabble_into.Tags.Wctpti_dialog:
                    {
                        fail2<Microsoft.FSharp.Core.Unit>("tu8fivjkfk");
                        return;
                    }
                case what_canvas_to_put_tabble_into.Tags.WctTabblesMenu:
                    {
                        fail2<Microsoft.FSharp.Core.Unit>("gt9iotbkb");
                        return;
                    }
                default:
                    {
                        fail2<Microsoft.FSharp.Core.Unit>("1 of9o3ik34r9riw.d_f,gkx");
                        return;
                    }
            }
        }

    }


    /// <summary>
    /// Entry point for a left click on any part of a tabble. It decides between double-click
    /// handling and single-click selection, then records the click time.
    /// </summary>
    public static void left_mouse_clicked_on_some_part_of_tabble(TabbleControl t, MouseButtonEventArgs ea, FSharpOption<wnd_file_panel> mfp, userData uid)
    {
        bool inAddressBar = t.tc_ist.ist_wctpti.Tag == what_canvas_to_put_tabble_into.Tags.Wctpti_atb;
        // TickCount is an int in milliseconds; the unchecked subtraction still gives the right gap
        // across its wraparound. For example, a previous click at 1000 and now at 1250 gives 250,
        // which is under 320.
        int now = Environment.TickCount;
        int mousetime = now - mainSplit2.g_time_left_mouse_button;

        
        var tabIsSameAsFileOfPreviousOne = mainSplit2.gLastUIElementDoubleClicked != null
            && mainSplit2.gLastUIElementDoubleClicked.Value.Equals(
                                        t.tc_broadest_element_for_detecting_drag_and_double_click);
        // The clicked element is recorded after the sameness test, so the next click compares
        // against this one.
        mainSplit2.gLastUIElementDoubleClicked = FSharpOption<UIElement>.Some(t.tc_broadest_element_for_detecting_drag_and_double_click);
        // A click counts as a double click only on the same element within 320 ms of the previous
        // left click; a tabble in the address bar always takes this path, even on a single click.
        if (tabIsSameAsFileOfPreviousOne && mousetime < 320 || inAddressBar)
        {
            // The panel itself is used as the owner window of the first-time dialog.
            Window owner = mfp == null ? fail2<Window>("f89virk4mk3kw,") : mfp.Value;
            maybeShowFirstTimeClickDialog(inAddressBar, t, owner);
            ISelectableTabble t_sel_1 = t.tc_ist;
            if (mfp == null)
            {
                fail2<Microsoft.FSharp.Core.Unit>("bg9i49kwoelkdfvl");
            }
            else
            {
                wnd_file_panel fp1 = mfp.Value;

                phTabble ak2 = t.ak;
                phTabble.Pts PtsE5 = ak2 as phTabble.Pts;
                // True only for a Pts tabble whose set is a folder.
                bool isFolder = PtsE5 != null && PtsE5.Item.Tag == physicalTabbleSet.Tags.PtsFolder;
                // True when the tabble is a folder and FolderParentPredicate holds for at least
                // one active entry of the panel.
                bool contiene_l_attuale_cartella_non_foglia = isFolder
                    && SeqModule.Exists<activeTabbleAndData>(new FolderParentPredicate(((physicalTabbleSet.PtsFolder)PtsE5.Item).Item), fp1.ats);
                if (contiene_l_attuale_cartella_non_foglia)
                {
                    physicalTabbleSet.PtsFolder pf2 = (physicalTabbleSet.PtsFolder)PtsE5.Item;
                    logicalFolderShortcut lfs = pf2.Item;
                    // Collects the tabbles given by FolderParentTabbleSequence for this folder and
                    // removes them with a filter reset; the selection is then cleared.
                    FSharpList<phTabble> lt = SeqModule.ToList<phTabble>(new FolderParentTabbleSequence(fp1, lfs, null, null, 0, null));
                    remove_tabbles_from_atb(true, lt, fp1, uid);
                    fp1.sas = FSharpList<ActiveTabbleEntry>.Empty;

                    // These steps run even when the removal has closed the panel because no tabble
                    // remained.
                    MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<ActiveTabbleEntry>.Empty, false, fp1);
                }
                else
                {
                    // True when the double-clicked tabble is already active in the panel; that
                    // case removes it, so double-clicking an active tabble toggles it off.
                    bool skippa = SeqModule.Exists<activeTabbleAndData>(new TabbleEqualityPredicate(t), fp1.ats);

                    if (!skippa)
                    {
                        // Top-left corner of the tabble in canvas_anim coordinates, passed on as
                        // the point to enter the folder from or to place the tabble menu.
                        Point p00 = t_sel_1.ist_uiel.TranslatePoint(Misc.p00, fp1.canvas_anim);
                        if (isFolder)
                        {
                            physicalTabbleSet.PtsFolder ptsFolder1 = (physicalTabbleSet.PtsFolder)PtsE5.Item;
                            logicalFolderShortcut lfs1 = ptsFolder1.Item;


                            // A null result (None) means the folder's disk and path could not be
                            // turned into a local path.
                            FSharpOption<string> result = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(lfs1.lfDiskId, lfs1.lfPathInDbFormat);

                            if (null != result)
                            {

                                string tempFullNamePath = result.Value;
                                enterDirectory(tempFullNamePath, fp1, FSharpOption<Point>.Some(p00), uid);


                            }
                            else
                            {
                                // The volume info is looked up only to tell the user which
                                // detached disk is needed.
                                resultGetVolumeInfoOfDiskId vi = BelmeVan.DiskId.getVolumeInfoOfDiskId(lfs1.lfDiskId);
                                if (vi is resultGetVolumeInfoOfDiskId.RgviOk)
                                {
                                    resultGetVolumeInfoOfDiskId.RgviOk RGV2 = (resultGetVolumeInfoOfDiskId.RgviOk)vi;
                                    volumeInfo vvii = RGV2.Item;
                                    // The message text has an {S} placeholder, which is replaced
                                    // with the volume serial.
                                    string msg_toshow_on_popup = BelmeVan.Resource1.cannotOpenFolderOnDetachedDIsk2.Replace("{S}", vvii.viVolumeSerial);
                                    popup.showPopup2(BelmeVan.Resource1.error, msg_toshow_on_popup, FSharpList<Tuple<string, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty, popupKind.PkNormal, popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
                                }
                                else
                                {
                                    resultGetVolumeInfoOfDiskId.RgviFail RGV1 = (resultGetVolumeInfoOfDiskId.RgviFail)vi;
                                    // When the volume info cannot be read either, the user sees
                                    // nothing; the debug text is only logged.
                                    Misc.myLog.printDisp.Invoke(RGV1.strDebug);
                                }
                            }
                        }
                        else
                        {
                            bool ritorno = SeqModule.Exists<activeTabbleAndData>(new UserWorkspaceTabbleEqualityPredicate(uid), fp1.ats);
                            // True only when the user's workspace tabble is the panel's sole
                            // active entry. For example, ats = [workspace] gives Length 1 and the
                            // search is replaced, while [workspace, X] gives Length 2 and the
                            // tabble is added instead.
                            bool undoRedoAvaialbe = ritorno && fp1.ats.Length == 1;
                            Misc.AkEntry tab_val = new Misc.AkEntry(t_sel_1.ist_ak, t_sel_1.ist_wctpti, Misc.TabbleMenuPlacement.NewAkpFilePanel(p00), t_sel_1.ist_dat);
                            if (undoRedoAvaialbe)
                            {
                                HtwaHandle hh = Misc.htwaOfAka(tab_val, FSharpOption<wnd_file_panel>.Some(fp1));

                                Misc.execInThread.Invoke(new ActivateSearchAction(uid, t_sel_1, fp1, hh));
                            }
                            else
                            {
                                Misc.execInThread.Invoke(new AddAkaAction(uid, fp1, tab_val));
                            }
                        }
                    }
                    else
                    {
                        // The filter is kept (resetFilter false) when an active tabble is removed
                        // by double click.
                        remove_tabbles_from_atb(false, FSharpList<phTabble>.Cons(t_sel_1.ist_ak, FSharpList<phTabble>.Empty), fp1, uid);
                    }
                }
            }

        }
        else
        {
            // Anything that is not a double click, and not in the address bar, is handled as a
            // press that selects or starts a rectangle.
            SelectTabbleOnMouseDown(t, ea, mfp, null);
        }
        // The time is saved after either branch, so the next click is measured from this one.
        mainSplit2.g_time_left_mouse_button = now;
        // Marking the event handled keeps it from reaching the containing elements.
        ea.Handled = true;
    }


    /// <summary>
    /// Compact-view variant: queues a TabbleMouseDownHandler on the dispatcher at Normal priority
    /// instead of handling the click inline.
    /// </summary>
    public static void left_mouse_clicked_on_some_part_of_tabble_compact(ISelectableTabble ist, MouseButtonEventArgs ea, wnd_file_panel fp, userData uid)
    {
        RunOnDispatcher<object, Microsoft.FSharp.Core.Unit>(FSharpOption<FSharpFunc<object, Microsoft.FSharp.Core.Unit>>.None, DispatcherPriority.Normal, new TabbleMouseDownHandler(ist, ea, fp, uid));
    }

    #endregion


    /// <summary>
    /// Queues a CreateComboSearchPanel for the given tabbles on this panel through execInThread.
    /// </summary>
    public static void createComboSearchFp(bool resetTextFilter, FSharpList<Misc.AkEntry> akas, bool save_undo_info, wnd_file_panel fp, userData uid)
    {
        Misc.execInThread.Invoke(new CreateComboSearchPanel(resetTextFilter, akas, fp, uid));
    }

    /// <summary>
    /// Queues a CreateComboFilePanel with the tabble and handle pairs, plus the optional item to
    /// highlight, through execInThread.
    /// </summary>
    public static void createComboSearchDesktop(FSharpOption<ctToHighlight> ctToHighlight, FSharpList<Tuple<logicalTabbleWithInitData, HtwaHandle>> coppie_ak_htwa, userData uid)
    {
        Misc.execInThread.Invoke(new CreateComboFilePanel(ctToHighlight, coppie_ak_htwa, uid));
    }
}
