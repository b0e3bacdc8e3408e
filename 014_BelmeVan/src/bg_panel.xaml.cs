/*
 * User control whose constructor loads its XAML layout; its properties hand one image and four
 * rectangles, named by side suffixes, to code outside the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for bg_panel.xaml
    /// </summary>
    public partial class bg_panel : UserControl
    {
        public Image img { get { return this.img1; } }
        public Rectangle rect_r { get { return this.rect_r1; } }
        public Rectangle rect_l { get { return this.rect_l1; } }
        public Rectangle rect_t { get { return this.rect_t1; } }
        public Rectangle rect_b { get { return this.rect_b1; } }
        
        public bg_panel()
        {
            InitializeComponent();
        }
    }
}
