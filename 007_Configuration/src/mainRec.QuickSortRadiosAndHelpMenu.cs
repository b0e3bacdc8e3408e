/*
 * Adapts WPF events to F# function values for a quick-selection dialog's radio buttons and for
 * several menu items. For each control, a subscriber closure adds a RoutedEventHandler to the
 * control's Checked or Click event and an unsubscriber closure removes one. A factory wraps a
 * curried F# callback of sender then args in a forwarder object and returns the forwarder's Invoke
 * as a RoutedEventHandler. Separate action classes carry the real work: re-running
 * ApplyArrangeModeQuick with the captured selector, typed-text state and window, opening the about
 * box, opening the register window, or starting an update check. Removal works only with the same
 * delegate instance that was added, so callers must keep the handler the factory returned.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    /// <summary>
    /// Deferred action taking unit that rebuilds the quick dialog's list, using the selector,
    /// window and arrange mode captured at construction.
    /// </summary>
    [Serializable]
    internal class ArrangeQuickCompletion : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public uc_quick_tabble_selector Selector;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Window dialog_win;
        public arrange_mode_quick_dialog ArrangeMode;

        internal ArrangeQuickCompletion(uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm)
        {
            this.Selector = ts;
            this.dialog_win = dialog_win;
            this.ArrangeMode = arm;
        }

        /// <summary>
        /// Returns null because F# represents the unit value as null, so callers expecting Unit get
        /// the normal result.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            // Fresh QuickFillTreeFactory2 and RecentTabbleListFactory instances are built on every
            // call, so no factory state carries over between rebuilds; the last argument keeps the
            // dropdown menu enabled.
            mainSplit2.onTextChangedInQuickDialog_RebuildList<Misc.QuickOpenDisableDropDownMenu>(new QuickFillTreeFactory2(), new RecentTabbleListFactory(), Selector, dialog_win, ArrangeMode, Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu);
            return null;
        }
    }

    /// <summary>
    /// Subscribes a given handler to the captured radio button's Checked event, which WPF raises
    /// only when the button becomes checked, not when it is cleared.
    /// </summary>
    [Serializable]
    internal class AddSortByNameHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RadioButton eventTarget;

        internal AddSortByNameHandler(RadioButton eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        /// <summary>
        /// The cast to ToggleButton reaches the Checked event RadioButton inherits; the += keeps
        /// any handlers already attached.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((ToggleButton)this.eventTarget).Checked += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Counterpart of AddSortByNameHandler. It removes a handler from the same radio button's
    /// Checked event.
    /// </summary>
    [Serializable]
    internal class RadioCheckedUnsubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RadioButton eventTarget;

        internal RadioCheckedUnsubscriber(RadioButton eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        /// <summary>
        /// Removal matches by delegate target and method, so the delegate must be the one that was
        /// added; a new wrapper around the same callback is a different target and removes nothing.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((ToggleButton)this.eventTarget).Checked -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# callback so it can be exposed as a plain (sender, args) method that a
    /// RoutedEventHandler can point at.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RoutedEventForwarder4
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventForwarder4(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies both curried arguments in one call instead of building the
            // partial application and then calling it again.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Turns a curried F# callback into a RoutedEventHandler. Each call makes a new forwarder, so
    /// two calls with the same callback give delegates that do not compare equal.
    /// </summary>
    [Serializable]
    internal class RoutedEventForwarderFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventForwarderFactory() { }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedEventForwarder4(callback).Invoke);
        }
    }

    /// <summary>
    /// Event action that re-applies the quick dialog's arrange mode from the captured selector,
    /// typed-text state and window whenever its event fires.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class QuickDialogKeyHandler
    {
        public uc_quick_tabble_selector Selector;
        public Misc.che_cosa_sto_digitando_da_tastiera TypedText;
        public Window dialog_win;

        public QuickDialogKeyHandler(uc_quick_tabble_selector ts, Misc.che_cosa_sto_digitando_da_tastiera ccs, Window dialog_win)
        {
            this.Selector = ts;
            this.TypedText = ccs;
            this.dialog_win = dialog_win;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Sender and event args are ignored; the fourth argument is always null here.
            mainRec.ApplyArrangeModeQuick(this.Selector, this.TypedText, this.dialog_win, null);
        }
    }

    /// <summary>
    /// Subscribes a handler to the Checked event of its captured radio button; same pattern as
    /// AddSortByNameHandler.
    /// </summary>
    [Serializable]
    internal class AddRecentAddedHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RadioButton eventTarget;

        internal AddRecentAddedHandler(RadioButton eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((ToggleButton)this.eventTarget).Checked += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a handler from the captured radio button's Checked event, undoing what
    /// AddRecentAddedHandler added only when given the same delegate instance.
    /// </summary>
    [Serializable]
    internal class RadioCheckedDetacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RadioButton eventTarget;

        internal RadioCheckedDetacher(RadioButton eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((ToggleButton)this.eventTarget).Checked -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Forwarder of the same form as RoutedEventForwarder4, used by RecentAddedHandlerFactory.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SecondaryEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public SecondaryEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Builds the RoutedEventHandler for the second radio's callback by wrapping it in a
    /// SecondaryEventForwarder.
    /// </summary>
    [Serializable]
    internal class RecentAddedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RecentAddedHandlerFactory() { }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new SecondaryEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Same action as QuickDialogKeyHandler. It ignores which radio fired and re-applies the
    /// arrange mode from the captured state, so the mode is taken from that state and not from the
    /// event.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RecentAddedInvoker
    {
        public uc_quick_tabble_selector Selector;
        public Misc.che_cosa_sto_digitando_da_tastiera TypedText;
        public Window dialog_win;

        public RecentAddedInvoker(uc_quick_tabble_selector ts, Misc.che_cosa_sto_digitando_da_tastiera ccs, Window dialog_win)
        {
            this.Selector = ts;
            this.TypedText = ccs;
            this.dialog_win = dialog_win;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainRec.ApplyArrangeModeQuick(this.Selector, this.TypedText, this.dialog_win, null);
        }
    }

    /// <summary>
    /// Subscribes a handler to the Checked event of its captured radio button, third instance of
    /// the same pattern.
    /// </summary>
    [Serializable]
    internal class AddRecentOpenHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RadioButton eventTarget;

        internal AddRecentOpenHandler(RadioButton eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((ToggleButton)this.eventTarget).Checked += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a handler from the captured radio button's Checked event. The delegate must be the
    /// instance that was subscribed.
    /// </summary>
    [Serializable]
    internal class RadioCheckedUnbinder : FSharpFunc<RoutedEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public RadioButton eventTarget;

        internal RadioCheckedUnbinder(RadioButton eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            ((ToggleButton)this.eventTarget).Checked -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Forwarder that passes sender and args to a curried callback in one call, paired with
    /// RecentOpenHandlerFactory.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class TertiaryEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public TertiaryEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a callback in a TertiaryEventForwarder and returns its Invoke as a RoutedEventHandler.
    /// </summary>
    [Serializable]
    internal class RecentOpenHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RecentOpenHandlerFactory() { }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new TertiaryEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Re-applies the arrange mode with the captured selector, typed-text state and window,
    /// identical in effect to the other two invokers.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RecentOpenInvoker
    {
        public uc_quick_tabble_selector Selector;
        public Misc.che_cosa_sto_digitando_da_tastiera TypedText;
        public Window dialog_win;

        public RecentOpenInvoker(uc_quick_tabble_selector ts, Misc.che_cosa_sto_digitando_da_tastiera ccs, Window dialog_win)
        {
            this.Selector = ts;
            this.TypedText = ccs;
            this.dialog_win = dialog_win;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainRec.ApplyArrangeModeQuick(this.Selector, this.TypedText, this.dialog_win, null);
        }
    }

    /// <summary>
    /// Subscribes a handler to the captured menu item's Click event; unlike the radio classes, no
    /// cast is needed because Click is declared on MenuItem's base.
    /// </summary>
    [Serializable]
    internal class AddAboutMenuHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal AddAboutMenuHandler(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.Menu.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a Click handler from the captured menu item, given the same delegate instance that
    /// was added.
    /// </summary>
    [Serializable]
    internal class MenuItemClickUnbinder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal MenuItemClickUnbinder(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.Menu.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Forwarder paired with AboutMenuHandlerFactory; it carries only the callback.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class QuaternaryEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public QuaternaryEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Produces a RoutedEventHandler for a menu Click by wrapping the callback in a
    /// QuaternaryEventForwarder.
    /// </summary>
    [Serializable]
    internal class AboutMenuHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal AboutMenuHandlerFactory() { }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new QuaternaryEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Click action that builds an about box, fills in the version and a registration line derived
    /// from the stored license, and shows it modally.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class AboutBoxOpener
    {
        public AboutBoxOpener() { }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            wnd_about_box aboutBox = new wnd_about_box();
            // The version label joins the resource text and Misc.code_version() directly, with no
            // separator added here.
            aboutBox.lbl_version.Text = string.Concat(Resource1.version, Misc.code_version());
            userData userData = Misc.getUid();
            tabbles_version_you_have_bought license = userData.udLicense;

            string edition;
            string expiration;
            // Each `as` yields null unless the license is that exact case, so at most one of these
            // five is non-null and the if-chain picks that case.
            var corporate = license as tabbles_version_you_have_bought.Tv_corporate_v3;
            var business = license as tabbles_version_you_have_bought.Tv_business_v3;
            var student = license as tabbles_version_you_have_bought.Tv_student_v3;
            var basic = license as tabbles_version_you_have_bought.Tv_basic_v3;
            var home = license as tabbles_version_you_have_bought.Tv_home_v3;
            // Every licensed case pairs an edition string with ExpirationDateText of the case's
            // Item. For example, a Tv_business_v3 license gives reg_business followed by its
            // expiration text.
            if (corporate != null)
            {
                edition = Resource1.reg_corporate;
                expiration = mainRec.ExpirationDateText(corporate.Item);
            }
            else if (business != null)
            {
                edition = Resource1.reg_business;
                expiration = mainRec.ExpirationDateText(business.Item);
            }
            else if (student != null)
            {
                edition = Resource1.reg_student;
                expiration = mainRec.ExpirationDateText(student.Item);
            }
            else if (basic != null)
            {
                edition = Resource1.reg_basic;
                expiration = mainRec.ExpirationDateText(basic.Item);
            }
            else if (home != null)
            {
                edition = Resource1.reg_home;
                expiration = mainRec.ExpirationDateText(home.Item);
            }
            else
            {
                // Any license that matches none of the five cases, including a null license, falls
                // through to the free-version text with an empty expiration.
                edition = Resource1.freeVersion_2;
                expiration = "";
            }

            // Edition and expiration are joined with no separator, so any spacing must come from
            // the resource or the ExpirationDateText result.
            aboutBox.lbl_reg_info.Text = string.Concat(edition, expiration);
            ((Window)aboutBox).WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // ShowDialog is modal: the click handler does not return until the about box is
            // closed.
            aboutBox.ShowDialog();
        }
    }

    /// <summary>
    /// Subscribes a handler to the captured menu item's Click event.
    /// </summary>
    [Serializable]
    internal class AddRegisterMenuHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal AddRegisterMenuHandler(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.Menu.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a Click handler from its captured menu item, given the same delegate that was added.
    /// </summary>
    [Serializable]
    internal class MenuItemAboutUnbinder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal MenuItemAboutUnbinder(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.Menu.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Forwarder paired with QuinaryEventForwarderFactory, invoking the curried callback with
    /// sender and args together.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class QuinaryEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public QuinaryEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a callback in a QuinaryEventForwarder and hands back its Invoke as a
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    internal class QuinaryEventForwarderFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal QuinaryEventForwarderFactory() { }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new QuinaryEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Click action with no captured state that opens the register window.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class RegisterWindowOpener
    {
        public RegisterWindowOpener() { }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Sender and args are ignored, so every click opens the window the same way.
            MiscAfterDb.ui_show_register_wnd_no_registry();
        }
    }

    /// <summary>
    /// Subscribes a handler to the captured menu item's Click event.
    /// </summary>
    [Serializable]
    internal class AddCheckForUpdatesHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal AddCheckForUpdatesHandler(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.Menu.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a Click handler from its captured menu item; it has an effect only for the delegate
    /// instance previously added.
    /// </summary>
    [Serializable]
    internal class MenuItemRegisterUnbinder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal MenuItemRegisterUnbinder(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.Menu.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Forwarder paired with CheckForUpdatesHandlerFactory, passing sender and args to the curried
    /// callback in one call.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class SenaryEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public SenaryEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a callback in a SenaryEventForwarder and returns a RoutedEventHandler for a Click
    /// event.
    /// </summary>
    [Serializable]
    internal class CheckForUpdatesHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal CheckForUpdatesHandlerFactory() { }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new SenaryEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Click action that starts an update check, passing along the file panel captured at
    /// construction.
    /// </summary>
    [Serializable, CompilerGenerated, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CheckForUpdatesClickHandler
    {
        public wnd_file_panel FilePanel;

        public CheckForUpdatesClickHandler(wnd_file_panel fp)
        {
            this.FilePanel = fp;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The panel is always passed as Some, so the update check always receives a window;
            // the boolean argument is always true from this handler.
            mainSplit1.check_update_connect_internet<wnd_file_panel>(true, FSharpOption<wnd_file_panel>.Some(FilePanel));
        }
    }

    /// <summary>
    /// Subscribes a handler to the captured menu item's Click event, same form as the other menu
    /// subscribers.
    /// </summary>
    [Serializable]
    internal class AddManualHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal AddManualHandler(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.Menu.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a Click handler from its captured menu item. The delegate must be the instance that
    /// was added for the removal to take effect.
    /// </summary>
    [Serializable]
    internal class MenuItemUpdateUnbinder : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal MenuItemUpdateUnbinder(MenuItem mi)
        {
            this.Menu = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.Menu.Click -= eventDelegate;
            return null;
        }
    }
}
