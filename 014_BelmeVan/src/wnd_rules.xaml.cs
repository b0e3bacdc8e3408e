/*
 * A window that only loads its XAML and does nothing more here.
 */
using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Auto-tagging rules.
    /// </summary>
    public partial class wnd_rules : Window
    {
        public wnd_rules()
        {
            InitializeComponent();
        }
    }
}
