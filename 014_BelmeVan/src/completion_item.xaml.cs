/*
 * Code-behind for a user control; this part defines only a constructor, which calls
 * InitializeComponent to build the elements declared in the matching XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Microsoft.Win32;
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
    /// <summary>
    /// Interaction logic for completion_item.xaml
    /// </summary>
    public partial class completion_item : UserControl
    {
        public completion_item()
        {
            // Must run before the control's named elements are used.
            InitializeComponent();
        }
    }
}
