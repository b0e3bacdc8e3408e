#pragma warning disable 1591

namespace BelmeVan {
    using System;
    
    
    /// <summary>
    /// wnd_file_panel
    /// </summary>
    public class wnd_file_panel : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 44 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.DockPanel dpOuter1;
        
        #line default
        #line hidden
        
        
        #line 46 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.Grid gridMenuAndToolbar1;
        
        #line default
        #line hidden
        
        
        #line 55 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.DockPanel dp_title_bar1;
        
        #line default
        #line hidden
        
        
        #line 63 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.MenuItem miFile1;
        
        #line default
        #line hidden
        
        
        #line 71 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.MenuItem miView1;
        
        #line default
        #line hidden
        
        
        #line 79 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.MenuItem miEdit1;
        
        #line default
        #line hidden
        
        
        #line 87 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.MenuItem miTabble1;
        
        #line default
        #line hidden
        
        
        #line 93 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.MenuItem miRecent1;
        
        #line default
        #line hidden
        
        
        #line 99 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.MenuItem miSharing1;
        
        #line default
        #line hidden
        
        
        #line 103 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.MenuItem miTools1;
        
        #line default
        #line hidden
        
        
        #line 112 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.MenuItem miOptions1;
        
        #line default
        #line hidden
        
        
        #line 119 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.MenuItem miHelp1;
        
        #line default
        #line hidden
        
        
        #line 128 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBlock lbl_how_many_files1;
        
        #line default
        #line hidden
        
        
        #line 133 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.StackPanel spStatusBar1;
        
        #line default
        #line hidden
        
        
        #line 144 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.Image imgOneClickTaggingPopupsDisabled1;
        
        #line default
        #line hidden
        
        
        #line 160 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.Border border_toolbar_files;
        
        #line default
        #line hidden
        
        
        #line 161 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.DockPanel sp_toolbar_file_e_atb;
        
        #line default
        #line hidden
        
        
        #line 169 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.Border border_for_dragging_to_atb;
        
        #line default
        #line hidden
        
        
        #line 189 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.Button btnBack1;
        
        #line default
        #line hidden
        
        
        #line 197 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.Button btnNewTabble1;
        
        #line default
        #line hidden
        
        
        #line 205 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBox txt_search1;
        
        #line default
        #line hidden
        
        
        #line 206 "..\..\..\wnd_file_panel.xaml"
        internal Microsoft.Windows.Themes.ListBoxChrome Bd;
        
        #line default
        #line hidden
        
        
        #line 219 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.ScrollViewer sv_atb1;
        
        #line default
        #line hidden
        
        
        #line 220 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.StackPanel sp_atb1;
        
        #line default
        #line hidden
        
        
        #line 257 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.ColumnDefinition _columnTree1;
        
        #line default
        #line hidden
        
        
        #line 265 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.GridSplitter _gridSplitter1;
        
        #line default
        #line hidden
        
        
        #line 274 "..\..\..\wnd_file_panel.xaml"
        internal ScrollViewerOffsetMediator svMediatorTree1;
        
        #line default
        #line hidden
        
        
        #line 276 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.ScrollViewer svTree1;
        
        #line default
        #line hidden
        
        
        #line 277 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TreeView tv1;
        
        #line default
        #line hidden
        
        
        #line 287 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.DockPanel dp_main_body1;
        
        #line default
        #line hidden
        
        
        #line 309 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBlock lbl_what_file_you_are_viewing1;
        
        #line default
        #line hidden
        
        
        #line 317 "..\..\..\wnd_file_panel.xaml"
        internal ucTabbleBall ucSuggestedNowAvailable1;
        
        #line default
        #line hidden
        
        
        #line 331 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.DockPanel dockpanel1;
        
        #line default
        #line hidden
        
        
        #line 340 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.StackPanel sp_paste_files_here1;
        
        #line default
        #line hidden
        
        
        #line 342 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBlock lbl_paste_files_here1;
        
        #line default
        #line hidden
        
        
        #line 343 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBlock lbl_paste_files_here_btn1;
        
        #line default
        #line hidden
        
        
        #line 344 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBlock lbl_empty_clipboard_btn1;
        
        #line default
        #line hidden
        
        
        #line 346 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBlock lbl_no_files_here1;
        
        #line default
        #line hidden
        
        
        #line 353 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.WrapPanel wpRefineSearch1;
        
        #line default
        #line hidden
        
        
        #line 355 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBlock lblSearchAgainInAllFiles1;
        
        #line default
        #line hidden
        
        
        #line 358 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBlock lblSearchAgainAmongTabbles1;
        
        #line default
        #line hidden
        
        
        #line 368 "..\..\..\wnd_file_panel.xaml"
        internal ScrollViewerOffsetMediator svMediatorMainBody1;
        
        #line default
        #line hidden
        
        
        #line 370 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.ScrollViewer svFiles1;
        
        #line default
        #line hidden
        
        
        #line 371 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.WrapPanel wpFiles1;
        
        #line default
        #line hidden
        
        
        #line 372 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.StackPanel spFiles1;
        
        #line default
        #line hidden
        
        
        #line 373 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Shapes.Rectangle rect_highlight_drop_on_file_panel1;
        
        #line default
        #line hidden
        
        
        #line 375 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.Canvas canvas_selection_rects1;
        
        #line default
        #line hidden
        
        
        #line 376 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Shapes.Rectangle rect_selected_files_volatile;
        
        #line default
        #line hidden
        
        
        #line 402 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.Canvas canvas_anim1;
        
        #line default
        #line hidden
        
        
        #line 408 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.DockPanel dpStatusBar1;
        
        #line default
        #line hidden
        
        
        #line 410 "..\..\..\wnd_file_panel.xaml"
        internal System.Windows.Controls.TextBlock lblStatusBar1;
        
        #line default
        #line hidden

        private bool _contentLoaded;
        
        #line 74 "..\..\..\wnd_file_panel.xaml"
        public System.Collections.Generic.Dictionary<Tabbles_decl.phTabble, System.Windows.Media.Imaging.RenderTargetBitmap> bmpCache;
        
        #line default
        #line hidden
        
        #line 76 "..\..\..\wnd_file_panel.xaml"
        public int curPage;
        
        #line default
        #line hidden
        
        #line 77 "..\..\..\wnd_file_panel.xaml"
        public object lock_worker_thread;
        
        #line default
        #line hidden
        
        #line 78 "..\..\..\wnd_file_panel.xaml"
        public System.Threading.Thread worker_thread;
        
        #line default
        #line hidden

        private System.Action cd;
        public bool filePanelBodyIsBeingRedrawn_DoNotUpdateNoFilesHereText = false;
        public wnd_file_panel()
        {
            
            #line 80 "..\..\..\wnd_file_panel.xaml"
            this.bmpCache = new System.Collections.Generic.Dictionary<Tabbles_decl.phTabble, System.Windows.Media.Imaging.RenderTargetBitmap>();
            
            #line default
            #line hidden
            
            #line 81 "..\..\..\wnd_file_panel.xaml"
            this.curPage = 0;
            
            #line default
            #line hidden
            
            #line 82 "..\..\..\wnd_file_panel.xaml"
            this.lock_worker_thread = new object();
            
            #line default
            #line hidden
            
            #line 83 "..\..\..\wnd_file_panel.xaml"
            this.worker_thread = null;
            
            #line default
            #line hidden
            this.InitializeComponent();
            wnd_drag_itb = new wnd_drag_explan();
            wnd_drag_file = new wnd_drag_explan();
            wnd_drag_tabble = new wnd_drag_explan();
            wnd_drag_atb = new wnd_drag_explan();
            wnd_drag_file_panel = new wnd_drag_explan();
        }
        
        public System.Windows.Controls.Image imgOneClickTaggingPopupsDisabled {
            get {
                return imgOneClickTaggingPopupsDisabled1;
            }
        }
        
        public System.Windows.Controls.GridSplitter gridSplitter1 {
            get {
                return _gridSplitter1;
            }
        }
        
        public System.Windows.Controls.ColumnDefinition columnTree {
            get {
                return _columnTree1;
            }
        }
        
        public System.Windows.Controls.Grid gridMenuAndToolbar {
            get {
                return gridMenuAndToolbar1;
            }
        }
        
        public ScrollViewerOffsetMediator svMediatorMainBody {
            get {
                return svMediatorMainBody1;
            }
        }
        
        public ScrollViewerOffsetMediator svMediatorTree {
            get {
                return svMediatorTree1;
            }
        }
        
        public System.Windows.Controls.DockPanel dpOuter {
            get {
                return dpOuter1;
            }
        }
        
        public System.Windows.Controls.Button btnNewTabble {
            get {
                return btnNewTabble1;
            }
        }
        
        public System.Windows.Controls.Canvas canvas_selection {
            get {
                return canvas_selection_rects1;
            }
        }
        
        public System.Windows.Controls.Canvas canvas_anim {
            get {
                return canvas_anim1;
            }
        }
        
        public System.Windows.Controls.TextBlock lbl_how_many_files {
            get {
                return lbl_how_many_files1;
            }
        }
        
        public System.Windows.Controls.WrapPanel wpFiles {
            get {
                return wpFiles1;
            }
        }
        
        public System.Windows.Controls.StackPanel spFiles {
            get {
                return spFiles1;
            }
        }
        
        
        #line 33 "..\..\..\wnd_file_panel.xaml"
        public wnd_drag_explan wnd_drag_itb;
        
        #line default
        #line hidden
        
        public System.Windows.Controls.TreeView tv {
            get {
                return tv1;
            }
        }
        
        public System.Windows.Shapes.Rectangle rect_selected_files_volatile_ {
            get {
                return rect_selected_files_volatile;
            }
        }
        
        
        #line 34 "..\..\..\wnd_file_panel.xaml"
        public wnd_drag_explan wnd_drag_file;
        
        #line default
        #line hidden
        
        public System.Windows.Controls.DockPanel sp_toolbar_file_e_atb1 {
            get {
                return sp_toolbar_file_e_atb;
            }
        }
        
        
        #line 35 "..\..\..\wnd_file_panel.xaml"
        public wnd_drag_explan wnd_drag_tabble;
        
        #line default
        #line hidden
        
        public System.Windows.Controls.Border border_drag_to_atb {
            get {
                return border_toolbar_files;
            }
        }
        
        public System.Windows.FrameworkElement sv_atb {
            get {
                return sv_atb1;
            }
        }
        
        public System.Windows.Controls.StackPanel sp_atb {
            get {
                return sp_atb1;
            }
        }
        
        public System.Windows.Controls.ScrollViewer svFiles {
            get {
                return svFiles1;
            }
        }
        
        
        #line 31 "..\..\..\wnd_file_panel.xaml"
        public i_file_item ifiUltimoSelezionato;
        
        #line default
        #line hidden
        
        public System.Windows.Controls.ScrollViewer svTree {
            get {
                return svTree1;
            }
        }
        
        public System.Windows.Controls.TextBlock lblSearchAllFilesInTabbles {
            get {
                return lblSearchAgainInAllFiles1;
            }
        }
        
        public System.Windows.Controls.TextBlock lblSearchAgainInTabbles {
            get {
                return lblSearchAgainAmongTabbles1;
            }
        }
        
        public System.Windows.Controls.TextBox txt_search {
            get {
                return txt_search1;
            }
        }
        
        
        #line 36 "..\..\..\wnd_file_panel.xaml"
        public wnd_drag_explan wnd_drag_atb;
        
        #line default
        #line hidden
        
        public wnd_drag_explan wnd_drag_file_panel;
        
        public System.Windows.Controls.TextBlock lbl_no_files_here {
            get {
                return lbl_no_files_here1;
            }
        }
        
        public System.Windows.Controls.TextBlock lbl_what_files_you_are_viewing {
            get {
                return lbl_what_file_you_are_viewing1;
            }
        }
        
        public System.Windows.Controls.DockPanel dp_main_body {
            get {
                return dp_main_body1;
            }
        }
        
        public System.Windows.Controls.DockPanel dp_title_bar {
            get {
                return dp_title_bar1;
            }
        }
        
        public System.Windows.Controls.MenuItem miFile {
            get {
                return miFile1;
            }
        }
        
        public System.Windows.Controls.MenuItem miView {
            get {
                return miView1;
            }
        }
        
        public System.Windows.Controls.MenuItem miEdit {
            get {
                return miEdit1;
            }
        }
        
        public System.Windows.Controls.MenuItem miTabble {
            get {
                return miTabble1;
            }
        }
        
        public System.Windows.Controls.MenuItem miRecent {
            get {
                return miRecent1;
            }
        }
        
        public System.Windows.Controls.MenuItem miSharing {
            get {
                return miSharing1;
            }
        }
        
        public System.Windows.Controls.MenuItem miOptions {
            get {
                return miOptions1;
            }
        }
        
        public System.Windows.Controls.MenuItem miHelp {
            get {
                return miHelp1;
            }
        }
        
        public System.Windows.Controls.MenuItem miTools {
            get {
                return miTools1;
            }
        }
        
        public System.Windows.Controls.Button btnBack {
            get {
                return btnBack1;
            }
        }
        
        
        #line 30 "..\..\..\wnd_file_panel.xaml"
        public System.Collections.Generic.Dictionary<Tabbles_decl.logicalTabbleWithInitData, Microsoft.FSharp.Collections.FSharpSet<Tabbles_decl.logicalTabbleWithInitData>> suggestedAksTree_ChildrenOf;
        
        #line default
        #line hidden
        
        public System.Windows.Shapes.Rectangle rect_highlight_drop_on_file_panel {
            get {
                return rect_highlight_drop_on_file_panel1;
            }
        }
        
        
        #line 27 "..\..\..\wnd_file_panel.xaml"
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat> selected_cts;
        
        #line default
        #line hidden
        
        
        #line 28 "..\..\..\wnd_file_panel.xaml"
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData> ats;
        
        #line default
        #line hidden
        
        public System.Windows.Controls.DockPanel dpStatusBar {
            get {
                return dpStatusBar1;
            }
        }
        
        public System.Windows.Controls.TextBlock lblStatusBar {
            get {
                return lblStatusBar1;
            }
        }
        
        
        #line 32 "..\..\..\wnd_file_panel.xaml"
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat> ctsCached;
        
        #line default
        #line hidden
        
        
        #line 37 "..\..\..\wnd_file_panel.xaml"
        public Microsoft.FSharp.Collections.FSharpList<sa> sas;
        
        #line default
        #line hidden
        
        
        #line 25 "..\..\..\wnd_file_panel.xaml"
        public System.Windows.Point old_mouse_pos;
        
        #line default
        #line hidden
        
        public ucTabbleBall ucSuggestedNowAvailable {
            get {
                return ucSuggestedNowAvailable1;
            }
        }
        
        public System.Action whatToDoWhenClickedSuggestedNowAvailable {
            get {
                return cd;
            }
            set {
                cd = value;
            }
        }
        
        
        #line 29 "..\..\..\wnd_file_panel.xaml"
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData> suggestedAksTree_OuterSuggestedNodes;
        
        #line default
        #line hidden
        
        
        #line 26 "..\..\..\wnd_file_panel.xaml"
        public Microsoft.FSharp.Core.FSharpOption<Tabbles_decl.ctInDbFormat> last_highlighted_ct;
        
        #line default
        #line hidden
        
        
        #line 31 "..\..\..\wnd_file_panel.xaml"
        public i_file_item last_highlighted_ifi;
        
        #line default
        #line hidden
        
        
        #line 30 "..\..\..\wnd_file_panel.xaml"
        public Microsoft.FSharp.Collections.FSharpSet<Tabbles_decl.logicalTabbleWithInitData> suggestedAksTree_AllSuggestedNodes;
        
        #line default
        #line hidden
        
        
        #line 30 "..\..\..\wnd_file_panel.xaml"
        public System.Collections.Generic.Dictionary<Tabbles_decl.logicalTabbleWithInitData, Microsoft.FSharp.Collections.FSharpSet<Tabbles_decl.logicalTabbleWithInitData>> suggestedAksTree_ParentsOf;
        
        #line default
        #line hidden
        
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
            System.Uri resourceLocater = new System.Uri("/BelmeVan;component/wnd_file_panel.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\wnd_file_panel.xaml"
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
            this.dpOuter1 = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 2:
            this.gridMenuAndToolbar1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.dp_title_bar1 = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 4:
            this.miFile1 = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 5:
            this.miView1 = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 6:
            this.miEdit1 = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 7:
            this.miTabble1 = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 8:
            this.miRecent1 = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 9:
            this.miSharing1 = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 10:
            this.miTools1 = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 11:
            this.miOptions1 = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 12:
            this.miHelp1 = ((System.Windows.Controls.MenuItem)(target));
            return;
            case 13:
            this.lbl_how_many_files1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 14:
            this.spStatusBar1 = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 15:
            this.imgOneClickTaggingPopupsDisabled1 = ((System.Windows.Controls.Image)(target));
            return;
            case 16:
            this.border_toolbar_files = ((System.Windows.Controls.Border)(target));
            return;
            case 17:
            this.sp_toolbar_file_e_atb = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 18:
            this.border_for_dragging_to_atb = ((System.Windows.Controls.Border)(target));
            return;
            case 19:
            this.btnBack1 = ((System.Windows.Controls.Button)(target));
            return;
            case 20:
            this.btnNewTabble1 = ((System.Windows.Controls.Button)(target));
            return;
            case 21:
            this.txt_search1 = ((System.Windows.Controls.TextBox)(target));
            return;
            case 22:
            this.Bd = ((Microsoft.Windows.Themes.ListBoxChrome)(target));
            return;
            case 23:
            this.sv_atb1 = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 24:
            this.sp_atb1 = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 25:
            this._columnTree1 = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 26:
            this._gridSplitter1 = ((System.Windows.Controls.GridSplitter)(target));
            return;
            case 27:
            this.svMediatorTree1 = ((ScrollViewerOffsetMediator)(target));
            return;
            case 28:
            this.svTree1 = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 29:
            this.tv1 = ((System.Windows.Controls.TreeView)(target));
            return;
            case 30:
            this.dp_main_body1 = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 31:
            this.lbl_what_file_you_are_viewing1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 32:
            this.ucSuggestedNowAvailable1 = ((ucTabbleBall)(target));
            return;
            case 33:
            this.dockpanel1 = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 34:
            this.sp_paste_files_here1 = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 35:
            this.lbl_paste_files_here1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 36:
            this.lbl_paste_files_here_btn1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 37:
            this.lbl_empty_clipboard_btn1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 38:
            this.lbl_no_files_here1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 39:
            this.wpRefineSearch1 = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 40:
            this.lblSearchAgainInAllFiles1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 41:
            this.lblSearchAgainAmongTabbles1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 42:
            this.svMediatorMainBody1 = ((ScrollViewerOffsetMediator)(target));
            return;
            case 43:
            this.svFiles1 = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 44:
            this.wpFiles1 = ((System.Windows.Controls.WrapPanel)(target));
            return;
            case 45:
            this.spFiles1 = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 46:
            this.rect_highlight_drop_on_file_panel1 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 47:
            this.canvas_selection_rects1 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 48:
            this.rect_selected_files_volatile = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 49:
            this.canvas_anim1 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 50:
            this.dpStatusBar1 = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 51:
            this.lblStatusBar1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
