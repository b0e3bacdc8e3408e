/*
 * Function objects and event-handler adapters that connect a file panel's mouse events and its
 * recent-history menu to search, selection and zoom routines in mainRec, mainSplit1, mainSplit2
 * and MiscAfterDb2. Closure classes store the panel and user data in public fields and forward to
 * a static function when invoked. Add/remove classes attach or detach a given delegate on one
 * panel event. Adapter and factory pairs turn a curried F# function of sender and event args into
 * a WPF mouse delegate. LeftMouseButtonStateHandler reads the shared global
 * MiscAfterDb2.g_left_mouse_button_state_fp on button release, usually resets it to Lmf_released,
 * and then carries out the click action recorded when the button went down.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class mainRec
{

	internal partial class ActivateSearchFpClosureFactory : OptimizedClosures.FSharpFunc<Tabbles_decl.phTabble, Tabbles_decl.HtwaHandle, bool, BelmeVan.wnd_file_panel, FSharpOption<Misc.ctToHighlight>, FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<Tabbles_decl.userData, FSharpFunc<Tabbles_decl.initTabbleElementData, Unit>>>>>
	{
		/// <summary>
		/// Applies only the first five arguments of activateSearchFp and returns a function still
		/// waiting for the reset flag, rebuild flag, user data and element data; nothing runs until
		/// that returned object is invoked.
		/// </summary>
		public override FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<Tabbles_decl.userData, FSharpFunc<Tabbles_decl.initTabbleElementData, Unit>>>> Invoke(Tabbles_decl.phTabble ak, Tabbles_decl.HtwaHandle htwa, bool save_undo_info, BelmeVan.wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight)
		{
			// The factory passes itself along so the invoker keeps a reference back to the closure
			// that created it.
			return new mainRec.ActivateSearchFpInvoker(this, ak, htwa, save_undo_info, fp, ctToHighlight);
		}
	}

	/// <summary>
	/// Second stage of the partial application: holds the five captured arguments and, once given
	/// the last four, calls mainRec.activateSearchFp with all nine in the order that function
	/// declares them.
	/// </summary>
	[Serializable]
	internal class ActivateSearchFpInvoker : OptimizedClosures.FSharpFunc<Misc.reset_file_filter, Misc.forceRebuildTree, Tabbles_decl.userData, Tabbles_decl.initTabbleElementData, Unit>
	{
		/// <summary>
		/// Back reference to the creating factory; Invoke never reads it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public mainRec.ActivateSearchFpClosureFactory ClosureFactory;

		/// <summary>
		/// This field and the four after it hold the captured arguments in activateSearchFp's own
		/// parameter order: tabble, handle, undo flag, panel, optional highlight.
		/// </summary>
		public Tabbles_decl.phTabble ak;

		public Tabbles_decl.HtwaHandle htwa;

		public bool save_undo_info;

		public BelmeVan.wnd_file_panel fp;

		public FSharpOption<Misc.ctToHighlight> ctToHighlight;

		[DebuggerNonUserCode]
		internal ActivateSearchFpInvoker(mainRec.ActivateSearchFpClosureFactory closureFactory, Tabbles_decl.phTabble ak, Tabbles_decl.HtwaHandle htwa, bool save_undo_info, BelmeVan.wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight)
		{
			this.ClosureFactory = closureFactory;
			this.ak = ak;
			this.htwa = htwa;
			this.save_undo_info = save_undo_info;
			this.fp = fp;
			this.ctToHighlight = ctToHighlight;
		}

		/// <summary>
		/// Copies each captured field into a local, then makes a single forwarding call; the
		/// captured state is only read, so the same invoker can be called more than once.
		/// </summary>
		[DebuggerNonUserCode]
		public override Unit Invoke(Misc.reset_file_filter rf, Misc.forceRebuildTree frt, Tabbles_decl.userData uid, Tabbles_decl.initTabbleElementData dat)
		{
			Tabbles_decl.phTabble tabble = ak;

			Tabbles_decl.HtwaHandle handle = htwa;

			bool saveUndo = save_undo_info;

			BelmeVan.wnd_file_panel panel = fp;

			FSharpOption<Misc.ctToHighlight> highlight = ctToHighlight;

			mainRec.activateSearchFp(tabble, handle, saveUndo, panel, highlight, rf, frt, uid, dat);
			// null is how F# unit is represented, so callers expecting Unit accept it.
			return null;
		}
	}

	/// <summary>
	/// Stateless five-argument function that just forwards to createComboSearchFp; it is handed to
	/// fillHistoryMenu as the builder used for combined searches.
	/// </summary>
	[Serializable]
	internal class CreateComboSearchFpAction : OptimizedClosures.FSharpFunc<bool, FSharpList<Misc.AkEntry>, bool, BelmeVan.wnd_file_panel, Tabbles_decl.userData, Unit>
	{
		internal CreateComboSearchFpAction()
		{
		}

		public override Unit Invoke(bool resetTextFilter, FSharpList<Misc.AkEntry> akas, bool save_undo_info, BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid)
		{
			mainRec.createComboSearchFp(resetTextFilter, akas, save_undo_info, fp, uid);
			return null;
		}
	}

	/// <summary>
	/// Routed-event handler that captures the panel and user data; each time it fires it rebuilds
	/// the panel's recent-searches menu.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.Closure)]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	internal sealed class RecentMenuItemClickHandler
	{
		public BelmeVan.wnd_file_panel fp;

		public Tabbles_decl.userData uid;

		public RecentMenuItemClickHandler(BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid)
		{
			this.fp = fp;
			this.uid = uid;
		}

		internal void Invoke(object sender, RoutedEventArgs e)
		{
			// fillHistoryMenu gets three search builders (desktop invoker, file-panel factory,
			// combo action) plus the target menu fp.miRecent and Some(fp) marking the file panel
			// as the target; new builder instances are made on every click.
			mainSplit2.fillHistoryMenu<Misc.ctToHighlight, Misc.ctToHighlight>(new mainRec.ActivateSearchDesktopInvoker(), new mainRec.ActivateSearchFpClosureFactory(), new mainRec.CreateComboSearchFpAction(), this.fp.miRecent, FSharpOption<BelmeVan.wnd_file_panel>.Some(this.fp), this.uid);
		}
	}

	/// <summary>
	/// Subscription function that attaches a given MouseMove delegate to the captured panel; it
	/// pairs with RemoveMouseMoveHandler, which needs the very same delegate instance to detach it.
	/// </summary>
	[Serializable]
	internal class AddMouseMoveHandler : FSharpFunc<MouseEventHandler, Unit>
	{
		public BelmeVan.wnd_file_panel fp;

		internal AddMouseMoveHandler(BelmeVan.wnd_file_panel fp)
		{
			this.fp = fp;
		}

		public override Unit Invoke(MouseEventHandler eventDelegate)
		{
			this.fp.MouseMove += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Detaching counterpart of AddMouseMoveHandler for the same panel event.
	/// </summary>
	[Serializable]
	internal class RemoveMouseMoveHandler : FSharpFunc<MouseEventHandler, Unit>
	{
		public BelmeVan.wnd_file_panel fp;

		internal RemoveMouseMoveHandler(BelmeVan.wnd_file_panel fp)
		{
			this.fp = fp;
		}

		public override Unit Invoke(MouseEventHandler eventDelegate)
		{
			this.fp.MouseMove -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Wraps a curried F# function of sender and MouseEventArgs so it can be used where a
	/// MouseEventHandler delegate is required.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.Closure)]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	internal sealed class MouseEventHandlerAdapter
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback;

		public MouseEventHandlerAdapter(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, MouseEventArgs e)
		{
			// InvokeFast passes both arguments in one call instead of applying sender first and
			// then calling the intermediate function with the args.
			FSharpFunc<object, MouseEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
		}
	}

	/// <summary>
	/// Creates a new adapter and delegate on every call, so two calls with the same callback give
	/// delegates that are not equal; the instance that was attached must be kept if it is to be
	/// removed later.
	/// </summary>
	[Serializable]
	internal class MouseEventHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler>
	{
		internal MouseEventHandlerFactory3()
		{
		}

		public override MouseEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
		{
			return new MouseEventHandler(new mainRec.MouseEventHandlerAdapter(callback).Invoke);
		}
	}

	/// <summary>
	/// Mouse-move handler closure: forwards each event to onMouseMovedFp, passing the event args
	/// first and then the captured panel.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.Closure)]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	internal sealed class MouseMovedHandler
	{
		public BelmeVan.wnd_file_panel fp;

		public MouseMovedHandler(BelmeVan.wnd_file_panel fp)
		{
			this.fp = fp;
		}

		internal void Invoke(object sender, MouseEventArgs e)
		{
			MiscAfterDb2.onMouseMovedFp(e, this.fp);
		}
	}

	/// <summary>
	/// Attaches a delegate to the panel's PreviewMouseLeftButtonUp event; the preview event lets
	/// the release be seen before child elements handle it.
	/// </summary>
	[Serializable]
	internal class AddPreviewLeftButtonUpHandler : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		public BelmeVan.wnd_file_panel fp;

		internal AddPreviewLeftButtonUpHandler(BelmeVan.wnd_file_panel fp)
		{
			this.fp = fp;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			this.fp.PreviewMouseLeftButtonUp += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Detaching counterpart for PreviewMouseLeftButtonUp; it must be given the same delegate
	/// instance that was attached.
	/// </summary>
	[Serializable]
	internal class RemovePreviewLeftButtonUpHandler : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		public BelmeVan.wnd_file_panel fp;

		internal RemovePreviewLeftButtonUpHandler(BelmeVan.wnd_file_panel fp)
		{
			this.fp = fp;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			this.fp.PreviewMouseLeftButtonUp -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Same adapter pattern as MouseEventHandlerAdapter, for MouseButtonEventArgs and
	/// MouseButtonEventHandler.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.Closure)]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	internal sealed class MouseButtonEventAdapter
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

		public MouseButtonEventAdapter(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, MouseButtonEventArgs e)
		{
			FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
		}
	}

	/// <summary>
	/// Builds a fresh MouseButtonEventHandler around a new adapter on each call.
	/// </summary>
	[Serializable]
	internal class MouseButtonEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
	{
		internal MouseButtonEventHandlerFactory()
		{
		}

		public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
		{
			return new MouseButtonEventHandler(new mainRec.MouseButtonEventAdapter(callback).Invoke);
		}
	}

	/// <summary>
	/// Stateless forwarder to fillMenuWithTabblesOfCt; the nested fill function is passed through
	/// untouched. Its body matches FillTabbleContextMenuAction, and each is used by a different
	/// release branch.
	/// </summary>
	[Serializable]
	internal class FillTabbleContextMenuFunc : OptimizedClosures.FSharpFunc<ContextMenu, Tabbles_decl.ctInDbFormat, BelmeVan.wnd_file_panel, Tabbles_decl.userData, FSharpFunc<Tabbles_decl.userData, FSharpFunc<MenuItem, FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<BelmeVan.wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>>>, Unit>
	{
		internal FillTabbleContextMenuFunc()
		{
		}

		public override Unit Invoke(ContextMenu mi, Tabbles_decl.ctInDbFormat ct, BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid, FSharpFunc<Tabbles_decl.userData, FSharpFunc<MenuItem, FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<BelmeVan.wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>>> fillTabbleContextMenu2)
		{
			mainSplit2.fillMenuWithTabblesOfCt(mi, ct, fp, uid, fillTabbleContextMenu2);
			return null;
		}
	}

	/// <summary>
	/// Replaces fp.selected_cts with the given list outright, without merging it with the current
	/// selection.
	/// </summary>
	[Serializable]
	internal class SetSelectedCtsFunc : OptimizedClosures.FSharpFunc<FSharpList<Tabbles_decl.ctInDbFormat>, BelmeVan.wnd_file_panel, Unit>
	{
		internal SetSelectedCtsFunc()
		{
		}

		public override Unit Invoke(FSharpList<Tabbles_decl.ctInDbFormat> sf, BelmeVan.wnd_file_panel fp)
		{
			fp.selected_cts = sf;
			return null;
		}
	}

	/// <summary>
	/// Shows the dialog that lists and resolves database files not found on disk; passed to
	/// selectOrDeselectFile on the file-drag release branch.
	/// </summary>
	[Serializable]
	internal class ShowShadowFilesDialogFunc : FSharpFunc<FSharpList<Tabbles_decl.fileInDbFormat>, Unit>
	{
		internal ShowShadowFilesDialogFunc()
		{
		}

		public override Unit Invoke(FSharpList<Tabbles_decl.fileInDbFormat> files_not_found)
		{
			MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(files_not_found);
			return null;
		}
	}

	/// <summary>
	/// Forwards to aggiorna_pic_nel_viewer for the given viewer; passed to zoomIfi as the refresh
	/// step.
	/// </summary>
	[Serializable]
	internal class RefreshPicInViewerFunc : FSharpFunc<BelmeVan.wnd_image_viewer, Unit>
	{
		internal RefreshPicInViewerFunc()
		{
		}

		public override Unit Invoke(BelmeVan.wnd_image_viewer vi)
		{
			mainSplit1.aggiorna_pic_nel_viewer(vi);
			return null;
		}
	}

	/// <summary>
	/// Same body as ShowShadowFilesDialogFunc; this instance is handed to zoomIfi.
	/// </summary>
	[Serializable]
	internal class ShowShadowFilesDialogAction : FSharpFunc<FSharpList<Tabbles_decl.fileInDbFormat>, Unit>
	{
		internal ShowShadowFilesDialogAction()
		{
		}

		public override Unit Invoke(FSharpList<Tabbles_decl.fileInDbFormat> files_not_found)
		{
			MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(files_not_found);
			return null;
		}
	}

	/// <summary>
	/// Duplicate of FillTabbleContextMenuFunc, used by the rectangle-selection branch.
	/// </summary>
	[Serializable]
	internal class FillTabbleContextMenuAction : OptimizedClosures.FSharpFunc<ContextMenu, Tabbles_decl.ctInDbFormat, BelmeVan.wnd_file_panel, Tabbles_decl.userData, FSharpFunc<Tabbles_decl.userData, FSharpFunc<MenuItem, FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<BelmeVan.wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>>>, Unit>
	{
		internal FillTabbleContextMenuAction()
		{
		}

		public override Unit Invoke(ContextMenu mi, Tabbles_decl.ctInDbFormat ct, BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid, FSharpFunc<Tabbles_decl.userData, FSharpFunc<MenuItem, FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<BelmeVan.wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>>> fillTabbleContextMenu2)
		{
			mainSplit2.fillMenuWithTabblesOfCt(mi, ct, fp, uid, fillTabbleContextMenu2);
			return null;
		}
	}

	/// <summary>
	/// Duplicate of SetSelectedCtsFunc; like it, it overwrites the panel's selected list.
	/// </summary>
	[Serializable]
	internal class SetSelectedCtsAction : OptimizedClosures.FSharpFunc<FSharpList<Tabbles_decl.ctInDbFormat>, BelmeVan.wnd_file_panel, Unit>
	{
		internal SetSelectedCtsAction()
		{
		}

		public override Unit Invoke(FSharpList<Tabbles_decl.ctInDbFormat> sf, BelmeVan.wnd_file_panel fp)
		{
			fp.selected_cts = sf;
			return null;
		}
	}

	/// <summary>
	/// Duplicate shadow-files dialog forwarder, used by the rectangle-selection branch.
	/// </summary>
	[Serializable]
	internal class ShowShadowFilesDialogHandler : FSharpFunc<FSharpList<Tabbles_decl.fileInDbFormat>, Unit>
	{
		internal ShowShadowFilesDialogHandler()
		{
		}

		public override Unit Invoke(FSharpList<Tabbles_decl.fileInDbFormat> files_not_found)
		{
			MiscAfterDb2.showDialogWhichDisplaysAndSolvesShadowFiles(files_not_found);
			return null;
		}
	}

	/// <summary>
	/// Unit-to-unit thunk that captures what the tree-click branch worked out, so the search can be
	/// run later through Misc.execInThread.
	/// </summary>
	[Serializable]
	internal class ActivateSearchFpThunk : FSharpFunc<Unit, Unit>
	{
		public BelmeVan.wnd_file_panel fp;

		public Tabbles_decl.userData uid;

		public BelmeVan.ISelectableTabble ist_cliccato;

		public Tabbles_decl.HtwaHandle ht;

		internal ActivateSearchFpThunk(BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid, BelmeVan.ISelectableTabble ist_cliccato, Tabbles_decl.HtwaHandle ht)
		{
			this.fp = fp;
			this.uid = uid;
			this.ist_cliccato = ist_cliccato;
			this.ht = ht;
		}

		public override Unit Invoke(Unit unitVar0)
		{
			// A null FSharpOption is F# None, so no item is highlighted by this search.
			FSharpOption<Misc.ctToHighlight> highlight = null;

			// Runs the search with undo info saved, the file filter reset and no forced tree
			// rebuild, using the clicked tabble's own ak and dat.
			mainRec.activateSearchFp(this.ist_cliccato.ist_ak, this.ht, true, this.fp, highlight, Misc.reset_file_filter.Rf_reset_filter, Misc.forceRebuildTree.ForceRebuildTreeNo, this.uid, this.ist_cliccato.ist_dat);
			return null;
		}
	}

	/// <summary>
	/// Left-button-release handler for the file panel; what it does depends on the press state
	/// stored globally when the button went down.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.Closure)]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	internal sealed class LeftMouseButtonStateHandler
	{
		public BelmeVan.wnd_file_panel fp;

		public Tabbles_decl.userData uid;

		public LeftMouseButtonStateHandler(BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid)
		{
			this.fp = fp;
			this.uid = uid;
		}

		internal void Invoke(object sender, MouseButtonEventArgs e)
		{
			// The global is read once into a local, so later assignments to it inside this handler
			// do not change which branch runs.
			MiscAfterDb2.left_mouse_button_state_fp state = MiscAfterDb2.g_left_mouse_button_state_fp;

			// Tag identifies the union case; the casts in each branch name it. Cases 2, 3, 4 and
			// the default reset the global to released, while 0 and 1 leave it unchanged.
			switch (state.Tag)
			{
			// Tag 0: nothing to do, and the global state is left as it is.
			case 0:
				{
					break;
				}
			// Tag 1: a tabble was pressed but not dragged, so the release toggles its selection,
			// with the tuple's second item passed before the first.
			case 1:
				{
					MiscAfterDb2.left_mouse_button_state_fp.Lmf_pressed_maybe_dragging_tabble draggingTabble = (MiscAfterDb2.left_mouse_button_state_fp.Lmf_pressed_maybe_dragging_tabble)state;

					mainSplit1.selectOrDeselectTabble(draggingTabble.item.Item2, draggingTabble.item.Item1, this.fp);

					break;
				}
			case 2:
				{
					// Tag 2: a tree node was pressed without dragging, which counts as a click
					// that runs a search for that tabble.
					MiscAfterDb2.left_mouse_button_state_fp.Lmf_pressed_maybe_dragging_tabble_tree draggingTree = (MiscAfterDb2.left_mouse_button_state_fp.Lmf_pressed_maybe_dragging_tabble_tree)state;

					BelmeVan.ISelectableTabble ist_cliccato = draggingTree.item.Item1;

					// Cleared before the following work, so the state no longer reports a press
					// while the node is selected and the search is queued.
					MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.Lmf_released;

					Misc.fpTreeSelectNodeWithIst(ist_cliccato, this.fp);

					// Misc.p00 moved from the tabble's element into canvas_anim coordinates gives
					// the position used for the tabble's menu placement.
					Point point = ist_cliccato.ist_uiel.TranslatePoint(Misc.p00, this.fp.canvas_anim);

					Misc.AkEntry new_aka = new Misc.AkEntry(ist_cliccato.ist_ak, Tabbles_decl.what_canvas_to_put_tabble_into.WctTreeFp, Misc.TabbleMenuPlacement.NewAkpFilePanel(point), ist_cliccato.ist_dat);

					// The handle is computed here from the new entry and the panel, then captured
					// by the thunk.
					Tabbles_decl.HtwaHandle ht = Misc.htwaOfAka(new_aka, FSharpOption<BelmeVan.wnd_file_panel>.Some(this.fp));

					// The search itself is handed to Misc.execInThread; this handler does not wait
					// for it.
					Misc.execInThread.Invoke(new mainRec.ActivateSearchFpThunk(this.fp, this.uid, ist_cliccato, ht));

					break;
				}
			case 3:
				{
					// Tag 3: the press might have started a rubber-band selection; item2 records
					// what to do if no rectangle was drawn.
					MiscAfterDb2.left_mouse_button_state_fp.Lmf_pressed_maybe_drawing_file_and_tabble_sel drawing = (MiscAfterDb2.left_mouse_button_state_fp.Lmf_pressed_maybe_drawing_file_and_tabble_sel)state;

					MiscAfterDb2.what_to_do_if_i_dont_draw_file_selection toDo = drawing.item2;

					MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.Lmf_released;

					// Sub-tags: 0 nothing, 1 open the panel's context menu, 2 click on empty area,
					// 3 toggle a file, 4 toggle a tabble.
					switch (toDo.Tag)
					{
					case 0:
						{
							break;
						}
					case 1:
						{
							mainRec.openFilePanelContextMenu(this.fp, this.uid);

							break;
						}
					case 2:
						{
							mainSplit1.file_panel_cliccato_nel_vuoto(this.fp);

							break;
						}
					case 3:
						{
							MiscAfterDb2.what_to_do_if_i_dont_draw_file_selection.Wtdfs_select_or_deselect_file selectFile = (MiscAfterDb2.what_to_do_if_i_dont_draw_file_selection.Wtdfs_select_or_deselect_file)toDo;

							mainRec.selectOrDeselectFile(selectFile.item, this.fp, new mainRec.FillTabbleContextMenuAction(), new mainRec.SetSelectedCtsAction(), new mainRec.ShowShadowFilesDialogHandler(), this.uid);

							break;
						}
					case 4:
						{
							MiscAfterDb2.what_to_do_if_i_dont_draw_file_selection.Wtdfs_select_or_deselect_tabble selectTabble = (MiscAfterDb2.what_to_do_if_i_dont_draw_file_selection.Wtdfs_select_or_deselect_tabble)toDo;

							BelmeVan.ISelectableTabble ist = selectTabble.item;

							// The tabble's own ist_wctpti value is passed together with the tabble
							// itself.
							mainSplit1.selectOrDeselectTabble(ist.ist_wctpti, ist, this.fp);

							break;
						}
					}
					break;
				}
			// Tag 4: a selection rectangle was being drawn, so the release hides the volatile
			// rectangle, resets the state and restores the arrow cursor on svFiles.
			case 4:
				{
					this.fp.rect_selected_files_volatile_.Visibility = Visibility.Collapsed;

					MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.Lmf_released;

					this.fp.svFiles.Cursor = Cursors.Arrow;

					break;
				}
			// Every other tag is handled above, so this branch only expects a file-drag press; any
			// unexpected tag would make this cast throw InvalidCastException.
			default:
				{
					MiscAfterDb2.left_mouse_button_state_fp.Lmf_pressed_maybe_dragging_file draggingFile = (MiscAfterDb2.left_mouse_button_state_fp.Lmf_pressed_maybe_dragging_file)state;

					MiscAfterDb2.what_to_do_if_i_dont_drag_file2 wtdf_to_do_considering_i_clicked = draggingFile.item.Item3;

					MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.Lmf_released;

					// The as-cast tests for the select case; anything else is treated as a zoom
					// request and cast directly.
					MiscAfterDb2.what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file selectFile = wtdf_to_do_considering_i_clicked as MiscAfterDb2.what_to_do_if_i_dont_drag_file2.Wtdf_select_or_deselect_file;

					if (selectFile != null)
					{
						mainRec.selectOrDeselectFile(selectFile.item, this.fp, new mainRec.FillTabbleContextMenuFunc(), new mainRec.SetSelectedCtsFunc(), new mainRec.ShowShadowFilesDialogFunc(), this.uid);
					}
					else
					{
						MiscAfterDb2.what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture zoomPicture = (MiscAfterDb2.what_to_do_if_i_dont_drag_file2.Wtdf_zoom_picture)wtdf_to_do_considering_i_clicked;

						mainRec.zoomIfi(zoomPicture.item, this.fp, new mainRec.RefreshPicInViewerFunc(), new mainRec.ShowShadowFilesDialogAction());
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Attaches a delegate to the panel's PreviewMouseRightButtonDown event.
	/// </summary>
	[Serializable]
	internal class AddPreviewRightButtonDownHandler : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		public BelmeVan.wnd_file_panel fp;

		internal AddPreviewRightButtonDownHandler(BelmeVan.wnd_file_panel fp)
		{
			this.fp = fp;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			this.fp.PreviewMouseRightButtonDown += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Detaching counterpart for PreviewMouseRightButtonDown; it needs the exact delegate instance
	/// that was attached.
	/// </summary>
	[Serializable]
	internal class RemovePreviewRightButtonDownHandler : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		public BelmeVan.wnd_file_panel fp;

		internal RemovePreviewRightButtonDownHandler(BelmeVan.wnd_file_panel fp)
		{
			this.fp = fp;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			this.fp.PreviewMouseRightButtonDown -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Adapter that exposes a curried F# callback as a MouseButtonEventHandler target, with the
	/// same shape as MouseButtonEventAdapter.
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.Closure)]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	internal sealed class MouseButtonDelegateAdapter
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

		public MouseButtonDelegateAdapter(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, MouseButtonEventArgs e)
		{
			FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
		}
	}

	[Serializable]
	internal partial class MouseButtonDelegateFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
	{
		/// <summary>
		/// The factory keeps no fields, so one instance can be shared and reused.
		/// </summary>
		internal MouseButtonDelegateFactory()
		{
		}
	}
}
