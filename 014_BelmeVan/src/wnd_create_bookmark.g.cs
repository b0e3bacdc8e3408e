#pragma warning disable 1591

namespace BelmeVan {
    using System;
    
    /// <summary>
    /// wnd_create_bookmark
    /// </summary>
    public partial class wnd_create_bookmark : System.Windows.Window {
        
        public wnd_create_bookmark()
        {
            this.InitializeComponent();
        }
        
        public System.Windows.Controls.Button btnPaste {
            get {
                return btnPaste1;
            }
        }
        
        public System.Windows.Controls.TextBox txt_url {
            get {
                return txt_url1;
            }
        }
        
        public System.Windows.Controls.TextBox txt_name {
            get {
                return txt_name1;
            }
        }
        
        public BelmeVan.uc_quick_tabble_selector ts {
            get {
                return tabble_selector1;
            }
        }
        
        public System.Windows.Documents.Run runCopyAddressAndPressPaste {
            get {
                return runCopyInternetAddress1;
            }
        }
        
        public System.Windows.Documents.Run runVideoTutorial {
            get {
                return runVideoTutorial1;
            }
        }
        
    }
}

#pragma warning restore 1591
