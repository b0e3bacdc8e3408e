/*
 * Adapts the quick-tag dialog's WPF controls to F# sequences and curried functions. Two
 * hand-written sequence state machines walk tabble controls: one reads the children of the
 * dialog's tabble wrap panel as ucTabbleTree, and the other turns an F# list of those controls
 * into logical tabble records. TabbleMouseHandler takes one snapshot of the panel, builds menu
 * entries and logical records from it, and opens the tabble context menu at the dialog's menu
 * button. Small function objects attach, detach and wrap TextChanged handlers. The remaining
 * classes split two long calls into five-argument stages, each copying the earlier arguments into
 * fields until the last stage forwards them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;

public static partial class Tabbles_logic
{
    internal sealed partial class TabbleTreeSequence
    {
        /// <summary>
        /// Advances the state machine: state 0 creates the enumerator, 1 means enumeration has
        /// started, 2 means an element was just yielded, and 3 means finished. It returns 1 when
        /// current holds a new element and 0 at the end; the ref parameter is never assigned.
        /// Example: with two panel children, the first and second calls each yield (state 2), and
        /// on the third call MoveNext fails, so Finish runs and 0 comes back.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<ucTabbleTree> next)
        {
            switch (state)
            {
                case 1:
                    // Re-entering while still in state 1 ends the sequence instead of resuming it.
                    Finish();
                    return 0;
                case 2:
                    // Resuming after a yield: the previous element is dropped before the next
                    // MoveNext.
                    currentElement = null;
                    break;
                case 3:
                    current = null;
                    return 0;
                default:
                    // The panel is read through the global quick-tag window at the first call, so
                    // the children seen are those present when enumeration starts, not when this
                    // object was built.
                    @enum = ((Panel)Misc.gWndQuickTag.ts.wp_tabbles).Children.Cast<UIElement>().GetEnumerator();
                    state = 1;
                    break;
            }
            if (@enum.MoveNext())
            {
                currentElement = @enum.Current;
                state = 2;
                // Every child of the panel must be a ucTabbleTree; any other element makes this
                // cast throw InvalidCastException.
                current = (ucTabbleTree)(object)currentElement;
                return 1;
            }
            Finish();
            return 0;
        }

        /// <summary>
        /// Moves to terminal state 3, disposes the enumerator and nulls it, so a later Close finds
        /// nothing left to dispose.
        /// </summary>
        private void Finish()
        {
            state = 3;
            if (@enum != null)
            {
                @enum.Dispose();
            }
            @enum = null;
            current = null;
        }

        /// <summary>
        /// Runs when a consumer stops early and disposes the enumerator if one is open. Because
        /// state is set to 3 before Dispose, an exception from Dispose still ends the loop after
        /// one pass; the caught exception is rethrown only after that cleanup.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (state != 3)
            {
                try
                {
                    if (state == 1 || state == 2)
                    {
                        state = 3;
                        if (@enum != null)
                        {
                            @enum.Dispose();
                        }
                    }
                    state = 3;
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
        /// True only in states 1 and 2, the states in which an enumerator is open and Close has
        /// something to release.
        /// </summary>
        public override bool CheckClose
        {
            get { return state == 1 || state == 2; }
        }

        public override ucTabbleTree LastGenerated
        {
            get { return current; }
        }

        /// <summary>
        /// Returns a machine in state 0, so each new enumeration reads the panel's children again.
        /// </summary>
        public override IEnumerator<ucTabbleTree> GetFreshEnumerator()
        {
            return new TabbleTreeSequence(null, null, 0, null);
        }
    }

    /// <summary>
    /// Maps one tabble control to a menu entry carrying its m_ak and init data, always with the
    /// dialog canvas and the AkpOther placement.
    /// </summary>
    [Serializable]
    internal class TabbleMenuItemMapper : FSharpFunc<ucTabbleTree, Misc.AkEntry>
    {
        internal TabbleMenuItemMapper()
        {
        }

        public override Misc.AkEntry Invoke(ucTabbleTree uc)
        {
            return new Misc.AkEntry(uc.m_ak, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_dialog, Misc.TabbleMenuPlacement.AkpOther, uc.mInitTabbleElementData);
        }
    }

    /// <summary>
    /// Same state machine as TabbleTreeSequence, but it walks the ucs list it holds and yields a
    /// logicalTabbleWithInitData for each control.
    /// </summary>
    [Serializable]
    internal sealed class LogicalTabbleSequence : GeneratedSequenceBase<Tabbles_decl.logicalTabbleWithInitData>
    {
        public FSharpList<ucTabbleTree> ucs;
        public ucTabbleTree uc;
        public IEnumerator<ucTabbleTree> @enum;
        public int state;
        public Tabbles_decl.logicalTabbleWithInitData current;

        public LogicalTabbleSequence(FSharpList<ucTabbleTree> ucs, ucTabbleTree uc, IEnumerator<ucTabbleTree> @enum, int state, Tabbles_decl.logicalTabbleWithInitData current)
        {
            this.ucs = ucs;
            this.uc = uc;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Tabbles_decl.logicalTabbleWithInitData> next)
        {
            switch (state)
            {
                case 1:
                    Finish();
                    return 0;
                case 2:
                    uc = null;
                    break;
                case 3:
                    current = null;
                    return 0;
                default:
                    // Enumerates the stored list rather than the live panel, so the output follows
                    // the list it was given.
                    @enum = ((IEnumerable<ucTabbleTree>)ucs).GetEnumerator();
                    state = 1;
                    break;
            }
            if (@enum.MoveNext())
            {
                uc = @enum.Current;
                state = 2;
                // One new record per control, in list order: a list of three controls yields three
                // records.
                current = new Tabbles_decl.logicalTabbleWithInitData(uc.m_ak, uc.mInitTabbleElementData);
                return 1;
            }
            Finish();
            return 0;
        }

        private void Finish()
        {
            state = 3;
            if (@enum != null)
            {
                @enum.Dispose();
            }
            @enum = null;
            current = null;
        }

        public override void Close()
        {
            Exception error = null;
            while (state != 3)
            {
                try
                {
                    if (state == 1 || state == 2)
                    {
                        state = 3;
                        if (@enum != null)
                        {
                            @enum.Dispose();
                        }
                    }
                    state = 3;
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
            get { return state == 1 || state == 2; }
        }

        public override Tabbles_decl.logicalTabbleWithInitData LastGenerated
        {
            get { return current; }
        }

        public override IEnumerator<Tabbles_decl.logicalTabbleWithInitData> GetFreshEnumerator()
        {
            // Keeps ucs but resets uc, the enumerator, state and current, so each fresh enumerator
            // starts over on the same list.
            return new LogicalTabbleSequence(ucs, null, null, 0, null);
        }
    }

    /// <summary>
    /// A do-nothing Unit-to-Unit callback; F# represents the unit value as null, so returning null
    /// returns unit.
    /// </summary>
    [Serializable]
    internal class NullUnitFunction : FSharpFunc<Unit, Unit>
    {
        internal NullUnitFunction()
        {
        }

        public override Unit Invoke(Unit a)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class TabbleMouseHandler
    {
        /// <summary>
        /// User data passed unchanged as the last argument of the context menu call.
        /// </summary>
        public Tabbles_decl.userData uid;

        public TabbleMouseHandler(Tabbles_decl.userData uid)
        {
            this.uid = uid;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The panel is read only once here; the menu entries and the logical records below
            // both come from this one list, so they match in count and order.
            FSharpList<ucTabbleTree> tabbles = SeqModule.ToList<ucTabbleTree>(new TabbleTreeSequence(null, null, 0, null));
            Window owner = Misc.gWndQuickTag;
            FSharpList<Misc.AkEntry> entries = ListModule.Map<ucTabbleTree, Misc.AkEntry>(new TabbleMenuItemMapper(), tabbles);
            // The option passed on is true unless Misc.quickDialogState.gUncategorizing is set.
            bool notUncategorizing = !Misc.quickDialogState.gUncategorizing;
            Misc.DialogMenuData menuData = new Misc.DialogMenuData(
                FSharpOption<bool>.Some(notUncategorizing),
                owner,
                SeqModule.ToList<Tabbles_decl.logicalTabbleWithInitData>(new LogicalTabbleSequence(tabbles, null, null, 0, null)));
            // The menu is anchored at the quick-tag window's menu button and uses the quick-dialog
            // menu kind wrapping the data built above; the no-op function stands in as its
            // callback.
            mainRec.openTabbleContextMenu2(
                entries,
                FSharpOption<Button>.Some(Misc.gWndQuickTag.ts.btn_menu),
                Misc.tabble_menu_kind.NewTkm_quick_dialog(menuData),
                null,
                new NullUnitFunction(),
                uid);
        }
    }

    /// <summary>
    /// The attach half of an event bridge: each call adds the given handler to eventTarget's
    /// TextChanged event.
    /// </summary>
    [Serializable]
    internal class TextChangedSubscriber : FSharpFunc<TextChangedEventHandler, Unit>
    {
        public TextBox eventTarget;

        internal TextChangedSubscriber(TextBox eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(TextChangedEventHandler eventDelegate)
        {
            eventTarget.TextChanged += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// The detach half; removing a delegate that was never added leaves the event unchanged.
    /// </summary>
    [Serializable]
    internal class TextChangedUnsubscriber : FSharpFunc<TextChangedEventHandler, Unit>
    {
        public TextBox eventTarget;

        internal TextChangedUnsubscriber(TextBox eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(TextChangedEventHandler eventDelegate)
        {
            eventTarget.TextChanged -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback, taking sender and then event args, to the
    /// TextChangedEventHandler signature.
    /// </summary>
    [Serializable]
    internal sealed class TextChangedForwarder
    {
        public FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback;

        public TextChangedForwarder(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, TextChangedEventArgs e)
        {
            // InvokeFast passes both arguments in one call when the callback is an optimized
            // two-argument closure, and otherwise applies them one after the other.
            FSharpFunc<object, TextChangedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Each call wraps the callback in a new forwarder, so two calls with the same callback produce
    /// unequal delegates, and removing one of them from TextChanged does not remove the other.
    /// </summary>
    [Serializable]
    internal class TextChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>>, TextChangedEventHandler>
    {
        internal TextChangedHandlerFactory()
        {
        }

        public override TextChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
        {
            return new TextChangedEventHandler(new TextChangedForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// First of three stages that together gather the fifteen arguments for
    /// mainRec.quickFillTreeBg, five per stage. Applying all fifteen through InvokeFast runs the
    /// stages back to back, while partial application keeps the collected arguments in the stage
    /// objects between calls.
    /// </summary>
    [Serializable]
    internal class SearchTextHandler : OptimizedClosures.FSharpFunc<CancellationToken, Misc.che_cosa_sto_digitando_da_tastiera, Misc.suggestedTabblesComputationResult, Tabbles_decl.userData, DispatcherPriority,
        FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string,
            FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>
    {
        internal SearchTextHandler()
        {
        }

        public override FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string,
            FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>
            Invoke(CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
        {
            // Captures the token, typing state, tree data, user data and priority; passing this as
            // owner keeps the first stage reachable from the later ones.
            return new QuickFillPartialOne(this, cancToken, ccsddt, treeData, uid, dp);
        }
    }

    [Serializable]
    internal class QuickFillPartialOne : OptimizedClosures.FSharpFunc<TreeView, WrapPanel, uc_quick_tabble_selector, bool, string,
        FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>
    {
        /// <summary>
        /// Earlier stage and copies of its five arguments, carried forward unchanged.
        /// </summary>
        public SearchTextHandler owner;
        public CancellationToken cancToken;
        public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;
        public Misc.suggestedTabblesComputationResult treeData;
        public Tabbles_decl.userData uid;
        public DispatcherPriority dp;

        internal QuickFillPartialOne(SearchTextHandler owner, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
        {
            this.owner = owner;
            this.cancToken = cancToken;
            this.ccsddt = ccsddt;
            this.treeData = treeData;
            this.uid = uid;
            this.dp = dp;
        }

        /// <summary>
        /// Second stage: adds tree view, wrap panel, selector, typed flag and pattern, and returns
        /// the final stage holding all ten values.
        /// </summary>
        public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>
            Invoke(TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
        {
            return new QuickFillInvoker(owner, cancToken, ccsddt, treeData, uid, dp, this, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat);
        }
    }

    [Serializable]
    internal class QuickFillInvoker : OptimizedClosures.FSharpFunc<Misc.matching_criterion, Window, Tabbles_decl.arrange_mode_quick_dialog, Style, Misc.QuickOpenDisableDropDownMenu, Unit>
    {
        public SearchTextHandler owner;
        public CancellationToken cancToken;
        public Misc.che_cosa_sto_digitando_da_tastiera ccsddt;
        public Misc.suggestedTabblesComputationResult treeData;
        public Tabbles_decl.userData uid;
        public DispatcherPriority dp;
        /// <summary>
        /// The second stage; the final call reads the first five arguments from it.
        /// </summary>
        public QuickFillPartialOne previous;
        public TreeView tv;
        public WrapPanel wp_tabbles;
        public uc_quick_tabble_selector ts;
        public bool ho_digitato_qualcosa;
        public string pat;

        internal QuickFillInvoker(SearchTextHandler owner, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp, QuickFillPartialOne previous, TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
        {
            this.owner = owner;
            this.cancToken = cancToken;
            this.ccsddt = ccsddt;
            this.treeData = treeData;
            this.uid = uid;
            this.dp = dp;
            this.previous = previous;
            this.tv = tv;
            this.wp_tabbles = wp_tabbles;
            this.ts = ts;
            this.ho_digitato_qualcosa = ho_digitato_qualcosa;
            this.pat = pat;
        }

        /// <summary>
        /// The first five arguments come from previous, which holds the same values as this
        /// object's own copies; all fifteen then go to mainRec.quickFillTreeBg in the order they
        /// were supplied.
        /// </summary>
        public override Unit Invoke(Misc.matching_criterion mc, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm, Style tviStyle, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu)
        {
            mainRec.quickFillTreeBg(previous.cancToken, previous.ccsddt, previous.treeData, previous.uid, previous.dp, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat, mc, dialog_win, arm, tviStyle, disableDropdownMenu);
            return null;
        }
    }

    /// <summary>
    /// First stage of a second curried call: it captures the token, priority, recent-items list
    /// view, the devoVedereSoloTabbleNormaliLocali flag and the wrap panel.
    /// </summary>
    [Serializable]
    internal class DialogContext : OptimizedClosures.FSharpFunc<CancellationToken, DispatcherPriority, ListView, bool, WrapPanel,
        FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string,
            FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>
    {
        internal DialogContext()
        {
        }

        public override FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string,
            FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>
            Invoke(CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
        {
            // The next stage takes selector, sort mode, matching list, typed flag and pattern.
            return new ListHandler(this, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles);
        }
    }

    [Serializable]
    internal class ListHandler : OptimizedClosures.FSharpFunc<uc_quick_tabble_selector, Tabbles_decl.compact_sort, FSharpList<Tabbles_decl.logicalTabbleWithInitData>, bool, string,
        FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>
    {
        /// <summary>
        /// Earlier stage and its five captured values, carried forward unchanged.
        /// </summary>
        public DialogContext owner;
        public CancellationToken canc;
        public DispatcherPriority dp;
        public ListView lv_recenti;
        public bool devoVedereSoloTabbleNormaliLocali;
        public WrapPanel wp_tabbles;

        internal ListHandler(DialogContext owner, CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
        {
            this.owner = owner;
            this.canc = canc;
            this.dp = dp;
            this.lv_recenti = lv_recenti;
            this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
            this.wp_tabbles = wp_tabbles;
        }

        /// <summary>
        /// The matching tabble list and sort mode are stored as given, with no filtering or copying
        /// here; an empty list is forwarded as is.
        /// </summary>
        public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>
            Invoke(uc_quick_tabble_selector ts, Tabbles_decl.compact_sort cs, FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
        {
            // All ten collected values go to a RecentListRefresher, which is the returned function
            // that takes the matching criterion, window, arrange mode and user data.
            return new RecentListRefresher(owner, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles, this, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat);
        }
    }
}
