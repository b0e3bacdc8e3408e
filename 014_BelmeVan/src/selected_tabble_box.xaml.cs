/*
 * User control that loads its XAML layout and exposes three named elements of it through read-only
 * properties.
 */
using System.Windows;
using System.Windows.Controls;
using BelmeVan;


namespace BelmeVan {
    public partial class selected_tabble_box : UserControl {

        /// <summary>
        /// InitializeComponent fills the named element fields that the properties below return.
        /// </summary>
        public selected_tabble_box() //constructor

        { InitializeComponent(); } 


        public Button btn_combine {get{return this.btn_combine1;}}

        public Button btn_menu    {get{return this.btn_menu1;}}

        public Border border_for_drag  {get{return this.border_for_drag1;}}

    }
}
