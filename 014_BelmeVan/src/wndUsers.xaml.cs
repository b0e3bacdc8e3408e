using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Users of the organisation, with search and import from the directory, and the rights and
    /// groups of the selected users.
    /// </summary>
    public partial class wndUsers : Window
    {
        public wndUsers()
        {
            InitializeComponent();
        }
    }
}
