/*
 * Builds pieces of a file context menu in WPF: small function objects that turn stored contents
 * into extensions, file records, FileInfo values and command lists, and adapters that wire
 * MenuItem events to F# callbacks. CommandToMenuItemMapper creates one MenuItem per command. It
 * tags the item with the panel and the selected files, then attaches a click delegate that
 * forwards to file_action_clicked with captured user data. AppendMenuItemAction places the built
 * items into a parent menu. Each subscriber, unsubscriber and handler-factory trio is the add,
 * remove and create arguments that RuntimeHelpers.CreateEvent combines into an F# event over one
 * MenuItem event.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using BelmeVan;
using static Tabbles_decl;
using static Misc;

public static partial class mainRec
{
    /// <summary>
    /// Closure that keeps one user-data value and forwards every click, with its sender and routed
    /// args unchanged, to file_action_clicked. Its Invoke method is what gets wrapped in a
    /// RoutedEventHandler.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FileActionInvoker1
    {
        /// <summary>
        /// Hidden from debugger variable windows. It is set once by the constructor and read on
        /// each click, so all clicks through this delegate report the same user data.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public userData uid;
        public FileActionInvoker1(userData _uid) { this.uid = _uid; }
        internal void Invoke(object sender, RoutedEventArgs e){
          file_action_clicked(uid, sender, e);
        }
    }

    /// <summary>
    /// Add half of a CreateEvent event: attaches the given delegate to the stored item's Click. The
    /// null it returns is the F# unit value, since an FSharpFunc ending in Unit must return
    /// something.
    /// </summary>
    [Serializable]
    internal class ClickSubscriber1 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem m_enter;
        internal ClickSubscriber1(MenuItem _m_enter) { this.m_enter = _m_enter; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          m_enter.Click += eventDelegate;
          return null;
        }
    }

    /// <summary>
    /// Remove half matching ClickSubscriber1. Detaching a delegate that was never attached leaves
    /// Click unchanged, as with any .NET event.
    /// </summary>
    [Serializable]
    internal class ClickUnsubscriber1 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem m_enter;
        internal ClickUnsubscriber1(MenuItem _m_enter) { this.m_enter = _m_enter; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          m_enter.Click -= eventDelegate;
          return null;
        }        
    }

    /// <summary>
    /// Adapts a curried F# function (sender first, then args) to the two-argument
    /// RoutedEventHandler shape.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallbackDispatcher1
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public CallbackDispatcher1(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> _callback) { this.callback = _callback; }
        internal void Invoke(object sender, RoutedEventArgs e){
          // Applies sender to get a function of the args, then applies e. The Unit result is
          // dropped.
          callback.Invoke(sender).Invoke(e);
        }
    }

    /// <summary>
    /// Create half for CreateEvent: wraps an F# callback in a fresh CallbackDispatcher1 and returns
    /// a delegate to its Invoke. Each call builds a new target, so two calls with the same callback
    /// give delegates that do not compare equal; the one that was added must be kept in order to
    /// remove it.
    /// </summary>
    [Serializable]
    internal class HandlerFactory1 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal HandlerFactory1() { }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
          return new RoutedEventHandler(new CallbackDispatcher1(callback).Invoke);
        }
    }

    /// <summary>
    /// Same forwarding to file_action_clicked as FileActionInvoker1, with its own captured user
    /// data.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FileActionInvoker2
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public userData uid;

        public FileActionInvoker2(userData _uid) { this.uid = _uid; }
        internal void Invoke(object sender, RoutedEventArgs e){
          file_action_clicked(uid, sender, e);
        }
    }

    /// <summary>
    /// Attaches to Click of the stored item, as ClickSubscriber1 does.
    /// </summary>
    [Serializable]
    internal class ClickSubscriber2 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem m_enter;
        internal ClickSubscriber2(MenuItem _m_enter) { this.m_enter = _m_enter; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          m_enter.Click += eventDelegate;
          return null;
        }
    }

    /// <summary>
    /// Detaches from Click of the stored item.
    /// </summary>
    [Serializable]
    internal class ClickUnsubscriber2 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem m_enter;
        internal ClickUnsubscriber2(MenuItem _m_enter) { this.m_enter = _m_enter; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          m_enter.Click -= eventDelegate;
          return null;
        }        
    }

    /// <summary>
    /// Applies sender and then e to the stored curried callback.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallbackDispatcher2
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public CallbackDispatcher2(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> _callback) { this.callback = _callback; }
        internal void Invoke(object sender, RoutedEventArgs e){
          callback.Invoke(sender).Invoke(e);
        }
    }

    /// <summary>
    /// Wraps each callback in a new CallbackDispatcher2 delegate.
    /// </summary>
    [Serializable]
    internal class HandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal HandlerFactory2() { }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
          return new RoutedEventHandler(new CallbackDispatcher2(callback).Invoke);
        }
    }

    /// <summary>
    /// Forwards clicks to file_action_clicked with the captured user data.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FileActionInvoker3
    {
        public userData uid;

        public FileActionInvoker3(userData _uid) { this.uid = _uid; }
        internal void Invoke(object sender, RoutedEventArgs e){
          file_action_clicked(uid, sender, e);
        }
    }

    /// <summary>
    /// Click add half for one MenuItem.
    /// </summary>
    [Serializable]
    internal class ClickSubscriber3 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem m_enter;
        internal ClickSubscriber3(MenuItem _m_enter) { this.m_enter = _m_enter; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          m_enter.Click += eventDelegate;
          return null;
        }
    }

    /// <summary>
    /// Click remove half for one MenuItem.
    /// </summary>
    [Serializable]
    internal class ClickUnsubscriber3 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem m_enter;
        internal ClickUnsubscriber3(MenuItem _m_enter) { this.m_enter = _m_enter; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          m_enter.Click -= eventDelegate;
          return null;
        }        
    }

    /// <summary>
    /// Curried-to-delegate adapter, like CallbackDispatcher1.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallbackDispatcher3
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public CallbackDispatcher3(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> _callback) { this.callback = _callback; }
        internal void Invoke(object sender, RoutedEventArgs e){
          callback.Invoke(sender).Invoke(e);
        }
    }

    /// <summary>
    /// Wraps each callback in a new CallbackDispatcher3 delegate.
    /// </summary>
    [Serializable]
    internal class HandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal HandlerFactory3() { }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
          return new RoutedEventHandler(new CallbackDispatcher3(callback).Invoke);
        }
    }

    /// <summary>
    /// Forwards clicks to file_action_clicked with the captured user data.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FileActionInvoker4
    {
        public userData uid;

        public FileActionInvoker4(userData _uid) { this.uid = _uid; }
        internal void Invoke(object sender, RoutedEventArgs e){
          file_action_clicked(uid, sender, e);
        }
    }

    /// <summary>
    /// Attaches to SubmenuOpened rather than Click, so the delegate runs when the item's submenu
    /// opens, not when the item is clicked.
    /// </summary>
    [Serializable]
    internal class RegisterItemAddHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal RegisterItemAddHandler(MenuItem _menu) { this.Menu = _menu; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          Menu.SubmenuOpened += eventDelegate;
          return null;
        }
    }

    /// <summary>
    /// Detaches from SubmenuOpened, pairing with RegisterItemAddHandler.
    /// </summary>
    [Serializable]
    internal class RegisterItemRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal RegisterItemRemoveHandler(MenuItem _menu) { this.Menu = _menu; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          Menu.SubmenuOpened -= eventDelegate;
          return null;
        }        
    }

    /// <summary>
    /// Curried-to-delegate adapter, like CallbackDispatcher1.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallbackDispatcher4
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public CallbackDispatcher4(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> _callback) { this.callback = _callback; }
        internal void Invoke(object sender, RoutedEventArgs e){
          callback.Invoke(sender).Invoke(e);
        }
    }

    /// <summary>
    /// Wraps each callback in a new CallbackDispatcher4 delegate.
    /// </summary>
    [Serializable]
    internal class HandlerFactory4 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal HandlerFactory4() { }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
          return new RoutedEventHandler(new CallbackDispatcher4(callback).Invoke);
        }
    }

    /// <summary>
    /// Marks the routed event as handled. WPF then skips later handlers on the route unless they
    /// were registered to receive handled events, so ancestors such as an outer menu do not react
    /// to the same event.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class HandledSetter
    {
        public HandledSetter() { }
        internal void Invoke(object sender, RoutedEventArgs e){
          e.Handled = true;
        }
    }

    /// <summary>
    /// Maps an optional extension to its command list by calling Misc.commands_of_extension,
    /// passing None straight through.
    /// </summary>
    [Serializable]
    internal class CommandsLoader : FSharpFunc<FSharpOption<string>, FSharpList<command>>
    {
        internal CommandsLoader() { }
        public override FSharpList<command> Invoke(FSharpOption<string> mext)
        {
          return Misc.commands_of_extension(mext);
        }
    }

    /// <summary>
    /// Gives the extension of a file's stored path, or None for anything that is not a file.
    /// </summary>
    [Serializable]
    internal class ContextToOptionalExtension : FSharpFunc<ctInDbFormat, FSharpOption<string>>
    {
        internal ContextToOptionalExtension() { }
        public override FSharpOption<string> Invoke(ctInDbFormat ct)
        {
          ctInDbFormat content = ct;
          // Generic items and every case other than CtFile return null, which is the F# None
          // value.
          if (content is ctInDbFormat.CtGen || !(content is ctInDbFormat.CtFile)) {
            return null;
          }
          fileInDbFormat file = ((ctInDbFormat.CtFile)content).Item;
          // Path.GetExtension keeps the leading dot. For example, a stored path ending in
          // "report.pdf" yields Some ".pdf".
          string ext = System.IO.Path.GetExtension(file.fiPathInDbFormat);
          // GetExtension returns null only for a null path. That case maps to None rather than to
          // Some null.
          if (string.Equals(ext, null)) {
            return null;
          }
          return FSharpOption<string>.Some(ext);
        }
    }

    /// <summary>
    /// Extracts the file record from a content value. The caller must pass only file contents.
    /// </summary>
    [Serializable]
    internal class FileItemExtractor : FSharpFunc<ctInDbFormat, fileInDbFormat>
    {
        internal FileItemExtractor() { }
        public override fileInDbFormat Invoke(ctInDbFormat _arg15)
        {
          ctInDbFormat content = _arg15;
          // URL and generic contents go to fail2 with its stored message. Every other case is cast
          // directly to CtFile.
          if (!(content is ctInDbFormat.CtUrl) && !(content is ctInDbFormat.CtGen)) {
            return ((ctInDbFormat.CtFile)content).Item;
          }
          return Tabbles_decl.fail2<fileInDbFormat>("éOIM%qxhchò");
        }
    }

    /// <summary>
    /// Click add half used by CommandToMenuItemMapper for each command item.
    /// </summary>
    [Serializable]
    internal class ClickSubscriber4 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal ClickSubscriber4(MenuItem _menu) { this.Menu = _menu; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          Menu.Click += eventDelegate;
          return null;
        }
    }

    /// <summary>
    /// Click remove half paired with ClickSubscriber4.
    /// </summary>
    [Serializable]
    internal class ClickUnsubscriber4 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal ClickUnsubscriber4(MenuItem _menu) { this.Menu = _menu; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          Menu.Click -= eventDelegate;
          return null;
        }        
    }

    /// <summary>
    /// Curried-to-delegate adapter, like CallbackDispatcher1.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallbackDispatcher5
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public CallbackDispatcher5(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> _callback) { this.callback = _callback; }
        internal void Invoke(object sender, RoutedEventArgs e){
          callback.Invoke(sender).Invoke(e);
        }
    }

    /// <summary>
    /// Create half given to CreateEvent in CommandToMenuItemMapper. It wraps callbacks in
    /// CallbackDispatcher5.
    /// </summary>
    [Serializable]
    internal class HandlerFactory5 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal HandlerFactory5() { }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
          return new RoutedEventHandler(new CallbackDispatcher5(callback).Invoke);
        }
    }

    /// <summary>
    /// Click target of command items: forwards to file_action_clicked with the user data captured
    /// by CommandToMenuItemMapper.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class FileActionInvoker5
    {
        public userData uid;

        public FileActionInvoker5(userData _uid) { this.uid = _uid; }
        internal void Invoke(object sender, RoutedEventArgs e){
          file_action_clicked(uid, sender, e);
        }
    }

    /// <summary>
    /// Turns one command into a ready-to-click MenuItem that acts on all selected files. It is
    /// meant to be mapped over a command list and its output fed to AppendMenuItemAction.
    /// </summary>
    [Serializable]
    internal class CommandToMenuItemMapper : FSharpFunc<command, MenuItem>
    {
        /// <summary>
        /// Selected contents the generated commands act on. All of them are mapped through
        /// FileItemExtractor, so each must be a file.
        /// </summary>
        public FSharpList<ctInDbFormat> Commands;
        public wnd_file_panel FilePanel;
        public userData uid;
        internal CommandToMenuItemMapper(FSharpList<ctInDbFormat> _commands, wnd_file_panel _filePanel, userData _uid)
        {
          this.Commands = _commands;
          this.FilePanel = _filePanel;
          this.uid = _uid;
        }
        public override MenuItem Invoke(command cmd)
        {
          MenuItem m = new MenuItem();
          // WPF marks access keys with an underscore, so each ampersand in the group name becomes
          // one. For example, "Open &with" shows as "Open with" with W as the access key.
          string header = cmd.Group.Replace("&", "_");
          ((HeaderedItemsControl) m).Header = header;
          ((FrameworkElement) m).VerticalAlignment = VerticalAlignment.Center;
          // The Tag set below holds everything the click handler needs: the owning panel and a
          // command-line action pairing cmd with the files. AddHandler passes the
          // FileActionInvoker5 delegate to the ClickSubscriber4 add half, so a click runs
          // file_action_clicked with uid.
          MenuItem mi = m;
          // The file list is rebuilt for every command. A URL or generic item among the contents
          // makes FileItemExtractor fail here, before any item is returned.
          FSharpList<fileInDbFormat> files = ListModule.Map<ctInDbFormat, fileInDbFormat>(new FileItemExtractor(), Commands);
          ((FrameworkElement) mi).Tag = new command3(FilePanel, command2.NewC2_cmd_line(Tuple.Create<command, FSharpList<fileInDbFormat>>(cmd, files)));
          ((IDelegateEvent<RoutedEventHandler>) RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new ClickSubscriber4(m), new ClickUnsubscriber4(m), new HandlerFactory5())).AddHandler(new RoutedEventHandler(new FileActionInvoker5(uid).Invoke));
          // The item is not yet in any menu. Adding it is left to AppendMenuItemAction.
          return m;
        }
    }

    /// <summary>
    /// Adds each mapped item at the end of the stored parent's Items. Items therefore appear in the
    /// order the list is iterated, and the returned index is dropped.
    /// </summary>
    [Serializable]
    internal class AppendMenuItemAction : FSharpFunc<MenuItem, Unit>
    {
        public MenuItem Menu;
        internal AppendMenuItemAction(MenuItem _menu) { this.Menu = _menu; }
        public override Unit Invoke(MenuItem m)
        {
          int _res = ((ItemCollection) ((ItemsControl) Menu).Items).Add(m);
          return null;
        }
    }

    /// <summary>
    /// Click add half for a MenuItem, same shape as ClickSubscriber4.
    /// </summary>
    [Serializable]
    internal class ClickSubscriber5 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal ClickSubscriber5(MenuItem _menu) { this.Menu = _menu; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          Menu.Click += eventDelegate;
          return null;
        }
    }

    /// <summary>
    /// Click remove half paired with ClickSubscriber5.
    /// </summary>
    [Serializable]
    internal class ClickUnsubscriber5 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem Menu;
        internal ClickUnsubscriber5(MenuItem _menu) { this.Menu = _menu; }
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
          Menu.Click -= eventDelegate;
          return null;
        }        
    }

    /// <summary>
    /// Curried-to-delegate adapter, like CallbackDispatcher1.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class CallbackDispatcher6
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public CallbackDispatcher6(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> _callback) { this.callback = _callback; }
        internal void Invoke(object sender, RoutedEventArgs e){
          callback.Invoke(sender).Invoke(e);
        }
    }

    /// <summary>
    /// Create half that wraps callbacks in a new CallbackDispatcher6 delegate.
    /// </summary>
    [Serializable]
    internal class ExplorerItemHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal ExplorerItemHandlerConverter() { }
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
          return new RoutedEventHandler(new CallbackDispatcher6(callback).Invoke);
        }
    }

    /// <summary>
    /// Resolves a content value to a FileInfo for its local file. URLs, generic items and
    /// unresolvable paths all give None.
    /// </summary>
    [Serializable]
    internal class FileInfoResolver : FSharpFunc<ctInDbFormat, FSharpOption<FileInfo>>
    {
        internal FileInfoResolver() { }
        public override FSharpOption<FileInfo> Invoke(ctInDbFormat ct)
        {
          ctInDbFormat content = ct;
          if (!(content is ctInDbFormat.CtUrl) && !(content is ctInDbFormat.CtGen)) {
            fileInDbFormat file = ((ctInDbFormat.CtFile)content).Item;
            // Combines the disk id with the stored path into a full local path. A null result
            // (None) means no local path was found, and nothing is created for it.
            FSharpOption<string> fullOpt = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(file.fiDiskId, file.fiPathInDbFormat);
            if (fullOpt != null) {
              // The option from DirectoryChecker.newFileInfo is returned as is, not rewrapped.
              return DirectoryChecker.newFileInfo(fullOpt.Value);
            }
            return null;
          }
          return null;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class ContextMenuOpener
    {
        /// <summary>
        /// State shared by the opener: the contents the menu was opened for and the panel that owns
        /// it. Both are set once by the constructor.
        /// </summary>
        public FSharpList<ctInDbFormat> Commands;
        public wnd_file_panel FilePanel;

        public ContextMenuOpener(FSharpList<ctInDbFormat> _commands, wnd_file_panel _filePanel) { this.Commands = _commands; this.FilePanel = _filePanel; }
    }
}
