using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// History of the rules applied.
    /// </summary>
    public partial class wndAppliedRules : Window
    {
        public wndAppliedRules()
        {
            InitializeComponent();
        }
    }
}
