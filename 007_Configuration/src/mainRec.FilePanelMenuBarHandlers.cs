/*
 * Connects the file panel's menu bar and its drag-leave event to WPF events from F# code. Each
 * menu section has an Attach/Detach pair that adds or removes a RoutedEventHandler on one
 * MenuItem's SubmenuOpened event. It also has a Dispatch object that turns a curried F# callback
 * into a RoutedEventHandler through a small wrapper whose Invoke forwards sender and args. Most
 * sections also have a handler class that keeps the panel and user data and rebuilds that
 * submenu's contents each time it opens. Removing a handler needs the very delegate that Dispatch
 * returned. Each Dispatch call builds a new wrapper, and delegates only compare equal when target
 * and method match.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using RoutedCallback = Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.RoutedEventArgs, Microsoft.FSharp.Core.Unit>>;
using DragCallback = Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.FSharpFunc<System.Windows.DragEventArgs, Microsoft.FSharp.Core.Unit>>;

public static partial class mainRec
{
    internal partial class CallbackBinder : FSharpFunc<DragCallback, DragEventHandler>
    {
        /// <summary>
        /// Wraps the curried F# drag callback in a new DragCallbackWrapper and hands back its
        /// Invoke as a DragEventHandler. Every call yields a distinct delegate, so the caller must
        /// keep the returned instance if it later wants to unsubscribe it.
        /// </summary>
        public override DragEventHandler Invoke(DragCallback callback)
        {
            return new DragEventHandler(new DragCallbackWrapper(callback).Invoke);
        }
    }

    /// <summary>
    /// Drag handler that hides the panel's wnd_drag_file_panel window whenever it fires. The sender
    /// and DragEventArgs are ignored, so it can be attached to any drag event of any element.
    /// </summary>
    [Serializable]
    internal sealed class DragLeaveHider
    {
        /// <summary>
        /// Panel whose drag window is hidden; set once by the constructor.
        /// </summary>
        public wnd_file_panel filePanel;

        public DragLeaveHider(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            filePanel.wnd_drag_file_panel.Hide();
        }
    }

    // ---------------------------------------------------------------- View menu

    [Serializable]
    internal class MenuViewAttach : FSharpFunc<RoutedEventHandler, Unit>
    {
        /// <summary>
        /// Menu item whose SubmenuOpened event is subscribed; the matching Detach object must
        /// target the same item.
        /// </summary>
        public MenuItem eventTarget;

        internal MenuViewAttach(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened += eventDelegate;
            // Null is how F# unit is represented when returned from C#, so callers get unit back.
            return null;
        }
    }

    [Serializable]
    internal class MenuViewDetach : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal MenuViewDetach(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Unsubscribing only works if eventDelegate is the same delegate instance that was
            // attached; a freshly built wrapper for the same callback would not match and the
            // removal would silently do nothing.
            eventTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventWrapper2
    {
        /// <summary>
        /// Curried F# function taking the sender first and then the RoutedEventArgs.
        /// </summary>
        public RoutedCallback callback;

        public RoutedEventWrapper2(RoutedCallback callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies both curried arguments in one call instead of applying sender and
            // then calling the returned function with e; the unit result is discarded.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class MenuViewDispatch : FSharpFunc<RoutedCallback, RoutedEventHandler>
    {
        internal MenuViewDispatch()
        {
        }

        public override RoutedEventHandler Invoke(RoutedCallback callback)
        {
            // A new RoutedEventWrapper2 is created per call, so calling this twice with the same
            // callback gives two unequal handlers.
            return new RoutedEventHandler(new RoutedEventWrapper2(callback).Invoke);
        }
    }

    /// <summary>
    /// SubmenuOpened handler for the View menu; it refills filePanel.miView every time the submenu
    /// opens, so the items reflect the panel's state at that moment rather than at construction.
    /// </summary>
    [Serializable]
    internal sealed class FileViewMenuClickHandler
    {
        public wnd_file_panel filePanel;
        /// <summary>
        /// User data passed through unchanged to the menu-filling code.
        /// </summary>
        public Tabbles_decl.userData uid;

        public FileViewMenuClickHandler(wnd_file_panel filePanel, Tabbles_decl.userData uid)
        {
            this.filePanel = filePanel;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The two boolean arguments are fixed for this menu bar entry; any other caller of
            // fill_file_view_menu may pass different values.
            mainRec.fill_file_view_menu(filePanel.miView, filePanel, true, false, uid);
        }
    }

    // ---------------------------------------------------------------- Options menu

    [Serializable]
    internal class MenuOptionsAttach : FSharpFunc<RoutedEventHandler, Unit>
    {
        /// <summary>
        /// Options menu item whose SubmenuOpened event these objects add to and remove from.
        /// </summary>
        public MenuItem eventTarget;

        internal MenuOptionsAttach(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class MenuOptionsDetach : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal MenuOptionsDetach(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventWrapperB2
    {
        public RoutedCallback callback;

        public RoutedEventWrapperB2(RoutedCallback callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Same forwarding as the View wrapper: both arguments go to the curried callback in a
            // single InvokeFast call.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class MenuOptionsDispatch : FSharpFunc<RoutedCallback, RoutedEventHandler>
    {
        internal MenuOptionsDispatch()
        {
        }

        public override RoutedEventHandler Invoke(RoutedCallback callback)
        {
            // Each call wraps the callback in a fresh RoutedEventWrapperB2, so the returned
            // delegate must be kept for detaching.
            return new RoutedEventHandler(new RoutedEventWrapperB2(callback).Invoke);
        }
    }

    /// <summary>
    /// Unit-to-unit F# function given to the options menu as its close-all action; running it calls
    /// mainSplit1.closeAllFps.
    /// </summary>
    [Serializable]
    internal class CloseAllFpsAction : FSharpFunc<Unit, Unit>
    {
        internal CloseAllFpsAction()
        {
        }

        public override Unit Invoke(Unit a)
        {
            mainSplit1.closeAllFps();
            return null;
        }
    }

    /// <summary>
    /// F# function given to the options menu; applied to a userData value, it calls
    /// createOrActivateFp for that user.
    /// </summary>
    [Serializable]
    internal class CreateOrActivateFpAction : FSharpFunc<Tabbles_decl.userData, Unit>
    {
        internal CreateOrActivateFpAction()
        {
        }

        public override Unit Invoke(Tabbles_decl.userData uid)
        {
            mainRec.createOrActivateFp(uid);
            return null;
        }
    }

    /// <summary>
    /// SubmenuOpened handler for the Options menu; it rebuilds filePanel.miOptions on each opening
    /// through mainSplit1.openOptionsMenuFp.
    /// </summary>
    [Serializable]
    internal sealed class MenuOptionsHandler
    {
        public wnd_file_panel filePanel;
        public Tabbles_decl.userData uid;

        public MenuOptionsHandler(wnd_file_panel filePanel, Tabbles_decl.userData uid)
        {
            this.filePanel = filePanel;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The two action objects hold no state, so building new ones on every opening is
            // harmless; the menu code decides whether and when to run them.
            mainSplit1.openOptionsMenuFp(filePanel.miOptions, filePanel, new CloseAllFpsAction(), new CreateOrActivateFpAction(), uid);
        }
    }

    // ---------------------------------------------------------------- File menu

    [Serializable]
    internal class MenuFileAttach : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal MenuFileAttach(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        /// <summary>
        /// Subscribes the File menu's opening handler; the same delegate must later reach
        /// MenuFileDetach.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class MenuFileDetach : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal MenuFileDetach(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventWrapperC2
    {
        public RoutedCallback callback;

        public RoutedEventWrapperC2(RoutedCallback callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class MenuFileDispatch : FSharpFunc<RoutedCallback, RoutedEventHandler>
    {
        internal MenuFileDispatch()
        {
        }

        public override RoutedEventHandler Invoke(RoutedCallback callback)
        {
            // New RoutedEventWrapperC2 per call, giving a new delegate each time.
            return new RoutedEventHandler(new RoutedEventWrapperC2(callback).Invoke);
        }
    }

    /// <summary>
    /// SubmenuOpened handler for the File menu; it repopulates filePanel.miFile through
    /// openFileMenu with the stored panel and user data.
    /// </summary>
    [Serializable]
    internal sealed class FileMenuOpener
    {
        public wnd_file_panel filePanel;
        public Tabbles_decl.userData uid;

        public FileMenuOpener(wnd_file_panel filePanel, Tabbles_decl.userData uid)
        {
            this.filePanel = filePanel;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainRec.openFileMenu(filePanel.miFile, filePanel, uid);
        }
    }

    // ---------------------------------------------------------------- Tabble menu

    [Serializable]
    internal class FileSubmenuAdder : FSharpFunc<RoutedEventHandler, Unit>
    {
        /// <summary>
        /// Tabble menu item that receives the SubmenuOpened subscription.
        /// </summary>
        public MenuItem eventTarget;

        internal FileSubmenuAdder(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class FileSubmenuRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal FileSubmenuRemover(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventWrapperD
    {
        public RoutedCallback callback;

        public RoutedEventWrapperD(RoutedCallback callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Forwards sender and args together to the curried callback.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class MenuTabbleDispatch : FSharpFunc<RoutedCallback, RoutedEventHandler>
    {
        internal MenuTabbleDispatch()
        {
        }

        public override RoutedEventHandler Invoke(RoutedCallback callback)
        {
            return new RoutedEventHandler(new RoutedEventWrapperD(callback).Invoke);
        }
    }

    /// <summary>
    /// Maps one entry of the panel's tabble list to the Misc.AkEntry form the tabble menu code
    /// takes. The entry's ak, wctpti and dat values are copied across, and a placement inside the
    /// file panel is added.
    /// </summary>
    [Serializable]
    internal class SaToAkaMapper2 : FSharpFunc<ActiveTabbleEntry, Misc.AkEntry>
    {
        public wnd_file_panel filePanel;

        internal SaToAkaMapper2(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }

        public override Misc.AkEntry Invoke(ActiveTabbleEntry sa)
        {
            // Converts Misc.p00 from the entry's UI element coordinates into canvas_anim
            // coordinates, so both elements must share a visual tree. For example, with no
            // transforms and the element placed 40 right and 12 below the canvas origin, the point
            // moves by (40, 12).
            Point position = sa.sa_ist.ist_uiel.TranslatePoint(Misc.p00, filePanel.canvas_anim);
            return new Misc.AkEntry(sa.sa_ak, sa.sa_ist.ist_wctpti, Misc.TabbleMenuPlacement.NewAkpFilePanel(position), sa.sa_ist.ist_dat);
        }
    }

    /// <summary>
    /// Unit-to-unit function that does nothing; it is passed as the completion callback when
    /// filling the tabble menu.
    /// </summary>
    [Serializable]
    internal class NoOpUnitAction3 : FSharpFunc<Unit, Unit>
    {
        internal NoOpUnitAction3()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    /// <summary>
    /// SubmenuOpened handler for the Tabble menu; it rebuilds filePanel.miTabble from the panel's
    /// sas list each time it opens.
    /// </summary>
    [Serializable]
    internal sealed class MenuTabbleHandler
    {
        public wnd_file_panel filePanel;
        public Tabbles_decl.userData uid;

        public MenuTabbleHandler(wnd_file_panel filePanel, Tabbles_decl.userData uid)
        {
            this.filePanel = filePanel;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // When sas is empty, the menu is cleared and gets a single disabled item with the
            // Resource1.noTabbleSel header. The early return keeps fillTabbleContextMenu2 from
            // running with an empty list.
            if (filePanel.sas.IsEmpty)
            {
                filePanel.miTabble.Items.Clear();
                MenuItem noSelectionItem = new MenuItem();
                noSelectionItem.IsEnabled = false;
                noSelectionItem.Header = Resource1.noTabbleSel;
                filePanel.miTabble.Items.Add(noSelectionItem);
                return;
            }
            // ListModule.Map keeps the order of sas, so menu entries follow that list's order;
            // each element's position is computed now, at opening time.
            FSharpList<Misc.AkEntry> akas = ListModule.Map<ActiveTabbleEntry, Misc.AkEntry>(new SaToAkaMapper2(filePanel), filePanel.sas);
            FSharpFunc<Unit, Unit> onDone = new NoOpUnitAction3();
            // The panel is passed as Some so the menu code knows it is working inside this file
            // panel, and the kind Tkm_selected_tabbles is chosen for this menu bar entry.
            mainRec.fillTabbleContextMenu2(uid, filePanel.miTabble, akas, Misc.tabble_menu_kind.Tkm_selected_tabbles, FSharpOption<wnd_file_panel>.Some(filePanel), onDone);
        }
    }

    // ---------------------------------------------------------------- Help menu

    [Serializable]
    internal class HelpSubmenuAdder : FSharpFunc<RoutedEventHandler, Unit>
    {
        /// <summary>
        /// Help menu item whose SubmenuOpened event is subscribed or unsubscribed.
        /// </summary>
        public MenuItem eventTarget;

        internal HelpSubmenuAdder(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class HelpSubmenuRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal HelpSubmenuRemover(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventWrapperE
    {
        public RoutedCallback callback;

        public RoutedEventWrapperE(RoutedCallback callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class MenuHelpDispatch : FSharpFunc<RoutedCallback, RoutedEventHandler>
    {
        internal MenuHelpDispatch()
        {
        }

        public override RoutedEventHandler Invoke(RoutedCallback callback)
        {
            // New RoutedEventWrapperE per call; keep the result for detaching.
            return new RoutedEventHandler(new RoutedEventWrapperE(callback).Invoke);
        }
    }

    /// <summary>
    /// SubmenuOpened handler for the Help menu; it fills filePanel.miHelp through open_help_menu2
    /// each time the submenu opens. Unlike the other handlers it needs no user data.
    /// </summary>
    [Serializable]
    internal sealed class HelpMenuOpener
    {
        public wnd_file_panel filePanel;

        public HelpMenuOpener(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainRec.open_help_menu2(filePanel.miHelp, filePanel);
        }
    }

    // ---------------------------------------------------------------- Extra menu

    [Serializable]
    internal class ExtraSubmenuAdder : FSharpFunc<RoutedEventHandler, Unit>
    {
        /// <summary>
        /// Menu item of the Extra section whose SubmenuOpened event these objects manage.
        /// </summary>
        public MenuItem eventTarget;

        internal ExtraSubmenuAdder(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class ExtraSubmenuRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem eventTarget;

        internal ExtraSubmenuRemover(MenuItem eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Removal needs the exact delegate instance that ExtraSubmenuAdder attached.
            eventTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventWrapperF
    {
        public RoutedCallback callback;

        public RoutedEventWrapperF(RoutedCallback callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Applies both arguments to the curried callback in a single call.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Builds the handler delegates for the Extra section in the same way as the other Dispatch
    /// classes, with a fresh RoutedEventWrapperF for each call.
    /// </summary>
    [Serializable]
    internal class MenuSharingDispatch : FSharpFunc<RoutedCallback, RoutedEventHandler>
    {
        internal MenuSharingDispatch()
        {
        }

        public override RoutedEventHandler Invoke(RoutedCallback callback)
        {
            return new RoutedEventHandler(new RoutedEventWrapperF(callback).Invoke);
        }
    }

}
