/*
 * A small panel whose only exposed part is the lblLearnMore text block, so other code can attach
 * behaviour or change its text.
 */
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for ucCombinePod.xaml
    /// </summary>
    public partial class ucCombinePod : UserControl
    {
        public ucCombinePod()
        {
            InitializeComponent();
        }

        public TextBlock lblLearnMore
        {
            get
            {
                return this.lblLearnMore1;
            }
        }
    }
}
