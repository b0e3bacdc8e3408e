/*
 * Wires left-button mouse events on a file panel window to F# callbacks and shared state. Small
 * FSharpFunc subclasses supply the attach, detach and delegate-building functions that
 * RuntimeHelpers.CreateEvent takes, and closure classes carry the captured panel, user data or
 * callback into each handler. A press on the panel, or directly on a background Panel, stores a
 * pressed-with-position value in the global MiscAfterDb2.g_left_mouse_button_state_fp. Two other
 * click handlers either pass an "is tagged" search to Misc.execInThread or open the quick-open
 * dialog. Releasing a splitter copies the side tree column width into configFile, and
 * ColumnWidthRestorer applies it back; FileTreeItemsSequence yields the panel tree's top-level
 * entries as TreeViewItem.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using BelmeVan;

public static partial class mainRec
{
    /// <summary>
    /// Turns a curried F# mouse callback into a WPF MouseButtonEventHandler bound to the Invoke of
    /// a new CallbackMouseInvoker, matching the delegate-factory argument that
    /// RuntimeHelpers.CreateEvent expects.
    /// </summary>
    [Serializable]
    internal class MouseHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) => new MouseButtonEventHandler(new CallbackMouseInvoker(callback).Invoke);
    }

    /// <summary>
    /// Press handler that starts a possible selection gesture on the file panel.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class FilePanelMouseSelect
    {
        public wnd_file_panel FilePanel;

        public FilePanelMouseSelect(wnd_file_panel filePanel) => this.FilePanel = filePanel;

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The point is taken relative to FilePanel rather than the sender, so the stored
            // position is in panel coordinates whichever element raised the event.
            var position = @e.GetPosition(FilePanel);
            // Pairs the press point with the Wtdfs_deselect_all_files choice, so the later outcome
            // of this press is decided by whoever reads the global state.
            var state = MiscAfterDb2.left_mouse_button_state_fp.NewLmf_pressed_maybe_drawing_file_and_tabble_sel(position, MiscAfterDb2.what_to_do_if_i_dont_draw_file_selection.Wtdfs_deselect_all_files);
            MiscAfterDb2.g_left_mouse_button_state_fp = state;
            // Marking the event handled keeps later handlers that skip handled events from also
            // reacting to this press.
            @e.Handled = true;
        }
    }

    /// <summary>
    /// Attach function for CreateEvent: it adds the delegate to the TextBlock's
    /// PreviewMouseLeftButtonDown and returns null, which is how F# represents unit.
    /// </summary>
    [Serializable]
    internal class TextBlockMouseDownAttach : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public TextBlock eventTarget;

        internal TextBlockMouseDownAttach(TextBlock eventTarget) => this.eventTarget = eventTarget;

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detach counterpart of TextBlockMouseDownAttach; it must name the same TextBlock and event so
    /// that a delegate added through the pair can be removed again.
    /// </summary>
    [Serializable]
    internal class TextBlockMouseDownDetach : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public TextBlock eventTarget;

        internal TextBlockMouseDownDetach(TextBlock eventTarget) => this.eventTarget = eventTarget;

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# function of sender then event args. Invoke passes both arguments at once
    /// through InvokeFast, which calls a two-argument closure directly when the function supports
    /// it and otherwise applies the arguments one after the other.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class CallbackMouseHandler
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public CallbackMouseHandler(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) => this.callback = callback;

        internal void Invoke(object sender, MouseButtonEventArgs e) => FSharpFunc<object, MouseButtonEventArgs>.InvokeFast(callback, sender, e);
    }

    /// <summary>
    /// Delegate factory that wraps each callback in a fresh CallbackMouseHandler.
    /// </summary>
    [Serializable]
    internal class CallbackMouseHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) => new MouseButtonEventHandler(new CallbackMouseHandler(callback).Invoke);
    }

    /// <summary>
    /// Deferred search start that captures every argument activateSearchFp needs, so the call can
    /// be handed to Misc.execInThread and run with a unit input.
    /// </summary>
    [Serializable]
    internal class ActivateSearchClosure : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel FilePanel;

        public Tabbles_decl.userData uid;

        public Tabbles_decl.phTabble Tabble;

        public Tabbles_decl.HtwaHandle htwa;

        public Tabbles_decl.initTabbleElementData dat;

        internal ActivateSearchClosure(wnd_file_panel filePanel, Tabbles_decl.userData uid, Tabbles_decl.phTabble tabble, Tabbles_decl.HtwaHandle htwa, Tabbles_decl.initTabbleElementData dat)
        {
            this.FilePanel = filePanel;
            this.uid = uid;
            this.Tabble = tabble;
            this.htwa = htwa;
            this.dat = dat;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Runs with the existing file filter kept and without forcing a tree rebuild.
            mainRec.activateSearchFp(Tabble, htwa, true, FilePanel, null, Misc.reset_file_filter.Rf_do_not_reset_filter, Misc.forceRebuildTree.ForceRebuildTreeNo, uid, dat);
            return null;
        }
    }

    /// <summary>
    /// Click handler that starts a search on the "is tagged" set of the captured user.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class FolderTagClickHandler
    {
        public wnd_file_panel FilePanel;

        public Tabbles_decl.userData uid;

        public FolderTagClickHandler(wnd_file_panel filePanel, Tabbles_decl.userData uid)
        {
            this.FilePanel = filePanel;
            this.uid = uid;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The tabble is the is-tagged set keyed by uid.udUid; the next line builds an equal
            // value again only to get its readable name.
            var tabble = Tabbles_decl.phTabble.NewPts(Tabbles_decl.physicalTabbleSet.NewPtsIsTagged(uid.udUid));
            // Element data carries the readable name, the literal "--is tagged", the user's
            // generic colour and user name, plus fixed boolean flags.
            var dat = new Tabbles_decl.initTabbleElementData(Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, Tabbles_decl.phTabble.NewPts(Tabbles_decl.physicalTabbleSet.NewPtsIsTagged(uid.udUid))), FSharpOption<string>.Some("--is tagged"), false, true, uid.udColorGeneric, false, FSharpOption<string>.Some(uid.udUserName), false);
            // Handled is set before the search is dispatched, because the search itself is only
            // handed to execInThread here.
            e.Handled = true;
            // The search handle is built from Htwagf_none; all other inputs come from the
            // closure's captured fields.
            Misc.execInThread.Invoke(new ActivateSearchClosure(FilePanel, uid, tabble, Tabbles_decl.HtwaHandle.NewHtwa_from_ground_floor(Tabbles_decl.htwagf.Htwagf_none), dat));
        }
    }

    /// <summary>
    /// Another attach function with the same effect as TextBlockMouseDownAttach, for use as
    /// CreateEvent's add argument.
    /// </summary>
    [Serializable]
    internal class TextBlockMouseDownSubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public TextBlock eventTarget;

        internal TextBlockMouseDownSubscriber(TextBlock eventTarget) => this.eventTarget = eventTarget;

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detach counterpart of TextBlockMouseDownSubscriber.
    /// </summary>
    [Serializable]
    internal class TextBlockMouseDownUnsubscriber : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public TextBlock eventTarget;

        internal TextBlockMouseDownUnsubscriber(TextBlock eventTarget) => this.eventTarget = eventTarget;

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter as CallbackMouseHandler: two-argument dispatch of a curried mouse callback
    /// through InvokeFast.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class CallbackDispatcher
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public CallbackDispatcher(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) => this.callback = callback;

        internal void Invoke(object sender, MouseButtonEventArgs e) => FSharpFunc<object, MouseButtonEventArgs>.InvokeFast(callback, sender, e);
    }

    /// <summary>
    /// Delegate factory that wraps each callback in a fresh CallbackDispatcher.
    /// </summary>
    [Serializable]
    internal class CallbackDispatcherFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) => new MouseButtonEventHandler(new CallbackDispatcher(callback).Invoke);
    }

    /// <summary>
    /// Continuation given to uiQuickOpenTabbles. It forwards the result reference, dialog, optional
    /// panel and user data to continueAfterQuickOpen, and deriving from the optimized four-argument
    /// closure lets callers pass all four in one call.
    /// </summary>
    [Serializable]
    internal class QuickOpenContinuation : OptimizedClosures.FSharpFunc<FSharpRef<Misc.quick_dialog_result>, wnd_quick_combine, FSharpOption<wnd_file_panel>, Tabbles_decl.userData, Unit>
    {
        internal QuickOpenContinuation()
        {
        }

        public override Unit Invoke(FSharpRef<Misc.quick_dialog_result> result, wnd_quick_combine wnd, FSharpOption<wnd_file_panel> mfp, Tabbles_decl.userData uid)
        {
            mainRec.continueAfterQuickOpen(result, wnd, mfp, uid);
            return null;
        }
    }

    /// <summary>
    /// Click handler that opens the quick-open dialog for the captured panel and user.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class QuickOpenClickHandler2
    {
        public wnd_file_panel FilePanel;

        public Tabbles_decl.userData uid;

        public QuickOpenClickHandler2(wnd_file_panel filePanel, Tabbles_decl.userData uid)
        {
            this.FilePanel = filePanel;
            this.uid = uid;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The panel's current search box text seeds the dialog, and the panel is passed both
            // as owner window and as the target panel, with the dropdown menu enabled.
            mainRec.uiQuickOpenTabbles(FSharpOption<string>.Some(FilePanel.txt_search.Text), FSharpOption<Window>.Some(FilePanel), FSharpOption<wnd_file_panel>.Some(FilePanel), new QuickOpenContinuation(), Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu, uid);
            // Handled is set only after uiQuickOpenTabbles returns, so if that call throws, the
            // event stays unhandled.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Attach function that adds the delegate to the Panel's PreviewMouseLeftButtonDown.
    /// </summary>
    [Serializable]
    internal class PanelMouseDownAttach : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Panel pan;

        internal PanelMouseDownAttach(Panel pan) => this.pan = pan;

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            pan.PreviewMouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detach counterpart of PanelMouseDownAttach for the same Panel and event.
    /// </summary>
    [Serializable]
    internal class PanelMouseDownDetach : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Panel pan;

        internal PanelMouseDownDetach(Panel pan) => this.pan = pan;

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            pan.PreviewMouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same two-argument adapter for Panel callbacks.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class PanelCallbackDispatcher
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public PanelCallbackDispatcher(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) => this.callback = callback;

        internal void Invoke(object sender, MouseButtonEventArgs e) => FSharpFunc<object, MouseButtonEventArgs>.InvokeFast(callback, sender, e);
    }

    /// <summary>
    /// Delegate factory that wraps each callback in a fresh PanelCallbackDispatcher.
    /// </summary>
    [Serializable]
    internal class PanelCallbackDispatcherFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) => new MouseButtonEventHandler(new PanelCallbackDispatcher(callback).Invoke);
    }

    /// <summary>
    /// Press handler for a background Panel inside the file panel.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class PanelDirectMouseHandler
    {
        public wnd_file_panel FilePanel;

        public Panel pan;

        public PanelDirectMouseHandler(wnd_file_panel filePanel, Panel pan)
        {
            this.FilePanel = filePanel;
            this.pan = pan;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // The preview event tunnels through the panel even when a child is clicked.
            // IsMouseDirectlyOver is true only when the panel itself is under the pointer, so
            // presses on child elements pass through untouched and unhandled.
            if (pan.IsMouseDirectlyOver)
            {
                var position = e.GetPosition(FilePanel);
                // Writes the same state as FilePanelMouseSelect, with the position in FilePanel
                // coordinates.
                MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.NewLmf_pressed_maybe_drawing_file_and_tabble_sel(position, MiscAfterDb2.what_to_do_if_i_dont_draw_file_selection.Wtdfs_deselect_all_files);
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Given a Panel, subscribes a PanelDirectMouseHandler to its PreviewMouseLeftButtonDown; each
    /// call adds another subscription, so calling it twice for one panel runs the handler twice.
    /// </summary>
    [Serializable]
    internal class PanelMouseEventSource : FSharpFunc<Panel, Unit>
    {
        public wnd_file_panel FilePanel;

        internal PanelMouseEventSource(wnd_file_panel filePanel) => this.FilePanel = filePanel;

        public override Unit Invoke(Panel pan)
        {
            // CreateEvent combines the attach, detach and factory functions, and AddHandler goes
            // through the attach function, so the delegate lands on
            // pan.PreviewMouseLeftButtonDown.
            RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new PanelMouseDownAttach(pan), new PanelMouseDownDetach(pan), new PanelCallbackDispatcherFactory()).AddHandler(new MouseButtonEventHandler(new PanelDirectMouseHandler(FilePanel, pan).Invoke));
            return null;
        }
    }

    /// <summary>
    /// Attach function that adds the delegate to the GridSplitter's PreviewMouseLeftButtonUp.
    /// </summary>
    [Serializable]
    internal class SplitterPreviewUpAttach : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public GridSplitter eventTarget;

        internal SplitterPreviewUpAttach(GridSplitter eventTarget) => this.eventTarget = eventTarget;

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonUp += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detach counterpart of SplitterPreviewUpAttach.
    /// </summary>
    [Serializable]
    internal class SplitterPreviewUpDetach : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public GridSplitter eventTarget;

        internal SplitterPreviewUpDetach(GridSplitter eventTarget) => this.eventTarget = eventTarget;

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.PreviewMouseLeftButtonUp -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same two-argument adapter for splitter callbacks.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class SplitterCallbackDispatcher
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public SplitterCallbackDispatcher(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) => this.callback = callback;

        internal void Invoke(object sender, MouseButtonEventArgs e) => FSharpFunc<object, MouseButtonEventArgs>.InvokeFast(callback, sender, e);
    }

    /// <summary>
    /// Delegate factory that wraps each callback in a fresh SplitterCallbackDispatcher.
    /// </summary>
    [Serializable]
    internal class SplitterCallbackDispatcherFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) => new MouseButtonEventHandler(new SplitterCallbackDispatcher(callback).Invoke);
    }

    /// <summary>
    /// Splitter release handler that stores the side tree column width in configFile.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class ColumnWidthSaver
    {
        public wnd_file_panel FilePanel;

        public ColumnWidthSaver(wnd_file_panel filePanel) => this.FilePanel = filePanel;

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // Only GridLength.Value is kept, not its GridUnitType; for a 240-pixel column this
            // stores 240.
            GridLength width = FilePanel.columnTree.Width;
            configFile.gWtSideTreeColumn = width.Value;
        }
    }

    /// <summary>
    /// Applies the saved column width back and turns off the outer effect and window transparency.
    /// </summary>
    [Serializable]
    internal class ColumnWidthRestorer : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel FilePanel;

        internal ColumnWidthRestorer(wnd_file_panel filePanel) => this.FilePanel = filePanel;

        public override Unit Invoke(Unit unitVar0)
        {
            // new GridLength(double) is pixel-sized, so a saved 240 comes back as a 240-pixel
            // column.
            FilePanel.columnTree.Width = new GridLength(configFile.gWtSideTreeColumn);
            FilePanel.dpOuter.Effect = null;
            // WPF accepts a change to AllowsTransparency only before a window is first shown, so
            // this closure has to run before then.
            FilePanel.AllowsTransparency = false;
            return null;
        }
    }

    /// <summary>
    /// Enumerator source for EnumerateFromFunctions; it is called once per enumeration, so each
    /// pass starts a fresh enumerator on inputSequence.
    /// </summary>
    [Serializable]
    internal class InputSequenceEnumeratorFactory : FSharpFunc<Unit, IEnumerator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public IEnumerable inputSequence;

        internal InputSequenceEnumeratorFactory(IEnumerable inputSequence) => this.inputSequence = inputSequence;

        public override IEnumerator Invoke(Unit unitVar) => inputSequence.GetEnumerator();
    }

    /// <summary>
    /// Advance function for EnumerateFromFunctions.
    /// </summary>
    [Serializable]
    internal class EnumeratorMoveNextFunc2 : FSharpFunc<IEnumerator, bool>
    {
        internal EnumeratorMoveNextFunc2()
        {
        }

        public override bool Invoke(IEnumerator enumerator) => enumerator.MoveNext();
    }

    /// <summary>
    /// Current-item function for EnumerateFromFunctions, returning the item untyped.
    /// </summary>
    [Serializable]
    internal class EnumeratorCurrentFunc : FSharpFunc<IEnumerator, object>
    {
        internal EnumeratorCurrentFunc()
        {
        }

        public override object Invoke(IEnumerator enumerator) => enumerator.Current;
    }

    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed partial class FileTreeItemsSequence : GeneratedSequenceBase<TreeViewItem>
    {
        /// <summary>
        /// Panel whose tree control tv supplies the items.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public wnd_file_panel FilePanel;

        /// <summary>
        /// Item yielded last, kept between GenerateNext calls and cleared at the start of the next
        /// one.
        /// </summary>
        public object item;

        /// <summary>
        /// Enumerator over the tree's source collection, created on the first GenerateNext call and
        /// disposed and nulled once the items run out.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<object> @enum;

        /// <summary>
        /// 3 means finished, 2 means an item was just yielded, and 1 is set only briefly after the
        /// enumerator is created; any other value, normally 0 from the constructor, means not
        /// started.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        /// <summary>
        /// Value handed out when GenerateNext returns 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TreeViewItem current;

        public FileTreeItemsSequence(wnd_file_panel filePanel, object item, IEnumerator<object> @enum, int state, TreeViewItem current)
        {
            this.FilePanel = filePanel;
            this.item = item;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 to yield current and 0 to end. With two items: call one creates the enumerator
        /// and yields the first item, call two yields the second, and call three finds no more
        /// items, disposes the enumerator and returns 0.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<TreeViewItem> next)
        {
            // After the sequence has finished, every later call ends at once.
            if (State == 3)
            {
                current = null;
                return 0;
            }
            // Entering with State 1 skips the advance and goes straight to cleanup, which ends the
            // sequence.
            if (State != 1)
            {
                if (State == 2)
                {
                    item = null;
                }
                else
                {
                    // SourceCollection is either the tree's own Items or its ItemsSource, so bound
                    // data is enumerated as well.
                    var enumerable = FilePanel.tv.Items.SourceCollection;
                    // Wraps the non-generic collection into an IEnumerator<object> built from the
                    // three function objects above.
                    @enum = RuntimeHelpers.EnumerateFromFunctions(new InputSequenceEnumeratorFactory(enumerable), new EnumeratorMoveNextFunc2(), new EnumeratorCurrentFunc()).GetEnumerator();
                    State = 1;
                }
                if (@enum.MoveNext())
                {
                    item = @enum.Current;
                    State = 2;
                    // The cast requires each top-level entry to be a TreeViewItem; any other
                    // object type throws InvalidCastException here.
                    current = (TreeViewItem)item;
                    return 1;
                }
            }
            State = 3;
            // The enumerator is disposed and then dropped, so a finished sequence holds no
            // reference to it.
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            State = 3;
            current = null;
            return 0;
        }
    }
}
