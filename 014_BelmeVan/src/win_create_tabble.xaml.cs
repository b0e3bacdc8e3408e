/*
 * A dialog that closes with a true result when the create button is clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// New tabble: name, colour, options.
    /// </summary>
    public partial class win_create_tabble : Window
    {
        public win_create_tabble()
        {
            InitializeComponent();
        }

        private void btn_create_Click(object sender, RoutedEventArgs e)
        {
            // On a window shown with ShowDialog, setting DialogResult closes it and makes
            // ShowDialog return true.
            DialogResult = true;
        }
    }
}
