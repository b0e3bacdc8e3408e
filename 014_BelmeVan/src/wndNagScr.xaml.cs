using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Reminder of the free version; the licence code runs its countdown and buttons.
    /// </summary>
    public partial class wndNagScr : Window
    {
        public wndNagScr()
        {
            InitializeComponent();
        }
    }
}
