using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// A question with two answers.
    /// </summary>
    public partial class wndGenericDialog : Window
    {
        public wndGenericDialog()
        {
            InitializeComponent();
        }
    }
}
