using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for toolbar_separator.xaml
    /// </summary>
    public partial class toolbar_separator : UserControl
    {
        /// <summary>
        /// Just a one-pixel gray vertical line; no logic behind it.
        /// </summary>
        public toolbar_separator()
        {
            InitializeComponent();
        }
    }
}
