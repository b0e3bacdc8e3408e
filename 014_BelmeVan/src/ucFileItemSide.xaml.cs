/*
 * A file entry in the side layout, implementing i_file_item so shared file-list code can drive it
 * without knowing its XAML. It holds the file record in m_ct and exposes its icon, name label,
 * tabble wrap panel, popup and enlarge parts. Optional parts come back as FSharpOption and are
 * always Some here, while the path and title labels this layout lacks come back as null. Visual
 * state flows through two setters: ifi_state picks the border background and ifi_highlighted shows
 * the last-used marker.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static Tabbles_decl;
using Microsoft.FSharp.Core;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for ucFileItemSide.xaml
    /// </summary>
    public partial class ucFileItemSide : UserControl, i_file_item, IHasWpTabbles
    {
        /// <summary>
        /// The public field and ifi_ct share this storage, so setting either one replaces the file
        /// record seen through the other.
        /// </summary>
        public ctInDbFormat m_ct;

        /// <summary>
        /// Goes through wp_tabbles, so both names yield the same wp_tabbles1 panel.
        /// </summary>
        public WrapPanel wpTabbles
        {
            get
            {
                return this.wp_tabbles;
            }
        }

        public IHasWpTabbles ihdWpt
        {
            get
            {
                return this;
            }
        }

        public TextBlock lbl
        {
            get
            {
                return this.tbl1;
            }
        }

        /// <summary>
        /// Always Some, because this layout has both the disconnected-disk and no-entry images, so
        /// callers' None branches are never taken for it.
        /// </summary>
        public FSharpOption<Image> ifiDisconnectedDisk
        {
            get
            {
                return FSharpOption<Image>.Some(this.imgDisconnected1);
            }
        }

        public FSharpOption<Image> ifiImgNoEntry
        {
            get
            {
                return FSharpOption<Image>.Some(this.imgNoEntry1);
            }
        }

        public FSharpOption<ucTabbleBall> ifiTabbleBall
        {
            get
            {
                return FSharpOption<ucTabbleBall>.Some(this.ucBall1);
            }
        }

        public ucFileItemSide(ctInDbFormat a_ct)
        {
            this.InitializeComponent();
            this.m_ct = a_ct;
        }

        public bool ifi_highlighted
        {
            get
            {
                // Only Visible counts as highlighted; a Hidden marker would read as false.
                return this.rect_last_used1.Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                    this.rect_last_used1.Visibility = Visibility.Visible;
                else
                    this.rect_last_used1.Visibility = Visibility.Collapsed;
            }
        }

        private ifi_st m_state = ifi_st.normal; 
        public ifi_st ifi_state
        {
            get
            {
                return this.m_state;
            }
            set
            {
                // The new value is stored before the equality check, so the field is current even
                // when the early return skips redrawing.
                ifi_st oVal = this.m_state;
                ifi_st nVal = value;
                this.m_state = value;
                // For example, setting mouse_over twice in a row repaints only the first time.
                if (oVal == nVal)
                    return;
                if(nVal == ifi_st.mouse_over)
                {
                    Brush br = (Brush)this.FindResource("BrushBgMouseOverFileItem");
                    // Freezing makes the looked-up resource brush unchangeable, so the shared
                    // instance cannot be altered through this border.
                    br.Freeze();
                    this.border_outer1.Background = br;
                }
                else if(nVal == ifi_st.normal)
                {
                    Brush br = (Brush)this.FindResource("BrushTransparent");
                    br.Freeze();
                    this.border_outer1.Background = br;
                }
                else
                {
                    // Any state other than mouse_over and normal gets the selected brush, for
                    // example a selected file.
                    Brush br = (Brush)this.FindResource("BrushFileItemSelected");
                    br.Freeze();
                    this.border_outer1.Background = br;
                }
            }
        }

        public Image ifi_file_icon
        {
            get
            {
                return this.img1;
            }
        }

        public popup_file_info ifi_popup_file_info
        {
            get
            {
                return this.popup_file_info1;
            }
        }

        public FSharpOption<Image> ifi_img_enlarge
        {
            get
            {
                return FSharpOption<Image>.Some(this.img_enlarge1);
            }
        }

        public FSharpOption<UIElement> ifi_elemento_mouseover_enlarge
        {
            get
            {
                return FSharpOption<UIElement>.Some(this.border_outer1);
            }
        }

        public WrapPanel wp_tabbles
        {
            get
            {
                return this.wp_tabbles1;
            }
        }

        public FrameworkElement ifi_menu
        {
            get
            {
                return this.border_of_text;
            }
        }

        public FrameworkElement ifi_fwel
        {
            get
            {
                return this;
            }
        }

        public TextBlock tbl
        {
            get
            {
                return this.tbl1;
            }
        }

        public Image img
        {
            get
            {
                return this.img1;
            }
        }

        public Border border_outer
        {
            get
            {
                return this.border_outer1;
            }
        }


        public ctInDbFormat ifi_ct
        {
            get
            {
                return this.m_ct;
            }
            set
            {
                this.m_ct = value;
            }
        }

        public void set_icon(ImageSource b)
        {
            // Freezes the caller's image source, so changing it afterwards throws; a null source
            // throws here before anything is set.
            b.Freeze();
            this.img.Source = b;
        }

        public TextBlock ifiLblFileName
        {
            get
            {
                return this.lbl;
            }
        }

        /// <summary>
        /// Returns null because this layout has no path label, so callers must check for null
        /// before using it, as with the two title labels below.
        /// </summary>
        public TextBlock ifiLblFilePath
        {
            get
            {
                return null;
            }
        }

        public TextBlock ifiLblTabblesTitle
        {
            get
            {
                return null;
            }
        }

        public TextBlock ifiLblFilePathTitle
        {
            get
            {
                return null;
            }
        }
    }
}
