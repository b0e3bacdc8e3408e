/*
 * User control exposing a rectangle and a text block through properties, plus a public cat field
 * of type categOptWithData that the constructor leaves at its default for callers to fill.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Markup;
using static Tabbles_decl;
using Microsoft.FSharp.Core;

namespace BelmeVan
{
	/// <summary>
	/// Interaction logic for cat_combo_item_color_option.xaml
	/// </summary>
    public partial class cat_combo_item_color_option : UserControl
	{
        public categOptWithData cat;

        public Rectangle rect { get { return this.rect1; } }
        public TextBlock lbl { get { return this.lbl1; } }
		public cat_combo_item_color_option()
		{
			this.InitializeComponent();

		}
	}
}
