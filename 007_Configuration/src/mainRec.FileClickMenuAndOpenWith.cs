/*
 * Handles clicks and context menus in a file panel, finds or creates file panels, and passes
 * locate, Explorer and open-with requests on to action objects. selectOrDeselectFile decides what
 * a click means from what the mouse is over and reports selection changes through the
 * set_selected_cts callback. openFilePanelContextMenu builds the panel's menu and enables its
 * folder submenu only for a single folder tabble. createNewFilePanelOrReuse looks for a matching
 * panel under critSec and otherwise builds and registers one. ConfirmOpenWithProgram reads the
 * open-with dialog, checks the chosen program exists and then hands the launch to
 * Misc.execInThread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BelmeVan;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using static Misc;
using static Tabbles_decl;


public static partial class mainRec
{
    public static void selectOrDeselectFile(
        i_file_item ifi,
        wnd_file_panel fp,
        FSharpFunc<ContextMenu, FSharpFunc<ctInDbFormat, FSharpFunc<wnd_file_panel, FSharpFunc<userData,FSharpFunc<FSharpFunc<userData,FSharpFunc<MenuItem,FSharpFunc<FSharpList<AkEntry>, FSharpFunc<tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit,Unit>, Unit>>>>>>,Unit>>>>> fillMenuWithTabblesOfCt,
        FSharpFunc<Microsoft.FSharp.Collections.FSharpList<ctInDbFormat>, FSharpFunc<wnd_file_panel, Unit>> set_selected_cts,
        FSharpFunc<FSharpList<fileInDbFormat>, Unit> showDialogWhichDisplaysAndSolvesShadowFiles,
        userData uid){
        
        fp.tv.Focus();
        
        // Optional parts of the item are F# options, so a null option (None) counts as not
        // hovered; the enlarge area is tested first, so when both report IsMouseOver the click
        // zooms rather than opening the ball menu.
        bool isMouseOverArea =
            (ifi.ifi_img_enlarge == null) ? false : ifi.ifi_img_enlarge.Value.IsMouseOver;
        
        bool isMouseOverBall =
            (ifi.ifiTabbleBall == null) ? false : ifi.ifiTabbleBall.Value.IsMouseOver;

        if (isMouseOverArea)
            zoomIfi(ifi, fp, new ZoomCallback(), showDialogWhichDisplaysAndSolvesShadowFiles);

        else
        {
            if (isMouseOverBall)
            {
                System.Windows.Controls.ContextMenu menu = new System.Windows.Controls.ContextMenu();
                TextOptions.SetTextFormattingMode(menu, TextFormattingMode.Display);
                fillMenuWithTabblesOfCt.Invoke(menu).Invoke(ifi.ifi_ct).Invoke(fp).Invoke(uid).Invoke(new MenuItemInitializer());
                menu.IsOpen = true;
            }

            else
            {
                // Clicking an already selected item deselects it: its state goes back to normal
                // and every entry equal to its ct is filtered out of fp.selected_cts, and the new
                // list is passed to set_selected_cts together with the panel.
                if (ifi.ifi_state == ifi_st.selected)
                {
                    ifi.ifi_state = ifi_st.normal;
                    set_selected_cts.Invoke(
                        Microsoft.FSharp.Collections.ListModule.Filter(FSharpFunc<ctInDbFormat, bool>.FromConverter(ct => !ct.Equals(ifi.ifi_ct)),fp.selected_cts)
                    ).Invoke(fp);
                }
                else
                {
                    string ext = Misc.trasforma_pattern_togliendo_search(fp.txt_search.Text);
                    // Either Shift key sends the click to SelectItemWithModifiers; without Shift,
                    // SelectSingleItem handles it.
                    if (Keyboard.IsKeyDown(Key.RightShift) || Keyboard.IsKeyDown(Key.LeftShift))
                    {
                        SelectItemWithModifiers(ifi, fp, set_selected_cts, null);
                    }
                    else
                    {
                        SelectSingleItem(ifi, fp, set_selected_cts, null);
                    }
                }
            }
        }
    }

    public static void openFilePanelContextMenu(wnd_file_panel fp, userData uid)
    {
        // Item order is new folder, paste, a separator, the view items from fill_file_view_menu,
        // another separator and the folder submenu; items added after IsOpen is set still go into
        // the same menu.
        var menu = new ContextMenu();
        TextOptions.SetTextFormattingMode(menu, TextFormattingMode.Display);
        var mi0 = new MenuItem { Header = BelmeVan.Resource1.newFolder };
        menu.Items.Add(mi0);
        mi0.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(new NewFolderClickHandler(fp, uid).Invoke));
        var mi = new MenuItem() { Header = BelmeVan.Resource1.paste, InputGestureText = "CTRL+V" };
        mi.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(new ClipboardImportHandler(fp, uid).Invoke));
        menu.Items.Add(mi);
        menu.IsOpen = true;
        menu.Items.Add(new Separator());
        fill_file_view_menu(menu, fp, false, true, uid);
        menu.Items.Add(new Separator());
        var folderMenuItem = new MenuItem { Header = BelmeVan.Resource1.folderMenu };
        menu.Items.Add(folderMenuItem);
        // The folder submenu is filled only when every active tabble maps to a Pts and the list
        // has exactly one element, a PtsFolder. One folder tabble enables it; two gives a non-null
        // TailOrNull.TailOrNull and disables it; an empty list passes ForAll but has a null
        // TailOrNull and disables it.
        var conv = Microsoft.FSharp.Collections.ListModule.Map(
            FSharpFunc<activeTabbleAndData, phTabble>.FromConverter(ats => ats.atdAt.at_ak),
            fp.ats
        );
        if (Microsoft.FSharp.Collections.ListModule.ForAll(
            FSharpFunc<phTabble, bool>.FromConverter(ph => ph is phTabble.Pts),
            conv
        ))
        {
            FSharpList<phTabble> l = Microsoft.FSharp.Collections.SeqModule.ToList(conv);
            if (
                l.TailOrNull != null && l.HeadOrDefault is phTabble.Pts && ((phTabble.Pts)l.HeadOrDefault).Item.Tag == physicalTabbleSet.Tags.PtsFolder && 
                l.TailOrNull.TailOrNull == null
                )
            {
                var item = ((physicalTabbleSet.PtsFolder)((phTabble.Pts)l.HeadOrDefault).Item).Item;
                // The folder is wrapped as a file ct built from its path and disk id, and a
                // one-element list of it is passed to fillFileContextMenu, which fills the
                // submenu.
                ctInDbFormat ctfolder = ctInDbFormat.NewCtFile(
                    new fileInDbFormat(
                        item.lfPathInDbFormat,
                        item.lfDiskId,
                        true
                    )
                );
                fillFileContextMenu(folderMenuItem, FSharpList<ctInDbFormat>.Cons(ctfolder, FSharpList<ctInDbFormat>.Empty), fp, uid);
            }
            else folderMenuItem.IsEnabled = false;
        }
        else folderMenuItem.IsEnabled = false;
    }
    
    public static void locateFileInTabblesNewWin(fileInDbFormat fpath, userData uid)
    {
        // The lookup is wrapped in ActivateParentFolderAction and passed to Misc.execInThread
        // rather than done here.
        Misc.execInThread.Invoke(new ActivateParentFolderAction(fpath, uid));
    }

    public static void locateFileInTabblesExistingWin(fileInDbFormat fi, wnd_file_panel fp, userData uid)
    {
        Misc.execInThread.Invoke(new ActivateParentFolderInPanelAction(fi, fp, uid));
    }

    /// <summary>
    /// Returns the panel plus a flag that is true only when a new panel was created.
    /// </summary>
    public static Tuple<wnd_file_panel,bool> createNewFilePanelOrReuse(
        FSharpList<activeTabbleAndData> ats, userData uid)
    {
        verificaCheLaGuiNonSiaBloccata();
        // A non-null option from the critSec search means a panel for ats already exists and is
        // returned with false.
        var existingPanel = critSec<FSharpOption<wnd_file_panel>>(new FindExistingPanelFunc(ats));
        
        if (existingPanel != null)
        {
            return new Tuple<wnd_file_panel, bool>(existingPanel.Value,false);
        }
        else
        {
            // The window is built on the dispatcher; registering it and assigning ats then run as
            // two separate critSec actions before FilePanelClosure runs on the dispatcher.
            var fp = RunOnDispatcher<object, wnd_file_panel>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, wnd_file_panel>.FromConverter(_ => new wnd_file_panel()));
            critSec<Unit>(new AddFilePanelAction(fp));
            critSec<Unit>(new AssignTabblesAction(ats, fp));
            RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, new FilePanelClosure(fp, uid));
            // A new panel's side tree is filled whether or not the first rebuild asks for it.
            rebuildSidePanel(fp);
            return new Tuple<wnd_file_panel, bool>(fp,true);
        }
    }

    internal static void ShowFileInExplorer(IEnumerable<fileWithFullPath> files)
    {
        // Only the first file is used, and SeqModule.Head throws on an empty sequence. A path
        // containing a double quote returns without running anything, since it would end the
        // quoted /select argument early; C:\a\b.txt gives explorer /select,"C:\a\b.txt".
        fileWithFullPath first = Microsoft.FSharp.Collections.SeqModule.Head(files);
        if (first.ffPathFull != null && first.ffPathFull.IndexOf('"') >= 0)
            return;
        string command = "explorer /select,\"" + first.ffPathFull + "\"";
        Microsoft.VisualBasic.Interaction.Shell(command, Microsoft.VisualBasic.AppWinStyle.NormalFocus, false, -1);
    }

    internal static void RunOpenWithDialogAction(string ext, open_with_dialog d, RadioButton rb_titolo, Unit unit)
    {
        Misc.execInThread.Invoke(new OpenWithAssociationAction(ext, d, rb_titolo));
    }

    internal static void ConfirmOpenWithProgram(wnd_file_panel fp, FSharpList<fileInDbFormat> files, string ext, open_with_dialog d, RadioButton rb_titolo, Unit unit)
    {
        var txtProgramPath = (TextBox)d.FindName("txt_program_path");
        var txtReadableName = (TextBox)d.FindName("txt_readable_name");
        // A checked rb_titolo means the trimmed path text box is used; otherwise the exePath of
        // the selected list item; with no selection the result is None (null) and only a canceled
        // popup is shown.
        bool byPath = Misc.nullableIsTrue(rb_titolo.IsChecked);

        FSharpOption<string> chosen;
        if (byPath)
        {
            chosen = FSharpOption<string>.Some(txtProgramPath.Text.Trim());
        }
        else if (d.lb_programmi_esistenti.SelectedIndex >= 0)
        {
            var selected = (ucProgramInList)d.lb_programmi_esistenti.SelectedItem;
            chosen = FSharpOption<string>.Some(((program_data)selected.Tag).exePath);
        }
        else
        {
            chosen = null;
        }

        if (chosen == null)
        {
            popup.showPopup(BelmeVan.Resource1.infoShort, BelmeVan.Resource1.canceled, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
            return;
        }

        string programPath = chosen.Value;
        // A program path that does not exist shows an error popup naming it, and nothing is
        // launched.
        if (!DirectoryChecker.fileExists(programPath))
        {
            popup.showPopup2(
                BelmeVan.Resource1.error,
                "Application \"" + programPath + "\" does not exist",
                FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty,
                popupKind.PkNormal,
                popupColor.PopupColorError,
                null,
                FSharpList<phTag>.Empty);
            return;
        }

        string readableName;
        // In path mode a blank readable name falls back to the file name without extension, so
        // C:\Tools\viewer.exe with an empty box gives viewer; in list mode the selected item's
        // label text is used.
        if (byPath)
        {
            string typedName = txtReadableName.Text.Trim();
            readableName = typedName == "" ? Path.GetFileNameWithoutExtension(programPath) : typedName;
        }
        else
        {
            readableName = ((ucProgramInList)d.lb_programmi_esistenti.SelectedItem).lbl.Text;
        }

        // The files, extension, program path and readable name go to LaunchProgramAction, which
        // Misc.execInThread runs.
        Misc.execInThread.Invoke(new LaunchProgramAction(fp, files, ext, programPath, readableName));
    }

    /// <summary>
    /// Wraps the drop's panel, mouse position in the panel and full path in an
    /// EnterDirectoryHandler, returned as an F# function taking a T.
    /// </summary>
    internal static FSharpFunc<T, Unit> CreateMouseDropAction<T>(userData uid, wnd_file_panel fp, Point mposFp, string fullpath)
    {
        return new EnterDirectoryHandler<T>(uid, fp, mposFp, fullpath);
    }
}
