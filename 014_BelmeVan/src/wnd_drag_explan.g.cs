#pragma warning disable 1591

namespace BelmeVan {
    
    
    /// <summary>
    /// wnd_drag_explan
    /// </summary>
    public class wnd_drag_explan : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 53 "..\..\..\wnd_drag_explan.xaml"
        internal System.Windows.Controls.TextBlock lbl1;
        
        #line default
        #line hidden
        
        
        #line 68 "..\..\..\wnd_drag_explan.xaml"
        internal System.Windows.Controls.TextBlock lbl2;

        private bool _contentLoaded;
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
            System.Uri resourceLocater = new System.Uri("/BelmeVan;component/wnd_drag_explan.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\wnd_drag_explan.xaml"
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
            this.lbl1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 2:
            this.lbl2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
