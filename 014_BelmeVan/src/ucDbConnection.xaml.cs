/*
 * Code-behind for a database connection form in which a combo box picks one of three
 * authentication modes: connection string, Windows or SQL login. Each mode has its own grid of
 * inputs, and selecting a mode shows that grid and hides the other two. The named XAML elements
 * carry a "1" suffix and are re-exposed through read-only properties without it, so outside code
 * can read and set the inputs. A newly built control starts in SQL login mode.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelmeVan
{
    public partial class ucDbConnection
    {
        public ucDbConnection ()
        {
            InitializeComponent ();
            // This must come after InitializeComponent, because the combo box items only exist
            // once it has run.
            ciSqlAuth1.IsSelected=true;
        }

        /// <summary>
        /// Each of these getters returns the XAML element itself, not a copy of its value, so
        /// callers can both read and change it.
        /// </summary>
        public TextBox txtConnectionString
        {
            get { return txtConnectionString1; }
        }

        public PasswordBox txtSqlPwd
        {
            get { return txtDbPwd1; }
        }

        public TextBox txtSqlServer
        {
            get { return txtSqlServer1; }
        }

        public TextBox txtSqlUserName
        {
            get { return txtDbUser1; }
        }

        public TextBox txtWindowsAuthServer
        {
            get { return txtWindowsAuthServer1; }
        }

        public Grid gridConnectionString
        {
            get { return gridConnectionString1; }
        }

        public Grid gridSqlAuth
        {
            get { return gridSqlAuth1; }
        }

        public Grid gridWindowsAuth
        {
            get { return gridWindowsAuth1; }
        }

        public TextBox txtDbPort
        {
            get { return txtDbPort1; }
        }

        public TextBlock lblDbPwd
        {
            get { return lblDbPwd1; }
        }

        public TextBlock lblDbUser
        {
            get { return lblDbUser1; }
        }

        public ComboBox cmbAuth
        {
            get { return cmbAuth1; }
        }

        public ComboBoxItem ciWindowsAuth
        {
            get { return ciWindowsAuth1; }
        }

        public ComboBoxItem ciSqlAuth
        {
            get { return ciSqlAuth1; }
        }

        public ComboBoxItem ciConnectionStringAuth
        {
            get { return ciConnectionStringAuth1; }
        }

        /// <summary>
        /// The three branches always leave exactly one grid visible.
        /// </summary>
        private void cmbAuth1_SelectionChanged (object _sender, SelectionChangedEventArgs _e)
        {
            if (cmbAuth1.SelectedItem == ciConnectionStringAuth1)
            {
                gridConnectionString1.Visibility = Visibility.Visible;
                // Hidden, unlike Collapsed, still reserves the grid's layout space.
                gridSqlAuth1.Visibility = Visibility.Hidden;
                gridWindowsAuth1.Visibility = Visibility.Hidden;
            }
            else if (cmbAuth1.SelectedItem == ciWindowsAuth1)
            {
                gridConnectionString1.Visibility = Visibility.Hidden;
                gridSqlAuth1.Visibility = Visibility.Hidden;
                gridWindowsAuth1.Visibility = Visibility.Visible;
            }
            else
            {
                gridConnectionString1.Visibility = Visibility.Hidden;
                gridSqlAuth1.Visibility = Visibility.Visible;
                gridWindowsAuth1.Visibility = Visibility.Hidden;
            }
        }
    }
}
