/*
 * Builds parts of the file-panel user interface in WPF: the file-view context menu, the tree of
 * combinable child tabbles, and the display state of a single tabble control. fill_file_view_menu
 * adds sorting, view-mode, refresh and (optionally) collapse items, and fills the sorting submenu
 * through fillFileSortMenu. fillFileSortMenu derives its check marks from the shared global
 * MiscAfterDb2.g_file_sort_mode. addOneAkToTreeCombinableChildren builds the tree iteratively from
 * a work list rather than by recursion. SetupTabbleControl copies display data onto a
 * TabbleControl and, for children of an open tabble, asks HasChildrenForDisplay whether it has
 * children to show.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Media;
using Microsoft.FSharp.Control;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    public static void fill_file_view_menu(ItemsControl me, wnd_file_panel fp, bool clearMenu, bool clickedInFpBackground, Tabbles_decl.userData uid)
    {
        // Passing clearMenu as false appends these items after whatever the ItemsControl already
        // holds.
        if (clearMenu)
        {
            me.Items.Clear();
        }
        // Each item's Click-style handler is attached through F# event plumbing: CreateEvent
        // receives add, remove and factory objects bound to the menu item, and AddHandler
        // subscribes the given delegate through them.
        var mnu_sorting = new System.Windows.Controls.MenuItem();
        ((IDelegateEvent<RoutedEventHandler>)RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
            new AddSubmenuOpenedHandler(mnu_sorting),
            new FileMenuRemovedHandler(mnu_sorting),
            new FileMenuHandlerFactory())).AddHandler(new RoutedEventHandler(new EventHandledMarker().Invoke));
        string str_file_sorting = Resource1.file_sorting;
        mnu_sorting.Header = str_file_sorting;
        int indexx = me.Items.Add(mnu_sorting);
        // The sorting submenu is filled right away, so its check marks reflect g_file_sort_mode as
        // it stands when the menu is built, not when it is opened.
        fillFileSortMenu(mnu_sorting, fp);
        var mnu_file_view = new System.Windows.Controls.MenuItem();
        ((IDelegateEvent<RoutedEventHandler>)RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
            new AddSubmenuOpenedSubscriber(mnu_file_view),
            new RemoveSubmenuOpenedSubscriber(mnu_file_view),
            new RoutedEventHandlerFactoryB())).AddHandler(new RoutedEventHandler(new EventHandledMarkerB().Invoke));
        string str_file_view = Resource1.file_view;
        mnu_file_view.Header = str_file_view;
        indexx = me.Items.Add(mnu_file_view);
        MiscAfterDb.fillFileViewModeMenu<Misc.ctToHighlight>(mnu_file_view, fp, new RebuildFilePanelInvoker());
        var mnu_refresh = new System.Windows.Controls.MenuItem();
        string str_refresh = Resource1.refresh;
        mnu_refresh.Header = str_refresh;
        // InputGestureText only displays the shortcut text beside the header; it does not bind the
        // F5 key.
        mnu_refresh.InputGestureText = "F5";
        indexx = me.Items.Add(mnu_refresh);
        ((IDelegateEvent<RoutedEventHandler>)RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
            new AddClickHandler3(mnu_refresh),
            new RefreshRemovedHandler(mnu_refresh),
            new RefreshHandlerFactory())).AddHandler(new RoutedEventHandler(new RefreshInvoker(fp).Invoke));
        // The collapse-side-panel item is left out when the menu was opened from the file panel's
        // background.
        if (!clickedInFpBackground)
        {
            var mnu_toggle_panel_compresure = new System.Windows.Controls.MenuItem();
            string str_collapseSidePanel_ = Resource1.collapseSidePanel_2;
            mnu_toggle_panel_compresure.Header = str_collapseSidePanel_;
            mnu_toggle_panel_compresure.InputGestureText = "ALT+Y";
            indexx = me.Items.Add(mnu_toggle_panel_compresure);
            ((IDelegateEvent<RoutedEventHandler>)RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
                new CollapseAddedHandler(mnu_toggle_panel_compresure),
                new CollapseRemovedHandler(mnu_toggle_panel_compresure),
                new CollapseHandlerFactory())).AddHandler(new RoutedEventHandler(new CollapseInvoker(fp, uid).Invoke));
        }
    }
    
    public static void addOneAkToTreeCombinableChildren(bool openAllParents, Dictionary<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>> combiChildrenOf, TreeView tv, Style tviStyle, FSharpList<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>> frontier, Popup pop, wnd_file_panel fp, bool combinableAspect, Tabbles_decl.userData uid)
    {
    	// Work-list loop: each pass takes the head entry of frontier, which holds a path list
    	// (current tabble first), an optional parent tree item and a parent descriptor for moving,
    	// and then either drops it or replaces it with its children.
    	while (true) {
            // Called once per processed entry, so long builds keep checking the GUI between items.
            Tabbles_decl.verificaCheLaGuiNonSiaBloccata();
            // An F# empty list has a null TailOrNull, so this ends the loop once frontier is
            // empty.
            if (null == frontier.TailOrNull)
            {
                return;
            }
            var tuple = frontier;
            // A path with no head tabble is reported through fail2 and stops the whole build.
            if (null == tuple.HeadOrDefault.Item1.TailOrNull)
            {
                Tabbles_decl.fail2<Unit>("vmvmfknwwllflfkj3krxx._xc_xc_v_.bfv_");
                return;
            }
            var ltisL = tuple.HeadOrDefault.Item1;
            var mprt = (tuple.HeadOrDefault.Item2);
            var tuplet = tuple.TailOrNull;
            var ltisT = ltisL.TailOrNull;
            labParentsForMoving labParent = tuple.HeadOrDefault.Item3;
            logicalTabbleWithInitData ltiLti = ltisL.HeadOrDefault;
            // If the current tabble already matches an entry later in its own path, it is dropped
            // without creating a tree item and without queuing children, so a repeated tabble on
            // one path is not expanded again.
            if (SeqModule.Exists<logicalTabbleWithInitData>(new MatchesTabblePredicate(ltiLti), ltisT))
            {
                frontier = tuplet;
                continue;
            }
            // The new item is attached under mprt, the tree item recorded when this entry was
            // queued.
            TreeViewItem tvi = uiCreateTviForCombinableChildrenTree(ltiLti.ltiLt, ltiLti.ltiDat, mprt, tv, labParent, tviStyle, pop, fp, combinableAspect, uid);
            if (openAllParents)
            {
                // Expansion is queued on the dispatcher at Normal priority rather than done
                // inline.
                Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ExpandTreeViewItemAction(tvi));
            }
            phTabble.Pts setTabble = ltiLti.ltiLt as phTabble.Pts;
            // Only tag tabbles (Pts holding PtsTag) get children queued; folders and every other
            // variant are just displayed.
            if (null != setTabble && setTabble.Item.Tag == physicalTabbleSet.Tags.PtsTag)
            {
                phTag pt = ((physicalTabbleSet.PtsTag)setTabble.Item).Item;
                // Tabbles missing from combiChildrenOf get an empty set, so no child entries are
                // added for them.
                FSharpList<logicalTabbleWithInitData> kls = SetModule.ToList<logicalTabbleWithInitData>(
                    Misc.itemDefault<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>>(combiChildrenOf, ltiLti, SetModule.Empty<logicalTabbleWithInitData>()));
                FSharpList<logicalTabbleWithInitData> kls_sorted = ListModule.SortWith<logicalTabbleWithInitData>(new CompareTabblesByName(), kls);
                // New entries go at the end of the list, so the tree is built level by level
                // (breadth-first). For example, with frontier [A] and children [B; C] of A, the
                // next frontier is [B; C], and any children of B are queued after C.
                frontier = Operators.op_Append<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>>(
                    tuplet,
                    SeqModule.ToList<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>>(
                        (IEnumerable<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpOption<TreeViewItem>, labParentsForMoving>>)
                        new ChildTabbleSequence(ltisT, ltiLti, tvi, pt, kls_sorted, null, null, 0, null)));
            }
            else
            {
                frontier = tuplet;
            }
        }
    }
    
    public static void fillFileSortMenu(ItemsControl me, wnd_file_panel fp)
    {
        var mnu_sort_alph = new System.Windows.Controls.MenuItem();
        mnu_sort_alph.IsCheckable = true;
        string str_alphabeticallyAsInDb = Resource1.alphabetical_r;
        mnu_sort_alph.Header = str_alphabeticallyAsInDb;
        // The three items map g_file_sort_mode tags as 0 for alphabetical, 2 for extension and 1
        // for size; the menu order differs from the tag order.
        mnu_sort_alph.IsChecked = (MiscAfterDb2.g_file_sort_mode.Tag == 0);
        // The checked item, the current mode, is disabled, so only a different mode can be picked.
        mnu_sort_alph.IsEnabled = !mnu_sort_alph.IsChecked;
        ((IDelegateEvent<RoutedEventHandler>)RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
            new SortAlphaAddedHandler(mnu_sort_alph),
            new SortAlphaRemovedHandler(mnu_sort_alph),
            new SortAlphaHandlerFactory())).AddHandler(new RoutedEventHandler(new SortAlphaInvoker(fp).Invoke));
        int thr_indexx = me.Items.Add(mnu_sort_alph);
        var mnu_sort_ext = new System.Windows.Controls.MenuItem();
        mnu_sort_ext.IsCheckable = true;
        string str_ExtensioneeForAk = Resource1.String47_r;
        mnu_sort_ext.Header = str_ExtensioneeForAk;
        mnu_sort_ext.IsChecked = (MiscAfterDb2.g_file_sort_mode.Tag == 2);
        mnu_sort_ext.IsEnabled = !mnu_sort_ext.IsChecked;
        ((IDelegateEvent<RoutedEventHandler>)RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
            new SortSizeAddedHandler(mnu_sort_ext),
            new SortSizeRemovedHandler(mnu_sort_ext),
            new SortSizeHandlerFactory())).AddHandler(new RoutedEventHandler(new SortSizeInvoker(fp).Invoke));
        thr_indexx = me.Items.Add(mnu_sort_ext);
        var mnu_sort_size = new System.Windows.Controls.MenuItem();
        mnu_sort_size.IsCheckable = true;
        string str_size_71954 = Resource1.size;
        mnu_sort_size.Header = str_size_71954;
        mnu_sort_size.IsChecked = (MiscAfterDb2.g_file_sort_mode.Tag == 1);
        mnu_sort_size.IsEnabled = !mnu_sort_size.IsChecked;
        ((IDelegateEvent<RoutedEventHandler>)RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
            new SortLengthAddedHandler(mnu_sort_size),
            new SortLengthRemovedHandler(mnu_sort_size),
            new SortLengthHandlerFactory())).AddHandler(new RoutedEventHandler(new SortLengthInvoker(fp).Invoke));
        thr_indexx = me.Items.Add(mnu_sort_size);
    }
    
    internal static string GetShortNucleusText(string text_long, Unit unitVar0)
    {
        // Returns null when nucleus text is turned off globally.
        if (!mainSplit1.g_show_text_in_nucleus)
    	{
    		return null;
    	}
    	// text_long must not be null, because ToCharArray would throw.
    	char[] ss = text_long.ToCharArray();
    	bool isShortAscii;
    	// An all-ASCII text of at most four characters is kept whole. Anything else is cut to its
    	// first two characters. For example, "docs" stays "docs", "photos" becomes "ph", and a
    	// two-character non-ASCII text is returned unchanged.
    	if (ArrayModule.ForAll<char>(new IsAsciiCharPredicate(), ss)) {
    		isShortAscii = ss.Length <= 4;
    	} else {
    		isShortAscii = false;
    	}
    	if (isShortAscii) {
    		return text_long;
    	}
    	if (text_long.Length > 2)
    	{
    		return text_long.Substring(0, 2);
    	} else {
    		return text_long;	
    	}
    }
    
    internal static bool HasChildrenForDisplay(phTabble ak, FSharpOption<wnd_file_panel> mfp, Tabbles_decl.userData uid, initTabbleElementData dat, Unit unitVar)
    {
        // This counts as the workspace only when the panel has exactly one active tabble (a
        // non-null tail whose own tail is null) and that tabble equals the user's workspace
        // tabble.
        bool isWorkspace = false;
        if (null != mfp)
        {
            FSharpList<activeTabbleAndData> ats = mfp.Value.ats;
            if (null != ats.TailOrNull && null == ats.TailOrNull.TailOrNull)
            {
                activeTabbleAndData atd = ats.HeadOrDefault;
                phTabble ws = atd.atdAt.at_ak;
                phTabble wws = uid.udWorkspaceTabble;
                isWorkspace = ws.Equals(wws, LanguagePrimitives.GenericEqualityComparer);
            }
        }
    	if (isWorkspace)
    	{
    		// In the workspace view the flag precomputed in dat is used as it is.
    		return dat.uiuHasChildren;
    	}
    	else {
            // Outside the workspace, a missing panel is reported through fail2. A panel with no
            // suggested-children map yields false.
            if (null != mfp)
        	{
            	Dictionary<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>> suggestedAksTree_ChildrenOf = mfp.Value.suggestedAksTree_ChildrenOf;
            	if (!(LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Dictionary<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>>>(suggestedAksTree_ChildrenOf, null)))
        		{
        			// The lookup key pairs ak with dat, so the children found depend on both
        			// values.
        			var x = new logicalTabbleWithInitData(ak, dat);
        			FSharpSet<logicalTabbleWithInitData> newChildren = Misc.itemDefault<logicalTabbleWithInitData, FSharpSet<logicalTabbleWithInitData>>(mfp.Value.suggestedAksTree_ChildrenOf, x, SetModule.Empty<logicalTabbleWithInitData>());
        			bool hasChildrenOrFavorites;
        			// True when the suggested tree lists children for this tabble. Otherwise the
        			// favorites and computer tabbles still count as having children even when
        			// their set is empty.
        			if (!(newChildren.IsEmpty))
        			{
        				hasChildrenOrFavorites = true;	
        			} else {
        				hasChildrenOrFavorites = uid.udFavoritesTabble.Equals(ak, LanguagePrimitives.GenericEqualityComparer);
        			}
        			if (hasChildrenOrFavorites)
        			{
        				return true;
        			} else {
        				phTabble comp = uid.udComputerTabble;
        				return comp.Equals(ak, LanguagePrimitives.GenericEqualityComparer);
        			}
        		} else {
        			return false;
        		}
            } else {
                return Tabbles_decl.fail2<bool>("vb9i9ekkr");
            }
    	}
    }
    
    /// <summary>
    /// Picks the nucleus icon kind from the tabble's variant and copies all display data onto the
    /// control. The small ball and the children flag are only set up when wctpti is WctChildOfOpenTabble.
    /// </summary>
    internal static void SetupTabbleControl(TabbleControl tc, phTabble ak, labParentsForMoving labParent, what_canvas_to_put_tabble_into wctpti, bool selected, FSharpOption<wnd_file_panel> mfp, bool combinable, Tabbles_decl.userData uid, initTabbleElementData dat, string text_short, System.Windows.Media.TileBrush nucl, System.Windows.Media.SolidColorBrush short_text_fg_brush, color bg_color_0, Unit unitVar)
    {
        Tuple<nucleusKind, string> ws;
        if (ak is phTabble.Pts)
        {
        	var ws_1_0_0 = (phTabble.Pts)ak;
            switch (ws_1_0_0.Item.Tag) {
                case physicalTabbleSet.Tags.PtsFolder:
				{
					logicalFolderShortcut fold = ((physicalTabbleSet.PtsFolder)ws_1_0_0.Item).Item;
					try
					{
						// A folder resolves to a disk icon labelled with its root only when its
						// full local path is that root itself, as with a drive root. Every other
						// outcome, including an unresolvable path, no root, or ArgumentException
						// or PathTooLongException from the path helpers, falls back to the plain
						// folder kind.
						FSharpOption<string> os_lfFullPath = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(fold.lfDiskId, fold.lfPathInDbFormat);
						if (null != os_lfFullPath)
						{
							string lfFullPath = os_lfFullPath.Value;
							FSharpOption<string> os_xx = Misc.getPathRootMaybe2(lfFullPath);
							if (null != os_xx)
							{
								string root = os_xx.Value;
								if (string.Equals(lfFullPath, root))
								{
									ws = new Tuple<nucleusKind, string>(nucleusKind.diskWinIcon, root);
								}
								else {
									ws = new Tuple<nucleusKind, string>(nucleusKind.isAFolder, null);
								}
							} else {
								ws = new Tuple<nucleusKind, string>(nucleusKind.isAFolder, null);
							}
						}
						else {
							ws = new Tuple<nucleusKind, string>(nucleusKind.isAFolder, null);
						}
					}
					catch (System.ArgumentException)
					{
						ws = new Tuple<nucleusKind, string>(nucleusKind.isAFolder, null);
					}
					catch (System.IO.PathTooLongException)
					{
						ws = new Tuple<nucleusKind, string>(nucleusKind.isAFolder, null);
					}
					break;
                }
			    // Tag tabbles are compared against the user's special tags.
			    case physicalTabbleSet.Tags.PtsTag:
    			{
    				phTag pt = ((physicalTabbleSet.PtsTag)ws_1_0_0.Item).Item;
                    phTag pt2 = uid.udFavoritesTag;
                    // The special tags are checked in a fixed order (favorites, computer,
                    // workspace), and any other tag gets the round nucleus.
                    if (pt.Equals(pt2, LanguagePrimitives.GenericEqualityComparer)) {
    					ws = new Tuple<nucleusKind, string>(nucleusKind.favorites, null);
                    } else {
                        pt2 = uid.udComputerTag;
                        if (pt.Equals(pt2, LanguagePrimitives.GenericEqualityComparer)) {
                            ws = new Tuple<nucleusKind, string>(nucleusKind.computer, null);
                        } else {
                            pt2 = uid.udWorkspaceTag;
                            if (pt.Equals(pt2, LanguagePrimitives.GenericEqualityComparer))
                            {
                                ws = new Tuple<nucleusKind, string>(nucleusKind.workspace, null);
                            }
                            else {
                                ws = new Tuple<nucleusKind, string>(nucleusKind.round, null);
                            }
                    	}
                	}
                	break;
    			}
    			// Any other physicalTabbleSet variant gets the round nucleus.
    			default:
    			{
    				ws = new Tuple<nucleusKind, string>(nucleusKind.round, null);
    				break;
    			}
            }
        }
        else {
            // Any phTabble that is not a Pts is cast to Ptw here, so a third variant
            // would throw InvalidCastException.
            phTabble.Ptw ws_1_0_7_is_ak2 = (phTabble.Ptw)ak;
            switch (ws_1_0_7_is_ak2.Item.Tag) {
    			// Extension conditions, whether positive or negated, show a folder nucleus when
    			// the condition concerns folders and a square otherwise. All other
    			// where-conditions get the round nucleus.
    			case physicalTabbleWhere.Tags.PtwExtensionIs:
    			{
    			    var afs = ((physicalTabbleWhere.PtwExtensionIs)ws_1_0_7_is_ak2.Item);
    			    if (afs.Item.IsLftFolder) {
    					ws = new Tuple<nucleusKind, string>(nucleusKind.isAFolder, null);
                    } else {
                    	ws = new Tuple<nucleusKind, string>(nucleusKind.square, null);
                    }
                    break;
    			}
    			case physicalTabbleWhere.Tags.PtwExtensionIsNot:
    			{
    				var afsn = ((physicalTabbleWhere.PtwExtensionIsNot)ws_1_0_7_is_ak2.Item);
                    if (afsn.Item.IsLftFolder)
                    {
                        ws = new Tuple<nucleusKind, string>(nucleusKind.isAFolder, null);
                    } else {
						ws = new Tuple<nucleusKind, string>(nucleusKind.square, null);
                    } 
                    break;
    			}
    			default:
    			{
    				ws = new Tuple<nucleusKind, string>(nucleusKind.round, null);
    				break;
    			}
            }
        }
        // The && short-circuits, so HasChildrenForDisplay (which can call fail2 when mfp is None)
        // runs only for children of an open tabble. In every other case both this flag and the
        // small-ball brush stay off.
        bool hasSubTabbles = wctpti.Tag == what_canvas_to_put_tabble_into.Tags.WctChildOfOpenTabble && HasChildrenForDisplay(ak, mfp, uid, dat, null);
        // A fresh brush is built from the user's generic color on each call. In other contexts
        // tcBrushSmallBall is set to null.
        System.Windows.Media.SolidColorBrush smallBallBrush = wctpti.Tag == what_canvas_to_put_tabble_into.Tags.WctChildOfOpenTabble ? new System.Windows.Media.SolidColorBrush(
            Tabbles_decl.windowsColorOfColor(uid.udColorGeneric)) : null;
        tc.ak = ak;
        tc.tcNucl = nucl;
        // bg_color_0 is converted to a WPF color here.
        tc.tcColor = Tabbles_decl.windowsColorOfColor(bg_color_0);
        tc.tcShortTextFgBrush = short_text_fg_brush;
        tc.tcTextShort = text_short;
        // Selection and the target canvas are stored on the control's tc_ist state object rather
        // than on the control itself.
        tc.tc_ist.istIsSelected = selected;
        tc.tc_ist.ist_wctpti = wctpti;
        tc.tcBrushSmallBall = smallBallBrush;
        tc.tcLabParent = labParent;
        tc.tcHasSubTabbles = hasSubTabbles;
        tc.tcIsCombinable = combinable;
    }
}
