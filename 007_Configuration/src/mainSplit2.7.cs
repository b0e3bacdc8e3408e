using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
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
      if (!all.Exists(x => x.jmc.Equals(aka.jmc)))
        all.Add(aka);
    if (all.Count == 1)
      return activateSearchFp.Invoke(all[0].jmc).Invoke(Misc.htwaOfAka(all[0], FSharpOption<wnd_file_panel>.Some(fp))).Invoke(true).Invoke(fp).Invoke(null)
        .Invoke(Misc.reset_file_filter.Rf_do_not_reset_filter).Invoke(Misc.forceRebuildTree.ForceRebuildTreeNo).Invoke(uid).Invoke(all[0].jmf);
    return createComboSearchFp.Invoke(false).Invoke(ListModule.OfSeq(all)).Invoke(true).Invoke(fp).Invoke(uid);
  }

  /// <summary>
  /// The properties of the chosen tabbles: their colour, picked from the user's palette and
  /// stored for each tag and file type; the panels then show the new colour. For all tabbles
  /// it opens the palette window.
  /// </summary>
  public static void showTabblePropertiesDialog<a, b>(Misc.tabblesToAlter tabbles, FSharpFunc<Unit, Unit> close_dialog_if_open, FSharpOption<a> mfp2,
    FSharpFunc<FSharpList<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>, FSharpFunc<userData, Unit>> onAksModifiedInDbUpdateDesktopAndFps, FSharpFunc<Unit, Unit> cleanupCode)
  {
    close_dialog_if_open.Invoke(null);
    userData uid = Misc.getUid();
    Window owner = mfp2 != null ? (object)mfp2.Value as Window : null;
    var these = tabbles as Misc.tabblesToAlter.TalTheseTabbles;
    if (these == null)
    {
      show_manage_color_window(owner, FSharpFunc<Unit, Unit>.FromConverter(_ => null), uid);
      cleanupCode.Invoke(null);
      return;
    }
    var palette = sqlServerInterop.ccr(new mainRec.LoadUserColorsQuery(uid));
    var cmb = new ComboBox { ItemsSource = SeqModule.ToList(new mainRec.CategoryComboItemEnumerator(palette, null, null, default(System.Windows.Media.Color), default(System.Windows.Media.Color), null, 0, null)), SelectedIndex = 0, Margin = new Thickness(8) };
    var ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(8), HorizontalAlignment = HorizontalAlignment.Right };
    var panel = new StackPanel();
    panel.Children.Add(cmb);
    panel.Children.Add(ok);
    var w = new Window { Title = Resource1.properties, Content = panel, Width = 300, SizeToContent = SizeToContent.Height, ResizeMode = ResizeMode.NoResize };
    ok.Click += (s, e) => w.DialogResult = true;
    if (owner != null)
      Misc.setOwnerSafe(w, owner);
    else
      w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
    var chosen = Misc.nullableIsTrue(w.ShowDialog()) ? cmb.SelectedItem as cat_combo_item_color : null;
    if (chosen != null)
    {
      int cat = chosen.cat;
      FSharpList<Misc.AkEntry> akas = these.Item.nonNegative;
      Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
      {
        var changed = new List<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>>();
        foreach (Misc.AkEntry aka in akas)
        {
          sqlServerInterop.ccr(new dbFunctionsWithTransactions.ColorChangeFunc(aka.jmc, cat));
          changed.Add(Tuple.Create(aka.jmc, Misc.Pulse.PulsSingle, (FSharpOption<phTabble>)null, Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.DoNotBringIntoView)));
        }
        return onAksModifiedInDbUpdateDesktopAndFps.Invoke(ListModule.OfSeq(changed)).Invoke(uid);
      }));
    }
    cleanupCode.Invoke(null);
  }
}
