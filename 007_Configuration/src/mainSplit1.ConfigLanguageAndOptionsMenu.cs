using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainSplit1
{
  /// <summary>
  /// Writes to the config file, and waits for it, what the program keeps in memory between
  /// sessions: the panel window's state and sizes and the options of the tag views, and the login
  /// of the user ud, which the next start tries (None forgets it: the next start asks). The
  /// database itself commits every change as it is made. False when the file could not be written.
  /// </summary>
  public static bool saveDbBlocking(FSharpOption<userData> ud)
  {
    try
    {
      configFile.saveVar("g_file_panel_window_state", g_file_panel_window_state.ToString());
      configFile.saveVar("g_size_file_panel", g_size_file_panel.ToString(CultureInfo.InvariantCulture));
      configFile.saveVar("g_size_quick_link", g_size_quick_link.ToString(CultureInfo.InvariantCulture));
      configFile.saveVar("g_size_quick_add_bookmark", g_size_quick_add_bookmark.ToString(CultureInfo.InvariantCulture));
      configFile.saveVar("g_size_quick_open", Misc.g_size_quick_open.contents.ToString(CultureInfo.InvariantCulture));
      configFile.gLogin = ud == null ? null : FSharpOption<Misc.usernamePass>.Some(new Misc.usernamePass(ud.Value.udUserName, ud.Value.udPassword));
      configFile.saveVar("g_show_text_in_nucleus", g_show_text_in_nucleus);
      configFile.saveVar("gCollapsedWorkspace", gCollapsedWorkspace);
      configFile.saveVar("gCollapsedComputer", gCollapsedComputer);
      configFile.saveVar("gCollapsedFavorites", gCollapsedFavorites);
      configFile.saveVar("g_never_clicked_on_tabble", g_never_clicked_on_tabble);
      configFile.saveVar("g_never_clicked_on_folder_tabble", g_never_clicked_on_folder_tabble);
      return true;
    }
    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
    {
      Misc.myLog.printDisp.Invoke("saveDbBlocking: " + e.Message);
      return false;
    }
  }

  /// <summary>Reads back at the start what saveDbBlocking wrote; a value never saved keeps its default.</summary>
  public static void loadDbBlocking()
  {
    FSharpOption<object> v;
    if ((v = configFile.loadVar("g_file_panel_window_state")) != null) g_file_panel_window_state = (WindowState)Enum.Parse(typeof(WindowState), (string)v.Value);
    if ((v = configFile.loadVar("g_size_file_panel")) != null) g_size_file_panel = Size.Parse((string)v.Value);
    if ((v = configFile.loadVar("g_size_quick_link")) != null) g_size_quick_link = Size.Parse((string)v.Value);
    if ((v = configFile.loadVar("g_size_quick_add_bookmark")) != null) g_size_quick_add_bookmark = Size.Parse((string)v.Value);
    if ((v = configFile.loadVar("g_size_quick_open")) != null) Misc.g_size_quick_open.contents = Size.Parse((string)v.Value);
    if ((v = configFile.loadVar("g_show_text_in_nucleus")) != null) g_show_text_in_nucleus = bool.Parse((string)v.Value);
    if ((v = configFile.loadVar("gCollapsedWorkspace")) != null) gCollapsedWorkspace = bool.Parse((string)v.Value);
    if ((v = configFile.loadVar("gCollapsedComputer")) != null) gCollapsedComputer = bool.Parse((string)v.Value);
    if ((v = configFile.loadVar("gCollapsedFavorites")) != null) gCollapsedFavorites = bool.Parse((string)v.Value);
    if ((v = configFile.loadVar("g_never_clicked_on_tabble")) != null) g_never_clicked_on_tabble = bool.Parse((string)v.Value);
    if ((v = configFile.loadVar("g_never_clicked_on_folder_tabble")) != null) g_never_clicked_on_folder_tabble = bool.Parse((string)v.Value);
  }

  /// <summary>
  /// Asks for the program's language: English, which is built in, and each culture whose
  /// resources stand in a subfolder of the program's folder. The choice is saved as g_lang and
  /// set on this thread; None when the user cancels.
  /// </summary>
  public static FSharpOption<string> ui_change_language(FSharpOption<Window> owner)
  {
    var w = new wndChooseLanguage();
    if (owner != null) Misc.setOwnerSafe(w, owner.Value);
    string satellite = typeof(Resource1).Assembly.GetName().Name + ".resources.dll";
    var langs = new List<CultureInfo> { CultureInfo.GetCultureInfo("en") };
    foreach (string d in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
      if (File.Exists(Path.Combine(d, satellite)))
        try { langs.Add(CultureInfo.GetCultureInfo(Path.GetFileName(d))); }
        catch (CultureNotFoundException) { }
    foreach (CultureInfo c in langs)
    {
      int i = w.lbLanguages.Items.Add(new ListBoxItem { Content = c.NativeName, Tag = c.Name });
      if (c.Name == Misc.g_lang || (w.lbLanguages.SelectedIndex < 0 && c.TwoLetterISOLanguageName == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName))
        w.lbLanguages.SelectedIndex = i;
    }
    if (!Misc.nullableIsTrue(w.ShowDialog()))
      return null;
    string lang = (string)((ListBoxItem)w.lbLanguages.SelectedItem).Tag;
    Misc.g_lang = lang;
    configFile.saveVar("g_lang", lang);
    Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
    return FSharpOption<string>.Some(lang);
  }

  /// <summary>
  /// The check for a new version. The maker's update server answers it, and it cannot be reached
  /// from here: the time of the check is kept, no new version is offered, and a check the user
  /// asked for says that the server could not be contacted.
  /// </summary>
  public static void check_update_connect_internet<a>(bool show_msg_if_not_present, FSharpOption<a> wnd)
  {
    MiscAfterDb2.g_last_check_for_new_version = FSharpOption<DateTime>.Some(DateTime.Now);
    if (show_msg_if_not_present)
      MessageBoxUtils.showWithOwner(wnd == null ? null : wnd.Value as Window, Resource1.serverCouldNotBeContacted2, Resource1.checkfo);
  }

  /// <summary>
  /// Refills the Options menu each time it opens: the language (the panels are opened again in
  /// the new one), the global ALT+C shortcut (taken at the next start), the one-click tagging
  /// popups, and the hints.
  /// </summary>
  public static void openOptionsMenuFp(MenuItem me, BelmeVan.wnd_file_panel fp, FSharpFunc<Unit, Unit> closeAllFps, FSharpFunc<userData, Unit> createOrActivateFp, userData uid)
  {
    me.Items.Clear();
    var lang = new MenuItem { Header = BelmeVan.Resource1.languageMenu };
    lang.Click += (s, e) =>
    {
      if (ui_change_language(FSharpOption<Window>.Some(fp)) != null)
      {
        closeAllFps.Invoke(null);
        createOrActivateFp.Invoke(uid);
      }
    };
    me.Items.Add(lang);
    var altC = new MenuItem { Header = Resource1.quick_open_tabbles_shortc + " (ALT+C)", IsCheckable = true, IsChecked = configFile.gGlobalShortcutAltC };
    altC.Click += (s, e) => configFile.gGlobalShortcutAltC = altC.IsChecked;
    me.Items.Add(altC);
    var popups = new MenuItem { Header = Resource1.oneClickTagging, IsCheckable = true, IsChecked = !gTemporarilyDisableOneClickPopups };
    popups.Click += (s, e) =>
    {
      gTemporarilyDisableOneClickPopups = !popups.IsChecked;
      foreach (BelmeVan.wnd_file_panel p in Misc.g_fps)
        p.imgOneClickTaggingPopupsDisabled.Visibility = gTemporarilyDisableOneClickPopups ? Visibility.Visible : Visibility.Collapsed;
    };
    me.Items.Add(popups);
    me.Items.Add(new Separator());
    var reena = new MenuItem { Header = Resource1.reena };
    reena.Click += (s, e) => reenable_all_hints_and_confirmations(fp);
    me.Items.Add(reena);
  }

  /// <summary>Shows again the hints the user turned off: the first click on a tabble and on a folder tabble, and the combine tip.</summary>
  public static void reenable_all_hints_and_confirmations(BelmeVan.wnd_file_panel fp)
  {
    g_never_clicked_on_tabble = true;
    g_never_clicked_on_folder_tabble = true;
    Globals.gCountShowCombineTipInAtb = 0;
    MessageBoxUtils.showWithOwner(fp, Resource1.opeco, Resource1.reena);
  }

  /// <summary>
  /// Shows in the viewer the picture of its current item (a file, or the address of a link) with
  /// its name as title; an item that is not a picture leaves it empty.
  /// </summary>
  public static void aggiorna_pic_nel_viewer(wnd_image_viewer vi)
  {
    ctInDbFormat ct = vi.ifi.ifi_ct;
    var file = ct as ctInDbFormat.CtFile;
    var url = ct as ctInDbFormat.CtUrl;
    vi.Title = Misc.annotateCtWithName(ct).Item2 + " - " + Resource1.picture_viewer;
    vi.img.Source = null;
    string src = file != null ? Misc.getFullPathOrPartialPathIfUnmounted(file.Item.fiDiskId, file.Item.fiPathInDbFormat) : url != null ? url.Item.luUrl : null;
    if (src == null) return;
    try
    {
      var bi = new BitmapImage();
      bi.BeginInit();
      // Loaded at once, so the file is not kept open while it is shown.
      bi.CacheOption = BitmapCacheOption.OnLoad;
      bi.UriSource = new Uri(src);
      bi.EndInit();
      vi.img.Source = bi;
    }
    catch (Exception e) when (e is IOException || e is NotSupportedException || e is UriFormatException)
    {
      Misc.myLog.printDisp.Invoke("picture viewer: " + e.Message);
    }
  }

  /// <summary>
  /// Lists a file that the rules tagged in the applied-rules window, newest first, with the
  /// tabbles they added; a file that got no tabble is not listed.
  /// </summary>
  public static void addAppliedRuleToWndIfAppropriate(appliedRuleGrouped arg, Misc.onlyShowAddedTags onlyShowAddedTags)
  {
    if (arg.argAddedTabbles.IsEmpty) return;
    var names = new List<string>();
    foreach (logicalTagWithColor t in arg.argAddedTabbles) names.Add(t.ltcLt.pgName);
    MiscAfterDb.gWndAppliedRules.lbAppliedRules.Items.Insert(0, DateTime.Now.ToString("g", CultureInfo.CurrentCulture) + "  "
      + Misc.getFullPathOrPartialPathIfUnmounted(arg.argFi.fiDiskId, arg.argFi.fiPathInDbFormat) + "  +" + string.Join(", ", names));
  }
}
