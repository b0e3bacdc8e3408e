using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using Db;
using static Tabbles_decl;

public static partial class mainSplit2
{
  /// <summary>
  /// The palette of the user's colors: new, edit (name and color) and delete, the deleted color's
  /// tabbles taking the generic color. After each change the list is read again and reload
  /// refreshes the caller's color pickers.
  /// </summary>
  public static void show_manage_color_window(Window owner, FSharpFunc<Unit, Unit> reload, userData uid)
  {
    var w = new wnd_manage_colors();
    Misc.setOwnerSafe(w, owner);
    FSharpList<getColorsInPaletteOfUserSortedResult> rows = null;
    Action fill = () =>
    {
      rows = sqlServerInterop.ccr(new mainRec.LoadUserColorsQuery(uid));
      w.lb.Items.Clear();
      foreach (cat_combo_item_color ci in new mainRec.CategoryComboItemEnumerator(rows, null, null, default(Color), default(Color), null, 0, null))
        w.lb.Items.Add(ci);
    };
    Func<getColorsInPaletteOfUserSortedResult> selected = () =>
      w.lb.SelectedItem == null ? null : rows.First(r => r.id_color == ((cat_combo_item_color)w.lb.SelectedItem).cat);
    Action<Func<tabblesEntities, int?>> change = f =>
    {
      Misc.failIfNoAuth(sqlServerInterop.ccr(FSharpFunc<tabblesEntities, int?>.FromConverter(dd => f(dd))));
      fill();
      reload.Invoke(null);
    };
    w.btn_new.Click += (s, e) =>
    {
      var c = askColor(w, "", Colors.SteelBlue, Resource1.create);
      if (c != null)
        change(dd => { int? noAuth = null, idColor = null; dd.createColor(c.Item2.R, c.Item2.G, c.Item2.B, c.Item1, ref idColor, uid.udUserName, uid.udPassword, ref noAuth); return noAuth; });
    };
    w.btn_edit.Click += (s, e) =>
    {
      var row = selected();
      var c = row == null ? null : askColor(w, row.name ?? "", Color.FromRgb(row.r, row.g, row.b), Resource1.ok);
      if (c != null)
        change(dd => { int? noAuth = null; dd.setColorData(row.id_color, c.Item2.R, c.Item2.G, c.Item2.B, c.Item1, uid.udUserName, uid.udPassword, ref noAuth); return noAuth; });
    };
    w.btn_delete.Click += (s, e) =>
    {
      var row = selected();
      if (row != null && MessageBox.Show(w, Resource1.confirmdel.Replace("[N]", "1"), Resource1.confirm, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
        change(dd => { int? noAuth = null; dd.deleteColorAndReplaceWithGenericColor(row.id_color, uid.udUserName, uid.udPassword, ref noAuth); return noAuth; });
    };
    fill();
    w.ShowDialog();
  }

  /// <summary>Asks a color's name and color in the category form; null when the form is closed.</summary>
  static Tuple<string, Color> askColor(Window owner, string name, Color col, string button)
  {
    var cc = new category_config();
    var w = new Window { Content = cc, SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize, WindowStartupLocation = WindowStartupLocation.CenterOwner };
    Misc.setOwnerSafe(w, owner);
    cc.txt_name.Text = name;
    cc.colorPicker.SelectedColor = col;
    cc.lbl_create.Text = button;
    cc.btn_create.Click += (s, e) => w.DialogResult = true;
    if (!Misc.nullableIsTrue(w.ShowDialog()) || !cc.colorPicker.SelectedColor.HasValue)
      return null;
    return Tuple.Create(cc.txt_name.Text.Trim(), cc.colorPicker.SelectedColor.Value);
  }

  /// <summary>
  /// A minimized panel closes the combinable-children popup: a popup is a window of its own and
  /// would stay on screen without its panel.
  /// </summary>
  public static void onWindowStateChangedFp(wnd_file_panel fp)
  {
    if (fp.WindowState == WindowState.Minimized && gPopupCombinableChildren != null)
      gPopupCombinableChildren.Value.IsOpen = false;
  }

  /// <summary>
  /// Fills the sharing page of the tabble's properties with the groups the user can assign the
  /// tag to, ticked where the tag is already shared; only a group's admin can change it. With no
  /// groups (None) the page is hidden.
  /// </summary>
  public static void rebuildGroupListWhenSingleTagWasSelected(FSharpOption<FSharpList<getGroupsThatUserCanAssignToTabbleResult>> groupsThatUserCanAssignToTabble, phTag tag, wnd_change_category wnd)
  {
    wnd.lbGroups.Items.Clear();
    wnd.tiSharing.Visibility = groupsThatUserCanAssignToTabble == null ? Visibility.Collapsed : Visibility.Visible;
    if (groupsThatUserCanAssignToTabble == null) return;
    foreach (getGroupsThatUserCanAssignToTabbleResult g in groupsThatUserCanAssignToTabble.Value)
      wnd.lbGroups.Items.Add(new CheckBox { Content = g.name, Tag = g.id, IsEnabled = g.admin, IsChecked = !string.IsNullOrEmpty(g.tabbleIsInGroup) });
  }

  /// <summary>
  /// After the chosen tabbles of a quick dialog changed: each tabble of its lists and tree shows
  /// whether it is among the chosen ones.
  /// </summary>
  public static void wnd_riattiva_gli_item_che_lo_richiedono(uc_quick_tabble_selector ts)
  {
    FSharpList<ucTabbleTree> kitsInAtb = ListModule.OfSeq(ts.wp_tabbles.Children.OfType<ucTabbleTree>());
    foreach (ucTabbleTree kit in kitsOf(ts.lv_recent_tabbles.Items).Concat(kitsOf(ts.tv_cats.Items)))
      Misc.attivaODisattivaKitASecondaSeEInAtb(kit, kitsInAtb);
  }

  static IEnumerable<ucTabbleTree> kitsOf(ItemCollection items)
  {
    foreach (object o in items)
    {
      var tvi = o as TreeViewItem;
      if ((tvi != null ? tvi.Header : o) is ucTabbleTree kit) yield return kit;
      if (tvi != null)
        foreach (ucTabbleTree k in kitsOf(tvi.Items)) yield return k;
    }
  }
}
