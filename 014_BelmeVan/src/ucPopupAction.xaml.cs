using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// An action link of a popup.
    /// </summary>
    public partial class ucPopupAction : UserControl
    {
        public ucPopupAction()
        {
            InitializeComponent();
        }
    }
}
