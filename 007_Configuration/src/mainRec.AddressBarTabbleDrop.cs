using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec
{
  /// <summary>
  /// Tabbles dropped on a panel's address bar are added to those it shows, and the combination
  /// is opened in the panel.
  /// </summary>
  internal static void OnAkDataDroppedOnAtb(wnd_file_panel fp, userData uid, DragEventArgs e, AkDataObject akd, Unit unitVar)
  {
    FSharpList<Misc.AkEntry> akas = SeqModule.ToList(new AkaSequence(akd, null, null, 0, null));
    new AddAllTabblesClosure(fp, uid, akas).Invoke(null);
    e.Handled = true;
  }

  /// <summary>The menu button of a quick dialog acts on the chosen tabbles, so it is enabled only while there are some.</summary>
  internal static void UpdateChosenTabblesMenuButton(uc_quick_tabble_selector ts, Unit unitVar)
  {
    ts.btn_menu.IsEnabled = ts.wp_tabbles.Children.Count > 0;
  }
}
