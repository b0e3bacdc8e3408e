using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Users of the organisation, with search and import from the directory.
    /// </summary>
    public partial class wndUsers : Window
    {
        public wndUsers()
        {
            InitializeComponent();
        }
    }
}
