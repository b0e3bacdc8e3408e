/*
 * Builds the items of a quick tag-selection dialog's recent list and wires their mouse handlers,
 * all as F# function objects and delegate holders. RecentTabblesLoader collects the tree items its
 * generator yields for the selector ts and the matching tags to show. TabbleTreeItemBuilder turns
 * one tag into a list item, and RecentListItemAdder appends that item to lv_recenti. On each item,
 * a preview right-click opens the quick-dialog context menu, and a left click on its border puts a
 * copy into the chosen panel; a left click on that copy takes it out again. The subscriber,
 * unsubscriber and factory classes give RuntimeHelpers.CreateEvent the add, remove and wrap steps
 * it needs to expose one WPF mouse event as an F# event.
 */
using Db;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using static Tabbles_decl;
using BelmeVan;

using Unit = Microsoft.FSharp.Core.Unit;

// Note: The name mainRec comes from the F# module of the same name.

public static partial class mainRec
{
	internal partial class RecentTabblesLoader : FSharpFunc<Unit, Tuple<FSharpList<logicalTabbleWithInitData>, FSharpList<ucTabbleTree>>>
	{
		/// <summary>
		/// Stores the filter flag, the selector and the tags that matched the typed pattern;
		/// nothing is computed until Invoke runs.
		/// </summary>
		internal RecentTabblesLoader(bool devoVedereSoloTabbleNormaliLocali, uc_quick_tabble_selector ts, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat)
		{
			this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
			this.ts = ts;
			this.aks_che_matchano_col_pat = aks_che_matchano_col_pat;
		}

		/// <summary>
		/// Takes F# unit and returns a pair: the tags to show first, then the tree items drawn from
		/// ts.
		/// </summary>
		public override Tuple<FSharpList<logicalTabbleWithInitData>, FSharpList<ucTabbleTree>> Invoke(Unit unitVar0)
		{
			// SeqModule.ToList walks the generator's sequence once and turns it into an immutable
			// F# list. The list is taken before any filtering and does not depend on the flag. It
			// has the same type as the kitsInAtb lists that TabbleTreeItemBuilder and
			// IndexedTabbleAction receive.
			var kitsInAtb = SeqModule.ToList<ucTabbleTree>(new TreeTabbleSequenceGenerator(ts, null, null, null, null, 0, null));
			FSharpList<logicalTabbleWithInitData> visibleAks;
			// When only normal local tags are to be shown, the matching list is filtered with IsPtsTabblePredicate.
			// Otherwise every matching tag is passed through unchanged.
			if (devoVedereSoloTabbleNormaliLocali)
			{
				visibleAks = ListModule.Filter<logicalTabbleWithInitData>(new IsPtsTabblePredicate(), aks_che_matchano_col_pat);
			}
			else
			{
				visibleAks = aks_che_matchano_col_pat;
			}
			// If the filter removes every tag, the first element is the empty F# list, not null.
			return new Tuple<FSharpList<logicalTabbleWithInitData>, FSharpList<ucTabbleTree>>(visibleAks, kitsInAtb);
		}
	}

	/// <summary>
	/// F# unit function that empties the recent list view, for example before it is filled again.
	/// </summary>
	[Serializable]
	internal class RecentListClear : FSharpFunc<Unit, Unit>
	{
		public System.Windows.Controls.ListView lv_recenti;

		internal RecentListClear(System.Windows.Controls.ListView lv_recenti)
		{
			this.lv_recenti = lv_recenti;
		}

		public override Unit Invoke(Unit unitVar0)
		{
			lv_recenti.Items.Clear();
			// F# represents the unit value as null, so returning null here is the normal unit
			// result.
			return null;
		}
	}

	/// <summary>
	/// Add step for CreateEvent: attaches a delegate to the tunnelling PreviewMouseRightButtonDown
	/// of one tree item.
	/// </summary>
	[Serializable]
	internal class PreviewRightClickSubscriber : FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Unit>
	{
		public ucTabbleTree kit;

		internal PreviewRightClickSubscriber(ucTabbleTree kit)
		{
			this.kit = kit;
		}

		/// <summary>
		/// Takes the delegate and subscribes it; the matching unsubscriber below must be given the
		/// same delegate instance to detach it.
		/// </summary>
		public override Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
		{
			kit.PreviewMouseRightButtonDown += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Remove step paired with PreviewRightClickSubscriber for the same item.
	/// </summary>
	[Serializable]
	internal class PreviewRightClickUnsubscriber : FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Unit>
	{
		public ucTabbleTree kit;

		internal PreviewRightClickUnsubscriber(ucTabbleTree kit)
		{
			this.kit = kit;
		}

		public override Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
		{
			kit.PreviewMouseRightButtonDown -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Holds an F# curried handler so it can be exposed as a MouseButtonEventHandler through the
	/// Invoke method.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	[CompilationMapping(SourceConstructFlags.Closure)]
	internal sealed class MouseButtonHandlerInvoker
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback;

		public MouseButtonHandlerInvoker(FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		/// <summary>
		/// InvokeFast passes sender and args in one call when callback is an optimized two-argument
		/// closure, and applies them one at a time otherwise.
		/// </summary>
		internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			FSharpFunc<object, System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	/// <summary>
	/// Wrap step for CreateEvent: turns an F# handler of sender then args into a WPF delegate.
	/// AddHandler, as called in this file, takes a ready delegate, so this wrap is used only when a
	/// handler is given as an F# function.
	/// </summary>
	[Serializable]
	internal class MouseButtonHandlerFactory8 : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>>, System.Windows.Input.MouseButtonEventHandler>
	{
		internal MouseButtonHandlerFactory8()
		{
		}

		public override System.Windows.Input.MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
		{
			return new System.Windows.Input.MouseButtonEventHandler(new MouseButtonHandlerInvoker(callback).Invoke);
		}
	}

	/// <summary>
	/// Unit-to-unit function that does nothing; it is passed to openTabbleContextMenu2 where a
	/// callback is required but no follow-up action is wanted.
	/// </summary>
	[Serializable]
	internal class NoOpAction4 : FSharpFunc<Unit, Unit>
	{
		internal NoOpAction4()
		{
		}

		public override Unit Invoke(Unit a)
		{
			return null;
		}
	}

	/// <summary>
	/// Preview right-click handler for one recent-list item; it captures the list, the dialog
	/// window, the user and the tag the item stands for.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	[CompilationMapping(SourceConstructFlags.Closure)]
	internal sealed class RecentItemClickHandler
	{
		public System.Windows.Controls.ListView lv_recenti;

		public System.Windows.Window dialog_win;

		public userData uid;

		public phTabble ak;

		public initTabbleElementData dat;

		public ucTabbleTree kit;

		public RecentItemClickHandler(System.Windows.Controls.ListView lv_recenti, System.Windows.Window dialog_win, userData uid, phTabble ak, initTabbleElementData dat, ucTabbleTree kit)
		{
			this.lv_recenti = lv_recenti;
			this.dialog_win = dialog_win;
			this.uid = uid;
			this.ak = ak;
			this.dat = dat;
			this.kit = kit;
		}

		/// <summary>
		/// Does not set e.Handled, so the right-button event keeps travelling after the menu call.
		/// </summary>
		internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Selects the clicked item first, so the list shows which entry the menu refers to.
			lv_recenti.SelectedItem = kit;
			// The menu data and the entry list each hold exactly this one tag, paired with its
			// init data.
			FSharpList<logicalTabbleWithInitData> tabbles = FSharpList<logicalTabbleWithInitData>.Cons(new logicalTabbleWithInitData(ak, dat), FSharpList<logicalTabbleWithInitData>.Empty);
			// The entry is marked for the dialog canvas with AkpOther placement, which ties the
			// menu to the quick dialog rather than the main canvas.
			FSharpList<Misc.AkEntry> akEntries = FSharpList<Misc.AkEntry>.Cons(new Misc.AkEntry(ak, what_canvas_to_put_tabble_into.Wctpti_dialog, Misc.TabbleMenuPlacement.AkpOther, dat), FSharpList<Misc.AkEntry>.Empty);
			Misc.DialogMenuData menuData = new Misc.DialogMenuData(null, dialog_win, tabbles);
			// The null arguments and NoOpAction4 leave those parts of the menu call empty; the
			// quick_dialog menu kind carries the window and tag list built above.
			openTabbleContextMenu2(akEntries, null, Misc.tabble_menu_kind.NewTkm_quick_dialog(menuData), null, new NoOpAction4(), uid);
		}
	}

	/// <summary>
	/// Add step for CreateEvent: attaches a delegate to MouseLeftButtonDown of a Border;
	/// TabbleTreeItemBuilder passes the item's border_item.
	/// </summary>
	[Serializable]
	internal class LeftClickSubscriber : FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public System.Windows.Controls.Border eventTarget;

		internal LeftClickSubscriber(System.Windows.Controls.Border eventTarget)
		{
			this.eventTarget = eventTarget;
		}

		public override Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
		{
			eventTarget.MouseLeftButtonDown += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Remove step paired with LeftClickSubscriber for the same Border.
	/// </summary>
	[Serializable]
	internal class LeftClickUnsubscriber : FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public System.Windows.Controls.Border eventTarget;

		internal LeftClickUnsubscriber(System.Windows.Controls.Border eventTarget)
		{
			this.eventTarget = eventTarget;
		}

		public override Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
		{
			eventTarget.MouseLeftButtonDown -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Same bridge as MouseButtonHandlerInvoker, used for the left-click event on an item's border.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	[CompilationMapping(SourceConstructFlags.Closure)]
	internal sealed class LeftClickHandlerInvoker
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback;

		public LeftClickHandlerInvoker(FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			FSharpFunc<object, System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	/// <summary>
	/// Wrap step for the border left-click event, building the delegate from a
	/// LeftClickHandlerInvoker.
	/// </summary>
	[Serializable]
	internal class LeftClickHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>>, System.Windows.Input.MouseButtonEventHandler>
	{
		internal LeftClickHandlerFactory2()
		{
		}

		public override System.Windows.Input.MouseButtonEventHandler 
		Invoke(FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
		{
			return new System.Windows.Input.MouseButtonEventHandler(new LeftClickHandlerInvoker(callback).Invoke);
		}
	}

	/// <summary>
	/// Add step for CreateEvent on MouseLeftButtonDown of a copy placed in the chosen panel.
	/// </summary>
	[Serializable]
	internal class ItemLeftClickSubscriber : FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Unit>
	{
		public ucTabbleTree new_item;

		internal ItemLeftClickSubscriber(ucTabbleTree new_item)
		{
			this.new_item = new_item;
		}

		public override Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
		{
			new_item.MouseLeftButtonDown += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Remove step paired with ItemLeftClickSubscriber for the same copy.
	/// </summary>
	[Serializable]
	internal class ItemLeftClickUnsubscriber : FSharpFunc<System.Windows.Input.MouseButtonEventHandler, Unit>
	{
		public ucTabbleTree new_item;

		internal ItemLeftClickUnsubscriber(ucTabbleTree new_item)
		{
			this.new_item = new_item;
		}

		public override Unit Invoke(System.Windows.Input.MouseButtonEventHandler eventDelegate)
		{
			new_item.MouseLeftButtonDown -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Same bridge again, used for the left click on a chosen copy.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	[CompilationMapping(SourceConstructFlags.Closure)]
	internal sealed class ItemClickHandlerInvoker
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback;

		public ItemClickHandlerInvoker(FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			FSharpFunc<object, System.Windows.Input.MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	[Serializable]
	internal class ItemClickHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>>, System.Windows.Input.MouseButtonEventHandler>
	{
		internal ItemClickHandlerFactory2()
		{
		}

		public override System.Windows.Input.MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
		{
			return new System.Windows.Input.MouseButtonEventHandler(new ItemClickHandlerInvoker(callback).Invoke);
		}
	}

	/// <summary>
	/// Left-click handler on a copy in the chosen panel; clicking it takes that tag back out of the
	/// chosen set.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	[CompilationMapping(SourceConstructFlags.Closure)]
	internal sealed class QuickDialogItemRemover
	{
		public System.Windows.Controls.Panel wp_tabbles;

		public uc_quick_tabble_selector ts;

		public arrange_mode_quick_dialog arm;

		public userData uid;

		public ucTabbleTree new_item;

		public QuickDialogItemRemover(System.Windows.Controls.Panel wp_tabbles, uc_quick_tabble_selector ts, arrange_mode_quick_dialog arm, userData uid, ucTabbleTree new_item)
		{
			this.wp_tabbles = wp_tabbles;
			this.ts = ts;
			this.arm = arm;
			this.uid = uid;
			this.new_item = new_item;
		}

		/// <summary>
		/// The animation call comes before the panel removal and takes new_item while it is still
		/// in wp_tabbles.
		/// </summary>
		internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			animateTabbleRemovedFromQuickDialog(new_item, ts, arm, uid);
			wp_tabbles.Children.Remove(new_item);
			// After removal, UpdateChosenTabblesMenuButton and wnd_riattiva_gli_item_che_lo_richiedono run in the reverse
			// order of the adder. If their order matters, keep the two handlers in step.
			UpdateChosenTabblesMenuButton(ts, null);
			// Runs after UpdateChosenTabblesMenuButton, so by then the panel no longer holds the
			// removed copy.
			mainSplit2.wnd_riattiva_gli_item_che_lo_richiedono(ts);
		}
	}

	/// <summary>
	/// Left-click handler on a recent item's border; kit is the list item clicked, and the rest is
	/// what a chosen copy needs.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[SpecialName]
	[CompilationMapping(SourceConstructFlags.Closure)]
	internal sealed class QuickDialogItemAdder
	{
		public System.Windows.Controls.Panel wp_tabbles;

		public uc_quick_tabble_selector ts;

		public arrange_mode_quick_dialog arm;

		public userData uid;

		public phTabble ak;

		public initTabbleElementData dat;

		public string tname;

		public ucTabbleTree kit;

		public QuickDialogItemAdder(System.Windows.Controls.Panel wp_tabbles, uc_quick_tabble_selector ts, arrange_mode_quick_dialog arm, userData uid, phTabble ak, initTabbleElementData dat, string tname, ucTabbleTree kit)
		{
			this.wp_tabbles = wp_tabbles;
			this.ts = ts;
			this.arm = arm;
			this.uid = uid;
			this.ak = ak;
			this.dat = dat;
			this.tname = tname;
			this.kit = kit;
		}

		internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Only items with opacity above 0.5 can be added; a dimmed item takes the click but
			// adds nothing. attivaODisattivaKitASecondaSeEInAtb dims the items that are already
			// chosen, when the item is built and whenever the chosen ones change.
			if (kit.Opacity > 0.5)
			{
				// The copy uses tname, the readable name worked out by TabbleTreeItemBuilder, so
				// the copy and the list item show the same text.
				ucTabbleTree newItem = new ucTabbleTree(tname, ak, what_canvas_to_put_tabble_into.Wctpti_dialog, labParentsForMoving.LpNotAvailable, dat);
				MiscAfterDb.initUcTabbleTree(newItem);
				// A new tag element is built instead of reusing the list item's icon, because a
				// WPF element can only have one parent and that icon already sits in the list
				// item.
				TabbleControl tabbleControl = uiCreateTabbleElementOfAk<object>(ak, labParentsForMoving.LpNotAvailable, what_canvas_to_put_tabble_into.Wctpti_dialog, false, null, null, false, uid, dat);
				newItem.border_icon.Child = tabbleControl.uiel;
				// Wires the copy so that its own left click runs QuickDialogItemRemover, which
				// removes exactly this copy from wp_tabbles.
				Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new ItemLeftClickSubscriber(newItem), new ItemLeftClickUnsubscriber(newItem), new ItemClickHandlerFactory2()).AddHandler(new System.Windows.Input.MouseButtonEventHandler(new QuickDialogItemRemover(wp_tabbles, ts, arm, uid, newItem).Invoke));
				// The count is read before the add. If it was 0, this copy is the first chosen tag
				// and the border flash below draws attention to the panel; a count of 2, for
				// example, skips the flash.
				int countBefore = ts.wp_tabbles.Children.Count;
				int addedIndex = wp_tabbles.Children.Add(newItem);
				// Once the panel holds the new item, the items that depend on the chosen set are
				// re-enabled. UpdateChosenTabblesMenuButton then runs for ts.
				mainSplit2.wnd_riattiva_gli_item_che_lo_richiedono(ts);
				UpdateChosenTabblesMenuButton(ts, null);
				if (countBefore == 0)
				{
					// The flash targets ts.border_flash, with 3 as the numeric argument and the
					// low intensity level.
					Misc.fai_lampeggiare_bordo(Misc.bordo_o_rett.NewBor_border(ts.border_flash), 3d, Misc.flash_max_intensity.Fmi_low, false);
				}
				// Scrolls the panel, if it scrolls, so the new copy can be seen.
				newItem.BringIntoView();
				// Animates from the clicked list item kit toward the new copy, using kit's own tag
				// fields.
				animateTabbleAddedToQuickDialog(kit, kit.m_ak, kit.m_ak_str, ts, newItem, uid);
			}
			// Set on both paths, so a click on a dimmed item is also consumed and does not bubble
			// to the item's ancestors.
			e.Handled = true;
		}
	}

	/// <summary>
	/// Builds one recent-list item for tag ak with init data dat, and wires both of its click
	/// handlers.
	/// </summary>
	[Serializable]
	internal class TabbleTreeItemBuilder : FSharpFunc<Unit, ucTabbleTree>
	{
		public System.Windows.Controls.ListView lv_recenti;

		public System.Windows.Controls.Panel wp_tabbles;

		public uc_quick_tabble_selector ts;

		/// <summary>
		/// True when the user has typed a pattern; it turns on bolding here and first-item
		/// selection in RecentListItemAdder.
		/// </summary>
		public bool ho_digitato_qualcosa;

		public string pat;

		public Misc.matching_criterion mc;

		public System.Windows.Window dialog_win;

		public arrange_mode_quick_dialog arm;

		public userData uid;

		public FSharpList<ucTabbleTree> kitsInAtb;

		public phTabble ak;

		public initTabbleElementData dat;

		/// <summary>
		/// Icon element placed into the item; it becomes a child of this item's border_icon, so it
		/// cannot also be placed elsewhere.
		/// </summary>
		public System.Windows.FrameworkElement ball;

		internal TabbleTreeItemBuilder(System.Windows.Controls.ListView lv_recenti, System.Windows.Controls.Panel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat, Misc.matching_criterion mc, System.Windows.Window dialog_win, arrange_mode_quick_dialog arm, userData uid, FSharpList<ucTabbleTree> kitsInAtb, phTabble ak, initTabbleElementData dat, System.Windows.FrameworkElement ball)
		{
			this.lv_recenti = lv_recenti;
			this.wp_tabbles = wp_tabbles;
			this.ts = ts;
			this.ho_digitato_qualcosa = ho_digitato_qualcosa;
			this.pat = pat;
			this.mc = mc;
			this.dialog_win = dialog_win;
			this.arm = arm;
			this.uid = uid;
			this.kitsInAtb = kitsInAtb;
			this.ak = ak;
			this.dat = dat;
			this.ball = ball;
		}

		public override ucTabbleTree Invoke(Unit unitVar0)
		{
			// The readable-name form is chosen here and reused by QuickDialogItemAdder for the
			// chosen copy.
			string tabbleName = Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, ak);
			ucTabbleTree item = new ucTabbleTree(tabbleName, ak, what_canvas_to_put_tabble_into.Wctpti_dialog, labParentsForMoving.LpNotAvailable, dat);
			MiscAfterDb.initUcTabbleTree(item);
			// Runs before any handler is attached; the opacity it sets decides whether a later
			// left click adds anything.
			Misc.attivaODisattivaKitASecondaSeEInAtb(item, kitsInAtb);
			if (ho_digitato_qualcosa)
			{
				// Bolds the parts of the item's text that match pat under criterion mc; with
				// nothing typed the text is left plain.
				MiscBeforeDb.setBoldTextInTextblockIfPresent(item.tbl, FSharpOption<string>.Some(pat), mc);
			}
			item.border_icon.Child = ball;
			// The right-click menu hangs on the item's preview event, so it fires before child
			// elements see the right button.
			Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new PreviewRightClickSubscriber(item), new PreviewRightClickUnsubscriber(item), new MouseButtonHandlerFactory8()).AddHandler(new System.Windows.Input.MouseButtonEventHandler(new RecentItemClickHandler(lv_recenti, dialog_win, uid, ak, dat, item).Invoke));
			System.Windows.Controls.Border border = item.border_item;
			// The add-on-click handler is attached to border_item only, so a left click that lands
			// outside that border does not add the tag.
			Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<System.Windows.Input.MouseButtonEventHandler, System.Windows.Input.MouseButtonEventArgs>(new LeftClickSubscriber(border), new LeftClickUnsubscriber(border), new LeftClickHandlerFactory2()).AddHandler(new System.Windows.Input.MouseButtonEventHandler(new QuickDialogItemAdder(wp_tabbles, ts, arm, uid, ak, dat, tabbleName, item).Invoke));
			return item;
		}
	}

	/// <summary>
	/// Appends one built item to the recent list and, for the first item of a typed search, selects
	/// it.
	/// </summary>
	[Serializable]
	internal class RecentListItemAdder : FSharpFunc<Unit, Unit>
	{
		public System.Windows.Controls.ListView lv_recenti;

		public bool ho_digitato_qualcosa;

		public int indice;

		public ucTabbleTree kit;

		internal RecentListItemAdder(System.Windows.Controls.ListView lv_recenti, bool ho_digitato_qualcosa, int indice, ucTabbleTree kit)
		{
			this.lv_recenti = lv_recenti;
			this.ho_digitato_qualcosa = ho_digitato_qualcosa;
			this.indice = indice;
			this.kit = kit;
		}

		public override Unit Invoke(Unit unitVar0)
		{
			// The index that Add returns is not used; the selection below always targets index 0.
			int addedIndex = lv_recenti.Items.Add(kit);
			bool selectFirst;
			// Example: with text typed and indice 0, index 0 is selected; with indice 3, or with
			// nothing typed, the selection is left as it is.
			if (indice == 0)
			{
				selectFirst = ho_digitato_qualcosa;
			}
			else
			{
				selectFirst = false;
			}
			if (selectFirst)
			{
				// This selects the item at index 0 of the list, which is this item only if the
				// list was empty before the add.
				lv_recenti.SelectedIndex = 0;
				return null;
			}
			return null;
		}
	}

	[Serializable]
	internal partial class IndexedTabbleAction : OptimizedClosures.FSharpFunc<int, logicalTabbleWithInitData, Unit>
	{
		/// <summary>
		/// CancellationToken is a struct, so this field holds a copy of the token, and it still
		/// sees cancellation of the source it came from.
		/// </summary>
		public CancellationToken canc;

		public System.Windows.Threading.DispatcherPriority dp;

		public System.Windows.Controls.ListView lv_recenti;

		public System.Windows.Controls.Panel wp_tabbles;

		public uc_quick_tabble_selector ts;

		public bool ho_digitato_qualcosa;

		public string pat;

		public Misc.matching_criterion mc;

		public System.Windows.Window dialog_win;

		public arrange_mode_quick_dialog arm;

		public userData uid;

		public FSharpList<ucTabbleTree> kitsInAtb;

		/// <summary>
		/// Stores the same shared values that TabbleTreeItemBuilder takes, except the per-tag ak,
		/// dat and ball, plus the token and a dispatcher priority; the two arguments of this
		/// two-argument function are an int and one tag with init data.
		/// </summary>
		internal IndexedTabbleAction(CancellationToken canc, System.Windows.Threading.DispatcherPriority dp, System.Windows.Controls.ListView lv_recenti, System.Windows.Controls.Panel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat, Misc.matching_criterion mc, System.Windows.Window dialog_win, arrange_mode_quick_dialog arm, userData uid, FSharpList<ucTabbleTree> kitsInAtb)
		{
			this.canc = canc;
			this.dp = dp;
			this.lv_recenti = lv_recenti;
			this.wp_tabbles = wp_tabbles;
			this.ts = ts;
			this.ho_digitato_qualcosa = ho_digitato_qualcosa;
			this.pat = pat;
			this.mc = mc;
			this.dialog_win = dialog_win;
			this.arm = arm;
			this.uid = uid;
			this.kitsInAtb = kitsInAtb;
		}
	}
}
