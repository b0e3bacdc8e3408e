#pragma warning disable 1591

namespace BelmeVan {
    
    /// <summary>
    /// wnd_files_not_found
    /// </summary>
    public partial class wnd_files_not_found : System.Windows.Window {
        
        public wnd_files_not_found()
        {
            this.InitializeComponent();
        }
        
        public System.Windows.Controls.ListBox lb_files {
            get {
                return lb_files1;
            }
        }
        
        public System.Windows.Controls.Button btn_purge {
            get {
                return btn_purge1;
            }
        }
        
        public System.Windows.Controls.Button btn_keep {
            get {
                return btn_keep1;
            }
        }
        
        public System.Windows.Controls.Button btn_specify_location {
            get {
                return btn_specify_location1;
            }
        }
        
    }
}

#pragma warning restore 1591
