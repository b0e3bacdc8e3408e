using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for cm_view_tabbles.xaml
    /// </summary>
	public partial class cm_view_tabbles : UserControl
	{
		/// <summary>
		/// The markup holds only an empty grid, and this class adds nothing.
		/// </summary>
		public cm_view_tabbles()
		{
			this.InitializeComponent();
		}
	}
}
