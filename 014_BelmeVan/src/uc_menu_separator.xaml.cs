using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for uc_menu_separator.xaml
    /// </summary>
    public partial class uc_menu_separator : UserControl
    {
        /// <summary>
        /// Loads a single Separator with a margin of 2 above and below.
        /// </summary>
        public uc_menu_separator()
        {
            InitializeComponent();
        }
    }
}
