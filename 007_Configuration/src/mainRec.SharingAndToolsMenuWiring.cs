/*
 * Connects WPF menu events on a file panel to curried F# functions. FilePanelHolder.Invoke has a
 * RoutedEventHandler shape, and it forwards a click to MiscAfterDb.openSharingMenu2 with a fixed
 * set of F# function objects, the panel's miSharing item and the panel itself. The attacher and
 * detacher classes are F# functions that add or remove one RoutedEventHandler on a MenuItem's
 * SubmenuOpened or Click event. The factory classes turn a curried object-then-RoutedEventArgs
 * callback into a RoutedEventHandler through a small wrapper, so F# code can subscribe with them.
 * ToolsMenuClickHandler stores a panel and user data and opens that panel's tools menu when
 * invoked.
 */
using Db;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using static Tabbles_decl;

public static partial class mainRec
{
    internal sealed partial class FilePanelHolder
    {
        /// <summary>
        /// The (object, RoutedEventArgs) signature lets this method be used directly as a
        /// RoutedEventHandler. Neither sender nor e is read, so the sharing menu opens the same way
        /// whatever raised the event.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The explicit type arguments restate the curried F# function types of the generic
            // parameters. If the FSharpFunc base of an argument class changes, the matching type
            // argument must change with it, or the call stops compiling. The argument list goes
            // from the factory and handler objects through Misc.g_size_quick_open to the panel's
            // sharing menu item and the panel, all in the order the callee declares.
            MiscAfterDb.openSharingMenu2<
                FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>,
                FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>>,
                FSharpFunc<
                    FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>,
                    FSharpFunc<
                        FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>>,
                        FSharpFunc<Misc.uiChooseTabblesGeneralPurposeWindowType,
                        FSharpFunc<FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.quickDialogType, FSharpFunc<Tabbles_decl.userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>,
                        FSharpFunc<FSharpRef<Size>,
                        FSharpFunc<BelmeVan.wndUsers,
                        FSharpFunc<FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>>,
                        FSharpFunc<
                            FSharpFunc<
                                FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>,
                                FSharpFunc<
                                    FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>>,
                                    FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>,
                        FSharpFunc<FSharpFunc<KeyEventArgs, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>,
                        FSharpFunc<FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<BelmeVan.wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>,
                        FSharpFunc<FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>,
                        FSharpFunc<Tabbles_decl.userData, FSharpOption<FSharpList<Tabbles_decl.phTabble>>>>>>>>>>>>>>,
                FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<Tabbles_decl.phTabble>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>>,
                FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.quickDialogType, FSharpFunc<Tabbles_decl.userData, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>,
                FSharpRef<Size>,
                FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Window, Unit>>>,
                FSharpFunc<
                    FSharpFunc<CancellationToken, FSharpFunc<Misc.che_cosa_sto_digitando_da_tastiera, FSharpFunc<Misc.suggestedTabblesComputationResult, FSharpFunc<Tabbles_decl.userData, FSharpFunc<DispatcherPriority, FSharpFunc<TreeView, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Style, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>>>>>>>>>>,
                    FSharpFunc<
                        FSharpFunc<CancellationToken, FSharpFunc<DispatcherPriority, FSharpFunc<ListView, FSharpFunc<bool, FSharpFunc<WrapPanel, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Tabbles_decl.compact_sort, FSharpFunc<FSharpList<Tabbles_decl.logicalTabbleWithInitData>, FSharpFunc<bool, FSharpFunc<string, FSharpFunc<Misc.matching_criterion, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>>>>>>,
                        FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, Unit>>>>>>,
                FSharpFunc<KeyEventArgs, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<bool, FSharpFunc<bool, FSharpFunc<Window, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>>>>,
                FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<FSharpOption<Button>, FSharpFunc<Misc.tabble_menu_kind, FSharpFunc<FSharpOption<BelmeVan.wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>,
                FSharpFunc<bool, FSharpFunc<FSharpOption<string>, FSharpFunc<BelmeVan.uc_quick_tabble_selector, FSharpFunc<Window, FSharpFunc<Tabbles_decl.arrange_mode_quick_dialog, FSharpFunc<Tabbles_decl.userData, Unit>>>>>>,
                FSharpFunc<FSharpOption<FSharpList<Db.getGroupsThatUserCanAssignToTabbleResult>>, FSharpFunc<Tabbles_decl.phTag, FSharpFunc<BelmeVan.wnd_change_category, Unit>>>>(
                new mainRec.QuickFillTreeFactory(),
                new mainRec.RecentListFactory(),
                new mainRec.QuickDialogContext(),
                new mainRec.ManageGroupsClickedHandler(),
                new mainRec.AksModifiedHandler(),
                new mainRec.SharingMenuArgumentSix(),
                new mainRec.RebuildAllFilePanelsAction(),
                new mainRec.ComputeTabblesForQuickAction(),
                Misc.g_size_quick_open,
                new mainRec.InitComboArrangeQuickAction(),
                new mainRec.SharingMenuArgumentTen(),
                new mainRec.SharingMenuArgumentEleven(),
                new mainRec.SharingMenuArgumentTwelve(),
                new mainRec.SharingMenuArgumentThirteen(),
                new mainRec.SharingMenuArgumentFourteen(),
                new mainRec.SharingMenuArgumentFifteen(),
                new mainRec.QuickDialogContext2(),
                FilePanel.miSharing,
                FilePanel);
        }
    }

    /// <summary>
    /// An F# function that subscribes its argument to eventTarget.SubmenuOpened. It is paired with
    /// SubmenuOpenedDetacher so that the handler can be removed from the same menu item later.
    /// </summary>
    internal class SubmenuOpenedAttacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        /// <summary>
        /// Holds the menu item whose SubmenuOpened event this function changes. The constructor
        /// sets it, and Invoke only reads it.
        /// </summary>
        public MenuItem eventTarget;

        internal SubmenuOpenedAttacher(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Each call adds one more subscription. Invoking twice with the same delegate makes
            // the handler run twice per submenu opening.
            eventTarget.SubmenuOpened += eventDelegate;
            // Null is the runtime value of F# unit, so returning it satisfies the
            // FSharpFunc<RoutedEventHandler, Unit> contract.
            return null;
        }
    }

    /// <summary>
    /// Removes a handler from eventTarget.SubmenuOpened. Event removal matches delegates by target
    /// and method, so the caller must pass the delegate that was attached. A freshly built wrapper
    /// delegate for the same callback does not match.
    /// </summary>
    internal class SubmenuOpenedDetacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal SubmenuOpenedDetacher(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Removing a delegate that is not subscribed leaves the event unchanged and does not
            // throw.
            eventTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback to the two-argument method shape that a RoutedEventHandler
    /// delegate needs.
    /// </summary>
    internal sealed class RoutedEventCallbackWrapper2
    {
        /// <summary>
        /// The curried callback, applied first to the sender and then to the event args.
        /// </summary>
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventCallbackWrapper2(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast supplies both arguments in one call. It takes a direct two-argument path
            // when the callback is an optimized closure and otherwise applies the arguments one at
            // a time. The Unit result is discarded.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// An F# function that builds a RoutedEventHandler from a curried callback, so F# code can pass
    /// a plain function where WPF expects a delegate.
    /// </summary>
    internal class RoutedEventHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactory2()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            // Each call wraps the callback in a new RoutedEventCallbackWrapper2. Two calls with
            // the same callback therefore return delegates that do not compare equal, so a
            // detacher needs the exact instance returned here.
            return new RoutedEventHandler(new mainRec.RoutedEventCallbackWrapper2(callback).Invoke);
        }
    }

    /// <summary>
    /// Captures a file panel and user data at construction, so a later click can open the tools
    /// menu for that specific panel and user.
    /// </summary>
    internal sealed class ToolsMenuClickHandler
    {
        /// <summary>
        /// The panel whose miTools item anchors the tools menu.
        /// </summary>
        public BelmeVan.wnd_file_panel fp;
        /// <summary>
        /// User data passed unchanged to openToolsMenu.
        /// </summary>
        public Tabbles_decl.userData uid;

        public ToolsMenuClickHandler(BelmeVan.wnd_file_panel fp, Tabbles_decl.userData uid)
        {
            this.fp = fp;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Sender and e are ignored. The menu is always built on fp.miTools, so the handler
            // acts on the stored panel even if it is attached to some other element.
            mainRec.openToolsMenu(fp.miTools, fp, uid);
        }
    }

    /// <summary>
    /// Adds a handler to eventTarget.SubmenuOpened, in the same way as SubmenuOpenedAttacher, and
    /// returns unit as null.
    /// </summary>
    internal class ToolsSubmenuOpenedAttacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal ToolsSubmenuOpenedAttacher(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a handler from eventTarget.SubmenuOpened. Only a delegate equal to the attached one
    /// is removed.
    /// </summary>
    internal class ToolsSubmenuOpenedDetacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal ToolsSubmenuOpenedDetacher(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Has the same adapter shape as RoutedEventCallbackWrapper2: it holds a curried callback and
    /// exposes it as an (object, RoutedEventArgs) method.
    /// </summary>
    internal sealed class RoutedEventCallbackWrapperAlt
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventCallbackWrapperAlt(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Applies sender and args together through InvokeFast and drops the Unit result.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// A factory that returns a new RoutedEventHandler over a RoutedEventCallbackWrapperAlt for
    /// each callback it receives.
    /// </summary>
    internal class RoutedEventHandlerFactoryAlt : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactoryAlt()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            // A new wrapper is made on every call, so the returned delegates are distinct even for
            // the same callback.
            return new RoutedEventHandler(new mainRec.RoutedEventCallbackWrapperAlt(callback).Invoke);
        }
    }

    /// <summary>
    /// An F# function that subscribes its argument to mi.Click. It pairs with MenuClickDetacher on
    /// the same MenuItem.
    /// </summary>
    internal class MenuClickAttacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal MenuClickAttacher(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Repeated attaches stack up, and each added delegate runs once per click.
            mi.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Unsubscribes its argument from mi.Click. Removal only succeeds for a delegate equal to the
    /// one that was added.
    /// </summary>
    internal class MenuClickDetacher : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem mi;

        internal MenuClickDetacher(MenuItem mi)
        {
            this.mi = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Removing a handler that was never added leaves Click unchanged.
            mi.Click -= eventDelegate;
            return null;
        }
    }

    internal sealed partial class CallbackHolder
    {
        /// <summary>
        /// The curried F# callback kept by this holder, taking the sender first and then the
        /// RoutedEventArgs.
        /// </summary>
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    }
}
