/*
 * A dialog for choosing the program that opens something: the user either picks an entry from an
 * existing list or types or browses for an executable path and a readable name. The selection and
 * text handlers tick the option that matches whatever the user last touched, and the confirm
 * button closes with DialogResult true. The exposed control properties let the caller fill the
 * list and read back the choice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using static Tabbles_decl;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace BelmeVan
{
    /// <summary>
    /// Interaction logic for open_with_dialog.xaml
    /// </summary>
    public partial class open_with_dialog : Window
    {
        public open_with_dialog()
        {
            InitializeComponent();
    
        }

        public DockPanel dpProgramList
        {
            get
            {
                return this.dpProgramList1;
            }
        }

        public Button btnOk
        {
            get
            {
                return this.btnOk1;
            }
        }

        public string Titolo
        {
            set
            {
                this.rb_titolo.Content = value;
            }
        }

        void btn_create_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult is what makes ShowDialog return true to the caller.
            this.DialogResult = true;
            this.Close();
        }

        private void ofd_FileOk()
        {
        }

        void btn_browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Executable (*.exe)|*.exe";
            ofd.CheckFileExists = true;
            ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            bool? res = ofd.ShowDialog();
            // Only a confirmed choice (true) replaces the path, while cancel (false) or null
            // leaves the text as it was. Writing the text also raises
            // txt_program_path_TextChanged, which ticks rb_titolo.
            if (res == true)
                this.txt_program_path.Text = ofd.FileName;
        }

        public RadioButton rb_choose_list
        {
            get
            {
                return this.rb_choose_list1;
            }
        }

        public ListBox lb_programmi_esistenti
        {
            get
            {
                return this.lb_programmi_esistenti1;
            }
        }

        private void lb_programmi_esistenti_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Picking an entry from the list switches the choice to the list option.
            this.rb_choose_list1.IsChecked = true;
        }

        private void txt_program_path_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Editing the path means the typed program is wanted, so its option is ticked.
            this.rb_titolo.IsChecked = true;
        }

        private void txt_readable_name_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.rb_titolo.IsChecked = true;
        }
    }
}
