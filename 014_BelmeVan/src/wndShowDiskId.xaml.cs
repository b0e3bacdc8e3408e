using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Identity of the disk holding a file.
    /// </summary>
    public partial class wndShowDiskId : Window
    {
        public wndShowDiskId()
        {
            InitializeComponent();
        }
    }
}
