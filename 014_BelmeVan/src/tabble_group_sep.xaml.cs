/*
 * A visual separator between tabble groups. It exposes its label, rectangle and two gradient stops
 * so outside code can restyle it, and it carries an is_disappearing flag that this class only
 * stores.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for tabble_group_sep.xaml
    /// </summary>
    public partial class tabble_group_sep : UserControl
    {
        public tabble_group_sep()
        {
            InitializeComponent();
        }

        public TextBlock lbl
        {
            get
            {
                return this.lbl1;
            }
        }

        public Rectangle rect
        {
            get
            {
                return this.rect1;
            }
        }

        /// <summary>
        /// Exposed so callers can change the gradient colours directly.
        /// </summary>
        public GradientStop gs1
        {
            get
            {
                return this.gs1_;
            }
        }

        public GradientStop gs2
        {
            get
            {
                return this.gs2_;
            }
        }

        /// <summary>
        /// Starts false; the class never acts on it and only holds the value for other code.
        /// </summary>
        private bool isDisappearing = false;
        public bool is_disappearing
        {
            get
            {
                return this.isDisappearing;
            }
            set
            {
                this.isDisappearing = value;
            }
        }
    }
}
