/*
 * Adapter objects let curried F# functions and .NET events drive the quick tabble dialog. A chain
 * of partial-application objects holds the refill arguments for the recent-tabble list until all
 * fourteen are supplied, then calls riempi_lista_tabble_recenti_per_dialog_bg; a sibling object
 * forwards its arguments to quickFillTreeBg in the same way. A result handler reacts to a newly
 * created tabble by restarting the background tabble computation with a rebuild callback and
 * adding the new tag to the selected list. The remaining classes wrap F# callbacks as EventHandler
 * or RoutedEventHandler delegates, attach or detach them on DoubleAnimation.Completed and
 * TreeViewItem.Expanded, and tidy the overlay canvas when an animation finishes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;
using Microsoft.FSharp.Collections;
using static Misc;
using static Tabbles_decl;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Threading;
using Microsoft.FSharp.Control;


public static partial class mainRec
{

    /// <summary>
    /// Function of five arguments that completes a quickFillTreeBg call; the other arguments are
    /// captured when the object is built.
    /// </summary>
    [Serializable]
    internal class QuickFillTreeClosure : OptimizedClosures.FSharpFunc<matching_criterion, Window, arrange_mode_quick_dialog, Style, QuickOpenDisableDropDownMenu, Unit>
    {
        /// <summary>
        /// Only stores its arguments; nothing is validated or computed here.
        /// </summary>
        [DebuggerNonUserCode]
        internal QuickFillTreeClosure(mainRec.FillContext outerContext, CancellationToken cancToken, che_cosa_sto_digitando_da_tastiera ccsddt, suggestedTabblesComputationResult treeData, userData uid, DispatcherPriority dp, mainRec.DialogContext dialogInfo, TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat) { this.OuterContext = outerContext; this.cancToken = cancToken; this.ccsddt = ccsddt; this.treeData = treeData; this.uid = uid; this.dp = dp; this.DialogInfo = dialogInfo; this.tv = tv; this.wp_tabbles = wp_tabbles; this.ts = ts; this.ho_digitato_qualcosa = ho_digitato_qualcosa; this.pat = pat; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.FillContext OuterContext;
        public CancellationToken cancToken;
        public che_cosa_sto_digitando_da_tastiera ccsddt;
        public suggestedTabblesComputationResult treeData;
        public userData uid;
        public DispatcherPriority dp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.DialogContext DialogInfo;
        public TreeView tv;
        public WrapPanel wp_tabbles;
        public uc_quick_tabble_selector ts;
        public bool ho_digitato_qualcosa;
        public string pat;

        /// <summary>
        /// The five arguments are the last ones quickFillTreeBg needs; the result is always F#
        /// unit, represented as null.
        /// </summary>
        [DebuggerNonUserCode]
        public override Unit Invoke(matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, Style tviStyle, QuickOpenDisableDropDownMenu disableDropdownMenu)
        {
            // The token, typing state, tree data, user and priority are read from DialogInfo, not
            // from this object's own fields of the same names, so DialogInfo must be set before
            // Invoke runs.
            DialogContext context = DialogInfo;
            // The UI targets (tv, wp_tabbles, ts) and the typed-text state (ho_digitato_qualcosa,
            // pat) come from this object's fields, followed by the five call arguments.
            mainRec.quickFillTreeBg(context.cancToken, context.ccsddt, context.treeData, context.uid, context.dp, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat, mc, dialog_win, arm, tviStyle, disableDropdownMenu);
            return null;
        }
    }

    /// <summary>
    /// First stage of a three-stage curried function: it takes five arguments and returns a
    /// function of five more, which returns a function of the final four. The work runs only when
    /// all fourteen have been supplied.
    /// </summary>
    [Serializable]
    internal class QuickDialogBuilder : OptimizedClosures.FSharpFunc<System.Threading.CancellationToken, DispatcherPriority, ListView, bool, WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>>>
    {
        public override FSharpFunc<uc_quick_tabble_selector, FSharpFunc<compact_sort, FSharpFunc<FSharpList<logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>>>>> Invoke(System.Threading.CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
        {
            // Passes itself as the parent factory so later stages can reach it, together with the
            // first five arguments.
            return new mainRec.QuickDialogFilterClosure(this, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles);
        }
    }

    /// <summary>
    /// Second stage: holds the first five arguments and waits for the selector, sort, matched
    /// tabbles, typed flag and pattern.
    /// </summary>
    [Serializable]
    internal class QuickDialogFilterClosure : OptimizedClosures.FSharpFunc<uc_quick_tabble_selector, compact_sort, FSharpList<logicalTabbleWithInitData>, bool, string, FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>>>
    {
        [DebuggerNonUserCode]
        internal QuickDialogFilterClosure(mainRec.QuickDialogBuilder parentFactory, System.Threading.CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles){ this.ParentFactory = parentFactory; this.canc = canc; this.dp = dp; this.lv_recenti = lv_recenti; this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali; this.wp_tabbles = wp_tabbles; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.QuickDialogBuilder ParentFactory;
        public System.Threading.CancellationToken canc;
        public DispatcherPriority dp;
        public ListView lv_recenti;
        public bool devoVedereSoloTabbleNormaliLocali;
        public WrapPanel wp_tabbles;

        /// <summary>
        /// Every call returns a new final-stage object, so one second stage can be reused with
        /// different filter values without the results sharing state.
        /// </summary>
        [DebuggerNonUserCode]
        public override FSharpFunc<matching_criterion, FSharpFunc<Window, FSharpFunc<arrange_mode_quick_dialog, FSharpFunc<userData, Unit>>>> Invoke(uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
        {
            // Copies the first-stage values into the new object and also passes this object,
            // because the final stage reads those values back through ParentFilter.
            return new mainRec.RecentTabbleListFillClosure(this.ParentFactory, this.canc, this.dp, this.lv_recenti, this.devoVedereSoloTabbleNormaliLocali, this.wp_tabbles, this, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat);
        }
    }

    /// <summary>
    /// Final stage: when given the matching criterion, window, arrange mode and user, it refills
    /// the recent-tabble list.
    /// </summary>
    [Serializable]
    internal class RecentTabbleListFillClosure : OptimizedClosures.FSharpFunc<matching_criterion, Window, arrange_mode_quick_dialog, userData, Unit>
    {
        [DebuggerNonUserCode]
        internal RecentTabbleListFillClosure(mainRec.QuickDialogBuilder factory, System.Threading.CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles, mainRec.QuickDialogFilterClosure parentFilter, uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat){ this.Factory = factory; this.canc = canc; this.dp = dp; this.lv_recenti = lv_recenti; this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali; this.wp_tabbles = wp_tabbles; this.ParentFilter = parentFilter; this.ts = ts; this.cs = cs; this.aks_che_matchano_col_pat = aks_che_matchano_col_pat; this.ho_digitato_qualcosa = ho_digitato_qualcosa; this.pat = pat; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.QuickDialogBuilder Factory;
        public System.Threading.CancellationToken canc;
        public DispatcherPriority dp;
        public ListView lv_recenti;
        public bool devoVedereSoloTabbleNormaliLocali;
        public WrapPanel wp_tabbles;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public mainRec.QuickDialogFilterClosure ParentFilter;
        public uc_quick_tabble_selector ts;
        public compact_sort cs;
        public FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat;
        public bool ho_digitato_qualcosa;
        public string pat;
        /// <summary>
        /// Returns F# unit as null once the refill call returns.
        /// </summary>
        [DebuggerNonUserCode]
        public override Unit Invoke(matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, userData uid)
        {
            // The first five arguments are read from the parent filter; the values from the second
            // stage are read from this object's own fields.
            QuickDialogFilterClosure parent = ParentFilter;
            // Argument order follows the curried order: the five first-stage values, then the five
            // second-stage values, then the four Invoke arguments.
            mainRec.riempi_lista_tabble_recenti_per_dialog_bg(parent.canc, parent.dp, parent.lv_recenti, parent.devoVedereSoloTabbleNormaliLocali, parent.wp_tabbles, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat, mc, dialog_win, arm, uid);
            return null;
        }
    }


    /// <summary>
    /// Unit-to-unit callback that rebuilds the quick dialog list for one selector, window and
    /// arrange mode.
    /// </summary>
    [System.Serializable]
    internal class TextChangedRebuildClosure : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public uc_quick_tabble_selector ts;
        public Window dialog_win;
        public arrange_mode_quick_dialog arm;
        internal TextChangedRebuildClosure(uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm) { this.ts = ts; this.dialog_win = dialog_win; this.arm = arm; }
        public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            // Each call builds a new FillContext and QuickDialogBuilder, so no fill state carries
            // over between rebuilds; the dropdown menu is always passed as
            // Qod_disableDropdownMenu.
            mainSplit2.onTextChangedInQuickDialog_RebuildList<QuickOpenDisableDropDownMenu>(new mainRec.FillContext(), new mainRec.QuickDialogBuilder(), this.ts, this.dialog_win, this.arm, QuickOpenDisableDropDownMenu.Qod_disableDropdownMenu);
            return null;
        }
    }

    /// <summary>
    /// Receives the outcome of a tabble creation and, on success, puts the new tag into the
    /// dialog's selected list.
    /// </summary>
    [System.Serializable]
    internal class CreateTabbleResultHandler : FSharpFunc<mainSplit1.resCreateTabble, Unit>
    {
        public uc_quick_tabble_selector ts;
        public Window dialog_win;
        public arrange_mode_quick_dialog arm;
        public userData uid;
        internal CreateTabbleResultHandler(uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm, userData uid) { this.ts = ts; this.dialog_win = dialog_win; this.arm = arm; this.uid = uid; }
        public override Microsoft.FSharp.Core.Unit Invoke(mainSplit1.resCreateTabble mtname)
        {
            // Dispatches on the union case tag of the result.
            switch (mtname.Tag)
            {

                // Case 0 does nothing and returns unit.
                case 0:
                    {
                        return null;
                    }
                // Case 1 carries the created tag and its color as a tuple in item.
                case 1:
                    {
                        var created = (mainSplit1.resCreateTabble.RctCreatedNormalTabbleWithName)mtname;
                        phTag phTag_ = created.item.Item1;
                        color color_ = created.item.Item2;
                        // Wraps the tag as a one-tag physical tabble, the key form used by the
                        // selected list.
                        phTabble matchingPhTabble = phTabble.NewPts(physicalTabbleSet.NewPtsTag(phTag_));

                        // Sets the shared dialog state to adding tabbles to files before the
                        // computation below starts, so the rebuild it triggers sees this mode.
                        quickDialogState.gCcs = FSharpOption<che_cosa_sto_digitando_da_tastiera>.Some(che_cosa_sto_digitando_da_tastiera.Ccsddt_tabbles_to_add_to_files);

                        // Restarts the tag computation for the quick dialog, passing a
                        // TextChangedRebuildClosure built from this handler's selector, window and
                        // arrange mode as the callback.
                        mainSplit2.computeTabblesForQuickInBg<quickDialogType>(
                                                                arm,
                                                                quickDialogType.QuickTag,
                                                                uid,
                                                                new mainRec.TextChangedRebuildClosure(
                                                                            this.ts,
                                                                            this.dialog_win,
                                                                            this.arm
                                                                            )
                                                            );

                        // Init data for the new element; the literal strings are passed as they
                        // stand, and the creator is recorded as the current user's name.
                        var newInitData = new initTabbleElementData(
                                                         "--unused-9eud3j3",
                                                         FSharpOption<string>.Some("--tag on the fly"),
                                                         false,
                                                         true,
                                                         color_,
                                                         false,
                                                         FSharpOption<string>.Some(uid.udUserName),
                                                         false
                                                     );
                        // Adds the new tag by name using the helper meant for a list that is not
                        // yet filled.
                        mainRec.uiQuickAddTabbleToSelectedListWhenListNotYetFilled(phTag_.pgName, matchingPhTabble, ts, dialog_win, arm, uid, newInitData);
                        return null;
                    }
                // Cases 2 and 3 both end in fail2 with the same code string.
                case 2:
                    {
                        return fail2<Microsoft.FSharp.Core.Unit>("2d_bg9irijeknnjkviulk");
                    }
                case 3:
                    {
                        return fail2<Microsoft.FSharp.Core.Unit>("2d_bg9irijeknnjkviulk");
                    }
                // Any other tag is ignored and returns unit.
                default:
                    {
                        return null;
                    }
            }
        }
    }

    /// <summary>
    /// Attaches a given EventHandler to the captured animation's Completed event.
    /// </summary>
    [System.Serializable]
    internal class AddAnimationCompletedHandler : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit>
    {
        public DoubleAnimation anim;
        internal AddAnimationCompletedHandler(DoubleAnimation anim) { this.anim = anim; }
        public override Microsoft.FSharp.Core.Unit Invoke(EventHandler eventDelegate)
        {
            this.anim.Completed += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches a handler from Completed. Removal matches on delegate target and method, so it only
    /// works with the same delegate instance that was added, not with a new one from the factory.
    /// </summary>
    [System.Serializable]
    internal class AnimationRemoveHandler : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit>
    {
        public DoubleAnimation anim;
        internal AnimationRemoveHandler(DoubleAnimation anim) { this.anim = anim; }
        public override Microsoft.FSharp.Core.Unit Invoke(EventHandler eventDelegate)
        {
            this.anim.Completed -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# callback so it can be exposed as a plain EventHandler method.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class EventHandlerAdapter
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

        public EventHandlerAdapter(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) { this.callback = callback; }

        /// <summary>
        /// Applies the callback to both arguments at once through InvokeFast rather than one at a
        /// time.
        /// </summary>
        internal void Invoke(object sender, EventArgs e)
        {
            FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }

    }

    /// <summary>
    /// Turns a curried callback into an EventHandler. Each call wraps a new adapter, so two calls
    /// with the same callback give delegates that do not compare equal.
    /// </summary>
    [Serializable]
    internal class AnimationEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
    {
        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            return new EventHandler(new EventHandlerAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Completion handler that empties the overlay canvas and returns focus to the tabble text box.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class OverlayClearHandler
    {
        public OverlayClearHandler(uc_quick_tabble_selector ts) { this.ts = ts; }
        public uc_quick_tabble_selector ts;

        /// <summary>
        /// Clears every child of the overlay, not only one element.
        /// </summary>
        internal void Invoke(object sender, EventArgs e)
        {
            ts.canvas_overlay.Children.Clear();
            setFocus(ts.txt_tabble);
        }
    }

    /// <summary>
    /// Behaves like AddAnimationCompletedHandler: adds the handler to anim.Completed.
    /// </summary>
    [System.Serializable]
    internal class AddAnimationCompletedHandlerCopy : FSharpFunc<EventHandler, Unit>
    {
        public DoubleAnimation anim;
        internal AddAnimationCompletedHandlerCopy(DoubleAnimation anim) { this.anim = anim; }
        public override Unit Invoke(EventHandler eventDelegate)
        {
            this.anim.Completed += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Behaves like AnimationRemoveHandler: removes the same delegate instance from anim.Completed.
    /// </summary>
    [System.Serializable]
    internal class AddedAnimationRemoveHandler : FSharpFunc<EventHandler, Unit>
    {
        public DoubleAnimation anim;
        internal AddedAnimationRemoveHandler(DoubleAnimation anim) { this.anim = anim; }
        public override Unit Invoke(EventHandler eventDelegate)
        {
            this.anim.Completed -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter behavior as EventHandlerAdapter, used by AddedAnimationEventFactory.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class EventHandlerAdapterCopy
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

        public EventHandlerAdapterCopy(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback) { this.callback = callback; }

        internal void Invoke(object sender, EventArgs e)
        {
            FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }

    }

    /// <summary>
    /// Wraps a curried callback into an EventHandler through EventHandlerAdapterCopy, a new
    /// instance per call.
    /// </summary>
    [Serializable]
    internal class AddedAnimationEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
    {
        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            return new EventHandler(new EventHandlerAdapterCopy(callback).Invoke);
        }
    }

    /// <summary>
    /// Completion handler that swaps a placeholder item on the overlay for the real list item.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [System.Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class AddedAnimationCompleted
    {
        public uc_quick_tabble_selector ts;
        public ucTabbleTree new_item;
        public ucTabbleTree tfake;
        public AddedAnimationCompleted(uc_quick_tabble_selector ts, ucTabbleTree new_item, ucTabbleTree tfake) { this.ts = ts; this.new_item = new_item; this.tfake = tfake; }
        /// <summary>
        /// Order matters: the placeholder tfake is removed before new_item is shown, so the two are
        /// never visible together. Other overlay children are left in place.
        /// </summary>
        internal void Invoke(object sender, EventArgs e)
        {
            ts.canvas_overlay.Children.Remove(tfake);
            // new_item is assumed to be hidden until now; this is the point where it appears.
            new_item.Visibility = Visibility.Visible;
            setFocus(ts.txt_tabble);

            // Clears the typed text after focus returns, leaving the box empty and ready for the
            // next entry.
            ts.txt_tabble.Text = "";
        }
    }

    /// <summary>
    /// Attaches a RoutedEventHandler to the captured tree item's Expanded event.
    /// </summary>
    [System.Serializable]
    internal class AddTreeItemExpandedHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public TreeViewItem tvi;
        internal AddTreeItemExpandedHandler(TreeViewItem tvi) { this.tvi = tvi; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.tvi.Expanded += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches a handler from Expanded; like the animation removers, it needs the exact delegate
    /// instance that was added.
    /// </summary>
    [System.Serializable]
    internal class RemoveTreeItemExpandedHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public TreeViewItem tvi;
        internal RemoveTreeItemExpandedHandler(TreeViewItem tvi) { this.tvi = tvi; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.tvi.Expanded -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Exposes a curried F# callback over sender and RoutedEventArgs as a RoutedEventHandler
    /// method.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class RoutedEventAdapter
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventAdapter(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) { this.callback = callback; }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }

    }

    /// <summary>
    /// Builds a RoutedEventHandler around a new RoutedEventAdapter for each callback.
    /// </summary>
    [Serializable]
    internal class RoutedEventAdapterFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedEventAdapter(callback).Invoke);
        }
    }

    /// <summary>
    /// Returns the global flag gShowTagsOfSubordinateUsers.
    /// </summary>
    [System.Serializable]
    internal class ShowSubordinateTagsGetter : FSharpFunc<Microsoft.FSharp.Core.Unit, bool>
    {
        /// <summary>
        /// The flag is read at each call, so the result reflects the value at invocation time, not
        /// at construction.
        /// </summary>
        public override bool Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            return Misc.gShowTagsOfSubordinateUsers;
        }
    }

    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed partial class PhysicalTabbleFlagSequence : GeneratedSequenceBase<bool>
    {
        /// <summary>
        /// Sequence state over a phTabble-to-init-data dictionary, producing bool values; all
        /// iteration state is held in the fields below.
        /// </summary>
        public PhysicalTabbleFlagSequence(userData uid, Dictionary<phTabble, initTabbleElementData> tabblesInWs, KeyValuePair<phTabble, initTabbleElementData> currentEntry, phTabble matchValue, IEnumerator<KeyValuePair<phTabble, initTabbleElementData>> @enum, bool innerValue, IEnumerator<bool> enum0, int stateCounter, bool current) { this.uid = uid; this.tabblesInWs = tabblesInWs; this.currentEntry = currentEntry; this.matchValue = matchValue; this.@enum = @enum; this.InnerValue = innerValue; this.enum0 = enum0; this.StateCounter = stateCounter; this.current = current; }
        public userData uid;
        public Dictionary<phTabble, initTabbleElementData> tabblesInWs;
        /// <summary>
        /// The dictionary entry currently being visited by the outer enumerator.
        /// </summary>
        public KeyValuePair<phTabble, initTabbleElementData> currentEntry;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public phTabble matchValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<KeyValuePair<phTabble, initTabbleElementData>> @enum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool InnerValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<bool> enum0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateCounter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool current;
    }


}
