/*
 * Supports the quick-open dialog window by building the tabble context menu and wiring its mouse
 * and close events. When the dialog's menu text is clicked, QuickOpenClickHandler3 takes the child
 * controls of wnd.ts.wp_tabbles as ucTabbleTree instances using TabbleTreeSequence2. It maps them
 * to AkEntry values with TabbleTreeToAkEntry and to logicalTabbleWithInitData values with
 * LogicalTabbleSequence2, then hands both to openTabbleContextMenu2. The subscriber and
 * unsubscriber function objects attach and detach handlers for MouseLeftButtonDown and Closed. The
 * adapter and factory types turn curried F# callbacks into WPF delegates. DialogClosedHandler
 * forwards the dialog result to a continuation once the window closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
	/// <summary>
	/// Lazy sequence of the ucTabbleTree controls inside wnd.ts.wp_tabbles. State 0 means not
	/// started, 1 means the enumerator has just been created, 2 means an item was just yielded and
	/// 3 means finished or closed.
	/// </summary>
	[Serializable]
	internal sealed class TabbleTreeSequence2 : GeneratedSequenceBase<BelmeVan.ucTabbleTree>
	{
		public BelmeVan.wnd_quick_combine wnd;
		public System.Windows.UIElement CurrentChild;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public System.Collections.Generic.IEnumerator<System.Windows.UIElement> @enum;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public int state;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public BelmeVan.ucTabbleTree current;
		
		public TabbleTreeSequence2(BelmeVan.wnd_quick_combine wnd, System.Windows.UIElement CurrentChild, System.Collections.Generic.IEnumerator<System.Windows.UIElement> @enum, int state, BelmeVan.ucTabbleTree current)
		{
			this.wnd = wnd;
			this.CurrentChild = CurrentChild;
			this.@enum = @enum;
			this.state = state;
			this.current = current;
		}
		
		/// <summary>
		/// Returns 1 with the item in current, or 0 when the sequence is exhausted. The next
		/// argument is never assigned, so the sequence never splices in another sequence.
		/// </summary>
		public override int GenerateNext(ref System.Collections.Generic.IEnumerable<BelmeVan.ucTabbleTree> next)
		{
			bool advance = true;
			switch (this.state)
			{
				// State 1 only survives to the next call if the previous call left before MoveNext
				// returned; the sequence then ends instead of advancing again.
				case 1:
					advance = false;
					break;
				case 2:
					// Releases the previously yielded child before the enumerator moves on.
					this.CurrentChild = null;
					break;
				case 3:
					this.current = null;
					return 0;
				default:
				{
					// Runs on the first call only, so the panel's children are read when
					// enumeration starts, not when the sequence object is built.
					var children = ((System.Windows.Controls.Panel)wnd.ts.wp_tabbles).Children;
					
					// The FSharp.Core helper builds a typed enumerator from three function objects
					// that create, advance and read the underlying non-generic enumerator.
					this.@enum = RuntimeHelpers.EnumerateFromFunctions<System.Collections.IEnumerator, System.Windows.UIElement>(
						new UIElementEnumeratorFactory3(children),
						new EnumeratorMoveNext8(),
						new EnumeratorCurrent4()).GetEnumerator();
					
					this.state = 1;
					break;
				}
			}
			
			if (advance && ((System.Collections.IEnumerator)@enum).MoveNext())
			{
				this.CurrentChild = @enum.Current;
				this.state = 2;
				// Every child of wp_tabbles must be a ucTabbleTree; any other element makes this
				// cast throw InvalidCastException.
				this.current = (BelmeVan.ucTabbleTree)(object)this.CurrentChild;
				return 1;
			}
			
			// End of data: the enumerator is disposed and cleared so a later call hits case 3 and
			// returns 0 at once.
			this.state = 3;
			Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<System.Windows.UIElement>>(this.@enum);
			@enum = null;
			
			this.state = 3;
			
			this.current = null;
			return 0;
		}
		
		/// <summary>
		/// Disposes the enumerator if enumeration has started. State is set to 3 before Dispose, so
		/// the loop runs once even if Dispose throws. The first exception's inner value, unwrapped
		/// from RuntimeWrappedException, is rethrown after cleanup.
		/// </summary>
		public override void Close()
		{
			System.Exception error = null;
			while (this.state != 3)
			{
				try
				{
					if (this.state != 0)
					{
						this.state = 3;
						Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<System.Windows.UIElement>>(this.@enum);
					}
					
					this.state = 3;
					current = null;
				}
				catch (System.Exception ex)
				{
					error = ex is System.Runtime.CompilerServices.RuntimeWrappedException
						? (System.Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException
						: ex;
				}
			}
			
			if (error != null)
			{
				throw error;
			}
		}
		
		/// <summary>
		/// True only in states 1 and 2, the states where a live enumerator may still need Close.
		/// </summary>
		public override bool CheckClose
		{
			get
			{
				switch (state)
				{
					case 0:
					case 3:
						return false;
					default:
						return true;
				}
			}
		}
		
		public override BelmeVan.ucTabbleTree LastGenerated
		{
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this.current;
			}
		}
		
		/// <summary>
		/// Each new enumeration starts from state 0 with the same window, so it re-reads the
		/// panel's current children.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override System.Collections.Generic.IEnumerator<BelmeVan.ucTabbleTree> GetFreshEnumerator()
		{
			return new TabbleTreeSequence2(wnd, null, null, 0, null);
		}
	}
	
	/// <summary>
	/// Converts one tabble control into a menu entry placed on the dialog canvas with AkpOther
	/// placement, carrying the control's m_ak and init data.
	/// </summary>
	[Serializable]
	internal class TabbleTreeToAkEntry : FSharpFunc<BelmeVan.ucTabbleTree, Misc.AkEntry>
	{
		internal TabbleTreeToAkEntry()
		{
		}
		
		public override Misc.AkEntry Invoke(BelmeVan.ucTabbleTree uc)
		{
			var tabbleDeclData =
				new Misc.AkEntry(uc.m_ak,
						Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog,
						Misc.TabbleMenuPlacement.AkpOther,
						uc.mInitTabbleElementData);
			
			return tabbleDeclData;
		}
	}
	
	/// <summary>
	/// Same state machine as TabbleTreeSequence2, but it walks an F# list of tabble controls and
	/// yields a logicalTabbleWithInitData for each one.
	/// </summary>
	[Serializable]
	internal sealed class LogicalTabbleSequence2 : GeneratedSequenceBase<Tabbles_decl.logicalTabbleWithInitData>
	{
		public Microsoft.FSharp.Collections.FSharpList<BelmeVan.ucTabbleTree> Tabbles;
		public BelmeVan.ucTabbleTree CurrentUc;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public System.Collections.Generic.IEnumerator<BelmeVan.ucTabbleTree> @enum;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public int state;
		
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public Tabbles_decl.logicalTabbleWithInitData current;
		
		public LogicalTabbleSequence2(
			Microsoft.FSharp.Collections.FSharpList<BelmeVan.ucTabbleTree> Tabbles,
			BelmeVan.ucTabbleTree CurrentUc,
			System.Collections.Generic.IEnumerator<BelmeVan.ucTabbleTree> @enum,
			int state,
			Tabbles_decl.logicalTabbleWithInitData current)
		{
			this.Tabbles = Tabbles;
			this.CurrentUc = CurrentUc;
			this.@enum = @enum;
			this.state = state;
			this.current = current;
		}
		
		public override int GenerateNext(ref System.Collections.Generic.IEnumerable<Tabbles_decl.logicalTabbleWithInitData> next)
		{
			bool advance = true;
			switch (this.state)
			{
				case 1:
					advance = false;
					break;
				case 2:
					this.CurrentUc = null;
					break;
				case 3:
					this.current = null;
					return 0;
				default:
					// The list is enumerated through IEnumerable<T>; an empty list makes the first
					// MoveNext fail, so the sequence yields nothing and ends in state 3.
					@enum = (Tabbles as System.Collections.Generic.IEnumerable<BelmeVan.ucTabbleTree>).GetEnumerator();

					state = 1;
					break;
			}
			
			if (advance && ((System.Collections.IEnumerator)@enum).MoveNext())
			{
				this.CurrentUc = @enum.Current;
				this.state = 2;
				// Pairs the control's m_ak with its init data; the control itself is not kept in
				// the result.
				this.current =
					new Tabbles_decl.logicalTabbleWithInitData(CurrentUc.m_ak, CurrentUc.mInitTabbleElementData);
				
				return 1;
			}
			
			this.state = 3;
			Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<BelmeVan.ucTabbleTree>>(@enum);
			this.@enum = null;
			
			this.state = 3;
			
			this.current = null;
			return 0;
		}
		
		/// <summary>
		/// Same cleanup rule as TabbleTreeSequence2.Close: dispose once, mark state 3 first,
		/// rethrow the unwrapped error afterwards.
		/// </summary>
		public override void Close()
		{
			System.Exception error = null;
			while (this.state != 3)
			{
				try
				{
					if (this.state != 0)
					{
						this.state = 3;
						Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<BelmeVan.ucTabbleTree>>(this.@enum);
					}
					
					this.state = 3;
					current = null;
				}
				catch (System.Exception ex)
				{
					error = ex is System.Runtime.CompilerServices.RuntimeWrappedException
						? (System.Exception)((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException
						: ex;
				}
			}
			
			if (error != null)
			{
				throw error;
			}
		}
		
		public override bool CheckClose
		{
			get
			{
				switch (state)
				{
					case 0:
					case 3:
						return false;
					default:
						return true;
				}
			}
		}
		
		public override Tabbles_decl.logicalTabbleWithInitData LastGenerated
		{
			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this.current;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override System.Collections.Generic.IEnumerator<Tabbles_decl.logicalTabbleWithInitData> GetFreshEnumerator()
		{
			return new LogicalTabbleSequence2(Tabbles, null, null, 0, null);
		}
	}
	
	/// <summary>
	/// Callback that ignores its argument and returns unit, which F# represents as null.
	/// </summary>
	[Serializable]
	internal class NoOpUnitFunction : FSharpFunc<Unit, Unit>
	{
		internal NoOpUnitFunction()
		{
		}
		
		public override Unit Invoke(Unit a)
		{
			return null;
		}
	}
	
	/// <summary>
	/// Click handler for the dialog's menu text; it captures the window, the user data and the
	/// menu-enable flag.
	/// </summary>
	[Serializable]
	internal sealed class QuickOpenClickHandler3
	{
		public Misc.QuickOpenDisableDropDownMenu disableDropdownMenu;
		public Tabbles_decl.userData uid;
		public BelmeVan.wnd_quick_combine wnd;
		
		public QuickOpenClickHandler3(Misc.QuickOpenDisableDropDownMenu disableDropdownMenu, Tabbles_decl.userData uid, BelmeVan.wnd_quick_combine wnd)
		{
			this.disableDropdownMenu = disableDropdownMenu;
			this.uid = uid;
			this.wnd = wnd;
		}
		
		internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// The menu opens only while Tag equals 1; for any other value the click is ignored.
			if (disableDropdownMenu.Tag == 1)
			{
				// Materialised once into a list, so the AkEntry list and the logical data list
				// come from the same snapshot of the panel's children, in the same order.
				var ucs =
					Microsoft.FSharp.Collections.SeqModule.ToList<BelmeVan.ucTabbleTree>(
						new mainRec.TabbleTreeSequence2(wnd, null, null, 0, null));
				
				System.Windows.Window targetWindow = wnd;
				
				var akEntries =
					ListModule.Map<BelmeVan.ucTabbleTree, Misc.AkEntry>(
						new mainRec.TabbleTreeToAkEntry(),
						ucs);
				
				var logicalTabbleDatas =
					Microsoft.FSharp.Collections.SeqModule.ToList<
						Tabbles_decl.logicalTabbleWithInitData>(
							new mainRec.LogicalTabbleSequence2(ucs, null, null, 0, null));
				
				// The menu is anchored to wnd.ts.btn_menu and given the dialog as its target
				// window. A no-op callback is passed as the completion action.
				mainRec.openTabbleContextMenu2(
					akEntries,
					FSharpOption<System.Windows.Controls.Button>.Some(
						wnd.ts.btn_menu),
					Misc.tabble_menu_kind.NewTkm_quick_dialog(
						new Misc.DialogMenuData(
							null,
							targetWindow,
							logicalTabbleDatas)),
					null,
					new mainRec.NoOpUnitFunction(),
					uid);
				return;
			}
		}
	}
	
	/// <summary>
	/// Attach half of an add/remove pair: it subscribes a delegate to the TextBlock's
	/// MouseLeftButtonDown event.
	/// </summary>
	[Serializable]
	internal class MouseDownSubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public System.Windows.Controls.TextBlock eventTarget;
		
		internal MouseDownSubscriber(System.Windows.Controls.TextBlock eventTarget)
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
	/// Detach half of the pair. It must receive the same delegate instance that was attached, or
	/// the handler stays subscribed.
	/// </summary>
	[Serializable]
	internal class MouseDownUnsubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
	{
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public System.Windows.Controls.TextBlock eventTarget;
		
		internal MouseDownUnsubscriber(System.Windows.Controls.TextBlock eventTarget)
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
	/// Lets a curried F# callback taking sender and then args serve as a MouseButtonEventHandler
	/// target.
	/// </summary>
	[Serializable]
	internal sealed class MouseButtonEventAdapter2
	{
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback;
		
		public MouseButtonEventAdapter2(FSharpFunc<object, FSharpFunc<System.Windows.Input.MouseButtonEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}
		internal void Invoke(
			object sender,
			System.Windows.Input.MouseButtonEventArgs e)
		{
			// InvokeFast applies both arguments in one call instead of building the partial
			// application first.
			FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>
				(callback, sender, e);
		}
	}
	
	/// <summary>
	/// Wraps an F# callback into a new MouseButtonEventHandler. Each call creates a distinct
	/// delegate, so removal needs the instance that this call returned.
	/// </summary>
	[Serializable]
	internal class MouseButtonEventHandlerFactory3 : FSharpFunc<
		FSharpFunc<object,
					FSharpFunc<
						System.Windows.Input.MouseButtonEventArgs,
						Unit>>, MouseButtonEventHandler>
	{
		internal MouseButtonEventHandlerFactory3()
		{
		}
		
		public override MouseButtonEventHandler Invoke(
			FSharpFunc<
				object,
				FSharpFunc<
					System.Windows.Input.MouseButtonEventArgs,
					Unit>> callback)
		{
			return new MouseButtonEventHandler(
				new MouseButtonEventAdapter2(callback).Invoke);
		}
	}

	/// <summary>
	/// Click handler that creates a tabble from the name typed in the dialog's text box.
	/// </summary>
	[Serializable]
	internal sealed class CreateTabbleOnClickHandler
	{
		public Tabbles_decl.userData uid;
		public BelmeVan.wnd_quick_combine wnd;
		
		public CreateTabbleOnClickHandler(Tabbles_decl.userData uid, BelmeVan.wnd_quick_combine wnd)
		{
			this.uid = uid;
			this.wnd = wnd;
		}

		internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Always false here, so tabbles created from this dialog do not go through the
			// SharePoint path.
			bool sendToSharePoint = false;
			var _tabble_name =
				wnd.ts.txt_tabble.Text.Trim();
			// Empty text after trimming becomes None (null). For example, "  " trims to "" and
			// gives None, while " Work " gives Some "Work".
			FSharpOption<string>
				tabble_name =
					string.Equals(_tabble_name, "") ?
						null :
						FSharpOption<string>.Some(_tabble_name);
			
			mainRec.ui_create_tabble_on_the_fly(
				sendToSharePoint,
				tabble_name,
				wnd.ts,
				wnd,
				Misc.gArrangeModeQuickOpen,
				uid);
		}
	}
	
	/// <summary>
	/// Attach half of an add/remove pair for the window's Closed event.
	/// </summary>
	[Serializable]
	internal class WindowClosedSubscriber : FSharpFunc<System.EventHandler, Unit>
	{
		public BelmeVan.wnd_quick_combine wnd;
		
		internal WindowClosedSubscriber(BelmeVan.wnd_quick_combine wnd)
		{
			this.wnd = wnd;
		}
		
		public override Unit Invoke(System.EventHandler eventDelegate)
		{
			wnd.Closed += eventDelegate;
			return null;
		}
	}
	
	/// <summary>
	/// Detach half for Closed; it needs the same delegate that was attached.
	/// </summary>
	[Serializable]
	internal class WindowClosedUnsubscriber : FSharpFunc<System.EventHandler, Unit>
	{
		public BelmeVan.wnd_quick_combine wnd;
		
		internal WindowClosedUnsubscriber(BelmeVan.wnd_quick_combine wnd)
		{
			this.wnd = wnd;
		}
		
		public override Unit Invoke(System.EventHandler eventDelegate)
		{
			wnd.Closed -= eventDelegate;
			return null;
		}
	}
	
	/// <summary>
	/// Lets a curried F# callback taking sender and then EventArgs serve as an EventHandler target.
	/// </summary>
	[Serializable]
	internal sealed class EventArgsAdapter
	{
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public FSharpFunc<
			object,
			FSharpFunc<
				System.EventArgs,
				Unit>> callback;
		
		public EventArgsAdapter(FSharpFunc<
			object,
			FSharpFunc<
				System.EventArgs,
				Unit>> callback)
		{
			this.callback = callback;
		}
		
		internal void Invoke(
			object sender,
			System.EventArgs e)
		{
			FSharpFunc<
				object,
				EventArgs>.InvokeFast<Unit>(
					callback,
					sender,
					e);
		}
	}
	
	/// <summary>
	/// Wraps an F# callback into a new EventHandler built on EventArgsAdapter.
	/// </summary>
	[Serializable]
	internal class EventHandlerFactory7 : FSharpFunc<
		FSharpFunc<
			object,
			FSharpFunc<
				System.EventArgs,
				Unit>>,
		EventHandler>
	{
		internal EventHandlerFactory7()
		{
		}
		
		public override EventHandler Invoke(
			FSharpFunc<
				object,
				FSharpFunc<
					System.EventArgs,
					Unit>> callback)
		{
			return new EventHandler(new EventArgsAdapter(callback).Invoke);
		}
	}
	
	/// <summary>
	/// Closed-event handler that passes the stored dialog state to the continuation.
	/// </summary>
	[Serializable]
	internal sealed class DialogClosedHandler
	{
		public FSharpOption<BelmeVan.wnd_file_panel> mfp;
		public FSharpFunc<
			FSharpRef<Misc.quick_dialog_result>,
			FSharpFunc<
				BelmeVan.wnd_quick_combine,
				FSharpFunc<
					FSharpOption<BelmeVan.wnd_file_panel>,
					FSharpFunc<
						Tabbles_decl.userData,
						Unit>>>> continuationAfterUserClosesDialog;
		public Tabbles_decl.userData uid;
		public BelmeVan.wnd_quick_combine wnd;
		/// <summary>
		/// A shared reference cell, so the continuation reads whatever result was stored in it by
		/// the time the window closes.
		/// </summary>
		public FSharpRef<Misc.quick_dialog_result> result;
		
		public DialogClosedHandler(
			FSharpOption<BelmeVan.wnd_file_panel> mfp,
			FSharpFunc<
				FSharpRef<Misc.quick_dialog_result>,
				FSharpFunc<
					BelmeVan.wnd_quick_combine,
					FSharpFunc<
						FSharpOption<BelmeVan.wnd_file_panel>,
						FSharpFunc<
							Tabbles_decl.userData,
							Unit>>>> continuationAfterUserClosesDialog,
			Tabbles_decl.userData uid,
			BelmeVan.wnd_quick_combine wnd,
			FSharpRef<Misc.quick_dialog_result> result)
		{
			this.mfp = mfp;
			this.continuationAfterUserClosesDialog =
				continuationAfterUserClosesDialog;
			this.uid = uid;
			this.wnd = wnd;
			this.result = result;
		}
		
		internal void Invoke(object sender, System.EventArgs e)
		{
			// Calls the four-argument curried continuation in one step with the result cell, the
			// window, the optional file panel and the user data, in that order.
			FSharpFunc<
				FSharpRef<Misc.quick_dialog_result>,
				BelmeVan.wnd_quick_combine>.InvokeFast<
				FSharpOption<BelmeVan.wnd_file_panel>,
				Tabbles_decl.userData,
				Unit>(
				continuationAfterUserClosesDialog,
				result,
				wnd,
				mfp,
				uid);
		}
	}

	[Serializable]
	internal partial class QuickOpenDialogWork : FSharpFunc<Unit, Unit>
	{
		/// <summary>
		/// Optional text to put in the dialog; None leaves it as is.
		/// </summary>
		public FSharpOption<string> prefill;
		/// <summary>
		/// Optional owner window; None means no parent is given.
		/// </summary>
		public FSharpOption<System.Windows.Window> parent;
		public FSharpOption<BelmeVan.wnd_file_panel> filePanel;
		public FSharpFunc<
			FSharpRef<Misc.quick_dialog_result>,
			FSharpFunc<
				BelmeVan.wnd_quick_combine,
				FSharpFunc<
					FSharpOption<BelmeVan.wnd_file_panel>,
					FSharpFunc<
						Tabbles_decl.userData,
						Unit>>>> continuationAfterUserClosesDialog;
		/// <summary>
		/// Shared flag object; its Tag decides whether a click on the menu text opens the context
		/// menu.
		/// </summary>
		public Misc.QuickOpenDisableDropDownMenu disableDropdownMenu;
		public Tabbles_decl.userData uid;
		
		internal QuickOpenDialogWork(
			FSharpOption<string> prefill,
			FSharpOption<System.Windows.Window> parent,
			FSharpOption<BelmeVan.wnd_file_panel> filePanel,
			FSharpFunc<
				FSharpRef<Misc.quick_dialog_result>,
				FSharpFunc<
					BelmeVan.wnd_quick_combine,
					FSharpFunc<
						FSharpOption<BelmeVan.wnd_file_panel>,
						FSharpFunc<
							Tabbles_decl.userData,
							Unit>>>> continuationAfterUserClosesDialog,
			Misc.QuickOpenDisableDropDownMenu disableDropdownMenu,
		  Tabbles_decl.userData uid
		)
		{
			this.prefill = prefill;
			this.parent = parent;
			this.filePanel = filePanel;
			this.continuationAfterUserClosesDialog = continuationAfterUserClosesDialog;
			this.disableDropdownMenu = disableDropdownMenu;
			this.uid = uid;
		}
	}
}
