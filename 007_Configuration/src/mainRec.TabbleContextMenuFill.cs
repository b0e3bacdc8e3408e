/*
 * Rebuilds a WPF items control as the context menu for a list of tabble entries (akas). It clears
 * the control, then appends items in a fixed order: an optional quick-dialog header, open,
 * combine, subtract, close, clipboard, delete, rename, unlink, remove from parent, expand, disk
 * label, folder submenu, sync, sharing and properties, with separators between groups. Each item's
 * enabled state comes from the entry count, the menu kind (tkm) and whether a file panel (mfp2) is
 * present. Among open, combine and close, the entry matching what a double click would do gets a
 * bold header. Click handlers are small objects that capture uid, akas, tkm, mfp2 and cleanupCode.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    /// <summary>
    /// The menu is cleared first, so refilling the same control does not pile up items. When mfp2
    /// is null (F# None), the items that need a file panel are disabled.
    /// </summary>
    public static void fillTabbleContextMenu2(userData uid, ItemsControl cm, FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind tkm, FSharpOption<wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode)
    {
        cm.Items.Clear();
        // One MenuKindCommand is built here and shared by the sharing and properties handlers at
        // the end.
        FSharpFunc<Unit, Unit> menuKindCommand = new MenuKindCommand(tkm);
        // The entry count is formatted with the invariant culture; for example, three entries give
        // "3", which replaces {N} (or [N]) in the multi-entry texts.
        string N = akas.Length.ToString(CultureInfo.InvariantCulture);

        // mlol is set to 1 only when tkm is a quick dialog whose RemoveMode is Some; every other
        // path leaves it at 0.
        int mlol = 0;
        if (tkm is Misc.tabble_menu_kind.Tkm_quick_dialog)
        {
            // Tkm_quick_dialog
            var item = ((Misc.tabble_menu_kind.Tkm_quick_dialog)tkm).item;
            FSharpOption<bool> removeMode = item.RemoveMode;
            // A null option is F# None; in that case no header item or separator is added.
            if (removeMode != null)
            {
                bool isRemoving = removeMode.Value;
                var menuItem = new MenuItem();
                // RemoveMode true selects the remove label and false selects the add label.
                var str_1 =
                    isRemoving ?
                        BelmeVan.Resource1.removeTabbles :
                        BelmeVan.Resource1.addTabbles;
                var header = new TextBlock();
                header.Inlines.Add(new Bold(new Run(str_1)));
                menuItem.Header = header;
                // Clicking the bold header runs an ExecInThreadHandler built from uid and
                // cleanupCode.
                menuItem.Click += new RoutedEventHandler(new ExecInThreadHandler(uid, cleanupCode).Invoke);
                cm.Items.Add(menuItem);
                cm.Items.Add(new Separator());
                mlol = 1;
            }
            else
            {
                mlol = 0;
            }
        }
        else
        {
            mlol = 0;
        }
        // When the quick-dialog header is present, Open is never bolded, even if a double click
        // would open.
        bool caninsert = 0 != mlol;

        Misc.cosaSuccederebbeAlDoppioClickSulTabble doubleClickAction;
        // Only a selected-tabbles menu with a file panel asks WhatDoubleClickWouldDo. Every other
        // menu assumes CsaOpen, so Open is the bold candidate by default.
        if (tkm is Misc.tabble_menu_kind._Tkm_selected_tabbles && mfp2 != null)
            doubleClickAction = WhatDoubleClickWouldDo(uid, akas, mfp2, null);
        else
            doubleClickAction = Misc.cosaSuccederebbeAlDoppioClickSulTabble.CsaOpen;

        // open
        var mi_open = new MenuItem();
        string openText;
        // For a single entry, the label becomes close-all-but-this when an active tabble in the
        // panel matches it; otherwise DoubleClickActionLabel supplies the label. Zero or several
        // entries fall to the combine-style text.
        if (akas.Length == 1)
        {
            Misc.AkEntry aka = akas.Head;
            if (mfp2 != null && SeqModule.Exists<activeTabbleAndData>(new AkaMatchReverseFilter(aka), mfp2.Value.ats))
                openText = BelmeVan.Resource1.closeAllButThis;
            else
                openText = DoubleClickActionLabel(aka, null);
        }
        else
        {
            openText = BelmeVan.Resource1.combinen.Replace("{N}", N);
        }

        // validAkas keeps the entries that pass NonNegativeAkaFilter. It drives Open and the later
        // disk label, sync, sharing and properties items.
        FSharpList<Misc.AkEntry> validAkas = ListModule.Filter<Misc.AkEntry>(new NonNegativeAkaFilter(), akas);
        // With a panel, Open is disabled when every active tabble in ats satisfies
        // AnyAkaMatchFilter(akas). An empty ats list counts as all satisfied and also disables it.
        bool notAllOpen = mfp2 == null || !ListModule.ForAll<activeTabbleAndData>(new AnyAkaMatchFilter(akas), mfp2.Value.ats);
        bool openEnabled = !validAkas.IsEmpty && notAllOpen;
        if (openEnabled)
        {
            var header = new TextBlock();
            // A bold Run is used only when a double click would open and no quick-dialog header
            // was added.
            if (doubleClickAction.Tag == Misc.cosaSuccederebbeAlDoppioClickSulTabble.Tags.CsaOpen && !caninsert)
                header.Inlines.Add(new Bold(new Run(openText)));
            else
                header.Inlines.Add(new Run(openText));
            mi_open.Header = header;
        }
        else
        {
            // A disabled item gets a plain string header, so it is never bold.
            mi_open.Header = openText;
        }
        mi_open.IsEnabled = openEnabled;
        // A handler is attached only when at least one entry is valid. A single valid entry goes
        // to MenuClickActivator, which receives that entry; several go to TabbleMenuClickHandler.
        if (!validAkas.IsEmpty)
        {
            if (validAkas.Length == 1)
                mi_open.Click += new RoutedEventHandler(new MenuClickActivator(uid, tkm, mfp2, cleanupCode, validAkas.Head).Invoke);
            else
                mi_open.Click += new RoutedEventHandler(new TabbleMenuClickHandler(uid, tkm, mfp2, cleanupCode).Invoke);
        }
        cm.Items.Add(mi_open);

        // combine
        var mi_combine = new MenuItem();
        string combineText = akas.Length == 1
            ? BelmeVan.Resource1.combineTabble
            : BelmeVan.Resource1.combine2.Replace("{N}", N);
        // Combine needs a panel, every entry passing IsNewAkaPredicate against it, and no entry
        // passing IsPtsTag1Predicate. An empty list passes both list checks.
        bool combineEnabled =
            mfp2 != null
            && ListModule.ForAll<Misc.AkEntry>(new IsNewAkaPredicate(mfp2.Value), akas)
            && !SeqModule.Exists<Misc.AkEntry>(new IsPtsTag1Predicate(), akas);
        if (combineEnabled)
        {
            var header = new TextBlock();
            if (doubleClickAction.Tag == Misc.cosaSuccederebbeAlDoppioClickSulTabble.Tags.CsaCombine)
                header.Inlines.Add(new Bold(new Run(combineText)));
            else
                header.Inlines.Add(new Run(combineText));
            mi_combine.Header = header;
        }
        else
        {
            mi_combine.Header = combineText;
        }
        mi_combine.Icon = new Image { Width = 16.0, Source = Globals.gBitmapPlus16 };
        mi_combine.IsEnabled = combineEnabled;
        // The handler is attached whether or not the item is enabled. WPF does not raise Click on
        // a disabled MenuItem.
        mi_combine.Click += new RoutedEventHandler(new AddAkasMenuClickHandler(uid, akas, tkm, mfp2, cleanupCode).Invoke);
        cm.Items.Add(mi_combine);

        // subtract
        var mi_subtract = new MenuItem();
        mi_subtract.Icon = new Image { Width = 16.0, Source = Globals.gBitmapMinus16 };
        // The multi-entry subtract text is searched for "[N]" rather than "{N}".
        mi_subtract.Header = akas.Length == 1
            ? BelmeVan.Resource1.subtractTabble
            : BelmeVan.Resource1.subtr2_2.Replace("[N]", N);
        cm.Items.Add(mi_subtract);
        // Subtract needs a panel and every entry passing IsPtwOrPtsTagMatchPredicate.
        mi_subtract.IsEnabled = mfp2 != null && ListModule.ForAll<Misc.AkEntry>(new IsPtwOrPtsTagMatchPredicate(), akas);
        mi_subtract.Click += new RoutedEventHandler(new TabbleMenuSecondaryClickHandler(uid, akas, tkm, mfp2, cleanupCode).Invoke);

        // close
        var mi_remove_tabble = new MenuItem();
        string closeText = akas.Length == 1
            ? BelmeVan.Resource1.closeTabble
            : BelmeVan.Resource1.close3.Replace("{N}", N);
        // Close is bolded whenever a double click would close, regardless of whether the item ends
        // up enabled.
        if (doubleClickAction.Tag == Misc.cosaSuccederebbeAlDoppioClickSulTabble.Tags.CsaClose)
        {
            var header = new TextBlock();
            header.Inlines.Add(new Bold(new Run(closeText)));
            mi_remove_tabble.Header = header;
        }
        else
        {
            mi_remove_tabble.Header = closeText;
        }
        // Close is enabled only with a panel and every entry passing HasAkaInFpPredicate for it.
        mi_remove_tabble.IsEnabled = mfp2 != null && ListModule.ForAll<Misc.AkEntry>(new HasAkaInFpPredicate(mfp2.Value), akas);
        mi_remove_tabble.Click += new RoutedEventHandler(new MenuRemoveAction(uid, akas, tkm, mfp2, cleanupCode).Invoke);
        cm.Items.Add(mi_remove_tabble);
        cm.Items.Add(new Separator());

        // clipboard
        var mi_cut = new MenuItem();
        mi_cut.Header = BelmeVan.Resource1.cut;
        cm.Items.Add(mi_cut);
        // Cut and copy are always enabled, and their handlers do not receive uid.
        mi_cut.Click += new RoutedEventHandler(new ClearClipboardAndRun(akas, tkm, mfp2, cleanupCode).Invoke);

        var mi_copy = new MenuItem();
        mi_copy.Header = BelmeVan.Resource1.copy;
        cm.Items.Add(mi_copy);
        mi_copy.Click += new RoutedEventHandler(new ClearClipboardAndRunHandler(akas, tkm, mfp2, cleanupCode).Invoke);

        var mi_paste = new MenuItem();
        // InputGestureText only displays the shortcut beside the item; it does not bind the key.
        mi_paste.InputGestureText = "CTRL+V";
        mi_paste.Header = BelmeVan.Resource1.paste;
        mi_paste.Click += new RoutedEventHandler(new PasteFromClipboardHandler(uid, akas, tkm, mfp2, cleanupCode).Invoke);
        cm.Items.Add(mi_paste);
        cm.Items.Add(new Separator());

        // delete
        var mi_delete = new MenuItem();
        // Delete is always enabled, with a singular or {N}-counted label.
        mi_delete.Header = akas.Length == 1
            ? BelmeVan.Resource1.deletet
            : BelmeVan.Resource1.del3.Replace("{N}", N);
        mi_delete.Click += new RoutedEventHandler(new DeleteTabblesHandler(uid, akas, tkm, mfp2, cleanupCode).Invoke);
        cm.Items.Add(mi_delete);

        // rename
        var mi_rename = new MenuItem();
        mi_rename.Header = BelmeVan.Resource1.ren1;
        // Rename applies to a single entry whose tabble is a Pts set of tag or folder kind. The
        // handler is attached even when that check fails.
        if (akas.Length == 1)
        {
            Misc.AkEntry aka = akas.Head;
            var set = aka.Tabble as phTabble.Pts;
            mi_rename.IsEnabled = set != null
                && (set.Item.Tag == physicalTabbleSet.Tags.PtsTag || set.Item.Tag == physicalTabbleSet.Tags.PtsFolder);
            mi_rename.Click += new RoutedEventHandler(new RenameTabbleHandler(uid, tkm, mfp2, cleanupCode, aka).Invoke);
        }
        else
        {
            mi_rename.IsEnabled = false;
        }
        cm.Items.Add(mi_rename);

        // unlink
        var mi_unlink = new MenuItem();
        // This default text is kept for several entries, for canvases other than the file panel,
        // and for plain files.
        string unlinkText = BelmeVan.Resource1.unlink_this_ta_3;
        bool unlinkEnabled = false;
        if (akas.Length == 1)
        {
            Misc.AkEntry aka = akas.Head;
            var filePanelCanvas = aka.Canvas as what_canvas_to_put_tabble_into.Wctpti_file_panel;
            if (filePanelCanvas != null)
            {
                ctInDbFormat ct = filePanelCanvas.Item;
                // The text is chosen by content kind: URL, generic object, directory, or otherwise
                // file. Anything that is not a URL or generic object is cast to CtFile.
                if (ct is ctInDbFormat.CtUrl)
                    unlinkText = BelmeVan.Resource1.unlink_this_ta_url_2;
                else if (ct is ctInDbFormat.CtGen)
                    unlinkText = BelmeVan.Resource1.remove_tabble_from_this_object;
                else if (((ctInDbFormat.CtFile)ct).Item.fiIsDir)
                    unlinkText = BelmeVan.Resource1.unlink_this_ta_dir_2;
                else
                    unlinkText = BelmeVan.Resource1.unlink_this_ta_3;
            }
            // Enabling depends on the canvas tag and the set kind, independently of the text
            // chosen above.
            int canvasTag = aka.Canvas.Tag;
            // Unlink is enabled only for a single plain tag that is shown in the file panel or in
            // a file's tabble menu.
            if (canvasTag == what_canvas_to_put_tabble_into.Tags.Wctpti_file_panel
                || canvasTag == what_canvas_to_put_tabble_into.Tags.WctTabblesMenu)
            {
                var set = aka.Tabble as phTabble.Pts;
                unlinkEnabled = set != null && set.Item.Tag == physicalTabbleSet.Tags.PtsTag;
            }
        }
        mi_unlink.Header = unlinkText;
        mi_unlink.IsEnabled = unlinkEnabled;
        mi_unlink.Click += new RoutedEventHandler(new MenuTabbleAction(uid, akas, tkm, mfp2, cleanupCode).Invoke);
        cm.Items.Add(mi_unlink);

        // remove from parent
        var mi_remove_from_parent = new MenuItem();
        // The item is added before its header is known; one of the two branches below fills it in.
        cm.Items.Add(mi_remove_from_parent);
        bool parentEntrySet = false;
        var clickedInTree = tkm as Misc.tabble_menu_kind.Tkm_clickedTabbleInTree;
        if (clickedInTree != null)
        {
            // Item1 of the tree click is the optional parent tag, and Item2 is the clicked
            // TreeViewItem, used by expand below.
            FSharpOption<phTag> parent = clickedInTree.item.Item1;
            if (parent != null && akas.Length == 1)
            {
                phTag parentTag = parent.Value;
                Misc.AkEntry aka = akas.Head;
                userData currentUser = Misc.getUid();
                string parentName;
                // The current user comes from Misc.getUid(). The parent is matched against the
                // user's workspace, computer and favorites tags to pick a localized name; any
                // other parent uses pgName.
                if (currentUser.udWorkspaceTag.Equals(parentTag, LanguagePrimitives.GenericEqualityComparer))
                    parentName = BelmeVan.Resource1.workspace;
                else if (currentUser.udComputerTag.Equals(parentTag, LanguagePrimitives.GenericEqualityComparer))
                    parentName = BelmeVan.Resource1.computer;
                else if (currentUser.udFavoritesTag.Equals(parentTag, LanguagePrimitives.GenericEqualityComparer))
                    parentName = BelmeVan.Resource1.favorites;
                else
                    parentName = parentTag.pgName;
                mi_remove_from_parent.Header = BelmeVan.Resource1.removeTabbleFromParent.Replace("{T}", parentName);
                mi_remove_from_parent.Click += new RoutedEventHandler(new RemoveFromParentDispatcher(uid, cleanupCode, parentTag, aka).Invoke);
                parentEntrySet = true;
            }
        }
        // A disabled fallback entry is used when the menu is not from a tree, there is no parent,
        // or there is not exactly one entry.
        if (!parentEntrySet)
        {
            mi_remove_from_parent.Header = BelmeVan.Resource1.removeTabbleFromParentSic;
            mi_remove_from_parent.IsEnabled = false;
        }
        cm.Items.Add(new Separator());

        // expand children
        var mi_expand = new MenuItem();
        mi_expand.Header = BelmeVan.Resource1.expandChildren;
        cm.Items.Add(mi_expand);
        if (clickedInTree != null)
        {
            TreeViewItem tvi = clickedInTree.item.Item2;
            // Expand is enabled only when the tree item is already expanded.
            mi_expand.IsEnabled = tvi.IsExpanded;
            mi_expand.Click += new RoutedEventHandler(new ExpandTreeItemAction(cleanupCode, tvi).Invoke);
        }
        else
        {
            mi_expand.IsEnabled = false;
        }

        // disk label
        var mi_disk_label = new MenuItem();
        mi_disk_label.Header = BelmeVan.Resource1.setLabelForThisDisk;
        cm.Items.Add(mi_disk_label);
        // diskRoot is set only for one valid folder entry whose full local path is resolved and
        // equals the root that getPathRootMaybe2 returns for it. It then carries the folder
        // shortcut and that path.
        FSharpOption<Tuple<logicalFolderShortcut, string>> diskRoot = null;
        if (validAkas.Length == 1)
        {
            var set = validAkas.Head.Tabble as phTabble.Pts;
            if (set != null && set.Item.Tag == physicalTabbleSet.Tags.PtsFolder)
            {
                logicalFolderShortcut folder = ((physicalTabbleSet.PtsFolder)set.Item).Item;
                FSharpOption<string> fullPath = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(folder.lfDiskId, folder.lfPathInDbFormat);
                if (fullPath != null)
                {
                    string path = fullPath.Value;
                    FSharpOption<string> root = Misc.getPathRootMaybe2(path);
                    if (root != null && string.Equals(root.Value, path))
                        diskRoot = FSharpOption<Tuple<logicalFolderShortcut, string>>.Some(new Tuple<logicalFolderShortcut, string>(folder, path));
                }
            }
        }
        mi_disk_label.IsEnabled = diskRoot != null;
        // The handler receives diskRoot even when it is None; the item is disabled in that case.
        mi_disk_label.Click += new RoutedEventHandler(new SingleDiskTabbleClickAction(diskRoot).Invoke);
        cm.Items.Add(new Separator());

        // folder menu
        var mi_folder = new MenuItem();
        mi_folder.Header = BelmeVan.Resource1.folderMenu;
        cm.Items.Add(mi_folder);
        // Its own SubmenuOpened would bubble to the Tabble menu and refill it; it stops here.
        mi_folder.SubmenuOpened += new RoutedEventHandler(new MarkEventHandled().Invoke);
        // With zero or several entries neither branch runs. The item then keeps its default
        // enabled state and gets no sub-items.
        if (akas.Length == 1)
        {
            if (mfp2 != null)
            {
                var set = akas.Head.Tabble as phTabble.Pts;
                if (set != null && set.Item.Tag == physicalTabbleSet.Tags.PtsFolder)
                {
                    logicalFolderShortcut folder = ((physicalTabbleSet.PtsFolder)set.Item).Item;
                    // The folder is wrapped as a one-element file list flagged as a directory
                    // (true). fillFileContextMenu then fills mi_folder with the file menu for it.
                    ctInDbFormat ct = ctInDbFormat.NewCtFile(new fileInDbFormat(folder.lfPathInDbFormat, folder.lfDiskId, true));
                    fillFileContextMenu(mi_folder, FSharpList<ctInDbFormat>.Cons(ct, FSharpList<ctInDbFormat>.Empty), mfp2.Value, uid);
                }
                else
                {
                    mi_folder.IsEnabled = false;
                }
            }
            else
            {
                mi_folder.IsEnabled = false;
            }
        }

        // folder synchronization
        var mi_sync = new MenuItem();
        mi_sync.Icon = new Image { Width = 16.0, Source = Globals.gBitmapCloud };
        mi_sync.Header = BelmeVan.Resource1.folderSynchronization;
        phTabble.Pts syncSet = null;
        // Sync needs a panel and exactly one valid folder entry. Unlike most items here, its Click
        // handler is attached only when it is enabled.
        if (mfp2 != null && validAkas.Length == 1)
            syncSet = validAkas.Head.Tabble as phTabble.Pts;
        bool syncEnabled = syncSet != null && syncSet.Item.Tag == physicalTabbleSet.Tags.PtsFolder;
        mi_sync.IsEnabled = syncEnabled;
        if (syncEnabled)
        {
            logicalFolderShortcut folder = ((physicalTabbleSet.PtsFolder)syncSet.Item).Item;
            mi_sync.Click += new RoutedEventHandler(new SyncClickAction(uid, mfp2.Value, folder).Invoke);
        }
        cm.Items.Add(mi_sync);

        // sharing
        var mi_sharing = new MenuItem();
        mi_sharing.Icon = new Image { Width = 16.0, Source = Globals.gBitmapPeople32 };
        bool isSingleValid = validAkas.Length == 1;
        phTabble singleTabble = isSingleValid ? validAkas.Head.Tabble : null;
        // The workspace tabble gets the share-all label; any other tabble, or no single valid
        // entry, gets the plain sharing label.
        if (isSingleValid && singleTabble.Equals(uid.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer))
            mi_sharing.Header = BelmeVan.Resource1.shareAllTabbles;
        else
            mi_sharing.Header = BelmeVan.Resource1.sharing;
        bool sharingEnabled = false;
        if (isSingleValid)
        {
            var set = singleTabble as phTabble.Pts;
            if (set != null && set.Item.Tag == physicalTabbleSet.Tags.PtsTag)
            {
                // Sharing is enabled for a single valid tag set other than the computer and
                // favorites tabbles; the workspace tabble remains allowed.
                sharingEnabled =
                    !singleTabble.Equals(uid.udComputerTabble, LanguagePrimitives.GenericEqualityComparer)
                    && !singleTabble.Equals(uid.udFavoritesTabble, LanguagePrimitives.GenericEqualityComparer);
            }
        }
        mi_sharing.IsEnabled = sharingEnabled;
        mi_sharing.Click += new RoutedEventHandler(new TabblePropertiesClickState(uid, akas, mfp2, cleanupCode, menuKindCommand, validAkas).Invoke);
        cm.Items.Add(mi_sharing);

        // properties
        var mi_properties = new MenuItem();
        mi_properties.Header = BelmeVan.Resource1.properties;
        // The && chain stops at isSingleValid, so singleTabble is only compared when it is
        // non-null. Properties excludes the computer, favorites and workspace tabbles but places
        // no restriction on set kind.
        mi_properties.IsEnabled = isSingleValid
            && !singleTabble.Equals(uid.udComputerTabble, LanguagePrimitives.GenericEqualityComparer)
            && !singleTabble.Equals(uid.udFavoritesTabble, LanguagePrimitives.GenericEqualityComparer)
            && !singleTabble.Equals(uid.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer);
        mi_properties.Click += new RoutedEventHandler(new TabbleDialogOpener(akas, mfp2, cleanupCode, menuKindCommand, validAkas).Invoke);
        cm.Items.Add(mi_properties);
    }
}
