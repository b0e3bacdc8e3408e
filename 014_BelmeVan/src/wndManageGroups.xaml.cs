using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// The user's groups, with the members of the selected one; a group can be created or deleted.
    /// </summary>
    public partial class wndManageGroups : Window
    {
        public wndManageGroups()
        {
            InitializeComponent();
        }
    }
}
