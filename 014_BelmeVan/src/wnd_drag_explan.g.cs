#pragma warning disable 1591

namespace BelmeVan {
    
    /// <summary>
    /// wnd_drag_explan
    /// </summary>
    public partial class wnd_drag_explan : System.Windows.Window {
        
        public wnd_drag_explan() {
            this.InitializeComponent();
        }
        
        public string text1 {
            set {
                lbl1.Text = value;
                lbl2.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        
        public string text2 {
            set {
                lbl1.Text = value;
                lbl2.Text = Resource1.ctrlToCopy;
                lbl2.Visibility = System.Windows.Visibility.Visible;
            }
        }

    }
}

#pragma warning restore 1591
