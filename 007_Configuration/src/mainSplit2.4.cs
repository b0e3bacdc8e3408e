using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Microsoft.FSharp.Core;

public static partial class mainSplit2
{
  public static bool gHideFileNamePatternToCreateRule;
  public static FSharpOption<UIElement> gLastUIElementDoubleClicked;
  public static int g_time_left_mouse_button;
  public static FSharpOption<Popup> gPopupCombinableChildren;

  /// <summary>The tree item a drag is hovering over, and the timer that expands it after a pause.</summary>
  public sealed class TimerOpenTvi
  {
    public FSharpOption<TreeViewItem> tvi;
    public readonly System.Timers.Timer timer = new System.Timers.Timer { AutoReset = false };

    internal TimerOpenTvi()
    {
      timer.Elapsed += (s, e) =>
      {
        FSharpOption<TreeViewItem> pending = tvi;
        tvi = null;
        if (pending != null)
          Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ => { pending.Value.IsExpanded = true; return null; }));
      };
    }
  }

  public static readonly TimerOpenTvi timerOpenTvi = new TimerOpenTvi();

  // The job now entitled to draw each window's file list and side tree; a newer job cancels it.
  public static readonly Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>> gThreadEntitledToDrawFilePanel = new Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>>();
  public static readonly Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>> gThreadEntitledToDrawSidePanel = new Dictionary<BelmeVan.wnd_file_panel, Tuple<Task, CancellationTokenSource>>();

  /// <summary>True for an internet address: an absolute http, https or ftp URI, or a "www." host.</summary>
  public static bool testo_è_un_indirizzo_internet(string text)
  {
    if (text == null)
      return false;
    string t = text.Trim();
    if (t.StartsWith("www.", StringComparison.OrdinalIgnoreCase) && t.Length > 4 && t.IndexOf(' ') < 0)
      return true;
    Uri u;
    return Uri.TryCreate(t, UriKind.Absolute, out u) && (u.Scheme == Uri.UriSchemeHttp || u.Scheme == Uri.UriSchemeHttps || u.Scheme == Uri.UriSchemeFtp);
  }

  /// <summary>True when the clipboard holds text that is an internet address.</summary>
  public static bool la_clipboard_contiene_un_indirizzo_internet()
  {
    return Tabbles_decl.RunOnDispatcher<object, bool>(null, DispatcherPriority.Normal, FSharpFunc<Unit, bool>.FromConverter(_ => Clipboard.ContainsText() && testo_è_un_indirizzo_internet(Clipboard.GetText())));
  }

  /// <summary>
  /// Index in the sorted list before which x goes: the first element that x compares below, or
  /// the list's end. acc is the index of the list's head.
  /// </summary>
  public static int calcPositionToInsert<a, b>(a x, FSharpFunc<a, FSharpFunc<b, int>> compare, Microsoft.FSharp.Collections.FSharpList<b> list, int acc)
  {
    while (!list.IsEmpty && FSharpFunc<a, b>.InvokeFast(compare, x, list.Head) >= 0)
    {
      list = list.Tail;
      acc++;
    }
    return acc;
  }

  /// <summary>A panel with no open tabble shows the workspace.</summary>
  public static Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData> seNecessarioAggiungiAskUsedODesktop(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData> ats, Tabbles_decl.userData uid)
  {
    if (!ats.IsEmpty)
      return ats;
    var dat = new Tabbles_decl.initTabbleElementData(Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, uid.udWorkspaceTabble), FSharpOption<string>.Some("--ws"), false, true, uid.udColorGeneric, false, FSharpOption<string>.Some(uid.udUserName), false);
    var at = new Tabbles_decl.active_tabble(uid.udWorkspaceTabble, Tabbles_decl.HtwaHandle.NewHtwa_from_ground_floor(Tabbles_decl.htwagf.Htwagf_none));
    return Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData>.Cons(new Tabbles_decl.activeTabbleAndData(at, dat), Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData>.Empty);
  }

  /// <summary>Puts the items' files on the clipboard for a later paste; cut moves them.</summary>
  public static void uiCopyCtsToClipboard(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat> cts, bool cut)
  {
    Clipboard.Clear();
    Misc.execInThread.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ => { Misc.cutCopy_of_blackListedFiles(cts, cut); return null; }));
  }

  /// <summary>
  /// Adds the tabbles to those open in the panel's address bar and opens the combination through
  /// createComboSearch; tabbles already open are not added twice.
  /// </summary>
  public static void aggiungi_tabbles_all_atb_fp_aka(Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry> akas, BelmeVan.wnd_file_panel fp, OptimizedClosures.FSharpFunc<bool, Microsoft.FSharp.Collections.FSharpList<Misc.AkEntry>, bool, BelmeVan.wnd_file_panel, Tabbles_decl.userData, Unit> createComboSearch, Tabbles_decl.userData uid)
  {
    var all = new List<Misc.AkEntry>();
    foreach (Tabbles_decl.activeTabbleAndData at in fp.ats)
      all.Add(new Misc.AkEntry(at.atdAt.at_ak, Tabbles_decl.what_canvas_to_put_tabble_into.Wctpti_atb, Misc.TabbleMenuPlacement.AkpOther, at.atdData));
    foreach (Misc.AkEntry aka in akas)
      if (!all.Exists(a => a.jmc.Equals(aka.jmc, LanguagePrimitives.GenericEqualityComparer)))
        all.Add(aka);
    createComboSearch.Invoke(true, Microsoft.FSharp.Collections.ListModule.OfSeq(all), true, fp, uid);
  }
}
