/*
 * User control whose constructor loads its XAML layout; two properties give outside code the wrap
 * panel and the activate button defined in that layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using System.Windows.Threading;
using static Tabbles_decl;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.IO;
using Microsoft.Win32;
using System.Xml.Serialization;

using Path = System.IO.Path;
using Rectangle = System.Windows.Shapes.Rectangle;
using Point = System.Windows.Point;
using MessageBox = System.Windows.MessageBox;

namespace BelmeVan
{
	/// <summary>
	/// Interaction logic for combo.xaml
	/// </summary>
	public partial class combo : UserControl
	{
		public combo()
		{ 
			// Creates wp1 and btn_activate1, so wp and btn_activate hold them only after
			// construction finishes.
			this.InitializeComponent();
		}

        public WrapPanel wp { get { return this.wp1; } }
        public Button btn_activate { get { return this.btn_activate1; } }
	}
}
