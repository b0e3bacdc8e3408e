using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for ucTooltipOpen.xaml
    /// </summary>
    public partial class ucTooltipOpen : UserControl
    {
        /// <summary>
        /// Loads the empty Grid layout from the XAML. This tooltip has no other code.
        /// </summary>
        public ucTooltipOpen()
        {
            InitializeComponent();
        }
    }
}
