using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for toolbar_tabbles.xaml
    /// </summary>
    public partial class toolbar_tabbles : UserControl
    {
        /// <summary>
        /// Its horizontal panel starts empty; this class adds nothing.
        /// </summary>
        public toolbar_tabbles()
        {
            InitializeComponent();
        }
    }
}
