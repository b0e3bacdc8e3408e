using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Synchronisation groups of a folder.
    /// </summary>
    public partial class wndFolderSynchronization : Window
    {
        public wndFolderSynchronization()
        {
            InitializeComponent();
        }
    }
}
