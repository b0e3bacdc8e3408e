using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Progress of the search for moved files.
    /// </summary>
    public partial class wnd_searching_for_moved_files : Window
    {
        public wnd_searching_for_moved_files()
        {
            InitializeComponent();
        }
    }
}
