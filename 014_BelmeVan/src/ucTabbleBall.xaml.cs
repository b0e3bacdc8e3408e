using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// The small coloured ball of a tabble or a file: circle, number, hand and plus images, and a
    /// scale transform centred on the ball for the grow and pulse animations.
    /// </summary>
    public partial class ucTabbleBall : UserControl
    {
        public ucTabbleBall()
        {
            InitializeComponent();
        }
    }
}
