#pragma warning disable 1591

namespace BelmeVan {
    
    /// <summary>
    /// wnd_crash
    /// </summary>
    public partial class wnd_crash : System.Windows.Window {
        
        public wnd_crash()
        {
            this.InitializeComponent();
        }
        
        public System.Windows.Controls.TextBox txt {
            get {
                return txt1;
            }
        }
        
        public System.Windows.Controls.Button btn_close {
            get {
                return btn_exit1;
            }
        }
        
        public System.Windows.Controls.Button btn_copy_clip {
            get {
                return btn_copy_clip1;
            }
        }
        
        private void btn_copy_clip1_Click(object sender, System.Windows.RoutedEventArgs e) {
            txt.Focus();
            System.Windows.Input.Keyboard.Focus(txt);
            txt.SelectAll();
        }

        private void btn_exit1_Click(object sender, System.Windows.RoutedEventArgs e) {
            
            this.Close();
            
        }
        
        private void lblGetSatisfaction1_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Tabbles_decl.openUrlInBrowserSafe("http://getsatisfaction.com/tabbles/problems/common");
        }
        
    }
}

#pragma warning restore 1591
