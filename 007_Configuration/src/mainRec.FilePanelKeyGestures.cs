/*
 * Handles keyboard gestures and right-clicks in a file panel. The keyboard handlers form a chain:
 * HandleEnterAndCopyGestures tests Enter and Copy, then passes the event on to
 * HandleCutAndNavigationGestures, which passes whatever it does not match to
 * HandleRenameAndRefreshGestures. The first gesture that matches acts, and usually marks the event
 * handled. Selection state lives on the panel: fp.selected_cts holds the selected file items and
 * fp.sas holds the selected tabble entries, and several actions branch on which of the two is
 * non-empty. Next and previous navigation compute an index into the active panel's file items and
 * hand it to SelectItemAt.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using ctInDbFormat = Tabbles_decl.ctInDbFormat;
using fileInDbFormat = Tabbles_decl.fileInDbFormat;
using phTabble = Tabbles_decl.phTabble;
using phTag = Tabbles_decl.phTag;
using popupKind = Tabbles_decl.popupKind;
using userData = Tabbles_decl.userData;

public static partial class mainRec
{
    /// <summary>
    /// Makes the i-th file item of the active panel the only selection. Items are counted in the
    /// order they appear in the panel's Children. The tree view takes focus before the range check,
    /// so an out-of-range index still moves focus but changes no selection.
    /// </summary>
    internal static void SelectItemAt(wnd_file_panel fp, int i) {
        var x = fp.tv.Focus();
        var p = Misc.getActivePanel(fp);
        var ifis = ArrayModule.OfList(SeqModule.ToList(
                       from xw in p.Children.OfType<i_file_item>()
                       select xw
                        ));

        // This range check lets SelectNextItem and SelectPreviousItem step past either end without
        // error. With 5 items, an index of -1 or 5 is simply ignored.
        if (0 <= i && i <= ifis.Length - 1) {
            var ifi = ifis[i];
            var ct = ifi.ifi_ct;
            // The new selection is a one-element list that replaces any earlier multi-selection.
            // The next call brings every ct item's visual state in line with it.
            fp.selected_cts = FSharpList<ctInDbFormat>.Cons(ct, FSharpList<ctInDbFormat>.Empty);
            Misc.setta_stato_selected_di_tutti_i_ct_item(new[] {ct}, fp);
        
            ifi.ifi_fwel.BringIntoView();
            fp.sas = FSharpList<ActiveTabbleEntry>.Empty;//deseleziono elemento tabble se c'era
            // The empty list is passed so that no tabble in the panel stays drawn as selected.
            // This keeps the visuals consistent with sas, which was just cleared.
            MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<ActiveTabbleEntry>.Empty, false, fp);
        }
    }

    /// <summary>
    /// Chooses a paste target from the selection. If both tabble entries and CtFile items are
    /// selected, an error is shown. If only tabble entries are selected, the clipboard fills those
    /// tabbles. If only CtFile items are selected, files are pasted into that single directory.
    /// With neither, the tabbles in fp.ats receive the paste.
    /// </summary>
    internal static void PasteFromClipboard(wnd_file_panel fp, userData uid, KeyEventArgs kea, Unit unitVar) {
        // This is true when fp.sas holds at least one entry. For an F# list, TailOrNull is null
        // only on the empty list.
        var nonconnesso_file_selezionato = fp.sas.TailOrNull != null;
        // Only the CtFile case counts here; selected cts of other kinds leave this false.
        var nonconnesso_tabble_selezionato = fp.selected_cts.Any(_arg5 => _arg5 is ctInDbFormat.CtFile);
        if (nonconnesso_file_selezionato)
            if (nonconnesso_tabble_selezionato) popup.showPopup2(Resource1.error, Resource1.selectedBothFilesAndTabbles, FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
            else ui_riempi_tabble_da_clipboard(ListModule.OfSeq(fp.sas.Select(s => s.sa_ak)), fp, uid);
        else if (nonconnesso_tabble_selezionato) {
            var l = SeqModule.ToList(from _arg6 in fp.selected_cts.OfType<ctInDbFormat.CtFile>() select _arg6.Item);
            // A tail that is present but has no tail of its own means exactly one element. One
            // CtFile item pastes into it, while two or more show the error. The list cannot be
            // empty here, because the flag above guaranteed a CtFile.
            if (l.TailOrNull != null && l.TailOrNull.TailOrNull == null) {
                var un_dir = l.HeadOrDefault;
                pasteFilesInClipboardToDir(un_dir);
            }
            else popup.showPopup2(Resource1.error, Resource1.selectedMoreThanOneDir, FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
        }
        else ui_riempi_tabble_da_clipboard(ListModule.Map<Tabbles_decl.activeTabbleAndData, phTabble>(new TabbleSelector(), fp.ats), fp, uid);
        // Handled is set on every path, including those that only show an error popup.
        kea.Handled = true;
    }

    /// <summary>
    /// Moves the selection one item forward in the active panel. If the panel has no items, nothing
    /// happens, although the key is still marked handled.
    /// </summary>
    internal static void SelectNextItem(wnd_file_panel fp, KeyEventArgs kea, Unit unitVar) {
        kea.Handled = true;
        var p = Misc.getActivePanel(fp);
        var ifis = ArrayModule.OfList(SeqModule.ToList(
                        from xw in p.Children.OfType<i_file_item>()
                        select xw
                         ));
        FSharpOption<int> firstCtsId_o;
        if (ifis.Length == 0) firstCtsId_o = null; // nessun elemento
        else {
            // The anchor is the first item in panel order whose ct is selected. If no selected
            // item is shown, the last highlighted ct is used instead.
            var index = Array.FindIndex(ifis, ifi => fp.selected_cts.Contains(ifi.ifi_ct));
            if (index < 0 && fp.last_highlighted_ct != null) {
                var last = fp.last_highlighted_ct.Value;
                index = Array.FindIndex(ifis, ifi => ifi.ifi_ct.Equals(last));
            }
            // Worked example: with the anchor at index 2 of 5, the target is 3. With the anchor at
            // 4, the target is 5, which SelectItemAt ignores. With no anchor at all, the first
            // item (0) is chosen.
            firstCtsId_o = FSharpOption<int>.Some(index < 0 ? 0 : index + 1);
        }

        if (firstCtsId_o != null) {
            SelectItemAt(fp, firstCtsId_o.Value);
        }
    }

    /// <summary>
    /// Mirrors SelectNextItem, stepping one item back instead.
    /// </summary>
    internal static void SelectPreviousItem(wnd_file_panel fp, KeyEventArgs kea, Unit unitVar) {
        kea.Handled = true;
        var p = Misc.getActivePanel(fp);
        var ifis = ArrayModule.OfList(SeqModule.ToList(
                        from xw in p.Children.OfType<i_file_item>()
                        select xw
                         ));
        FSharpOption<int> firstCtsId_o;
        if (ifis.Length == 0) firstCtsId_o = null; // nessun elemento
        else {
            var index = Array.FindIndex(ifis, ifi => fp.selected_cts.Contains(ifi.ifi_ct));
            if (index < 0 && fp.last_highlighted_ct != null) {
                var last = fp.last_highlighted_ct.Value;
                index = Array.FindIndex(ifis, ifi => ifi.ifi_ct.Equals(last));
            }
            // With the anchor at 0, the target is -1, so SelectItemAt leaves the selection
            // unchanged. With no anchor, the target is 0 here as well, not the last item.
            firstCtsId_o = FSharpOption<int>.Some(index < 0 ? 0 : index - 1);
        }

        if (firstCtsId_o != null) {
            SelectItemAt(fp, firstCtsId_o.Value);
        }
    }

    /// <summary>
    /// Last link of the keyboard chain. If none of its four gestures matches, kea is left
    /// unhandled.
    /// </summary>
    internal static void HandleRenameAndRefreshGestures(wnd_file_panel fp, userData uid, KeyEventArgs kea, KeyGesture kg_add_tabbles_to_sel_files, KeyGesture kgUntagFiles, KeyGesture kgRefreshFp, KeyGesture kgRenameFile, Unit unitVar) {
        if (kgRenameFile.Matches(null, kea)) {
            FSharpList<ctInDbFormat> ct = fp.selected_cts;
            if (ct.TailOrNull != null) {
                // Renaming needs exactly one selected ct. More than one gives the
                // onlyRenameOneFile error, and none gives no_file_selected.
                if (ct.TailOrNull.TailOrNull == null)
                    MiscAfterDb2.uiRenameCt(ct.HeadOrDefault, FSharpOption<wnd_file_panel>.Some(fp));
                else popup.showPopup2(Resource1.error, Resource1.onlyRenameOneFile, FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
            }
            else popup.showPopup2(Resource1.error, Resource1.no_file_selected, FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
            kea.Handled = true;
        }
        else if (kgRefreshFp.Matches(null, kea)) {
            // The refresh is queued through execInThread, so the key handler returns without
            // waiting for it.
            Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_u => { Misc.asyncRefreshFp("24587", fp, false); return null; }));
            kea.Handled = true;
        }
        else if (kg_add_tabbles_to_sel_files.Matches(null, kea)) {
            FSharpList<ctInDbFormat> cts = fp.selected_cts;
            if (cts.TailOrNull != null) {
                // The boolean flag is the only difference from the untag branch below: false here,
                // true there.
                uiQuickTagOrUntagCts(cts, Misc.whoCalledQuickCategorize.NewWcq_file_panel(fp), false, uid);
            }
            else MessageBox.Show(Resource1.cannotlink_2, Resource1.cannotlink2_2);
            // Handled is set even when the message box reports that nothing is selected.
            kea.Handled = true;
        }
        else if (kgUntagFiles.Matches(null, kea)) {
            FSharpList<ctInDbFormat> cts = fp.selected_cts;
            if (cts.TailOrNull != null) {
                uiQuickTagOrUntagCts(cts, Misc.whoCalledQuickCategorize.NewWcq_file_panel(fp), true, uid);
            }
            else MessageBox.Show(Resource1.cannotUntag, Resource1.infoLong);
            kea.Handled = true;
        }
    }

    /// <summary>
    /// Middle link of the chain. A cut of tabble entries clears the clipboard and hands the entries
    /// to MoveNoticeAction. A cut of selected cts copies them with the flag set to true. Selecting
    /// both kinds, or neither, shows an error. Gestures not matched here fall through to
    /// HandleRenameAndRefreshGestures.
    /// </summary>
    internal static void HandleCutAndNavigationGestures(wnd_file_panel fp, userData uid, KeyEventArgs kea, KeyGesture kgCut, KeyGesture kg_search, KeyGesture kg_search2, KeyGesture kg_add_internet_address, KeyGesture kg_add_tabbles_to_sel_files, KeyGesture kgUntagFiles, KeyGesture kg_combine_tabbles_with_keyb, KeyGesture kg_new_tabble_or_cat, KeyGesture kgRefreshFp, KeyGesture kgRenameFile, Unit unitVar) {
        if (kgCut.Matches(null, kea)) {
            var nonconnesso_file_selezionato = fp.sas.TailOrNull != null;
            var nonconnesso_ct_selezionato = fp.selected_cts.TailOrNull != null;
            if (nonconnesso_file_selezionato)
                if (nonconnesso_ct_selezionato) popup.showPopup2(Resource1.error, Resource1.selectedBothFilesAndTabbles, FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
                else {
                    // The clipboard is cleared, so files copied earlier do not win over the
                    // tabbles at the paste; the tabbles are kept to be moved.
                    Clipboard.Clear();
                    Misc.execInThread.Invoke(new MoveNoticeAction(fp));
                }
            else if (nonconnesso_ct_selezionato) mainSplit2.uiCopyCtsToClipboard(fp.selected_cts, true);
            else
                popup.showPopup2(Resource1.error, Resource1.havenSelectedAnyFileOrTabble, FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
            kea.Handled = true;
            // Returning here keeps a cut from reaching any later test in the chain.
            return;
        }
        else if (kg_combine_tabbles_with_keyb.Matches(null, kea)) {
            // Opens quick-open for combining tabbles, with this panel as both the owner window and
            // the target panel.
            uiQuickOpenTabbles(null, FSharpOption<Window>.Some(fp), FSharpOption<wnd_file_panel>.Some(fp), new QuickOpenContinuation(), Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu, uid);
            kea.Handled = true;
        }
        else if (kg_search.Matches(null, kea) || kg_search2.Matches(null, kea)) {//search
            // Two gestures are accepted for search. Both only move focus to the panel's search
            // box.
            Tabbles_decl.setFocus(fp.txt_search);
            kea.Handled = true;
        }
        else if (kg_add_internet_address.Matches(null, kea)) {
            ui_add_bookmark_with_quick_link(FSharpOption<Window>.Some(fp));
            kea.Handled = true;
        }
        else if (kg_new_tabble_or_cat.Matches(null, kea)) {
            // Creates the new tabble and scrolls the tree to it. Both are left to the called
            // routine.
            uiCreateNewTabbleInWorkspaceAndScrollTreeToShowIt(fp, uid);
            kea.Handled = true;
        }
        else HandleRenameAndRefreshGestures(fp, uid, kea, kg_add_tabbles_to_sel_files, kgUntagFiles, kgRefreshFp, kgRenameFile, null);

    }

    /// <summary>
    /// Entry of the keyboard chain. Enter and Copy are tested first, and everything else is passed
    /// on with the remaining gestures.
    /// </summary>
    internal static void HandleEnterAndCopyGestures(wnd_file_panel fp, userData uid, KeyEventArgs kea, KeyGesture kgCopy, KeyGesture kgCut, KeyGesture kgEnter, KeyGesture kg_search, KeyGesture kg_search2, KeyGesture kg_add_internet_address, KeyGesture kg_add_tabbles_to_sel_files, KeyGesture kgUntagFiles, KeyGesture kg_combine_tabbles_with_keyb, KeyGesture kg_new_tabble_or_cat, KeyGesture kgRefreshFp, KeyGesture kgRenameFile, Unit unitVar) {
        if (kgEnter.Matches(null, kea)) {
            // While the search box has focus, Enter does nothing here. It is also not passed down
            // the chain, so the box gets the key.
            if (fp.txt_search.IsFocused == false) {
                if (fp.selected_cts.TailOrNull == null) return;
                var p = Misc.getActivePanel(fp);
                var ifis = SeqModule.ToList(
                                 from _w in p.Children.OfType<i_file_item>()
                                 where fp.selected_cts.Contains(_w.ifi_ct)
                                 select _w
                          );

                // If none of the selected cts is shown in the active panel, the method returns
                // without marking the key handled.
                if (ifis.TailOrNull == null) return;
                kea.Handled = true;
                // Only the first selected item in panel order is opened, as if it were
                // double-clicked, even when several are selected.
                doubleClickedIfi(ifis.Head, fp, null, FSharpFunc<Unit, Unit>.FromConverter(_u => null), uid);
            }
        }
        else if (kgCopy.Matches(null, kea)) {
            var nonconnesso_file_selezionato = fp.sas.TailOrNull != null;
            var nonconnesso_ct_selezionato = fp.selected_cts.TailOrNull != null;
            if (nonconnesso_file_selezionato)
                if (nonconnesso_ct_selezionato) popup.showPopup2(Resource1.error, Resource1.selectedBothFilesAndTabbles, FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
                else {
                    // The clipboard is cleared for the same reason as in the cut branch.
                    // CopyNoticeAction then takes the selected tabble entries.
                    Clipboard.Clear();
                    Misc.execInThread.Invoke(new CopyNoticeAction(fp));
                }
            else if (nonconnesso_ct_selezionato) mainSplit2.uiCopyCtsToClipboard(fp.selected_cts, false);
            else
                popup.showPopup2(Resource1.error, Resource1.havenSelectedAnyFileOrTabble, FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
            kea.Handled = true;
        }
        else HandleCutAndNavigationGestures(fp, uid, kea, kgCut, kg_search, kg_search2, kg_add_internet_address, kg_add_tabbles_to_sel_files, kgUntagFiles, kg_combine_tabbles_with_keyb, kg_new_tabble_or_cat, kgRefreshFp, kgRenameFile, null);

    }

    /// <summary>
    /// The cast requires matchValue to be the Rmbfp_pressed_maybe_dragging_fake case; any other
    /// case throws InvalidCastException. The branches follow what the button was pressed on: a
    /// tabble, a file item, or empty panel space, which opens the panel menu.
    /// </summary>
    internal static void HandleRightMouseButton(wnd_file_panel fp, userData uid, MiscAfterDb2.right_mouse_button_state_fp matchValue, Unit unitVar) {
        var tag4 = ((MiscAfterDb2.right_mouse_button_state_fp.Rmbfp_pressed_maybe_dragging_fake)matchValue).item;
        var x = tag4.pressedOn;
        if (x is MiscAfterDb2.su_cosa_ho_premuto_fp.Scfp_tabble) {
            var i = (MiscAfterDb2.su_cosa_ho_premuto_fp.Scfp_tabble)x;
            ISelectableTabble s = i.item;
            // A right-click on a tabble that is already selected opens one menu for all selected
            // tabbles. Each menu entry is placed at its own element's position, translated into
            // canvas_anim coordinates.
            if (fp.sas.Any(_arg10 => _arg10.sa_ist.Equals(s)))
                openTabbleContextMenu2(
                                            ListModule.OfSeq(fp.sas.Select(_arg7 => _arg7.sa_ist)
                                                .Select(ist => new Misc.AkEntry(ist.ist_ak, ist.ist_wctpti, Misc.TabbleMenuPlacement.NewAkpFilePanel(ist.ist_uiel.TranslatePoint(Misc.p00, fp.canvas_anim)), ist.ist_dat))
                                                ),
                                          null, Misc.tabble_menu_kind.Tkm_selected_tabbles
                                          , FSharpOption<wnd_file_panel>.Some(fp), FSharpFunc<Unit, Unit>.FromConverter(_u => null)
                                           , uid);
            else {
                // A tabble that is not selected first becomes the only selection. The visuals are
                // then refreshed before its menu opens.
                fp.sas = FSharpList<ActiveTabbleEntry>.Cons(new ActiveTabbleEntry(s.ist_ak, Misc.htwa_of_wctpti(s.ist_wctpti, s, FSharpOption<wnd_file_panel>.Some(fp)), s), FSharpList<ActiveTabbleEntry>.Empty);
                MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(fp.sas, false, fp);
                Point point = s.ist_uiel.TranslatePoint(Misc.p00, fp.canvas_anim);
                Misc.AkEntry a = new Misc.AkEntry(s.ist_ak, s.ist_wctpti, Misc.TabbleMenuPlacement.NewAkpFilePanel(point), s.ist_dat);

                openTabbleContextMenu2(FSharpList<Misc.AkEntry>.Cons(a, FSharpList<Misc.AkEntry>.Empty), null, Misc.tabble_menu_kind.Tkm_selected_tabbles, FSharpOption<wnd_file_panel>.Some(fp), FSharpFunc<Unit, Unit>.FromConverter(_u => null), uid);
            }
        }
        else if (x is MiscAfterDb2.su_cosa_ho_premuto_fp.Scfp_file) {
            var i = (MiscAfterDb2.su_cosa_ho_premuto_fp.Scfp_file)x;
            var item = i.item;
            if (fp.selected_cts.Any(_arg8 => _arg8.Equals(item.ifi_ct))) {
                var cts_count = fp.selected_cts.Length;
                // The count cannot be 0 here, because Any just found the item in the list. That
                // branch only guards against it.
                if (cts_count == 1) createContextMenuStrip(uid, FSharpList<ctInDbFormat>.Cons(item.ifi_ct, FSharpList<ctInDbFormat>.Empty), fp);
                else if (cts_count == 0) Tabbles_decl.fail2<Unit>("3554dsaèé");

                else createContextMenuStrip(uid, fp.selected_cts, fp);
            }
            else {
                fp.selected_cts = FSharpList<ctInDbFormat>.Cons(item.ifi_ct, FSharpList<ctInDbFormat>.Empty);
                // Only the right-clicked item gets the shadow brush; every other item in the panel
                // has its background cleared.
                foreach (var _arg9 in Misc.allIfisInFp(fp))
                    ((System.Windows.Controls.Control)_arg9.ifi_fwel).Background = _arg9.Equals(item) ? Misc.brushShadow : null;
                createContextMenuStrip(uid, FSharpList<ctInDbFormat>.Cons(item.ifi_ct, FSharpList<ctInDbFormat>.Empty), fp);
            }
        }
        else openFilePanelContextMenu(fp, uid);
    }
}
