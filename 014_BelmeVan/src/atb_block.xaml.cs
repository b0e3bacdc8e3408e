/*
 * User control whose constructor loads its XAML layout; read-only properties hand two images, a
 * stack panel and a path from that layout to outside code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using static Tabbles_decl;
using Microsoft.FSharp.Collections;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for atb_block.xaml
    /// </summary>
    public partial class atb_block : UserControl
    {
        public Image img_minus { get { return this.img_minus1; } }
        public Image img_plus { get { return this.img_plus1; } }
        public StackPanel sp { get { return this.sp1; } }
        public Path pathRightArrow { get { return this.pathRightArrow1; } }

        public atb_block()
        {
            // Creates the named elements, so the properties return them only after the constructor
            // has run.
            InitializeComponent();
        }
    }
}
