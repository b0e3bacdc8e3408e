/*
 * Manages the stack of popup windows held in PopupSettings.Popups. It builds each popup with its
 * title, body, icon, background and action labels, fades a popup out and closes it, and slides the
 * popups listed before it to close the gap. showPopupCore works through Misc.execInThread: it
 * builds the window in one RunOnDispatcher call, passes it to funToCreateSmallTabbles, then runs a
 * PopupShowContext in a second RunOnDispatcher call. Closing runs FadeOutPopup, then closeNow once
 * the fade completes, then ShiftEarlierPopups. The nested FSharpFunc subclasses and invoker
 * classes turn curried F# callbacks into WPF event delegates and add or remove them on popup,
 * border, button and key-frame animation events, while PopupDuration is a three-case value ordered
 * by its tag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using App.Configuration;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;

public static partial class popupBeforeDb
{
    /// <summary>
    /// Reads and writes go straight to PopupSettings.Popups, so this list is shared with any other
    /// user of PopupSettings; closeNow replaces it with a new list rather than changing it in
    /// place.
    /// </summary>
    public static FSharpList<wnd_popup> g_visible_popups
    {
        get
        {return PopupSettings.Popups;}
        set
        {PopupSettings.Popups = value;}
    }

    /// <summary>
    /// Proxies PopupSettings.DefaultDuration in both directions, so setting it here changes the
    /// shared setting.
    /// </summary>
    public static PopupDuration duration
    {
        get
        {return PopupSettings.DefaultDuration;}
        set
        {PopupSettings.DefaultDuration = value;}
    }

    /// <summary>
    /// Closes po at once and, if po is in g_visible_popups, removes it and slides every popup
    /// listed before it down by po's height plus a 5-unit gap. A popup that is not in the list is
    /// still closed, but the list and the other popups stay as they are.
    /// </summary>
    public static void closeNow(wnd_popup po)
    {
        // Taken before Close, while po is still open. A height of 80 gives deltaY 85, the same
        // height plus 5 that PopupHeightGetter returns.
        double deltaY = 5.0 + po.DesiredSize.Height;
        po.Close();
        wnd_popup[] popups = ArrayModule.OfList(g_visible_popups);
        // The index comes from a snapshot array taken before removal, so ShiftEarlierPopups can
        // still reach the popups that came before po.
        int indexOfPopup = Array.FindIndex(popups, p => object.Equals(p, po));
        if (indexOfPopup < 0)
            return;
        // Builds a new F# list that leaves out every entry equal to po; the rest keep their order.
        g_visible_popups = ListModule.OfSeq(g_visible_popups.Where(p => !object.Equals(p, po)));
        // Example: with popups [A, B, po, C], the index is 2, so A and B each animate their Top
        // down by deltaY and C does not move.
        ShiftEarlierPopups(popups, indexOfPopup, deltaY);
    }

    private static void ShiftEarlierPopups(wnd_popup[] popups, int indexOfPopup, double deltaY)
    {
        // Only indices below indexOfPopup move, so an index of 0 moves nothing.
        for (int i = 0; i < indexOfPopup; i++)
        {
            wnd_popup popup = popups[i];
            var an = new DoubleAnimation();
            // Each target is the popup's current Top plus deltaY over 0.2 seconds. BeginAnimation
            // replaces any Top animation already running, starting from its current value, so
            // shifts from closes that overlap add up instead of cancelling.
            an.To = popup.Top + deltaY;
            an.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            popup.BeginAnimation(Window.TopProperty, an);
        }
    }

    /// <summary>
    /// Fades po's opacity to 0 over 0.2 seconds, and closeNow runs only after that, so the
    /// gap-closing slide starts after the fade. The Unit argument is ignored; callers pass null.
    /// </summary>
    internal static void FadeOutPopup(wnd_popup po, Unit unit)
    {
        var an = new DoubleAnimation();
        an.To = 0.0;
        an.Duration = new Duration(TimeSpan.FromSeconds(0.2));
        // closeNow is queued through Tabbles_decl.RunOnDispatcher at Normal priority rather than
        // called directly inside the Completed handler.
        an.Completed += (sender, e) => Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(unused =>
        {
            closeNow(po);
            return null;
        }));
        po.BeginAnimation(UIElement.OpacityProperty, an);
    }

    /// <summary>
    /// titolo, testo, actions, kind, color and icon shape the window.
    /// getNumberOfLettersInTabbleNames, titolo, testo, actions and actionWhenClickPopup are then
    /// handed on to PopupShowContext together with the window.
    /// </summary>
    public static void showPopupCore(FSharpFunc<Unit, int> getNumberOfLettersInTabbleNames, string titolo, string testo, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions, Tabbles_decl.popupKind kind, Misc.popupColor color, FSharpOption<ImageSource> icon, FSharpFunc<wnd_popup, Unit> funToCreateSmallTabbles, FSharpFunc<Unit, Unit> actionWhenClickPopup)
    {
        Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(unused =>
        {
            // The window is created inside RunOnDispatcher, because a WPF window belongs to the
            // thread that creates it; the new popup comes back as the call's result.
            wnd_popup po = Tabbles_decl.RunOnDispatcher<object, wnd_popup>(null, DispatcherPriority.Normal, FSharpFunc<Unit, wnd_popup>.FromConverter(unused2 => CreatePopupWindow(titolo, testo, actions, kind, color, icon)));
            // Runs outside both dispatcher calls, in whatever context execInThread gives this
            // lambda, after the window exists and before the show step starts.
            funToCreateSmallTabbles.Invoke(po);
            // The popup and the caller's values are packed into a PopupShowContext, an
            // FSharpFunc<Unit, Unit> that RunOnDispatcher runs; its result becomes the lambda's
            // result.
            return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new PopupShowContext(getNumberOfLettersInTabbleNames, titolo, testo, actions, actionWhenClickPopup, po));
        }));
    }

    /// <summary>
    /// Fills in the popup's content but does not show it or add it to g_visible_popups.
    /// </summary>
    private static wnd_popup CreatePopupWindow(string titolo, string testo, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions, Tabbles_decl.popupKind kind, Misc.popupColor color, FSharpOption<ImageSource> icon)
    {
        var po = new wnd_popup();
        po.txt_title.Text = titolo;
        po.txt_body.Text = testo;
        po.kind = kind;
        // An F# None option is null here, so a missing icon collapses the image element instead of
        // leaving an empty slot.
        if (icon != null)
        {
            ImageSource image = icon.Value;
            // Freezing makes the image read-only, which WPF needs before a Freezable can be used
            // from a thread other than the one that made it. Freeze throws if the image cannot be
            // frozen.
            image.Freeze();
            po.imgIcon.Source = image;
        }
        else
        {
            po.imgIcon.Visibility = Visibility.Collapsed;
        }
        // Tag 1 and tag 2 each pick a brush resource found from the popup; any other tag leaves
        // border1's background as it was.
        if (color.Tag == 1)
            po.border1.Background = (Brush)po.FindResource("BrushBgPopup");
        else if (color.Tag == 2)
            po.border1.Background = (Brush)po.FindResource("BrushBgPopupOneClickTagging");
        // Adds one ucPopupAction per tuple of label and click callback, in list order; an empty
        // list adds none.
        foreach (Tuple<string, FSharpFunc<Unit, Unit>> action in actions)
            AddPopupAction(po, action.Item1, action.Item2);
        return po;
    }

    private static void AddPopupAction(wnd_popup po, string label, FSharpFunc<Unit, Unit> onClick)
    {
        var ucp = new ucPopupAction();
        ucp.lbl.Text = label;
        // Marking the event handled stops the routed MouseLeftButtonDown from bubbling on to
        // ancestor elements once the action's callback has run.
        ucp.MouseLeftButtonDown += (sender, e) =>
        {
            onClick.Invoke(null);
            e.Handled = true;
        };
        // Hovering only recolours the label: Misc.gBlue on enter and Misc.gBlack on leave.
        ucp.MouseEnter += (sender, e) => ucp.lbl.Foreground = Misc.gBlue;
        ucp.MouseLeave += (sender, e) => ucp.lbl.Foreground = Misc.gBlack;
        po.wpActions.Children.Add(ucp);
    }

    /// <summary>
    /// Has three fixed instances, DurLong, DurNormal and DurShort, with tags 0, 1 and 2. Equality,
    /// hashing and ordering all use the tag alone, so an instance built with the internal
    /// constructor and tag 1 equals DurNormal.
    /// </summary>
    [Serializable]
    public class PopupDuration : IEquatable<PopupDuration>, IComparable<PopupDuration>, IComparable
    {
        private readonly int _tag;
        private static readonly PopupDuration _durLong = new PopupDuration(0);
        private static readonly PopupDuration _durNormal = new PopupDuration(1);
        private static readonly PopupDuration _durShort = new PopupDuration(2);

        internal PopupDuration(int tag)
        {
            _tag = tag;
        }

        public static PopupDuration DurLong
        {
            get { return _durLong; }
        }

        public bool IsDurLong
        {
            get { return Tag == 0; }
        }

        public static PopupDuration DurNormal
        {
            get { return _durNormal; }
        }

        public bool IsDurNormal
        {
            get { return Tag == 1; }
        }

        public static PopupDuration DurShort
        {
            get { return _durShort; }
        }

        public bool IsDurShort
        {
            get { return Tag == 2; }
        }

        public int Tag
        {
            get { return _tag; }
        }

        /// <summary>
        /// Returns the difference of the tags. DurLong.CompareTo(DurShort) is 0 − 2 = −2, so the
        /// order is DurLong &lt; DurNormal &lt; DurShort, and any instance sorts after null.
        /// </summary>
        public int CompareTo(PopupDuration obj)
        {
            if (obj == null)
                return 1;
            return _tag - obj._tag;
        }

        public int CompareTo(object obj)
        {
            // Casts directly, so an argument that is not a PopupDuration throws
            // InvalidCastException; null casts to null and compares as 1.
            return CompareTo((PopupDuration)obj);
        }

        public bool Equals(PopupDuration obj)
        {
            // Null gives false; otherwise two instances are equal exactly when their tags match.
            return obj != null && _tag == obj._tag;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PopupDuration);
        }

        public override int GetHashCode()
        {
            return _tag;
        }
    }

    /// <summary>
    /// Maps an action tuple to the character count of its label; for example, ("Open", f) gives 4.
    /// </summary>
    [Serializable]
    internal class ActionLabelLengthGetter : FSharpFunc<Tuple<string, FSharpFunc<Unit, Unit>>, int>
    {
        internal ActionLabelLengthGetter()
        {
        }

        public override int Invoke(Tuple<string, FSharpFunc<Unit, Unit>> action)
        {
            return action.Item1.Length;
        }
    }

    [Serializable]
    internal class PopupHeightGetter : FSharpFunc<wnd_popup, double>
    {
        internal PopupHeightGetter()
        {
        }

        public override double Invoke(wnd_popup po)
        {
            // Returns the height plus the same 5-unit gap that closeNow uses when it shifts
            // popups.
            return po.DesiredSize.Height + 5.0;
        }
    }

    /// <summary>
    /// Keeps every popup not equal to the captured po, the same test closeNow applies when it
    /// rebuilds g_visible_popups.
    /// </summary>
    [Serializable]
    internal class PopupNotMatchPredicate : FSharpFunc<wnd_popup, bool>
    {
        public wnd_popup po;

        internal PopupNotMatchPredicate(wnd_popup po)
        {
            this.po = po;
        }

        public override bool Invoke(wnd_popup po2)
        {
            return !object.Equals(po2, po);
        }
    }

    /// <summary>
    /// Adds the given delegate to po.MouseEnter and returns null as F# unit; PopupMouseEnterRemover
    /// takes it off again and needs the same delegate instance.
    /// </summary>
    [Serializable]
    internal class PopupMouseEnterAdder : FSharpFunc<MouseEventHandler, Unit>
    {
        public wnd_popup po;

        internal PopupMouseEnterAdder(wnd_popup po)
        {
            this.po = po;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate)
        {
            po.MouseEnter += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class PopupMouseEnterRemover : FSharpFunc<MouseEventHandler, Unit>
    {
        public wnd_popup po;

        internal PopupMouseEnterRemover(wnd_popup po)
        {
            this.po = po;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate)
        {
            po.MouseEnter -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# callback that takes the sender and then the event args; Invoke passes
    /// both at once through InvokeFast so the callback can serve as a MouseEventHandler.
    /// </summary>
    [Serializable]
    internal sealed class PopupMouseEnterCallbackInvoker
    {
        public FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback;

        public PopupMouseEnterCallbackInvoker(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            FSharpFunc<object, MouseEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class PopupMouseEnterHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler>
    {
        internal PopupMouseEnterHandlerFactory()
        {
        }

        /// <summary>
        /// Wraps each callback in a new invoker, so every call returns a distinct delegate;
        /// removing a handler needs the delegate that was actually added.
        /// </summary>
        public override MouseEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            return new MouseEventHandler(new PopupMouseEnterCallbackInvoker(callback).Invoke);
        }
    }

    /// <summary>
    /// On mouse enter, animates the colour of the close button's border to a dark grey over 0.12
    /// seconds.
    /// </summary>
    [Serializable]
    internal sealed class PopupCloseHoverOnHandler
    {
        public wnd_popup po;

        public PopupCloseHoverOnHandler(wnd_popup po)
        {
            this.po = po;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            // The cast needs border_close.BorderBrush to be a SolidColorBrush; any other brush
            // type throws InvalidCastException.
            var an = new ColorAnimation();
            an.To = Color.FromRgb(73, 73, 73);
            an.Duration = new Duration(TimeSpan.FromSeconds(0.12));
            ((SolidColorBrush)po.border_close.BorderBrush).BeginAnimation(SolidColorBrush.ColorProperty, an);
        }
    }

    /// <summary>
    /// Mirrors the MouseEnter adder and remover pair for po.MouseLeave.
    /// </summary>
    [Serializable]
    internal class PopupMouseLeaveAdder : FSharpFunc<MouseEventHandler, Unit>
    {
        public wnd_popup po;

        internal PopupMouseLeaveAdder(wnd_popup po)
        {
            this.po = po;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate)
        {
            po.MouseLeave += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class PopupMouseLeaveRemover : FSharpFunc<MouseEventHandler, Unit>
    {
        public wnd_popup po;

        internal PopupMouseLeaveRemover(wnd_popup po)
        {
            this.po = po;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate)
        {
            po.MouseLeave -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class PopupMouseLeaveCallbackInvoker
    {
        public FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback;

        public PopupMouseLeaveCallbackInvoker(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            FSharpFunc<object, MouseEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class PopupMouseLeaveHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler>
    {
        internal PopupMouseLeaveHandlerFactory()
        {
        }

        public override MouseEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            return new MouseEventHandler(new PopupMouseLeaveCallbackInvoker(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class PopupCloseHoverOffHandler
    {
        public wnd_popup po;

        public PopupCloseHoverOffHandler(wnd_popup po)
        {
            this.po = po;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            // With neither From nor To set, the animation runs from the current colour back to the
            // brush's base value, which undoes the hover colour set by PopupCloseHoverOnHandler.
            var an = new ColorAnimation();
            an.Duration = new Duration(TimeSpan.FromSeconds(0.12));
            ((SolidColorBrush)po.border_close.BorderBrush).BeginAnimation(SolidColorBrush.ColorProperty, an);
        }
    }

    /// <summary>
    /// Adds a delegate to the key-frame animation's Completed event; KeyFrameCompletedRemover
    /// removes it again.
    /// </summary>
    [Serializable]
    internal class KeyFrameCompletedAdder : FSharpFunc<EventHandler, Unit>
    {
        public DoubleAnimationUsingKeyFrames an;

        internal KeyFrameCompletedAdder(DoubleAnimationUsingKeyFrames an)
        {
            this.an = an;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            an.Completed += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class KeyFrameCompletedRemover : FSharpFunc<EventHandler, Unit>
    {
        public DoubleAnimationUsingKeyFrames an;

        internal KeyFrameCompletedRemover(DoubleAnimationUsingKeyFrames an)
        {
            this.an = an;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            an.Completed -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# callback and passes the sender and EventArgs together, so the callback
    /// can serve as an EventHandler.
    /// </summary>
    [Serializable]
    internal sealed class KeyFrameCompletedCallbackInvoker
    {
        public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

        public KeyFrameCompletedCallbackInvoker(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, EventArgs e)
        {
            FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class KeyFrameCompletedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
    {
        internal KeyFrameCompletedHandlerFactory()
        {
        }

        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            return new EventHandler(new KeyFrameCompletedCallbackInvoker(callback).Invoke);
        }
    }

    /// <summary>
    /// Starts FadeOutPopup on the captured po whatever the sender or args are; its signature fits
    /// EventHandler, so it can be used as a Completed handler.
    /// </summary>
    [Serializable]
    internal sealed class FadeOutPopupHandler
    {
        public wnd_popup po;

        public FadeOutPopupHandler(wnd_popup po)
        {
            this.po = po;
        }

        internal void Invoke(object sender, EventArgs e)
        {
            FadeOutPopup(po, null);
        }
    }

    /// <summary>
    /// Adds a delegate to the border's bubbling MouseLeftButtonDown event; BorderLeftClickRemover
    /// removes it again.
    /// </summary>
    [Serializable]
    internal class BorderLeftClickAdder : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Border eventTarget;

        internal BorderLeftClickAdder(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class BorderLeftClickRemover : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Border eventTarget;

        internal BorderLeftClickRemover(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class BorderClickCallbackInvoker
    {
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public BorderClickCallbackInvoker(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class BorderClickHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal BorderClickHandlerFactory()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new BorderClickCallbackInvoker(callback).Invoke);
        }
    }

    /// <summary>
    /// Runs the caller's popup-click action and then fades the popup out.
    /// </summary>
    [Serializable]
    internal sealed class PopupClickHandler
    {
        public FSharpFunc<Unit, Unit> actionWhenClickPopup;
        public wnd_popup po;

        public PopupClickHandler(FSharpFunc<Unit, Unit> actionWhenClickPopup, wnd_popup po)
        {
            this.actionWhenClickPopup = actionWhenClickPopup;
            this.po = po;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The action runs before the fade, so if it throws, the fade never starts.
            actionWhenClickPopup.Invoke(null);
            FadeOutPopup(po, null);
            // Marked handled so the click does not bubble on to ancestor elements.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Subscribes to PreviewMouseLeftButtonDown, the tunnelling event that reaches the button
    /// before its own left-button handling.
    /// </summary>
    [Serializable]
    internal class ButtonPreviewClickAdder : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Button eventTarget;

        internal ButtonPreviewClickAdder(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class ButtonPreviewClickRemover : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Button eventTarget;

        internal ButtonPreviewClickRemover(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class PreviewClickCallbackInvoker
    {
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public PreviewClickCallbackInvoker(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class PreviewClickHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal PreviewClickHandlerFactory()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new PreviewClickCallbackInvoker(callback).Invoke);
        }
    }

    /// <summary>
    /// Fades the popup out when the button it is attached to is pressed.
    /// </summary>
    [Serializable]
    internal sealed class PopupDismissClickHandler
    {
        public wnd_popup po;

        public PopupDismissClickHandler(wnd_popup po)
        {
            this.po = po;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FadeOutPopup(po, null);
            // Marking the preview event handled also marks the paired bubbling MouseLeftButtonDown
            // as handled, so ordinary handlers of that event, such as the button's own press
            // handling, do not run after the fade starts.
            e.Handled = true;
        }
    }

    [Serializable]
    internal partial class PopupShowContext : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Carries everything the show step needs so that it can run as an FSharpFunc&lt;Unit,
        /// Unit&gt; on the dispatcher. showPopupCore builds one per popup, after the window exists
        /// and after funToCreateSmallTabbles has run.
        /// </summary>
        public FSharpFunc<Unit, int> getNumberOfLettersInTabbleNames;
        public string titolo;
        public string testo;
        public FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions;
        public FSharpFunc<Unit, Unit> actionWhenClickPopup;
        public wnd_popup po;

        /// <summary>
        /// Receives the window that showPopupCore got back from CreatePopupWindow, together with
        /// the caller's arguments unchanged.
        /// </summary>
        internal PopupShowContext(FSharpFunc<Unit, int> getNumberOfLettersInTabbleNames, string titolo, string testo, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions, FSharpFunc<Unit, Unit> actionWhenClickPopup, wnd_popup po)
        {
            this.getNumberOfLettersInTabbleNames = getNumberOfLettersInTabbleNames;
            this.titolo = titolo;
            this.testo = testo;
            this.actions = actions;
            this.actionWhenClickPopup = actionWhenClickPopup;
            this.po = po;
        }
    }
}
