/*
 * Builds a nag window with a countdown out of F# closure objects. Add/remove objects hook
 * delegates onto the window's Closing and Closed events, a DispatcherTimer's Tick and three
 * buttons' Click. Factory objects turn curried F# callbacks into CLR delegates through small
 * forwarder classes. A FSharpRef<bool> handed to both the closing guard and the tick handler links
 * them: while it is false every close is cancelled, and after more than five seconds the tick
 * handler sets it true and enables the close button. Showing the dialog first stamps gLastShownNag
 * inside critSec and then calls ShowDialog through RunOnDispatcher; on Closed, gNagVisible is
 * cleared through execInThread and critSec.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;
using Microsoft.FSharp.Core;

public static partial class MiscAfterDb
{
    /// <summary>
    /// Add-accessor closure for the window's Closing event. ClosingRemoveHandler is its pair for
    /// detaching. The Closed, Tick and Click add/remove classes below follow the same shape.
    /// </summary>
    [Serializable]
    internal class ClosingAddHandler : FSharpFunc<CancelEventHandler, Unit>
    {
        public BelmeVan.wndNagScr NagWindow;

        internal ClosingAddHandler(BelmeVan.wndNagScr nagWindow)
        {
            this.NagWindow = nagWindow;
        }

        /// <summary>
        /// Returns null, which is how F# unit is represented on the CLR side.
        /// </summary>
        public override Unit Invoke(CancelEventHandler eventDelegate)
        {
            NagWindow.Closing += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class ClosingRemoveHandler : FSharpFunc<CancelEventHandler, Unit>
    {
        public BelmeVan.wndNagScr NagWindow;

        internal ClosingRemoveHandler(BelmeVan.wndNagScr nagWindow)
        {
            this.NagWindow = nagWindow;
        }

        /// <summary>
        /// Removal matches delegates by equality, so it only detaches the same delegate instance
        /// that was added. A fresh delegate from the factory wraps a new forwarder, so it would not
        /// match and the original stays subscribed.
        /// </summary>
        public override Unit Invoke(CancelEventHandler eventDelegate)
        {
            NagWindow.Closing -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Turns a curried F# function into the two-argument CancelEventHandler shape. The first Invoke
    /// applies the sender and returns a partially applied function, and the second applies the
    /// event args to it.
    /// </summary>
    [Serializable]
    internal sealed class CancelEventForwarder
    {
        public FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback;

        public CancelEventForwarder(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, CancelEventArgs e)
        { callback.Invoke(sender).Invoke(e); }
    }

    [Serializable]
    internal class CancelEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>>, CancelEventHandler>
    {
        internal CancelEventHandlerFactory()
        {
        }

        /// <summary>
        /// Each call allocates a new forwarder and bound delegate, so two calls with the same
        /// callback give delegates that do not compare equal.
        /// </summary>
        public override CancelEventHandler Invoke(FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>> callback)
        {
            return new CancelEventHandler(new MiscAfterDb.CancelEventForwarder(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class CloseGuard
    {
        /// <summary>
        /// The cell is read again on every Closing event. A change made through another holder of
        /// the same cell, such as CountdownTickHandler's canClose, takes effect on the next close
        /// attempt without rebuilding the guard.
        /// </summary>
        public FSharpRef<bool> canClose;

        public CloseGuard(FSharpRef<bool> canClose)
        {
            this.canClose = canClose;
        }

        internal void Invoke(object sender, CancelEventArgs e)
        {
            // While the flag is false the close is cancelled. When it is true, Cancel is left as
            // it is rather than forced to false, so a cancel set by another Closing handler still
            // stands.
            if (!canClose.contents)
            {
                e.Cancel = true;
                return;
            }
        }
    }

    [Serializable]
    internal class ClosedAddHandler : FSharpFunc<EventHandler, Unit>
    {
        public BelmeVan.wndNagScr NagWindow;

        internal ClosedAddHandler(BelmeVan.wndNagScr nagWindow)
        {
            this.NagWindow = nagWindow;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            NagWindow.Closed += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class ClosedRemoveHandler : FSharpFunc<EventHandler, Unit>
    {
        public BelmeVan.wndNagScr NagWindow;

        internal ClosedRemoveHandler(BelmeVan.wndNagScr nagWindow)
        {
            this.NagWindow = nagWindow;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            NagWindow.Closed -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class EventForwarder
    {
        public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

        public EventForwarder(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Same currying adapter as CancelEventForwarder, but for plain EventArgs. It is used for
        /// the Closed event.
        /// </summary>
        internal void Invoke(object sender, EventArgs e)
        { callback.Invoke(sender).Invoke(e); }
    }

    [Serializable]
    internal class EventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
    {
        internal EventHandlerFactory()
        {
        }

        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            return new EventHandler(new MiscAfterDb.EventForwarder(callback).Invoke);
        }
    }

    [Serializable]
    internal class ResetNagVisible : FSharpFunc<Unit, Unit>
    {
        internal ResetNagVisible()
        {
        }

        /// <summary>
        /// Only writes the global flag and takes no lock of its own. It is therefore passed to
        /// Tabbles_decl.critSec by ResetNagVisibleInCritSec rather than called directly.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            MiscAfterDb.gNagVisible = false;
            return null;
        }
    }

    [Serializable]
    internal class ResetNagVisibleInCritSec : FSharpFunc<Unit, Unit>
    {
        internal ResetNagVisibleInCritSec()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return Tabbles_decl.critSec<Unit>(new MiscAfterDb.ResetNagVisible());
        }
    }

    [Serializable]
    internal sealed class ExecInThreadStarter
    {
        public ExecInThreadStarter()
        {
        }

        /// <summary>
        /// Closed handler. It ignores sender and args and gives the critSec-wrapped reset to
        /// Misc.execInThread, so gNagVisible is cleared only once the window has actually closed,
        /// not when a close is merely attempted.
        /// </summary>
        internal void Invoke(object sender, EventArgs e)
        {
            Misc.execInThread.Invoke(new MiscAfterDb.ResetNagVisibleInCritSec());
        }
    }

    [Serializable]
    internal class TimerTickAddHandler : FSharpFunc<EventHandler, Unit>
    {
        public DispatcherTimer Timer;

        internal TimerTickAddHandler(DispatcherTimer timer)
        {
            this.Timer = timer;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            // Subscribing here does not start the timer; the DispatcherTimer only ticks after
            // Start.
            Timer.Tick += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class TimerTickRemoveHandler : FSharpFunc<EventHandler, Unit>
    {
        public DispatcherTimer Timer;

        internal TimerTickRemoveHandler(DispatcherTimer timer)
        {
            this.Timer = timer;
        }

        public override Unit Invoke(EventHandler eventDelegate)
        {
            Timer.Tick -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class TimerTickForwarder
    {
        public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

        public TimerTickForwarder(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Identical in shape to EventForwarder but kept as a separate type for the timer's Tick
        /// event.
        /// </summary>
        internal void Invoke(object sender, EventArgs e)
        { callback.Invoke(sender).Invoke(e); }
    }

    [Serializable]
    internal class TimerTickHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
    {
        internal TimerTickHandlerFactory()
        {
        }

        public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
        {
            return new EventHandler(new MiscAfterDb.TimerTickForwarder(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class CountdownTickHandler
    {
        public BelmeVan.wndNagScr NagWindow;
        public DispatcherTimer Timer;
        /// <summary>
        /// startTime is a ref cell and is read on each tick, so resetting its contents from outside
        /// restarts the countdown while the timer keeps running.
        /// </summary>
        public FSharpRef<DateTime> startTime;
        public FSharpRef<bool> canClose;

        public CountdownTickHandler(BelmeVan.wndNagScr nagWindow, DispatcherTimer timer, FSharpRef<DateTime> startTime, FSharpRef<bool> canClose)
        {
            this.NagWindow = nagWindow;
            this.Timer = timer;
            this.startTime = startTime;
            this.canClose = canClose;
        }

        internal void Invoke(object sender, EventArgs e)
        {
            // Elapsed time is recomputed from the stored start on every tick rather than counted
            // per tick. A late or skipped tick therefore does not stretch the countdown.
            double elapsedSeconds = DateTime.Now.Subtract(startTime.contents).TotalSeconds;
            // The test is strictly greater than 5, so at exactly 5.0 seconds the countdown branch
            // still runs and shows " (1)".
            if (elapsedSeconds > 5d)
            {
                NagWindow.btnClose.HorizontalContentAlignment = HorizontalAlignment.Center;
                NagWindow.runTime.Text = "";
                // The flag is set before the button is enabled. By the time the close button can
                // be clicked, the closing guard already lets the close through.
                canClose.contents = true;
                // Stopping the timer makes this branch run once; any further tick would only
                // repeat the same assignments.
                Timer.Stop();
                NagWindow.btnClose.IsEnabled = true;
                return;
            }

            // The cast truncates toward zero. Elapsed 0.0 gives 6, 0.3 gives 5 (5.7), and 4.9
            // gives 1 (1.1). The label counts down from 6 to 1 and never shows 0.
            int remainingSeconds = (int)(6d - elapsedSeconds);
            // Invariant culture keeps the digits independent of the user's locale. The result has
            // a leading space and parentheses, for example " (3)", ready to sit beside the button
            // caption.
            NagWindow.runTime.Text = " (" + remainingSeconds.ToString(null, CultureInfo.InvariantCulture) + ")";
        }
    }

    /// <summary>
    /// Click wiring for one button. The Alt and B sets below have the same shape and differ only in
    /// the forwarder type their factory builds.
    /// </summary>
    [Serializable]
    internal class ButtonClickAddHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public System.Windows.Controls.Button eventTarget;

        internal ButtonClickAddHandler(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class ButtonClickRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public System.Windows.Controls.Button eventTarget;

        internal ButtonClickRemoveHandler(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventForwarder
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        { callback.Invoke(sender).Invoke(e); }
    }

    [Serializable]
    internal class RoutedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new MiscAfterDb.RoutedEventForwarder(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class CloseWindowHandler
    {
        public BelmeVan.wndNagScr NagWindow;

        public CloseWindowHandler(BelmeVan.wndNagScr nagWindow)
        {
            this.NagWindow = nagWindow;
        }

        /// <summary>
        /// Close() raises Closing, so the closing guard still decides. While canClose is false,
        /// this click leaves the window open.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            ((Window)NagWindow).Close();
        }
    }

    /// <summary>
    /// Second button's Click wiring, used with RoutedEventHandlerFactoryAlt.
    /// </summary>
    [Serializable]
    internal class ButtonClickAddHandlerAlt : FSharpFunc<RoutedEventHandler, Unit>
    {
        public System.Windows.Controls.Button eventTarget;

        internal ButtonClickAddHandlerAlt(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class ButtonClickRemoveHandlerAlt : FSharpFunc<RoutedEventHandler, Unit>
    {
        public System.Windows.Controls.Button eventTarget;

        internal ButtonClickRemoveHandlerAlt(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventForwarderAlt
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventForwarderAlt(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        { callback.Invoke(sender).Invoke(e); }
    }

    [Serializable]
    internal class RoutedEventHandlerFactoryAlt : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactoryAlt()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new MiscAfterDb.RoutedEventForwarderAlt(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class BuyAndCloseHandler
    {
        public BelmeVan.wndNagScr NagWindow;

        public BuyAndCloseHandler(BelmeVan.wndNagScr nagWindow)
        {
            this.NagWindow = nagWindow;
        }

        /// <summary>
        /// Opens the purchase page through the Tabbles_decl browser helper and then asks the window
        /// to close. As with every Close, the guard can still cancel the close.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpOption<Exception> a_0 = Tabbles_decl.openUrlInBrowserSafe("http://shop.example/buy/");

            ((Window)NagWindow).Close();
        }
    }

    /// <summary>
    /// Third button's Click wiring, used with RoutedEventHandlerFactoryB.
    /// </summary>
    [Serializable]
    internal class ButtonClickAddHandlerB : FSharpFunc<RoutedEventHandler, Unit>
    {
        public System.Windows.Controls.Button eventTarget;

        internal ButtonClickAddHandlerB(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class ButtonClickRemoveHandlerB : FSharpFunc<RoutedEventHandler, Unit>
    {
        public System.Windows.Controls.Button eventTarget;

        internal ButtonClickRemoveHandlerB(System.Windows.Controls.Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventForwarderB
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventForwarderB(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        { callback.Invoke(sender).Invoke(e); }
    }

    [Serializable]
    internal class RoutedEventHandlerFactoryB : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactoryB()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new MiscAfterDb.RoutedEventForwarderB(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class CloseAndShowRegisterHandler
    {
        public BelmeVan.wndNagScr NagWindow;

        public CloseAndShowRegisterHandler(BelmeVan.wndNagScr nagWindow)
        {
            this.NagWindow = nagWindow;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            ((Window)NagWindow).Close();
            // Runs right after Close() whether or not the guard cancelled the close, because
            // Close() reports nothing back here.
            MiscAfterDb.ui_show_register_wnd_no_registry();
        }
    }

    [Serializable]
    internal class SetLastShownNagTime : FSharpFunc<Unit, Unit>
    {
        internal SetLastShownNagTime()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Stamped with local DateTime.Now, the same clock the countdown uses.
            MiscAfterDb.gLastShownNag = FSharpOption<DateTime>.Some(DateTime.Now);
            return null;
        }
    }

    [Serializable]
    internal class ShowNagDialog : FSharpFunc<Unit, Unit>
    {
        public BelmeVan.wndNagScr NagWindow;

        internal ShowNagDialog(BelmeVan.wndNagScr nagWindow)
        {
            this.NagWindow = nagWindow;
        }

        /// <summary>
        /// ShowDialog blocks until the window closes, so this closure returns only after the nag
        /// has been dismissed.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            ((Window)NagWindow).ShowDialog();
            return null;
        }
    }

    [Serializable]
    internal class ShowNagOnDispatcher : FSharpFunc<Unit, Unit>
    {
        public BelmeVan.wndNagScr NagWindow;

        internal ShowNagOnDispatcher(BelmeVan.wndNagScr nagWindow)
        {
            this.NagWindow = nagWindow;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The timestamp is taken inside critSec before the dialog opens. Because ShowDialog
            // blocks, gLastShownNag records when the nag was shown, not when it was dismissed.
            Tabbles_decl.critSec<Unit>(new MiscAfterDb.SetLastShownNagTime());

            // Runs ShowNagDialog through RunOnDispatcher at Normal priority, passing null as the
            // first argument, and returns whatever that call yields.
            return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new MiscAfterDb.ShowNagDialog(NagWindow));
        }
    }

    [Serializable]
    internal partial class NagDialogArgs<b> : FSharpFunc<Unit, Unit> where b : Window
    {
        /// <summary>
        /// Arguments captured by this generic closure. The parent window, constrained to Window, is
        /// an F# option, so having no parent is expressed as None rather than null.
        /// </summary>
        public MiscAfterDb.nagTitle nagTitle;
        public MiscAfterDb.showHideBtnBuyAndEnterSerial showHideBtnBuyAndEnterSerial;
        public FSharpOption<b> parent;
        public string text;

        internal NagDialogArgs(MiscAfterDb.nagTitle nagTitle, MiscAfterDb.showHideBtnBuyAndEnterSerial showHideBtnBuyAndEnterSerial, FSharpOption<b> parent, string text)
        {
            this.nagTitle = nagTitle;
            this.showHideBtnBuyAndEnterSerial = showHideBtnBuyAndEnterSerial;
            this.parent = parent;
            this.text = text;
        }
    }
}
