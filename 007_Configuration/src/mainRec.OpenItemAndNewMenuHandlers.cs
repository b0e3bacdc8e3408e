/*
 * Provides the small F# function objects and WPF handler classes that a file panel uses when an
 * item is opened and when menu items are wired up. OpenFileOrDirectoryAction receives the resolved
 * full paths of an item and uses only the first one. For a directory it reads the click position
 * on the dispatcher and calls enterDirectory. For a file it starts a process, clears the ct
 * selection and highlights the item through HighlightItemAction on the dispatcher.
 * OpenDirectoryAction replaces the panel's active list with entries built from the directory path,
 * clears selection, filter and page, then rebuilds the window. The Attach/Detach classes subscribe
 * or unsubscribe a delegate on a MenuItem event, and each bridge factory turns a curried F#
 * callback into a RoutedEventHandler.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;

public static partial class mainRec
{
    /// <summary>
    /// Moves FilePanel to dirFullPath when invoked. The steps that reset panel state come before
    /// animateAddressBarAndRebuildFileWindow, so the rebuild sees the new list, the empty
    /// selections and page 0 rather than the previous location's values.
    /// </summary>
    internal class OpenDirectoryAction : FSharpFunc<Unit, Unit>
    {
        public string dirFullPath;
        public wnd_file_panel FilePanel;
        /// <summary>
        /// Passed unchanged to PathTabbleMapper. It is None when the caller had no mouse event, as
        /// OpenFileOrDirectoryAction does when MouseEvent is null.
        /// </summary>
        public FSharpOption<Point> mousePosFp;
        public Tabbles_decl.userData uid;

        internal OpenDirectoryAction(string dirFullPath, wnd_file_panel filePanel, FSharpOption<Point> mousePosFp, Tabbles_decl.userData uid)
        {
            this.dirFullPath = dirFullPath;
            this.FilePanel = filePanel;
            this.mousePosFp = mousePosFp;
            this.uid = uid;
        }

        public override Unit Invoke(Unit unit)
        {
            FSharpList<string> pathsToDir = Misc.getPathsToPath2(dirFullPath, FSharpList<string>.Empty);
            // A single initData is built here and shared by the visited-folder recorder and every
            // mapped path entry. Colour and owner name come from uid.
            Tabbles_decl.initTabbleElementData initData = new Tabbles_decl.initTabbleElementData("---unused---", FSharpOption<string>.Some("--dir"), false, true, uid.udColorGeneric, false, FSharpOption<string>.Some(uid.udUserName), false);
            // Recording the visited folder runs on a forced new thread, so it runs alongside the
            // rest of this method and does not delay the rebuild.
            Misc.execInThreadForceNewThread.Invoke(new VisitedFolderAdder(dirFullPath, uid, initData));
            wnd_file_panel panel = FilePanel;
            // MapIndexed hands PathTabbleMapper each path from pathsToDir together with its
            // zero-based position. It yields one optional entry per path, and ListUtils.selsom
            // turns that list of options into panel.ats.
            FSharpList<FSharpOption<Tabbles_decl.activeTabbleAndData>> tabbles = ListModule.MapIndexed<string, FSharpOption<Tabbles_decl.activeTabbleAndData>>(new PathTabbleMapper(mousePosFp, uid, pathsToDir, initData), pathsToDir);
            panel.ats = ListUtils.selsom<Tabbles_decl.activeTabbleAndData>(tabbles);
            // Both selection lists and the filter belong to the previous location. They are
            // cleared here, and curPage returns to 0 so the new directory opens on its first page.
            FilePanel.sas = FSharpList<ActiveTabbleEntry>.Empty;
            FilePanel.selected_cts = FSharpList<Tabbles_decl.ctInDbFormat>.Empty;
            Misc.reset_filter_fp(FilePanel);
            FilePanel.curPage = 0;
            // Rebuilds the file window without forcing a tree rebuild.
            animateAddressBarAndRebuildFileWindow(Misc.forceRebuildTree.ForceRebuildTreeNo, FilePanel, null, uid);
            return null;
        }
    }

    /// <summary>
    /// Reads the click position relative to FilePanel. It is wrapped as a function so
    /// OpenFileOrDirectoryAction can run it through RunOnDispatcher, because WPF position queries
    /// on an element need its dispatcher thread.
    /// </summary>
    internal class MousePositionGetter : FSharpFunc<Unit, Point>
    {
        public wnd_file_panel FilePanel;
        public MouseButtonEventArgs ButtonEventArgs;

        internal MousePositionGetter(wnd_file_panel filePanel, MouseButtonEventArgs buttonEventArgs)
        {
            this.FilePanel = filePanel;
            this.ButtonEventArgs = buttonEventArgs;
        }

        public override Point Invoke(Unit unit)
        {
            return ButtonEventArgs.GetPosition(FilePanel);
        }
    }

    /// <summary>
    /// Keeps at most one highlighted item per panel. It clears the previously recorded item's flag,
    /// sets the flag on FileItem, and stores both the item and its ct in the panel's
    /// last_highlighted fields.
    /// </summary>
    internal class HighlightItemAction : FSharpFunc<Unit, Unit>
    {
        public i_file_item FileItem;
        public wnd_file_panel FilePanel;

        internal HighlightItemAction(i_file_item fileItem, wnd_file_panel filePanel)
        {
            this.FileItem = fileItem;
            this.FilePanel = filePanel;
        }

        public override Unit Invoke(Unit unit)
        {
            // last_highlighted_ifi is null before anything has been highlighted, so the first call
            // skips the un-highlight.
            if (FilePanel.last_highlighted_ifi != null)
            {
                FilePanel.last_highlighted_ifi.ifi_highlighted = false;
            }
            FileItem.ifi_highlighted = true;
            FilePanel.last_highlighted_ifi = FileItem;
            FilePanel.last_highlighted_ct = FSharpOption<Tabbles_decl.ctInDbFormat>.Some(FileItem.ifi_ct);
            return null;
        }
    }

    /// <summary>
    /// The branch depends on File.fiIsDir, not on the paths passed in, and only the head of
    /// filesFullPaths is used.
    /// </summary>
    internal class OpenFileOrDirectoryAction : FSharpFunc<FSharpList<Tabbles_decl.fileWithFullPath>, Unit>
    {
        public i_file_item FileItem;
        public wnd_file_panel FilePanel;
        public FSharpOption<MouseButtonEventArgs> MouseEvent;
        public Tabbles_decl.userData uid;
        public Tabbles_decl.fileInDbFormat File;

        internal OpenFileOrDirectoryAction(i_file_item fileItem, wnd_file_panel filePanel, FSharpOption<MouseButtonEventArgs> mouseEvent, Tabbles_decl.userData uid, Tabbles_decl.fileInDbFormat file)
        {
            this.FileItem = fileItem;
            this.FilePanel = filePanel;
            this.MouseEvent = mouseEvent;
            this.uid = uid;
            this.File = file;
        }

        public override Unit Invoke(FSharpList<Tabbles_decl.fileWithFullPath> filesFullPaths)
        {
            // Head throws on an empty list, so callers must supply at least one resolved path.
            Tabbles_decl.fileWithFullPath firstFile = filesFullPaths.Head;
            if (File.fiIsDir)
            {
                FSharpOption<Point> mousePos;
                // A null FSharpOption is F#'s None, so no mouse event yields no position.
                if (MouseEvent == null)
                {
                    mousePos = null;
                }
                else
                {
                    Point pos = Tabbles_decl.RunOnDispatcher<object, Point>(null, DispatcherPriority.Normal, new MousePositionGetter(FilePanel, MouseEvent.Value));
                    // The position is shifted 50 units left before use. For example, a click at
                    // (200, 80) becomes Some(150, 80).
                    mousePos = FSharpOption<Point>.Some(new Point(pos.X - 50d, pos.Y));
                }
                // Returns right away, so the directory branch does not clear the ct selection or
                // change the highlight here. OpenDirectoryAction clears selections itself.
                enterDirectory(firstFile.ffPathFull, FilePanel, mousePos, uid);
                return null;
            }
            try
            {
                // Opens the file with whatever the system associates with it. A Win32Exception,
                // for example when no handler exists or the file cannot be found, is shown as an
                // error popup, and the method then continues to clear the selection and highlight.
                Process.Start(firstFile.ffPathFull);
            }
            catch (Win32Exception ex)
            {
                popup.showPopup2(Resource1.error, ex.Message, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
            }
            // Clears the panel's selected ct list, then updates the selected state of all ct items
            // from that empty list so both stay in step.
            FilePanel.selected_cts = FSharpList<Tabbles_decl.ctInDbFormat>.Empty;
            Misc.setta_stato_selected_di_tutti_i_ct_item(FSharpList<Tabbles_decl.ctInDbFormat>.Empty, FilePanel);
            // The highlight changes item state that the UI shows, so it is run on the dispatcher.
            // Its Unit result is returned as this method's result.
            return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new HighlightItemAction(FileItem, FilePanel));
        }
    }

    /// <summary>
    /// Subscribes the given delegate to Menu.Click, and ClickDetachMenu removes it. They are shaped
    /// as F# functions so F# event-wiring code can add and later remove the same delegate instance.
    /// The Record, Handler and Item pairs below follow the same pattern.
    /// </summary>
    internal class ClickAttachMenu : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal ClickAttachMenu(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click += eventDelegate;
            return null;
        }
    }

    internal class ClickDetachMenu : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal ClickDetachMenu(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback of sender and then args to WPF's two-parameter handler shape.
    /// InvokeFast applies both arguments in one call.
    /// </summary>
    internal sealed class RoutedEventBridge
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventBridge(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Each call creates a new bridge and delegate. To detach later, keep the handler this returns,
    /// because a delegate from a separate call will not match in a -= removal.
    /// </summary>
    internal class RoutedEventBridgeFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventBridgeFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new RoutedEventBridge(callback).Invoke);
        }
    }

    /// <summary>
    /// Click handler that creates a new tabble in the workspace for FilePanel and uid and scrolls
    /// the tree to show it. Sender and args are ignored.
    /// </summary>
    internal sealed class NewTabbleMenuHandler
    {
        public wnd_file_panel FilePanel;
        public Tabbles_decl.userData uid;

        public NewTabbleMenuHandler(wnd_file_panel filePanel, Tabbles_decl.userData uid)
        {
            this.FilePanel = filePanel;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            uiCreateNewTabbleInWorkspaceAndScrollTreeToShowIt(FilePanel, uid);
        }
    }

    internal class ClickAttachRecord : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal ClickAttachRecord(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click += eventDelegate;
            return null;
        }
    }

    internal class ClickDetachRecord : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal ClickDetachRecord(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adaptation as RoutedEventBridge, kept as a separate type for a second menu wiring.
    /// </summary>
    internal sealed class SecondRoutedEventBridge
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public SecondRoutedEventBridge(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Creates a fresh SecondRoutedEventBridge per call, so the returned handler must be kept for
    /// detaching.
    /// </summary>
    internal class SecondRoutedEventBridgeFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal SecondRoutedEventBridgeFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new SecondRoutedEventBridge(callback).Invoke);
        }
    }

    /// <summary>
    /// Click handler with no captured state. It ignores its arguments and opens a new window.
    /// </summary>
    internal sealed class OpenNewWindowHandler
    {
        public OpenNewWindowHandler()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            openNewWindow();
        }
    }

    internal class ClickAttachHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal ClickAttachHandler(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click += eventDelegate;
            return null;
        }
    }

    internal class ClickDetachHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal ClickDetachHandler(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adaptation as RoutedEventBridge, for a third menu wiring.
    /// </summary>
    internal sealed class ThirdRoutedEventBridge
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public ThirdRoutedEventBridge(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Creates a fresh ThirdRoutedEventBridge per call. As with the other factories, keep the
    /// returned handler to detach it.
    /// </summary>
    internal class ThirdRoutedEventBridgeFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ThirdRoutedEventBridgeFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new ThirdRoutedEventBridge(callback).Invoke);
        }
    }

    /// <summary>
    /// Click handler that asks mainSplit1 to create a folder in the panel's current location. Only
    /// uid.udUid is passed on, with int as the generic argument.
    /// </summary>
    internal sealed class NewFolderHandler
    {
        public wnd_file_panel FilePanel;
        public Tabbles_decl.userData uid;

        public NewFolderHandler(wnd_file_panel filePanel, Tabbles_decl.userData uid)
        {
            this.FilePanel = filePanel;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainSplit1.createNewFolderInCurrentLocationIfPossible<int>(FilePanel, uid.udUid);
        }
    }

    /// <summary>
    /// Subscribes to SubmenuOpened instead of Click, so the handler runs each time the submenu is
    /// opened. SubmenuOpenedDetacher2 removes it again.
    /// </summary>
    internal class SubmenuOpenedAttacher2 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem subMenuTabblesDb;

        internal SubmenuOpenedAttacher2(MenuItem subMenuTabblesDb)
        {
            this.subMenuTabblesDb = subMenuTabblesDb;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            subMenuTabblesDb.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    internal class SubmenuOpenedDetacher2 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem subMenuTabblesDb;

        internal SubmenuOpenedDetacher2(MenuItem subMenuTabblesDb)
        {
            this.subMenuTabblesDb = subMenuTabblesDb;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            subMenuTabblesDb.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adaptation as RoutedEventBridge, for a fourth wiring.
    /// </summary>
    internal sealed class FourthRoutedEventBridge
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public FourthRoutedEventBridge(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Creates a fresh FourthRoutedEventBridge per call.
    /// </summary>
    internal class FourthRoutedEventBridgeFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal FourthRoutedEventBridgeFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new FourthRoutedEventBridge(callback).Invoke);
        }
    }

    /// <summary>
    /// Sets Handled on the routed event, so ancestor handlers registered without handledEventsToo
    /// are not called as the event bubbles.
    /// </summary>
    internal sealed class MarkEventHandled
    {
        public MarkEventHandled()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }

    internal class ClickAttachItem : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal ClickAttachItem(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click += eventDelegate;
            return null;
        }
    }

    internal class ClickDetachItem : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;

        internal ClickDetachItem(MenuItem menu)
        {
            this.Menu = menu;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            Menu.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adaptation as RoutedEventBridge, for a fifth wiring.
    /// </summary>
    internal sealed class FifthRoutedEventBridge
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public FifthRoutedEventBridge(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Creates a fresh FifthRoutedEventBridge per call.
    /// </summary>
    internal class FifthRoutedEventBridgeFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal FifthRoutedEventBridgeFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new FifthRoutedEventBridge(callback).Invoke);
        }
    }

    /// <summary>
    /// Switches the given ProgressBar to indeterminate mode and leaves every other property as it
    /// is.
    /// </summary>
    internal class SetProgressIndeterminate : FSharpFunc<Unit, Unit>
    {
        public ProgressBar Progress;

        internal SetProgressIndeterminate(ProgressBar progress)
        {
            this.Progress = progress;
        }

        public override Unit Invoke(Unit unit)
        {
            Progress.IsIndeterminate = true;
            return null;
        }
    }

    /// <summary>
    /// Shows the database-export information text under the long info title, with no action
    /// buttons.
    /// </summary>
    internal class ShowDbExportInfoPopup : FSharpFunc<Unit, Unit>
    {
        internal ShowDbExportInfoPopup()
        {
        }

        public override Unit Invoke(Unit unit)
        {
            popup.showPopup(Resource1.infoLong, Resource1.dbexpo, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
            return null;
        }
    }

    /// <summary>
    /// Shows the captured message under the short info title, with an empty action list.
    /// </summary>
    internal class ShowInfoPopup : FSharpFunc<Unit, Unit>
    {
        public string message;

        internal ShowInfoPopup(string message)
        {
            this.message = message;
        }

        public override Unit Invoke(Unit unit)
        {
            popup.showPopup2(Resource1.infoShort, message, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
            return null;
        }
    }

    /// <summary>
    /// Opens a fixed help page in the browser through openUrlInBrowserSafe.
    /// </summary>
    internal class OpenLockedDbHelpUrl : FSharpFunc<Unit, Unit>
    {
        internal OpenLockedDbHelpUrl()
        {
        }

        public override Unit Invoke(Unit unit)
        {
            Tabbles_decl.openUrlInBrowserSafe("http://docs.example/wiki/index.php?title=Manual_(EN)#Exported_DB_locked_by_another_application");
            return null;
        }
    }

    internal partial class ErrorPopupAction : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Pairs of button label and callback for the popup, in the same shape as the empty action
        /// lists passed to showPopup2 above.
        /// </summary>
        public string msg;
        public FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions;

        internal ErrorPopupAction(string msg, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions)
        {
            this.msg = msg;
            this.actions = actions;
        }
    }
}
