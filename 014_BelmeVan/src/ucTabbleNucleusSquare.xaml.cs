/*
 * Implements ITabbleNucleus over the elements of its XAML in the same way as the round nucleus. It
 * has no ball and no plus image, so those two getters return null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BelmeVan
{
    public partial class ucTabbleNucleusSquare : UserControl, ITabbleNucleus
    {
        public ucTabbleNucleusSquare()
        {
            InitializeComponent();
        }

        public Color itnColor { set => nucleus.Fill = new SolidColorBrush(value); }
        public Brush itnTextBrush { set => txtShort.Foreground = value; }
        public TileBrush itnBrushIcon { set => icon.Fill = value; }
        public bool itnIconVisible { set => icon.Visibility = value ? Visibility.Visible : Visibility.Hidden; }
        public string itnText { set => txtShort.Text = value; }
        /// <summary>
        /// Callers get null here and from itnImgPlus, so code written against ITabbleNucleus must
        /// check for it.
        /// </summary>
        public ucTabbleBall itnBall => null;
        public Image itnImgPlus => null;
        public ScaleTransform itnLayoutTransformScaleWholeNucleus => scaleWhole;
        /// <summary>
        /// The selection circle shows while selected; ucTabbleSide animates its scale.
        /// </summary>
        public bool itnSelected { set => selectionCircle.Visibility = value ? Visibility.Visible : Visibility.Hidden; }
        public Shape itnMouseSensitiveNucleus => nucleus;
        public ScaleTransform itnRenderTransformScaleSelectionCircle => scaleSelection;
        public FrameworkElement itnFwel => this;
        /// <summary>
        /// Collapsed removes the hand from the layout, while the icon and the selection circle use
        /// Hidden and keep their space.
        /// </summary>
        public bool itnHandVisible { set => imgHand.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
    }
}
