using System.Windows.Controls;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

namespace BelmeVan
{
    /// <summary>
    /// A rule in the rules list.
    /// </summary>
    public partial class ucRuleListItem : UserControl
    {
        public ucRuleListItem()
        {
            InitializeComponent();
        }

        public FSharpOption<logicalRule> Rule { get; set; }
    }
}
