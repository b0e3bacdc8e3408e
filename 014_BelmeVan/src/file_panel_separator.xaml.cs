/*
 * A labelled separator entry for the file panel: the constructor sets its caption, and
 * set_margin_top later changes only the space above that caption.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for file_panel_separator.xaml
    /// </summary>
    public partial class file_panel_separator : UserControl, i_file_panel_item
    {
        public file_panel_separator(string testo)
        {
            InitializeComponent();
            this.txt1.Text = testo;
            // Only an exact empty string collapses the caption; text made only of spaces keeps it
            // laid out.
            if (testo == "")
                this.txt1.Visibility = Visibility.Collapsed;
        }

        public UIElement uiel
        {
            get
            {
                return this;
            }
        }

        public void set_margin_top(double m)
        {
            // Left 2, right 0 and bottom 4 stay fixed; for example, m = 10 gives Thickness(2, 10,
            // 0, 4).
            this.txt1.Margin = new Thickness(2, m, 0, 4);
        }
    }
}
