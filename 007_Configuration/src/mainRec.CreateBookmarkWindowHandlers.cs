/*
 * Wires WPF events of the create-bookmark window and its controls to curried F#-style callbacks,
 * and holds the closures that do the work for those events. Each Add and Remove class captures one
 * control and, when invoked with a delegate, attaches it to or detaches it from one fixed event.
 * Each factory class wraps a curried callback in a new forwarder object so it can act as an
 * ordinary (sender, args) WPF delegate. The remaining closure classes capture the window, and in
 * one case user data, and perform the actions. They record the window size in
 * mainSplit1.g_size_quick_add_bookmark, call SelectNameTextIfNotEmpty, paste clipboard text into
 * the URL box, open a web link and create a tabble from typed text. Detaching works only when the
 * Remove object receives the very delegate instance the Add object attached.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class mainRec {
    /// <summary>
    /// Detaches a delegate from PreviewMouseLeftButtonDown of the captured ucTabbleBall; -= removes
    /// only a delegate equal to one already attached and does nothing otherwise, so callers must
    /// keep the instance they added.
    /// </summary>
    internal class RemovePreviewMouseLeftButtonDownHandler : FSharpFunc<MouseButtonEventHandler, Unit> {
               public BelmeVan.ucTabbleBall eventTarget;
        internal RemovePreviewMouseLeftButtonDownHandler(BelmeVan.ucTabbleBall eventTarget) {
          this.eventTarget = eventTarget;
          }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
          eventTarget.PreviewMouseLeftButtonDown -= eventDelegate;
          // Unit is represented by null, so returning null is the normal unit result of these
          // attach and detach functions.
          return null;
          }
      }
    /// <summary>
    /// Holds a curried two-argument callback and exposes it as a (sender, args) method, so it can
    /// back a MouseButtonEventHandler.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class MouseButtonCallbackForwarder {
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>> callback;
        public MouseButtonCallbackForwarder(FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>> callback){
          this.callback = callback;
          }
        internal void Invoke(object sender, MouseButtonEventArgs e) {
          // InvokeFast applies sender and args in a single call instead of first building a
          // partially applied function and then calling it.
          FSharpFunc<object,MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
          }
      }
    /// <summary>
    /// Turns a curried callback into a MouseButtonEventHandler; every call builds a new forwarder,
    /// so two calls with the same callback give delegates that are not equal, and one cannot be
    /// used to remove the other.
    /// </summary>
    internal class MouseButtonHandlerFactory6 : FSharpFunc<FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>>,MouseButtonEventHandler> {
        internal MouseButtonHandlerFactory6() {}
        public override MouseButtonEventHandler Invoke(FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>> callback) {
          return new MouseButtonEventHandler(new MouseButtonCallbackForwarder(callback).Invoke);
          }
      }
    /// <summary>
    /// Attaches the given delegate to the window's SizeChanged event; RemoveSizeChangedHandler
    /// below needs that same delegate instance to undo it.
    /// </summary>
    internal class AddSizeChangedHandler : FSharpFunc<SizeChangedEventHandler, Unit> {
               public BelmeVan.wnd_create_bookmark wnd;
        internal AddSizeChangedHandler(BelmeVan.wnd_create_bookmark wnd) {
          this.wnd = wnd;
          }
        public override Unit Invoke(SizeChangedEventHandler eventDelegate) {
          wnd.SizeChanged += eventDelegate;
          return null;
          }
      }
    internal class RemoveSizeChangedHandler : FSharpFunc<SizeChangedEventHandler, Unit> {
               public BelmeVan.wnd_create_bookmark wnd;
        internal RemoveSizeChangedHandler(BelmeVan.wnd_create_bookmark wnd) {
          this.wnd = wnd;
          }
        public override Unit Invoke(SizeChangedEventHandler eventDelegate) {
          wnd.SizeChanged -= eventDelegate;
          return null;
          }
      }
    /// <summary>
    /// Adapts a curried callback to the (sender, args) shape that SizeChangedEventHandler needs, in
    /// the same way as the mouse-button forwarder.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class SizeChangedCallbackForwarder {
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object,FSharpFunc<SizeChangedEventArgs,Unit>> callback;
        public SizeChangedCallbackForwarder(FSharpFunc<object,FSharpFunc<SizeChangedEventArgs,Unit>> callback){
          this.callback = callback;
          }
        internal void Invoke(object sender, SizeChangedEventArgs e) {
          FSharpFunc<object,SizeChangedEventArgs>.InvokeFast<Unit>(callback, sender, e);
          }
      }
    /// <summary>
    /// Builds a fresh SizeChangedEventHandler around a new forwarder on each call, so the returned
    /// delegate is the one to keep for later removal.
    /// </summary>
    internal class SizeChangedHandlerFactory : FSharpFunc<FSharpFunc<object,FSharpFunc<SizeChangedEventArgs,Unit>>,SizeChangedEventHandler> {
        internal SizeChangedHandlerFactory() {}
        public override SizeChangedEventHandler Invoke(FSharpFunc<object,FSharpFunc<SizeChangedEventArgs,Unit>> callback) {
          return new SizeChangedEventHandler(new SizeChangedCallbackForwarder(callback).Invoke);
          }
      }
    /// <summary>
    /// SizeChanged closure that copies the window's current size into shared static state, where
    /// other code can read it.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class CaptureQuickBookmarkSize {
              public BelmeVan.wnd_create_bookmark wnd;
        public CaptureQuickBookmarkSize(BelmeVan.wnd_create_bookmark wnd){
          this.wnd = wnd;
          }
        internal void Invoke(object sender, SizeChangedEventArgs e) {
          // Takes ActualWidth and ActualHeight from the window rather than from the event args,
          // and overwrites any earlier value; a resize ending at 640 by 480 leaves
          // g_size_quick_add_bookmark as Size(640, 480).
          mainSplit1.g_size_quick_add_bookmark = new Size(wnd.ActualWidth, wnd.ActualHeight);
          }
      }
    /// <summary>
    /// Attaches a delegate to GotKeyboardFocus of the captured TextBox, so it runs whenever the box
    /// gains keyboard focus.
    /// </summary>
    internal class AddTextBoxGotFocusHandler : FSharpFunc<KeyboardFocusChangedEventHandler, Unit> {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TextBox eventTarget;
      internal AddTextBoxGotFocusHandler(TextBox eventTarget) {
        this.eventTarget = eventTarget;
        }
      public override Unit Invoke(KeyboardFocusChangedEventHandler eventDelegate) {
        eventTarget.GotKeyboardFocus += eventDelegate;
        return null;
        }
    }
    /// <summary>
    /// Detaches from GotKeyboardFocus; only the delegate instance that was added is removed.
    /// </summary>
    internal class RemoveTextBoxGotFocusHandler : FSharpFunc<KeyboardFocusChangedEventHandler, Unit> {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TextBox eventTarget;
      internal RemoveTextBoxGotFocusHandler(TextBox eventTarget) {
        this.eventTarget = eventTarget;
        }
      public override Unit Invoke(KeyboardFocusChangedEventHandler eventDelegate) {
        eventTarget.GotKeyboardFocus -= eventDelegate;
        return null;
        }
    }
    /// <summary>
    /// Adapts a curried callback to KeyboardFocusChangedEventHandler by storing it and forwarding
    /// both arguments.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class KeyboardFocusCallbackForwarder {
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object,FSharpFunc<KeyboardFocusChangedEventArgs,Unit>> callback;
        public KeyboardFocusCallbackForwarder(FSharpFunc<object,FSharpFunc<KeyboardFocusChangedEventArgs,Unit>> callback){
          this.callback = callback;
          }
        internal void Invoke(object sender, KeyboardFocusChangedEventArgs e) {
          FSharpFunc<object,KeyboardFocusChangedEventArgs>.InvokeFast<Unit>(callback, sender, e);
          }
      }
    /// <summary>
    /// Creates a new KeyboardFocusChangedEventHandler around a new forwarder for each callback
    /// passed in.
    /// </summary>
    internal class KeyboardFocusHandlerFactory : FSharpFunc<FSharpFunc<object,FSharpFunc<KeyboardFocusChangedEventArgs,Unit>>,KeyboardFocusChangedEventHandler> {
        internal KeyboardFocusHandlerFactory() {}
        public override KeyboardFocusChangedEventHandler Invoke(FSharpFunc<object,FSharpFunc<KeyboardFocusChangedEventArgs,Unit>> callback) {
          return new KeyboardFocusChangedEventHandler(new KeyboardFocusCallbackForwarder(callback).Invoke);
          }
      }
    /// <summary>
    /// Keyboard-focus closure; it ignores sender and event args and acts only on the captured
    /// window.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class KeyboardFocusResetHandler {
              public BelmeVan.wnd_create_bookmark wnd;
        public KeyboardFocusResetHandler(BelmeVan.wnd_create_bookmark wnd){
          this.wnd = wnd;
          }
        internal void Invoke(object sender, KeyboardFocusChangedEventArgs e) {
          // Keyboard focus and mouse capture (MouseEventResetHandler below) lead to this identical
          // call, so both ways of entering the text box are handled the same.
          mainRec.SelectNameTextIfNotEmpty(wnd, null);
          }
      }
    /// <summary>
    /// Attaches a delegate to GotMouseCapture of the captured TextBox, which is raised when the box
    /// takes the mouse, for example on a click into it.
    /// </summary>
    internal class AddTextBoxMouseCaptureHandler : FSharpFunc<MouseEventHandler, Unit> {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TextBox eventTarget;
      internal AddTextBoxMouseCaptureHandler(TextBox eventTarget) {
        this.eventTarget = eventTarget;
        }
      public override Unit Invoke(MouseEventHandler eventDelegate) {
        eventTarget.GotMouseCapture += eventDelegate;
        return null;
        }
    }
    /// <summary>
    /// Detaches from GotMouseCapture; the delegate must be the instance that was attached.
    /// </summary>
    internal class RemoveTextBoxMouseCaptureHandler : FSharpFunc<MouseEventHandler, Unit> {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TextBox eventTarget;
      internal RemoveTextBoxMouseCaptureHandler(TextBox eventTarget) {
        this.eventTarget = eventTarget;
        }
      public override Unit Invoke(MouseEventHandler eventDelegate) {
        eventTarget.GotMouseCapture -= eventDelegate;
        return null;
        }
    }
    /// <summary>
    /// Adapts a curried callback to MouseEventHandler by storing it and forwarding sender and args
    /// together.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class MouseEventCallbackForwarder {
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object,FSharpFunc<MouseEventArgs,Unit>> callback;
        public MouseEventCallbackForwarder(FSharpFunc<object,FSharpFunc<MouseEventArgs,Unit>> callback){
          this.callback = callback;
          }
        internal void Invoke(object sender, MouseEventArgs e) {
          FSharpFunc<object,MouseEventArgs>.InvokeFast<Unit>(callback, sender, e);
          }
      }
    /// <summary>
    /// Wraps each callback in a new forwarder and returns a MouseEventHandler bound to that
    /// forwarder.
    /// </summary>
    internal class MouseEventHandlerFactory7 : FSharpFunc<FSharpFunc<object,FSharpFunc<MouseEventArgs,Unit>>,MouseEventHandler> {
        internal MouseEventHandlerFactory7() {}
        public override MouseEventHandler Invoke(FSharpFunc<object,FSharpFunc<MouseEventArgs,Unit>> callback) {
          return new MouseEventHandler(new MouseEventCallbackForwarder(callback).Invoke);
          }
      }
    /// <summary>
    /// Mouse-capture closure; like the keyboard-focus one, it uses only the captured window.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class MouseEventResetHandler {
              public BelmeVan.wnd_create_bookmark wnd;
        public MouseEventResetHandler(BelmeVan.wnd_create_bookmark wnd){
          this.wnd = wnd;
          }
        internal void Invoke(object sender, MouseEventArgs e) {
          // Makes the same call with null as the second argument, matching the keyboard-focus
          // path.
          mainRec.SelectNameTextIfNotEmpty(wnd, null);
          }
      }
    /// <summary>
    /// Attaches a delegate to the captured button's Click event.
    /// </summary>
    internal class AddButtonClickHandler : FSharpFunc<RoutedEventHandler, Unit> {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Button eventTarget;
      internal AddButtonClickHandler(Button eventTarget) {
        this.eventTarget = eventTarget;
        }
      public override Unit Invoke(RoutedEventHandler eventDelegate) {
        eventTarget.Click += eventDelegate;
        return null;
        }
    }
    /// <summary>
    /// Detaches from Click; removal needs the same delegate instance that was added.
    /// </summary>
    internal class RemoveButtonClickHandler : FSharpFunc<RoutedEventHandler, Unit> {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Button eventTarget;
      internal RemoveButtonClickHandler(Button eventTarget) {
        this.eventTarget = eventTarget;
        }
      public override Unit Invoke(RoutedEventHandler eventDelegate) {
        eventTarget.Click -= eventDelegate;
        return null;
        }
    }
    /// <summary>
    /// Adapts a curried callback to RoutedEventHandler by storing it and forwarding both arguments.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class RoutedEventCallbackForwarder {
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object,FSharpFunc<RoutedEventArgs,Unit>> callback;
        public RoutedEventCallbackForwarder(FSharpFunc<object,FSharpFunc<RoutedEventArgs,Unit>> callback){
          this.callback = callback;
          }
        internal void Invoke(object sender, RoutedEventArgs e) {
          FSharpFunc<object,RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
          }
      }
    /// <summary>
    /// Returns a RoutedEventHandler bound to a new forwarder for the given callback.
    /// </summary>
    internal class RoutedEventHandlerFactory7 : FSharpFunc<FSharpFunc<object,FSharpFunc<RoutedEventArgs,Unit>>,RoutedEventHandler> {
        internal RoutedEventHandlerFactory7() {}
        public override RoutedEventHandler Invoke(FSharpFunc<object,FSharpFunc<RoutedEventArgs,Unit>> callback) {
          return new RoutedEventHandler(new RoutedEventCallbackForwarder(callback).Invoke);
          }
      }
    /// <summary>
    /// Click closure that fills the window's URL text box from the clipboard.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class PasteUrlFromClipboardHandler {
              public BelmeVan.wnd_create_bookmark wnd;
        public PasteUrlFromClipboardHandler(BelmeVan.wnd_create_bookmark wnd){
          this.wnd = wnd;
          }
        internal void Invoke(object sender, RoutedEventArgs e) {
          // Checks for text first, so when the clipboard holds no text a popup is shown and
          // txt_url keeps its old content.
          if (Clipboard.ContainsText()) {
          // Leading and trailing whitespace is removed, so "  abc \n" becomes "abc" before it
          // replaces the box's whole content.
          var str = Clipboard.GetText().Trim();
          wnd.txt_url.Text = str;
          } else {
          // The popup gets the info title, the invalid-clipboard message and an empty list of
          // (string, action) pairs.
          popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.clip_invalid, ListModule.Empty<Tuple<string,FSharpFunc<Unit,Unit>>>());
          }
          }
      }
    /// <summary>
    /// Attaches a delegate to MouseLeftButtonDown of a Run, an inline text element, so a click on
    /// that piece of text can act like a link.
    /// </summary>
    internal class AddRunMouseDownHandler : FSharpFunc<MouseButtonEventHandler, Unit> {
                public Run eventTarget;
        internal AddRunMouseDownHandler(Run eventTarget) {
          this.eventTarget = eventTarget;
          }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
          eventTarget.MouseLeftButtonDown += eventDelegate;
          return null;
          }
      }
    /// <summary>
    /// Detaches from the Run's MouseLeftButtonDown; the delegate must be the instance that was
    /// attached.
    /// </summary>
    internal class RemoveRunMouseDownHandler : FSharpFunc<MouseButtonEventHandler, Unit> {
                public Run eventTarget;
        internal RemoveRunMouseDownHandler(Run eventTarget) {
          this.eventTarget = eventTarget;
          }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
          eventTarget.MouseLeftButtonDown -= eventDelegate;
          return null;
          }
      }
    /// <summary>
    /// Adapts a curried callback to MouseButtonEventHandler for the Run's mouse-down event.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class RunMouseDownCallbackForwarder {
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>> callback;
        public RunMouseDownCallbackForwarder(FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>> callback){
          this.callback = callback;
          }
        internal void Invoke(object sender, MouseButtonEventArgs e) {
          FSharpFunc<object,MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
          }
      }
    /// <summary>
    /// Creates a new forwarder and MouseButtonEventHandler for each callback passed in.
    /// </summary>
    internal class RunMouseDownHandlerFactory : FSharpFunc<FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>>,MouseButtonEventHandler> {
        internal RunMouseDownHandlerFactory() {}
        public override MouseButtonEventHandler Invoke(FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>> callback) {
          return new MouseButtonEventHandler(new RunMouseDownCallbackForwarder(callback).Invoke);
          }
      }
    /// <summary>
    /// Mouse-down closure with no captured state; it opens a fixed web address in the browser.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class OpenYoutubeLinkHandler {
        internal void Invoke(object sender, MouseButtonEventArgs e) {
          // The returned option carries an exception when opening fails; this handler assigns it
          // to a local and does not act on it.
          FSharpOption<Exception> option = Tabbles_decl.openUrlInBrowserSafe("http://youtu.be/9Rr2VFhdjGw");
          }
      }
    /// <summary>
    /// Attaches a delegate to MouseLeftButtonDown of the captured TextBlock.
    /// </summary>
    internal class AddTextBlockMouseDownHandler2 : FSharpFunc<MouseButtonEventHandler, Unit> {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TextBlock eventTarget;
      internal AddTextBlockMouseDownHandler2(TextBlock eventTarget) {
        this.eventTarget = eventTarget;
        }
      public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
        eventTarget.MouseLeftButtonDown += eventDelegate;
        return null;
        }
    }
    /// <summary>
    /// Detaches from the TextBlock's MouseLeftButtonDown; removal requires the same delegate
    /// instance.
    /// </summary>
    internal class RemoveTextBlockMouseDownHandler2 : FSharpFunc<MouseButtonEventHandler, Unit> {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TextBlock eventTarget;
      internal RemoveTextBlockMouseDownHandler2(TextBlock eventTarget) {
        this.eventTarget = eventTarget;
        }
      public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
        eventTarget.MouseLeftButtonDown -= eventDelegate;
        return null;
        }
    }
    /// <summary>
    /// Adapts a curried callback to MouseButtonEventHandler for the TextBlock's mouse-down event.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class UiMouseDownCallbackForwarder {
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>> callback;
        public UiMouseDownCallbackForwarder(FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>> callback){
          this.callback = callback;
          }
        internal void Invoke(object sender, MouseButtonEventArgs e) {
          FSharpFunc<object,MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
          }
      }
    /// <summary>
    /// Returns a MouseButtonEventHandler bound to a new forwarder for the given callback.
    /// </summary>
    internal class UiMouseDownHandlerFactory : FSharpFunc<FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>>,MouseButtonEventHandler> {
        internal UiMouseDownHandlerFactory() {}
        public override MouseButtonEventHandler Invoke(FSharpFunc<object,FSharpFunc<MouseButtonEventArgs,Unit>> callback) {
          return new MouseButtonEventHandler(new UiMouseDownCallbackForwarder(callback).Invoke);
          }
      }
    /// <summary>
    /// Mouse-down closure that captures the window and user data and creates a tabble from the name
    /// typed in the window's ts control.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class CreateTabbleFromInputHandler {
              public BelmeVan.wnd_create_bookmark wnd;
        public Tabbles_decl.userData uid;
        public CreateTabbleFromInputHandler(BelmeVan.wnd_create_bookmark wnd, Tabbles_decl.userData uid){
          this.wnd = wnd;
          this.uid = uid;
          }
        internal void Invoke(object sender, MouseButtonEventArgs e) {
          { var tabbleName = wnd.ts.txt_tabble.Text.Trim(); bool b = false; {
          // Passes false as the first argument, then the name option, the ts control, the window,
          // the quick-tag arrange mode and the captured user data.
          mainRec.ui_create_tabble_on_the_fly(b,
                                              string.Equals(tabbleName, "") ? null : FSharpOption<string>.Some(tabbleName),
                                              wnd.ts, wnd,
                                              Misc.gArrangeModeQuickTag, uid);}}
          }
      }
    /// <summary>
    /// Attaches to PreviewMouseLeftButtonDown of a Button; this tunnelling event is raised before
    /// the button's own left-button handling, so the delegate sees the press even when the button
    /// handles it.
    /// </summary>
    internal class AddButtonPreviewMouseDownHandler : FSharpFunc<MouseButtonEventHandler, Unit> {
                public Button eventTarget;
        internal AddButtonPreviewMouseDownHandler(Button eventTarget) {
          this.eventTarget = eventTarget;
          }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
          eventTarget.PreviewMouseLeftButtonDown += eventDelegate;
          return null;
          }
      }
}
