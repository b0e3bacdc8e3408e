/*
 * Shows one popup window and keeps g_visible_popups, the list of popups on screen, up to date. It
 * reads that shared list to find where the new window goes, then adds the window to it. The width
 * comes from a letter count, and the height comes from a measure pass done before Show. A
 * one-frame animation acts as the timer that starts the fade.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;

public static partial class popupBeforeDb
{
    internal partial class PopupShowContext
    {
        /// <summary>
        /// Sizes the popup to its text, stacks it above the visible popups at the bottom right of
        /// the work area, wires its click, close and hover handlers, shows it and lets it fade out
        /// after the display duration.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            // Example: tag names with 20 letters and action labels with 15 give 35, and a
            // 40-letter title raises this to 40, so the width is 7 × 40 = 280, clamped up to 300;
            // at 100 letters the width would be 700, clamped down to 520.
            int letters = Math.Max(getNumberOfLettersInTabbleNames.Invoke(null) + actions.Sum(a => new ActionLabelLengthGetter().Invoke(a)), titolo.Length);
            po.Width = Math.Min(520.0, Math.Max(300.0, 7.0 * letters));
            po.SizeToContent = SizeToContent.Height;
            po.Topmost = true;
            po.ShowActivated = false;
            po.MouseEnter += new PopupCloseHoverOnHandler(po).Invoke;
            po.MouseLeave += new PopupCloseHoverOffHandler(po).Invoke;
            po.border1.MouseLeftButtonDown += new PopupClickHandler(actionWhenClickPopup, po).Invoke;
            po.btn_close.PreviewMouseLeftButtonDown += new PopupDismissClickHandler(po).Invoke;
            // Measuring at the fixed width with unlimited height gives DesiredSize.Height before
            // the window is shown, which the Top calculation needs.
            po.Measure(new Size(po.Width, double.PositiveInfinity));
            Rect area = SystemParameters.WorkArea;
            // The heights of the popups already visible are added up, so the new one is placed
            // above all of them.
            double below = g_visible_popups.Sum(p => new PopupHeightGetter().Invoke(p));
            po.Left = area.Right - po.Width - 5.0;
            po.Top = area.Bottom - below - po.DesiredSize.Height - 5.0;
            // The window joins the list before Show, so a popup opened next stacks above this one.
            g_visible_popups = FSharpList<wnd_popup>.Cons(po, g_visible_popups);
            po.Show();
            // A long popup lasts 12 seconds, a normal one 7 seconds and any other duration 4
            // seconds.
            double seconds = duration.Equals(PopupDuration.DurLong) ? 12.0 : duration.Equals(PopupDuration.DurNormal) ? 7.0 : 4.0;
            var an = new DoubleAnimationUsingKeyFrames();
            // A single discrete key frame holds the opacity at 1 until that time, then Completed
            // fires the fade handler.
            an.KeyFrames.Add(new DiscreteDoubleKeyFrame(1.0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(seconds))));
            an.Completed += new FadeOutPopupHandler(po).Invoke;
            po.BeginAnimation(UIElement.OpacityProperty, an);
            return null;
        }
    }
}
