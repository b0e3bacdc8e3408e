/*
 * A text chip that shows one tabble on a file item, implementing ISelectableTabble so shared
 * selection code can treat it like other tabble views. The constructor records the tabble, its
 * parent, the target canvas and the init data, and saves the XAML background before it applies the
 * selection state. istIsSelected then swaps the border background between a selected resource
 * brush and that saved original.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static Tabbles_decl;

namespace BelmeVan
{
    public partial class tabble_text_for_file_item : UserControl, ISelectableTabble
    {
        /// <summary>
        /// Both UI properties return the control itself, so the whole chip receives right clicks.
        /// </summary>
        public UIElement ist_uiel_for_detecting_right_mouse_click
        {
            get
            {
                return this;
            }
        }

        public UIElement ist_uiel
        {
            get
            {
                return this;
            }
        }

        private phTabble m_ak;
        public phTabble ist_ak
        {
            get
            {
                return this.m_ak;
            }
        }

        public initTabbleElementData mInitTabbleElementData;
        public initTabbleElementData ist_dat
        {
            get
            {
                return this.mInitTabbleElementData;
            }
            set
            {
                this.mInitTabbleElementData = value;
            }
        }

        private labParentsForMoving akStrParent;
        public labParentsForMoving istParent
        {
            get
            {
                return this.akStrParent;
            }
        }

        private what_canvas_to_put_tabble_into m_wctpti;
        public what_canvas_to_put_tabble_into ist_wctpti
        {
            get
            {
                return this.m_wctpti;
            }
            set
            {
                this.m_wctpti = value;
            }
        }

        public tabble_text_for_file_item(
            phTabble a_ak,
            bool selected,
            what_canvas_to_put_tabble_into a_wctpti,
            System.Windows.Media.Color text_color,
            labParentsForMoving akStrParent,
            initTabbleElementData aData)
        {
            this.InitializeComponent();
            // This must be captured before istIsSelected is set below: selecting first would
            // replace the background, and a later deselect would restore the selected brush
            // instead of the original.
            this.m_orig_bg_brush_text = this.border1.Background;
            this.m_orig_fg_brush_text = new SolidColorBrush(text_color);
            this.m_wctpti = a_wctpti;
            this.m_ak = a_ak;
            // Goes through the property, not the field, so a chip created as selected is drawn
            // selected at once.
            this.istIsSelected = selected;
            this.akStrParent = akStrParent;
            this.mInitTabbleElementData = aData;
        }

        public bool m_selected = false;
        public bool istIsSelected
        {
            get
            {
                return this.m_selected;
            }
            set
            {
                this.m_selected = value;
                if (value)
                {
                    // FindResource searches this control, its ancestors and the application, and
                    // throws if the key is missing; the as cast leaves a null background if the
                    // resource is not a Brush.
                    Brush br = this.FindResource("BrushFileItemSelected") as Brush;
                    this.border1.Background = br;
                }
                else
                {

                    this.border1.Background = this.m_orig_bg_brush_text;
                }
            }
        }

        public Border border_click
        {
            get
            {
                return this.border1;
            }
        }

        public TextBlock lbl
        {
            get
            {
                return this.lbl1;
            }
        }

        public Grid gr
        {
            get
            {
                return this.grid1;
            }
        }

        private Brush m_orig_bg_brush_text;
        private Brush m_orig_fg_brush_text;
    }
}
