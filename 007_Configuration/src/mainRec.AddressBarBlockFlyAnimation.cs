/*
 * Provides the function objects and lazy sequences that mainRec uses to manage tabble blocks in a
 * file panel's sp_atb strip. ClosePanelAction closes a panel and rebuilds Misc.g_fps without it.
 * Two state-machine sequences walk a UIElementCollection through the enumerator trios: one yields
 * the atb_block children, and the other yields each block's phTabble from fp.sp_atb.
 * MoveTabbleToAnimationCanvas flies a copy of a block from its place to the centre of dp_main_body
 * on canvas_anim while fading it, then removes the copy when the animation completes.
 * CreateAnimatedTabbleBlock appends a new atb_block for each active tabble and scrolls to the last
 * one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec {

	/// <summary>
	/// Filter predicate for ClosePanelAction: it returns true for every panel that F# generic
	/// equality does not judge equal to the captured fp.
	/// </summary>
	[Serializable]
	internal class NotSamePanelPredicate : FSharpFunc<wnd_file_panel, bool> {

		internal NotSamePanelPredicate(wnd_file_panel fp) {
			this.fp = fp;
		}
		public override bool Invoke(wnd_file_panel fp1) {
			return !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<wnd_file_panel>(fp1, this.fp);
		}
		public wnd_file_panel fp;
	}

	/// <summary>
	/// Closes the window first, then replaces Misc.g_fps with a filtered list. F# lists are
	/// immutable, so any reference to the old list taken earlier still contains the closed panel.
	/// </summary>
	[Serializable]
	internal class ClosePanelAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {

		internal ClosePanelAction(wnd_file_panel fp) {
			this.fp = fp;
		}
		public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
			((Window)this.fp).Close();
			// Filter keeps the remaining panels in their order, and it removes every entry equal
			// to fp, not only the first.
			Misc.g_fps = ListModule.Filter<wnd_file_panel>(new NotSamePanelPredicate(this.fp), Misc.g_fps);
			// The F# unit value is represented as null here.
			return null;
		}
		public wnd_file_panel fp;
	}

	/// <summary>
	/// Together with EnumeratorMoveNext4 and EnumeratorCurrentElement2, this lets
	/// RuntimeHelpers.EnumerateFromFunctions expose a UIElementCollection's non-generic enumerator
	/// as IEnumerator&lt;UIElement&gt;. The factory runs only when enumeration starts, so the
	/// collection's contents are read at that moment.
	/// </summary>
	[Serializable]
	internal class ChildrenEnumeratorFactory6 : FSharpFunc<Microsoft.FSharp.Core.Unit, System.Collections.IEnumerator> {

		internal ChildrenEnumeratorFactory6(UIElementCollection children) {
			this.children = children;
		}
		public override System.Collections.IEnumerator Invoke(Microsoft.FSharp.Core.Unit unitVar) {
			return this.children.GetEnumerator();
		}
		public UIElementCollection children;
	}

	[Serializable]
	internal class EnumeratorMoveNext4 : FSharpFunc<System.Collections.IEnumerator, bool> {

		internal EnumeratorMoveNext4() {
		}
		public override bool Invoke(System.Collections.IEnumerator enumerator) {
			return enumerator.MoveNext();
		}
	}

	[Serializable]
	internal class EnumeratorCurrentElement2 : FSharpFunc<System.Collections.IEnumerator, UIElement> {

		internal EnumeratorCurrentElement2() {
		}
		public override UIElement Invoke(System.Collections.IEnumerator enumerator) {
			return (UIElement)enumerator.Current;
		}
	}

	/// <summary>
	/// Lazy sequence that yields, in collection order, each child of children that is an atb_block,
	/// skipping all others. pc holds the resume state: 0 not started, 1 outer child enumerator
	/// open, 2 inner sequence open, 3 an item was just yielded, 4 finished.
	/// </summary>
	[Serializable]
	internal sealed class AtbBlockSequence : GeneratedSequenceBase<atb_block> {

		public AtbBlockSequence(UIElementCollection children, UIElement ch, IEnumerator<UIElement> enum_, atb_block v, IEnumerator<atb_block> enum0, int pc, atb_block current) {
			this.children = children;
			this.ch = ch;
			this.@enum = enum_;
			this.v = v;
			this.enum0 = enum0;
			this.pc = pc;
			this.current = current;
		}
		/// <summary>
		/// Returns 1 when current holds a new item and 0 when the sequence has ended; next is never
		/// assigned. Example: children [block A, a Button, block B] yields A, then B, because the
		/// Button becomes an empty inner sequence, which DisposeInner closes before the loop reads
		/// the next child.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<atb_block> next) {
			bool resumeInner = false;
			switch (this.pc) {
			case 1:
				return this.Finish();
			case 2:
				this.DisposeInner();
				break;
			case 3:
				// Resuming after a yield skips reading a new child and asks the inner enumerator
				// for its next element; for a singleton that ends the inner sequence.
				this.v = null;
				resumeInner = true;
				break;
			case 4:
				this.current = null;
				return 0;
			default:
				// The first call (pc 0) creates the child enumerator here, so nothing is
				// enumerated until the sequence is first pulled.
				this.@enum = RuntimeHelpers.EnumerateFromFunctions<System.Collections.IEnumerator, UIElement>(new ChildrenEnumeratorFactory6(this.children), new EnumeratorMoveNext4(), new EnumeratorCurrentElement2()).GetEnumerator();
				this.pc = 1;
				break;
			}
			while (true) {
				if (!resumeInner) {
					if (!this.@enum.MoveNext()) {
						return this.Finish();
					}
					this.ch = this.@enum.Current;
					atb_block block = this.ch as atb_block;
					IEnumerable<atb_block> blocks;
					if (block != null) {
						blocks = SeqModule.Singleton<atb_block>(block);
					}
					else {
						blocks = SeqModule.Empty<atb_block>();
					}
					// Each child is turned into a zero- or one-element sequence, so the same inner
					// loop handles both blocks and non-blocks.
					this.enum0 = blocks.GetEnumerator();
					this.pc = 2;
				}
				resumeInner = false;
				if (this.enum0.MoveNext()) {
					this.v = this.enum0.Current;
					this.pc = 3;
					this.current = this.v;
					return 1;
				}
				this.DisposeInner();
			}
		}
		/// <summary>
		/// Drops back to state 1 so that the next loop pass reads another child from the outer
		/// enumerator.
		/// </summary>
		private void DisposeInner() {
			this.pc = 1;
			LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<atb_block>>(this.enum0);
			this.enum0 = null;
			this.ch = null;
		}
		/// <summary>
		/// The terminal state is set before disposing, so any later GenerateNext or Close call does
		/// no further work.
		/// </summary>
		private int Finish() {
			this.pc = 4;
			LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(this.@enum);
			this.@enum = null;
			this.pc = 4;
			this.current = null;
			return 0;
		}
		/// <summary>
		/// Disposes the enumerators that pc says are open, moving from 2 or 3 down to 4. pc is
		/// advanced before each Dispose, so the loop ends even if a Dispose throws. The last
		/// exception caught, unwrapped if it is a RuntimeWrappedException, is rethrown after
		/// cleanup.
		/// </summary>
		public override void Close() {
			Exception ex = null;
			while (this.pc != 4) {
				try {
					if (this.pc == 2 || this.pc == 3) {
						this.pc = 1;
						LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<atb_block>>(this.enum0);
					}
					if (this.pc == 1) {
						this.pc = 4;
						LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(this.@enum);
					}
					this.pc = 4;
					this.current = null;
				}
				catch (Exception ex2) {
					System.Runtime.CompilerServices.RuntimeWrappedException ex3;
					if ((ex3 = (ex2 as System.Runtime.CompilerServices.RuntimeWrappedException)) != null) {
						object wrappedException = ex3.WrappedException;
						Exception ex4 = (Exception)wrappedException;
						ex = ex4;
					}
					else {
						ex = ex2;
					}
				}
			}
			if (ex != null) {
				throw ex;
			}
		}
		/// <summary>
		/// True only in states 1 to 3, where an enumerator may still be open and Close has work to
		/// do.
		/// </summary>
		public override bool CheckClose {
			get {
				switch (this.pc) {
				case 0:
				case 4:
					return false;
				default:
					return true;
				}
			}
		}
		public override atb_block LastGenerated {
			[DebuggerNonUserCode]
			get {
				return this.current;
			}
		}
		[DebuggerNonUserCode]
		public override IEnumerator<atb_block> GetFreshEnumerator() {
			// Each enumeration starts from pc 0 and keeps only children, so concurrent
			// enumerations of the same sequence do not share state.
			return new AtbBlockSequence(this.children, null, null, null, null, 0, null);
		}
		public UIElementCollection children;
		public UIElement ch;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<UIElement> @enum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public atb_block v;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<atb_block> enum0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int pc;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public atb_block current;
	}

	/// <summary>
	/// Matches an activeTabbleAndData whose at_ak equals the phTabble of the captured block's
	/// TabbleControl under the F# generic equality comparer. The TabbleControl is looked up again
	/// on every call.
	/// </summary>
	[Serializable]
	internal class ActiveTabbleMatcher2 : FSharpFunc<activeTabbleAndData, bool> {

		internal ActiveTabbleMatcher2(atb_block ab) {
			this.ab = ab;
		}
		public override bool Invoke(activeTabbleAndData at) {
			TabbleControl tc = Misc.tcOfAtbBlock(this.ab);
			phTabble ak = tc.ak;
			phTabble at_ak = at.atdAt.at_ak;
			return ak.Equals((object)at_ak, LanguagePrimitives.GenericEqualityComparer);
		}
		public atb_block ab;
	}

	/// <summary>
	/// Negation of mainRec.isBlockTabbleOpenInPanel for the fixed fp.
	/// </summary>
	[Serializable]
	internal class NotInPanelPredicate : FSharpFunc<atb_block, bool> {

		internal NotInPanelPredicate(wnd_file_panel fp) {
			this.fp = fp;
		}
		public override bool Invoke(atb_block t) {
			return !mainRec.isBlockTabbleOpenInPanel(this.fp, t);
		}
		public wnd_file_panel fp;
	}

	/// <summary>
	/// Together with CompletedHandlerRemover and CallbackToEventHandlerConverter2, it lets
	/// RuntimeHelpers.CreateEvent expose one DoubleAnimation's Completed event as an F# event.
	/// </summary>
	[Serializable]
	internal class CompletedHandlerAdder : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit> {

		internal CompletedHandlerAdder(DoubleAnimation anim) {
			this.anim = anim;
		}
		public override Microsoft.FSharp.Core.Unit Invoke(EventHandler eventDelegate) {
			this.anim.Completed += eventDelegate;
			return null;
		}
		public DoubleAnimation anim;
	}

	[Serializable]
	internal class CompletedHandlerRemover : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit> {

		internal CompletedHandlerRemover(DoubleAnimation anim) {
			this.anim = anim;
		}
		public override Microsoft.FSharp.Core.Unit Invoke(EventHandler eventDelegate) {
			this.anim.Completed -= eventDelegate;
			return null;
		}
		public DoubleAnimation anim;
	}

	/// <summary>
	/// Adapts a curried F# callback (sender, then args) to the EventHandler delegate signature.
	/// </summary>
	[Serializable]
	internal sealed class CallbackEventHandlerWrapper {

		public CallbackEventHandlerWrapper(FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>> callback) {
			this.callback = callback;
		}
		internal void Invoke(object sender, EventArgs e) {
			// InvokeFast applies both arguments in one step instead of building the intermediate
			// partial closure.
			FSharpFunc<object, EventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>> callback;
	}

	[Serializable]
	internal class CallbackToEventHandlerConverter2 : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>>, EventHandler> {

		internal CallbackToEventHandlerConverter2() {
		}
		public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>> callback) {
			return new EventHandler(new mainRec.CallbackEventHandlerWrapper(callback).Invoke);
		}
	}

	/// <summary>
	/// Completion handler for the fly animation. It removes the temporary copy from canvas_anim,
	/// which otherwise would stay there, fully transparent, after every flight.
	/// </summary>
	[Serializable]
	internal sealed class RemoveTabbleFromCanvasHandler {

		public RemoveTabbleFromCanvasHandler(wnd_file_panel fp, TabbleControl tfake) {
			this.fp = fp;
			this.tfake = tfake;
		}
		internal void Invoke(object sender, EventArgs e) {
			this.fp.canvas_anim.Children.Remove(this.tfake.uiel);
		}
		public wnd_file_panel fp;
		public TabbleControl tfake;
	}

	/// <summary>
	/// For one atb_block, it builds a new TabbleControl for the same phTabble and init data and
	/// places it on canvas_anim. Over 0.45 seconds it animates the copy's Left and Top from the
	/// original's position to the centre of dp_main_body and its opacity from 1 to 0. Finally it
	/// removes the original block from sp_atb.
	/// </summary>
	[Serializable]
	internal class MoveTabbleToAnimationCanvas : FSharpFunc<atb_block, Microsoft.FSharp.Core.Unit> {

		internal MoveTabbleToAnimationCanvas(wnd_file_panel fp, userData uid) {
			this.fp = fp;
			this.uid = uid;
		}
		public override Microsoft.FSharp.Core.Unit Invoke(atb_block ab) {
			TabbleControl tc = Misc.tcOfAtbBlock(ab);
			TabbleControl userControl;
			initTabbleElementData tcInitTabbleElementData = tc.tcInitTabbleElementData;
			userControl = mainRec.uiCreateTabbleElementOfAk<object>(tc.ak, labParentsForMoving.LpNotAvailable, what_canvas_to_put_tabble_into.Wctpti_atb, false, FSharpOption<wnd_file_panel>.Some(this.fp), null, false, this.uid, tcInitTabbleElementData);
			int num = this.fp.canvas_anim.Children.Add(userControl.uiel);
			// The start point is measured on the original element, which must still be in the
			// visual tree; that is why the block is removed from sp_atb only at the end.
			Point point = tc.uiel.TranslatePoint(Misc.p00, this.fp.canvas_anim);
			// The target is the centre of dp_main_body mapped into canvas coordinates. For
			// example, a 800×600 body gives (400, 300) in body space before translation.
			Point point2 = this.fp.dp_main_body.TranslatePoint(new Point(this.fp.dp_main_body.ActualWidth * 0.5, this.fp.dp_main_body.ActualHeight * 0.5), this.fp.canvas_anim);
			Duration duration = new Duration(TimeSpan.FromSeconds(0.45));
			DoubleAnimation doubleAnimation = new DoubleAnimation();
			doubleAnimation.From = new double?(point.X);
			doubleAnimation.To = new double?(point2.X);
			doubleAnimation.Duration = duration;
			userControl.uiel.BeginAnimation(Canvas.LeftProperty, doubleAnimation);
			doubleAnimation = new DoubleAnimation();
			doubleAnimation.From = new double?(point.Y);
			doubleAnimation.To = new double?(point2.Y);
			doubleAnimation.Duration = duration;
			((IDelegateEvent<EventHandler>)RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(new CompletedHandlerAdder(doubleAnimation), new CompletedHandlerRemover(doubleAnimation), new CallbackToEventHandlerConverter2())).AddHandler(new EventHandler(new mainRec.RemoveTabbleFromCanvasHandler(this.fp, userControl).Invoke));
			userControl.uiel.BeginAnimation(Canvas.TopProperty, doubleAnimation);
			doubleAnimation = new DoubleAnimation();
			doubleAnimation.From = new double?(1.0);
			doubleAnimation.To = new double?(0.0);
			doubleAnimation.DecelerationRatio = 0.0;
			doubleAnimation.Duration = duration;
			userControl.uiel.BeginAnimation(UIElement.OpacityProperty, doubleAnimation);
			// Removal comes after all positions are read. Removing earlier would make
			// TranslatePoint measure a detached element.
			this.fp.sp_atb.Children.Remove(ab);
			return null;
		}
		public wnd_file_panel fp;
		public userData uid;
	}

	/// <summary>
	/// The same enumerator trio as above, applied to the collection passed in, which
	/// PhTabbleSequence supplies as fp.sp_atb.Children.
	/// </summary>
	[Serializable]
	internal class SpChildrenEnumeratorFactory : FSharpFunc<Microsoft.FSharp.Core.Unit, System.Collections.IEnumerator> {

		internal SpChildrenEnumeratorFactory(UIElementCollection inputSequence) {
			this.inputSequence = inputSequence;
		}
		public override System.Collections.IEnumerator Invoke(Microsoft.FSharp.Core.Unit unitVar) {
			return this.inputSequence.GetEnumerator();
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public UIElementCollection inputSequence;
	}

	[Serializable]
	internal class SpChildrenMoveNext : FSharpFunc<System.Collections.IEnumerator, bool> {

		internal SpChildrenMoveNext() {
		}
		public override bool Invoke(System.Collections.IEnumerator enumerator) {
			return enumerator.MoveNext();
		}
	}

	[Serializable]
	internal class SpChildrenCurrentElement : FSharpFunc<System.Collections.IEnumerator, UIElement> {

		internal SpChildrenCurrentElement() {
		}
		public override UIElement Invoke(System.Collections.IEnumerator enumerator) {
			return (UIElement)enumerator.Current;
		}
	}

	/// <summary>
	/// Same state machine and pc states as AtbBlockSequence, but it yields the phTabble of each
	/// atb_block in fp.sp_atb instead of the block itself.
	/// </summary>
	[Serializable]
	internal sealed class PhTabbleSequence : GeneratedSequenceBase<phTabble> {

		public PhTabbleSequence(wnd_file_panel fp, UIElement ch, IEnumerator<UIElement> enum_, phTabble v, IEnumerator<phTabble> enum0, int pc, phTabble current) {
			this.fp = fp;
			this.ch = ch;
			this.@enum = enum_;
			this.v = v;
			this.enum0 = enum0;
			this.pc = pc;
			this.current = current;
		}
		public override int GenerateNext(ref IEnumerable<phTabble> next) {
			bool resumeInner = false;
			switch (this.pc) {
			case 1:
				return this.Finish();
			case 2:
				this.DisposeInner();
				break;
			case 3:
				this.v = null;
				resumeInner = true;
				break;
			case 4:
				this.current = null;
				return 0;
			default:
				// fp.sp_atb.Children is read on the first pull, not at construction, so the
				// yielded tabbles reflect the strip's contents when enumeration begins.
				this.@enum = RuntimeHelpers.EnumerateFromFunctions<System.Collections.IEnumerator, UIElement>(new SpChildrenEnumeratorFactory(this.fp.sp_atb.Children), new SpChildrenMoveNext(), new SpChildrenCurrentElement()).GetEnumerator();
				this.pc = 1;
				break;
			}
			while (true) {
				if (!resumeInner) {
					if (!this.@enum.MoveNext()) {
						return this.Finish();
					}
					this.ch = this.@enum.Current;
					atb_block block = this.ch as atb_block;
					IEnumerable<phTabble> tabbles;
					if (block != null) {
						TabbleControl tabbleControl = Misc.tcOfAtbBlock(block);
						tabbles = SeqModule.Singleton<phTabble>(tabbleControl.ak);
					}
					else {
						tabbles = SeqModule.Empty<phTabble>();
					}
					this.enum0 = tabbles.GetEnumerator();
					this.pc = 2;
				}
				resumeInner = false;
				if (this.enum0.MoveNext()) {
					this.v = this.enum0.Current;
					this.pc = 3;
					this.current = this.v;
					return 1;
				}
				this.DisposeInner();
			}
		}
		private void DisposeInner() {
			this.pc = 1;
			LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.enum0);
			this.enum0 = null;
			this.ch = null;
		}
		private int Finish() {
			this.pc = 4;
			LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(this.@enum);
			this.@enum = null;
			this.pc = 4;
			this.current = null;
			return 0;
		}
		public override void Close() {
			Exception ex = null;
			while (this.pc != 4) {
				try {
					if (this.pc == 2 || this.pc == 3) {
						this.pc = 1;
						LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.enum0);
					}
					if (this.pc == 1) {
						this.pc = 4;
						LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<UIElement>>(this.@enum);
					}
					this.pc = 4;
					this.current = null;
				}
				catch (Exception ex2) {
					System.Runtime.CompilerServices.RuntimeWrappedException ex3;
					if ((ex3 = (ex2 as System.Runtime.CompilerServices.RuntimeWrappedException)) != null) {
						object wrappedException = ex3.WrappedException;
						Exception ex4 = (Exception)wrappedException;
						ex = ex4;
					}
					else {
						ex = ex2;
					}
				}
			}
			if (ex != null) {
				throw ex;
			}
		}
		public override bool CheckClose {
			get {
				switch (this.pc) {
				case 0:
				case 4:
					return false;
				default:
					return true;
				}
			}
		}
		public override phTabble LastGenerated {
			[DebuggerNonUserCode]
			get {
				return this.current;
			}
		}
		[DebuggerNonUserCode]
		public override IEnumerator<phTabble> GetFreshEnumerator() {
			return new PhTabbleSequence(this.fp, null, null, null, null, 0, null);
		}
		public wnd_file_panel fp;
		public UIElement ch;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<UIElement> @enum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public phTabble v;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<phTabble> enum0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int pc;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public phTabble current;
	}

	/// <summary>
	/// Two-argument closure taking an index and an activeTabbleAndData. It builds the tabble's
	/// control, wraps it in a new atb_block set up by Misc.ab_set_plus_or_minus with the captured
	/// list and duration, and appends the block to sp_atb.
	/// </summary>
	[Serializable]
	internal class CreateAnimatedTabbleBlock : OptimizedClosures.FSharpFunc<int, activeTabbleAndData, Microsoft.FSharp.Core.Unit> {

		internal CreateAnimatedTabbleBlock(wnd_file_panel fp, userData uid, FSharpList<phTabble> aksCheHoToltoDallAtbMaDovevanoStarci, Duration durata_animaz) {
			this.fp = fp;
			this.uid = uid;
			this.aksCheHoToltoDallAtbMaDovevanoStarci = aksCheHoToltoDallAtbMaDovevanoStarci;
			this.durata_animaz = durata_animaz;
		}
		public override Microsoft.FSharp.Core.Unit Invoke(int i, activeTabbleAndData at) {
			TabbleControl tc = mainRec.uiCreateTabbleElementOfAk<object>(at.atdAt.at_ak, labParentsForMoving.LpNotAvailable, what_canvas_to_put_tabble_into.Wctpti_atb, false, FSharpOption<wnd_file_panel>.Some(this.fp), null, false, this.uid, at.atdData);
			atb_block anyAtb = new atb_block();
			Misc.ab_set_plus_or_minus(anyAtb, this.aksCheHoToltoDallAtbMaDovevanoStarci, at.atdAt.at_ak, this.durata_animaz);
			int num = anyAtb.sp.Children.Add(tc.uiel);
			num = this.fp.sp_atb.Children.Add(anyAtb);
			// Forces layout so that the newly added block has a position and size before
			// BringIntoView uses them.
			anyAtb.UpdateLayout();
			// i is compared with fp.ats.Length, so it must index fp.ats for the last block to be
			// scrolled into view. For example, with 3 entries only i = 2 scrolls.
			if (i == this.fp.ats.Length - 1) {
				anyAtb.BringIntoView();
				return null;
			}
			return null;
		}
		public wnd_file_panel fp;
		public userData uid;
		public FSharpList<phTabble> aksCheHoToltoDallAtbMaDovevanoStarci;
		public Duration durata_animaz;
	}

	/// <summary>
	/// A third copy of the enumerator trio, wrapping whatever UIElementCollection is passed in at
	/// construction.
	/// </summary>
	[Serializable]
	internal class InputChildrenEnumeratorFactory : FSharpFunc<Microsoft.FSharp.Core.Unit, System.Collections.IEnumerator> {

		internal InputChildrenEnumeratorFactory(UIElementCollection inputSequence) {
			this.inputSequence = inputSequence;
		}
		public override System.Collections.IEnumerator Invoke(Microsoft.FSharp.Core.Unit unitVar) {
			return this.inputSequence.GetEnumerator();
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public UIElementCollection inputSequence;
	}

	[Serializable]
	internal class InputEnumeratorMoveNext : FSharpFunc<System.Collections.IEnumerator, bool> {

		internal InputEnumeratorMoveNext() {
		}
		public override bool Invoke(System.Collections.IEnumerator enumerator) {
			return enumerator.MoveNext();
		}
	}

	[Serializable]
	internal class InputEnumeratorCurrentElement : FSharpFunc<System.Collections.IEnumerator, UIElement> {

		internal InputEnumeratorCurrentElement() {
		}
		public override UIElement Invoke(System.Collections.IEnumerator enumerator) {
			return (UIElement)enumerator.Current;
		}
	}
}
