using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Login to the database server.
    /// </summary>
    public partial class wndLogin : Window
    {
        public wndLogin()
        {
            InitializeComponent();
        }
    }
}
