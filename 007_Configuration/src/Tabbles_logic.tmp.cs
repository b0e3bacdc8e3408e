/*
 * Recovers the most recently deleted file-tagging rule and wires up the close and click handlers
 * of the tasks and applied-rules windows. RuleTagSequence is a lazy sequence that turns a rule's
 * coloured tags into plain tags. SaveRuleAction sends that tag list and the rule's path, regular
 * expression, pattern lists and flags to addRule. It then clears the rules cache and the
 * deleted-rules list and refills the rules list box. RecoverRuleHandler starts that action on
 * another thread through execInThread, but only when gLastDeletedRules is not empty. The remaining
 * classes come in attach/detach pairs that add or remove a .NET delegate on a window or control,
 * plus adapters that turn a curried F# callback into that delegate.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

public static partial class Tabbles_logic
{
    internal sealed partial class RuleTagSequence : GeneratedSequenceBase<Tabbles_decl.phTag>
    {
        /// <summary>
        /// Advances the sequence by one step using pc as its state: 0 not started, 1 enumerator
        /// just opened, 2 a tag has been yielded, 3 finished. It returns 1 with the next tag in
        /// current, or 0 once the rule's tags run out. For a rule with two tags, the calls go 0→2
        /// (first tag), 2→2 (second tag), then 2→3 returning 0.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Tabbles_decl.phTag> next)
        {
            // A finished sequence stays finished: later calls return 0 and leave current null.
            if (pc == 3)
            {
                current = null;
                return 0;
            }
            if (pc != 1)
            {
                // Coming back after a yield, the previous tag is dropped before the next MoveNext.
                if (pc == 2)
                {
                    CurrentTag = null;
                }
                else
                {
                    // The first call opens the enumerator over Rule.ruTags. The enumerator is held
                    // across calls so each call resumes where the last one stopped.
                    @enum = ((IEnumerable<Tabbles_decl.logicalTagWithColor>)Rule.ruTags).GetEnumerator();
                    pc = 1;
                }
                // Only the inner ltcLt tag is yielded; the colour part of each logicalTagWithColor
                // is discarded.
                if (@enum.MoveNext())
                {
                    CurrentTag = @enum.Current;
                    pc = 2;
                    current = CurrentTag.ltcLt;
                    return 1;
                }
            }
            // Reached once the tags are used up. The enumerator is disposed and nulled here, so
            // Close later finds nothing left to release.
            pc = 3;
            if (@enum != null)
            {
                @enum.Dispose();
            }
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Ends the sequence early and releases the enumerator if one may still be open. An
        /// exception from Dispose is kept and rethrown only after pc has reached 3, so the loop
        /// cannot spin forever.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (pc != 3)
            {
                try
                {
                    if (pc == 1 || pc == 2)
                    {
                        // pc is set to 3 before Dispose, so even a throwing Dispose leaves the
                        // state finished and the while loop exits.
                        pc = 3;
                        if (@enum != null)
                        {
                            @enum.Dispose();
                        }
                    }
                    pc = 3;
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
        /// True only in states 1 and 2, where an enumerator may still be open and Close has work to
        /// do. In state 0 nothing was opened, and in state 3 it was already disposed.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        public override Tabbles_decl.phTag LastGenerated
        {
            get { return current; }
        }

        /// <summary>
        /// Each new enumeration gets its own instance in state 0 over the same Rule, so enumerating
        /// again starts from the first tag.
        /// </summary>
        public override IEnumerator<Tabbles_decl.phTag> GetFreshEnumerator()
        {
            return new RuleTagSequence(Rule, null, null, 0, null);
        }
    }

    /// <summary>
    /// Empties the list of rules deleted from the rules dialog. It is run inside critSec so that it
    /// does not overlap other code using the same lock.
    /// </summary>
    internal class ClearDeletedRules : FSharpFunc<Unit, Unit>
    {
        internal ClearDeletedRules()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            rulesDialog.gLastDeletedRules = FSharpList<Tabbles_decl.logicalRule>.Empty;
            return null;
        }
    }

    /// <summary>
    /// Callback that fillListboxWithRules receives; it opens the edit dialog for the rule and user
    /// passed to it.
    /// </summary>
    internal class EditRuleHandler : OptimizedClosures.FSharpFunc<Tabbles_decl.logicalRule, Tabbles_decl.userData, Unit>
    {
        internal EditRuleHandler()
        {
        }

        public override Unit Invoke(Tabbles_decl.logicalRule ru, Tabbles_decl.userData uid)
        {
            mainRec.uiEditRuleWithDialog(ru, uid);
            return null;
        }
    }

    /// <summary>
    /// Writes a rule back through addRule and then refreshes the rules dialog. It captures the user
    /// and the rule when it is created, so it can run later on another thread.
    /// </summary>
    internal class SaveRuleAction : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.userData uid;
        public Tabbles_decl.logicalRule Rule;

        internal SaveRuleAction(Tabbles_decl.userData uid, Tabbles_decl.logicalRule rule)
        {
            this.uid = uid;
            this.Rule = rule;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The tag list is built eagerly from RuleTagSequence. Positive and negative patterns
            // each pass their strings and their whole-word and whole-path flags separately, in
            // that argument order.
            dbFunctionsWithTransactions.addRuleResult result = dbFunctionsWithTransactions.addRule(
                Rule.ruPath,
                Rule.ruRegExp,
                SeqModule.ToList<Tabbles_decl.phTag>(new RuleTagSequence(Rule, null, null, 0, null)),
                (IEnumerable<string>)Rule.ruPatterns.rpnPatterns,
                Rule.ruPatternEnd,
                (IEnumerable<string>)Rule.ruPatternsNeg.rpnPatterns,
                Rule.ruShowPopup,
                Rule.ruIdUserOwner,
                Rule.ruPatterns.rpnWholeWord,
                Rule.ruPatterns.rpnMatchWholePath,
                Rule.ruPatternsNeg.rpnWholeWord,
                Rule.ruPatternsNeg.rpnMatchWholePath,
                null);
            // A result with Tag 0 is the case reported by the message key about a tag that no
            // longer exists. It is passed to fail2 before any of the clean-up steps below.
            if (result.Tag == 0)
            {
                Tabbles_decl.fail2<Unit>("ArrCannotCreateRuleSomeTagDoesNotExistAnymore ffv9uj8in3j2nj3");
            }
            // The rules cache is cleared before the list box is refilled.
            dbFunctionsWithTransactions.clearRulesCache.Invoke(null);
            // Emptying gLastDeletedRules means a second click on recover shows the "nothing to
            // recover" message instead of adding the same rule again, unless other code fills the
            // list in between.
            Tabbles_decl.critSec<Unit>(new ClearDeletedRules());
            rulesDialog.fillListboxWithRules(new EditRuleHandler(), uid);
            return null;
        }
    }

    /// <summary>
    /// Mouse handler for the recover-deleted-rule element. It keeps the user so that SaveRuleAction
    /// can pass the user on to the refreshed list box.
    /// </summary>
    internal sealed class RecoverRuleHandler
    {
        public Tabbles_decl.userData uid;

        public RecoverRuleHandler(Tabbles_decl.userData uid)
        {
            this.uid = uid;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // With nothing deleted, only an information box owned by the rules window is shown,
            // and no work is queued.
            if (rulesDialog.gLastDeletedRules.IsEmpty)
            {
                BelmeVan.MessageBoxUtils.showWithOwner(Globals.gWndRules, BelmeVan.Resource1.thereIsNoDeletedRuleToRecover, BelmeVan.Resource1.infoLong);
                return;
            }
            // Only the head of the list is recovered; the string is a label passed to headSafe2.
            Tabbles_decl.logicalRule rule = ListUtils.headSafe2<Tabbles_decl.logicalRule>("vbkofjigfrhji", rulesDialog.gLastDeletedRules);
            // The save, the cache clear and the list refresh run through execInThread rather than
            // directly inside this mouse handler.
            Misc.execInThread.Invoke(new SaveRuleAction(uid, rule));
        }
    }

    /// <summary>
    /// Subscribes a delegate to the tasks window's Closing event. DetachWndTasksClosing is the
    /// matching unsubscribe; both act on the same window instance.
    /// </summary>
    internal class AttachWndTasksClosing : FSharpFunc<CancelEventHandler, Unit>
    {
        public BelmeVan.wndTasks eventTarget;

        internal AttachWndTasksClosing(BelmeVan.wndTasks eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(CancelEventHandler eventDelegate)
        {
            ((Window)eventTarget).Closing += eventDelegate;
            return null;
        }
    }

    internal class DetachWndTasksClosing : FSharpFunc<CancelEventHandler, Unit>
    {
        public BelmeVan.wndTasks eventTarget;

        internal DetachWndTasksClosing(BelmeVan.wndTasks eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(CancelEventHandler eventDelegate)
        {
            ((Window)eventTarget).Closing -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Wraps a curried F# function taking a sender and then CancelEventArgs, so that it can sit
    /// behind a CancelEventHandler.
    /// </summary>
    internal sealed class CancelEventHandlerAdapter
    {
        public FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback;

        public CancelEventHandlerAdapter(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, CancelEventArgs e)
        {
            // InvokeFast passes both arguments in one call instead of applying the curried
            // function one argument at a time.
            FSharpFunc<object, CancelEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Produces the CancelEventHandler delegate that the attach and detach functions above add or
    /// remove.
    /// </summary>
    internal class ToCancelEventHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>>, CancelEventHandler>
    {
        internal ToCancelEventHandler()
        {
        }

        public override CancelEventHandler Invoke(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
        {
            return new CancelEventHandler(new CancelEventHandlerAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Closing handler for the tasks window that keeps the window alive.
    /// </summary>
    internal sealed class HideWndTasksOnClose
    {
        public HideWndTasksOnClose()
        {
        }

        internal void Invoke(object sender, CancelEventArgs e)
        {
            ((Window)Misc.gWndTasks).Hide();
            // Cancelling the close keeps the window object usable. A closed WPF window cannot be
            // shown again, so the next Show would fail without this.
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Adds a delegate to a button's Click; DetachButtonClickSubscriber removes the same delegate
    /// from the same button.
    /// </summary>
    internal class AttachButtonClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public Button eventTarget;

        internal AttachButtonClickSubscriber(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }

    internal class DetachButtonClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public Button eventTarget;

        internal DetachButtonClickSubscriber(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# (sender, RoutedEventArgs) callback to a RoutedEventHandler target,
    /// calling it with both arguments at once.
    /// </summary>
    internal sealed class RoutedEventArgsAdapter
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventArgsAdapter(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal class ToRoutedEventHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ToRoutedEventHandler()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedEventArgsAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Sets the global flag that asks the current task to stop. The flag is only set here; this
    /// class does not wait for the task to end.
    /// </summary>
    internal class CancelCurrentTask : FSharpFunc<Unit, Unit>
    {
        internal CancelCurrentTask()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Misc.gCancelCurrentTask = true;
            return null;
        }
    }

    /// <summary>
    /// Runs CancelCurrentTask inside critSec, so the flag is written under the same lock as other
    /// critSec users.
    /// </summary>
    internal class CancelCurrentTaskSection : FSharpFunc<Unit, Unit>
    {
        internal CancelCurrentTaskSection()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return Tabbles_decl.critSec<Unit>(new CancelCurrentTask());
        }
    }

    /// <summary>
    /// Click handler of the cancel button.
    /// </summary>
    internal sealed class ExecuteCancelOnClick
    {
        public ExecuteCancelOnClick()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The locked flag write is handed to execInThread rather than done inline in the click
            // handler.
            Misc.execInThread.Invoke(new CancelCurrentTaskSection());
        }
    }

    /// <summary>
    /// Adds or removes a left-button-down handler on a TextBlock; the detach class below undoes
    /// exactly this subscription.
    /// </summary>
    internal class AttachTextBlockMouseDown : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public TextBlock eventTarget;

        internal AttachTextBlockMouseDown(TextBlock eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    internal class DetachTextBlockMouseDown : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public TextBlock eventTarget;

        internal DetachTextBlockMouseDown(TextBlock eventTarget)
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
    /// Adapts a curried F# (sender, MouseButtonEventArgs) callback to a MouseButtonEventHandler.
    /// </summary>
    internal sealed class MouseButtonEventArgsAdapter
    {
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public MouseButtonEventArgsAdapter(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal class ToMouseButtonEventHandler : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal ToMouseButtonEventHandler()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new MouseButtonEventArgsAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Mouse handler that opens the rules dialog for the stored user, passing null as its first
    /// argument.
    /// </summary>
    internal sealed class OpenRulesDialogHandler
    {
        public Tabbles_decl.userData uid;

        public OpenRulesDialogHandler(Tabbles_decl.userData uid)
        {
            this.uid = uid;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            mainRec.uiOpenRulesDialog(null, uid);
        }
    }

    /// <summary>
    /// Subscribe and unsubscribe pair for the applied-rules window's Closing event, used the same
    /// way as the tasks-window pair.
    /// </summary>
    internal class AttachAppliedRulesClosing : FSharpFunc<CancelEventHandler, Unit>
    {
        public BelmeVan.wndAppliedRules eventTarget;

        internal AttachAppliedRulesClosing(BelmeVan.wndAppliedRules eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(CancelEventHandler eventDelegate)
        {
            ((Window)eventTarget).Closing += eventDelegate;
            return null;
        }
    }

    internal class DetachAppliedRulesClosing : FSharpFunc<CancelEventHandler, Unit>
    {
        public BelmeVan.wndAppliedRules eventTarget;

        internal DetachAppliedRulesClosing(BelmeVan.wndAppliedRules eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(CancelEventHandler eventDelegate)
        {
            ((Window)eventTarget).Closing -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter as CancelEventHandlerAdapter; it is used to build the applied-rules window's
    /// Closing delegate.
    /// </summary>
    internal sealed class CancelEventArgsAdapter
    {
        public FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback;

        public CancelEventArgsAdapter(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, CancelEventArgs e)
        {
            FSharpFunc<object, CancelEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal class ToCancelEventHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>>, CancelEventHandler>
    {
        internal ToCancelEventHandlerConverter()
        {
        }

        public override CancelEventHandler Invoke(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
        {
            return new CancelEventHandler(new CancelEventArgsAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Keeps the applied-rules window reusable: it hides the window and cancels the close so that
    /// it can be shown again later.
    /// </summary>
    internal sealed class HideAppliedRulesOnClose
    {
        public HideAppliedRulesOnClose()
        {
        }

        internal void Invoke(object sender, CancelEventArgs e)
        {
            ((Window)MiscAfterDb.gWndAppliedRules).Hide();
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Click subscribe/unsubscribe pair for a button, matching AttachButtonClickSubscriber and its
    /// detach class.
    /// </summary>
    internal class AttachButtonClickForwarder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public Button eventTarget;

        internal AttachButtonClickForwarder(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }

    internal class DetachButtonClickForwarder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public Button eventTarget;

        internal DetachButtonClickForwarder(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Passes a button's sender and RoutedEventArgs to a curried F# callback in one InvokeFast
    /// call.
    /// </summary>
    internal sealed class RoutedEventArgsForwarder
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventArgsForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    internal class ToRoutedEventHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ToRoutedEventHandlerConverter()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedEventArgsForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Button handler that hides the applied-rules window. No Closing event is involved here, so
    /// there is nothing to cancel.
    /// </summary>
    internal sealed class HideAppliedRulesOnClick
    {
        public HideAppliedRulesOnClick()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            ((Window)MiscAfterDb.gWndAppliedRules).Hide();
        }
    }

    /// <summary>
    /// Adds a Click delegate to the given button; the Button is fixed when the object is created.
    /// </summary>
    internal class AttachButtonClickListener : FSharpFunc<RoutedEventHandler, Unit>
    {
        public Button eventTarget;

        internal AttachButtonClickListener(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }
}
