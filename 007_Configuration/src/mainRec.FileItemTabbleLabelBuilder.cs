/*
 * Builds the clickable label shown for a tabble on a file item in the file panel, and wires its
 * mouse and drag events. TabbleBuilder.Invoke creates a tabble_text_for_file_item and gives it an
 * icon, either from the panel's bitmap cache or from CreateTabbleImage. It then registers each
 * handler through RuntimeHelpers.CreateEvent, which takes an add function, a remove function and a
 * factory that turns a curried F# callback into a WPF delegate. The drag-leave classes in this
 * file follow that pattern, and their handler resets the icon and hides the panel's drag window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    /// <summary>
    /// Serves as the add function for CreateEvent by attaching the given delegate to the label's
    /// DragLeave event. It returns null, which stands for F# unit.
    /// </summary>
    internal class DragLeaveSubscriber : FSharpFunc<DragEventHandler, Unit>
    {
        public tabble_text_for_file_item Target;

        internal DragLeaveSubscriber(tabble_text_for_file_item target)
        {
            this.Target = target;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            Target.DragLeave += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Serves as the matching remove function, detaching the same delegate from DragLeave on the
    /// same label.
    /// </summary>
    internal class DragLeaveUnsubscriber : FSharpFunc<DragEventHandler, Unit>
    {
        public tabble_text_for_file_item Target;

        internal DragLeaveUnsubscriber(tabble_text_for_file_item target)
        {
            this.Target = target;
        }

        public override Unit Invoke(DragEventHandler eventDelegate)
        {
            Target.DragLeave -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback, which takes the sender and then the event args, into a method
    /// that can be bound as a DragEventHandler.
    /// </summary>
    internal sealed class DragCallbackInvoker
    {
        public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

        public DragCallbackInvoker(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            // InvokeFast applies both arguments in one call instead of first building a partial
            // application on the sender.
            FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    /// <summary>
    /// Serves as the factory that CreateEvent uses to build a DragEventHandler from an F# callback.
    /// Each call wraps the callback in a new DragCallbackInvoker.
    /// </summary>
    internal class DragHandlerFactory2 : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
    {
        internal DragHandlerFactory2()
        {
        }

        public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback)
        {
            return new DragEventHandler(new DragCallbackInvoker(callback).Invoke);
        }
    }

    /// <summary>
    /// Handles drag-leave on a label by clearing any transform set on its icon and hiding the file
    /// panel's drag-tabble window.
    /// </summary>
    internal sealed class DragEnterHideWindow
    {
        public wnd_file_panel FilePanel;
        public Image imgNucleo;

        public DragEnterHideWindow(wnd_file_panel filePanel, Image imgNucleo)
        {
            this.FilePanel = filePanel;
            this.imgNucleo = imgNucleo;
        }

        internal void Invoke(object sender, DragEventArgs e)
        {
            imgNucleo.RenderTransform = null;
            FilePanel.wnd_drag_tabble.Hide();
        }
    }

    /// <summary>
    /// Maps a tabble with its init data to a finished label for the file panel. The panel, the
    /// format passed to the canvas choice and the user are captured at construction and shared by
    /// every label this instance builds.
    /// </summary>
    internal class TabbleBuilder : FSharpFunc<logicalTabbleWithInitData, ISelectableTabble>
    {
        public wnd_file_panel FilePanel;
        public ctInDbFormat TabbleFormat;
        public userData uid;

        internal TabbleBuilder(wnd_file_panel filePanel, ctInDbFormat tabbleFormat, userData uid)
        {
            this.FilePanel = filePanel;
            this.TabbleFormat = tabbleFormat;
            this.uid = uid;
        }

        public override ISelectableTabble Invoke(logicalTabbleWithInitData lti)
        {
            wnd_file_panel fp = FilePanel;
            phTabble tabble = lti.ltiLt;
            initTabbleElementData initData = lti.ltiDat;
            Tabbles_decl.color textColor = initData.uiuTextColor;
            System.Windows.Media.Color main_att_color = System.Windows.Media.Color.FromRgb(0, 0, 0);
            // Black at alpha 170 of 255, about 67% opaque, gives a dimmed text colour.
            System.Windows.Media.Color peripheral_att_color = System.Windows.Media.Color.FromArgb(170, main_att_color.R, main_att_color.G, main_att_color.B);
            // The second argument is true when any entry in fp.sas satisfies MatchesTabbleFilter
            // for this tabble.
            tabble_text_for_file_item but = new tabble_text_for_file_item(
                tabble,
                SeqModule.Exists<ActiveTabbleEntry>(new MatchesTabbleFilter(tabble), fp.sas),
                what_canvas_to_put_tabble_into.NewWctpti_file_panel(TabbleFormat),
                peripheral_att_color,
                labParentsForMoving.LpNotAvailable,
                initData);
            but.AllowDrop = true;

            Image imgNucleo;
            // A cached bitmap is shown at a fixed 16 by 16 size. IsHitTestVisible is false so the
            // image takes no mouse input itself.
            if (fp.bmpCache.ContainsKey(tabble))
            {
                RenderTargetBitmap rtb = fp.bmpCache[tabble];
                Image cachedImage = new Image();
                cachedImage.IsHitTestVisible = false;
                cachedImage.Source = rtb;
                cachedImage.Width = 16.0;
                cachedImage.Height = 16.0;
                cachedImage.Stretch = Stretch.Uniform;
                but.gr.Children.Add(cachedImage);
                imgNucleo = cachedImage;
            }
            else
            {
                // On a cache miss, CreateTabbleImage builds the icon. Both branches leave
                // imgNucleo set, which the drag handlers below need.
                imgNucleo = CreateTabbleImage(fp, uid, tabble, textColor, but, null);
            }
            // A centre origin makes any render transform applied to the icon pivot around its
            // middle.
            imgNucleo.RenderTransformOrigin = new Point(0.5, 0.5);
            but.lbl.Foreground = new SolidColorBrush(peripheral_att_color);

            Border border = but.border_click;
            // The three mouse handlers attach to the label's border_click element rather than to
            // the label itself.
            RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(
                new BorderEventBinder(border),
                new LeftMouseDownRemover(border),
                new LeftMouseDownHandlerFactory())
                .AddHandler(new MouseButtonEventHandler(new MouseButtonDownHandler(fp, uid, but).Invoke));

            border = but.border_click;
            RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(
                new MouseEnterAdder(border),
                new MouseEnterRemover(border),
                new MouseEnterHandlerFactory())
                .AddHandler(new MouseEventHandler(new MouseMoveHandler(but).Invoke));

            border = but.border_click;
            RuntimeHelpers.CreateEvent<MouseEventHandler, MouseEventArgs>(
                new MouseLeaveAdder(border),
                new MouseLeaveRemover(border),
                new MouseLeaveHandlerFactory())
                .AddHandler(new MouseEventHandler(new MouseOverHandler(but).Invoke));

            // The drag handlers attach to the label, which accepts drops because AllowDrop is set
            // above. This handler receives the panel, the user, the tabble and the label.
            RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>(
                new DragEnterSubscriber(but),
                new DragEnterUnsubscriber(but),
                new DragEnterHandlerFactory())
                .AddHandler(new DragEventHandler(new DragEnterTabbleHandler(fp, uid, tabble, but).Invoke));

            // This handler receives the icon image, so it can act on the same image that the
            // drag-leave handler resets.
            RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>(
                new DragEnterAdder(but),
                new DragEnterRemover(but),
                new DragEventHandlerFactory5())
                .AddHandler(new DragEventHandler(new DragOverImageHandler(fp, tabble, imgNucleo).Invoke));

            // Uses the drag-leave adder, remover and factory defined above, with
            // DragEnterHideWindow as the handler.
            RuntimeHelpers.CreateEvent<DragEventHandler, DragEventArgs>(
                new DragLeaveSubscriber(but),
                new DragLeaveUnsubscriber(but),
                new DragHandlerFactory2())
                .AddHandler(new DragEventHandler(new DragEnterHideWindow(fp, imgNucleo).Invoke));

            // The label text uses the readable-name option for folder tabbles.
            but.lbl.Text = Misc.stringOfTabbleWithInitData2(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, lti);
            return but;
        }
    }
}
