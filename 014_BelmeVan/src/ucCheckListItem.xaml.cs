using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// A ticked entry of a list; Tag holds its data.
    /// </summary>
    public partial class ucCheckListItem : UserControl
    {
        public ucCheckListItem()
        {
            InitializeComponent();
        }
    }
}
