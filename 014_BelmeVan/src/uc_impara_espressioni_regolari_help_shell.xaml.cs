/*
 * Supplies the rule editor's help texts by reading them out of the TextBlocks defined in its XAML,
 * so the texts live in markup, not in code.
 */
using System.Windows.Controls;

namespace BelmeVan
{
    /// <summary>
    /// Help texts of the fields of the rule editor.
    /// </summary>
    public partial class uc_impara_espressioni_regolari_help_shell : UserControl
    {
        public uc_impara_espressioni_regolari_help_shell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each use builds a fresh control and runs InitializeComponent. Every help call therefore
        /// loads the XAML again, and no instance is shared between calls.
        /// </summary>
        static uc_impara_espressioni_regolari_help_shell help => new uc_impara_espressioni_regolari_help_shell();

        public static string FileNameDoesNotContainHelpTextM() => help.txtFileNameDoesNotContain.Text;
        public static string FileNameContainsHelpTextM() => help.txtFileNameContains.Text;
        public static string FileNameRegularExpressionHelpTextM() => help.txtFileNameRegularExpression.Text;
        public static string FileNameFileTypeHelpTextM() => help.txtFileNameFileType.Text;
        public static string FileNameFolderHelpTextM() => help.txtFileNameFolder.Text;
        public static string FileNameOneClickTagHelpTextM() => help.txtFileNameOneClickTag.Text;
        public static string FileNameTabbleHelpTextM() => help.txtFileNameTabble.Text;
    }
}
