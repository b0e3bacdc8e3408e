#pragma warning disable 1591

namespace BelmeVan {
    
    
    /// <summary>
    /// wnd_crash
    /// </summary>
    public class wnd_crash : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 55 "..\..\..\wnd_crash.xaml"
        internal System.Windows.Controls.Button btn_copy_clip1;
        
        #line default
        #line hidden
        
        
        #line 64 "..\..\..\wnd_crash.xaml"
        internal System.Windows.Controls.Button btn_exit1;
        
        #line default
        #line hidden
        
        
        #line 98 "..\..\..\wnd_crash.xaml"
        internal System.Windows.Controls.TextBox txt1;
        
        #line default
        #line hidden

        private bool _contentLoaded;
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

        
        #line 64 "..\..\..\wnd_crash.xaml"
        private void btn_exit1_Click(object sender, System.Windows.RoutedEventArgs e) {
            
            #line default
            #line hidden
            
            #line 69 "..\..\..\wnd_crash.xaml"
            this.Close();
            
            #line default
            #line hidden
            
        }
        
        private void lblGetSatisfaction1_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Tabbles_decl.openUrlInBrowserSafe("http://getsatisfaction.com/tabbles/problems/common");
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
            System.Uri resourceLocater = new System.Uri("/BelmeVan;component/wnd_crash.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\wnd_crash.xaml"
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
            this.btn_copy_clip1 = ((System.Windows.Controls.Button)(target));
            
            #line 55 "..\..\..\wnd_crash.xaml"
            this.btn_copy_clip1.Click += new System.Windows.RoutedEventHandler(this.btn_copy_clip1_Click);
            
            #line default
            #line hidden
            return;
            case 2:
            this.btn_exit1 = ((System.Windows.Controls.Button)(target));
            
            #line 64 "..\..\..\wnd_crash.xaml"
            this.btn_exit1.Click += new System.Windows.RoutedEventHandler(this.btn_exit1_Click);
            
            #line default
            #line hidden
            return;
            case 3:
            this.txt1 = ((System.Windows.Controls.TextBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
