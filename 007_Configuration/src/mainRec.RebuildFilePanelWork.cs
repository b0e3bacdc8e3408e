using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;
using static Tabbles_decl;
using static Misc;

public static partial class mainRec
{
  /// <summary>How many items a page of a file panel lists.</summary>
  public static int gFilesPerPage()
  {
    return 200;
  }

  /// <summary>
  /// The body of rebuildFilePanel, on its own task: resets the panel, reads the items of the
  /// open tabbles (of the open folder from the disk) and their suggested tabbles, then shows the
  /// suggested tabbles and the current page of items, sorted as the user chose. A newer rebuild
  /// of the same panel cancels this one.
  /// </summary>
  [Serializable]
  internal class RebuildFilePanelWork : FSharpFunc<CancellationToken, Unit>
  {
    public forceRebuildTree alsoRebuildSideTree;
    public wnd_file_panel fp;
    public FSharpOption<ctToHighlight> ctToHighlight;
    internal RebuildFilePanelWork(forceRebuildTree alsoRebuildSideTree, wnd_file_panel fp, FSharpOption<ctToHighlight> ctToHighlight)
    {
      this.alsoRebuildSideTree = alsoRebuildSideTree;
      this.fp = fp;
      this.ctToHighlight = ctToHighlight;
    }

    public override Unit Invoke(CancellationToken cancToken)
    {
      try
      {
        userData uid = getUid();
        if (alsoRebuildSideTree.IsForceRebuildTreeYes)
          rebuildSidePanel(fp);
        FSharpFunc<FSharpFunc<Unit, Unit>, Unit> gui = gui2<Unit>(DispatcherPriority.Normal);
        gui.Invoke(new SuggestedPanelShower(fp));
        gui.Invoke(new HideSearchLabels(fp));
        Tuple<Style, string, bool> st = gui2<Tuple<Style, string, bool>>(DispatcherPriority.Normal).Invoke(new FilePanelRefresher(fp, uid));
        string filter = st.Item2;
        bool thereIsAFolderInAtb = st.Item3;
        FSharpOption<FSharpList<ctInDbFormat>> ctsFromFolder = thereIsAFolderInAtb ? FSharpOption<FSharpList<ctInDbFormat>>.Some(ctsOfOpenFolder(fp, filter)) : null;
        cancToken.ThrowIfCancellationRequested();

        gui.Invoke(new ShowWaitingStatusAction(fp));
        FSharpOption<sqlServerInterop.suggestedTabblesAndCts1> sugg = ComputeSuggestedTabbles(fp, cancToken, ctsFromFolder, null);
        gui.Invoke(new HideStatusBarAction(fp));
        FSharpOption<Dictionary<ctInDbFormat, FSharpList<logicalTabbleWithInitData>>> dicCts = sugg == null ? null : FSharpOption<Dictionary<ctInDbFormat, FSharpList<logicalTabbleWithInitData>>>.Some(sugg.Value.stca1Cts);
        FSharpList<ctInDbFormat> cts = dicCts == null ? FSharpList<ctInDbFormat>.Empty : ListModule.OfSeq(dicCts.Value.Keys);
        gui.Invoke(new StatusBarCountUpdater(fp, cts));
        FSharpList<ctInDbFormat> sorted = sortCtsForFilePanel(cts);
        gui.Invoke(new CollapseStatusBarAction(fp));
        cancToken.ThrowIfCancellationRequested();

        FillSuggestedTabblesWithUiUpdate(fp, uid, sugg, null);
        // In a folder, the "is tagged" tabble is offered first, to keep only the tagged items.
        if (thereIsAFolderInAtb && !fp.ats.Any(at => at.atdAt.at_ak is phTabble.Pts p && p.Item.Tag == physicalTabbleSet.Tags.PtsIsTagged))
          gui.Invoke(new AddTabbleToPanelAction(fp, uid));
        int perPage = gFilesPerPage();
        NavigateToPreviousPage(fp, ctToHighlight, null);
        RefreshFilePanelIfNeeded(cancToken, fp, ctToHighlight, thereIsAFolderInAtb, filter, DispatcherPriority.Background, uid, ListModule.OfSeq(sorted.Skip(fp.curPage * perPage).Take(perPage)), perPage, dicCts);
        if ((fp.curPage + 1) * perPage < cts.Length)
          gui.Invoke(new NextPageButtonBuilder(fp, ctToHighlight));
        ShowFilteredContents(fp, cts);
        if (sugg != null && cts.IsEmpty)
          gui.Invoke(FSharpFunc<Unit, Unit>.FromConverter(_ =>
          {
            fp.lbl_no_files_here.Visibility = Visibility.Visible;
            // With a filter, the search can be run again in all files or among the tabbles.
            if (filter != "")
              fp.lblSearchAllFilesInTabbles.Visibility = fp.lblSearchAgainInTabbles.Visibility = Visibility.Visible;
            return null;
          }));
      }
      catch (OperationCanceledException)
      {
        // A newer rebuild of this panel took over.
      }
      return null;
    }
  }

  /// <summary>
  /// The items of the innermost open folder whose name contains the filter; none when several
  /// unrelated folders are open (no item is in all of them) or the folder is not reachable.
  /// </summary>
  static FSharpList<ctInDbFormat> ctsOfOpenFolder(wnd_file_panel fp, string filter)
  {
    FSharpList<physicalTabbleSet> sets = ListModule.OfSeq(SeqModule.ToList(new PanelSytaDorequence(fp, null, null, 0, null)).OfType<phTabble.Pts>().Select(p => p.Item));
    FSharpList<logicalFolderShortcut> folders = SeqModule.ToList(new UnopenedShortcutSequence(
      SeqModule.ToList(new FolderShortcutSequence(sets, null, null, null, 0, null)), SeqModule.ToList(new PhSytaDorequence2(sets, null, null, 0, null)), null, null, 0, null));
    FSharpOption<FSharpList<ctInDbFormat>> inDir = folders.Length == 1 ? dbFunctionsWithTransactions2.ctsOfDir(folders.Head) : null;
    if (inDir == null)
      return FSharpList<ctInDbFormat>.Empty;
    return ListModule.Filter(FSharpFunc<ctInDbFormat, bool>.FromConverter(ct => annotateCtWithName(ct).Item2.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0), inDir.Value);
  }

  /// <summary>The items in the order of the sort mode: by name, by size or by modification date.</summary>
  static FSharpList<ctInDbFormat> sortCtsForFilePanel(FSharpList<ctInDbFormat> cts)
  {
    DateTime now = DateTime.Now;
    switch (MiscAfterDb2.g_file_sort_mode.Tag)
    {
      case 0:
        return sortAnnotated(cts, annotateCtWithName, (x, y) => ct_comparison_alphabetic(x.Item1, x.Item2, y.Item1, y.Item2));
      case 1:
        return sortAnnotated(cts, ct => mainSplit2.annotateCtWithSizeAndName(now, DispatcherPriority.Background, ct), (x, y) => ct_comparison_size(x.Item1, x.Item2, x.Item3, y.Item1, y.Item2, y.Item3));
      default:
        return sortAnnotated(cts, ct => mainSplit2.annotateCtWithModificationDateAndName(now, DispatcherPriority.Background, ct), (x, y) => ct_comparison_modification_date(x.Item1, x.Item2, x.Item3, y.Item1, y.Item2, y.Item3));
    }
  }

  /// <summary>Each item is annotated once, then the items are ordered by comparing their annotations.</summary>
  static FSharpList<ctInDbFormat> sortAnnotated<T>(FSharpList<ctInDbFormat> cts, Func<ctInDbFormat, T> annotate, Comparison<T> c)
  {
    ctInDbFormat[] a = cts.ToArray();
    T[] l = a.Select(annotate).ToArray();
    var order = Enumerable.Range(0, a.Length).ToList();
    order.Sort((i, j) => c(l[i], l[j]));
    return ListModule.OfSeq(order.Select(i => a[i]));
  }
}
