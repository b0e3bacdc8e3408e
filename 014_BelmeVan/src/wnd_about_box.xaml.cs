using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Version and registration information.
    /// </summary>
    public partial class wnd_about_box : Window
    {
        public wnd_about_box()
        {
            InitializeComponent();
        }
    }
}
