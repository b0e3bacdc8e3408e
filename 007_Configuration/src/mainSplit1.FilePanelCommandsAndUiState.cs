/*
 * Holds the panel and dialog sizes, window state, tag-view flags and first-time hint flags, and
 * runs file panel commands on top of them. These commands hide the quick tag window, close every
 * panel, open a file in Explorer, select or deselect tabbles, start a program with files and
 * create a new folder. wrapper_file_inesistenti is the shared step that turns database file
 * records into local paths. It aborts on a detached disk, and routes missing files to one callback
 * and existing ones to another. esegui_programma_con_files_e_aggiorna_stats runs through it. The
 * remaining members give the frozen records and the small union types their equality, hashing and
 * ordering, based on tags, texts or field lists.
 */
using System;
using System.Windows;

public static partial class mainSplit1
{
  // Window state and sizes remembered from the last panel and dialogs.
  // Kept in a nested class, so mainSplit1 itself loads without WPF.
  static class Ui
  {
    /// <summary>
    /// Normal until loadDbBlocking or the panel assigns another state.
    /// </summary>
    internal static WindowState windowState = WindowState.Normal;
    /// <summary>
    /// All three start as the default Size, 0 by 0, until a saved or measured value is assigned.
    /// </summary>
    internal static Size filePanel, quickLink, quickAddBookmark;
  }
  /// <summary>
  /// These properties only forward to the Ui fields, so the rest of the program and saveDbBlocking
  /// read and write them like plain globals.
  /// </summary>
  public static WindowState g_file_panel_window_state { get { return Ui.windowState; } set { Ui.windowState = value; } }
  public static Size g_size_file_panel { get { return Ui.filePanel; } set { Ui.filePanel = value; } }
  public static Size g_size_quick_link { get { return Ui.quickLink; } set { Ui.quickLink = value; } }
  public static Size g_size_quick_add_bookmark { get { return Ui.quickAddBookmark; } set { Ui.quickAddBookmark = value; } }

  // Options of the tag views.
  public static bool g_show_text_in_nucleus = true;
  /// <summary>
  /// False unless set, like the next four flags.
  /// </summary>
  public static bool gCollapsedWorkspace;
  public static bool gCollapsedComputer;
  public static bool gCollapsedFavorites;
  public static bool gNewTabbleOptionsExpanded;
  /// <summary>
  /// The Options menu ticks one-click tagging when this is false, and flipping it shows or hides
  /// the disabled marker on every panel.
  /// </summary>
  public static bool gTemporarilyDisableOneClickPopups;

  // First-time hints: true until the user has clicked a tabble / a folder tabble once.
  public static bool g_never_clicked_on_tabble = true;
  /// <summary>
  /// reenable_all_hints_and_confirmations sets this and the flag above back to true.
  /// </summary>
  public static bool g_never_clicked_on_folder_tabble = true;
}

public static partial class mainSplit1
{
  /// <summary>Hides the quick tag window and empties what it showed for the last items.</summary>
  public static void hideAndEmptyWndQuickTag()
  {
    // Uses the single global quick tag window, so it must already exist when this runs.
    BelmeVan.wnd_add_or_combine_tabbles wnd = Misc.gWndQuickTag;
    wnd.Hide();
    wnd.ts.txt_tabble.Text = "";
    wnd.ts.wp_tabbles.Children.Clear();
    wnd.wpAlreadyInTabbles.Children.Clear();
    // Emptying the remembered items means the next opening of the quick tag window does not act on
    // the previous selection.
    Misc.quickDialogState.gCts = Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat>.Empty;
  }

  /// <summary>Closes every open panel window.</summary>
  public static void closeAllFps()
  {
    // Each close is not done inside the loop but handed to RunOnDispatcher with a
    // ClosePanelAction, at Normal priority, one per panel from the critSec enumeration.
    foreach (BelmeVan.wnd_file_panel fp in Tabbles_decl.critSec(new mainRec.FilePanelsProvider()))
      Tabbles_decl.RunOnDispatcher<object, Microsoft.FSharp.Core.Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, new mainRec.ClosePanelAction(fp));
  }

  /// <summary>Shows the file or folder in Windows Explorer; a file on a detached disk gives a notice.</summary>
  public static void openFileWithExplorer(Tabbles_decl.fileInDbFormat fi)
  {
    // None here means the record's disk is not attached, so no local path exists.
    Microsoft.FSharp.Core.FSharpOption<string> path = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(fi.fiDiskId, fi.fiPathInDbFormat);
    // The notice has an empty button list, so it only informs and offers no action.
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
  public static void wrapper_file_inesistenti(Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel> owner, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.fileInDbFormat> files, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.fileWithFullPath>, Microsoft.FSharp.Core.Unit> onExisting, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.fileInDbFormat>, Microsoft.FSharp.Core.Unit> onMissing)
  {
    // Files whose paths resolved and still exist on disk, kept with their full paths.
    var existing = new System.Collections.Generic.List<Tabbles_decl.fileWithFullPath>();
    // Records whose disk is attached but whose file or folder is gone.
    var missing = new System.Collections.Generic.List<Tabbles_decl.fileInDbFormat>();
    foreach (Tabbles_decl.fileInDbFormat fi in files)
    {
      // The first unresolvable path ends the whole call, even after earlier files resolved, so
      // neither callback runs.
      Microsoft.FSharp.Core.FSharpOption<string> path = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(fi.fiDiskId, fi.fiPathInDbFormat);
      if (path == null)
      {
        popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.diskDetachedOperationNotCompleted, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty);
        return;
      }
      // Folders are checked with Directory.Exists and files with File.Exists, so a folder record
      // whose path is now a file counts as missing.
      if (fi.fiIsDir ? System.IO.Directory.Exists(path.Value) : System.IO.File.Exists(path.Value))
        existing.Add(new Tabbles_decl.fileWithFullPath(path.Value, fi.fiDiskId, fi.fiIsDir));
      else
        missing.Add(fi);
    }
    // One missing file is enough to send only the missing list to onMissing; the existing ones are
    // then not passed on. Example: three files, one gone, gives onMissing a one-item list and
    // skips onExisting. An empty input list gives onExisting an empty list.
    if (missing.Count > 0)
      onMissing.Invoke(Microsoft.FSharp.Collections.ListModule.OfSeq(missing));
    else
      onExisting.Invoke(Microsoft.FSharp.Collections.ListModule.OfSeq(existing));
  }
}

public static partial class mainSplit1
{
  // Structural comparison of the frozen file and url records, field by field in declaration
  // order (the url's description is compared by the caller); a null record sorts first.
  static int CompareFields(System.Collections.IComparer comp, object[] xs, object[] ys)
  {
    // Both arrays come from the same FieldsOf overload, so they always have the same length.
    for (int i = 0; i < xs.Length; i++)
    {
      // F#'s generic comparison, given the caller's comparer, orders each pair of boxed fields.
      int c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, xs[i], ys[i]);
      // The first differing field decides; later fields are not looked at.
      if (c != 0)
        return c;
    }
    return 0;
  }

  /// <summary>
  /// The array order is the priority order. Example: usage counts 3 and 5 give a negative result
  /// whatever the later fields hold.
  /// </summary>
  static object[] FieldsOf(file_data_frozen1 x)
  {
    return new object[] { x.FileUsageCountValue, x.FileLastUsageTimeValue, x.FileTabblesValue, x.FileLatestTabbleAddedValue };
  }

  /// <summary>
  /// Same scheme for urls, with the modification date compared before the latest added tabble.
  /// </summary>
  static object[] FieldsOf(url_data_frozen1 x)
  {
    return new object[] { x.UrlUsageCountValue, x.UrlLastUsageTimeValue, x.UrlTabblesValue, x.UrlLastModificationDateValue, x.UrlLatestTabbleAddedValue };
  }

  internal static int CompareFileDataFrozen(file_data_frozen1 x, file_data_frozen1 y, Microsoft.FSharp.Core.Unit unitVar)
  {
    // Uses F#'s default GenericComparer and passes y both as the untyped and the typed argument.
    return CompareFileDataFrozenWithComparer(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, x, y, y, unitVar);
  }

  internal static int CompareFileDataFrozenWithComparer(System.Collections.IComparer comp, file_data_frozen1 x, object obj, file_data_frozen1 y, Microsoft.FSharp.Core.Unit unitVar)
  {
    // A null y gives 1, so any record sorts after null.
    return y == null ? 1 : CompareFields(comp, FieldsOf(x), FieldsOf(y));
  }

  internal static int CompareUrlDataFrozen(url_data_frozen1 x, url_data_frozen1 y, Microsoft.FSharp.Core.Unit unitVar)
  {
    // Same as CompareFileDataFrozen, but for url records.
    return CompareUrlDataFrozenWithComparer(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, x, y, unitVar);
  }

  internal static int CompareUrlDataFrozenWithComparer(System.Collections.IComparer comp, url_data_frozen1 x, url_data_frozen1 y, Microsoft.FSharp.Core.Unit unitVar)
  {
    return y == null ? 1 : CompareFields(comp, FieldsOf(x), FieldsOf(y));
  }
}

public static partial class mainSplit1
{
  /// <summary>A click on an empty part of the panel deselects every file and tabble.</summary>
  public static void file_panel_cliccato_nel_vuoto(BelmeVan.wnd_file_panel fp)
  {
    // The empty list means no item keeps its selected state.
    Misc.setta_stato_selected_di_tutti_i_ct_item(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat>.Empty, fp);
    // An empty tabble list clears the selected look of every tabble in this panel.
    MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(Microsoft.FSharp.Collections.FSharpList<BelmeVan.ActiveTabbleEntry>.Empty, true, fp);
  }

  /// <summary>Adds the tabble to the panel's selected tabbles, or removes it when already selected; files are deselected.</summary>
  public static void selectOrDeselectTabble(Tabbles_decl.what_canvas_to_put_tabble_into wctpti, BelmeVan.ISelectableTabble ist, BelmeVan.wnd_file_panel fp)
  {
    Microsoft.FSharp.Collections.FSharpList<BelmeVan.ActiveTabbleEntry> sas = fp.sas;
    // Matching is by reference, so a different object describing the same tabble is not treated as
    // selected.
    Microsoft.FSharp.Collections.FSharpList<BelmeVan.ActiveTabbleEntry> without = Microsoft.FSharp.Collections.ListModule.Filter(Microsoft.FSharp.Core.FSharpFunc<BelmeVan.ActiveTabbleEntry, bool>.FromConverter(s => !ReferenceEquals(s.sa_ist, ist)), sas);
    // An unchanged length means ist was not selected, so a new entry goes in front of the old
    // list. Example: sas [A,B] and ist C give [C,A,B]; ist B gives [A], a deselect.
    if (without.Length == sas.Length)
      without = Microsoft.FSharp.Collections.FSharpList<BelmeVan.ActiveTabbleEntry>.Cons(new BelmeVan.ActiveTabbleEntry(ist.ist_ak, Misc.htwa_of_wctpti(wctpti, ist, Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel>.Some(fp)), ist), sas);
    // Files are deselected before the tabble selection is redrawn, so files and tabbles are never
    // both left selected.
    Misc.setta_stato_selected_di_tutti_i_ct_item(Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.ctInDbFormat>.Empty, fp);
    MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(without, true, fp);
  }
}

public static partial class mainSplit1
{
  /// <summary>How the create-tabble dialog ended: aborted, or which kind of tabble it created.</summary>
  [Serializable]
  public abstract class resCreateTabble
  {
    /// <summary>
    /// 0 aborted, 1 normal tabble, 2 folder tabble, 3 extension tabble; callers can switch on this
    /// number.
    /// </summary>
    public abstract int Tag { get; }
    /// <summary>
    /// Aborted carries no data, so one shared instance serves every use.
    /// </summary>
    public static readonly resCreateTabble RctAborted = new _RctAborted();
    public static resCreateTabble NewRctCreatedNormalTabbleWithName(Tuple<Tabbles_decl.phTag, Tabbles_decl.color> item) { return new RctCreatedNormalTabbleWithName(item); }
    public static resCreateTabble NewRctCreatedFolderTabble(Tabbles_decl.logicalFolderShortcut item) { return new RctCreatedFolderTabble(item); }
    public static resCreateTabble NewRctCreatedExtensionTabble(string item) { return new RctCreatedExtensionTabble(item); }
    [Serializable] internal class _RctAborted : resCreateTabble { public override int Tag { get { return 0; } } }
    [Serializable] public class RctCreatedNormalTabbleWithName : resCreateTabble { public readonly Tuple<Tabbles_decl.phTag, Tabbles_decl.color> item; internal RctCreatedNormalTabbleWithName(Tuple<Tabbles_decl.phTag, Tabbles_decl.color> item) { this.item = item; } public override int Tag { get { return 1; } } }
    [Serializable] public class RctCreatedFolderTabble : resCreateTabble { public readonly Tabbles_decl.logicalFolderShortcut item; internal RctCreatedFolderTabble(Tabbles_decl.logicalFolderShortcut item) { this.item = item; } public override int Tag { get { return 2; } } }
    [Serializable] public class RctCreatedExtensionTabble : resCreateTabble { public readonly string item; internal RctCreatedExtensionTabble(string item) { this.item = item; } public override int Tag { get { return 3; } } }
  }
}

public static partial class mainSplit1
{
  public partial class Categorization_aborted
  {
    /// <summary>
    /// Every Categorization_aborted equals every other, so the constant hash 0 stays consistent
    /// with equality.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) { return obj is Categorization_aborted; }
    public int GetHashCode(System.Collections.IEqualityComparer comp) { return 0; }
    public override int GetHashCode() { return 0; }
  }

  public partial class uo_option
  {
    /// <summary>
    /// Only the case tag decides equality, so two values of the same case are always equal.
    /// </summary>
    public bool Equals(uo_option obj) { return obj != null && obj._tag == _tag; }
    public override bool Equals(object obj) { return Equals(obj as uo_option); }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) { return Equals(obj as uo_option); }
    public override int GetHashCode() { return _tag; }
    public int GetHashCode(System.Collections.IEqualityComparer comp) { return _tag; }
    /// <summary>
    /// Orders by tag, and a null argument sorts first.
    /// </summary>
    public int CompareTo(uo_option obj) { return obj == null ? 1 : _tag.CompareTo(obj._tag); }
    /// <summary>
    /// An argument of another type makes the cast throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) { return CompareTo((uo_option)obj); }
    public int CompareTo(object obj, System.Collections.IComparer comp) { return CompareTo((uo_option)obj); }
  }

  /// <summary>What follows a zoom: nothing, or a message.</summary>
  public abstract partial class zoom_after
  {
    public abstract int Tag { get; }
    /// <summary>
    /// The silent case has tag 0 and no data, so one shared instance is used.
    /// </summary>
    public static readonly zoom_after Za_no = new _Za_no_silent();
    public static zoom_after NewZa_no_message(string item) { return new Za_no_message(item); }
    [Serializable] internal class _Za_no_silent : zoom_after { public override int Tag { get { return 0; } } }
    [Serializable] public class Za_no_message : zoom_after { internal readonly string item; internal Za_no_message(string item) { this.item = item; } public override int Tag { get { return 1; } } }
    /// <summary>
    /// Null for the silent case, so string.Equals and CompareOrdinal treat it as an empty message.
    /// </summary>
    string Text { get { return Tag == 1 ? ((Za_no_message)this).item : null; } }
    public bool Equals(zoom_after obj) { return obj != null && obj.Tag == Tag && string.Equals(obj.Text, Text); }
    public override bool Equals(object obj) { return Equals(obj as zoom_after); }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) { return Equals(obj as zoom_after); }
    /// <summary>
    /// Hashing on the tag alone agrees with Equals, since equal values always share a tag.
    /// </summary>
    public override int GetHashCode() { return Tag; }
    public int GetHashCode(System.Collections.IEqualityComparer comp) { return Tag; }
    /// <summary>
    /// Orders by tag first, then by message text with ordinal comparison. Example: Za_no sorts
    /// before any message, and "a" before "b".
    /// </summary>
    public int CompareTo(zoom_after obj) { return obj == null ? 1 : Tag != obj.Tag ? Tag - obj.Tag : string.CompareOrdinal(Text, obj.Text); }
    public int CompareTo(object obj) { return CompareTo((zoom_after)obj); }
    public int CompareTo(object obj, System.Collections.IComparer comp) { return CompareTo((zoom_after)obj); }
  }

  public partial class drawingbrush_type
  {
    public int Tag { get { return _tag; } }
    /// <summary>
    /// The base constructor fixes this case's tag at 1, which Text relies on.
    /// </summary>
    [Serializable] public class Dbr_to_parse : drawingbrush_type { internal readonly string item; internal Dbr_to_parse(string item) : base(1) { this.item = item; } public string Item { get { return item; } } }
    string Text { get { return _tag == 1 ? ((Dbr_to_parse)this).item : null; } }
    /// <summary>
    /// Equal when the tags match and, for Dbr_to_parse, the texts to parse match too.
    /// </summary>
    public bool Equals(drawingbrush_type obj) { return obj != null && obj._tag == _tag && string.Equals(obj.Text, Text); }
    public override bool Equals(object obj) { return Equals(obj as drawingbrush_type); }
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) { return Equals(obj as drawingbrush_type); }
    public override int GetHashCode() { return _tag; }
    public int GetHashCode(System.Collections.IEqualityComparer comp) { return _tag; }
  }
}

public static partial class mainSplit1
{
  /// <summary>Starts the program with the files, each quoted on its command line; missing files go to the shadow-files dialog.</summary>
  public static void esegui_programma_con_files_e_aggiorna_stats(string exePath, Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.fileInDbFormat> files, BelmeVan.wnd_file_panel fp)
  {
    // The program starts only when every file exists; otherwise the missing records go to
    // ShowShadowFilesDialog and nothing is launched.
    wrapper_file_inesistenti(Microsoft.FSharp.Core.FSharpOption<BelmeVan.wnd_file_panel>.Some(fp), files,
      Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.fileWithFullPath>, Microsoft.FSharp.Core.Unit>.FromConverter(paths =>
      {
        // Each path is quoted and the paths are separated by spaces. Example: a b.txt and c.txt
        // become "a b.txt" "c.txt".
        System.Diagnostics.Process.Start(exePath, string.Join(" ", System.Linq.Enumerable.Select(paths, p => "\"" + p.ffPathFull + "\"")));
        // Null is the Unit value the F# function must return.
        return null;
      }),
      new mainRec.ShowShadowFilesDialog());
  }

  /// <summary>
  /// Creates a new folder in the folder the panel shows, when it shows exactly one folder on an
  /// attached disk, and lists the panel's files again.
  /// </summary>
  public static void createNewFolderInCurrentLocationIfPossible<T>(BelmeVan.wnd_file_panel fp, T idUser)
  {
    Microsoft.FSharp.Collections.FSharpList<Tabbles_decl.activeTabbleAndData> ats = fp.ats;
    // Only a panel showing exactly one active tabble, and that tabble being a Pts, qualifies.
    var pts = ats.Length == 1 ? ats.Head.atdAt.at_ak as Tabbles_decl.phTabble.Pts : null;
    var folder = pts == null ? null : pts.Item as Tabbles_decl.physicalTabbleSet.PtsFolder;
    // Stays None when the tabble is not a folder or its disk is detached.
    Microsoft.FSharp.Core.FSharpOption<string> dir = folder == null ? null : Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(folder.Item.lfDiskId, folder.Item.lfPathInDbFormat);
    // Each of those cases ends in the same needToSelectAFolder notice.
    if (dir == null)
    {
      popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.needToSelectAFolder, Microsoft.FSharp.Collections.FSharpList<Tuple<string, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>.Empty);
      return;
    }
    string path = System.IO.Path.Combine(dir.Value, BelmeVan.Resource1.newFolder);
    // The counter starts at 2 and the loop skips names taken by a folder or a file. Example: the
    // base name and its (2) variant both taken gives (3).
    for (int n = 2; System.IO.Directory.Exists(path) || System.IO.File.Exists(path); n++)
      path = System.IO.Path.Combine(dir.Value, BelmeVan.Resource1.newFolder + " (" + n + ")");
    System.IO.Directory.CreateDirectory(path);
    // The files are recalculated, so the panel shows the folder just created.
    mainRec.rebuildFilePanel(Misc.forceRebuildTree.ForceRebuildTreeNo, Misc.file_panel_rebuild_option.Fpr_recalc_files_yes, true, fp, null);
  }
}
