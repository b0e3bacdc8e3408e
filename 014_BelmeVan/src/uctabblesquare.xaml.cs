/*
 * Square tabble user control that exposes its rect1 rectangle and imgPlus1 image to calling code
 * through the rect and imgPlus properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for ucTabbleSquare.xaml
    /// </summary>
    public partial class ucTabbleSquare : UserControl
    {
        public ucTabbleSquare()
        {
            InitializeComponent();
        }

        public System.Windows.Shapes.Rectangle rect { get { return this.rect1; } }
        public Image imgPlus { get { return this.imgPlus1; } }
    }
}
