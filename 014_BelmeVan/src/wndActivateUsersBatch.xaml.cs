using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Activation of several users with a list of keys.
    /// </summary>
    public partial class wndActivateUsersBatch : Window
    {
        public wndActivateUsersBatch()
        {
            InitializeComponent();
        }
    }
}
