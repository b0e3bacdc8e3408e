using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Name and version of the program.
    /// </summary>
    public partial class ucSubMenuInfo : UserControl
    {
        public ucSubMenuInfo()
        {
            InitializeComponent();
            lblVersion.Text = Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
        }

        /// <summary>
        /// Shows the information in a modal window.
        /// </summary>
        public static void showInWindow()
        {
            new Window { Content = new ucSubMenuInfo(), SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize, WindowStartupLocation = WindowStartupLocation.CenterScreen }.ShowDialog();
        }
    }
}
