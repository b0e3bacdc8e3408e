/*
 * Tree-row tabble control that stores its text, phTabble, canvas kind, parent and init data from
 * the constructor and shows the text in tbl1. It implements ISelectableTabble, but selection is
 * only visual: the setter animates the row border colour and the getter always reports false. The
 * remaining properties hand the named XAML elements and transforms to calling code.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows;
using static Tabbles_decl;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for ucTabbleTree.xaml
    /// </summary>
    public partial class ucTabbleTree : UserControl, ISelectableTabble
    {

        public delegate void mouse_down_handler(ucTabbleTree k);

        private delegate void voidFun();

        private labParentsForMoving akStrParent;

        public labParentsForMoving istParent { get { return akStrParent; } }

        /// <summary>
        /// This public field and the ist_dat property read and write the same value.
        /// </summary>
        public initTabbleElementData mInitTabbleElementData;

        public initTabbleElementData ist_dat
        {
            get => mInitTabbleElementData;
            set => mInitTabbleElementData = value;
        }

        /// <summary>
        /// tbl1 gets ak_str once here; later changes to m_ak_str do not update the shown text.
        /// </summary>
        public ucTabbleTree(string ak_str, phTabble ak, what_canvas_to_put_tabble_into wct, labParentsForMoving akStrParent, initTabbleElementData aInitTabbleElementData)
        {
            InitializeComponent();
            this.akStrParent = akStrParent;
            this.m_ak_str = ak_str;
            this.tbl1.Text = ak_str;
            this.m_ak = ak;
            this.m_wct = wct;
            mInitTabbleElementData = aInitTabbleElementData;
        }

        public bool istIsSelected
        {
            // Always false, whatever was last set, so callers never see this row as selected.
            get
            {
                return false;
            }
            // b1's BorderBrush must be a SolidColorBrush that is not frozen, or the cast or
            // BeginAnimation throws. Selecting fades it to a translucent colour and deselecting
            // fades it to fully transparent, each over 0.1 seconds.
            set
            {
                var scb = (SolidColorBrush)b1.BorderBrush;
                ColorAnimation ca = new ColorAnimation();
                ca.Duration = new System.Windows.Duration(TimeSpan.FromSeconds(0.1));
                if (value == true)
                {
                    ca.To = Color.FromArgb(0x32, 0x05,0x5,0x05); 
                }
                else
                {
                    ca.To = Color.FromArgb(0, 0xFF, 0xFF, 0xFF);
                }
                scb.BeginAnimation(SolidColorBrush.ColorProperty, ca);
            }
        }

        public string m_ak_str;
        public phTabble m_ak;

        public phTabble ist_ak { get { return m_ak; } }

        public UIElement ist_uiel { get { return this; } }

        /// <summary>
        /// Set by the constructor and replaceable through ist_wctpti.
        /// </summary>
        what_canvas_to_put_tabble_into m_wct;
        public what_canvas_to_put_tabble_into ist_wctpti { get => m_wct; set => m_wct = value; }

        public UIElement ist_uiel_for_detecting_right_mouse_click { get { return (UIElement)this; } }

        public Border border_icon { get { return border_icon1; } }

        public TranslateTransform tt { get { return tt1; } }

        public Border border_item { get { return b1; } }

        public TextBlock tbl { get { return tbl1; } }

        public SolidColorBrush scb { get { return scb2; } }

        public ScaleTransform renderTransformScale { get { return renderTransformScale1; } }
    }
}
