/*
 * Adapts F# function values into WPF event handlers and supplies the small function objects used
 * by the tabble properties menu and the quick tabble selector. Curried F# callbacks taking sender
 * then args become RoutedEventHandler delegates, and MenuItem.Click subscriptions are expressed as
 * F# functions. Two click-state classes decide which tabbles the properties dialog edits. Each
 * passes an update handler that forwards the dialog's changes to
 * onAksModifiedInDbUpdateDesktopAndFps. Two hand-written sequence state machines lazily walk the
 * selector's wp_tabbles children and filter a tabble list by compatibility, with cancellation
 * checks. Further closures clear a TreeView, build a workspace path per tabble, flash a border and
 * add a no-match placeholder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

using BelmeVan;

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

public static partial class mainRec
{
    /// <summary>
    /// Holds a curried F# callback and exposes Invoke with the (sender, RoutedEventArgs) shape, so
    /// the callback can be bound as a RoutedEventHandler.
    /// </summary>
    internal sealed class CallbackHandler
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public CallbackHandler(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies both arguments in one call instead of applying sender, getting an
            // intermediate function back, and then applying e.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Converts a curried callback into a RoutedEventHandler. Each call wraps the callback in a new
    /// CallbackHandler, so two conversions of the same callback give delegates with different
    /// targets. Removing a handler with -= therefore needs the same delegate instance that was
    /// added.
    /// </summary>
    internal class RoutedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new CallbackHandler(callback).Invoke);
        }
    }

    /// <summary>
    /// Two-argument F# function handed to the properties dialog; it passes the list of change
    /// tuples and the user data on to onAksModifiedInDbUpdateDesktopAndFps. Returning null is how
    /// F# unit is represented.
    /// </summary>
    internal class AksUpdateHandler : OptimizedClosures.FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>, Tabbles_decl.userData, Unit>
    {
        internal AksUpdateHandler()
        {
        }

        public override Unit Invoke(FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>> aksActions, Tabbles_decl.userData uid)
        {
            mainRec.onAksModifiedInDbUpdateDesktopAndFps(aksActions, uid);
            return null;
        }
    }

    /// <summary>
    /// Same forwarding as AksUpdateHandler; TabblePropertiesClickState passes it in the branch
    /// where all tabbles are altered.
    /// </summary>
    internal class AksUpdateFallbackHandler : OptimizedClosures.FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>, Tabbles_decl.userData, Unit>
    {
        internal AksUpdateFallbackHandler()
        {
        }

        public override Unit Invoke(FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>> aksActions, Tabbles_decl.userData uid)
        {
            mainRec.onAksModifiedInDbUpdateDesktopAndFps(aksActions, uid);
            return null;
        }
    }

    /// <summary>
    /// Values captured for one properties menu click: the user data, the full and filtered entry
    /// lists, the optional file panel, and the cleanup and close-dialog callbacks passed through to
    /// the dialog.
    /// </summary>
    internal sealed class TabblePropertiesClickState
    {
        public Tabbles_decl.userData uid;
        public FSharpList<Misc.AkEntry> akas;
        public FSharpOption<wnd_file_panel> mfp2;
        public FSharpFunc<Unit, Unit> cleanupCode;
        public FSharpFunc<Unit, Unit> close_dialog_if_open;
        public FSharpList<Misc.AkEntry> ists_non_neg;

        public TabblePropertiesClickState(Tabbles_decl.userData uid, FSharpList<Misc.AkEntry> akas, FSharpOption<wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode, FSharpFunc<Unit, Unit> close_dialog_if_open, FSharpList<Misc.AkEntry> ists_non_neg)
        {
            this.uid = uid;
            this.akas = akas;
            this.mfp2 = mfp2;
            this.cleanupCode = cleanupCode;
            this.close_dialog_if_open = close_dialog_if_open;
            this.ists_non_neg = ists_non_neg;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Acts only when exactly one entry is selected. An empty list returns here, and so
            // does any list whose tail is non-empty; with two entries, for example, Tail.IsEmpty
            // is false and no dialog opens.
            if (ists_non_neg.IsEmpty || !ists_non_neg.Tail.IsEmpty)
            {
                return;
            }

            Misc.AkEntry only = ists_non_neg.Head;
            Tabbles_decl.phTabble selected = only.tabble;
            Tabbles_decl.phTabble workspace = uid.udWorkspaceTabble;
            // Uses F# generic equality, which is structural for F# union and record types. If the
            // single selected tabble is not the user's workspace tabble, the dialog edits just
            // these tabbles with the flag set to true. If it is the workspace tabble, the dialog
            // falls through to editing all tabbles.
            if (!selected.Equals((object)workspace, LanguagePrimitives.GenericEqualityComparer))
            {
                mainSplit2.showTabblePropertiesDialog<wnd_file_panel, Tabbles_decl.phTabble>(Misc.tabblesToAlter.NewTalTheseTabbles(new Misc.theseTabbles(akas, ists_non_neg, true)), close_dialog_if_open, mfp2, new AksUpdateHandler(), cleanupCode);
                return;
            }
            mainSplit2.showTabblePropertiesDialog<wnd_file_panel, Tabbles_decl.phTabble>(Misc.tabblesToAlter.TalAllTabbles, close_dialog_if_open, mfp2, new AksUpdateFallbackHandler(), cleanupCode);
        }
    }

    /// <summary>
    /// Subscribes a delegate to Menu.Click; RemoveClickHandler undoes it, but only for the
    /// identical delegate instance.
    /// </summary>
    internal class AddClickHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal AddClickHandler(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click += eventDelegate;
            return null;
        }
    }

    internal class RemoveClickHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal RemoveClickHandler(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter as CallbackHandler: it keeps the curried callback and exposes the
    /// RoutedEventHandler shape.
    /// </summary>
    internal sealed class RoutedCallbackWrapper
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackWrapper(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps each callback in a new RoutedCallbackWrapper, so each call returns a distinct
    /// delegate.
    /// </summary>
    internal class RoutedCallbackConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedCallbackConverter()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedCallbackWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Forwards dialog changes to onAksModifiedInDbUpdateDesktopAndFps; TabbleDialogOpener is the
    /// class that passes it.
    /// </summary>
    internal class AksUpdateRetryHandler : OptimizedClosures.FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>, Tabbles_decl.userData, Unit>
    {
        internal AksUpdateRetryHandler()
        {
        }

        public override Unit Invoke(FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>> aksActions, Tabbles_decl.userData uid)
        {
            mainRec.onAksModifiedInDbUpdateDesktopAndFps(aksActions, uid);
            return null;
        }
    }

    /// <summary>
    /// Click target that always opens the properties dialog for the captured entries with the
    /// theseTabbles flag false. Unlike TabblePropertiesClickState, it does not require exactly one
    /// entry and does not compare against the workspace tabble.
    /// </summary>
    internal sealed class TabbleDialogOpener
    {
        public FSharpList<Misc.AkEntry> akas;
        public FSharpOption<wnd_file_panel> mfp2;
        public FSharpFunc<Unit, Unit> cleanupCode;
        public FSharpFunc<Unit, Unit> close_dialog_if_open;
        public FSharpList<Misc.AkEntry> ists_non_neg;

        public TabbleDialogOpener(FSharpList<Misc.AkEntry> akas, FSharpOption<wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode, FSharpFunc<Unit, Unit> close_dialog_if_open, FSharpList<Misc.AkEntry> ists_non_neg)
        {
            this.akas = akas;
            this.mfp2 = mfp2;
            this.cleanupCode = cleanupCode;
            this.close_dialog_if_open = close_dialog_if_open;
            this.ists_non_neg = ists_non_neg;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainSplit2.showTabblePropertiesDialog<wnd_file_panel, Tabbles_decl.phTabble>(Misc.tabblesToAlter.NewTalTheseTabbles(new Misc.theseTabbles(akas, ists_non_neg, false)), close_dialog_if_open, mfp2, new AksUpdateRetryHandler(), cleanupCode);
        }
    }

    /// <summary>
    /// Together with EnumeratorMoveNext and EnumeratorCurrentElement, supplies the three functions
    /// EnumerateFromFunctions needs to turn the non-generic UIElementCollection enumerator into a
    /// typed UIElement sequence.
    /// </summary>
    internal class ChildrenEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
    {
        public UIElementCollection inputSequence;

        internal ChildrenEnumeratorFactory(UIElementCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override IEnumerator Invoke(Unit unitVar)
        {
            return inputSequence.GetEnumerator();
        }
    }

    internal class EnumeratorMoveNext : FSharpFunc<IEnumerator, bool>
    {
        internal EnumeratorMoveNext()
        {
        }

        public override bool Invoke(IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    internal class EnumeratorCurrentElement : FSharpFunc<IEnumerator, UIElement>
    {
        internal EnumeratorCurrentElement()
        {
        }

        public override UIElement Invoke(IEnumerator enumerator)
        {
            // Direct cast, so an item that is not a UIElement throws InvalidCastException during
            // enumeration.
            return (UIElement)enumerator.Current;
        }
    }

    /// <summary>
    /// Lazy sequence of the selector's tabble trees driven by State: 0 means not started, 1 means
    /// the enumerator was created, 2 means an item was just yielded, and 3 means finished.
    /// GenerateNext returns 1 when current holds a new item and 0 at the end.
    /// </summary>
    internal sealed class TabbleTreeSequence : GeneratedSequenceBase<ucTabbleTree>
    {
        public uc_quick_tabble_selector Selector;
        public UIElement Child;
        public IEnumerator<UIElement> @enum;
        public int State;
        public ucTabbleTree current;

        public TabbleTreeSequence(uc_quick_tabble_selector selector, UIElement child, IEnumerator<UIElement> @enum, int state, ucTabbleTree current)
        {
            this.Selector = selector;
            this.Child = child;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<ucTabbleTree> next)
        {
            switch (State)
            {
                // Entering with State 1 means an earlier call created the enumerator but never
                // yielded, so the sequence is simply finished.
                case 1:
                    return Finish();
                // Resuming after a yield: the previous child is dropped and the code falls through
                // to the next MoveNext.
                case 2:
                    Child = null;
                    break;
                case 3:
                    current = null;
                    return 0;
                default:
                    // wp_tabbles.Children is read when enumeration first starts, not when the
                    // sequence object is built.
                    UIElementCollection children = Selector.wp_tabbles.Children;
                    @enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, UIElement>(new ChildrenEnumeratorFactory(children), new EnumeratorMoveNext(), new EnumeratorCurrentElement()).GetEnumerator();
                    State = 1;
                    break;
            }
            if (@enum.MoveNext())
            {
                Child = @enum.Current;
                State = 2;
                // Every child is cast to ucTabbleTree, so a child of any other type throws here.
                current = (ucTabbleTree)Child;
                return 1;
            }
            return Finish();
        }

        /// <summary>
        /// Disposes and clears the enumerator, sets State 3 and clears current; returning 0 signals
        /// the end of the sequence.
        /// </summary>
        private int Finish()
        {
            State = 3;
            if (@enum != null)
            {
                @enum.Dispose();
            }
            @enum = null;
            State = 3;
            current = null;
            return 0;
        }

        /// <summary>
        /// Cleanup for enumeration that stops early. State is set to 3 before Dispose, so even a
        /// throwing Dispose ends the loop; the caught exception is rethrown only after State and
        /// current are reset.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (State != 3)
            {
                try
                {
                    if (State != 0)
                    {
                        State = 3;
                        if (@enum != null)
                        {
                            @enum.Dispose();
                        }
                    }
                    State = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    error = e;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only in states 1 and 2, when an enumerator may still be held and Close has work to
        /// do.
        /// </summary>
        public override bool CheckClose
        {
            get { return State != 0 && State != 3; }
        }

        public override ucTabbleTree LastGenerated
        {
            get { return current; }
        }

        /// <summary>
        /// Starts a new state-0 copy for the same selector, so each enumeration rereads the current
        /// children.
        /// </summary>
        public override IEnumerator<ucTabbleTree> GetFreshEnumerator()
        {
            return new TabbleTreeSequence(Selector, null, null, 0, null);
        }
    }

    /// <summary>
    /// Builds the sequence and copies it into an F# list on each Invoke, giving a snapshot of the
    /// trees present at that moment.
    /// </summary>
    internal class TabbleTreeListFactory : FSharpFunc<Unit, FSharpList<ucTabbleTree>>
    {
        public uc_quick_tabble_selector Selector;

        internal TabbleTreeListFactory(uc_quick_tabble_selector selector)
        {
            this.Selector = selector;
        }

        public override FSharpList<ucTabbleTree> Invoke(Unit unitVar0)
        {
            return SeqModule.ToList<ucTabbleTree>(new TabbleTreeSequence(Selector, null, null, 0, null));
        }
    }

    /// <summary>
    /// Empties the TreeView's items each time it is invoked.
    /// </summary>
    internal class ClearTreeItems : FSharpFunc<Unit, Unit>
    {
        public TreeView Tree;

        internal ClearTreeItems(TreeView tree)
        {
            this.Tree = tree;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Tree.Items.Clear();
            return null;
        }
    }

    /// <summary>
    /// Lazily yields only the tabbles in Tabbles that akIsCompatibleWithUsersGoalOfTaggingOrOpening
    /// accepts for this user and keyboard state. It uses the same 0–3 state scheme as
    /// TabbleTreeSequence.
    /// </summary>
    internal sealed class CompatibleTabbleSequence : GeneratedSequenceBase<Tabbles_decl.logicalTabbleWithInitData>
    {
        public CancellationToken cancToken;
        public Misc.che_cosa_sto_digitando_da_tastiera KeyboardState;
        public Tabbles_decl.userData uid;
        public FSharpList<Tabbles_decl.logicalTabbleWithInitData> Tabbles;
        public Tabbles_decl.logicalTabbleWithInitData Tabble;
        public IEnumerator<Tabbles_decl.logicalTabbleWithInitData> @enum;
        public int State;
        public Tabbles_decl.logicalTabbleWithInitData current;

        public CompatibleTabbleSequence(CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera keyboardState, Tabbles_decl.userData uid, FSharpList<Tabbles_decl.logicalTabbleWithInitData> tabbles, Tabbles_decl.logicalTabbleWithInitData tabble, IEnumerator<Tabbles_decl.logicalTabbleWithInitData> @enum, int state, Tabbles_decl.logicalTabbleWithInitData current)
        {
            this.cancToken = cancToken;
            this.KeyboardState = keyboardState;
            this.uid = uid;
            this.Tabbles = tabbles;
            this.Tabble = tabble;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Tabbles_decl.logicalTabbleWithInitData> next)
        {
            switch (State)
            {
                case 1:
                    return Finish();
                case 2:
                    Tabble = null;
                    break;
                case 3:
                    current = null;
                    return 0;
                default:
                    @enum = ((IEnumerable<Tabbles_decl.logicalTabbleWithInitData>)Tabbles).GetEnumerator();
                    State = 1;
                    break;
            }
            // Skips incompatible tabbles inside one call, so a single GenerateNext may consume
            // many elements before it yields. Cancellation is checked for each element before the
            // predicate runs. If it throws, State stays at 1 or 2, so CheckClose still reports
            // that Close must dispose the enumerator.
            while (@enum.MoveNext())
            {
                Tabble = @enum.Current;
                cancToken.ThrowIfCancellationRequested();
                if (mainSplit2.akIsCompatibleWithUsersGoalOfTaggingOrOpening(uid, KeyboardState, Tabble.ltiLt))
                {
                    State = 2;
                    current = Tabble;
                    return 1;
                }
                // Clears the rejected tabble so no reference lingers between iterations.
                Tabble = null;
            }
            return Finish();
        }

        private int Finish()
        {
            State = 3;
            if (@enum != null)
            {
                @enum.Dispose();
            }
            @enum = null;
            State = 3;
            current = null;
            return 0;
        }

        public override void Close()
        {
            Exception error = null;
            while (State != 3)
            {
                try
                {
                    if (State != 0)
                    {
                        State = 3;
                        if (@enum != null)
                        {
                            @enum.Dispose();
                        }
                    }
                    State = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    error = e;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        public override bool CheckClose
        {
            get { return State != 0 && State != 3; }
        }

        public override Tabbles_decl.logicalTabbleWithInitData LastGenerated
        {
            get { return current; }
        }

        public override IEnumerator<Tabbles_decl.logicalTabbleWithInitData> GetFreshEnumerator()
        {
            // Restarts with the same token, keyboard state, user and list but with no enumerator
            // or current item.
            return new CompatibleTabbleSequence(cancToken, KeyboardState, uid, Tabbles, null, null, 0, null);
        }
    }

    /// <summary>
    /// The same compatibility test applied directly to a phTabble, without a cancellation check.
    /// </summary>
    internal class IsCompatibleTabblePredicate : FSharpFunc<Tabbles_decl.phTabble, bool>
    {
        public Misc.che_cosa_sto_digitando_da_tastiera KeyboardState;
        public Tabbles_decl.userData uid;

        internal IsCompatibleTabblePredicate(Misc.che_cosa_sto_digitando_da_tastiera keyboardState, Tabbles_decl.userData uid)
        {
            this.KeyboardState = keyboardState;
            this.uid = uid;
        }

        public override bool Invoke(Tabbles_decl.phTabble akc)
        {
            return mainSplit2.akIsCompatibleWithUsersGoalOfTaggingOrOpening(uid, KeyboardState, akc);
        }
    }

    /// <summary>
    /// Maps each tabble to a two-element path and no tree item, checking cancellation per element.
    /// For ak with ltiLt X the result is ([X; Pts(PtsTag(WorkspaceTag))], None).
    /// </summary>
    internal class TabbleWorkspaceMapper : FSharpFunc<Tabbles_decl.logicalTabbleWithInitData, Tuple<FSharpList<Tabbles_decl.phTabble>, FSharpOption<TreeViewItem>>>
    {
        public CancellationToken cancToken;
        public Tabbles_decl.phTag WorkspaceTag;

        internal TabbleWorkspaceMapper(CancellationToken cancToken, Tabbles_decl.phTag workspaceTag)
        {
            this.cancToken = cancToken;
            this.WorkspaceTag = workspaceTag;
        }

        public override Tuple<FSharpList<Tabbles_decl.phTabble>, FSharpOption<TreeViewItem>> Invoke(Tabbles_decl.logicalTabbleWithInitData ak)
        {
            cancToken.ThrowIfCancellationRequested();
            FSharpList<Tabbles_decl.phTabble> path = FSharpList<Tabbles_decl.phTabble>.Cons(ak.ltiLt, FSharpList<Tabbles_decl.phTabble>.Cons(Tabbles_decl.phTabble.NewPts(Tabbles_decl.physicalTabbleSet.NewPtsTag(WorkspaceTag)), FSharpList<Tabbles_decl.phTabble>.Empty));
            // null is the runtime representation of F# None for the FSharpOption slot.
            return new Tuple<FSharpList<Tabbles_decl.phTabble>, FSharpOption<TreeViewItem>>(path, null);
        }
    }

    /// <summary>
    /// Passes the border or rectangle, repeat count, intensity and leave-selected flag unchanged to
    /// fai_lampeggiare_bordo.
    /// </summary>
    internal class FlashBorderInvoker : OptimizedClosures.FSharpFunc<Misc.bordo_o_rett, double, Misc.flash_max_intensity, bool, Unit>
    {
        internal FlashBorderInvoker()
        {
        }

        public override Unit Invoke(Misc.bordo_o_rett bor, double ripetizioni, Misc.flash_max_intensity flash_int, bool leave_selected)
        {
            Misc.fai_lampeggiare_bordo(bor, ripetizioni, flash_int, leave_selected);
            return null;
        }
    }

    /// <summary>
    /// Adds a single non-interactive hint item when the search produced nothing.
    /// </summary>
    internal class NoMatchPlaceholderAdder : FSharpFunc<Unit, Unit>
    {
        public TreeView Tree;
        public string Pattern;

        internal NoMatchPlaceholderAdder(TreeView tree, string pattern)
        {
            this.Tree = tree;
            this.Pattern = pattern;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            bool showPlaceholder;
            // A placeholder appears only when the tree is empty and the pattern is non-empty. With
            // zero items and pattern "abc" it is shown; with any items present it is not.
            if (Tree.Items.Count == 0)
            {
                showPlaceholder = !string.Equals(Pattern, "");
            }
            else
            {
                showPlaceholder = false;
            }
            if (showPlaceholder)
            {
                TreeViewItem item = new TreeViewItem();
                // The item is not hit-testable, so mouse clicks pass through and cannot select the
                // hint as if it were a tabble.
                item.IsHitTestVisible = false;
                TextBlock text = new TextBlock();
                text.Margin = new Thickness(8.0);
                // The {T} token in the resource text is replaced by the typed pattern.
                text.Text = Resource1.noTabbleFoundMatchingText.Replace("{T}", Pattern);
                text.Foreground = new SolidColorBrush(Misc.colorOfPleaseWaitTextInQuickDialog);
                item.Header = text;
                Tree.Items.Add(item);
            }
            return null;
        }
    }
}
