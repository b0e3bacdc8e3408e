using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using Db;
using static Tabbles_decl;

public static partial class mainSplit2
{
  /// <summary>
  /// The small nucleus shown as the icon of a tree or list item: round for tags, a folder for
  /// folder shortcuts, a square for the other kinds, in the tabble's colour, sized to the item's
  /// 16-pixel icon (a little larger for combinable children).
  /// </summary>
  public static FrameworkElement uiCreateTabbleNucleusForLowMemoryOfAk(DispatcherPriority dp, phTabble ak, bool combinableAspect, userData uid, initTabbleElementData dat)
  {
    return gui2<FrameworkElement>(dp).Invoke(FSharpFunc<Unit, FrameworkElement>.FromConverter(_ =>
    {
      ITabbleNucleus n = ak is phTabble.Pts s ? (s.Item is physicalTabbleSet.PtsFolder ? (ITabbleNucleus)new ucTabbleNucleusFolder() : new ucTabbleNucleusRound()) : new ucTabbleNucleusSquare();
      n.itnColor = windowsColorOfColor(dat.uiuTextColor);
      n.itnIconVisible = false;
      n.itnText = mainRec.GetShortNucleusText(Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, ak), null);
      if (n.itnBall != null)
        n.itnBall.Visibility = Visibility.Collapsed;
      double scale = combinableAspect ? 0.4 : 16.0 / 60.0;
      n.itnLayoutTransformScaleWholeNucleus.ScaleX = scale;
      n.itnLayoutTransformScaleWholeNucleus.ScaleY = scale;
      return n.itnFwel;
    }));
  }

  /// <summary>
  /// Adds the chosen tabbles (negated ones included) to those of the panel's address bar: one
  /// tabble alone is opened, more are combined.
  /// </summary>
  public static b addTabblesToAddressBarWithMinus<a, b>(FSharpList<Misc.AkEntry> akas, wnd_file_panel fp, userData uid,
    FSharpFunc<phTabble, FSharpFunc<HtwaHandle, FSharpFunc<bool, FSharpFunc<wnd_file_panel, FSharpFunc<FSharpOption<a>, FSharpFunc<Misc.reset_file_filter, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<userData, FSharpFunc<initTabbleElementData, b>>>>>>>>> activateSearchFp,
    FSharpFunc<bool, FSharpFunc<FSharpList<Misc.AkEntry>, FSharpFunc<bool, FSharpFunc<wnd_file_panel, FSharpFunc<userData, b>>>>> createComboSearchFp)
  {
    var all = new List<Misc.AkEntry>();
    foreach (activeTabbleAndData at in gui2<FSharpList<activeTabbleAndData>>(DispatcherPriority.Normal).Invoke(FSharpFunc<Unit, FSharpList<activeTabbleAndData>>.FromConverter(_ => fp.ats)))
      if (!at.atdAt.at_ak.Equals(uid.udWorkspaceTabble))
        all.Add(new Misc.AkEntry(at.atdAt.at_ak, what_canvas_to_put_tabble_into.Wctpti_atb, Misc.TabbleMenuPlacement.AkpOther, at.atdData));
    foreach (Misc.AkEntry aka in akas)
      if (!all.Exists(x => x.tabble.Equals(aka.tabble)))
        all.Add(aka);
    if (all.Count == 1)
      return activateSearchFp.Invoke(all[0].tabble).Invoke(Misc.htwaOfAka(all[0], FSharpOption<wnd_file_panel>.Some(fp))).Invoke(true).Invoke(fp).Invoke(null)
        .Invoke(Misc.reset_file_filter.Rf_do_not_reset_filter).Invoke(Misc.forceRebuildTree.ForceRebuildTreeNo).Invoke(uid).Invoke(all[0].initData);
    return createComboSearchFp.Invoke(false).Invoke(ListModule.OfSeq(all)).Invoke(true).Invoke(fp).Invoke(uid);
  }

  /// <summary>
  /// The properties of the chosen tabbles (wnd_change_category): their colour, picked from the
  /// user's palette (one tabble's own colour shown picked, else none) and stored for each tag and
  /// file type when one is picked, the panels then showing the new colour; and, for one tag (the
  /// workspace's for all tabbles), the groups it can be shared with. The links open the palette
  /// and the groups windows, after which the lists are read again.
  /// </summary>
  public static void showTabblePropertiesDialog<a, b>(Misc.tabblesToAlter tabbles, FSharpFunc<Unit, Unit> close_dialog_if_open, FSharpOption<a> mfp2,
    FSharpFunc<FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>, FSharpFunc<userData, Unit>> onAksModifiedInDbUpdateDesktopAndFps, FSharpFunc<Unit, Unit> cleanupCode)
  {
    close_dialog_if_open.Invoke(null);
    userData uid = Misc.getUid();
    Window owner = mfp2 != null ? (object)mfp2.Value as Window : null;
    var these = tabbles as Misc.tabblesToAlter.TalTheseTabbles;
    var w = new wnd_change_category();
    var cmb = w.cmb_cat;
    Misc.AkEntry single = these != null && these.Item.nonNegative.Length == 1 ? these.Item.nonNegative.Head : null;
    Action fillColors = () =>
    {
      var palette = sqlServerInterop.ccr(new mainRec.LoadUserColorsQuery(uid));
      cmb.ItemsSource = SeqModule.ToList(new mainRec.CategoryComboItemEnumerator(palette, null, null, default(System.Windows.Media.Color), default(System.Windows.Media.Color), null, 0, null));
      color cur = single == null ? null : single.initData.uiuTextColor;
      cmb.SelectedIndex = new List<getColorsInPaletteOfUserSortedResult>(palette).FindIndex(c => cur != null && c.r == cur.r && c.g == cur.g && c.b == cur.b);
    };
    fillColors();
    phTag tag = these == null ? uid.udWorkspaceTag : single != null && single.tabble is phTabble.Pts pts && pts.Item is physicalTabbleSet.PtsTag t ? t.Item : null;
    FSharpFunc<Unit, Unit> fillGroups = FSharpFunc<Unit, Unit>.FromConverter(_ =>
    {
      var groups = tag == null ? null : FSharpOption<FSharpList<getGroupsThatUserCanAssignToTabbleResult>>.Some(sqlServerInterop.ccr(FSharpFunc<tabblesEntities, FSharpList<getGroupsThatUserCanAssignToTabbleResult>>.FromConverter(dd =>
      {
        int? noAuth = null;
        var l = ListModule.OfSeq(dd.getGroupsThatUserCanAssignToTabble(tag.pgName, tag.pgIdOwner, uid.udUserName, uid.udPassword, ref noAuth));
        Misc.failIfNoAuth(noAuth);
        return l;
      })));
      rebuildGroupListWhenSingleTagWasSelected(groups, tag, w);
      return null;
    });
    fillGroups.Invoke(null);
    if (single != null)
    {
      w.lblTabbleName.Text = single.initData.uiuName;
      w.lblTabbleOwner.Text = single.initData.uiuOwnerName != null ? single.initData.uiuOwnerName.Value : "";
    }
    if (these == null)
      w.tiColor.Visibility = Visibility.Collapsed;
    w.tiSharing.IsSelected = these == null || these.Item.singleSelection;
    w.lbl_manage_colors.MouseDown += (s, e) => show_manage_color_window(w, FSharpFunc<Unit, Unit>.FromConverter(_ => { fillColors(); return null; }), uid);
    w.lblManageGroups.MouseDown += (s, e) => groupsDialog.showManageGroupsWindow(w, fillGroups, uid);
    w.btn_ok.Click += (s, e) => w.DialogResult = true;
    if (owner != null)
      Misc.setOwnerSafe(w, owner);
    else
      w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
    var chosen = Misc.nullableIsTrue(w.ShowDialog()) && these != null ? cmb.SelectedItem as cat_combo_item_color : null;
    if (chosen != null)
    {
      int cat = chosen.cat;
      FSharpList<Misc.AkEntry> akas = these.Item.nonNegative;
      Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
      {
        var changed = new List<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>();
        foreach (Misc.AkEntry aka in akas)
        {
          sqlServerInterop.ccr(new dbFunctionsWithTransactions.ColorChangeFunc(aka.tabble, cat));
          changed.Add(Tuple.Create(aka.tabble, Misc.Pulse.PulsSingle, (FSharpOption<phTabble>)null, Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.DoNotBringIntoView)));
        }
        return onAksModifiedInDbUpdateDesktopAndFps.Invoke(ListModule.OfSeq(changed)).Invoke(uid);
      }));
    }
    cleanupCode.Invoke(null);
  }
}
