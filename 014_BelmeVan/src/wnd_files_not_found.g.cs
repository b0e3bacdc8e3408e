#pragma warning disable 1591

namespace BelmeVan {
    
    
    /// <summary>
    /// wnd_files_not_found
    /// </summary>
    public class wnd_files_not_found : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 71 "..\..\..\wnd_files_not_found.xaml"
        internal System.Windows.Controls.Button btn_specify_location1;
        
        #line default
        #line hidden
        
        
        #line 81 "..\..\..\wnd_files_not_found.xaml"
        internal System.Windows.Controls.Button btn_purge1;
        
        #line default
        #line hidden
        
        
        #line 91 "..\..\..\wnd_files_not_found.xaml"
        internal System.Windows.Controls.Button btn_keep1;
        
        #line default
        #line hidden
        
        
        #line 112 "..\..\..\wnd_files_not_found.xaml"
        internal System.Windows.Controls.ListBox lb_files1;
        
        #line default
        #line hidden

        private bool _contentLoaded;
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
            System.Uri resourceLocater = new System.Uri("/BelmeVan;component/wnd_files_not_found.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\wnd_files_not_found.xaml"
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
            this.btn_specify_location1 = ((System.Windows.Controls.Button)(target));
            return;
            case 2:
            this.btn_purge1 = ((System.Windows.Controls.Button)(target));
            return;
            case 3:
            this.btn_keep1 = ((System.Windows.Controls.Button)(target));
            return;
            case 4:
            this.lb_files1 = ((System.Windows.Controls.ListBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
