/*
 * A panel that holds a tree view and a close label, exposed as tv and lblClose so other code can
 * fill the tree and react to the close label.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for ucCombinableChildren.xaml
    /// </summary>
    public partial class ucCombinableChildren : UserControl
    {
        public ucCombinableChildren()
        {
            InitializeComponent();
        }

        public TreeView tv
        {
            get
            {
                return this.tv1;
            }
        }

        public TextBlock lblClose
        {
            get
            {
                return this.lblClose1;
            }
        }
    }
}
