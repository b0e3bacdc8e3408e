using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Registration: serial, edition, expiry; the licence code fills it and wires its buttons.
    /// </summary>
    public partial class wnd_register : Window
    {
        public wnd_register()
        {
            InitializeComponent();
        }
    }
}
