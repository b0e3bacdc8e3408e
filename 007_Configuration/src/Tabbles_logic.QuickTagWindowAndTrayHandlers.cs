/*
 * Wires the quick-tag window, its search box, the tray icon, menu items and a hidden window's
 * message hook to the program's F# logic, using small F# function objects and delegate-shaped
 * classes. Adder and Remover classes each hold one event source and subscribe or unsubscribe
 * whatever delegate they are given. HandlerFactory classes turn a curried F# callback into a .NET
 * delegate through a matching Wrapper class. Most handlers read the shared globals in Misc (the
 * quick-tag window, its selector and arrange mode) when they fire rather than capturing them, so
 * they follow whichever window is current. Every F# function here returns null, which is how F#
 * represents Unit.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using BelmeVan;

public static partial class Tabbles_logic
{
    /// <summary>
    /// Four-argument F# function that refills the dialog's recent-tabbles list by forwarding its
    /// own stored values and the call's arguments to
    /// mainRec.riempi_lista_tabble_recenti_per_dialog_bg. Deriving from
    /// OptimizedClosures.FSharpFunc lets F# callers pass all four arguments in one call instead of
    /// building a chain of partial applications.
    /// </summary>
    [Serializable]
    internal class RecentListRefresher : OptimizedClosures.FSharpFunc<Misc.matching_criterion, System.Windows.Window, Tabbles_decl.arrange_mode_quick_dialog, Tabbles_decl.userData, Unit>
    {
        /// <summary>
        /// Held with the other captured values so the closure keeps its dialog context alive.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DialogContext Owner;

        public System.Threading.CancellationToken canc;
        public System.Windows.Threading.DispatcherPriority DispatcherPriority;
        public ListView lv_recenti;
        public bool devoVedereSoloTabbleNormaliLocali;
        public WrapPanel wp_tabbles;

        /// <summary>
        /// Shared handler object; Invoke reads the cancellation token, dispatcher priority, list
        /// view, local-only flag and wrap panel from here, not from this object's fields of the
        /// same names.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ListHandler Handler;

        public uc_quick_tabble_selector TabbleSelector;
        public Tabbles_decl.compact_sort CompactSort;
        /// <summary>
        /// Tabbles already matched against the typed pattern, handed on unchanged to the list
        /// builder.
        /// </summary>
        public FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat;
        public bool ho_digitato_qualcosa;
        public string pat;

        [DebuggerNonUserCode]
        internal RecentListRefresher(DialogContext owner, System.Threading.CancellationToken canc,
            System.Windows.Threading.DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali,
            WrapPanel wp_tabbles, ListHandler handler, uc_quick_tabble_selector ts, Tabbles_decl.compact_sort cs,
            FSharpList<Tabbles_decl.logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat)
        {
            Owner = owner;
            this.canc = canc;
            DispatcherPriority = dp;
            this.lv_recenti = lv_recenti;
            this.devoVedereSoloTabbleNormaliLocali = devoVedereSoloTabbleNormaliLocali;
            this.wp_tabbles = wp_tabbles;
            Handler = handler;
            TabbleSelector = ts;
            CompactSort = cs;
            this.aks_che_matchano_col_pat = aks_che_matchano_col_pat;
            this.ho_digitato_qualcosa = ho_digitato_qualcosa;
            this.pat = pat;
        }

        /// <summary>
        /// The four arguments are the matching criterion, the dialog window, its arrange mode and
        /// the current user; together with the captured values they make up the fourteen arguments
        /// of the list-building call.
        /// </summary>
        [DebuggerNonUserCode]
        public override Unit Invoke(Misc.matching_criterion mc, System.Windows.Window dialog_win,
            Tabbles_decl.arrange_mode_quick_dialog arm, Tabbles_decl.userData uid)
        {
            // Values are read from Handler at the moment of the call, so a change to Handler
            // between construction and invocation shows up in the refreshed list.
            var handler = Handler;
            var canc = handler.canc;
            var dp = handler.dp;
            var lv_recenti = handler.lv_recenti;
            var devoVedereSoloTabbleNormaliLocali = handler.devoVedereSoloTabbleNormaliLocali;
            var wp_tabbles = handler.wp_tabbles;

            // The remaining five values come from this closure's own fields, set once by the
            // constructor.
            var ts = TabbleSelector;
            var cs = CompactSort;
            var aks_che_matchano_col_pat = this.aks_che_matchano_col_pat;
            var ho_digitato_qualcosa = this.ho_digitato_qualcosa;
            var pat = this.pat;

            mainRec.riempi_lista_tabble_recenti_per_dialog_bg(canc, dp, lv_recenti, devoVedereSoloTabbleNormaliLocali,
                  wp_tabbles, ts, cs, aks_che_matchano_col_pat, ho_digitato_qualcosa, pat, mc,
                  dialog_win, arm, uid);

            // Null is the runtime value of F# Unit, so returning it simply completes the call.
            return null;
        }
    }

    /// <summary>
    /// TextChanged handler for the quick-tag search box; each keystroke rebuilds the quick dialog's
    /// list.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class SearchTextChangedHandler
    {
        public SearchTextChangedHandler() { }

        internal void Invoke(object sender, TextChangedEventArgs e)
        {
            // A fresh SearchTextHandler and DialogContext are built on every change, while the
            // selector, window and arrange mode are read from the globals at that moment; the
            // dropdown menu is explicitly enabled for this dialog.
            mainSplit2.onTextChangedInQuickDialog_RebuildList<Misc.QuickOpenDisableDropDownMenu>(new SearchTextHandler(),
                new DialogContext(), Misc.gWndQuickTag.ts, Misc.gWndQuickTag, Misc.gArrangeModeQuickTag, Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu);
        }
    }

    /// <summary>
    /// Unit-to-Unit action that hides the quick-tag window and empties it, for use wherever an F#
    /// callback with no argument is expected.
    /// </summary>
    [Serializable]
    internal class HideQuickTagAction : FSharpFunc<Unit, Unit>
    {
        internal HideQuickTagAction() { }

        public override Unit Invoke(Unit unitVar0)
        {
            mainSplit1.hideAndEmptyWndQuickTag();
            return null;
        }
    }

    /// <summary>
    /// Subscribes a given key handler to the window's PreviewKeyDown event, which fires before the
    /// focused control sees the key.
    /// </summary>
    [Serializable]
    internal class PreviewKeyDownAdder : FSharpFunc<System.Windows.Input.KeyEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_add_or_combine_tabbles eventTarget;

        internal PreviewKeyDownAdder(wnd_add_or_combine_tabbles eventTarget) { this.eventTarget = eventTarget; }

        public override Unit Invoke(System.Windows.Input.KeyEventHandler eventDelegate)
        {
            // The same delegate instance must later go to PreviewKeyDownRemover; -= only removes a
            // delegate equal to one already added, and any other delegate leaves the subscription
            // in place.
            eventTarget.PreviewKeyDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Counterpart of PreviewKeyDownAdder for the same kind of window.
    /// </summary>
    [Serializable]
    internal class PreviewKeyDownRemover : FSharpFunc<System.Windows.Input.KeyEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_add_or_combine_tabbles eventTarget;

        internal PreviewKeyDownRemover(wnd_add_or_combine_tabbles eventTarget) { this.eventTarget = eventTarget; }

        public override Unit Invoke(System.Windows.Input.KeyEventHandler eventDelegate)
        {
            eventTarget.PreviewKeyDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# key callback (sender, then event args) to the two-parameter
    /// KeyEventHandler shape.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class KeyDownCallbackWrapper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<System.Windows.Input.KeyEventArgs, Unit>> callback;

        public KeyDownCallbackWrapper(FSharpFunc<object, FSharpFunc<System.Windows.Input.KeyEventArgs, Unit>> callback)
        { this.callback = callback; }

        /// <summary>
        /// InvokeFast applies both arguments in one step, which avoids an intermediate partial
        /// application when the callback supports two arguments at once.
        /// </summary>
        internal void Invoke(object sender, System.Windows.Input.KeyEventArgs e)
        { FSharpFunc<object, System.Windows.Input.KeyEventArgs>.InvokeFast(callback, sender, e); }
    }

    /// <summary>
    /// Builds a KeyEventHandler from an F# callback; each call wraps it in a new
    /// KeyDownCallbackWrapper, so two calls with the same callback produce delegates that are not
    /// equal for unsubscription.
    /// </summary>
    [Serializable]
    internal class KeyDownHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.Input.KeyEventArgs, Unit>>, System.Windows.Input.KeyEventHandler>
    {
        internal KeyDownHandlerFactory() { }

        public override System.Windows.Input.KeyEventHandler Invoke(FSharpFunc<object,
            FSharpFunc<System.Windows.Input.KeyEventArgs, Unit>> callback)
        {
            return new System.Windows.Input.KeyEventHandler(new KeyDownCallbackWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Runs the quick-link OK action for the captured user, passing false as the first argument.
    /// </summary>
    [Serializable]
    internal class OkPressedAction : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.userData uid;

        internal OkPressedAction(Tabbles_decl.userData uid) { this.uid = uid; }

        public override Unit Invoke(Unit unitVar0)
        {
            mainRec.on_ok_button_pressed_in_wnd_quick_link(false, uid);
            return null;
        }
    }

    /// <summary>
    /// Wraps OkPressedAction for the captured user and hands it to Misc.execInThread, returning
    /// whatever that call returns.
    /// </summary>
    [Serializable]
    internal class BackgroundOkAction : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.userData uid;

        internal BackgroundOkAction(Tabbles_decl.userData uid) { this.uid = uid; }

        public override Unit Invoke(Unit unitVar0)
        {
            return Misc.execInThread.Invoke(new OkPressedAction(uid));
        }
    }

    /// <summary>
    /// KeyDown handler for the quick-tag text box; the key is interpreted by
    /// mainRec.onTextBoxKeyDownQuick, which receives an OK action and the Escape action to call.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class QuickTextBoxKeyDownHandler
    {
        /// <summary>
        /// User on whose behalf the OK action runs.
        /// </summary>
        public Tabbles_decl.userData uid;
        /// <summary>
        /// Callback forwarded for the Escape case; this class never calls it itself.
        /// </summary>
        public FSharpFunc<Unit, Unit> onEscPressed;

        public QuickTextBoxKeyDownHandler(Tabbles_decl.userData uid, FSharpFunc<Unit, Unit> onEscPressed)
        { this.uid = uid; this.onEscPressed = onEscPressed; }

        internal void Invoke(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // A new background OK action is created for each key event, even when the key pressed
            // does not confirm anything.
            FSharpFunc<Unit, Unit> tmp = new BackgroundOkAction(uid);

            // The two false flags and the global window, selector and arrange mode are passed the
            // same way on every key; only the event args differ between calls.
            mainRec.onTextBoxKeyDownQuick(e, Misc.gWndQuickTag.ts, false, false,
                Misc.gWndQuickTag, tmp, Misc.gArrangeModeQuickTag,
                onEscPressed, uid);
        }
    }

    /// <summary>
    /// Subscribes a given cancelable handler to the window's Closing event.
    /// </summary>
    [Serializable]
    internal class ClosingAdder : FSharpFunc<System.ComponentModel.CancelEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_add_or_combine_tabbles eventTarget;

        internal ClosingAdder(wnd_add_or_combine_tabbles eventTarget) { this.eventTarget = eventTarget; }

        public override Unit Invoke(System.ComponentModel.CancelEventHandler eventDelegate)
        {
            // Pair this with ClosingRemover and the same delegate instance, or the later -= has no
            // effect.
            eventTarget.Closing += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a Closing handler previously added through ClosingAdder.
    /// </summary>
    [Serializable]
    internal class ClosingRemover : FSharpFunc<System.ComponentModel.CancelEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_add_or_combine_tabbles eventTarget;

        internal ClosingRemover(wnd_add_or_combine_tabbles eventTarget) { this.eventTarget = eventTarget; }

        public override Unit Invoke(System.ComponentModel.CancelEventHandler eventDelegate)
        {
            eventTarget.Closing -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback to the CancelEventHandler shape, so F# code can set Cancel on
    /// the event args it receives.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class CancelEventWrapper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<System.ComponentModel.CancelEventArgs, Unit>> callback;

        public CancelEventWrapper(FSharpFunc<object, FSharpFunc<System.ComponentModel.CancelEventArgs, Unit>> callback)
        { this.callback = callback; }

        /// <summary>
        /// Both arguments go through in one InvokeFast call; any change the callback makes to
        /// e.Cancel is seen by the event's raiser.
        /// </summary>
        internal void Invoke(object sender, System.ComponentModel.CancelEventArgs e)
        { FSharpFunc<object, System.ComponentModel.CancelEventArgs>.InvokeFast(callback, sender, e); }
    }

    /// <summary>
    /// Turns an F# closing callback into a CancelEventHandler through a new CancelEventWrapper on
    /// each call.
    /// </summary>
    [Serializable]
    internal class CancelEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.ComponentModel.CancelEventArgs, Unit>>, System.ComponentModel.CancelEventHandler>
    {
        internal CancelEventHandlerFactory() { }

        public override System.ComponentModel.CancelEventHandler Invoke(FSharpFunc<object,
            FSharpFunc<System.ComponentModel.CancelEventArgs, Unit>> callback)
        {
            return new System.ComponentModel.CancelEventHandler(new CancelEventWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Closing handler that turns a close of the quick-tag window into a hide.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class WindowClosingHandler
    {
        public WindowClosingHandler() { }

        internal void Invoke(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The window is hidden and emptied first, so it is left blank while it stays available
            // for reuse.
            mainSplit1.hideAndEmptyWndQuickTag();
            // Setting Cancel stops WPF from closing the window, so the same window object can be
            // shown again; without it the window would be closed and its globals would point at a
            // closed window.
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Four-argument F# function that forwards categorize or uncategorize requests to
    /// mainRec.uiQuickTagOrUntagCts unchanged.
    /// </summary>
    [Serializable]
    internal class UiQuickTagCategorizeAction : OptimizedClosures.FSharpFunc<FSharpList<Tabbles_decl.ctInDbFormat>, Misc.whoCalledQuickCategorize, bool, Tabbles_decl.userData, Unit>
    {
        internal UiQuickTagCategorizeAction() { }

        /// <summary>
        /// uncategorizing selects between adding and removing the tags named in cts2;
        /// whoCalledQuickCategorize tells the callee where the request came from.
        /// </summary>
        public override Unit Invoke(FSharpList<Tabbles_decl.ctInDbFormat> cts2, Misc.whoCalledQuickCategorize whoCalledQuickCategorize,
            bool uncategorizing, Tabbles_decl.userData uid)
        {
            mainRec.uiQuickTagOrUntagCts(cts2, whoCalledQuickCategorize, uncategorizing, uid);
            return null;
        }
    }

    /// <summary>
    /// Window message hook with the HwndSourceHook signature; one message id triggers handling of a
    /// tag request, and every other message is left alone.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class ExplorerMessageHook
    {
        public Tabbles_decl.userData uid;
        public ExplorerMessageHook(Tabbles_decl.userData uid) { this.uid = uid; }

        /// <summary>
        /// Returns IntPtr.Zero in both branches; only the handled flag tells the caller whether the
        /// message was consumed.
        /// </summary>
        internal IntPtr Invoke(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only this exact message id is acted on; all other ids fall through with handled left
            // as it was.
            if (msg == 32753)
            {
                // A new categorize action is passed each time, so the receiving code can call back
                // into uiQuickTagOrUntagCts for the captured user.
                onMessaggioTagRicevutoDaExplorer(new UiQuickTagCategorizeAction(), uid);
                // Marking the message handled stops WPF from passing it to later hooks or the
                // window's own procedure.
                handled = true;
                return IntPtr.Zero;
            }
            else
            {
                return IntPtr.Zero;
            }
        }
    }

    /// <summary>
    /// Parameterless void entry point, suitable for any delegate that takes and returns nothing.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class InternetCheckLoopRunner
    {
        public InternetCheckLoopRunner() { }
        /// <summary>
        /// Always passes null to RunInternetCheckLoop.
        /// </summary>
        internal void Invoke() { RunInternetCheckLoop(null); }
    }

    /// <summary>
    /// Subscribes a given handler to the window's SizeChanged event.
    /// </summary>
    [Serializable]
    internal class SizeChangedAdder : FSharpFunc<System.Windows.SizeChangedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_add_or_combine_tabbles eventTarget;

        internal SizeChangedAdder(wnd_add_or_combine_tabbles eventTarget) { this.eventTarget = eventTarget; }

        public override Unit Invoke(System.Windows.SizeChangedEventHandler eventDelegate)
        {
            // The delegate passed in must be the one later given to SizeChangedRemover for the
            // unsubscription to match.
            eventTarget.SizeChanged += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a SizeChanged handler added through SizeChangedAdder.
    /// </summary>
    [Serializable]
    internal class SizeChangedRemover : FSharpFunc<System.Windows.SizeChangedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_add_or_combine_tabbles eventTarget;

        internal SizeChangedRemover(wnd_add_or_combine_tabbles eventTarget) { this.eventTarget = eventTarget; }

        public override Unit Invoke(System.Windows.SizeChangedEventHandler eventDelegate)
        {
            eventTarget.SizeChanged -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# size callback to the SizeChangedEventHandler shape.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class SizeChangedWrapper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<System.Windows.SizeChangedEventArgs, Unit>> callback;

        public SizeChangedWrapper(FSharpFunc<object, FSharpFunc<System.Windows.SizeChangedEventArgs, Unit>> callback)
        { this.callback = callback; }

        /// <summary>
        /// Sender and event args reach the F# callback together through InvokeFast.
        /// </summary>
        internal void Invoke(object sender, System.Windows.SizeChangedEventArgs e)
        { FSharpFunc<object, System.Windows.SizeChangedEventArgs>.InvokeFast(callback, sender, e); }
    }

    /// <summary>
    /// Builds a SizeChangedEventHandler around a new SizeChangedWrapper on each call.
    /// </summary>
    [Serializable]
    internal class SizeChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.SizeChangedEventArgs, Unit>>, System.Windows.SizeChangedEventHandler>
    {
        internal SizeChangedHandlerFactory() { }

        public override System.Windows.SizeChangedEventHandler Invoke(FSharpFunc<object,
            FSharpFunc<System.Windows.SizeChangedEventArgs, Unit>> callback)
        {
            return new System.Windows.SizeChangedEventHandler(new SizeChangedWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Size handler that records the quick-tag window's current size in
    /// mainSplit1.g_size_quick_link.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class QuickLinkSizeUpdater
    {
        public QuickLinkSizeUpdater() { }

        /// <summary>
        /// The size is read from the global quick-tag window's ActualWidth and ActualHeight rather
        /// than from e.NewSize or the sender, so it reflects whichever window is current when the
        /// event fires.
        /// </summary>
        internal void Invoke(object sender, System.Windows.SizeChangedEventArgs e)
        { mainSplit1.g_size_quick_link = new System.Windows.Size(Misc.gWndQuickTag.ActualWidth, Misc.gWndQuickTag.ActualHeight); }
    }

    /// <summary>
    /// Unit function holding one user, for whom the drive scan below runs.
    /// </summary>
    [Serializable]
    internal class UidHolder : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.userData uid;

        internal UidHolder(Tabbles_decl.userData uid) { this.uid = uid; }

        /// <summary>
        /// The drive scan of the start: each removable drive already there is watched and gets
        /// its element, without the arrival popup.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            // Handle of the hidden window that each new drive watch is attached to; it is read
            // once and reused for every drive.
            IntPtr hwnd = wndInvisible.HiddenWindowHandle.Value;
            // The enumerator is created with null, null and 0 arguments; each DriveInfo it yields
            // is handled on its own, and a skipped drive does not stop the loop.
            foreach (System.IO.DriveInfo di in new DriveInfoEnumerator(null, null, 0, null))
            {
                // The drive letter is the first character of the root name, e.g. a root of "E:\"
                // gives "E".
                string letter = di.Name.Substring(0, 1);
                // F# represents None as null, so a drive whose root cannot be mapped to a disk id
                // and partial path gives null here and is skipped.
                FSharpOption<Misc.diskIdAndPathInDbFormat> dp = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(di.Name);
                // The watch is created inside Tabbles_decl.critSec, and the element is built only
                // when that call returns false; the && keeps the watch step from running at all
                // for unmapped drives.
                if (dp != null && !Tabbles_decl.critSec<bool>(new wndInvisible.CreateWatchForDriveIfMissing(letter, hwnd, di.Name, uid)))
                {
                    // The mapped disk id, the DriveInfo, its letter and the user go in, along with
                    // a fresh AksModifiedHandler for each drive.
                    wndInvisible.build_element_for_new_drive_if_needed_and_show_popup<System.IO.DriveInfo, Tabbles_decl.phTabble>(dp.Value, di, letter, true, uid, new AksModifiedHandler());
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Shows an information popup saying that the native crash log is on and slows the system, with
    /// the log's path appended.
    /// </summary>
    [Serializable]
    internal class DebugLogNoticeAction : FSharpFunc<Unit, Unit>
    {
        internal DebugLogNoticeAction() { }

        public override Unit Invoke(Unit unitVar0)
        {
            // An empty list of label-and-action pairs is passed, so the popup carries no extra
            // entries beyond its text.
            popup.showPopup(Resource1.infoShort,
                "You have enabled the log file to debug crashes outside .NET. This will slow down your system. The log file is located at " + Tabbles_decl.debugCrashOutsideDotNet.logPath,
                FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
            return null;
        }
    }

    /// <summary>
    /// Subscribes a given WinForms mouse handler to the tray icon's MouseClick event.
    /// </summary>
    [Serializable]
    internal class TrayIconClickAdder : FSharpFunc<System.Windows.Forms.MouseEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Windows.Forms.NotifyIcon eventTarget;

        internal TrayIconClickAdder(System.Windows.Forms.NotifyIcon eventTarget) { this.eventTarget = eventTarget; }

        public override Unit Invoke(System.Windows.Forms.MouseEventHandler eventDelegate)
        {
            // NotifyIcon raises WinForms events, so the handler type is
            // System.Windows.Forms.MouseEventHandler, not a WPF one.
            eventTarget.MouseClick += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a MouseClick handler added through TrayIconClickAdder; it must receive the same
    /// delegate instance.
    /// </summary>
    [Serializable]
    internal class TrayIconClickRemover : FSharpFunc<System.Windows.Forms.MouseEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public System.Windows.Forms.NotifyIcon eventTarget;

        internal TrayIconClickRemover(System.Windows.Forms.NotifyIcon eventTarget) { this.eventTarget = eventTarget; }

        public override Unit Invoke(System.Windows.Forms.MouseEventHandler eventDelegate)
        {
            eventTarget.MouseClick -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# tray-click callback to the WinForms MouseEventHandler shape.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class MouseEventWrapper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<System.Windows.Forms.MouseEventArgs, Unit>> callback;

        public MouseEventWrapper(FSharpFunc<object, FSharpFunc<System.Windows.Forms.MouseEventArgs, Unit>> callback)
        { this.callback = callback; }

        /// <summary>
        /// InvokeFast passes the sender and the WinForms mouse args together to the callback.
        /// </summary>
        internal void Invoke(object sender, System.Windows.Forms.MouseEventArgs e)
        { FSharpFunc<object, System.Windows.Forms.MouseEventArgs>.InvokeFast(callback, sender, e); }
    }

    /// <summary>
    /// Builds a MouseEventHandler around a new MouseEventWrapper each time it is called.
    /// </summary>
    [Serializable]
    internal class MouseEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.Forms.MouseEventArgs, Unit>>, System.Windows.Forms.MouseEventHandler>
    {
        internal MouseEventHandlerFactory() { }

        public override System.Windows.Forms.MouseEventHandler Invoke(FSharpFunc<object,
            FSharpFunc<System.Windows.Forms.MouseEventArgs, Unit>> callback)
        {
            return new System.Windows.Forms.MouseEventHandler(new MouseEventWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Subscribes a given routed handler to a WPF menu item's Click event.
    /// </summary>
    [Serializable]
    internal class MenuItemClickAdder : FSharpFunc<System.Windows.RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal MenuItemClickAdder(MenuItem mi) { this.mi = mi; }

        public override Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
        {
            // The menu item is captured at construction, so each adder is tied to one item.
            mi.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a Click handler from the captured menu item; the delegate must be the instance that
    /// was added.
    /// </summary>
    [Serializable]
    internal class MenuItemClickRemover : FSharpFunc<System.Windows.RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal MenuItemClickRemover(MenuItem mi) { this.mi = mi; }

        public override Unit Invoke(System.Windows.RoutedEventHandler eventDelegate)
        {
            mi.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback to the RoutedEventHandler shape used by menu item clicks.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class RoutedEventWrapper
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<System.Windows.RoutedEventArgs, Unit>> callback;

        public RoutedEventWrapper(FSharpFunc<object, FSharpFunc<System.Windows.RoutedEventArgs, Unit>> callback)
        { this.callback = callback; }

        /// <summary>
        /// Sender and routed args go to the F# callback in one InvokeFast call.
        /// </summary>
        internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
        { FSharpFunc<object, System.Windows.RoutedEventArgs>.InvokeFast(callback, sender, e); }
    }

    /// <summary>
    /// Builds a RoutedEventHandler around a new RoutedEventWrapper on each call.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.RoutedEventArgs, Unit>>, System.Windows.RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory() { }

        public override System.Windows.RoutedEventHandler Invoke(FSharpFunc<object,
            FSharpFunc<System.Windows.RoutedEventArgs, Unit>> callback)
        {
            return new System.Windows.RoutedEventHandler(new RoutedEventWrapper(callback).Invoke);
        }
    }

    [Serializable]
    internal partial class QuickCombineDialogAction : OptimizedClosures.FSharpFunc<FSharpRef<Misc.quick_dialog_result>, wnd_quick_combine, FSharpOption<wnd_file_panel>, Tabbles_decl.userData, Unit>
    {
        /// <summary>
        /// Four-argument F# function over a mutable result cell, the quick-combine window, an
        /// optional file panel and a user; the FSharpRef cell lets the function write a dialog
        /// result that the caller reads after the call, and the constructor captures no state.
        /// </summary>
        internal QuickCombineDialogAction() { }
    }
}
