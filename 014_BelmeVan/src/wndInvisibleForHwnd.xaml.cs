using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Hidden window whose handle receives the system messages.
    /// </summary>
    public partial class wndInvisibleForHwnd : Window
    {
        public wndInvisibleForHwnd()
        {
            InitializeComponent();
        }
    }
}
