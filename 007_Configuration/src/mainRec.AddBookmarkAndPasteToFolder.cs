/*
 * Builds and runs the quick "add bookmark" dialog, tags the bookmark the user confirms, and pastes
 * tagged files into a folder. ui_add_bookmark_with_quick_link wires every handler onto a
 * wnd_create_bookmark window before ShowDialog. A single shared reference cell passes the last
 * URL-preview task and its cancellation source between StartUrlPreviewThread and the URL
 * text-change handler. ValidateAndConfirmBookmark closes the dialog with a true result only when
 * both fields hold text, and only that result makes the dialog tag anything. MergeTabbleGroups
 * walks the suggested tree breadth-first, and PasteCtsToFolder turns expected copy errors into
 * popups.
 */
using App.Configuration;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec
{
    /// <summary>
    /// Treats fr as a FIFO queue of paths whose head is the newest node, and returns count plus the
    /// number of children met along the way. An F# list with a null tail is empty, so an empty
    /// queue ends the walk. A path whose head already occurs further down it is dropped, so a cycle
    /// in suggestedAksTree_ChildrenOf cannot loop forever. New paths go to the back of the queue,
    /// which makes the order breadth-first. For example, count 0, fr = [[A]], and A has children B
    /// and C: count becomes 2, and the next pass takes the paths built from them.
    /// </summary>
    internal static int MergeTabbleGroups(wnd_file_panel fp, FSharpList<FSharpList<logicalTabbleWithInitData>> fr, int count)
    {
        while (true)
        {
            if (fr.TailOrNull == null)
            {
                return count;
            }
            FSharpList<FSharpList<logicalTabbleWithInitData>> list = fr;
            if (list.HeadOrDefault.TailOrNull == null)
            {
                // An empty path inside the queue leaves the loop and ends in fail2 rather than
                // returning a count.
                break;
            }
            FSharpList<logicalTabbleWithInitData> list2 = list.HeadOrDefault;
            FSharpList<FSharpList<logicalTabbleWithInitData>> tailOrNull = list.TailOrNull;
            FSharpList<logicalTabbleWithInitData> tailOrNull2 = list2.TailOrNull;
            logicalTabbleWithInitData item = list2.HeadOrDefault;
            if (SeqModule.Exists<logicalTabbleWithInitData>(new SameAtomPredicate(item), tailOrNull2))
            {
                fr = tailOrNull;
            }
            else
            {
                // A node missing from the children map counts as having no children. Sorting with
                // AtomNameComparer fixes the order in which child paths join the queue.
                FSharpList<logicalTabbleWithInitData> children = ListModule.SortWith<logicalTabbleWithInitData>(new AtomNameComparer(), SetModule.ToList<logicalTabbleWithInitData>(Misc.itemDefault<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>>(fp.suggestedAksTree_ChildrenOf, item, SetModule.Empty<logicalTabbleWithInitData>())));
                // Every child is counted here, before ChildPathSequence2 produces the paths that
                // get queued.
                int length = children.Length + count;
                IEnumerable<FSharpList<logicalTabbleWithInitData>> source = new ChildPathSequence2(tailOrNull2, item, children, null, null, 0, null);
                FSharpList<FSharpList<logicalTabbleWithInitData>> other = SeqModule.ToList<FSharpList<logicalTabbleWithInitData>>(source);
                FSharpList<FSharpList<logicalTabbleWithInitData>> list8 = Operators.op_Append<FSharpList<logicalTabbleWithInitData>>(tailOrNull, other);
                count = length;
                fr = list8;
            }
        }
        return fail2<int>("giifkfkd__3.4");
    }

    internal static void SelectNameTextIfNotEmpty(wnd_create_bookmark wnd, Unit unitVar0)
    {
        // Trimming first means a name of only spaces stays unselected.
        if (!string.Equals(wnd.txt_name.Text.Trim(), ""))
        {
            wnd.txt_name.SelectAll();
        }
    }

    /// <summary>
    /// The trimmed URL is captured now, so later edits do not change the URL this run works on. The
    /// ref cell holds the previous task and its token source, and it is shared with the text-change
    /// handler.
    /// </summary>
    internal static void StartUrlPreviewThread(wnd_create_bookmark wnd, FSharpRef<FSharpOption<Tuple<Task, CancellationTokenSource>>> gPreviousThreadWhichRedraws, Unit unitVar0)
    {
        string text = wnd.txt_url.Text.Trim();
        Misc.execInThreadForceNewThread2(new ThreadStarter(gPreviousThreadWhichRedraws), new UrlPasteContinuation(wnd, text));
    }

    internal static void ValidateAndConfirmBookmark(wnd_create_bookmark wnd, Unit unitVar0)
    {
        // The name is checked before the URL, so when both are blank only the name message
        // appears. Whitespace-only input counts as blank.
        if (string.Equals(wnd.txt_name.Text.Trim(), ""))
        {
            MessageBoxResult x = System.Windows.MessageBox.Show(Resource1.namea, Resource1.inco);
        }
        else if (string.Equals(wnd.txt_url.Text.Trim(), ""))
        {
            MessageBoxResult x2 = System.Windows.MessageBox.Show(Resource1.interna, Resource1.inco);
        }
        else
        {
            // Setting DialogResult to true is what makes ShowDialog in
            // ui_add_bookmark_with_quick_link return true and create the bookmark.
            wnd.DialogResult = true;
            wnd.Close();
        }
    }

    public static void ui_add_bookmark_with_quick_link(FSharpOption<System.Windows.Window> owner)
    {
        wnd_create_bookmark bookmark = new wnd_create_bookmark();
        // With no owner, the window is made topmost and later centred on screen, so it does not
        // open hidden behind other windows.
        if (owner == null)
        {
            bookmark.Topmost = true;
        }
        bool flag = bookmark.Activate();
        Misc.myLog.printDisp.Invoke("res activate = " + flag.ToString());
        // Records that keyboard input in the quick dialog is for tabbles to add to files. Handlers
        // wired below may depend on this state.
        Misc.quickDialogState.gCcs = FSharpOption<Misc.che_cosa_sto_digitando_da_tastiera>.Some(Misc.che_cosa_sto_digitando_da_tastiera.Ccsddt_tabbles_to_add_to_files);
        // A stored size is applied only above 20 in each dimension, so an unset or collapsed saved
        // size falls back to the window's own default. The size-changed handler added next
        // captures the size for later use.
        if (mainSplit1.g_size_quick_add_bookmark.Width > 20.0)
        {
            bookmark.Width = mainSplit1.g_size_quick_add_bookmark.Width;
        }
        if (mainSplit1.g_size_quick_add_bookmark.Height > 20.0)
        {
            bookmark.Height = mainSplit1.g_size_quick_add_bookmark.Height;
        }
        RuntimeHelpers.CreateEvent<SizeChangedEventHandler, SizeChangedEventArgs>(new AddSizeChangedHandler(bookmark), new RemoveSizeChangedHandler(bookmark), new SizeChangedHandlerFactory()).AddHandler(new SizeChangedEventHandler(new CaptureQuickBookmarkSize(bookmark).Invoke));
        bookmark.ts.lbl_btn_ok.Text = Resource1.create;
        // A single user id is read here and shared by the create, menu and key handlers, the
        // background tabble computation and the final logicalUrl.
        userData id = Misc.getUid();
        initComboArrangeQuick(bookmark.ts, Misc.che_cosa_sto_digitando_da_tastiera.Ccsddt_tabbles_to_add_to_files, bookmark);
        setFocus(bookmark.txt_url);
        TextBox t_url = bookmark.txt_name;
        RuntimeHelpers.CreateEvent<KeyboardFocusChangedEventHandler, KeyboardFocusChangedEventArgs>(new AddTextBoxGotFocusHandler(t_url), new RemoveTextBoxGotFocusHandler(t_url), new KeyboardFocusHandlerFactory()).AddHandler(new KeyboardFocusChangedEventHandler(new KeyboardFocusResetHandler(bookmark).Invoke));
        t_url = bookmark.txt_name;
        RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(new AddTextBoxMouseCaptureHandler(t_url), new RemoveTextBoxMouseCaptureHandler(t_url), new MouseEventHandlerFactory7()).AddHandler(new MouseEventHandler(new MouseEventResetHandler(bookmark).Invoke));
        Misc.g_next_time_flash_add_boookmarks_btn = false;
        Button btnPaste = bookmark.btnPaste;
        RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AddButtonClickHandler(btnPaste), new RemoveButtonClickHandler(btnPaste), new RoutedEventHandlerFactory7()).AddHandler(new RoutedEventHandler(new PasteUrlFromClipboardHandler(bookmark).Invoke));
        Run runVideoTutorial = bookmark.runVideoTutorial;
        RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AddRunMouseDownHandler(runVideoTutorial), new RemoveRunMouseDownHandler(runVideoTutorial), new RunMouseDownHandlerFactory()).AddHandler(new MouseButtonEventHandler(new OpenYoutubeLinkHandler().Invoke));
        TextBlock lblCreateNew = bookmark.ts.lblCreateNew;
        RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AddTextBlockMouseDownHandler2(lblCreateNew), new RemoveTextBlockMouseDownHandler2(lblCreateNew), new UiMouseDownHandlerFactory()).AddHandler(new MouseButtonEventHandler(new CreateTabbleFromInputHandler(bookmark, id).Invoke));
        Button btn_menu = bookmark.ts.btn_menu;
        RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AddButtonPreviewMouseDownHandler(btn_menu), new MouseHandlerDetacher(btn_menu), new MouseHandlerFactory2()).AddHandler(new MouseButtonEventHandler(new TabbleContextMenuHandler(bookmark, id).Invoke));
        // Starts as None because no preview task exists yet. The text-change handler and
        // StartUrlPreviewThread both read and replace this one cell.
        FSharpRef<FSharpOption<Tuple<Task, CancellationTokenSource>>> gPreviousThreadWhichRedraws = new FSharpRef<FSharpOption<Tuple<Task, CancellationTokenSource>>>(null);
        t_url = bookmark.txt_url;
        RuntimeHelpers.CreateEvent<TextChangedEventHandler, TextChangedEventArgs>(new TextChangedSubscriber(t_url), new TextChangedUnsubscriber(t_url), new TextChangedHandlerFactory()).AddHandler(new TextChangedEventHandler(new TextChangedRedrawHandler(bookmark, gPreviousThreadWhichRedraws).Invoke));
        // onOk and onCancel are handed to the key-down handler below, so the same actions can be
        // triggered from the keyboard.
        FSharpFunc<Unit, Unit> onOk = new RefreshWindowAction(bookmark);
        Button btn_ok = bookmark.ts.btn_ok;
        RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new ButtonClickSubscriber(btn_ok), new ButtonClickUnsubscriber(btn_ok), new RoutedEventHandlerFactory8()).AddHandler(new RoutedEventHandler(new WindowRefreshHandler(bookmark).Invoke));
        FSharpFunc<Unit, Unit> onCancel = new WindowCloseAction(bookmark);
        // Runs the preview once for the URL already in the box, since TextChanged fires only on
        // later edits.
        StartUrlPreviewThread(bookmark, gPreviousThreadWhichRedraws, null);
        t_url = bookmark.ts.txt_tabble;
        RuntimeHelpers.CreateEvent<TextChangedEventHandler, TextChangedEventArgs>(new SearchTextChangedSubscriber(t_url), new SearchTextChangedUnsubscriber(t_url), new SearchTextChangedHandlerFactory()).AddHandler(new TextChangedEventHandler(new TextChangedHandler(bookmark).Invoke));
        RuntimeHelpers.CreateEvent<KeyEventHandler, KeyEventArgs>(new PreviewKeyDownAdder(bookmark), new PreviewKeyDownRemover(bookmark), new KeyEventHandlerFactory5()).AddHandler(new KeyEventHandler(new BookmarkKeyDownHandler(bookmark, id, onOk, onCancel).Invoke));
        Misc.QuickOpenDisableDropDownMenu disableDropdownMenu = Misc.QuickOpenDisableDropDownMenu.Qod_disableDropdownMenu;
        // Fills the tabble list in the background with the quick arrange mode. The drop-down
        // rebuild action is told to keep its menu disabled.
        mainSplit2.computeTabblesForQuickInBg<Misc.quickDialogType>(Misc.gArrangeModeQuickTag, Misc.quickDialogType.QuickOpen, id, new DropDownRebuildAction(bookmark, disableDropdownMenu));
        Window ownerSafe;
        if (owner != null)
        {
            ownerSafe = owner.Value;
            Misc.setOwnerSafe(bookmark, ownerSafe);
        }
        else
        {
            bookmark.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }
        bool? nullable = bookmark.ShowDialog();
        // A null or false result (cancel or closed window) skips tagging, so nothing is stored.
        if ((nullable.HasValue ? nullable.GetValueOrDefault() : false))
        {
            // The chosen tabbles come from ChildTabbleTreeSequence over the window and are mapped
            // to their tags before the URL is tagged with them.
            FSharpList<phTag> tagsInBookmarkQuickLink = ListModule.Map<phTabble, phTag>(new PtsTagOfTabbleSelector(), SeqModule.ToList<phTabble>(new ChildTabbleTreeSequence(bookmark, null, null, null, null, 0, null)));
            // The trimmed URL and name are stored with the same uid used while the dialog was
            // open.
            ctInDbFormat item = ctInDbFormat.NewCtUrl(new logicalUrl(bookmark.txt_url.Text.Trim(), id.udUid, bookmark.txt_name.Text.Trim()));
            FSharpList<ctInDbFormat> ctsToTag = FSharpList<ctInDbFormat>.Cons(item, FSharpList<ctInDbFormat>.Empty);
            string Ucs = Misc.createTagStringForCts(ctsToTag, tagsInBookmarkQuickLink);
            tagCtsMaybeRecursiveAndCreateRulesAndPopup(id, ctsToTag, tagsInBookmarkQuickLink);
            popup.showPopup(Resource1.infoLong, Resource1.anewin, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
        }
    }

    internal static void PasteCtsToFolder(FSharpList<ctInDbFormat> cts, logicalFolderShortcut destDir, Unit unitVar)
    {
        // Only the cts for which FileOptionSelector yields a file are kept; selsom drops the None
        // results. Files already inside destDir are then filtered out.
        FSharpList<fileInDbFormat> list = ListUtils.selsom<fileInDbFormat>(ListModule.Map<ctInDbFormat, FSharpOption<fileInDbFormat>>(new FileOptionSelector(), cts));
        FSharpList<fileInDbFormat> files = ListModule.Filter<fileInDbFormat>(new IsOutsideDirectory(destDir), list);
        // Reached when no cts are files, or when every file is already inside destDir, so nothing
        // would be copied.
        if (files.TailOrNull == null)
        {
            popup.showPopup2(Resource1.error, Resource1.sourceAndDestinationNamesEqual, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
        }
        else
        {
            try
            {
                // A None result means destDir's disk cannot be resolved to a local path, which
                // leads to the detached-disk popup.
                FSharpOption<string> ucs = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(destDir.lfDiskId, destDir.lfPathInDbFormat);
                if (ucs != null)
                {
                    string str = ucs.Value;
                    // The check runs over every ct, not only the filtered files, and its negation
                    // is passed to pasteFilesToDir as the last argument.
                    bool flag = ListModule.ForAll<ctInDbFormat>(new IsInDestinationRoot(str), cts);
                    pasteFilesToDir(files, new fileInDbFormat(destDir.lfPathInDbFormat, destDir.lfDiskId, true), !flag);
                }
                else
                {
                    popup.showPopup2(Resource1.error, Resource1.destFolderIsInDetachedDisk, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
                }
                return;
            }
            catch (Exception exception)
            {
                // A non-Exception throw arrives wrapped in a RuntimeWrappedException, so it is
                // unwrapped first and then matched on type.
                object obj2 = !(exception is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((object)exception) : (((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException);
                Exception exception3 = (Exception)obj2;
                ArgumentException exception4 = exception3 as ArgumentException;
                if (exception4 != null)
                {
                    // The popup is shown through the GUI dispatcher at Normal priority.
                    gui2<Unit>(DispatcherPriority.Normal).Invoke(new ShowArgumentErrorPopup(exception4));
                }
                else
                {
                    PathTooLongException cannotSendTabbleSinceNamesAreTooLong = exception3 as PathTooLongException;
                    if (cannotSendTabbleSinceNamesAreTooLong == null)
                    {
                        // Any exception other than ArgumentException or PathTooLongException is
                        // rethrown to the caller.
                        throw;
                    }
                    gui2<Unit>(DispatcherPriority.Normal).Invoke(new ShowPathTooLongPopup(cannotSendTabbleSinceNamesAreTooLong));
                }
                return;
            }
        }
    }
}
