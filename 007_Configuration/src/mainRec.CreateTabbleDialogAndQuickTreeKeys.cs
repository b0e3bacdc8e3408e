/*
 * Runs the modal dialog that creates a tabble and reports the outcome to a continuation. A normal
 * tabble is queued through Misc.execInThread, other tabs go to
 * createExtensionOrFolderTabbleFromDialog, and a cancelled dialog yields RctAborted. The Part2
 * helpers create a tag tabble in the workspace or queue folder and extension work, each reporting
 * through its cont. The rest moves the selection of the quick tabble selector down and up, through
 * a flat list or a tree. A target item is selected only when its header is a ucTabbleTree.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using BelmeVan;
using static Tabbles_decl;
using Visibility = System.Windows.Visibility;

public static partial class mainRec {
	/// <summary>
	/// The window is built, wired and shown modally on the calling thread. Its fields are read only
	/// after ShowDialog returns true.
	/// </summary>
	[CompilationArgumentCounts(new[] { 1, 1, 1, 1, 1, 1 })]
	public static void uiCreateNewTabbleWithDialog<b>(bool hideFileNamePattern, FSharpOption<string> prefillName, bool creating_tabble_in_quick_dialog, FSharpOption<b> owner, userData uid, FSharpFunc<mainSplit1.resCreateTabble, Unit> cont) where b : Window {
		var win1 = new win_create_tabble();
        {
            // KeyDown bubbles, so a handler on the window also receives keys pressed in its text
            // boxes and combos.
            var eh1 = new global::System.Windows.Input.KeyEventHandler(new EnterKeyCloser(win1).Invoke);

            win1.KeyDown += eh1;
        }
		// IsExpanded is set before the Expanded handler is attached, so this initial expansion
		// does not run ExpandOptionsHandler.
		if (mainSplit1.gNewTabbleOptionsExpanded) {
			win1.exp.IsExpanded = true;
		}
		{
            { var eh1 = new System.Windows.RoutedEventHandler(new ExpandOptionsHandler().Invoke); win1.exp.Expanded += eh1; }
            { var eh1 = new System.Windows.RoutedEventHandler(new NoOpMarker().Invoke); win1.exp.Collapsed += eh1; }
        }
		// The prefilled name is fully selected, so typing replaces it rather than appending to it.
		if (prefillName != null) {
			string nome_prefilled = prefillName.Value;
			win1.txt_normal_name.Text = nome_prefilled;
			TextBox t1 = win1.txt_normal_name;
			t1.SelectionStart = 0;
			t1.SelectionLength = t1.Text.Length;
		}
		// The auto-tagging rules link is hidden together with the file name pattern controls.
		if (hideFileNamePattern) {
			win1.txtFileNamePattern.Visibility = Visibility.Collapsed;
			win1.lblManageAutoTaggingRules.Visibility = Visibility.Collapsed;
			win1.lblFileNamePattern.Visibility = Visibility.Collapsed;
			win1.lblFileNamePatternHelp.Visibility = Visibility.Collapsed;
		}
		// computeInBg yields an optional colour id from CreateTabbleAndGetLastColor. When present,
		// the same id is preselected in all three colour combos; when absent, the combos keep
		// their defaults.
		FSharpOption<int> lastColor = progressBar.computeInBg<FSharpOption<int>>(null, null, new CreateTabbleAndGetLastColor(uid, win1));
		if (lastColor != null) {
			int new_sel = lastColor.Value;
			ListModule.Iterate<System.Windows.Controls.ComboBox>(
				new SelectColorItemInCombo(new_sel),
				ListModule.OfArray(
					new[] { win1.cmb_normal_category, win1.cmb_color_extension, win1.cmb_special_category }
				)
			);
		}
        {
            {
                var eh1 = new global::System.Windows.Input.MouseButtonEventHandler(new OpenRulesDialogHandler(uid).Invoke);
                win1.lblManageAutoTaggingRules.MouseDown += 
                    eh1;
            }
        }
        {
            { var eh1 = new global::System.Windows.Input.MouseButtonEventHandler(new ManageColorWindowOpener(uid, win1).Invoke); win1.lbl_manage_colors_ext.MouseDown += eh1; }
        }
        {
            { var eh1 = new global::System.Windows.Input.MouseButtonEventHandler(new ManageColorWindowOpener(uid, win1).Invoke); win1.lbl_manage_colors_normal.MouseDown += eh1; }
        }
        {
            { var eh1 = new global::System.Windows.Input.MouseButtonEventHandler(new ManageColorWindowOpener(uid, win1).Invoke); win1.lbl_manage_colors_folder.MouseDown += eh1; }
        }
        {
            { var eh1 = new RoutedEventHandler(new CreateExtensionButtonHandler(win1).Invoke); win1.btn_create_extension.Click += eh1; }
        }
        // Without an owner there is no window to centre on, so the dialog is centred on the screen
        // instead.
        if (owner != null) {
			Misc.setOwnerSafe(win1, (Window)owner.Value);
		} else {
			win1.WindowStartupLocation = WindowStartupLocation.CenterScreen;
		}
		// In the quick dialog only the extension and special tabs are hidden; the remaining tabs
		// stay usable.
		if (creating_tabble_in_quick_dialog) {
			win1.ti_extension.Visibility = Visibility.Collapsed;
			win1.ti_special.Visibility = Visibility.Collapsed;
		}
		// ShowDialog returns null or false on cancel, and nullableIsTrue treats both as an abort.
		System.Nullable<bool> dialogResult = win1.ShowDialog();
		if (Misc.nullableIsTrue(dialogResult)) {
			if (win1.ti_normal.IsSelected) {
				int new_cat;
				// With no colour picked, the user's generic colour id is used, so new_cat always
				// has a value.
				if( win1.cmb_normal_category.SelectedItem == null ) {
					new_cat = uid.udIdColorGeneric;
				} else {
					new_cat = ((cat_combo_item_color) win1.cmb_normal_category.SelectedItem).cat;
				}
				int new_cat_int = new_cat;
				// The name is trimmed but the file name pattern is passed as typed.
				string nm2 = win1.txt_normal_name.Text.Trim();
				string fileNamePattern1a = win1.txtFileNamePattern.Text;
				// The creation runs through execInThread, which also receives cont. The window's
				// values were copied into locals first.
				Misc.execInThread.Invoke(new CreateNormalTabbleWork(uid, cont, new_cat_int, nm2, fileNamePattern1a));
			} else {
				// Any tab other than the normal one, including the special tab, goes through this
				// path with null as its last argument.
				createExtensionOrFolderTabbleFromDialog(uid, cont, win1, null);
			}
		} else {
			cont.Invoke(mainSplit1.resCreateTabble.RctAborted);
		}
	}


	/// <summary>
	/// Opens the full dialog owned by the file panel, with the pattern fields visible and no
	/// prefilled name. The result goes to ShowCreatedTabbleInPanels.
	/// </summary>
	[CompilationArgumentCounts(new[] { 1, 1 })]
    public static void uiCreateNewTabbleInWorkspaceAndScrollTreeToShowIt(wnd_file_panel fp, userData uid) {
		FSharpFunc<mainSplit1.resCreateTabble, Unit> cont1 = new ShowCreatedTabbleInPanels();
		uiCreateNewTabbleWithDialog<Window>( false, null, false, FSharpOption<Window>.Some ((Window) fp), uid, cont1);
    }

	/// <summary>
	/// Builds a logical tag tabble from lab and the user's uid and creates it under the workspace
	/// parent. The outcome is reported through cont on the calling thread, while failure popups are
	/// posted to the dispatcher.
	/// </summary>
	[CompilationArgumentCounts(new[] { 1, 1, 1, 1, 1 })]
	public static void uiCreateNewTabbleWithDialogPart2ChecksLabel(string lab, int colorDesired, string textFileNamePattern, userData uid, FSharpFunc<mainSplit1.resCreateTabble, Unit> cont) {
		verificaCheLaGuiNonSiaBloccata();
		logiTag tag1 = new logiTag(lab, uid.udUid);
		logiTabble lt1 = logiTabble.NewLts(logicalTabbleSet.NewLtsTag(tag1));
		// The pattern is always passed as Some, even when the text is empty.
		dbFunctionsWithTransactions.createTabbleRes res = uiCreateNewTabbleWithDialogPart3_2(FSharpOption<string>.Some(textFileNamePattern), lt1, colorDesired, uid, dbFunctionsWithTransactions.parent.ParWorkspace);
		var ok = res as dbFunctionsWithTransactions.createTabbleRes.CtrOk;
		if (ok == null) {
			// Tag 0 is the first case of the result union and gets the generic popup. Every other
			// failure case gets the popup naming lab.
			if (res.Tag == 0) {
				RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ShowCreateTabbleFailedPopup());
			} else {
				RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ShowCreateNamedTabbleFailedPopup(lab));
			}
			// Returning here keeps cont from being invoked a second time with a success result.
			cont.Invoke(mainSplit1.resCreateTabble.RctAborted);
			return;
		}
		phTabble created = ok.Item.Item1;
		color col = ok.Item.Item2;
		phTag newTag;
		// A tag-based tabble is expected to come back as Pts wrapping PtsTag. Any other shape goes
		// to fail2.
		if (created is phTabble.Pts setCase && setCase.Item is physicalTabbleSet.PtsTag ptsTag) {
			newTag = ptsTag.Item;
		} else {
			newTag = fail2<phTag>("just created a tag. 7hf47hf4hf74f4sdd");
		}
		cont.Invoke(mainSplit1.resCreateTabble.NewRctCreatedNormalTabbleWithName(new Tuple<phTag, color>(newTag, col)));
	}

	/// <summary>
	/// Only queues the work, so this returns before the folder tabble exists.
	/// CreateFolderTabbleWork holds cont.
	/// </summary>
	[CompilationArgumentCounts(new[] { 1, 1, 1, 1, 1 })]
	public static void uiCreateNewTabbleWithDialogPart2ChecksFolder_2(logicalFolderShortcut lf, int colorDesired, userData uid, dbFunctionsWithTransactions.parent parent, FSharpFunc<mainSplit1.resCreateTabble, Unit> cont) {
		Misc.execInThread.Invoke(new CreateFolderTabbleWork(lf, colorDesired, uid, parent, cont));
	}

	/// <summary>
	/// Like the folder variant, it queues CreateExtensionTabbleWork and returns at once.
	/// </summary>
	[CompilationArgumentCounts(new[] { 1, 1, 1, 1 })]
	public static void uiCreateNewTabbleWithDialogPart2ChecksExt(string est_desiderata, int colorDesired, userData uid, FSharpFunc<mainSplit1.resCreateTabble, Unit> cont) {
		Misc.execInThread.Invoke(new CreateExtensionTabbleWork(est_desiderata, colorDesired, uid, cont));
	}

    /// <summary>
    /// Returns the next sibling of the nearest ancestor of tvi that has one. For example, with root
    /// items A, B and A's child A1, passing A1's child looks for A1's next sibling (none), then A's
    /// next sibling, and returns B. It returns None once a lookup yields no virtual node.
    /// </summary>
    internal static FSharpOption<TreeViewItem> FindNextVisibleTreeItem(TreeViewItem tvi)
    {
        while (true)
        {
            // Each pass resolves tvi's parent as a virtual node, then that node's own parent,
            // whose items hold the parent as an entry.
            FSharpOption<mainSplit2.virtualTreeNode> matchValue = mainSplit2.createVirtualTreeNode(tvi.Parent);
            if (matchValue == null)
            {
                return null;
            }
            DependencyObject p1 = mainSplit2.vtnGetParent(matchValue.Value);
            FSharpOption<mainSplit2.virtualTreeNode> matchValue_2 = mainSplit2.createVirtualTreeNode(p1);
            if (matchValue_2 == null)
            {
                return null;
            }
            ItemCollection c = mainSplit2.vtnGetItems(matchValue_2.Value);
            TreeViewItem cur_tvi = mainSplit2.vtnExtractTvi(matchValue.Value);
            // cur_index is the parent's position among the grandparent's items. Its next entry, if
            // any, is the answer.
            int cur_index = c.IndexOf(cur_tvi);
            if (cur_index < c.Count - 1)
            {
                return FSharpOption<TreeViewItem>.Some((TreeViewItem)c.GetItemAt(cur_index + 1));
            }

            // No later sibling exists at this level, so the loop climbs one level and repeats from
            // the parent.
            tvi = cur_tvi;
        }
    }
    /// <summary>
    /// Tries the next sibling of selIt first and only then climbs through FindNextVisibleTreeItem;
    /// children of selIt are never entered here. If the parent resolves to no virtual node, nothing
    /// changes.
    /// </summary>
    internal static void SelectNextTreeItem(TreeViewItem selIt, Unit unitVar) {
		// find item that comes after 'selIt' within its parent, ignoring children but trying uncles and sibilings
		FSharpOption<mainSplit2.virtualTreeNode> matchValue = mainSplit2.createVirtualTreeNode(selIt.Parent);
		if (matchValue != null) {
			mainSplit2.virtualTreeNode parent1 = matchValue.Value;
			ItemCollection c = mainSplit2.vtnGetItems(parent1);
			int index = c.IndexOf(selIt);
			if (index < c.Count - 1) {
				int next_it_index = index + 1;
                // selIt is deselected before the header check. The next item is selected and
                // scrolled into view only when its header is a ucTabbleTree.
                selIt.IsSelected = false;
                TreeViewItem next_tvi = (TreeViewItem)c.GetItemAt(next_it_index); 
                object header = next_tvi.Header;
                {
                    BelmeVan.ucTabbleTree item1 = header as BelmeVan.ucTabbleTree;
                    if (item1 != null)
                    {
                        next_tvi.IsSelected = true;
                        next_tvi.BringIntoView();
                    }
                }
			} else {
				// no next within parent, try going to the right
				FSharpOption<TreeViewItem> matchValue3 = FindNextVisibleTreeItem(selIt);
				if (matchValue3 != null) {
					TreeViewItem right_ns = matchValue3.Value;
                    // The same order applies here: the old item is cleared before the candidate's
                    // header is checked.
                    selIt.IsSelected = false;
                    {
                        object value = right_ns.Header;
                        BelmeVan.ucTabbleTree item1 = value as BelmeVan.ucTabbleTree;
                        if (item1 != null)
                        {
                            right_ns.IsSelected = true;
                            right_ns.BringIntoView();
                        }
                    }
				}
            }
		}
	}
	/// <summary>
	/// Moves down one entry in the quick selector and always marks the key handled, so the list or
	/// tree does not also process it.
	/// </summary>
	internal static void NavigateQuickSelectorNext( System.Windows.Input.KeyEventArgs ea, uc_quick_tabble_selector ts, arrange_mode_quick_dialog arm, Unit unitVar) {
		if (arm is arrange_mode_quick_dialog.AmqFlat) {
			// A SelectedIndex of -1 moves to index 0. With an empty list, Count - 1 is -1 and
			// nothing happens. At the last item the selection stays put.
			if (ts.lv_recent_tabbles.SelectedIndex < ts.lv_recent_tabbles.Items.Count - 1) {
				int new_ix = ts.lv_recent_tabbles.SelectedIndex + 1;
                object nextItem = ts.lv_recent_tabbles.Items.GetItemAt(new_ix);
                {
                    ucTabbleTree item1 = nextItem as ucTabbleTree;
                    if (item1 != null)
                    {
                        ts.lv_recent_tabbles.SelectedIndex = new_ix;
                        item1.BringIntoView();
                    }
                }
            }
        } else {
			// With nothing selected in the tree, the first root item is selected without
			// scrolling, since it is already at the top.
			if (ts.tv_cats.SelectedItem == null) {
				if (ts.tv_cats.Items.Count > 0) {
					TreeViewItem makeSafe_local1 = (TreeViewItem) ts.tv_cats.Items.GetItemAt(0);
                    {
                        object get_Header = makeSafe_local1.Header;
                        ucTabbleTree item1 = get_Header as ucTabbleTree;
                        if (item1 != null)
                        {
                            makeSafe_local1.IsSelected = true;
                        }
                    }
                }
            } else {
				TreeViewItem old = (TreeViewItem) ts.tv_cats.SelectedItem;
				// An item with children moves down into its first child. A leaf goes to the next
				// sibling or an ancestor's next sibling.
				if (old.Items.Count > 0) {
					// old is cleared before the child's header is checked.
					old.IsSelected = false;
					TreeViewItem makeSafe_local2 = (TreeViewItem) old.Items.GetItemAt(0);
                    {
                        object get_Header = makeSafe_local2.Header;
                        ucTabbleTree item1 = get_Header as ucTabbleTree;
                        if (item1 != null)
                        {
                            makeSafe_local2.IsSelected = true;
                            makeSafe_local2.BringIntoView();
                        }
                    }
				} else {
					SelectNextTreeItem(old, null);
				}
			}
		}
		ea.Handled = true;
	}
	// goes to the last, deepest descendant of tvi
	internal static TreeViewItem FindLastDescendantItem(TreeViewItem tvi) {
		// The loop ends at a leaf. A tvi with no items is returned unchanged. Every child is cast
		// to TreeViewItem.
		while (tvi.Items.Count != 0) {
			tvi = (TreeViewItem) tvi.Items.GetItemAt(tvi.Items.Count - 1);
		}
		return tvi;
	}
	/// <summary>
	/// When FindPreviousSiblingItem yields an item, selection jumps to that item's deepest last descendant. Otherwise
	/// it moves to sit's parent item. The old item is deselected only after the new one is
	/// selected, so a failed header check leaves the selection unchanged.
	/// </summary>
	internal static void SelectPreviousTreeItem(uc_quick_tabble_selector ts, Unit unitVar) {
		if (ts.tv_cats.SelectedItem == null) {
			return;
		}
		TreeViewItem sit = (TreeViewItem) ts.tv_cats.SelectedItem;
		// A result means an earlier item exists at the same level. Otherwise the selection moves
		// up to the parent.
		FSharpOption<TreeViewItem> par = FindPreviousSiblingItem(sit);
		if (par != null) {
			TreeViewItem pr1 = par.Value;
			TreeViewItem last_tvi = FindLastDescendantItem(pr1);
            object x = last_tvi.Header;
            {
                ucTabbleTree item1 = x as ucTabbleTree;
                if (item1 != null)
                {
                    last_tvi.IsSelected = true;
					last_tvi.BringIntoView();
                    sit.IsSelected = false;
                }
			}
		} else {
			// A null parent leaves the selection as it is.
			DependencyObject make_safe1 = sit.Parent;
			if (make_safe1 != null) {
				DependencyObject makeSafe_local1 = make_safe1;
                // treeview root, want nothing
                TreeView item1 = makeSafe_local1 as TreeView;
                // A parent that is the TreeView means sit is a root item with no earlier sibling,
                // so there is nowhere to move up to.
                if (item1 != null)
                {

				} else {
                    TreeViewItem item3 = makeSafe_local1 as TreeViewItem;
                    if (item3 != null)
                    {
                        var parent_tvi = item3;
                        {
                            object x = parent_tvi.Header;
                            ucTabbleTree item4 = x as ucTabbleTree;
                            if (item4 != null)
                            {
                                parent_tvi.IsSelected = true;
                                parent_tvi.BringIntoView();
                                sit.IsSelected = false;
                            }
                        }
                    }
                    else
                    {
                        // Anything other than a TreeView or a TreeViewItem as a parent is passed
                        // to fail2.
                        fail2<Unit>("48ficujks._s72_vc.jhjhvcm");
                    }
				}
			}
		}
	}
}
