using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// A group in the users window (its name in lblUserId): whether the selected users are its
    /// members and administrators, in between when only some of them are.
    /// </summary>
    public partial class ucGroupUser : UserControl
    {
        public ucGroupUser()
        {
            InitializeComponent();
        }
    }
}
