/*
 * Mouse-hover, click and drag-and-drop plumbing for the tabble label shown on a file item. Small
 * FSharpFunc classes add or remove a WPF delegate on a Border or on the item, and factory classes
 * wrap curried F# callbacks in forwarder objects so they can serve as WPF delegates. Closure
 * classes hold the panel, user, tabble and item that each handler needs. During a drag over the
 * item, DragOverImageHandler enlarges the tabble image and shows the panel's wnd_drag_tabble hint.
 * DragEnterTabbleHandler hides that hint again and turns a dropped file list or URL into
 * ctInDbFormat items, handing the database work to Misc.execInThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Timers;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using BelmeVan;
using MessageBox = System.Windows.MessageBox;
using Point = System.Windows.Point;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using DragEventHandler = System.Windows.DragEventHandler;
using DragEventArgs = System.Windows.DragEventArgs;
using ImageConverter = System.Drawing.ImageConverter;
using Color = System.Windows.Media.Color;
using Image = System.Windows.Controls.Image;
using Path = System.IO.Path;
using Binding = System.Windows.Data.Binding;
using DataFormats = System.Windows.DataFormats;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;
using Button = System.Windows.Controls.Button;
using Panel = System.Windows.Controls.Panel;
using Label = System.Windows.Controls.Label;
using File = System.IO.File;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using TabblesApi;
using ListTopicsFunction = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using WhatTabbleToCutFunction = Microsoft.FSharp.Core.FSharpFunc<Tabbles_decl.phTabble, Microsoft.FSharp.Core.Unit>;
using WhatIdUserFunction = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Tabbles_decl.userData>;
using static Tabbles_decl;


public static partial class mainRec
{
    internal partial class BorderEventBinder : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        /// <summary>
        /// Subscribes the delegate to MouseLeftButtonDown of the border held in eventTarget. It
        /// returns null because F# represents the unit value as null at runtime, so callers that
        /// expect Unit receive the usual value.
        /// </summary>
        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches a delegate from MouseLeftButtonDown. C# event removal matches by delegate equality,
    /// so the delegate passed here must be equal to the one that was attached, usually the same
    /// instance.
    /// </summary>
    [Serializable]
    internal class LeftMouseDownRemover : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        /// <summary>
        /// Border whose MouseLeftButtonDown event this object changes. It is set once by the
        /// constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Border eventTarget;

        internal LeftMouseDownRemover(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            eventTarget.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Holds a curried F# callback of type object -&gt; MouseButtonEventArgs -&gt; unit and exposes
    /// Invoke with the (sender, e) shape that MouseButtonEventHandler expects.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class LeftMouseDownForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public LeftMouseDownForwarder(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // InvokeFast passes both arguments in one call. When the callback is an optimized
            // two-argument closure, this skips building an intermediate partially applied
            // function.
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Turns a curried callback into a MouseButtonEventHandler. Each call creates a new forwarder,
    /// so two calls with the same callback give delegates that are not equal. To detach the handler
    /// later, keep the delegate this returns.
    /// </summary>
    [Serializable]
    internal class LeftMouseDownHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal LeftMouseDownHandlerFactory()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new LeftMouseDownForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Closure state for a left-button press on some part of the compact tabble label. It keeps the
    /// panel, the user data and the label so the handler needs no outside lookups.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MouseButtonDownHandler
    {
        public wnd_file_panel FilePanel;
        public userData uid;
        public tabble_text_for_file_item ItemButton;

        public MouseButtonDownHandler(wnd_file_panel FilePanel, userData uid, tabble_text_for_file_item ItemButton)
        {
            this.FilePanel = FilePanel;
            this.uid = uid;
            this.ItemButton = ItemButton;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // All click behaviour lives in left_mouse_clicked_on_some_part_of_tabble_compact. This
            // handler only supplies the captured label, panel and user along with the event args.
            mainRec.left_mouse_clicked_on_some_part_of_tabble_compact(this.ItemButton, e, this.FilePanel, this.uid);
            // Marking the routed event handled stops it from bubbling to ancestor elements, unless
            // they registered with handledEventsToo, so a parent does not react to the same press
            // a second time.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Subscribes a MouseEventHandler to MouseEnter of the captured border. It follows the same
    /// pattern as the left-button binder and returns null as unit.
    /// </summary>
    [Serializable]
    internal class MouseEnterAdder : FSharpFunc<System.Windows.Input.MouseEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Border eventTarget;

        internal MouseEnterAdder(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate)
        {
            eventTarget.MouseEnter += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches a MouseEnter delegate from the captured border. The delegate must equal the one
    /// that was attached, or nothing is removed.
    /// </summary>
    [Serializable]
    internal class MouseEnterRemover : FSharpFunc<System.Windows.Input.MouseEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Border eventTarget;

        internal MouseEnterRemover(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate)
        {
            eventTarget.MouseEnter -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback taking object and MouseEventArgs to the (sender, e) shape of
    /// MouseEventHandler, for MouseEnter subscriptions.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MouseEnterForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback;

        public MouseEnterForwarder(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            FSharpFunc<object, MouseEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback in a fresh MouseEnterForwarder and returns its Invoke as a
    /// MouseEventHandler. Each call gives a distinct delegate.
    /// </summary>
    [Serializable]
    internal class MouseEnterHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, System.Windows.Input.MouseEventHandler>
    {
        internal MouseEnterHandlerFactory()
        {
        }

        public override System.Windows.Input.MouseEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            return new System.Windows.Input.MouseEventHandler(new MouseEnterForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Hover highlight for the label's border_click element, keyed to the item's m_selected flag.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MouseMoveHandler
    {
        public tabble_text_for_file_item ItemButton;

        public MouseMoveHandler(tabble_text_for_file_item ItemButton)
        {
            this.ItemButton = ItemButton;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            // Only unselected items get the hover tint, so a selected item keeps whatever
            // background marks its selection.
            if (!this.ItemButton.m_selected)
            {
                // The string is ARGB: alpha 0x70 is 112 of 255, about 44 percent, over full white.
                // The result is a translucent white wash. A new brush is created on every call.
                System.Windows.Media.Color color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#70ffffff");
                ItemButton.border_click.Background = new System.Windows.Media.SolidColorBrush(color);
            }
        }
    }

    /// <summary>
    /// Subscribes a MouseEventHandler to MouseLeave of the captured border and returns null as
    /// unit.
    /// </summary>
    [Serializable]
    internal class MouseLeaveAdder : FSharpFunc<System.Windows.Input.MouseEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Border eventTarget;

        internal MouseLeaveAdder(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate)
        {
            eventTarget.MouseLeave += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Detaches a MouseLeave delegate. As with the other removers, it works only with a delegate
    /// equal to the one that was attached.
    /// </summary>
    [Serializable]
    internal class MouseLeaveRemover : FSharpFunc<System.Windows.Input.MouseEventHandler, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Border eventTarget;

        internal MouseLeaveRemover(Border eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(System.Windows.Input.MouseEventHandler eventDelegate)
        {
            eventTarget.MouseLeave -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Forwarder from a curried callback to the (sender, e) shape, used for MouseLeave
    /// subscriptions. Its structure is the same as MouseEnterForwarder.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MouseLeaveForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback;

        public MouseLeaveForwarder(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            FSharpFunc<object, MouseEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Produces a MouseEventHandler around a new MouseLeaveForwarder for each callback it is given.
    /// </summary>
    [Serializable]
    internal class MouseLeaveHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>>, System.Windows.Input.MouseEventHandler>
    {
        internal MouseLeaveHandlerFactory()
        {
        }

        public override System.Windows.Input.MouseEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback)
        {
            return new System.Windows.Input.MouseEventHandler(new MouseLeaveForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Closure state for a mouse handler that only reads and writes flags on the label.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class MouseOverHandler
    {
        public tabble_text_for_file_item ItemButton;

        public MouseOverHandler(tabble_text_for_file_item ItemButton)
        {
            this.ItemButton = ItemButton;
        }

        internal void Invoke(object sender, MouseEventArgs e)
        {
            // Copies m_selected into istIsSelected. Nothing else changes, so no brush or visual is
            // updated here.
            ItemButton.istIsSelected = ItemButton.m_selected;
        }
    }

    /// <summary>
    /// Despite the type name, this attaches the delegate to the label's Drop event, not DragEnter.
    /// </summary>
    [Serializable]
    internal class DragEnterSubscriber : FSharpFunc<DragEventHandler, Unit>
    {
        public tabble_text_for_file_item ItemButton;

        internal DragEnterSubscriber(tabble_text_for_file_item ItemButton)
        {
            this.ItemButton = ItemButton;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            ItemButton.Drop += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a delegate from the label's Drop event. This pairs with DragEnterSubscriber.
    /// </summary>
    [Serializable]
    internal class DragEnterUnsubscriber : FSharpFunc<DragEventHandler, Unit>
    {
        public tabble_text_for_file_item ItemButton;

        internal DragEnterUnsubscriber(tabble_text_for_file_item ItemButton)
        {
            this.ItemButton = ItemButton;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            ItemButton.Drop -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback taking object and DragEventArgs to the DragEventHandler shape.
    /// DragEnterHandlerFactory uses it.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DropForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DropForwarder(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Wraps a curried callback in a new DropForwarder and returns its Invoke as a
    /// DragEventHandler. Each call gives a distinct delegate.
    /// </summary>
    [Serializable]
    internal class DragEnterHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        internal DragEnterHandlerFactory()
        {
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new DropForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Work item for a dropped URL string. It is queued through Misc.execInThread by
    /// DragEnterTabbleHandler and runs with the user, target tabble and string captured at drop
    /// time.
    /// </summary>
    [Serializable]
    internal class UrlDropAction2 : FSharpFunc<Unit, Unit>
    {
        public userData uid;

        public phTabble Tabble;

        public string maybe_string;

        internal UrlDropAction2(userData uid, phTabble Tabble, string maybe_string)
        {
            this.uid = uid;
            this.Tabble = Tabble;
            this.maybe_string = maybe_string;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Builds a one-element list holding a CtUrl, made from the string, the user's udUid
            // and a title, plus a one-element tabble list, and passes both to
            // onCtsDroppedOnAtomsOrVicev. titleOfUrl_mustExecInThread is evaluated as an argument
            // before ifNone runs, so it always executes inside this action.
            mainRec.onCtsDroppedOnAtomsOrVicev(FSharpList<ctInDbFormat>.Cons(ctInDbFormat.NewCtUrl(new logicalUrl(this.maybe_string, this.uid.udUid, Tabbles_decl.ifNone<string>(this.maybe_string, Misc.titleOfUrl_mustExecInThread(this.maybe_string)))), FSharpList<ctInDbFormat>.Empty), FSharpList<phTabble>.Cons(this.Tabble, FSharpList<phTabble>.Empty), this.uid);
            return null;
        }
    }

    /// <summary>
    /// Maps one resolved disk id and database path to a CtFile. It keeps the full path f_str so it
    /// can check on disk whether the entry is a directory.
    /// </summary>
    [Serializable]
    internal class DiskFileMapper : FSharpFunc<Misc.diskIdAndPathInDbFormat, ctInDbFormat>
    {
        public string f_str;

        internal DiskFileMapper(string f_str)
        {
            this.f_str = f_str;
        }

        public override ctInDbFormat Invoke(Misc.diskIdAndPathInDbFormat diskIdAndPath)
        {
            // directoryExists is evaluated on the full original path at mapping time. A path that
            // no longer exists therefore yields false for that flag.
            return ctInDbFormat.NewCtFile(new fileInDbFormat(diskIdAndPath.pathInDbFormat, diskIdAndPath.diskId, DirectoryChecker.directoryExists(this.f_str)));
        }
    }

    /// <summary>
    /// Resolves one full dropped path to an optional ctInDbFormat.
    /// </summary>
    [Serializable]
    internal class FilePathToTabbleMapper : FSharpFunc<string, FSharpOption<ctInDbFormat>>
    {
        internal FilePathToTabbleMapper()
        {
        }

        public override FSharpOption<ctInDbFormat> Invoke(string f_str)
        {
            // maybeGetDiskIdAndPartialPathOfFullPath gives an optional disk id and database path.
            // propagaNone receives it together with a DiskFileMapper for this path, which builds
            // the CtFile from a resolved value.
            return Misc.propagaNone<Misc.diskIdAndPathInDbFormat, ctInDbFormat>(Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(f_str), (FSharpFunc<Misc.diskIdAndPathInDbFormat, ctInDbFormat>)new mainRec.DiskFileMapper(f_str));
        }
    }

    /// <summary>
    /// Work item for a dropped file list. It runs through Misc.execInThread and tags every
    /// resolvable path with the captured tabble for the captured user.
    /// </summary>
    [Serializable]
    internal class FileDropAction : FSharpFunc<Unit, Unit>
    {
        public userData uid;

        public phTabble Tabble;

        public string[] maybe_files;

        internal FileDropAction(userData uid, phTabble Tabble, string[] maybe_files)
        {
            this.uid = uid;
            this.Tabble = Tabble;
            this.maybe_files = maybe_files;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Each path is mapped to an option, and selsom collects the results into one list.
            // Example: three dropped paths where two resolve give a list of two CtFile entries,
            // and both are dropped on the tabble together.
            FSharpList<ctInDbFormat> maybe_cts_in_db_format = ListUtils.selsom<ctInDbFormat>((IEnumerable<FSharpOption<ctInDbFormat>>)ListModule.Map<string, FSharpOption<ctInDbFormat>>((FSharpFunc<string, FSharpOption<ctInDbFormat>>)new mainRec.FilePathToTabbleMapper(), ArrayModule.ToList<string>(this.maybe_files)));
            // TailOrNull is null only for the empty F# list. The drop goes ahead when at least one
            // path resolved.
            if (!(maybe_cts_in_db_format.TailOrNull == null))
            {
                mainRec.onCtsDroppedOnAtomsOrVicev(maybe_cts_in_db_format, FSharpList<phTabble>.Cons(this.Tabble, FSharpList<phTabble>.Empty), this.uid);
                return null;
            }
            // No path resolved, so nothing is written. The diskDetachedOperationNotCompleted popup
            // is shown instead.
            popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.diskDetachedOperationNotCompleted, FSharpList<Tuple<string, ListTopicsFunction>>.Empty);
            return null;
        }
    }

    /// <summary>
    /// Drop handler for the label. It captures the panel whose hint window it hides, the user, the
    /// target tabble and the label itself.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DragEnterTabbleHandler
    {
        public wnd_file_panel FilePanel;

        public userData uid;

        public phTabble Tabble;

        public tabble_text_for_file_item ItemButton;

        public DragEnterTabbleHandler(wnd_file_panel FilePanel, userData uid, phTabble Tabble, tabble_text_for_file_item ItemButton)
        {
            this.FilePanel = FilePanel;
            this.uid = uid;
            this.Tabble = Tabble;
            this.ItemButton = ItemButton;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // Hides the wnd_drag_tabble hint that DragOverImageHandler shows and clears the
            // label's Effect. This runs before any payload check, so it happens for every payload,
            // including an AkDataObject one.
            this.FilePanel.wnd_drag_tabble.Hide();
            this.ItemButton.Effect = null;
            // Payload checks run in a fixed order: AkDataObject first, then DataFormats.FileDrop,
            // then a plain System.String. The first format present decides the branch.
            AkDataObject obj = (AkDataObject)e.Data.GetData(typeof(AkDataObject));
            // An AkDataObject payload is not handled here. e.Handled is set to false so other
            // handlers on the route can process it.
            if (Operators.Equals(obj, null))
            {
                // For FileDrop, GetData returns the dropped full paths as a string array.
                // Resolving and storing them happens later in FileDropAction on the background
                // path.
                string[] file_drp = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (Operators.Equals(file_drp, null))
                {
                    // Neither AkDataObject nor a file list is present, so the last option is a
                    // plain text payload.
                    string null_strings_drp = (string)e.Data.GetData("System.String");
                    // Missing text and text that fails testo_è_un_indirizzo_internet both end in
                    // the same droppednr popup. Only text that passes that test is queued as a
                    // URL.
                    if (object.ReferenceEquals(null_strings_drp, null))
                        popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.droppednr, FSharpList<Tuple<string, ListTopicsFunction>>.Empty);
                    else if (mainSplit2.testo_è_un_indirizzo_internet(null_strings_drp))
                        Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>)new mainRec.UrlDropAction2(this.uid, this.Tabble, (string)null_strings_drp));
                    else
                        popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.droppednr, FSharpList<Tuple<string, ListTopicsFunction>>.Empty);
                }
                else
                    Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>)new mainRec.FileDropAction(this.uid, this.Tabble, file_drp));
                // Every payload other than AkDataObject ends up handled, including the ones
                // rejected with a popup. This stops the drop from reaching other handlers on the
                // route.
                e.Handled = true;
            }
            else
                e.Handled = false;
        }
    }

    /// <summary>
    /// Subscribes a DragEventHandler to the label's DragEnter event and returns null as unit.
    /// </summary>
    [Serializable]
    internal class DragEnterAdder : FSharpFunc<DragEventHandler, Unit>
    {
        public tabble_text_for_file_item ItemButton;

        internal DragEnterAdder(tabble_text_for_file_item ItemButton)
        {
            this.ItemButton = ItemButton;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            ItemButton.DragEnter += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Removes a delegate from the label's DragEnter event. The delegate must equal the one that
    /// was attached.
    /// </summary>
    [Serializable]
    internal class DragEnterRemover : FSharpFunc<DragEventHandler, Unit>
    {
        public tabble_text_for_file_item ItemButton;

        internal DragEnterRemover(tabble_text_for_file_item ItemButton)
        {
            this.ItemButton = ItemButton;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            ItemButton.DragEnter -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback taking object and DragEventArgs to the DragEventHandler shape,
    /// for DragEventHandlerFactory5.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DragEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DragEventForwarder(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Produces a DragEventHandler around a new DragEventForwarder for each callback. Callers must
    /// keep the returned delegate if they need to detach it later.
    /// </summary>
    [Serializable]
    internal class DragEventHandlerFactory5 : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        internal DragEventHandlerFactory5()
        {
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new DragEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Drag-over feedback for the label. It captures the panel's hint window, the tabble whose name
    /// goes into the hint text, and the image to enlarge.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DragOverImageHandler
    {
        public wnd_file_panel FilePanel;

        public phTabble Tabble;

        public Image imgNucleo;

        public DragOverImageHandler(wnd_file_panel FilePanel, phTabble Tabble, Image imgNucleo)
        {
            this.FilePanel = FilePanel;
            this.Tabble = Tabble;
            this.imgNucleo = imgNucleo;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // Uses the same three-step payload check as the drop handler, so the hint appears only
            // for payloads the drop would accept.
            AkDataObject obj = (AkDataObject)e.Data.GetData(typeof(AkDataObject));
            if (Operators.Equals(obj, null))
            {
                string[] file_drp = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (Operators.Equals(file_drp, null))
                {
                    string null_strings_drp = (string)e.Data.GetData("System.String");
                    // No text payload means there is nothing this label accepts, so the event is
                    // left unhandled for other handlers.
                    if (object.ReferenceEquals(null_strings_drp, null))
                        e.Handled = false;
                    else
                    {
                        if (mainSplit2.testo_è_un_indirizzo_internet(null_strings_drp))
                        {
                            e.Handled = true;
                            // For a URL, the image is enlarged and the hint text is set before the
                            // window is shown, so the window never appears with stale text.
                            mainRec.growTabbleImageOnDragOver(this.imgNucleo, null);
                            this.FilePanel.wnd_drag_tabble.text1 = BelmeVan.Resource1.put_url_in_tabble;
                            this.FilePanel.wnd_drag_tabble.Show();
                        }
                        else
                            e.Handled = false;
                    }
                }
                else
                {
                    // A file list is always accepted here. Whether each path resolves on disk is
                    // checked only after the drop.
                    e.Handled = true;
                    mainRec.growTabbleImageOnDragOver(this.imgNucleo, null);
                    // Fills two literal placeholders with String.Replace. "(N)" becomes the file
                    // count formatted with InvariantCulture so the digits are never localized, and
                    // "{T}" becomes the tabble's readable name. Example: three files over a tabble
                    // produce a hint containing "3" and that name. If a placeholder is absent, the
                    // text is left unchanged.
                    this.FilePanel.wnd_drag_tabble.text1 = BelmeVan.Resource1.put_n_files_in_tabble.Replace("(N)", file_drp.Length.ToString(System.Globalization.CultureInfo.InvariantCulture)).Replace("{T}", Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, this.Tabble));
                    this.FilePanel.wnd_drag_tabble.Show();
                }
            }
            else
                e.Handled = false;
        }
    }
}
