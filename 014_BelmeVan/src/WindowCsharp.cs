/*
 * Code-behind for a set of WPF windows: each partial class's constructor calls InitializeComponent
 * to build the window's declared controls, and read-only properties then hand those controls out,
 * so outside code can attach handlers, fill in text and read input. A few windows also keep their
 * own state or logic. The image viewer holds the item being shown and the popup holds its kind.
 * The new-version window recolours three labels on hover, and the progress window queues bar
 * updates onto its own dispatcher so they run on the UI thread.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Threading;
using Xceed.Wpf.Toolkit;
using System.Security.Cryptography;

using Microsoft.Win32;
using System.Xml.Serialization;


using System.Windows.Threading;
using System.Data.Linq;
using static Tabbles_decl;


namespace BelmeVan
{
	public partial class wnd_first_time_clicked_on_a_tabble : Window
	{

        public wnd_first_time_clicked_on_a_tabble() : base() {
            // InitializeComponent assigns the named control fields, so every property below
            // returns null until this has run.
            this.InitializeComponent();
        }

         /// <summary>
         /// The public names drop the trailing 1 of the generated fields, so callers never touch
         /// those fields directly.
         /// </summary>
         public Button btn_close {get{return btn_close1;} }
         public System.Windows.Controls.CheckBox chk_do_not_show { get { return chk_do_not_show1; } }

	}
    
	public partial class wnd_first_time_clicked_on_folder_tabble : Window
	{
        public wnd_first_time_clicked_on_folder_tabble()
            : base() {
            this.InitializeComponent();
        }

         public Button btn_close {get{return btn_close1;} }
         public System.Windows.Controls.CheckBox chk_do_not_show { get { return chk_do_not_show1; } }

	}
    
	public partial class wnd_framework_corrupt : Window
	{

		public wnd_framework_corrupt() : base()
		{
			this.InitializeComponent();
		}

		public Button btn_open_site
		{
			get
			{
				return this.btn_open_site1;
			}
		}

		public Button btn_close
		{
			get
			{
				return this.btn_close1;
			}
		}
	}
    
	public partial class wnd_image_viewer : Window
	{
       public wnd_image_viewer() : base()
        {
			this.InitializeComponent();
		}

        /// <summary>
        /// Stays null until a caller assigns ifi, and nothing in this class reads it.
        /// </summary>
        private i_file_item shownItem;

        public i_file_item ifi
        {
            get { return shownItem; }
            set { shownItem = value; }
        }

          /// <summary>
          /// No click handlers are attached here; whoever opens the viewer wires next and previous
          /// and swaps the image source itself.
          /// </summary>
          public Button btn_next {get{return btn_next1;} }
      public Button btn_previous {get{return btn_previous1;} }
      public Image img {get{return img1;} }

	}
    
	public partial class wnd_manage_colors : Window
	{
		
		public wnd_manage_colors() : base()
		{
			// This call is required by the designer.
			this.InitializeComponent();
		}

		public Button btn_delete
		{
			get
			{
				return this.btn_delete1;
			}
		}

		public Button btn_edit
		{
			get
			{
				return this.btn_edit1;
			}
		}

		public Button btn_new
		{
			get
			{
				return this.btn_new1;
			}
		}

		/// <summary>
		/// Returns the list box, so the caller can fill it and read the current selection before
		/// enabling edit or delete.
		/// </summary>
		public System.Windows.Controls.ListBox lb
		{
			get
			{ return this.lb1; }
		}
	}
    
	public partial class wnd_move_file_in_db : Window
	{
		
		public wnd_move_file_in_db() : base()
		{
			this.InitializeComponent();
		}

		public System.Windows.Controls.TextBox txt_old
		{
			get
			{
				return this.txt_old1;
			}
		}

		public TextBox txt_new
		{
			get
			{
				return this.txt_new1;
			}
		}

        /// <summary>
        /// Opens the manual section for this wizard through Sytador_decl.openUrlInBrowserSafe.
        /// </summary>
        private void lblHelp1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Sytador_decl.openUrlInBrowserSafe("http://www.product-help.example/wiki/index.php?title=Sytador_Manual_(EN)#Database_update_wizard");
        }
        /// <summary>
        /// Together with txt_old and txt_new, this lets the caller read both text boxes when the
        /// replace button is pressed.
        /// </summary>
        public Button btn_replace
		{
			get
			{
				return this.btn_replace1;
			}
		}
     }
    
	public partial class wnd_move_file_in_db_2 : Window
	{

		public wnd_move_file_in_db_2() : base()
		{
			this.InitializeComponent();
		}

		public TextBox txt
		{
			get
			{
				return this.txt1;
			}
		}

		public Button btn_apply
		{
			get
			{
				return this.btn_apply1;
			}
		}

	}
    
	public partial class wnd_new_version : Window
	{
		
		public wnd_new_version() : base()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Picks dark blue (0, 0, 150) while the pointer is directly over the label and black
		/// otherwise, building a new brush on each call. The three handlers below call it on both
		/// enter and leave, so the colour switches back when the pointer moves off.
		/// </summary>
		private void updateLinkColor(System.Windows.Controls.TextBlock lbl)
		{
			if (lbl.IsMouseDirectlyOver)
			{
				lbl.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb (0, 0, 150));
			}
			else
			{
                lbl.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
			}
		}

		/// <summary>
		/// IsMouseDirectlyOver is false while the pointer is over a child element, so such a child
		/// does not count as hovering.
		/// </summary>
		private void lbl_see_changelog1_IsMouseDirectlyOverChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			this.updateLinkColor(this.lbl_see_changelog1);
		}

		private void lbl_close1_IsMouseDirectlyOverChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			this.updateLinkColor(this.lbl_close1);
		}

		private void lbl_download1_IsMouseDirectlyOverChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			this.updateLinkColor(this.lbl_download1);
		}


		/// <summary>
		/// These TextBlocks are returned so the caller can set their text and react to clicks.
		/// </summary>
		public TextBlock lbl_close
		{
			get
			{
				return this.lbl_close1;
			}
		}

		public TextBlock lblWarningLicense
		{
			get
			{
				return this.lblWarningLicense1;
			}
		}

		public TextBlock lbl_download
		{
			get
			{
				return this.lbl_download1;
			}
		}

		public TextBlock lbl_see_changelog
		{
			get
			{
				return this.lbl_see_changelog1;
			}
		}
        public TextBlock lbl_new
        {
            get
            {
                return this.lbl_new1;
            }
        }
		public TextBlock lblCustom
		{
			get
			{
				return this.lblCustom1;
			}
		}


	}
    
    public partial class wnd_popup : Window
    {

        /// <summary>
        /// Holds the enum's default value until the kind property is assigned.
        /// </summary>
        private Sytador_decl.popupKind kindOfPopup;

        public wnd_popup() : base()
        {
            this.InitializeComponent();
        }

        public System.Windows.Controls.TextBlock txt_title { get { return txt_title1; } }
        /// <summary>
        /// The public name wpActions returns the field spActions1.
        /// </summary>
        public System.Windows.Controls.WrapPanel wpActions { get { return spActions1; } }
        public System.Windows.Controls.WrapPanel wpSytador { get { return wpSytador1; } }
        public System.Windows.Controls.TextBlock txt_body { get { return txt_body1; } }
        public Border border1 { get { return border_1; } }
        public Border border_close { get { return border_close1; } }
        public System.Windows.Controls.Button btn_close { get { return btn_close1; } }
        public Sytador_decl.popupKind kind { get { return kindOfPopup; } set { kindOfPopup = value; } }
        public Image imgIcon { get { return imgIcon1; } }

    }
    
	public partial class wnd_progress : Window
	{
        public wnd_progress()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// BeginInvoke queues the change and returns at once, with max captured by the delegate.
        /// Because UpdateProgress uses the same Background priority and same-priority work runs in
        /// queue order, calls made one after another from one thread take effect in that order.
        /// </summary>
        public void SetMaxValue(double max)
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, (SendOrPostCallback)delegate(object param0)
            {
                pb1.SetValue(System.Windows.Controls.Primitives.RangeBase.MaximumProperty, max);
            },
                   (object)null);
        }
        /// <summary>
        /// Setting ValueProperty through SetValue is the same as assigning pb1.Value, but here it
        /// happens later, on the window's own thread, after higher-priority work such as input.
        /// </summary>
        public void UpdateProgress(double progress)
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, (SendOrPostCallback)delegate(object param0)
            {
                pb1.SetValue(System.Windows.Controls.Primitives.RangeBase.ValueProperty, progress);
            },
                        (object)null);
        }
        public System.Windows.Controls.ProgressBar pb
        {
            get
            {
                return this.pb1;
            }
        }

        /// <summary>
        /// The suffix is reversed compared with the other windows: the property is btn_cancel1 and
        /// the field is btn_cancel.
        /// </summary>
        public System.Windows.Controls.Button btn_cancel1
        {
            get
            {
                return this.btn_cancel;
            }
        }
	}
    
	public partial class wnd_progress_add_sytador : Window
	{

        public wnd_progress_add_sytador()
            : base()
        {
            this.InitializeComponent();
        }

        public System.Windows.Controls.TextBox txt
        {
            get
            {
                return this.txt1;
            }
        }

        /// <summary>
        /// This bar has no dispatcher wrapper, so code that changes it must already be on the
        /// window's thread.
        /// </summary>
        public System.Windows.Controls.ProgressBar pb
        {
            get
            {
                return this.pb1;
            }
        }
        public System.Windows.Controls.Button btnCancel
        {
            get
            {
                return this.btnCancel1;
            }
        }

	}
    
	public partial class wnd_purge_files_containing_string : Window
	{
		
		/// <summary>
		/// This window exposes no controls and only builds its UI.
		/// </summary>
		public wnd_purge_files_containing_string() : base()
		{
			this.InitializeComponent();
		}

	}
    public partial class wnd_quick_combine : Window , windowWithSytaDorelector
    {
        public wnd_quick_combine()
            : base()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Gives code that only holds the windowWithSytaDorelector interface access to the window
        /// itself.
        /// </summary>
        public Window wnd { get { return this; } }
        /// <summary>
        /// Returns the tabble_selector1 control, so code that holds this window through the
        /// interface can reach the selector as well as the window itself.
        /// </summary>
        public uc_quick_tabble_selector ts { get { return tabble_selector1; } }
    }
}
