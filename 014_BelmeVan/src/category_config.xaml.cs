/*
 * User control whose constructor loads its XAML layout; properties give outside code a create
 * button, a name text box, a color picker and a create label under shorter names than the
 * generated fields.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;

using System.Windows.Threading;
using static Tabbles_decl;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.IO;
using System.Xml.Serialization;

using Path = System.IO.Path;
using Rectangle = System.Windows.Shapes.Rectangle;
using Point = System.Windows.Point;
using MessageBox = System.Windows.MessageBox;

namespace BelmeVan
{
    public partial class category_config : UserControl
    {

        public Button btn_create { get { return this.btn_create_category1; } }
        public TextBox txt_name { get { return this.tbox_cat_name1; } }
        /// <summary>
        /// Written fully qualified because no using directive here imports the toolkit namespace.
        /// </summary>
        public Xceed.Wpf.Toolkit.ColorPicker colorPicker { get { return this.colorPicker1; } }

        public TextBlock lbl_create { get { return this.lbl_create1; } }

        public category_config()
        {
            // Builds the elements these properties return, so they are usable only after
            // construction.
            InitializeComponent();
        }

    }
}
