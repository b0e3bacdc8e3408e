using System.Windows;

namespace BelmeVan
{
    /// <summary>
    /// Running background tasks.
    /// </summary>
    public partial class wndTasks : Window
    {
        public wndTasks()
        {
            InitializeComponent();
        }
    }
}
