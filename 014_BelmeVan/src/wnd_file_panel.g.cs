#pragma warning disable 1591

namespace BelmeVan {
    using System;
    
    /// <summary>
    /// wnd_file_panel
    /// </summary>
    public partial class wnd_file_panel : System.Windows.Window {
        
        public System.Collections.Generic.Dictionary<Tabbles_decl.phTabble, System.Windows.Media.Imaging.RenderTargetBitmap> bmpCache;
        
        public int curPage;
        
        public object lock_worker_thread;
        
        public System.Threading.Thread worker_thread;
        
        private System.Action suggestedNowAvailableClickAction;
        public bool filePanelBodyIsBeingRedrawn_DoNotUpdateNoFilesHereText = false;
        public wnd_file_panel()
        {
            
            this.bmpCache = new System.Collections.Generic.Dictionary<Tabbles_decl.phTabble, System.Windows.Media.Imaging.RenderTargetBitmap>();
            
            this.curPage = 0;
            
            this.lock_worker_thread = new object();
            
            this.worker_thread = null;
            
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
        
        public wnd_drag_explan wnd_drag_itb;
        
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
        
        public wnd_drag_explan wnd_drag_file;
        
        public System.Windows.Controls.DockPanel sp_toolbar_file_e_atb1 {
            get {
                return sp_toolbar_file_e_atb;
            }
        }
        
        public wnd_drag_explan wnd_drag_tabble;
        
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
        
        public i_file_item ifiUltimoSelezionato;
        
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
        
        public wnd_drag_explan wnd_drag_atb;
        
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
        
        public System.Collections.Generic.Dictionary<Tabbles_decl.logicalTabbleWithInitData, Microsoft.FSharp.Collections.FSharpSet<Tabbles_decl.logicalTabbleWithInitData>> suggestedAksTree_ChildrenOf;
        
        public System.Windows.Shapes.Rectangle rect_highlight_drop_on_file_panel {
            get {
                return rect_highlight_drop_on_file_panel1;
            }
        }
        
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat> selected_cts;
        
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData> ats;
        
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
        
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat> ctsCached;
        
        public Microsoft.FSharp.Collections.FSharpList<ActiveTabbleEntry> sas;
        
        public System.Windows.Point old_mouse_pos;
        
        public ucTabbleBall ucSuggestedNowAvailable {
            get {
                return ucSuggestedNowAvailable1;
            }
        }
        
        public System.Action whatToDoWhenClickedSuggestedNowAvailable {
            get {
                return suggestedNowAvailableClickAction;
            }
            set {
                suggestedNowAvailableClickAction = value;
            }
        }
        
        public Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.logicalTabbleWithInitData> suggestedAksTree_OuterSuggestedNodes;
        
        public Microsoft.FSharp.Core.FSharpOption<Tabbles_decl.ctInDbFormat> last_highlighted_ct;
        
        public i_file_item last_highlighted_ifi;
        
        public Microsoft.FSharp.Collections.FSharpSet<Tabbles_decl.logicalTabbleWithInitData> suggestedAksTree_AllSuggestedNodes;
        
        public System.Collections.Generic.Dictionary<Tabbles_decl.logicalTabbleWithInitData, Microsoft.FSharp.Collections.FSharpSet<Tabbles_decl.logicalTabbleWithInitData>> suggestedAksTree_ParentsOf;
        
    }
}

#pragma warning restore 1591
