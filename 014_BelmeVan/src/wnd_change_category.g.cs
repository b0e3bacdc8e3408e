#pragma warning disable 1591

namespace BelmeVan {
    
    /// <summary>
    /// wnd_change_category
    /// </summary>
    public partial class wnd_change_category : System.Windows.Window {
        
        public wnd_change_category()
        {
            this.InitializeComponent();
        }
        
        public System.Windows.Controls.ComboBox cmb_cat {
            get {
                return cmb_categorie1;
            }
        }
        
        public System.Windows.Controls.ListBox lbGroups {
            get {
                return lbGroups1;
            }
        }
        
        public System.Windows.Controls.Button btn_ok {
            get {
                return btn_ok1;
            }
        }
        
        public System.Windows.Controls.Button btnApplySharingToSingleTag {
            get {
                return btnApplySharingToSingleTag1;
            }
        }
        
        public System.Windows.Controls.Button btnApplySharingToTagAndDescendants {
            get {
                return btnApplySharingToTagAndDescendants1;
            }
        }
        
        public System.Windows.Controls.TextBlock lblManageGroups {
            get {
                return btnManageGroups1;
            }
        }
        
        public System.Windows.Controls.TextBlock lbl_manage_colors {
            get {
                return lbl_manage_colors1;
            }
        }
        
        public System.Windows.Controls.TextBlock lblTabbleOwner {
            get {
                return lblTabbleOwner1;
            }
        }
        
        public System.Windows.Controls.TextBlock lblTabbleName {
            get {
                return lblTabbleName1;
            }
        }
        
        public System.Windows.Controls.TabItem tiSharing {
            get {
                return tiSharing1;
            }
        }
        
        public System.Windows.Controls.TabItem tiColor {
            get {
                return tiColor1;
            }
        }
        
    }
}

#pragma warning restore 1591
