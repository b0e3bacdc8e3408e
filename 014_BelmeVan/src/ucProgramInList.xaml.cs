using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// A program of the "open with" list; Tag holds its data.
    /// </summary>
    public partial class ucProgramInList : UserControl
    {
        public ucProgramInList()
        {
            InitializeComponent();
        }
    }
}
