/*
 * Sets up one file panel window when this closure is invoked. It adds smooth-paging command
 * bindings to the file list and tree scroll viewers, subscribes handler closures to drag, mouse,
 * keyboard, focus, menu, window and closing events of the window and its child controls, and
 * restores the saved size, window state, tree column width and position. Every subscription goes
 * through F#'s RuntimeHelpers.CreateEvent, built from an add closure and a remove closure that
 * each hold the target control, plus a factory that turns a curried F# function into the delegate
 * type. The handler closures take the FilePanel window, and for some also uid, that this closure
 * holds, so they all act on that one window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;

public static partial class mainRec
{
  internal partial class FilePanelClosure : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// Takes and returns F#'s unit, whose single value is represented as null, hence the final
    /// return. Steps run in a fixed order: command bindings, drag and menu wiring, then the saved
    /// size and state, then the size, location and state handlers, and last the closing and
    /// drop-target wiring. A second call would add a second, independent set of command bindings to
    /// both scroll viewers.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      // Each smooth-paging command gets its own CommandBinding. The binding works only after it is
      // added to a control's CommandBindings, so the command must reach svFiles, or route through
      // it, for the handler to run.
      CommandBinding item = new CommandBinding(BelmeVan.ScrollCommands.PageDownSmooth);
      // CreateEvent builds an event object from three closures: the add and remove closures, which
      // hold this binding, and the factory that wraps an F# function as an
      // ExecutedRoutedEventHandler. AddHandler passes the delegate built from PageDownFilesHandler
      // to the add closure, so the handler is attached through that closure rather than directly.
      RuntimeHelpers.CreateEvent<ExecutedRoutedEventHandler, ExecutedRoutedEventArgs>((FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.AddPageDownMainBodyFunc(item), (FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.RemovePageDownMainBodyFunc(item), (FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>) new mainRec.PageDownMainBodyExecutedFactory()).AddHandler(new ExecutedRoutedEventHandler(new mainRec.PageDownFilesHandler(FilePanel).Invoke));
      // CommandBindingCollection.Add returns the binding's index in the collection. The binding is
      // added only after its handler is attached, which is the order every binding here follows.
      int num1 = FilePanel.svFiles.CommandBindings.Add(item);
      // The same pattern repeats for page up, then page left and page right, giving svFiles four
      // smooth-paging bindings in all.
      CommandBinding newItem = new CommandBinding(BelmeVan.ScrollCommands.PageUpSmooth);
      RuntimeHelpers.CreateEvent<ExecutedRoutedEventHandler, ExecutedRoutedEventArgs>((FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.AddPageUpMainBodyFunc(newItem), (FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.RemovePageUpMainBodyFunc(newItem), (FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>) new mainRec.PageUpMainBodyExecutedFactory()).AddHandler(new ExecutedRoutedEventHandler(new mainRec.PageUpFilesHandler(FilePanel).Invoke));
      int num2 = FilePanel.svFiles.CommandBindings.Add(newItem);
      CommandBinding item1 = new CommandBinding(BelmeVan.ScrollCommands.PageLeftSmooth);
      RuntimeHelpers.CreateEvent<ExecutedRoutedEventHandler, ExecutedRoutedEventArgs>((FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.AddPageLeftMainBodyFunc(item1), (FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.RemovePageLeftMainBodyFunc(item1), (FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>) new mainRec.PageLeftMainBodyExecutedFactory()).AddHandler(new ExecutedRoutedEventHandler(new mainRec.PageLeftFilesHandler(FilePanel).Invoke));
      int num3 = FilePanel.svFiles.CommandBindings.Add(item1);
      CommandBinding item2 = new CommandBinding(BelmeVan.ScrollCommands.PageRightSmooth);
      RuntimeHelpers.CreateEvent<ExecutedRoutedEventHandler, ExecutedRoutedEventArgs>((FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.AddPageRightMainBodyFunc(item2), (FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.RemovePageRightMainBodyFunc(item2), (FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>) new mainRec.PageRightMainBodyExecutedFactory()).AddHandler(new ExecutedRoutedEventHandler(new mainRec.PageRightFilesHandler(FilePanel).Invoke));
      int num4 = FilePanel.svFiles.CommandBindings.Add(item2);
      // The item variable is reused for a new binding that belongs to the tree. The closures built
      // at 19 received the earlier reference when they were constructed, so reassigning the
      // variable leaves the file-list binding and its handler untouched.
      item = new CommandBinding(BelmeVan.ScrollCommands.PageDownSmooth);
      RuntimeHelpers.CreateEvent<ExecutedRoutedEventHandler, ExecutedRoutedEventArgs>((FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.AddPageDownTreeFunc(item), (FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.RemovePageDownTreeFunc(item), (FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>) new mainRec.PageDownTreeExecutedFactory()).AddHandler(new ExecutedRoutedEventHandler(new mainRec.PageDownTreeHandler(FilePanel).Invoke));
      // svTree gets only the page-down and page-up smooth bindings; the left and right commands
      // are bound on svFiles alone.
      int num5 = FilePanel.svTree.CommandBindings.Add(item);
      // newItem is reused in the same way as item: the closures from 22 keep the first binding.
      newItem = new CommandBinding(BelmeVan.ScrollCommands.PageUpSmooth);
      RuntimeHelpers.CreateEvent<ExecutedRoutedEventHandler, ExecutedRoutedEventArgs>((FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.AddPageUpTreeFunc(newItem), (FSharpFunc<ExecutedRoutedEventHandler, Unit>) new mainRec.RemovePageUpTreeFunc(newItem), (FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>) new mainRec.ExecutedHandlerFactory()).AddHandler(new ExecutedRoutedEventHandler(new mainRec.TreeSyncClosure(FilePanel).Invoke));
      int num6 = FilePanel.svTree.CommandBindings.Add(newItem);
      // Each ScrollViewer is copied to a local before wiring, and that one instance goes to both
      // the attach and the detach closure, so removal would target the same control the handler
      // was added to.
      ScrollViewer svTree = FilePanel.svTree;
      // The tree and the file list each get their own MouseWheelEventHandler closure, so wheel
      // handling can differ between the two scroll viewers.
      RuntimeHelpers.CreateEvent<MouseWheelEventHandler, MouseWheelEventArgs>((FSharpFunc<MouseWheelEventHandler, Unit>) new mainRec.PreviewWheelAttacher(svTree), (FSharpFunc<MouseWheelEventHandler, Unit>) new mainRec.PreviewWheelDetacher(svTree), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>>, MouseWheelEventHandler>) new mainRec.MouseWheelHandlerFactory()).AddHandler(new MouseWheelEventHandler(new mainRec.TreeWheelScrollClosure(FilePanel).Invoke));
      ScrollViewer svFiles = FilePanel.svFiles;
      RuntimeHelpers.CreateEvent<MouseWheelEventHandler, MouseWheelEventArgs>((FSharpFunc<MouseWheelEventHandler, Unit>) new mainRec.ScrollViewerWheelAttacher(svFiles), (FSharpFunc<MouseWheelEventHandler, Unit>) new mainRec.ScrollViewerWheelDetacher(svFiles), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseWheelEventArgs, Unit>>, MouseWheelEventHandler>) new mainRec.WheelDispatchHandlerFactory()).AddHandler(new MouseWheelEventHandler(new mainRec.FileWheelScrollClosure(FilePanel).Invoke));
      ScrollViewer svFiles1 = FilePanel.svFiles;
      // svFiles gets two drag handlers. FileDropClosure holds the panel, while DropActionClosure,
      // at 43, is built with no arguments and so cannot reach this panel through its own fields.
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.DragOverAttacher(svFiles1), (FSharpFunc<DragEventHandler, Unit>) new mainRec.DragOverDetacher(svFiles1), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.DragEventHandlerFactory2()).AddHandler(new DragEventHandler(new mainRec.FileDropClosure(FilePanel).Invoke));
      ScrollViewer svFiles2 = FilePanel.svFiles;
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.DragLeaveAttacher(svFiles2), (FSharpFunc<DragEventHandler, Unit>) new mainRec.DragLeaveDetacher(svFiles2), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.DropHandlerFactory()).AddHandler(new DragEventHandler(new mainRec.DropActionClosure().Invoke));
      ScrollViewer svTree1 = FilePanel.svTree;
      // svTree's two drag handlers follow the same split: EmptyActionClosure takes no arguments,
      // and DragOverPositionHandler at 47 holds the panel.
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.DragLeaveHandlerAttacher(svTree1), (FSharpFunc<DragEventHandler, Unit>) new mainRec.DragLeaveHandlerDetacher(svTree1), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.DragEventDispatchFactory()).AddHandler(new DragEventHandler(new mainRec.EmptyActionClosure().Invoke));
      ScrollViewer svTree2 = FilePanel.svTree;
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.DragOverHandlerAttacher(svTree2), (FSharpFunc<DragEventHandler, Unit>) new mainRec.DragOverHandlerDetacher(svTree2), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.DragEventHandlerFactory6()).AddHandler(new DragEventHandler(new mainRec.DragOverPositionHandler(FilePanel).Invoke));
      // This drag handler goes on the FilePanel window itself rather than a child control, so it
      // sees drag events anywhere in the window that its add closure subscribes to.
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.AddDragOverHandler(FilePanel), (FSharpFunc<DragEventHandler, Unit>) new mainRec.DragWindowDetach(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.DragOverDispatcherFactory()).AddHandler(new DragEventHandler(new mainRec.DragExplanationPositioner(FilePanel).Invoke));
      // All five wnd_drag_ windows start hidden. Hide leaves each window object alive, so later
      // code can show it again without recreating it.
      FilePanel.wnd_drag_file.Hide();
      FilePanel.wnd_drag_file_panel.Hide();
      FilePanel.wnd_drag_tabble.Hide();
      FilePanel.wnd_drag_atb.Hide();
      FilePanel.wnd_drag_itb.Hide();
      // This MouseEventHandler is attached to the window itself and runs MouseLeaveResetHandler on
      // the panel.
      RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>((FSharpFunc<MouseEventHandler, Unit>) new mainRec.AddMouseLeaveHandler3(FilePanel), (FSharpFunc<MouseEventHandler, Unit>) new mainRec.MouseWindowDetach(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler>) new mainRec.MouseEventDispatcherFactory()).AddHandler(new MouseEventHandler(new mainRec.MouseLeaveResetHandler(FilePanel).Invoke));
      DockPanel dpMainBody = FilePanel.dp_main_body;
      // dp_main_body gets three drag handlers, each through its own attach and detach pair. Only
      // the first, AkDropHandler, also receives uid.
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.AddDropHandler(dpMainBody), (FSharpFunc<DragEventHandler, Unit>) new mainRec.DragMainBodyDetach(dpMainBody), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.DragEventDispatcherFactory()).AddHandler(new DragEventHandler(new mainRec.AkDropHandler(FilePanel, uid).Invoke));
      DockPanel dpMainBody1 = FilePanel.dp_main_body;
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.DragEnterAttacher(dpMainBody1), (FSharpFunc<DragEventHandler, Unit>) new mainRec.DragEnterDetacher(dpMainBody1), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.CallbackToDragHandler()).AddHandler(new DragEventHandler(new mainRec.DropMainBodyHandler(FilePanel).Invoke));
      DockPanel dpMainBody2 = FilePanel.dp_main_body;
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.DragLeaveAttacher2(dpMainBody2), (FSharpFunc<DragEventHandler, Unit>) new mainRec.DragLeaveDetacher2(dpMainBody2), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.CallbackBinder()).AddHandler(new DragEventHandler(new mainRec.DragLeaveHider(FilePanel).Invoke));
      MenuItem miView = FilePanel.miView;
      // Each of the eight top-level menu items (View, Options, File, Tabble, Help, Sharing, Tools,
      // Edit) gets one RoutedEventHandler. Six of the handler closures receive uid as well as the
      // panel; the Help and Sharing handlers receive only the panel.
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.MenuViewAttach(miView), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.MenuViewDetach(miView), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.MenuViewDispatch()).AddHandler(new RoutedEventHandler(new mainRec.FileViewMenuClickHandler(FilePanel, uid).Invoke));
      MenuItem miOptions = FilePanel.miOptions;
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.MenuOptionsAttach(miOptions), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.MenuOptionsDetach(miOptions), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.MenuOptionsDispatch()).AddHandler(new RoutedEventHandler(new mainRec.MenuOptionsHandler(FilePanel, uid).Invoke));
      MenuItem miFile = FilePanel.miFile;
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.MenuFileAttach(miFile), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.MenuFileDetach(miFile), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.MenuFileDispatch()).AddHandler(new RoutedEventHandler(new mainRec.FileMenuOpener(FilePanel, uid).Invoke));
      MenuItem miTabble = FilePanel.miTabble;
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.FileSubmenuAdder(miTabble), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.FileSubmenuRemover(miTabble), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.MenuTabbleDispatch()).AddHandler(new RoutedEventHandler(new mainRec.MenuTabbleHandler(FilePanel, uid).Invoke));
      MenuItem miHelp = FilePanel.miHelp;
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.HelpSubmenuAdder(miHelp), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.HelpSubmenuRemover(miHelp), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.MenuHelpDispatch()).AddHandler(new RoutedEventHandler(new mainRec.HelpMenuOpener(FilePanel).Invoke));
      MenuItem miSharing = FilePanel.miSharing;
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.ExtraSubmenuAdder(miSharing), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.ExtraSubmenuRemover(miSharing), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.MenuSharingDispatch()).AddHandler(new RoutedEventHandler(new mainRec.FilePanelHolder(FilePanel).Invoke));
      MenuItem miTools = FilePanel.miTools;
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.SubmenuOpenedAttacher(miTools), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.SubmenuOpenedDetacher(miTools), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.RoutedEventHandlerFactory2()).AddHandler(new RoutedEventHandler(new mainRec.ToolsMenuClickHandler(FilePanel, uid).Invoke));
      MenuItem miEdit = FilePanel.miEdit;
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.ToolsSubmenuOpenedAttacher(miEdit), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.ToolsSubmenuOpenedDetacher(miEdit), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.RoutedEventHandlerFactoryAlt()).AddHandler(new RoutedEventHandler(new mainRec.FileMenuBuilder(FilePanel, uid).Invoke));
      ((Menu)FilePanel.miFile.Parent).AddHandler(MenuItem.SubmenuOpenedEvent, new RoutedEventHandler((s, e) => mainRec.addPluginMenuItems(FilePanel, e)));
      // The toolbar's back button opens the history of visited tabbles, its "+" button creates a
      // tabble; the search box loses its hint when it gets the focus.
      Button btnBack = FilePanel.btnBack;
      // A MouseButtonEventHandler subscribed through PreviewMouseDownAdder, so it is attached to
      // btnBack's preview mouse-down event.
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.PreviewMouseDownAdder(btnBack), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.PreviewMouseDownRemover(btnBack), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.MouseButtonHandlerFactory9()).AddHandler(new MouseButtonEventHandler(new mainRec.ShowFileContextMenu(FilePanel, uid).Invoke));
      Button btnNewTabble = FilePanel.btnNewTabble;
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.ButtonClickAdder(btnNewTabble), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.ButtonClickRemover(btnNewTabble), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.RoutedEventHandlerFactory()).AddHandler(new RoutedEventHandler(new mainRec.NewTabbleClickHandler(FilePanel, uid).Invoke));
      TextBox txtSearchFocus = FilePanel.txt_search;
      // The handler takes KeyboardFocusChangedEventArgs, which carry both the old and the new
      // focused element.
      RuntimeHelpers.CreateEvent<KeyboardFocusChangedEventHandler, KeyboardFocusChangedEventArgs>((FSharpFunc<KeyboardFocusChangedEventHandler, Unit>) new mainRec.AddTextBoxGotFocusHandler(txtSearchFocus), (FSharpFunc<KeyboardFocusChangedEventHandler, Unit>) new mainRec.RemoveTextBoxGotFocusHandler(txtSearchFocus), (FSharpFunc<FSharpFunc<object, FSharpFunc<KeyboardFocusChangedEventArgs, Unit>>, KeyboardFocusChangedEventHandler>) new mainRec.KeyboardFocusHandlerFactory()).AddHandler(new KeyboardFocusChangedEventHandler(new mainRec.SearchHintRemover(FilePanel).Invoke));
      // The links shown under "no files here" when a filter finds nothing: search again in all
      // tagged files, keeping the filter, or among the tabbles.
      TextBlock lblSearchAllFiles = FilePanel.lblSearchAllFilesInTabbles;
      // Both search-again text blocks react to a mouse press through MouseButtonEventHandler
      // rather than a Click event; TextBlock has no Click event.
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.TextBlockMouseDownAttach(lblSearchAllFiles), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.TextBlockMouseDownDetach(lblSearchAllFiles), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.CallbackMouseHandlerFactory()).AddHandler(new MouseButtonEventHandler(new mainRec.FolderTagClickHandler(FilePanel, uid).Invoke));
      TextBlock lblSearchAgainInTabbles = FilePanel.lblSearchAgainInTabbles;
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.TextBlockMouseDownSubscriber(lblSearchAgainInTabbles), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.TextBlockMouseDownUnsubscriber(lblSearchAgainInTabbles), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.CallbackDispatcherFactory()).AddHandler(new MouseButtonEventHandler(new mainRec.QuickOpenClickHandler2(FilePanel, uid).Invoke));
      // This is the first of two key handlers attached to the window; the second is at 96. If both
      // attach to the same routed event, WPF calls them in the order added and skips the later one
      // once an earlier handler marks the event handled, unless it was registered for handled
      // events too.
      RuntimeHelpers.CreateEvent<KeyEventHandler, KeyEventArgs>((FSharpFunc<KeyEventHandler, Unit>) new mainRec.KeyDownAdder(FilePanel), (FSharpFunc<KeyEventHandler, Unit>) new mainRec.KeyDownRemover(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler>) new mainRec.KeyEventArgsHandlerFactory()).AddHandler(new KeyEventHandler(new mainRec.FilePanelKeyHandler(FilePanel, uid).Invoke));
      // Activated gets two handlers, this one and NagOnActivated, while Deactivated gets one.
      // GlobalHotkeyUnregister and GlobalShortcutInitializer are built with no arguments, so they
      // cannot reach this panel through their own fields.
      RuntimeHelpers.CreateEvent<EventHandler, EventArgs>((FSharpFunc<EventHandler, Unit>) new mainRec.ActivatedAdder(FilePanel), (FSharpFunc<EventHandler, Unit>) new mainRec.ActivatedRemover(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>) new mainRec.EventHandlerFactory5()).AddHandler(new EventHandler(new mainRec.GlobalHotkeyUnregister().Invoke));
      RuntimeHelpers.CreateEvent<EventHandler, EventArgs>((FSharpFunc<EventHandler, Unit>) new mainRec.ActivatedHandlerAdder(FilePanel), (FSharpFunc<EventHandler, Unit>) new mainRec.ActivatedHandlerRemover(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>) new mainRec.EventHandlerFactory4()).AddHandler(new EventHandler(new mainRec.NagOnActivated(FilePanel).Invoke));
      RuntimeHelpers.CreateEvent<EventHandler, EventArgs>((FSharpFunc<EventHandler, Unit>) new mainRec.DeactivatedAdder(FilePanel), (FSharpFunc<EventHandler, Unit>) new mainRec.DeactivatedRemover(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>) new mainRec.EventHandlerFactory6()).AddHandler(new EventHandler(new mainRec.GlobalShortcutInitializer().Invoke));
      RuntimeHelpers.CreateEvent<KeyEventHandler, KeyEventArgs>((FSharpFunc<KeyEventHandler, Unit>) new mainRec.FilePanelKeyDownSubscriber(FilePanel), (FSharpFunc<KeyEventHandler, Unit>) new mainRec.FilePanelKeyDownUnsubscriber(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler>) new mainRec.KeyEventHandlerFactory3()).AddHandler(new KeyEventHandler(new mainRec.FilePanelKeyDownRouter(FilePanel, uid).Invoke));
      // Collapsed, unlike Hidden, also takes the rectangle out of layout, so it reserves no space
      // until it is made visible.
      FilePanel.rect_highlight_drop_on_file_panel.Visibility = Visibility.Collapsed;
      TextBox txtSearch = FilePanel.txt_search;
      // The search box has its own key handler with uid, separate from the two window-level key
      // handlers.
      RuntimeHelpers.CreateEvent<KeyEventHandler, KeyEventArgs>((FSharpFunc<KeyEventHandler, Unit>) new mainRec.PreviewKeyDownAttacher(txtSearch), (FSharpFunc<KeyEventHandler, Unit>) new mainRec.PreviewKeyDownDetacher(txtSearch), (FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler>) new mainRec.KeyEventHandlerFactory4()).AddHandler(new KeyEventHandler(new mainRec.SearchKeyDownHandler(FilePanel, uid).Invoke));
      Grid gridMenuAndToolbar = FilePanel.gridMenuAndToolbar;
      // A left press on the menu and toolbar grid goes to MouseLeftButtonHandler, which holds the
      // panel.
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.MouseLeftButtonDownAttacher(gridMenuAndToolbar), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.MouseLeftButtonDownDetacher(gridMenuAndToolbar), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.MouseButtonHandlerFactory10()).AddHandler(new MouseButtonEventHandler(new mainRec.MouseLeftButtonHandler(FilePanel).Invoke));
      // Gives the search box its default text, taken from the resource string search_tabbles_2.
      Misc.textbox_set_default_text_fp(BelmeVan.Resource1.search_tabbles_2, FilePanel);
      // A saved dimension is applied only when it exceeds 20.0, and width and height are checked
      // separately. For example, a saved size of 0 by 500 keeps the window's own width and sets
      // the height to 500; a saved width of 15 is ignored as well.
      if (mainSplit1.g_size_file_panel.Width > 20.0)
        FilePanel.Width = mainSplit1.g_size_file_panel.Width;
      if (mainSplit1.g_size_file_panel.Height > 20.0)
        FilePanel.Height = mainSplit1.g_size_file_panel.Height;
      // The saved window state is applied after the saved width and height have been set.
      FilePanel.WindowState = mainSplit1.g_file_panel_window_state;
      // The side tree gets the saved width, saved again when the splitter is released; the window
      // goes where the last panel was moved to.
      new mainRec.ColumnWidthRestorer(FilePanel).Invoke(null);
      // The splitter's handler is a MouseButtonEventHandler, attached through
      // SplitterPreviewUpAttach, that saves the column width.
      GridSplitter gridSplitter = FilePanel.gridSplitter1;
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.SplitterPreviewUpAttach(gridSplitter), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.SplitterPreviewUpDetach(gridSplitter), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.SplitterCallbackDispatcherFactory()).AddHandler(new MouseButtonEventHandler(new mainRec.ColumnWidthSaver(FilePanel).Invoke));
      // gPosFp is an F# option; None is represented as null, so the positioner runs only when a
      // position has been stored, and Value is never read on None.
      if (Misc.gPosFp != null)
        new mainRec.FilePanelPositioner(FilePanel, Misc.gPosFp.Value).Invoke(null);
      // The size, location and window-state handlers are attached only after the saved size, state
      // and position have been applied above.
      RuntimeHelpers.CreateEvent<SizeChangedEventHandler, SizeChangedEventArgs>((FSharpFunc<SizeChangedEventHandler, Unit>) new mainRec.SizeChangedAttacher(FilePanel), (FSharpFunc<SizeChangedEventHandler, Unit>) new mainRec.SizeChangedDetacher(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<SizeChangedEventArgs, Unit>>, SizeChangedEventHandler>) new mainRec.SizeChangedHandlerFactory3()).AddHandler(new SizeChangedEventHandler(new mainRec.WindowSizeChangedHandler(FilePanel).Invoke));
      RuntimeHelpers.CreateEvent<EventHandler, EventArgs>((FSharpFunc<EventHandler, Unit>) new mainRec.LocationChangedAttacher(FilePanel), (FSharpFunc<EventHandler, Unit>) new mainRec.UnhookLocationChanged(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>) new mainRec.EventHandlerFactory3()).AddHandler(new EventHandler(new mainRec.RememberFilePanelPosition(FilePanel).Invoke));
      RuntimeHelpers.CreateEvent<EventHandler, EventArgs>((FSharpFunc<EventHandler, Unit>) new mainRec.SubscribeStateChanged(FilePanel), (FSharpFunc<EventHandler, Unit>) new mainRec.UnsubscribeStateChanged(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>) new mainRec.StateChangedHandlerFactory()).AddHandler(new EventHandler(new mainRec.OnWindowStateChanged(FilePanel).Invoke));
      // MouseDownRelay is built with no arguments and is attached to the window through
      // SubscribePreviewMouseDown.
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.SubscribePreviewMouseDown(FilePanel), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.UnsubscribePreviewMouseDown(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.PreviewMouseDownHandlerFactory()).AddHandler(new MouseButtonEventHandler(new mainRec.MouseDownRelay().Invoke));
      DockPanel dpMainBody3 = FilePanel.dp_main_body;
      // Presses on dp_main_body go to a separate handler that holds the panel.
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.SubscribeDockPanelMouseDown(dpMainBody3), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.UnsubscribeDockPanelMouseDown(dpMainBody3), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.DockPanelMouseHandlerFactory()).AddHandler(new MouseButtonEventHandler(new mainRec.HandleBodyMouseDown(FilePanel).Invoke));
      // The list fills the body, so a press on its empty space reaches the file panels (and the
      // "no files" text) rather than the body: there it starts a selection rectangle, or deselects.
      TextBlock lblNoFilesHere = FilePanel.lbl_no_files_here;
      // The "no files here" text block gets the same FilePanelMouseSelect handling described
      // above.
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.TextBlockMouseDownAdder(lblNoFilesHere), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.TextBlockMouseDownRemover(lblNoFilesHere), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.MouseHandlerFactory3()).AddHandler(new MouseButtonEventHandler(new mainRec.FilePanelMouseSelect(FilePanel).Invoke));
      // ListModule.Iterate calls the single PanelMouseEventSource closure once for each panel,
      // spFiles first and then wpFiles, so both list panels are wired the same way.
      Microsoft.FSharp.Collections.ListModule.Iterate<Panel>(new mainRec.PanelMouseEventSource(FilePanel), Microsoft.FSharp.Collections.ListModule.OfArray(new Panel[] { FilePanel.spFiles, FilePanel.wpFiles }));
      // Resets the panel's filter only after every handler above is attached, so any event the
      // reset raises reaches them; the returned bool is kept in flag.
      bool flag = Misc.reset_filter_fp(FilePanel);
      // The Closing handler receives CancelEventArgs, whose Cancel property can keep the window
      // open; Closed, at 128, is raised only once the window has actually closed.
      RuntimeHelpers.CreateEvent<CancelEventHandler, CancelEventArgs>((FSharpFunc<CancelEventHandler, Unit>) new mainRec.SubscribeClosing(FilePanel), (FSharpFunc<CancelEventHandler, Unit>) new mainRec.UnsubscribeClosing(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<CancelEventArgs, Unit>>, CancelEventHandler>) new mainRec.ClosingHandlerFactory()).AddHandler(new CancelEventHandler(new mainRec.ExecuteClosingInThread(FilePanel).Invoke));
      RuntimeHelpers.CreateEvent<EventHandler, EventArgs>((FSharpFunc<EventHandler, Unit>) new mainRec.SubscribeClosed(FilePanel), (FSharpFunc<EventHandler, Unit>) new mainRec.UnsubscribeClosed(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>) new mainRec.ClosedHandlerFactory()).AddHandler(new EventHandler(new mainRec.ClearTreeItems2(FilePanel).Invoke));
      MenuItem miRecent = FilePanel.miRecent;
      // miRecent is wired separately from the eight top-level menu items, with its own closure
      // that takes uid.
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>((FSharpFunc<RoutedEventHandler, Unit>) new mainRec.SubscribeSubmenuOpened(miRecent), (FSharpFunc<RoutedEventHandler, Unit>) new mainRec.UnsubscribeSubmenuOpened(miRecent), (FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>) new mainRec.SubmenuOpenedHandlerFactory()).AddHandler(new RoutedEventHandler(new mainRec.RecentMenuItemClickHandler(FilePanel, uid).Invoke));
      // The window gets a mouse-move handler and three mouse-button handlers, all attached to the
      // window itself. Only LeftMouseButtonStateHandler and WindowPreviewHandler also receive uid.
      RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>((FSharpFunc<MouseEventHandler, Unit>) new mainRec.AddMouseMoveHandler(FilePanel), (FSharpFunc<MouseEventHandler, Unit>) new mainRec.RemoveMouseMoveHandler(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, MouseEventHandler>) new mainRec.MouseEventHandlerFactory3()).AddHandler(new MouseEventHandler(new mainRec.MouseMovedHandler(FilePanel).Invoke));
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.AddPreviewLeftButtonUpHandler(FilePanel), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.RemovePreviewLeftButtonUpHandler(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.MouseButtonEventHandlerFactory()).AddHandler(new MouseButtonEventHandler(new mainRec.LeftMouseButtonStateHandler(FilePanel, uid).Invoke));
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.AddPreviewRightButtonDownHandler(FilePanel), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.RemovePreviewRightButtonDownHandler(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.MouseButtonDelegateFactory()).AddHandler(new MouseButtonEventHandler(new mainRec.WindowMouseUpHandler(FilePanel).Invoke));
      RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.WindowPreviewAttach(FilePanel), (FSharpFunc<MouseButtonEventHandler, Unit>) new mainRec.WindowPreviewDetach(FilePanel), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>) new mainRec.WindowPreviewDispatch()).AddHandler(new MouseButtonEventHandler(new mainRec.WindowPreviewHandler(FilePanel, uid).Invoke));
      // Reads the border's brush before any of its drag handlers exist. The leave and drop
      // handlers hold this brush reference, so a Background later assigned during a drag does not
      // change what they were given.
      Brush background = FilePanel.border_drag_to_atb.Background;
      Border borderDragToAtb = FilePanel.border_drag_to_atb;
      // border_drag_to_atb gets three drag handlers through separate attach and detach pairs. The
      // enter handler gets only the panel, the leave handler gets the panel and the saved brush,
      // and the drop handler gets the panel, uid and the saved brush.
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.BorderDragEnterAttach(borderDragToAtb), (FSharpFunc<DragEventHandler, Unit>) new mainRec.BorderDragEnterDetach(borderDragToAtb), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.BorderDragEnterDispatch()).AddHandler(new DragEventHandler(new mainRec.BorderDragEnterHandler(FilePanel).Invoke));
      Border borderDragToAtb1 = FilePanel.border_drag_to_atb;
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.BorderDragLeaveAttach(borderDragToAtb1), (FSharpFunc<DragEventHandler, Unit>) new mainRec.BorderDragLeaveDetach(borderDragToAtb1), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.BorderDragLeaveDispatch()).AddHandler(new DragEventHandler(new mainRec.BorderDragLeaveHandler(FilePanel, background).Invoke));
      Border borderDragToAtb2 = FilePanel.border_drag_to_atb;
      RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>((FSharpFunc<DragEventHandler, Unit>) new mainRec.BorderDropAttach(borderDragToAtb2), (FSharpFunc<DragEventHandler, Unit>) new mainRec.BorderDropDetach(borderDragToAtb2), (FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>) new mainRec.BorderDropDispatch()).AddHandler(new DragEventHandler(new mainRec.DragDropHandler(FilePanel, uid, background).Invoke));
      // F#'s unit value is null, so returning null completes Invoke with unit.
      return (Unit) null;
    }
  }
}
