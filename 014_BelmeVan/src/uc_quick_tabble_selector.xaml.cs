using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Search box and tabble lists of the quick dialogs (quick open, quick tag, bookmark); the
    /// sort choices sit in the btnMoreOptions popup.
    /// </summary>
    public partial class uc_quick_tabble_selector : UserControl
    {
        public uc_quick_tabble_selector()
        {
            InitializeComponent();
        }
    }
}
