using System.Windows.Controls;
using static Tabbles_decl;

namespace BelmeVan
{
    /// <summary>
    /// A background task with its progress bar.
    /// </summary>
    public partial class ucTaskListItem : UserControl
    {
        public ucTaskListItem()
        {
            InitializeComponent();
        }

        public task Task { get; set; }

        public string Text { set => lbl.Text = value; }
    }
}
