using System.Windows.Controls;
using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for ucTooltipCombine.xaml
    /// </summary>
    public partial class ucTooltipCombine : UserControl
    {
        /// <summary>
        /// Loads the empty Grid layout from the XAML. This tooltip has no other code.
        /// </summary>
        public ucTooltipCombine()
        {
            InitializeComponent();
        }
    }
}
