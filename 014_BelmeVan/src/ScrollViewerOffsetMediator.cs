/*
 * Gives animations a target for scrolling: a storyboard animates VerticalOffset or
 * HorizontalOffset on the mediator, and each change is passed on by the property-changed callback
 * to the ScrollViewer held in ScrollViewer. Set ScrollViewer first, because a change made while it
 * is null is dropped by the null-conditional call and is not replayed later. The file also
 * declares routed commands for page-by-page scrolling.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BelmeVan
{
    /// <summary>
    /// ScrollViewer's offsets cannot be animated; this element holds animatable offsets and
    /// scrolls its ScrollViewer to them whenever they change.
    /// </summary>
    public class ScrollViewerOffsetMediator : FrameworkElement
    {
        public static readonly DependencyProperty ScrollViewerProperty =
            DependencyProperty.Register("ScrollViewer", typeof(ScrollViewer), typeof(ScrollViewerOffsetMediator));

        /// <summary>
        /// The callback runs only when the value really changes, so setting the same offset twice
        /// scrolls once. With the default 0.0, asking a fresh mediator for offset 0 scrolls
        /// nothing, even if the viewer was moved by other means.
        /// </summary>
        public static readonly DependencyProperty VerticalOffsetProperty =
            DependencyProperty.Register("VerticalOffset", typeof(double), typeof(ScrollViewerOffsetMediator),
                new PropertyMetadata(0.0, (d, e) => ((ScrollViewerOffsetMediator)d).ScrollViewer?.ScrollToVerticalOffset((double)e.NewValue)));

        public static readonly DependencyProperty HorizontalOffsetProperty =
            DependencyProperty.Register("HorizontalOffset", typeof(double), typeof(ScrollViewerOffsetMediator),
                new PropertyMetadata(0.0, (d, e) => ((ScrollViewerOffsetMediator)d).ScrollViewer?.ScrollToHorizontalOffset((double)e.NewValue)));

        public ScrollViewer ScrollViewer
        {
            get => (ScrollViewer)GetValue(ScrollViewerProperty);
            set => SetValue(ScrollViewerProperty, value);
        }

        public double VerticalOffset
        {
            get => (double)GetValue(VerticalOffsetProperty);
            set => SetValue(VerticalOffsetProperty, value);
        }

        public double HorizontalOffset
        {
            get => (double)GetValue(HorizontalOffsetProperty);
            set => SetValue(HorizontalOffsetProperty, value);
        }
    }

    /// <summary>
    /// Page scrolling with an animation; the file panel binds them on its scrollers.
    /// </summary>
    public static class ScrollCommands
    {
        /// <summary>
        /// Only Page Down and Page Up carry key gestures, so a binding of them reacts to those
        /// keys; the left and right commands have no gesture.
        /// </summary>
        public static readonly RoutedUICommand PageDownSmooth = new RoutedUICommand("Page down", "PageDownSmooth", typeof(ScrollCommands),
            new InputGestureCollection { new KeyGesture(Key.PageDown) });
        public static readonly RoutedUICommand PageUpSmooth = new RoutedUICommand("Page up", "PageUpSmooth", typeof(ScrollCommands),
            new InputGestureCollection { new KeyGesture(Key.PageUp) });
        public static readonly RoutedUICommand PageLeftSmooth = new RoutedUICommand("Page left", "PageLeftSmooth", typeof(ScrollCommands));
        public static readonly RoutedUICommand PageRightSmooth = new RoutedUICommand("Page right", "PageRightSmooth", typeof(ScrollCommands));
    }
}
