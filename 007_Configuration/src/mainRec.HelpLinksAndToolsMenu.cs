/*
 * Builds the click behaviour of help-link and tools menu items out of small F# function objects
 * and delegate targets. Each item follows one pattern. A factory turns a curried F# callback over
 * sender and RoutedEventArgs into a WPF RoutedEventHandler by way of an invoker class. An add
 * class attaches such a handler to a captured MenuItem's Click event, and a remove class detaches
 * it again. Click handler classes hold the actual actions: opening a fixed web or mail address,
 * re-enabling hints, starting quick open, adding a bookmark or opening the rules dialog, each
 * using only the fields captured at construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;

public static partial class mainRec
{
    /// <summary>
    /// Adapter whose Invoke matches the RoutedEventHandler signature, so a delegate can be bound to
    /// it while the real work stays in the stored F# callback.
    /// </summary>
    [Serializable]
    internal sealed class RoutedCallbackInvoker1
    {
        /// <summary>
        /// Curried function: applied to the sender it yields a function of the event args that
        /// returns unit. It must be non-null by the time Invoke runs, since Invoke calls it without
        /// a check.
        /// </summary>
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker1(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast supplies both arguments in one call; when the callback is an optimized
            // two-argument closure this skips building the partially applied intermediate,
            // otherwise it applies sender and then e.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Each call allocates a new invoker, so two calls with the same callback give delegates with
    /// different targets that do not compare equal, and one of them cannot be used to detach the
    /// other.
    /// </summary>
    [Serializable]
    internal class ManualHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ManualHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedCallbackInvoker1(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class ShowManualClickHandler
    {
        public ShowManualClickHandler()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            Tabbles_decl.openUrlInBrowserSafe("http://www.vendor.example/wiki/index.php?title=Manual_(EN)");
        }
    }

    /// <summary>
    /// Attaches a delegate to the captured item's Click event; with RemoveReenaHandler and
    /// ReenaHandlerFactory it supplies the add, remove and create steps for that item.
    /// </summary>
    [Serializable]
    internal class AddReenaHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal AddReenaHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // mi must be non-null here, because reaching the Click event through a null reference
            // throws NullReferenceException.
            mi.Click += eventDelegate;
            // F# unit is represented as null, so null is the normal unit result here, not a
            // missing value.
            return null;
        }
    }

    [Serializable]
    internal class RemoveReenaHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal RemoveReenaHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Removal only takes effect for a delegate equal to one added earlier; a freshly
            // created handler for the same callback leaves the earlier subscription attached, and
            // no error is raised.
            mi.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter as RoutedCallbackInvoker1, instantiated by ReenaHandlerFactory.
    /// </summary>
    [Serializable]
    internal sealed class RoutedCallbackInvoker22
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker22(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class ReenaHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ReenaHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            // The returned delegate keeps the new invoker, and through it the callback, alive for
            // as long as the delegate stays subscribed.
            return new RoutedEventHandler(new RoutedCallbackInvoker22(callback).Invoke);
        }
    }

    /// <summary>
    /// Keeps the file panel given at construction and hands it to
    /// mainSplit1.reenable_all_hints_and_confirmations on every click, so the panel used is the one
    /// captured when this handler was built, not one looked up at click time.
    /// </summary>
    [Serializable]
    internal sealed class ShowReenaClickHandler
    {
        public BelmeVan.wnd_file_panel fp;

        public ShowReenaClickHandler(BelmeVan.wnd_file_panel fp)
        {
            this.fp = fp;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainSplit1.reenable_all_hints_and_confirmations(fp);
        }
    }

    /// <summary>
    /// Forum item: adds the delegate to mi.Click, paired with RemoveForumHandler for detaching.
    /// </summary>
    [Serializable]
    internal class AddForumHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal AddForumHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class RemoveForumHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal RemoveForumHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapter created by ForumHandlerFactory, forwarding each click to the stored callback.
    /// </summary>
    [Serializable]
    internal sealed class RoutedCallbackInvoker3
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker3(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class ForumHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ForumHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedCallbackInvoker3(callback).Invoke);
        }
    }

    /// <summary>
    /// Opens the forum address; because nothing is captured, one instance can serve any number of
    /// clicks or items.
    /// </summary>
    [Serializable]
    internal sealed class ShowForumClickHandler
    {
        public ShowForumClickHandler()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            Tabbles_decl.openUrlInBrowserSafe("http://www.vendor.example/forum/index.php");
        }
    }

    /// <summary>
    /// Report-bug item: adds the delegate to the captured item's Click event, the same way as the
    /// other add classes.
    /// </summary>
    [Serializable]
    internal class AddReportBugHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal AddReportBugHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class RemoveReportBugHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal RemoveReportBugHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapter created by ReportBugHandlerFactory.
    /// </summary>
    [Serializable]
    internal sealed class RoutedCallbackInvoker4
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker4(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class ReportBugHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ReportBugHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedCallbackInvoker4(callback).Invoke);
        }
    }

    /// <summary>
    /// Passes a mailto address instead of a web address to the same opener the other link items
    /// use.
    /// </summary>
    [Serializable]
    internal sealed class ShowReportBugClickHandler
    {
        public ShowReportBugClickHandler()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            Tabbles_decl.openUrlInBrowserSafe("mailto:bugs@vendor.example");
        }
    }

    /// <summary>
    /// Home page item: adds the delegate to mi.Click.
    /// </summary>
    [Serializable]
    internal class AddHomePageHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal AddHomePageHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class RemoveHomePageHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal RemoveHomePageHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapter created by HomePageHandlerFactory.
    /// </summary>
    [Serializable]
    internal sealed class RoutedCallbackInvoker5
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker5(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class HomePageHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal HomePageHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedCallbackInvoker5(callback).Invoke);
        }
    }

    /// <summary>
    /// Opens the home page address; sender and event args are ignored.
    /// </summary>
    [Serializable]
    internal sealed class ShowHomePageClickHandler
    {
        public ShowHomePageClickHandler()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            Tabbles_decl.openUrlInBrowserSafe("http://vendor.example");
        }
    }

    /// <summary>
    /// Quick open item: adds the delegate to the captured menu item's Click event.
    /// </summary>
    [Serializable]
    internal class QuickOpenAddHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal QuickOpenAddHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class QuickOpenRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal QuickOpenRemoveHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedCallbackInvoker6
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker6(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a quick-open callback in RoutedCallbackInvoker6 and returns the delegate bound to it.
    /// </summary>
    [Serializable]
    internal class QuickOpenEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal QuickOpenEventFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedCallbackInvoker6(callback).Invoke);
        }
    }

    /// <summary>
    /// Four-argument F# function based on OptimizedClosures, so a caller that supplies all
    /// arguments at once reaches Invoke directly; it forwards its inputs unchanged to
    /// mainRec.continueAfterQuickOpen.
    /// </summary>
    [Serializable]
    internal class QuickOpenContinuation3 : OptimizedClosures.FSharpFunc<FSharpRef<Misc.quick_dialog_result>, BelmeVan.wnd_quick_combine, FSharpOption<BelmeVan.wnd_file_panel>, Tabbles_decl.userData, Unit>
    {
        internal QuickOpenContinuation3()
        {
        }

        /// <summary>
        /// result is a ref cell, so continueAfterQuickOpen sees the value stored in it when this
        /// runs, not a copy taken when the continuation was created.
        /// </summary>
        public override Unit Invoke(FSharpRef<Misc.quick_dialog_result> result, BelmeVan.wnd_quick_combine wnd, FSharpOption<BelmeVan.wnd_file_panel> mfp, Tabbles_decl.userData uid)
        {
            mainRec.continueAfterQuickOpen(result, wnd, mfp, uid);
            return null;
        }
    }

    /// <summary>
    /// Captures the file panel and user data needed to start quick open from this menu.
    /// </summary>
    [Serializable]
    internal sealed class QuickOpenClickHandler
    {
        public BelmeVan.wnd_file_panel fp;
        public Tabbles_decl.userData uid;

        public QuickOpenClickHandler(BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid)
        {
            this.fp = fp;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The same panel is passed twice, once as an optional Window and once as an optional
            // wnd_file_panel, which compiles because wnd_file_panel is a Window. The first
            // argument is null, a new continuation is built on every click, and the dropdown
            // option is Qod_enableDropdownMenu.
            mainRec.uiQuickOpenTabbles(null, FSharpOption<Window>.Some(fp), FSharpOption<BelmeVan.wnd_file_panel>.Some(fp), new QuickOpenContinuation3(), Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu, uid);
        }
    }

    /// <summary>
    /// Add-internet item: adds the delegate to mi.Click.
    /// </summary>
    [Serializable]
    internal class AddInternetAddHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal AddInternetAddHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class AddInternetRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal AddInternetRemoveHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapter created by AddInternetEventFactory.
    /// </summary>
    [Serializable]
    internal sealed class RoutedCallbackInvoker7
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker7(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class AddInternetEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal AddInternetEventFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedCallbackInvoker7(callback).Invoke);
        }
    }

    /// <summary>
    /// Keeps the panel that is handed on when a bookmark is added from this menu.
    /// </summary>
    [Serializable]
    internal sealed class AddInternetClickHandler
    {
        public BelmeVan.wnd_file_panel fp;

        public AddInternetClickHandler(BelmeVan.wnd_file_panel fp)
        {
            this.fp = fp;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The panel is wrapped as Some of Window, so ui_add_bookmark_with_quick_link always
            // gets a value here and never None.
            mainRec.ui_add_bookmark_with_quick_link(FSharpOption<Window>.Some(fp));
        }
    }

    /// <summary>
    /// Rules item: adds the delegate to the captured item's Click event.
    /// </summary>
    [Serializable]
    internal class RulesAddHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal RulesAddHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class RulesRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal RulesRemoveHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapter created by RulesEventFactory.
    /// </summary>
    [Serializable]
    internal sealed class RoutedCallbackInvoker8
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker8(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class RulesEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RulesEventFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedCallbackInvoker8(callback).Invoke);
        }
    }

    /// <summary>
    /// Captures only the user data; no window is kept.
    /// </summary>
    [Serializable]
    internal sealed class RulesClickHandler
    {
        public Tabbles_decl.userData uid;

        public RulesClickHandler(Tabbles_decl.userData uid)
        {
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // null goes in as the first argument, so no window from this menu reaches
            // uiOpenRulesDialog; uid is the value captured at construction.
            mainRec.uiOpenRulesDialog(null, uid);
        }
    }

    /// <summary>
    /// Run-rules item: adds the delegate to mi.Click, the same way as the other add classes.
    /// </summary>
    [Serializable]
    internal class RunRulesAddHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal RunRulesAddHandler(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            mi.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal partial class RunRulesRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        /// <summary>
        /// Menu item stored by the constructor. Unlike the sibling classes, the field here is named
        /// Target.
        /// </summary>
        public MenuItem Target;

        internal RunRulesRemoveHandler(MenuItem Target)
        {
            this.Target = Target;
        }
    }
}
