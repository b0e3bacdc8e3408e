#pragma warning disable 1591

namespace BelmeVan {
    using System;
    
    
    /// <summary>
    /// wnd_create_bookmark
    /// </summary>
    public class wnd_create_bookmark : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 51 "..\..\..\wnd_create_bookmark.xaml"
        internal System.Windows.Controls.TextBox txt_url1;
        
        #line default
        #line hidden
        
        
        #line 61 "..\..\..\wnd_create_bookmark.xaml"
        internal System.Windows.Controls.TextBox txt_name1;
        
        #line default
        #line hidden
        
        
        #line 72 "..\..\..\wnd_create_bookmark.xaml"
        internal System.Windows.Controls.Button btnPaste1;
        
        #line default
        #line hidden
        
        
        #line 85 "..\..\..\wnd_create_bookmark.xaml"
        internal System.Windows.Documents.Run runCopyInternetAddress1;
        
        #line default
        #line hidden
        
        
        #line 104 "..\..\..\wnd_create_bookmark.xaml"
        internal System.Windows.Documents.Run runVideoTutorial1;
        
        #line default
        #line hidden
        
        
        #line 118 "..\..\..\wnd_create_bookmark.xaml"
        internal BelmeVan.uc_quick_tabble_selector tabble_selector1;
        
        #line default
        #line hidden

        private bool _contentLoaded;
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
            System.Uri resourceLocater = new System.Uri("/BelmeVan;component/wnd_create_bookmark.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\wnd_create_bookmark.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.txt_url1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 2:
            this.txt_name1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 3:
            this.btnPaste1 = ((System.Windows.Controls.Button)(target));
            return;
            case 4:
            this.runCopyInternetAddress1 = ((System.Windows.Documents.Run)(target));
            return;
            case 5:
            this.runVideoTutorial1 = ((System.Windows.Documents.Run)(target));
            return;
            case 6:
            this.tabble_selector1 = ((BelmeVan.uc_quick_tabble_selector)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
