/*
 * Loads the user's color palette from the database and shows it as colored items in three pickers
 * on the create-tabble window. LoadAndBindCategories runs LoadUserColorsQuery through
 * sqlServerInterop.ccr, which reads every row into an F# list via UserColorPaletteEnumerator. It
 * then marshals BindCategoryCombos onto the dispatcher, where CategoryComboItemEnumerator turns
 * each row into a cat_combo_item_color. SelectColorItemInCombo later picks the item whose category
 * matches a color id. The remaining types are small function objects that attach or detach
 * left-button handlers on text blocks, adapt curried callbacks to MouseButtonEventHandler, and
 * open the rules or color-management dialogs.
 */
using Db;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using BelmeVan;

public static partial class mainRec
{
	internal sealed partial class NoOpMarker
	{
		/// <summary>
		/// Handler that collapses the new-tabble options by clearing the shared mainSplit1 flag;
		/// sender and event args are ignored.
		/// </summary>
		internal void Invoke(object sender, RoutedEventArgs e)
		{
			mainSplit1.gNewTabbleOptionsExpanded = false;
		}
	}

	/// <summary>
	/// Hand-written state machine over the palette query result, yielding each row unchanged. State
	/// 0 means not started, 1 means the enumerator was just obtained, 2 means a row was yielded and
	/// 3 means finished.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Closure)]
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal sealed class UserColorPaletteEnumerator : GeneratedSequenceBase<getColorsInPaletteOfUserSortedResult>
	{
		/// <summary>
		/// Query result that is enumerated; it is kept so GetFreshEnumerator can start a new pass
		/// over the same source.
		/// </summary>
		public ISingleResult<getColorsInPaletteOfUserSortedResult> res;

		public getColorsInPaletteOfUserSortedResult CurrentRow;

		/// <summary>
		/// Underlying enumerator, opened lazily on the first GenerateNext call and disposed when
		/// the sequence ends or is closed.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<getColorsInPaletteOfUserSortedResult> @enum;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int State;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public getColorsInPaletteOfUserSortedResult current;

		/// <summary>
		/// Callers start with nulls and pc 0 so the first GenerateNext opens the enumerator itself.
		/// </summary>
		public UserColorPaletteEnumerator(ISingleResult<getColorsInPaletteOfUserSortedResult> res, getColorsInPaletteOfUserSortedResult x, IEnumerator<getColorsInPaletteOfUserSortedResult> @enum, int pc, getColorsInPaletteOfUserSortedResult current)
		{
			this.res = res;
			this.CurrentRow = x;
			this.@enum = @enum;
			this.State = pc;
			this.current = current;
		}

		/// <summary>
		/// Returns 1 when current holds a new row and 0 when the sequence is exhausted; the next
		/// argument is never assigned.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<getColorsInPaletteOfUserSortedResult> next)
		{
			// Once finished, every later call reports the end immediately without touching the
			// disposed enumerator.
			if (State == 3)
			{
				current = null;
				return 0;
			}
			// If State is already 1 on entry, MoveNext is not tried again and the code falls
			// through to finish and dispose.
			bool interrupted = State == 1;
			if (State == 2)
			{
				// Coming back after a yield only drops the previous row; the open enumerator is
				// reused.
				CurrentRow = null;
			}
			else if (!interrupted)
			{
				@enum = ((IEnumerable<getColorsInPaletteOfUserSortedResult>)res).GetEnumerator();
				State = 1;
			}
			// Example: a result of two rows gives two calls returning 1 with State 2, then a third
			// call that returns 0 and sets State 3.
			if (!interrupted && ((IEnumerator)@enum).MoveNext())
			{
				CurrentRow = @enum.Current;
				State = 2;
				current = CurrentRow;
				return 1;
			}
			State = 3;
			LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<getColorsInPaletteOfUserSortedResult>>(@enum);
			@enum = null;
			current = null;
			return 0;
		}

		/// <summary>
		/// Forces the machine to State 3, disposing the enumerator if it was ever opened. An
		/// exception from Dispose is kept, with a RuntimeWrappedException unwrapped to its inner
		/// object, and rethrown after the loop. Because State is set to 3 before Dispose runs, the
		/// loop exits after one pass even when Dispose throws.
		/// </summary>
		public override void Close()
		{
			Exception ex = null;
			while (State != 3)
			{
				try
				{
					if (State != 0)
					{
						State = 3;
						LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<getColorsInPaletteOfUserSortedResult>>(@enum);
					}
					State = 3;
					current = null;
				}
				catch (Exception val2)
				{
					ex = (Exception)((val2 is RuntimeWrappedException) ? ((RuntimeWrappedException)val2).WrappedException : val2);
				}
			}
			if (ex != null)
			{
				throw ex;
			}
		}

		/// <summary>
		/// True only in states 1 and 2, that is, while an enumerator is open and must be released.
		/// </summary>
		public override bool CheckClose
		{
			get
			{
				return State != 0 && State != 3;
			}
		}

		[DebuggerNonUserCode]
		public override getColorsInPaletteOfUserSortedResult LastGenerated
		{
			get
			{
				return current;
			}
		}

		/// <summary>
		/// Each new enumeration gets its own machine in state 0 that shares this instance's res.
		/// </summary>
		[DebuggerNonUserCode]
		public override IEnumerator<getColorsInPaletteOfUserSortedResult> GetFreshEnumerator()
		{
			return (IEnumerator<getColorsInPaletteOfUserSortedResult>)new UserColorPaletteEnumerator(res, null, null, 0, null);
		}
	}

	/// <summary>
	/// Function passed to the database helper: calls getColorsInPaletteOfUserSorted for the user's
	/// udUid and reads the whole result into an F# list before returning.
	/// </summary>
	[Serializable]
	internal class LoadUserColorsQuery : FSharpFunc<tabblesEntities, FSharpList<getColorsInPaletteOfUserSortedResult>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public Tabbles_decl.userData uid;

		internal LoadUserColorsQuery(Tabbles_decl.userData uid)
		{
			this.uid = uid;
		}

		public override FSharpList<getColorsInPaletteOfUserSortedResult> Invoke(tabblesEntities dd)
		{
			ISingleResult<getColorsInPaletteOfUserSortedResult> res = dd.getColorsInPaletteOfUserSorted((int?)uid.udUid);
			// ToList drains the sequence here, so every row is read while dd is still in hand
			// rather than later.
			return SeqModule.ToList<getColorsInPaletteOfUserSortedResult>((IEnumerable<getColorsInPaletteOfUserSortedResult>)(object)new UserColorPaletteEnumerator(res, null, null, 0, null));
		}
	}

	/// <summary>
	/// State machine that maps each palette row in categsWithData to a new combo item, using the
	/// same state numbers and Close rules as UserColorPaletteEnumerator.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Closure)]
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal sealed class CategoryComboItemEnumerator : GeneratedSequenceBase<cat_combo_item_color>
	{
		public FSharpList<getColorsInPaletteOfUserSortedResult> categsWithData;

		public getColorsInPaletteOfUserSortedResult Row;

		public cat_combo_item_color ComboItem;

		/// <summary>
		/// Fill color of the item being built; col_contr holds the label color only while it is
		/// applied.
		/// </summary>
		public Color col;

		public Color col_contr;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<getColorsInPaletteOfUserSortedResult> @enum;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int State;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public cat_combo_item_color current;

		public CategoryComboItemEnumerator(FSharpList<getColorsInPaletteOfUserSortedResult> categsWithData, getColorsInPaletteOfUserSortedResult x, cat_combo_item_color ci, Color col, Color col_contr, IEnumerator<getColorsInPaletteOfUserSortedResult> @enum, int pc, cat_combo_item_color current)
		{
			this.categsWithData = categsWithData;
			this.Row = x;
			this.ComboItem = ci;
			this.col = col;
			this.col_contr = col_contr;
			this.@enum = @enum;
			this.State = pc;
			this.current = current;
		}

		public override int GenerateNext(ref IEnumerable<cat_combo_item_color> next)
		{
			if (State == 3)
			{
				current = null;
				return 0;
			}
			bool interrupted = State == 1;
			// After a yield the per-item working fields are cleared so the finished item is
			// referenced only by the consumer.
			if (State == 2)
			{
				col = default(Color);
				ComboItem = null;
				Row = null;
			}
			else if (!interrupted)
			{
				@enum = ((IEnumerable<getColorsInPaletteOfUserSortedResult>)categsWithData).GetEnumerator();
				State = 1;
			}
			if (!interrupted && ((IEnumerator)@enum).MoveNext())
			{
				Row = @enum.Current;
				// The item's cat holds the row's color id; SelectColorItemInCombo matches against
				// this value.
				ComboItem = new cat_combo_item_color();
				ComboItem.cat = Row.id_color;
				// Example: a row with r=255, g=0, b=0 gives a red fill on the item's rectangle.
				col = Color.FromRgb(Row.r, Row.g, Row.b);
				ComboItem.rect.Fill = (Brush)new SolidColorBrush(col);
				// A row with a null name gets no label text and keeps the label's existing
				// foreground.
				if (!String.Equals(Row.name, null))
				{
					ComboItem.lbl.Text = Row.name;
					// The label foreground is the color returned by
					// colors.bianco_o_nero_per_contrastare_con_max for the fill color and 255.
					col_contr = colors.bianco_o_nero_per_contrastare_con_max(col, 255);
					ComboItem.lbl.Foreground = (Brush)new SolidColorBrush(col_contr);
					col_contr = default(Color);
				}
				State = 2;
				current = ComboItem;
				return 1;
			}
			State = 3;
			LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<getColorsInPaletteOfUserSortedResult>>(@enum);
			@enum = null;
			current = null;
			return 0;
		}

		public override void Close()
		{
			Exception ex = null;
			while (State != 3)
			{
				try
				{
					if (State != 0)
					{
						State = 3;
						LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<getColorsInPaletteOfUserSortedResult>>(@enum);
					}
					State = 3;
					current = null;
				}
				catch (Exception val2)
				{
					ex = (Exception)((val2 is RuntimeWrappedException) ? ((RuntimeWrappedException)val2).WrappedException : val2);
				}
			}
			if (ex != null)
			{
				throw ex;
			}
		}

		public override bool CheckClose
		{
			get
			{
				return State != 0 && State != 3;
			}
		}

		[DebuggerNonUserCode]
		public override cat_combo_item_color LastGenerated
		{
			get
			{
				return current;
			}
		}

		[DebuggerNonUserCode]
		public override IEnumerator<cat_combo_item_color> GetFreshEnumerator()
		{
			// The new machine shares categsWithData but starts in state 0 with empty working
			// fields.
			FSharpList<getColorsInPaletteOfUserSortedResult> categsWithData = this.categsWithData;
			Color col = default(Color);
			Color col_contr = default(Color);
			return (IEnumerator<cat_combo_item_color>)new CategoryComboItemEnumerator(categsWithData, null, null, col, col_contr, null, 0, null);
		}
	}

	/// <summary>
	/// Runs on the UI thread: fills the normal-category, special-category and color-extension
	/// pickers from one palette list and selects the first entry in each.
	/// </summary>
	[Serializable]
	internal class BindCategoryCombos : FSharpFunc<Unit, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public win_create_tabble Window;

		public FSharpList<getColorsInPaletteOfUserSortedResult> categsWithData;

		internal BindCategoryCombos(win_create_tabble d, FSharpList<getColorsInPaletteOfUserSortedResult> categsWithData)
		{
			this.Window = d;
			this.categsWithData = categsWithData;
		}

		public override Unit Invoke(Unit unitVar0)
		{
			FSharpList<getColorsInPaletteOfUserSortedResult> categsWithData = this.categsWithData;
			Color col = default(Color);
			Color col_contr = default(Color);
			// Each picker is given its own materialized list, so every picker holds its own item
			// elements.
			Window.cmb_normal_category.ItemsSource = SeqModule.ToList(new CategoryComboItemEnumerator(categsWithData, null, null, col, col_contr, null, 0, null));
			Window.cmb_special_category.ItemsSource = SeqModule.ToList(new CategoryComboItemEnumerator(categsWithData, null, null, col, col_contr, null, 0, null));
			Window.cmb_color_extension.ItemsSource = SeqModule.ToList(new CategoryComboItemEnumerator(categsWithData, null, null, col, col_contr, null, 0, null));
			// Selection is set only after all three ItemsSource assignments, so each index refers
			// to the new lists.
			Window.cmb_normal_category.SelectedIndex = 0;
			Window.cmb_special_category.SelectedIndex = 0;
			Window.cmb_color_extension.SelectedIndex = 0;
			return null;
		}
	}

	/// <summary>
	/// Loads the palette for uid and then updates the window's pickers; the query runs on the
	/// calling thread and only the binding is sent to the dispatcher.
	/// </summary>
	[Serializable]
	internal class LoadAndBindCategories : FSharpFunc<Unit, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public Tabbles_decl.userData uid;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public win_create_tabble Window;

		internal LoadAndBindCategories(Tabbles_decl.userData uid, win_create_tabble d)
		{
			this.uid = uid;
			this.Window = d;
		}

		public override Unit Invoke(Unit unitVar0)
		{
			FSharpList<getColorsInPaletteOfUserSortedResult> res = sqlServerInterop.ccr<FSharpList<getColorsInPaletteOfUserSortedResult>>((FSharpFunc<tabblesEntities, FSharpList<getColorsInPaletteOfUserSortedResult>>)new LoadUserColorsQuery(uid));
			// Combo boxes are UI elements, so BindCategoryCombos is queued through RunOnDispatcher
			// at Normal priority instead of being called directly.
			return Tabbles_decl.RunOnDispatcher<object, Unit>((FSharpOption<FSharpFunc<object, Unit>>)null, DispatcherPriority.Normal, (FSharpFunc<Unit, Unit>)new BindCategoryCombos(Window, res));
		}
	}

	/// <summary>
	/// Reloads the pickers for uid and returns the last color id used for a new tabble, or None
	/// when there is none; the cancellation token is not consulted.
	/// </summary>
	[Serializable]
	internal class CreateTabbleAndGetLastColor : FSharpFunc<CancellationToken, FSharpOption<int>>
	{
		public Tabbles_decl.userData uid;

		public win_create_tabble Window;

		internal CreateTabbleAndGetLastColor(Tabbles_decl.userData uid, win_create_tabble d)
		{
			this.uid = uid;
			this.Window = d;
		}

		public override FSharpOption<int> Invoke(CancellationToken _arg1)
		{
			loadColorsIntoCreateTabbleWindow(uid, Window, null);
			return dbFunctionsWithTransactions.getLastColorUsedForNewTabble();
		}
	}

	/// <summary>
	/// Predicate that is true for the combo item whose category equals the stored color id.
	/// </summary>
	[Serializable]
	internal class MatchColorCategory : FSharpFunc<cat_combo_item_color, bool>
	{
		public int col;

		internal MatchColorCategory(int col)
		{
			this.col = col;
		}

		public override bool Invoke(cat_combo_item_color cci)
		{
			return cci.cat == col;
		}
	}

	/// <summary>
	/// Selects, in the given combo box, the item whose cat equals col. ItemsSource must be the F#
	/// list set by BindCategoryCombos for the unboxing to succeed.
	/// </summary>
	[Serializable]
	internal class SelectColorItemInCombo : FSharpFunc<ComboBox, Unit>
	{
		public int col;

		internal SelectColorItemInCombo(int col)
		{
			this.col = col;
		}

		public override Unit Invoke(ComboBox co)
		{
			FSharpList<cat_combo_item_color> source = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<cat_combo_item_color>>((object)co.ItemsSource);
			// Example: with items of cat 3 and 7 and col 7, the second item becomes selected.
			FSharpOption<cat_combo_item_color> val = ListUtils.pick<cat_combo_item_color>((FSharpFunc<cat_combo_item_color, bool>)new MatchColorCategory(col), source);
			// When no item matches, the current selection is left unchanged.
			if (val != null)
			{
				cat_combo_item_color value = val.Value;
				co.SelectedItem = (object)value;
				return null;
			}
			return null;
		}
	}

	/// <summary>
	/// Attaches a handler to the text block's left-button-down event; paired with
	/// RemoveTextBlockMouseDownHandler.
	/// </summary>
	[Serializable]
	internal class AddTextBlockMouseDownHandler : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TextBlock eventTarget;

		internal AddTextBlockMouseDownHandler(TextBlock eventTarget)
		{
			this.eventTarget = eventTarget;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			eventTarget.MouseLeftButtonDown += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Detaches a handler; only the same delegate instance that was attached is removed.
	/// </summary>
	[Serializable]
	internal class RemoveTextBlockMouseDownHandler : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TextBlock eventTarget;

		internal RemoveTextBlockMouseDownHandler(TextBlock eventTarget)
		{
			this.eventTarget = eventTarget;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			eventTarget.MouseLeftButtonDown -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Adapts a curried two-argument callback to the (sender, e) shape WPF expects, passing both
	/// arguments in one InvokeFast call.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Closure)]
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal sealed class MouseButtonCallbackInvoker3
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

		public MouseButtonCallbackInvoker3(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, MouseButtonEventArgs e)
		{
			FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	/// <summary>
	/// Wraps each callback in a fresh invoker, so two calls with the same callback yield distinct
	/// delegates and removal needs the exact delegate returned here.
	/// </summary>
	[Serializable]
	internal class MouseButtonHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
	{
		internal MouseButtonHandlerFactory3()
		{
		}

		public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
		{
			return new MouseButtonEventHandler(new MouseButtonCallbackInvoker3(callback).Invoke);
		}
	}

	/// <summary>
	/// Left-button handler that opens the rules dialog for uid, passing null as the first argument
	/// and ignoring the event data.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Closure)]
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal sealed class OpenRulesDialogHandler
	{
		public Tabbles_decl.userData uid;

		public OpenRulesDialogHandler(Tabbles_decl.userData uid)
		{
			this.uid = uid;
		}

		internal void Invoke(object sender, MouseButtonEventArgs e)
		{
			uiOpenRulesDialog(null, uid);
		}
	}

	/// <summary>
	/// Attaches a handler to the text block's left-button-down event; paired with
	/// RemoveTextBlockMouseDownHandlerAlt.
	/// </summary>
	[Serializable]
	internal class AddTextBlockMouseDownHandlerAlt : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TextBlock eventTarget;

		internal AddTextBlockMouseDownHandlerAlt(TextBlock eventTarget)
		{
			this.eventTarget = eventTarget;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			eventTarget.MouseLeftButtonDown += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Detaches a handler previously attached with the same delegate instance.
	/// </summary>
	[Serializable]
	internal class RemoveTextBlockMouseDownHandlerAlt : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TextBlock eventTarget;

		internal RemoveTextBlockMouseDownHandlerAlt(TextBlock eventTarget)
		{
			this.eventTarget = eventTarget;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			eventTarget.MouseLeftButtonDown -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Adapts a curried callback to the (sender, e) delegate shape, like
	/// MouseButtonCallbackInvoker3.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Closure)]
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal sealed class MouseButtonCallbackInvokerAlt
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

		public MouseButtonCallbackInvokerAlt(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, MouseButtonEventArgs e)
		{
			FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	/// <summary>
	/// Creates a new delegate around a new MouseButtonCallbackInvokerAlt on each call.
	/// </summary>
	[Serializable]
	internal class MouseButtonHandlerFactoryAlt : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
	{
		internal MouseButtonHandlerFactoryAlt()
		{
		}

		public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
		{
			return new MouseButtonEventHandler(new MouseButtonCallbackInvokerAlt(callback).Invoke);
		}
	}

	/// <summary>
	/// Callback that reloads the palette into Window for uid; handed to the color-management
	/// window.
	/// </summary>
	[Serializable]
	internal class CreateTabbleAction : FSharpFunc<Unit, Unit>
	{
		public Tabbles_decl.userData uid;

		public win_create_tabble Window;

		internal CreateTabbleAction(Tabbles_decl.userData uid, win_create_tabble d)
		{
			this.uid = uid;
			this.Window = d;
		}

		public override Unit Invoke(Unit unitVar0)
		{
			loadColorsIntoCreateTabbleWindow(uid, Window, null);
			return null;
		}
	}

	/// <summary>
	/// Left-button handler that opens the color-management window for Window and uid, giving it
	/// CreateTabbleAction so the create-tabble pickers can be refilled from the database.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Closure)]
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal sealed class ManageColorWindowOpener
	{
		public Tabbles_decl.userData uid;

		public win_create_tabble Window;

		public ManageColorWindowOpener(Tabbles_decl.userData uid, win_create_tabble d)
		{
			this.uid = uid;
			this.Window = d;
		}

		internal void Invoke(object sender, MouseButtonEventArgs e)
		{
			mainSplit2.show_manage_color_window(Window, (FSharpFunc<Unit, Unit>)new CreateTabbleAction(uid, Window), uid);
		}
	}

	/// <summary>
	/// Attaches a handler to the text block's left-button-down event; paired with
	/// RemoveTextBlockMouseDownHandlerSecond.
	/// </summary>
	[Serializable]
	internal class AddTextBlockMouseDownHandlerSecond : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TextBlock eventTarget;

		internal AddTextBlockMouseDownHandlerSecond(TextBlock eventTarget)
		{
			this.eventTarget = eventTarget;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			eventTarget.MouseLeftButtonDown += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Detaches a handler; it must be the same delegate instance that was attached for the removal
	/// to take effect.
	/// </summary>
	[Serializable]
	internal class RemoveTextBlockMouseDownHandlerSecond : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TextBlock eventTarget;

		internal RemoveTextBlockMouseDownHandlerSecond(TextBlock eventTarget)
		{
			this.eventTarget = eventTarget;
		}

		public override Unit Invoke(MouseButtonEventHandler eventDelegate)
		{
			eventTarget.MouseLeftButtonDown -= eventDelegate;
			return null;
		}
	}
}
