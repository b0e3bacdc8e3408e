/*
 * A file-panel entry that shows one fixed text message; uiel hands the control itself to code that
 * works with i_file_panel_item.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for file_panel_info_message.xaml
    /// </summary>
    public partial class file_panel_info_message : UserControl, i_file_panel_item
    {
        public UIElement uiel
        {
            get
            {
                return this;
            }
        }

        public file_panel_info_message(string text)
        {
            InitializeComponent();
            // The text is set once here, and nothing exposes a way to change it later.
            this.txt1.Text = text;
        }
    }
}
