using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Shown at start while the database server is not reachable.
    /// </summary>
    public partial class wndStartupSqlServerNotReady : Window
    {
        public wndStartupSqlServerNotReady()
        {
            InitializeComponent();
        }
    }
}
