/*
 * Supplies the lazy sequences and the F# function objects used when tabbles are moved and when the
 * new-tabble window wires up its events. Three FSharp.Core GeneratedSequenceBase state machines
 * each walk an F# list: one turns children into tree-update tuples, one keeps only the moved
 * entries of a move-or-copy result, and one turns moved-tabble info into readable names. Each
 * holds its source list, an enumerator and a state code (0 not started, 1 enumerator just opened,
 * 2 item yielded, 3 finished), which GenerateNext, Close and CheckClose all read and update. The
 * remaining classes edit rules, refill the rules list, and attach, detach or forward WPF key and
 * routed events, including closing the window on Escape and recording that the options expander
 * was opened.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class mainRec
{
    /// <summary>
    /// Lazily yields one tree-update tuple for each element of childrenThatMustBeUpdated, in list
    /// order.
    /// </summary>
    [Serializable]
    internal sealed class ChildUpdateSequence : GeneratedSequenceBase<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>
    {
        /// <summary>
        /// Source list; GetFreshEnumerator passes it to every new instance, so each enumeration
        /// starts again from its head.
        /// </summary>
        public FSharpList<Tabbles_decl.phTabble> childrenThatMustBeUpdated;

        /// <summary>
        /// Element most recently yielded; set back to null at the start of the following step.
        /// </summary>
        public Tabbles_decl.phTabble Child;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<Tabbles_decl.phTabble> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree> current;

        /// <summary>
        /// GetFreshEnumerator passes null for child, enumerator and current and 0 for state, so the
        /// enumerator is only created by the first GenerateNext.
        /// </summary>
        public ChildUpdateSequence(FSharpList<Tabbles_decl.phTabble> childrenThatMustBeUpdated, Tabbles_decl.phTabble child, IEnumerator<Tabbles_decl.phTabble> @enum, int state, Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree> current)
        {
            this.childrenThatMustBeUpdated = childrenThatMustBeUpdated;
            this.Child = child;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after putting the next tuple in current and 0 when done; next is never
        /// assigned because this sequence never hands over to another one. Example for list [a; b]:
        /// the first call opens the enumerator and yields a (state 0 to 2), the second yields b (2
        /// to 2), and the third finds MoveNext false, disposes and returns 0 (2 to 3).
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>> next)
        {
            // Once finished, every further call returns 0 without touching the disposed
            // enumerator.
            if (State == 3)
            {
                current = null;
                return 0;
            }
            // State 1 lasts only between GetEnumerator and MoveNext inside one call, so a call
            // that starts in state 1 goes straight to the finishing steps.
            if (State != 1)
            {
                if (State == 2)
                {
                    Child = null;
                }
                else
                {
                    @enum = ((IEnumerable<Tabbles_decl.phTabble>)childrenThatMustBeUpdated).GetEnumerator();
                    State = 1;
                }
                if (@enum.MoveNext())
                {
                    Child = @enum.Current;
                    State = 2;
                    // The child is paired with PulsNone, None (F# represents None as null) and an
                    // in-tree update that does not bring the item into view.
                    current = Tuple.Create<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>(Child, Misc.Pulse.PulsNone, (FSharpOption<Tabbles_decl.phTabble>)null, Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.DoNotBringIntoView));
                    return 1;
                }
            }
            // State becomes 3 before Dispose, so the sequence counts as finished even if disposal
            // throws; the references are then dropped.
            State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTabble>>(@enum);
            @enum = null;
            State = 3;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes an enumerator that an early stop left open. Because State is set to 3 before
        /// Dispose, the loop ends after one pass even when Dispose throws; the exception is kept
        /// and rethrown once the cleanup has run.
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
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTabble>>(@enum);
                    }
                    State = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    // A RuntimeWrappedException is unwrapped to the object it carries before that
                    // object is stored as the error to rethrow.
                    object thrown = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
                    error = (Exception)thrown;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True for any state other than 0 (never started) and 3 (finished), that is, whenever an
        /// enumerator may still be open and Close has work to do.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (State)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [DebuggerNonUserCode]
        public override Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree> LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Creates an independent instance in state 0 over the same list, so repeated or
        /// overlapping enumerations each keep their own position.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>> GetFreshEnumerator()
        {
            return new global::mainRec.ChildUpdateSequence(childrenThatMustBeUpdated, null, null, 0, null);
        }
    }

    /// <summary>
    /// Lazily filters a list of move-or-copy results down to the MocrTabbleMoved case and yields
    /// the tabbleMovedInfo that each such entry carries.
    /// </summary>
    [Serializable]
    internal sealed class TabbleMovedSequence : GeneratedSequenceBase<dbFunctionsWithTransactions.tabbleMovedInfo>
    {
        /// <summary>
        /// List being filtered; shared by every fresh enumerator.
        /// </summary>
        public FSharpList<dbFunctionsWithTransactions.moveOrCopyTabblesResult> result;

        /// <summary>
        /// Entry under inspection; reset to null when it is skipped or when the next step begins.
        /// </summary>
        public dbFunctionsWithTransactions.moveOrCopyTabblesResult currentResult;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved unionCase;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<dbFunctionsWithTransactions.moveOrCopyTabblesResult> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public dbFunctionsWithTransactions.tabbleMovedInfo current;

        public TabbleMovedSequence(FSharpList<dbFunctionsWithTransactions.moveOrCopyTabblesResult> result, dbFunctionsWithTransactions.moveOrCopyTabblesResult currentResult, dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved unionCase, IEnumerator<dbFunctionsWithTransactions.moveOrCopyTabblesResult> @enum, int state, dbFunctionsWithTransactions.tabbleMovedInfo current)
        {
            this.result = result;
            this.currentResult = currentResult;
            this.unionCase = unionCase;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with current set to the next moved entry's info, or 0 at the end. Example for
        /// [Moved x; other; Moved y]: the first call yields x, the second skips other and yields y
        /// within that same call, and the third returns 0.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<dbFunctionsWithTransactions.tabbleMovedInfo> next)
        {
            if (state == 3)
            {
                current = null;
                return 0;
            }
            if (state != 1)
            {
                if (state == 2)
                {
                    this.unionCase = null;
                    currentResult = null;
                }
                else
                {
                    this.@enum = ((IEnumerable<dbFunctionsWithTransactions.moveOrCopyTabblesResult>)result).GetEnumerator();
                    state = 1;
                }
                // Unlike the other two sequences, this step loops: entries of any other case are
                // skipped within the same call, and a list with no moved entries returns 0 on the
                // very first call.
                while (this.@enum.MoveNext())
                {
                    currentResult = this.@enum.Current;
                    // The union is tested by Tag before the cast, so the cast below cannot meet a
                    // different case.
                    if (currentResult.Tag == dbFunctionsWithTransactions.moveOrCopyTabblesResult.Tags.MocrTabbleMoved)
                    {
                        unionCase = (dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved)currentResult;
                        state = 2;
                        current = unionCase.item;
                        return 1;
                    }
                    currentResult = null;
                }
            }
            // Finished: state becomes 3 before disposal, as in the other sequences, and the
            // references are dropped.
            state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<dbFunctionsWithTransactions.moveOrCopyTabblesResult>>(this.@enum);
            this.@enum = null;
            state = 3;
            current = null;
            return 0;
        }

        /// <summary>
        /// Same one-pass cleanup as ChildUpdateSequence.Close: an open enumerator is disposed, and
        /// any error it throws is rethrown after the state is final.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (state != 3)
            {
                try
                {
                    if (state != 0)
                    {
                        state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<dbFunctionsWithTransactions.moveOrCopyTabblesResult>>(this.@enum);
                    }
                    state = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    object thrown = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
                    error = (Exception)thrown;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Needs closing only while an enumerator may be open (any state other than 0 and 3).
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

        [DebuggerNonUserCode]
        public override dbFunctionsWithTransactions.tabbleMovedInfo LastGenerated
        {
            get
            {
                return this.current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<dbFunctionsWithTransactions.tabbleMovedInfo> GetFreshEnumerator()
        {
            FSharpList<dbFunctionsWithTransactions.moveOrCopyTabblesResult> result = this.result;

            // default of a reference type is null, so the new instance starts with no cached union
            // case.
            dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved unionCase = default(dbFunctionsWithTransactions.moveOrCopyTabblesResult.MocrTabbleMoved);

            return new global::mainRec.TabbleMovedSequence(result, null, unionCase, null, 0, null);
        }
    }

    /// <summary>
    /// Lazily maps each tabbleMovedInfo in tabblesMoved to the readable name of its child tabble.
    /// </summary>
    [Serializable]
    internal sealed class TabbleNameSequence : GeneratedSequenceBase<string>
    {
        public FSharpList<dbFunctionsWithTransactions.tabbleMovedInfo> tabblesMoved;

        /// <summary>
        /// Info most recently read; cleared at the start of the following step.
        /// </summary>
        public dbFunctionsWithTransactions.tabbleMovedInfo currentInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<dbFunctionsWithTransactions.tabbleMovedInfo> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string current;

        public TabbleNameSequence(FSharpList<dbFunctionsWithTransactions.tabbleMovedInfo> tabblesMoved, dbFunctionsWithTransactions.tabbleMovedInfo currentInfo, IEnumerator<dbFunctionsWithTransactions.tabbleMovedInfo> @enum, int state, string current)
        {
            this.tabblesMoved = tabblesMoved;
            this.currentInfo = currentInfo;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with the next name in current, or 0 at the end; yields one name per list
        /// element, so [i1; i2] gives two names, then 0.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<string> next)
        {
            if (state == 3)
            {
                current = null;
                return 0;
            }
            if (state != 1)
            {
                if (state == 2)
                {
                    currentInfo = null;
                }
                else
                {
                    @enum = ((IEnumerable<dbFunctionsWithTransactions.tabbleMovedInfo>)tabblesMoved).GetEnumerator();
                    state = 1;
                }
                if (@enum.MoveNext())
                {
                    currentInfo = @enum.Current;
                    state = 2;
                    // The name comes from Misc.stringOfAkForTabble with the readable-name option,
                    // applied to tmiTabbleChild.
                    current = global::Misc.stringOfAkForTabble(global::Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, currentInfo.tmiTabbleChild);
                    return 1;
                }
            }
            // End of list: mark finished, dispose the enumerator and clear the references.
            state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<dbFunctionsWithTransactions.tabbleMovedInfo>>(@enum);
            @enum = null;
            state = 3;
            current = null;
            return 0;
        }

        /// <summary>
        /// One-pass cleanup matching the other sequences; an error from Dispose is rethrown after
        /// the state reaches 3.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (state != 3)
            {
                try
                {
                    if (state != 0)
                    {
                        state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<dbFunctionsWithTransactions.tabbleMovedInfo>>(@enum);
                    }
                    state = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    object thrown = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
                    error = (Exception)thrown;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Needs closing only while an enumerator may be open (any state other than 0 and 3).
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

        [DebuggerNonUserCode]
        public override string LastGenerated
        {
            get
            {
                return current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<string> GetFreshEnumerator()
        {
            // Fresh instance in state 0 over the same list.
            return new global::mainRec.TabbleNameSequence(tabblesMoved, null, null, 0, null);
        }
    }

    [Serializable]
    internal partial class MoveTabbleClosure : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// State captured by this Unit to Unit function object; the constructor stores its four
        /// arguments unchanged.
        /// </summary>
        public Tabbles_decl.phTabble akParentDesired;

        public FSharpList<Tabbles_decl.akAndParent> aksChild;

        public global::Misc.copyOrMove copyMove;

        public Tabbles_decl.userData uid;

        internal MoveTabbleClosure(Tabbles_decl.phTabble akParentDesired, FSharpList<Tabbles_decl.akAndParent> aksChild, global::Misc.copyOrMove copyMove, Tabbles_decl.userData uid)
        {
            this.akParentDesired = akParentDesired;
            this.aksChild = aksChild;
            this.copyMove = copyMove;
            this.uid = uid;
        }
    }

    /// <summary>
    /// Two-argument F# function object built on OptimizedClosures, so callers can supply the rule
    /// and the user data in one call instead of two curried steps; it opens uiEditRuleWithDialog
    /// for that rule.
    /// </summary>
    [Serializable]
    internal class EditRuleHandler : OptimizedClosures.FSharpFunc<Tabbles_decl.logicalRule, Tabbles_decl.userData, Unit>
    {
        internal EditRuleHandler()
        {
        }

        public override Unit Invoke(Tabbles_decl.logicalRule ru, Tabbles_decl.userData uid)
        {
            mainRec.uiEditRuleWithDialog(ru, uid);

            // null is the runtime value of F# unit, the return value of every function object
            // here.
            return null;
        }
    }

    /// <summary>
    /// Captures uid so that calling it with unit refills the rules list box; each refill hands
    /// rulesDialog.fillListboxWithRules a new EditRuleHandler, so any rule edit it triggers goes
    /// through uiEditRuleWithDialog.
    /// </summary>
    [Serializable]
    internal class FillRulesListClosure : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.userData uid;

        internal FillRulesListClosure(Tabbles_decl.userData uid)
        {
            this.uid = uid;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            rulesDialog.fillListboxWithRules(new global::mainRec.EditRuleHandler(), uid);

            return null;
        }
    }

    /// <summary>
    /// Adds a given KeyEventHandler to the window's KeyDown event; paired with KeyDownDetacher, it
    /// gives F# code add and remove functions for that event.
    /// </summary>
    [Serializable]
    internal class KeyDownAttacher : FSharpFunc<KeyEventHandler, Unit>
    {
        public BelmeVan.win_create_tabble window;

        internal KeyDownAttacher(BelmeVan.win_create_tabble window)
        {
            this.window = window;
        }

        public override Unit Invoke(KeyEventHandler eventDelegate)
        {
            ((UIElement)window).KeyDown += eventDelegate;

            return null;
        }
    }

    /// <summary>
    /// Removes a handler from KeyDown. Removal matches delegates by equality, so it only takes
    /// effect when given the same handler (same target and method) that was attached.
    /// </summary>
    [Serializable]
    internal class KeyDownDetacher : FSharpFunc<KeyEventHandler, Unit>
    {
        public BelmeVan.win_create_tabble window;

        internal KeyDownDetacher(BelmeVan.win_create_tabble window)
        {
            this.window = window;
        }

        public override Unit Invoke(KeyEventHandler eventDelegate)
        {
            ((UIElement)window).KeyDown -= eventDelegate;

            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# function (sender, then args) to the two-parameter form that a
    /// KeyEventHandler delegate needs.
    /// </summary>
    [Serializable]
    internal sealed class KeyEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback;

        public KeyEventForwarder(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, KeyEventArgs e)
        {
            // InvokeFast applies both arguments in one call rather than first building a partial
            // application.
            FSharpFunc<object, KeyEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Each call wraps the callback in a new forwarder and a new delegate, so the returned handler
    /// must be kept if it is to be detached later.
    /// </summary>
    [Serializable]
    internal class KeyEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler>
    {
        internal KeyEventHandlerFactory()
        {
        }

        public override KeyEventHandler Invoke(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
        {
            return new KeyEventHandler(new global::mainRec.KeyEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Key handler for the create-tabble window that closes the window when the key event matches
    /// Escape; any other key leaves it open.
    /// </summary>
    [Serializable]
    internal sealed class EnterKeyCloser
    {
        public BelmeVan.win_create_tabble window;

        public EnterKeyCloser(BelmeVan.win_create_tabble window)
        {
            this.window = window;
        }

        internal void Invoke(object sender, KeyEventArgs e)
        {
            // A gesture built from a single key has no modifiers, so a match requires Escape
            // pressed with no modifier keys held.
            KeyGesture gesture = new KeyGesture(Key.Escape);

            if (gesture.Matches(null, e))
            {
                ((Window)window).Close();
            }
        }
    }

    /// <summary>
    /// Adds a RoutedEventHandler to the expander's Expanded event; ExpandedDetacher removes it.
    /// </summary>
    [Serializable]
    internal class ExpandedAttacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Expander eventTarget;

        internal ExpandedAttacher(Expander eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Expanded += eventDelegate;

            return null;
        }
    }

    /// <summary>
    /// Removes a handler from Expanded; like the other detachers, it needs the same delegate
    /// instance that was added.
    /// </summary>
    [Serializable]
    internal class ExpandedDetacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Expander eventTarget;

        internal ExpandedDetacher(Expander eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Expanded -= eventDelegate;

            return null;
        }
    }

    /// <summary>
    /// Forwards a routed event's sender and args to a curried F# function in a single InvokeFast
    /// call.
    /// </summary>
    [Serializable]
    internal sealed class RoutedEventForwarder2
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventForwarder2(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback in a new RoutedEventForwarder2 and returns it as a
    /// RoutedEventHandler delegate.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory4 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory4()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new global::mainRec.RoutedEventForwarder2(callback).Invoke);
        }
    }

    /// <summary>
    /// Expanded handler that records, in the shared flag mainSplit1.gNewTabbleOptionsExpanded, that
    /// the options expander was opened; this handler only ever sets the flag to true.
    /// </summary>
    [Serializable]
    internal sealed class ExpandOptionsHandler
    {
        public ExpandOptionsHandler()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainSplit1.gNewTabbleOptionsExpanded = true;
        }
    }

    /// <summary>
    /// Adds a RoutedEventHandler to the expander's Collapsed event; CollapsedDetacher removes it.
    /// </summary>
    [Serializable]
    internal class CollapsedAttacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Expander eventTarget;

        internal CollapsedAttacher(Expander eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Collapsed += eventDelegate;

            return null;
        }
    }

    /// <summary>
    /// Removes a handler from Collapsed; it takes effect only for the same delegate instance that
    /// was added.
    /// </summary>
    [Serializable]
    internal class CollapsedDetacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Expander eventTarget;

        internal CollapsedDetacher(Expander eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Collapsed -= eventDelegate;

            return null;
        }
    }

    /// <summary>
    /// Forwards a routed event's sender and args to a curried F# function in a single InvokeFast
    /// call.
    /// </summary>
    [Serializable]
    internal sealed class RoutedEventCallbackInvoker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventCallbackInvoker(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback in a new RoutedEventCallbackInvoker and returns it as a
    /// RoutedEventHandler; each call yields a distinct delegate.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerBuilder : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerBuilder()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new global::mainRec.RoutedEventCallbackInvoker(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed partial class NoOpMarker
    {
        /// <summary>
        /// Parameterless constructor of a type that holds no state.
        /// </summary>
        public NoOpMarker()
        {
        }
    }
}
