/*
 * Connects WPF events of the rules window, its search box, buttons and text blocks to F# function
 * values, and builds staged closures for the quick-tabble dialogs. Each event kind follows one
 * pattern: a subscriber and unsubscriber pair holds a target control and adds or removes a
 * delegate, a forwarder holds a curried F# callback and calls it with sender and args, and a
 * factory wraps such a callback into the matching WPF delegate type. The concrete handlers act on
 * the shared Globals.gWndRules window: hiding it instead of closing it, moving focus to its search
 * box on a shortcut, or refilling its rule list when text changes. The quick-fill closures gather
 * a long curried argument list in three stages of five and then pass all fifteen to
 * mainRec.quickFillTreeBg in one call.
 */
using System; using System.Windows; using System.Text.RegularExpressions; using System.Collections.Generic;
using Microsoft.FSharp.Core; using System.Linq; using System.Text; using System.IO; using System.Windows.Input;
using System.Windows.Controls; using System.Windows.Threading; using System.Xml.Linq; using BelmeVan;
using System.Windows.Media; using System.Threading.Tasks; using System.Threading; using Microsoft.FSharp.Collections;
using System.ComponentModel; using System.Diagnostics; using System.Runtime.InteropServices;

public static partial class Tabbles_logic
{
    internal partial class CancelEventHandlerFactory2 : FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.ComponentModel.CancelEventArgs, Microsoft.FSharp.Core.Unit>>, System.ComponentModel.CancelEventHandler>
    {
        /// <summary>
        /// Each call builds a new wrapper and binds a new delegate to its Invoke, so two calls with
        /// the same callback give two unequal delegates; to unsubscribe later, the caller must keep
        /// the exact instance returned here.
        /// </summary>
        public override System.ComponentModel.CancelEventHandler Invoke(Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.ComponentModel.CancelEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            return new System.ComponentModel.CancelEventHandler(new Tabbles_logic.CancelEventWrapper(callback).Invoke);
        }
    }
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class WindowCloseHider
    {
        public WindowCloseHider()
        {
        }
        /// <summary>
        /// Cancels a window close and hides the global rules window instead, whatever the sender
        /// is; the window object stays alive and can be shown again later.
        /// </summary>
        internal void Invoke(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Globals.gWndRules.Hide();
            // Without Cancel, the window would really close, and WPF does not allow Show on a
            // closed window, so the next attempt to open the rules window through
            // Globals.gWndRules would fail.
            e.Cancel = true;
        }
    }
    /// <summary>
    /// F# view of adding a KeyDown handler to one rules window; the target is fixed at construction
    /// and the delegate comes in as the function argument.
    /// </summary>
    [Serializable]
    internal class KeyDownSubscriber : FSharpFunc<KeyEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public BelmeVan.wnd_rules eventTarget;
        internal KeyDownSubscriber(wnd_rules eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(KeyEventHandler eventDelegate)
        {
            this.eventTarget.KeyDown += eventDelegate;
            // F# represents the unit value as null, so returning null is the normal result for a
            // unit-returning function.
            return null;
        }
    }
    /// <summary>
    /// Removal only detaches a handler if the delegate passed in is equal to one that was added,
    /// which for forwarder-based delegates means the same instance.
    /// </summary>
    [Serializable]
    internal class KeyDownUnsubscriber : FSharpFunc<KeyEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public BelmeVan.wnd_rules eventTarget;
        internal KeyDownUnsubscriber(wnd_rules eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(KeyEventHandler eventDelegate)
        {
            this.eventTarget.KeyDown -= eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Adapts a curried F# function taking sender and then args to the two-parameter shape that
    /// KeyEventHandler needs.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class KeyDownForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback;
        public KeyDownForwarder(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, KeyEventArgs e)
        {
            // InvokeFast applies both arguments in one call when the callback is an optimized
            // two-argument closure, and otherwise applies them one after the other.
            FSharpFunc<object, KeyEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }
    [Serializable]
    internal class KeyDownHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler>
    {
        internal KeyDownHandlerFactory2()
        {
        }
        /// <summary>
        /// Wraps the callback in a new forwarder per call and exposes its Invoke as a
        /// KeyEventHandler.
        /// </summary>
        public override KeyEventHandler Invoke(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
        {
            return new KeyEventHandler(new Tabbles_logic.KeyDownForwarder(callback).Invoke);
        }
    }
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class SearchShortcutHandler
    {
        public SearchShortcutHandler()
        {
        }
        /// <summary>
        /// Keyboard shortcut handler for the rules window; keys that match neither gesture are left
        /// untouched and keep routing.
        /// </summary>
        internal void Invoke(object sender, KeyEventArgs e)
        {
            // KeyGesture.Matches compares the key and requires the current modifiers to equal
            // Control exactly, so Ctrl+F and Ctrl+E match but Ctrl+Shift+F does not; the null
            // target is unused by this check.
            if (new KeyGesture(Key.F, ModifierKeys.Control).Matches(null, e) || new KeyGesture(Key.E, ModifierKeys.Control).Matches(null, e))
            {
                Tabbles_decl.setFocus(Globals.gWndRules.txtSearch);
                // Marking the event handled stops later bubbling handlers that don't ask for
                // handled events from also reacting to Ctrl+F or Ctrl+E.
                e.Handled = true;
            }
        }
    }
    /// <summary>
    /// Adds a TextChanged handler to the captured text box when invoked with a delegate.
    /// </summary>
    [Serializable]
    internal class TextChangedSubscriber2 : FSharpFunc<TextChangedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TextBox eventTarget;
        internal TextChangedSubscriber2(TextBox eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(TextChangedEventHandler eventDelegate)
        {
            this.eventTarget.TextChanged += eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Detaches a TextChanged delegate from the captured text box; it must be the same instance
    /// that was attached.
    /// </summary>
    [Serializable]
    internal class TextChangedUnsubscriber2 : FSharpFunc<TextChangedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TextBox eventTarget;
        internal TextChangedUnsubscriber2(TextBox eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(TextChangedEventHandler eventDelegate)
        {
            this.eventTarget.TextChanged -= eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Turns a curried F# sender-then-args callback into a method with the TextChangedEventHandler
    /// signature.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class TextChangedForwarder2
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback;
        public TextChangedForwarder2(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, TextChangedEventArgs e)
        {
            FSharpFunc<object, TextChangedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }
    [Serializable]
    internal class TextChangedHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>>, TextChangedEventHandler>
    {
        internal TextChangedHandlerFactory2()
        {
        }
        /// <summary>
        /// A new forwarder is created per call, so each resulting delegate is distinct even for the
        /// same callback.
        /// </summary>
        public override TextChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<TextChangedEventArgs, Unit>> callback)
        {
            return new TextChangedEventHandler(new Tabbles_logic.TextChangedForwarder2(callback).Invoke);
        }
    }
    /// <summary>
    /// Two-argument closure given to the rule list as its edit action; it opens the edit dialog for
    /// the given rule and user data.
    /// </summary>
    [Serializable]
    internal class RuleEditInvoker : OptimizedClosures.FSharpFunc<Tabbles_decl.logicalRule, Tabbles_decl.userData, Unit>
    {
        internal RuleEditInvoker()
        {
        }
        /// <summary>
        /// Invoked with both arguments at once through the optimized closure path; curried callers
        /// reach the same method through the base class.
        /// </summary>
        public override Unit Invoke(Tabbles_decl.logicalRule ru, Tabbles_decl.userData uid)
        {
            mainRec.uiEditRuleWithDialog(ru, uid);
            return null;
        }
    }
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class RuleDialogTextChangedHandler
    {
        public Tabbles_decl.userData uid;
        public RuleDialogTextChangedHandler(Tabbles_decl.userData uid)
        {
            this.uid = uid;
        }
        /// <summary>
        /// Rebuilds the rule list on every text change, ignoring sender and args, with a fresh edit
        /// action and the user data captured at construction; a burst of typing triggers one refill
        /// per change.
        /// </summary>
        internal void Invoke(object sender, TextChangedEventArgs e)
        {
            rulesDialog.fillListboxWithRules(new Tabbles_logic.RuleEditInvoker(), this.uid);
        }
    }
    /// <summary>
    /// Adds a Click handler to the captured button.
    /// </summary>
    [Serializable]
    internal class ClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal ClickSubscriber(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.eventTarget.Click += eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Detaches a Click handler from the captured button; unequal delegate instances are not
    /// removed.
    /// </summary>
    [Serializable]
    internal class ClickUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;
        internal ClickUnsubscriber(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.eventTarget.Click -= eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Adapts a curried F# callback to the RoutedEventHandler shape used by Click.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class RoutedEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
        public RoutedEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }
    [Serializable]
    internal class RoutedEventHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory2()
        {
        }
        /// <summary>
        /// Wraps the callback in a new forwarder on each call and returns its Invoke as a
        /// RoutedEventHandler.
        /// </summary>
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new Tabbles_logic.RoutedEventForwarder(callback).Invoke);
        }
    }
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class HideWindowClickHandler
    {
        public HideWindowClickHandler()
        {
        }
        /// <summary>
        /// Hides the global rules window on click; because it only hides, the same window can be
        /// shown again later.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            Globals.gWndRules.Hide();
        }
    }
    /// <summary>
    /// Subscribes to MouseLeftButtonDown specifically, so right or middle clicks on the text block
    /// don't reach the delegate.
    /// </summary>
    [Serializable]
    internal class MouseDownSubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TextBlock eventTarget;
        internal MouseDownSubscriber(TextBlock eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            this.eventTarget.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Detaches from MouseLeftButtonDown; it must be given the same delegate instance that was
    /// subscribed.
    /// </summary>
    [Serializable]
    internal class MouseDownUnsubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TextBlock eventTarget;
        internal MouseDownUnsubscriber(TextBlock eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            this.eventTarget.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Adapts a curried F# callback to the MouseButtonEventHandler shape.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class MouseButtonForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;
        public MouseButtonForwarder(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }
    [Serializable]
    internal class MouseButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal MouseButtonHandlerFactory()
        {
        }
        /// <summary>
        /// Each call gives a new delegate bound to a new forwarder around the callback.
        /// </summary>
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new Tabbles_logic.MouseButtonForwarder(callback).Invoke);
        }
    }
    /// <summary>
    /// First stage of a fifteen-argument curried function: it takes cancellation token, typing
    /// context, tree data, user data and dispatcher priority, and returns a closure for the next
    /// five arguments.
    /// </summary>
    [Serializable]
    internal class QuickFillStart : OptimizedClosures.FSharpFunc<CancellationToken, Misc.che_cosa_sto_digitando_da_tastiera, Misc.suggestedTabblesComputationResult, Tabbles_decl.userData, DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>
    {
        internal QuickFillStart()
        {
        }
        public override FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>> Invoke(CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
        {
            // Passes itself along with the five values, so the stage-two closure holds everything
            // needed for the final call.
            return new Tabbles_logic.QuickFillStageTwo(this, cancToken, ccsddt, treeData, uid, dp);
        }
    }
    /// <summary>
    /// Second stage: it keeps the first five arguments and accepts tree view, wrap panel, selector,
    /// the boolean flag and the pattern string.
    /// </summary>
    [Serializable]
    internal class QuickFillStageTwo : OptimizedClosures.FSharpFunc<TreeView, WrapPanel, uc_quick_tabble_selector, bool, string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tabbles_logic.QuickFillStart Start;

        public CancellationToken cancToken;

        public Misc.che_cosa_sto_digitando_da_tastiera TypingContext;

        public Misc.suggestedTabblesComputationResult treeData;

        public Tabbles_decl.userData uid;

        public DispatcherPriority Priority;

        [DebuggerNonUserCode]
        internal QuickFillStageTwo(Tabbles_logic.QuickFillStart start, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp)
        {
            this.Start = start;
            this.cancToken = cancToken;
            this.TypingContext = ccsddt;
            this.treeData = treeData;
            this.uid = uid;
            this.Priority = dp;
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>> Invoke(TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
        {
            // Passes itself as the previous stage, so the final stage can read the first five
            // arguments from it, together with its own copies and the five new values.
            return new Tabbles_logic.QuickFillInvoker2(this.Start, this.cancToken, this.TypingContext, this.treeData, this.uid, this.Priority, this, tv, wp_tabbles, ts, ho_digitato_qualcosa, pat);
        }
    }
    /// <summary>
    /// Final stage: it takes matching criterion, dialog window, arrange mode, item style and the
    /// dropdown setting, and then runs the fill.
    /// </summary>
    [Serializable]
    internal class QuickFillInvoker2 : OptimizedClosures.FSharpFunc<Misc.matching_criterion, Window, Tabbles_decl.arrange_mode_quick_dialog, Style, Misc.QuickOpenDisableDropDownMenu, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tabbles_logic.QuickFillStart Start;

        public CancellationToken cancToken;

        public Misc.che_cosa_sto_digitando_da_tastiera TypingContext;

        public Misc.suggestedTabblesComputationResult treeData;

        public Tabbles_decl.userData uid;

        public DispatcherPriority Priority;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tabbles_logic.QuickFillStageTwo Previous;

        public TreeView tv;

        public WrapPanel wp_tabbles;

        public uc_quick_tabble_selector ts;

        public bool ho_digitato_qualcosa;

        public string Pattern;

        [DebuggerNonUserCode]
        internal QuickFillInvoker2(Tabbles_logic.QuickFillStart start, CancellationToken cancToken, Misc.che_cosa_sto_digitando_da_tastiera ccsddt, Misc.suggestedTabblesComputationResult treeData, Tabbles_decl.userData uid, DispatcherPriority dp, Tabbles_logic.QuickFillStageTwo previous, TreeView tv, WrapPanel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat)
        {
            this.Start = start;
            this.cancToken = cancToken;
            this.TypingContext = ccsddt;
            this.treeData = treeData;
            this.uid = uid;
            this.Priority = dp;
            this.Previous = previous;
            this.tv = tv;
            this.wp_tabbles = wp_tabbles;
            this.ts = ts;
            this.ho_digitato_qualcosa = ho_digitato_qualcosa;
            this.Pattern = pat;
        }

        [DebuggerNonUserCode]
        public override Unit Invoke(Misc.matching_criterion mc, Window dialog_win, Tabbles_decl.arrange_mode_quick_dialog arm, Style tviStyle, Misc.QuickOpenDisableDropDownMenu disableDropdownMenu)
        {
            // The first-stage values are read from the previous stage; they equal this closure's
            // own copies, since both were set from the same arguments.
            Tabbles_logic.QuickFillStageTwo previous = this.Previous;
            // All fifteen arguments arrive here at once: a curried call f a b c d e, then g v w x
            // y z, then h m n o p q ends in one call with a to q in order; the stages may be
            // applied at different times, so the token captured at the first stage is the one
            // used.
            mainRec.quickFillTreeBg(previous.cancToken, previous.TypingContext, previous.treeData, previous.uid, previous.Priority, this.tv, this.wp_tabbles, this.ts, this.ho_digitato_qualcosa, this.Pattern, mc, dialog_win, arm, tviStyle, disableDropdownMenu);
            return null;
        }
    }
    /// <summary>
    /// First stage of the quick-open curried function: it takes token, priority, the recent-items
    /// list view, the local-only flag and the wrap panel, and returns a closure for the remaining
    /// nine arguments.
    /// </summary>
    [Serializable]
    internal class QuickOpenStart : OptimizedClosures.FSharpFunc<CancellationToken, DispatcherPriority, ListView, bool, WrapPanel, FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>
    {
        internal QuickOpenStart()
        {
        }
        public override FSharpFunc<uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>> Invoke(CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, WrapPanel wp_tabbles)
        {
            // Passes itself and the five captured values, so later stages can reach them without
            // asking for them again.
            return new Tabbles_logic.RecentTabblesFillFactory(this, canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali, wp_tabbles);
        }
    }
}
