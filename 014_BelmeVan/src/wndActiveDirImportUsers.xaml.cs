using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Users of a directory domain to import.
    /// </summary>
    public partial class wndActiveDirImportUsers : Window
    {
        public wndActiveDirImportUsers()
        {
            InitializeComponent();
        }
    }
}
