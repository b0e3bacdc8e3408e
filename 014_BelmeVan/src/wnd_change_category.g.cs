#pragma warning disable 1591

namespace BelmeVan {
    
    
    /// <summary>
    /// wnd_change_category
    /// </summary>
    public class wnd_change_category : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 13 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.TabControl tabControl1;
        
        #line default
        #line hidden
        
        
        #line 18 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.TabItem tiColor1;
        
        #line default
        #line hidden
        
        
        #line 20 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.TextBlock lblTabbleName1;
        
        #line default
        #line hidden
        
        
        #line 21 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.TextBlock lblTabbleOwner1;
        
        #line default
        #line hidden
        
        
        #line 26 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.ComboBox cmb_categorie1;
        
        #line default
        #line hidden
        
        
        #line 32 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.TextBlock lbl_manage_colors1;
        
        #line default
        #line hidden
        
        
        #line 33 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.Button btn_ok1;
        
        #line default
        #line hidden
        
        
        #line 100 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.TabItem tiSharing1;
        
        #line default
        #line hidden
        
        
        #line 124 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.TextBlock btnManageGroups1;
        
        #line default
        #line hidden

        private bool _contentLoaded;
        public wnd_change_category()
        {
            this.InitializeComponent();
        }
        
        #line 128 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.Button btnApplySharingToSingleTag1;
        
        #line default
        #line hidden
        
        
        #line 129 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.Button btnApplySharingToTagAndDescendants1;
        
        #line default
        #line hidden
        
        
        #line 130 "..\..\..\wnd_change_category.xaml"
        internal System.Windows.Controls.ListBox lbGroups1;
        
        #line default
        #line hidden
        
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
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BelmeVan;component/wnd_change_category.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\wnd_change_category.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.tabControl1 = ((System.Windows.Controls.TabControl)(target));
            return;
            case 2:
            this.tiColor1 = ((System.Windows.Controls.TabItem)(target));
            return;
            case 3:
            this.lblTabbleName1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.lblTabbleOwner1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 5:
            this.cmb_categorie1 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 6:
            this.lbl_manage_colors1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 7:
            this.btn_ok1 = ((System.Windows.Controls.Button)(target));
            return;
            case 8:
            this.tiSharing1 = ((System.Windows.Controls.TabItem)(target));
            return;
            case 9:
            this.btnManageGroups1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 10:
            this.btnApplySharingToSingleTag1 = ((System.Windows.Controls.Button)(target));
            return;
            case 11:
            this.btnApplySharingToTagAndDescendants1 = ((System.Windows.Controls.Button)(target));
            return;
            case 12:
            this.lbGroups1 = ((System.Windows.Controls.ListBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
