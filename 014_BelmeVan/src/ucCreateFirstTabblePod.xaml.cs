using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Placeholder inviting to create the first tabble.
    /// </summary>
    public partial class ucCreateFirstTabblePod : UserControl
    {
        public ucCreateFirstTabblePod()
        {
            InitializeComponent();
        }
    }
}
