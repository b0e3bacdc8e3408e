/*
 * Displays one file in a minimal form, with only an icon, a file name, a state-coloured background
 * and a "last used" marker. It implements the i_file_item contract shared with richer file views.
 * Members that this compact form has no element for return null or FSharpOption None, so callers
 * must check before using them. The background brush is taken from resources whenever the state
 * setter sees a real change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using static Tabbles_decl;

namespace BelmeVan
{
    public partial class ucFileItemUltraCompact : i_file_item
    {
        /// <summary>
        /// The record this item displays. It is set in the constructor and can be replaced through
        /// ifi_ct.
        /// </summary>
        public ctInDbFormat m_ct;
        /// <summary>
        /// Starts as normal, so setting normal first does nothing, and the initial background comes
        /// from the XAML.
        /// </summary>
        ifi_st m_state = ifi_st.normal;

        public ucFileItemUltraCompact (ctInDbFormat a_ct)
        {
            InitializeComponent ();
            m_ct = a_ct;
        }

        public void set_icon (ImageSource a_img_src)
        {
            // Freezing makes the image unmodifiable and usable across threads. Freeze throws if
            // the source cannot be frozen.
            a_img_src.Freeze ();
            img1.Source = a_img_src;
        }

        #region i_file_item Members

        public ctInDbFormat ifi_ct 
        { 
            get => m_ct;
            set => m_ct = value;
        }

        public FrameworkElement ifi_fwel => this;

        public Image ifi_file_icon => img1;

        /// <summary>
        /// None tells callers that this layout has no element to enlarge on mouse-over.
        /// </summary>
        public FSharpOption<UIElement> ifi_elemento_mouseover_enlarge => FSharpOption<UIElement>.None;

        public popup_file_info ifi_popup_file_info => popup_file_info1;

        public ifi_st ifi_state 
        { 
            get => m_state; 

            set
            {
                // The old value is captured before the overwrite so the comparison below can skip
                // repainting when the state is unchanged.
                ifi_st stOld = m_state;
                ifi_st stNew = value;
                m_state = value;

                if (stOld != stNew)
                {
                    if (stNew == ifi_st.mouse_over)
                    {
                        // FindResource throws if the key is missing. Freezing a shared resource
                        // brush freezes that shared instance too.
                        var b = (Brush)FindResource ("BrushBgMouseOverFileItem");
                        b.Freeze ();
                        border_outer1.Background = b;
                    }
                    else if (stNew == ifi_st.normal)
                    {
                        var b = (Brush) FindResource ("BrushTransparent");
                        b.Freeze ();
                        border_outer1.Background = b;
                    }
                    else
                    {
                        // Every state other than mouse_over and normal gets the selected brush.
                        var b = (Brush) FindResource ("BrushFileItemSelected");
                        b.Freeze ();
                        border_outer1.Background = b;
                    }
                }
            }
        }

        public bool ifi_highlighted
        {
            // No separate field is kept: the highlight flag is read back from the marker's
            // visibility.
            get { return rect_last_used1.Visibility == Visibility.Visible; }

            set
            {
                if (value)
                    rect_last_used1.Visibility = Visibility.Visible;
                else
                    rect_last_used1.Visibility = Visibility.Hidden;
            }
        }

        public TextBlock ifiLblFileName => tbl1;

        /// <summary>
        /// These TextBlock members return plain null rather than an option, so callers must
        /// null-check them.
        /// </summary>
        public TextBlock ifiLblFilePath => null;

        public TextBlock ifiLblTabblesTitle => null;

        public TextBlock ifiLblFilePathTitle => null;

        public FSharpOption<Image> ifi_img_enlarge => FSharpOption<Image>.None;

        public FSharpOption<ucTabbleBall> ifiTabbleBall => FSharpOption<ucTabbleBall>.None;

        public FSharpOption<Image> ifiImgNoEntry => FSharpOption<Image>.None;

        public FSharpOption<Image> ifiDisconnectedDisk => FSharpOption<Image>.None;

        #endregion
    }
}
