/*
 * A window whose code only loads its XAML.
 */
using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Folder synchronisation groups.
    /// </summary>
    public partial class wndManageSyncGroups : Window
    {
        public wndManageSyncGroups()
        {
            InitializeComponent();
        }
    }
}
