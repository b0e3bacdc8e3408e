using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// A user in a sharing group: member and administrator flags.
    /// </summary>
    public partial class ucGroupUser : UserControl
    {
        public ucGroupUser()
        {
            InitializeComponent();
        }
    }
}
