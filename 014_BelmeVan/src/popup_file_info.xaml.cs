using System.Windows.Controls.Primitives;

namespace BelmeVan
{
    /// <summary>
    /// Details of a file row: name, folder, tabbles, size and modification date.
    /// </summary>
    public partial class popup_file_info : Popup
    {
        public popup_file_info()
        {
            InitializeComponent();
        }
    }
}
