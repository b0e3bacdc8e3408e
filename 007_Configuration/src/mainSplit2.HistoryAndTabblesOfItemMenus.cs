using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;
using static Tabbles_decl;
using static Misc;

public static partial class mainSplit2
{
  /// <summary>
  /// Fills the menu with the visited locations, the latest first. A click opens the location
  /// again: in the panel when there is one (a tabble replaces the search, a combo is rebuilt),
  /// otherwise in a window of its own.
  /// </summary>
  public static void fillHistoryMenu<a, b>(
    FSharpFunc<logicalTabbleWithInitData, FSharpFunc<HtwaHandle, FSharpFunc<FSharpOption<a>, FSharpFunc<userData, Unit>>>> activateSearchDesktop,
    FSharpFunc<phTabble, FSharpFunc<HtwaHandle, FSharpFunc<bool, FSharpFunc<wnd_file_panel, FSharpFunc<FSharpOption<b>, FSharpFunc<reset_file_filter, FSharpFunc<forceRebuildTree, FSharpFunc<userData, FSharpFunc<initTabbleElementData, Unit>>>>>>>>> activateSearchFp,
    FSharpFunc<bool, FSharpFunc<FSharpList<AkEntry>, FSharpFunc<bool, FSharpFunc<wnd_file_panel, FSharpFunc<userData, Unit>>>>> createComboSearchFp,
    ItemsControl menu, FSharpOption<wnd_file_panel> mfp, userData uid)
  {
    menu.Items.Clear();
    List<historyData> hist = critSec(FSharpFunc<Unit, List<historyData>>.FromConverter(_ =>
      gVisitedLocationsHistory.Values.OrderByDescending(h => h.hdLastVisited).ToList()));
    HtwaHandle htwa = HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none);
    foreach (historyData h in hist)
    {
      formulaWithData f = h.hdFormula;
      var mi = new MenuItem { Header = string_of_formula_for_menu(formulaOfFormulaWithData(f), uid) };
      mi.Click += (s, e) =>
      {
        var one = f as formulaWithData.FkdTabble;
        if (one != null && mfp != null)
          activateSearchFp.Invoke(one.Item.ltiLt).Invoke(htwa).Invoke(true).Invoke(mfp.Value).Invoke(null).Invoke(reset_file_filter.Rf_reset_filter).Invoke(forceRebuildTree.ForceRebuildTreeNo).Invoke(uid).Invoke(one.Item.ltiDat);
        else if (one != null)
          activateSearchDesktop.Invoke(one.Item).Invoke(htwa).Invoke(null).Invoke(uid);
        else if (mfp != null)
          createComboSearchFp.Invoke(true).Invoke(ListModule.Map(FSharpFunc<logicalTabbleWithInitData, AkEntry>.FromConverter(l =>
            new AkEntry(l.ltiLt, what_canvas_to_put_tabble_into.Wctpti_dialog, TabbleMenuPlacement.AkpOther, l.ltiDat)), ((formulaWithData.FkdCombo)f).Item)).Invoke(true).Invoke(mfp.Value).Invoke(uid);
        else
          mainRec.createComboSearchDesktop(null, ListModule.Map(FSharpFunc<logicalTabbleWithInitData, Tuple<logicalTabbleWithInitData, HtwaHandle>>.FromConverter(l => Tuple.Create(l, htwa)), ((formulaWithData.FkdCombo)f).Item), uid);
      };
      menu.Items.Add(mi);
    }
  }

  /// <summary>
  /// Fills the menu with the tabbles the item is tagged with, each with its own tabble menu as
  /// submenu. The database is read on the calling thread and the menu filled on the GUI thread;
  /// with no tabbles the menu is disabled.
  /// </summary>
  public static void fillMenuWithTabblesOfCt(ItemsControl mi, ctInDbFormat ct, wnd_file_panel fp, userData uid,
    FSharpFunc<userData, FSharpFunc<MenuItem, FSharpFunc<FSharpList<AkEntry>, FSharpFunc<tabble_menu_kind, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>>>>>> fillTabbleContextMenu2)
  {
    FSharpList<logicalTabbleWithInitData> tabbles = dbFunctionsWithTransactions.getTabblesOfCtIncludingFextensionWithData("fillMenuWithTabblesOfCt", ct, uid);
    RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
    {
      mi.Items.Clear();
      foreach (logicalTabbleWithInitData lti in tabbles.OrderBy(l => l.ltiDat.uiuName, StringComparer.CurrentCultureIgnoreCase))
      {
        var sub = new MenuItem { Header = stringOfTabbleWithInitData2(whatNameForFolderTabble.WhatNameForFolderTabble_readableName, lti) };
        var akas = FSharpList<AkEntry>.Cons(new AkEntry(lti.ltiLt, what_canvas_to_put_tabble_into.NewWctTabblesMenu(ct), TabbleMenuPlacement.AkpOther, lti.ltiDat), FSharpList<AkEntry>.Empty);
        fillTabbleContextMenu2.Invoke(uid).Invoke(sub).Invoke(akas).Invoke(tabble_menu_kind.Tkm_selected_tabbles).Invoke(FSharpOption<wnd_file_panel>.Some(fp)).Invoke(FSharpFunc<Unit, Unit>.FromConverter(u => null));
        mi.Items.Add(sub);
      }
      mi.IsEnabled = !tabbles.IsEmpty;
      return null;
    }));
  }

  /// <summary>
  /// Pasting onto a selection that mixes folder tabbles with other tabbles: the items can be
  /// neither tagged nor put in one folder, so the user is told.
  /// </summary>
  public static void commonStuffQuandoFaiPasteECiSonoSiaCartelleCheTabbleAperti(userData uid, FSharpList<phTabble> tabbles)
  {
    popup.showPopup2(Resource1.error, Resource1.cannotlink_2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty,
      popupKind.PkNormal, popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
  }
}
