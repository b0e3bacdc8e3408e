using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// The list of the program's languages; OK (or a double click) closes it with the chosen one
    /// selected.
    /// </summary>
    public partial class wndChooseLanguage : Window
    {
        public wndChooseLanguage()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (lbLanguages.SelectedItem != null)
                DialogResult = true;
        }
    }
}
