/*
 * User control exposing a rectangle and a text block through properties, plus a public integer cat
 * that callers set themselves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Markup;

namespace BelmeVan
{
	/// <summary>
	/// Interaction logic for cat_combo_item_color.xaml
	/// </summary>
    public partial class cat_combo_item_color : UserControl
	{
        public int cat;
        public Rectangle rect { get { return this.rect1; } }
        public TextBlock lbl { get { return this.lbl1; } }
		public cat_combo_item_color()
		{
			this.InitializeComponent();

		}
	}
}
