using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Small progress window.
    /// </summary>
    public partial class wndFloatingProgress : Window
    {
        public wndFloatingProgress()
        {
            InitializeComponent();
        }
    }
}
