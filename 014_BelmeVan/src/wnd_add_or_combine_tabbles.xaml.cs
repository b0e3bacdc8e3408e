using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Quick tag: tabbles to add to the selected files.
    /// </summary>
    public partial class wnd_add_or_combine_tabbles : Window
    {
        public wnd_add_or_combine_tabbles()
        {
            InitializeComponent();
        }

        public uc_quick_tabble_selector ts => tabble_selector1;
    }
}
