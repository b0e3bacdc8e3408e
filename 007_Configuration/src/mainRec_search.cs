/*
 * Adapts F# function values to WPF event delegates and attaches behaviour to the file panel window
 * (wnd_file_panel). Factory classes turn a curried callback of sender and event args into a
 * MouseEventHandler, EventHandler, MouseButtonEventHandler or RoutedEventHandler. Matching adder
 * and remover pairs subscribe and unsubscribe a delegate on one specific event, so that
 * RuntimeHelpers.CreateEvent can build an F# event from them. ShowSuggestedPanel resets the
 * suggestion badge, gives it a quick scale pop and hooks its click, enter and leave handlers.
 * ShowFileContextMenu builds a history menu under the back button and fills it through adapters
 * that forward to the search-activation functions. Each F#-typed Invoke returns null, which is how
 * F# represents unit.
 */
using Db;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Misc;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    internal partial class MouseEventCallbackHolder
    {
        /// <summary>
        /// Stores the curried callback so that a plain two-argument delegate can forward to it
        /// later.
        /// </summary>
        public MouseEventCallbackHolder(FSharpFunc<object, FSharpFunc<MouseEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }
        /// <summary>
        /// Matches the MouseEventHandler signature. InvokeFast passes both arguments in one call
        /// when the callback supports two-argument invocation, and otherwise applies them one after
        /// the other.
        /// </summary>
        internal void Invoke(object sender, MouseEventArgs e)
        {
            FSharpFunc<object, MouseEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(
              callback,
              sender,
              e);
        }
    }
    /// <summary>
    /// Turns an F# mouse callback into a MouseEventHandler. It serves as the delegate-creation
    /// argument to RuntimeHelpers.CreateEvent in ShowSuggestedPanel's mouse-leave wiring.
    /// </summary>
    [Serializable]
    internal class MouseEventHandlerFactory8 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Microsoft.FSharp.Core.Unit>>, MouseEventHandler>
    {
        internal MouseEventHandlerFactory8( )
        {

        }
        public override MouseEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            // A new holder is made on each call, so each returned delegate is bound to its own
            // callback.
            return new MouseEventHandler(new MouseEventCallbackHolder(callback).Invoke);
        }
    }
    /// <summary>
    /// Mouse-leave handler for the suggestion badge, attached by ShowSuggestedPanel; it holds the
    /// panel so it can reach the badge's circle.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal class FadeSuggestedCircleColor
    {
        public wnd_file_panel fp;
        public FadeSuggestedCircleColor(wnd_file_panel fp)
        {
            this.fp = fp;
        }
        /// <summary>
        /// Animates the circle's fill colour back over 0.1 s. The ColorAnimation sets neither From
        /// nor To, so WPF runs it from the current animated colour to the brush's base colour,
        /// undoing the colour left by the mouse-enter animation. BeginAnimation replaces any
        /// earlier animation on the same property.
        /// </summary>
        internal void Invoke(Object sender, MouseEventArgs e)
        {
            var duration = new Duration(TimeSpan.FromSeconds(0.1));
            // The cast requires the circle to be filled with a SolidColorBrush; any other brush
            // type makes it throw InvalidCastException.
            var fillBrush = (SolidColorBrush)fp.ucSuggestedNowAvailable.circle.Fill;
            var colorAnimation = new System.Windows.Media.Animation.ColorAnimation();
            colorAnimation.Duration = duration;
            fillBrush.BeginAnimation(SolidColorBrush.ColorProperty, colorAnimation);
        }
    }
    /// <summary>
    /// Puts the suggestion badge into a hidden, undecorated state and attaches its mouse handlers.
    /// The visibility passed in goes only to the disabled-popups image.
    /// </summary>
    [Serializable]
    internal class ShowSuggestedPanel : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
    {
        public wnd_file_panel fp;
        public Visibility vis;
        internal ShowSuggestedPanel(wnd_file_panel fp,Visibility vis)
        {
            this.fp = fp;
            this.vis = vis;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(Unit unitVar0)
        {
            fp.imgOneClickTaggingPopupsDisabled.Visibility = vis;
            // Hidden, unlike Collapsed, keeps the badge's layout space reserved while it is
            // invisible. The number label and the two images below are collapsed, so they take no
            // space.
            fp.ucSuggestedNowAvailable.Visibility = Visibility.Hidden;
            fp.ucSuggestedNowAvailable.lblNumber.Visibility = Visibility.Collapsed;
            fp.ucSuggestedNowAvailable.imgHand.Visibility = Visibility.Collapsed;
            fp.ucSuggestedNowAvailable.imgPlus.Visibility = Visibility.Collapsed;
            // A 0.01 s DoubleAnimation to 1.5 in effect snaps the scale. Under the default HoldEnd
            // fill behaviour both axes stay at 1.5 after it ends, until another animation replaces
            // it.
            var duration = new Duration(TimeSpan.FromSeconds(0.01));
            var scaleAnimation = new System.Windows.Media.Animation.DoubleAnimation();
            scaleAnimation.Duration = duration;
            scaleAnimation.To = 1.5;
            fp.ucSuggestedNowAvailable.scaleTransf.BeginAnimation(ScaleTransform.ScaleXProperty, scaleAnimation);
            // The same animation object drives both axes, so X and Y scale together.
            fp.ucSuggestedNowAvailable.scaleTransf.BeginAnimation(ScaleTransform.ScaleYProperty, scaleAnimation);
            {
                // Each block builds an F# event from an add function, a remove function and a
                // delegate factory for the badge, then subscribes a concrete handler: left click
                // goes to SuggestedClickHandler, mouse enter to AnimateCircleHighlight and mouse
                // leave to FadeSuggestedCircleColor.
                var b = fp.ucSuggestedNowAvailable;
                // Nothing here removes these handlers, so running this closure again attaches
                // another handler of each kind.
                RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(
                    new AddMouseLeftButtonDownHandler(b),
                    new RemoveMouseLeftButtonDownHandler(b),
                    new MouseButtonHandlerFactory()).AddHandler(new MouseButtonEventHandler(new SuggestedClickHandler(fp).Invoke));
            };
            {
                var b = fp.ucSuggestedNowAvailable;
                RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(
                    new AddMouseEnterHandler(b),
                    new RemoveMouseEnterHandler(b),
                    new MouseEventHandlerFactory()).AddHandler(new MouseEventHandler(new AnimateCircleHighlight(fp).Invoke));
            };
            {
                var b = fp.ucSuggestedNowAvailable;
                RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(
                    new AddMouseLeaveHandler(b),
                    new RemoveMouseLeaveHandler(b),
                    new MouseEventHandlerFactory8()).AddHandler(new MouseEventHandler(new FadeSuggestedCircleColor(fp).Invoke));
            };
            return null;
        }
    }
    /// <summary>
    /// Adds a delegate to the window's Activated event. It pairs with ActivatedHandlerRemover as
    /// the add and remove functions of an F# event.
    /// </summary>
    [Serializable]
    internal class ActivatedHandlerAdder : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit>
    {
        public wnd_file_panel fp;
        internal ActivatedHandlerAdder(wnd_file_panel fp)
        {
            this.fp = fp;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(EventHandler eventDelegate)
        {
            fp.Activated += eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Counterpart of ActivatedHandlerAdder; it removes the given delegate from Activated.
    /// </summary>
    [Serializable]
    internal class ActivatedHandlerRemover : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit>
    {
        public wnd_file_panel fp;
        internal ActivatedHandlerRemover(wnd_file_panel fp)
        {
            this.fp = fp;
        }
        public override Microsoft.FSharp.Core.Unit Invoke(EventHandler eventDelegate)
        {
            fp.Activated -= eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Bridges a curried F# callback to the EventHandler signature by applying sender and args
    /// through InvokeFast.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal class EventArgsForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>> callback;
        public EventArgsForwarder(FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, EventArgs e)
        {
            FSharpFunc<object, EventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(
              callback,
              sender,
              e);
        }
    }
    /// <summary>
    /// Turns an F# callback into an EventHandler, the delegate factory for events that carry plain
    /// EventArgs, such as Activated.
    /// </summary>
    [Serializable]
    internal class EventHandlerFactory4 : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>>, EventHandler>
    {
        internal EventHandlerFactory4( )
        {

        }
        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            return new EventHandler(new EventArgsForwarder(callback).Invoke);
        }
    }
    /// <summary>
    /// Activated handler that calls MiscAfterDb.maybeShowNag each time the panel window is
    /// activated.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal class NagOnActivated
    {
        public wnd_file_panel fp;
        public NagOnActivated(wnd_file_panel fp)
        {
            this.fp = fp;
        }
        internal void Invoke(Object sender, EventArgs e)
        {
            // The panel is passed as Some, so the call gets the window explicitly instead of None.
            MiscAfterDb.maybeShowNag(FSharpOption<Window>.Some(fp));
        }
    }
    /// <summary>
    /// Collapses the three search-related labels so that none of them shows or takes layout space.
    /// </summary>
    [Serializable]
    internal class HideSearchLabels : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel fp;
        internal HideSearchLabels(wnd_file_panel fp)
        {
            this.fp = fp;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            fp.lblSearchAllFilesInTabbles.Visibility = Visibility.Collapsed;
            fp.lblSearchAgainInTabbles.Visibility = Visibility.Collapsed;
            fp.lbl_no_files_here.Visibility = Visibility.Collapsed;
            return null;
        }
    }
    /// <summary>
    /// Subscribes to the button's PreviewMouseLeftButtonDown. That tunnelling event is raised
    /// before the button's own bubbling mouse handling, so a handler sees the press before the
    /// button's click logic does.
    /// </summary>
    [Serializable]
    internal class PreviewMouseDownAdder : Microsoft.FSharp.Core.FSharpFunc<MouseButtonEventHandler, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal PreviewMouseDownAdder(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonDown += eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Counterpart of PreviewMouseDownAdder; it unsubscribes from the same preview event.
    /// </summary>
    [Serializable]
    internal class PreviewMouseDownRemover : Microsoft.FSharp.Core.FSharpFunc<MouseButtonEventHandler, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal PreviewMouseDownRemover(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Bridges a curried F# callback to the MouseButtonEventHandler signature.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal class MouseButtonHandlerWrapper2
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc < System.Object, FSharpFunc < MouseButtonEventArgs, Microsoft.FSharp.Core.Unit >> callback;
        public MouseButtonHandlerWrapper2(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(
              callback,
              sender,
              e);
        }
    }
    /// <summary>
    /// Delegate factory for mouse-button events; each call wraps the callback in a new
    /// MouseButtonHandlerWrapper2.
    /// </summary>
    [Serializable]
    internal class MouseButtonHandlerFactory9 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>>, MouseButtonEventHandler>
    {
        internal MouseButtonHandlerFactory9( )
        {

        }
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            return new MouseButtonEventHandler(new MouseButtonHandlerWrapper2(callback).Invoke);
        }
    }
    /// <summary>
    /// Add function for ContextMenu.Closed, for use as one half of an add and remove pair.
    /// </summary>
    [Serializable]
    internal class ContextMenuClosedAdder : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit>
    {
        public ContextMenu cm;
        internal ContextMenuClosedAdder(ContextMenu cm)
        {
            this.cm = cm;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            cm.Closed += eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Remove function matching ContextMenuClosedAdder.
    /// </summary>
    [Serializable]
    internal class ContextMenuClosedRemover2 : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit>
    {
        public ContextMenu cm;
        internal ContextMenuClosedRemover2(ContextMenu cm)
        {
            this.cm = cm;
        }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            cm.Closed -= eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Bridges a curried F# callback to the RoutedEventHandler signature.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal class RoutedEventForwarder6
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc < System.Object, FSharpFunc < RoutedEventArgs, Microsoft.FSharp.Core.Unit >> callback;
        public RoutedEventForwarder6(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(
              callback,
              sender,
              e);
        }
    }
    /// <summary>
    /// Delegate factory for routed events such as Closed; it wraps each callback in a new
    /// RoutedEventForwarder6.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory13 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory13( )
        {

        }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedEventForwarder6(callback).Invoke);
        }
    }
    /// <summary>
    /// Closed handler for the history menu that ShowFileContextMenu opens.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal class DisableDefaultButton
    {
        public wnd_file_panel fp;
        public DisableDefaultButton(wnd_file_panel fp)
        {
            this.fp = fp;
        }
        internal void Invoke(Object sender, RoutedEventArgs e)
        {
            // Clears the IsDefault set when the menu opened, so Enter stops triggering the back
            // button once the menu is gone.
            fp.btnBack.IsDefault = false;
        }
    }
    /// <summary>
    /// Four-argument closure handed to fillHistoryMenu. It passes its arguments unchanged to
    /// activateSearchDesktop.
    /// </summary>
    [Serializable]
    internal class ActivateSearchDesktopAdapter : OptimizedClosures.FSharpFunc<logicalTabbleWithInitData, HtwaHandle, FSharpOption<ctToHighlight>, userData, Microsoft.FSharp.Core.Unit>
    {
        internal ActivateSearchDesktopAdapter( )
        {

        }
        public override Unit Invoke(logicalTabbleWithInitData ak, HtwaHandle htwa, FSharpOption<ctToHighlight> ctToHighlight, userData uid)
        {
            activateSearchDesktop(ak, htwa, ctToHighlight, uid);
            return null;
        }
    }
    /// <summary>
    /// First stage of a two-stage closure for activateSearchFp. Calling it with the tabble, handle,
    /// undo flag, panel and highlight option returns an ActivateSearchFpClosure that waits for the
    /// remaining four arguments, so a caller can supply the arguments in these two groups.
    /// </summary>
    [Serializable]
    internal class ActivateSearchFpFactory2 : OptimizedClosures.FSharpFunc<phTabble, HtwaHandle, bool, wnd_file_panel, FSharpOption<ctToHighlight>, FSharpFunc<reset_file_filter, FSharpFunc<forceRebuildTree, FSharpFunc<userData, FSharpFunc<initTabbleElementData, Microsoft.FSharp.Core.Unit>>>>>
    {
        internal ActivateSearchFpFactory2( )
        {

        }
        public override FSharpFunc<reset_file_filter, FSharpFunc<forceRebuildTree, FSharpFunc<userData, FSharpFunc<initTabbleElementData, Microsoft.FSharp.Core.Unit>>>> Invoke(phTabble ak, HtwaHandle htwa, bool save_undo_info, wnd_file_panel fp, FSharpOption<ctToHighlight> ctToHighlight)
        {
            // Passes itself as the owner together with the five values to capture.
            return new ActivateSearchFpClosure(this, ak, htwa, save_undo_info, fp, ctToHighlight);
        }
    }
    /// <summary>
    /// Second stage: holds the first five arguments and completes the call once the other four
    /// arrive.
    /// </summary>
    [Serializable]
    internal class ActivateSearchFpClosure : OptimizedClosures.FSharpFunc<reset_file_filter, forceRebuildTree, userData, initTabbleElementData, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ActivateSearchFpFactory2 Owner;
        public phTabble ak;
        public HtwaHandle htwa;
        public bool save_undo_info;
        public wnd_file_panel fp;
        public FSharpOption<ctToHighlight> ctToHighlight;
        [DebuggerNonUserCode]
        internal ActivateSearchFpClosure(ActivateSearchFpFactory2 owner, phTabble ak, HtwaHandle htwa, bool save_undo_info, wnd_file_panel fp, FSharpOption<ctToHighlight> ctToHighlight)
        {
            this.Owner = owner;
            this.ak = ak;
            this.htwa = htwa;
            this.save_undo_info = save_undo_info;
            this.fp = fp;
            this.ctToHighlight = ctToHighlight;
        }
        [DebuggerNonUserCode]
        public override Unit Invoke(reset_file_filter rf, forceRebuildTree frt, userData uid, initTabbleElementData dat)
        {
            phTabble phTabble = this.ak;
            HtwaHandle htwa = this.htwa;
            bool save_undo_info = this.save_undo_info;
            wnd_file_panel fp = this.fp;
            FSharpOption<ctToHighlight> ctToHighlight = this.ctToHighlight;
            // The five captured values come first, then reset_file_filter, forceRebuildTree,
            // userData and initTabbleElementData as received, giving activateSearchFp all nine
            // arguments in order.
            activateSearchFp(phTabble, htwa, save_undo_info, fp, ctToHighlight, rf, frt, uid, dat);
            return null;
        }
    }
    /// <summary>
    /// Five-argument closure that passes its arguments in order to createComboSearchFp.
    /// </summary>
    [Serializable]
    internal class CreateComboSearchAdapter : OptimizedClosures.FSharpFunc<bool, FSharpList<AkEntry>, bool, wnd_file_panel, userData, Microsoft.FSharp.Core.Unit>
    {
        internal CreateComboSearchAdapter( )
        {

        }
        public override Unit Invoke(bool resetTextFilter, FSharpList<AkEntry> akas, bool save_undo_info, wnd_file_panel fp, userData uid)
        {
            createComboSearchFp(resetTextFilter, akas, save_undo_info, fp, uid);
            return null;
        }
    }
    /// <summary>
    /// Mouse-button handler that builds and opens the history context menu below the back button;
    /// it holds the panel and the user data it passes on.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal class ShowFileContextMenu
    {
        public wnd_file_panel fp;
        public userData uid;
        public ShowFileContextMenu(wnd_file_panel fp, userData uid)
        {
            this.fp = fp;
            this.uid = uid;
        }
        internal  void Invoke(Object sender, MouseButtonEventArgs e)
        {
            // Each click creates a new menu, so the Closed handler below is attached to a menu
            // that is used only once.
            ContextMenu cm = new ContextMenu();
            // Display formatting mode snaps glyphs to pixels, which keeps small menu text sharp.
            TextOptions.SetTextFormattingMode(cm, System.Windows.Media.TextFormattingMode.Display);
            cm.PlacementTarget = fp.btnBack;
            cm.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            // With StaysOpen false, a click outside closes the menu, and that raises Closed.
            cm.StaysOpen = false;
            {
                // Makes the back button the default button while the menu is open;
                // DisableDefaultButton clears this again on Closed.
                fp.btnBack.IsDefault = true;
                ContextMenu menu = cm;
                RoutedEventHandler closedHandler = new RoutedEventHandler(new DisableDefaultButton(fp).Invoke);
                // The handler is attached directly with += rather than through the adder classes.
                menu.Closed += closedHandler;
            }
            // Items are added before IsOpen is set, so they are present when the menu first
            // appears. The three adapters pass the desktop, panel and combined search activation
            // functions as values.
            mainSplit2.fillHistoryMenu<ctToHighlight, ctToHighlight>(new ActivateSearchDesktopAdapter(), new ActivateSearchFpFactory2(), new CreateComboSearchAdapter(), cm, FSharpOption<wnd_file_panel>.Some(fp), uid);
            cm.IsOpen = true;
        }
    }
    /// <summary>
    /// Adds a delegate to the TextBlock's bubbling MouseLeftButtonDown event, for use as the add
    /// half of an F# event.
    /// </summary>
    [Serializable]
    internal class TextBlockMouseDownAdder : Microsoft.FSharp.Core.FSharpFunc<MouseButtonEventHandler, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TextBlock eventTarget;

        internal TextBlockMouseDownAdder(TextBlock eventTarget)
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
    /// Remove function matching TextBlockMouseDownAdder.
    /// </summary>
    [Serializable]
    internal class TextBlockMouseDownRemover : Microsoft.FSharp.Core.FSharpFunc<MouseButtonEventHandler, Microsoft.FSharp.Core.Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TextBlock eventTarget;

        internal TextBlockMouseDownRemover(TextBlock eventTarget)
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
    /// Bridges a curried F# callback to MouseButtonEventHandler the same way as
    /// MouseButtonHandlerWrapper2.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal class CallbackMouseInvoker
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc < System.Object, FSharpFunc < MouseButtonEventArgs, Microsoft.FSharp.Core.Unit >> callback;
        public CallbackMouseInvoker(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Microsoft.FSharp.Core.Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(
              callback,
              sender,
              e);
        }
    }
}
