/*
 * A toolbar button made of an image and a label in a stack panel. The control properties let
 * callers set the icon and the layout, and Text writes only the label's content.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for toolbar_button.xaml
    /// </summary>
    public partial class toolbar_button : UserControl
    {
        public toolbar_button()
        {
            InitializeComponent();
        }

        public StackPanel sp
        {
            get
            {
                return this.sp1;
            }
        }

        public Label lab
        {
            get
            {
                return this.lab1;
            }
        }

        public Image img
        {
            get
            {
                return this.img1;
            }
        }

        /// <summary>
        /// Write-only: there is no getter, so read lab.Content instead.
        /// </summary>
        public string Text
        {
            set
            {
                this.lab1.Content = value;
            }
        }
    }
}
