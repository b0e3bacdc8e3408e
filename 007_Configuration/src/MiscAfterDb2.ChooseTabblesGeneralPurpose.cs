/*
 * Shows a modal tabble-picking dialog owned by parent. It returns the tabbles left in its
 * selection box if the user confirmed, or null (F# None) otherwise. The caller supplies the
 * list-building, key-handling, context-menu and tabble-creation routines as curried F# functions.
 * The method wires them to the dialog's controls, starts the background computation of suggestions
 * and then blocks in ShowDialog. The dialog's size is restored from size_quick_open and written
 * back to it on every resize.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using static Tabbles_decl;

public static partial class MiscAfterDb2
{
    /// <summary>
    /// The general-purpose tabble chooser: a quick dialog over parent where the user types, picks
    /// tabbles into the selection box (or creates one) and confirms. The result is the chosen
    /// tabbles, or None when the dialog is closed without confirming. The dialog's size is kept in
    /// size_quick_open.
    /// </summary>
    public static FSharpOption<FSharpList<phTabble>> uiChooseTabblesGeneralPurpose<a, b, c, d>(a quickFillTreeBg, b riempi_lista_tabble_recenti_per_dialog_bg,
        Misc.uiChooseTabblesGeneralPurposeWindowType purpose,
        FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Misc.quickDialogType, FSharpFunc<c, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>> computeTabblesForQuickInBg,
        FSharpRef<Size> size_quick_open, Window parent,
        FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>> initComboArrangeQuick,
        FSharpFunc<a, FSharpFunc<b, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>> onTextChangedInQuickDialog_RebuildList,
        FSharpFunc<KeyEventArgs, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<c, Unit>>>>>>>>> onTextBoxKeyDownQuick,
        FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<d>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<c, Unit>>>>>> openTabbleContextMenu2,
        FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<c, Unit>>>>>> ui_create_tabble_on_the_fly,
        c uid)
    {
        var wnd = new wnd_quick_combine();
        uc_quick_tabble_selector ts = wnd.ts;
        // The arrange mode is read once from the global setting and then passed to every callback,
        // so all of them work with the same mode.
        arrange_mode_quick_dialog arm = Misc.gArrangeModeQuickTag;
        Size size = size_quick_open.contents;
        // Stored sizes of 20 or less are ignored, so a stored 0×0 leaves the window at its default
        // size.
        if (size.Width > 20.0) wnd.Width = size.Width;
        if (size.Height > 20.0) wnd.Height = size.Height;
        wnd.SizeChanged += (s, e) => size_quick_open.contents = e.NewSize;
        Misc.setOwnerSafe(wnd, parent);
        // Applies the list rebuilder's first five arguments and then the sixth, which enables the
        // drop-down menu. The same closure serves text changes and the end of the background
        // computation.
        FSharpFunc<Unit, Unit> rebuild = FSharpFunc<Unit, Unit>.FromConverter(_ =>
            FSharpFunc<a, b>.InvokeFast(onTextChangedInQuickDialog_RebuildList, quickFillTreeBg, riempi_lista_tabble_recenti_per_dialog_bg, ts, (Window)wnd, arm).Invoke(Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu));
        // Sets up the arrange combo of the selector for the "tabbles to add to files" typing mode.
        FSharpFunc<uc_quick_tabble_selector, Misc.che_cosa_sto_digitando_da_tastiera>.InvokeFast(initComboArrangeQuick, ts, Misc.che_cosa_sto_digitando_da_tastiera.Ccsddt_tabbles_to_add_to_files, (Window)wnd);
        // The list fillers read the typing mode from here; it matches the one given to initComboArrangeQuick.
        Misc.quickDialogState.gCcs = FSharpOption<Misc.che_cosa_sto_digitando_da_tastiera>.Some(Misc.che_cosa_sto_digitando_da_tastiera.Ccsddt_tabbles_to_add_to_files);
        // Each edit of the text box rebuilds the list.
        ts.txt_tabble.TextChanged += (s, e) => rebuild.Invoke(null);
        // The suggestions are computed in the background; the list is filled when they are ready.
        FSharpFunc<arrange_mode_quick_dialog, Misc.quickDialogType>.InvokeFast(computeTabblesForQuickInBg, arm, Misc.quickDialogType.QuickTag, uid, rebuild);
        // Only confirm sets this flag, so closing the window any other way makes the method return
        // None.
        bool confirmed = false;
        FSharpFunc<Unit, Unit> confirm = FSharpFunc<Unit, Unit>.FromConverter(_ => { confirmed = true; wnd.Close(); return null; });
        FSharpFunc<Unit, Unit> cancel = FSharpFunc<Unit, Unit>.FromConverter(_ => { wnd.Close(); return null; });
        // The key handler takes nine curried arguments. The inner call applies the key event, the
        // selector, two false flags and the window. The outer call applies confirm, the arrange
        // mode, cancel and uid.
        wnd.PreviewKeyDown += (s, e) => FSharpFunc<FSharpFunc<Unit, Unit>, arrange_mode_quick_dialog>.InvokeFast(
            FSharpFunc<KeyEventArgs, uc_quick_tabble_selector>.InvokeFast(onTextBoxKeyDownQuick, e, ts, false, false, (Window)wnd), confirm, arm, cancel, uid);
        ts.btn_ok.Click += (s, e) => confirm.Invoke(null);
        ts.lblCreateNew.MouseLeftButtonDown += (s, e) =>
        {
            // The typed text is trimmed. If nothing remains, None is passed, so the tabble is
            // created without a preset name.
            string text = ts.txt_tabble.Text.Trim();
            FSharpFunc<bool, FSharpOption<string>>.InvokeFast(ui_create_tabble_on_the_fly, false, text == "" ? null : FSharpOption<string>.Some(text), ts, (Window)wnd, arm).Invoke(uid);
        };
        ts.btn_menu.PreviewMouseDown += (s, e) =>
        {
            // Takes a snapshot of the chosen tabbles at the moment of the press. It feeds both the
            // menu entries and the dialog menu data built below.
            var chosen = ts.wp_tabbles.Children.OfType<ucTabbleTree>().ToList();
            FSharpList<logicalTabbleWithInitData> data = ListModule.OfSeq(chosen.Select(t => new logicalTabbleWithInitData(t.m_ak, t.mInitTabbleElementData)));
            FSharpFunc<FSharpList<Misc.AkEntry>, FSharpOption<Button>>.InvokeFast(openTabbleContextMenu2,
                ListModule.OfSeq(chosen.Select(t => new Misc.AkEntry(t.m_ak, what_canvas_to_put_tabble_into.Wctpti_dialog, Misc.TabbleMenuPlacement.AkpOther, t.mInitTabbleElementData))),
                FSharpOption<Button>.Some(ts.btn_menu), Misc.tabble_menu_kind.NewTkm_quick_dialog(new Misc.DialogMenuData(null, wnd, data)), null, FSharpFunc<Unit, Unit>.FromConverter(_ => null)).Invoke(uid);
        };
        // Focus goes to the text box before ShowDialog blocks, so the user can type at once.
        setFocus(ts.txt_tabble);
        wnd.ShowDialog();
        if (!confirmed)
            return null;
        // This runs after the window has closed and reads the selection box in its child order.
        // Confirming with nothing chosen gives Some of an empty list, not None.
        return FSharpOption<FSharpList<phTabble>>.Some(ListModule.OfSeq(ts.wp_tabbles.Children.OfType<ucTabbleTree>().Select(t => t.m_ak)));
    }
}
