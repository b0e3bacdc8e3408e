using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Rule editor; the rule code fills it, wires its buttons and reads it back.
    /// </summary>
    public partial class wndEditRule : Window
    {
        public wndEditRule()
        {
            InitializeComponent();
        }

        public Window w => this;

        /// <summary>
        /// Cleared by the rule code whenever the user changes a field.
        /// </summary>
        public bool that_rule_is_redundant_apply_it_to_hybridbwidget_single { get; set; }
    }
}
