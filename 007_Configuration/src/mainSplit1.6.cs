using System.Windows;

public static partial class mainSplit1
{
  // Window state and sizes remembered from the last panel and dialogs.
  public static WindowState g_file_panel_window_state = WindowState.Normal;
  public static Size g_size_file_panel;
  public static Size g_size_quick_link;
  public static Size g_size_quick_add_bookmark;

  // Options of the tag views.
  public static bool g_show_text_in_nucleus = true;
  public static bool gCollapsedWorkspace;
  public static bool gCollapsedComputer;
  public static bool gCollapsedFavorites;
  public static bool gNewTabbleOptionsExpanded;
  public static bool gTemporarilyDisableOneClickPopups;

  // First-time hints: true until the user has clicked a tabble / a folder tabble once.
  public static bool g_never_clicked_on_tabble = true;
  public static bool g_never_clicked_on_folder_tabble = true;
}

public static partial class mainSplit1
{
  /// <summary>Hides the quick tag window and empties what it showed for the last items.</summary>
  public static void hideAndEmptyWndQuickTag()
  {
    BelmeVan.wnd_add_or_combine_tabbles wnd = Misc.gWndQuickTag;
    wnd.Hide();
    wnd.ts.txt_tabble.Text = "";
    wnd.ts.wp_tabbles.Children.Clear();
    wnd.wpAlreadyInTabbles.Children.Clear();
    Misc.qcd.gCts = Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat>.Empty;
  }

  /// <summary>Closes every open panel window.</summary>
  public static void closeAllFps()
  {
    foreach (BelmeVan.wnd_file_panel fp in Tabbles_decl.critSec(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Collections.FSharpList<BelmeVan.wnd_file_panel>>.FromConverter(_ => Misc.g_fps)))
      Tabbles_decl.RunOnDispatcher<object, Microsoft.FSharp.Core.Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, new mainRec.ClosePanelAction(fp));
  }

  /// <summary>Shows the file or folder in Windows Explorer; a file on a detached disk gives a notice.</summary>
  public static void openFileWithExplorer(Tabbles_decl.fileInDbFormat fi)
  {
    Microsoft.FSharp.Core.FSharpOption<string> path = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(fi.fiDiskId, fi.fiPathInDbFormat);
    if (path == null)
      popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.diskDetachedOperationNotCompleted, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty);
    else
      System.Diagnostics.Process.Start("explorer.exe", "\"" + path.Value + "\"");
  }

  /// <summary>
  /// Resolves the files to their local paths and hands them to onExisting. Files recorded in the
  /// database but gone from the disk go to onMissing instead; a file on a detached disk stops the
  /// operation with a notice.
  /// </summary>
  public static void wrapper_file_inesistenti<T>(Microsoft.FSharp.Core.FSharpOption<T> owner, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.fileInDbFormat> files, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.fileWithFullPath>, Microsoft.FSharp.Core.Unit> onExisting, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.fileInDbFormat>, Microsoft.FSharp.Core.Unit> onMissing)
  {
    var existing = new System.Collections.Generic.List<Tabbles_decl.fileWithFullPath>();
    var missing = new System.Collections.Generic.List<Tabbles_decl.fileInDbFormat>();
    foreach (Tabbles_decl.fileInDbFormat fi in files)
    {
      Microsoft.FSharp.Core.FSharpOption<string> path = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(fi.fiDiskId, fi.fiPathInDbFormat);
      if (path == null)
      {
        popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.diskDetachedOperationNotCompleted, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty);
        return;
      }
      if (fi.fiIsDir ? System.IO.Directory.Exists(path.Value) : System.IO.File.Exists(path.Value))
        existing.Add(new Tabbles_decl.fileWithFullPath(path.Value, fi.fiDiskId, fi.fiIsDir));
      else
        missing.Add(fi);
    }
    if (missing.Count > 0)
      onMissing.Invoke(Microsoft.FSharp.Collections.ListModule.OfSeq(missing));
    else
      onExisting.Invoke(Microsoft.FSharp.Collections.ListModule.OfSeq(existing));
  }
}
