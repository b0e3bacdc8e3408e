using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Name of a new synchronisation group.
    /// </summary>
    public partial class wndNewSyncGroup : Window
    {
        public wndNewSyncGroup()
        {
            InitializeComponent();
        }
    }
}
