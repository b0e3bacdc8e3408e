/*
 * Builds the file panel's contents a page at a time, adds a "next page" button, and starts the
 * background tasks that redraw the file panel and its side tree. Content-type entries are added to
 * the panel in order; once the per-page limit is reached, paging is scheduled. Clicking the
 * next-page button increments the panel's current page and triggers a full rebuild. Each new
 * worker task for a panel is recorded in a per-panel dictionary, and any task already recorded
 * there is cancelled first, so only the newest task for that panel keeps going. Another closure
 * writes the item count and page position into the panel's label.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BelmeVan;
using static Tabbles_decl;
using static Misc;
using static mainSplit2;

public static partial class mainRec
{
  internal partial class CtHighlightMapper : OptimizedClosures.FSharpFunc<int, ctInDbFormat, bool> {
    /// <summary>
    /// Called with each entry's position and the entry. It adds the entry to the file panel,
    /// appending it in the background, and returns true only at the position equal to the page
    /// limit. Example with a limit of 50: positions 0 to 49 are added visible; position 50 is added
    /// hidden, paging is scheduled, and the call returns true.
    /// </summary>
    public override bool Invoke(int indice, ctInDbFormat ct) {
      bool isVisible = indice < howManyFilesToShowAtOnce;
      // Checked before every add, so a cancelled rebuild stops before it touches the panel again.
      cancToken.ThrowIfCancellationRequested();
      addOneCtToFilePanelBg(FSharpOption<CancellationToken>.Some(cancToken), dicCts, ctToHighlight, thereIsAFolderInAtb, isVisible, file_filter_untrimmed, ct, fp, whereToInsertFile.WtaAppend, Priority, uid, FSharpFunc<ctInDbFormat, Tuple<ctInDbFormat, string>>.FromConverter(AnnotateCtWithNameFunc));
      // Uses equality, not greater-than, so paging is scheduled once, at the first entry past the
      // visible range.
      if (indice == howManyFilesToShowAtOnce) {
        ScheduleFilePanelPaging(fp, howManyFilesToShowAtOnce, null);
        return true;
      }
      return false;
    }
  }

  /// <summary>
  /// Identity predicate: it returns the flag it is given.
  /// </summary>
  [Serializable]
  internal class NeedsRefreshPredicate : FSharpFunc<bool, bool> {
    internal NeedsRefreshPredicate() {

    }

    public override bool Invoke(bool m) {
      return m;
    }
  }

  /// <summary>
  /// Returns a fresh enumerator over the panel's children on each call. The two closures below
  /// supply the MoveNext and Current steps to EnumerateFromFunctions.
  /// </summary>
  [Serializable]
  internal class ChildrenEnumeratorFactory8 : FSharpFunc<Unit, IEnumerator> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public UIElementCollection inputSequence;
    internal ChildrenEnumeratorFactory8(UIElementCollection inputSequence) : base() {
      this.inputSequence = inputSequence;
    }

    public override IEnumerator Invoke(Unit unitVar) {
      return inputSequence.GetEnumerator();
    }
  }

  [Serializable]
  internal class EnumeratorMoveNext7 : FSharpFunc<IEnumerator, bool> {
    internal EnumeratorMoveNext7() : base() {

    }

    public override bool Invoke(IEnumerator enumerator) {
      return enumerator.MoveNext();
    }
  }

  [Serializable]
  internal class EnumeratorCurrent3 : FSharpFunc<IEnumerator, UIElement> {
    internal EnumeratorCurrent3() : base() {

    }

    /// <summary>
    /// The cast throws if a child is not a UIElement; a UIElementCollection holds only UIElements.
    /// </summary>
    public override UIElement Invoke(IEnumerator enumerator) {
      return (UIElement)enumerator.Current;
    }
  }

  /// <summary>
  /// Lazily yields the children of the given panel that are file items whose content type equals
  /// CtFilter under F# generic equality. Other children, such as the next-page button, are skipped.
  /// </summary>
  [Serializable]
  internal sealed class FileItemSequence2 : IEnumerable<i_file_item> {
    public ctInDbFormat CtFilter;
    public Panel ItemPanel;
    public FileItemSequence2(ctInDbFormat ctFilter, Panel itemPanel) {
      this.CtFilter = ctFilter;
      this.ItemPanel = itemPanel;
    }

    public IEnumerator<i_file_item> GetEnumerator() {
      IEnumerable<UIElement> children = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, UIElement>(new ChildrenEnumeratorFactory8(ItemPanel.Children), new EnumeratorMoveNext7(), new EnumeratorCurrent3());
      foreach (UIElement currentChild in children) {
        i_file_item currentMatch = currentChild as i_file_item;
        if (currentMatch != null && currentMatch.ifi_ct.Equals((object)CtFilter, LanguagePrimitives.GenericEqualityComparer)) {
          yield return currentMatch;
        }
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }

  [Serializable]
  internal class FirstFileItemGetter : FSharpFunc<Unit, FSharpOption<i_file_item>> {
    public wnd_file_panel fp;
    public ctInDbFormat ct;
    internal FirstFileItemGetter(wnd_file_panel fp, ctInDbFormat ct) : base() {
      this.fp = fp;
      this.ct = ct;
    }

    /// <summary>
    /// Materializes every matching item on the active panel and returns the first one, or None if
    /// there is none.
    /// </summary>
    public override FSharpOption<i_file_item> Invoke(Unit unitVar0) {
      Panel activePanel = getActivePanel(fp);
      FSharpList<i_file_item> matches = SeqModule.ToList<i_file_item>(new FileItemSequence2(ct, activePanel));
      if (!matches.IsEmpty) {
        return FSharpOption<i_file_item>.Some(matches.Head);
      }
      // A null here is the F# None value for an option.
      return null;
    }
  }

  /// <summary>
  /// Adapts createTextTabbles to a four-argument F# function value and passes all arguments through
  /// unchanged.
  /// </summary>
  [Serializable]
  internal class TextTabblesCreator : OptimizedClosures.FSharpFunc<FSharpList<logicalTabbleWithInitData>, wnd_file_panel, ctInDbFormat, userData, FSharpList<ISelectableTabble>> {
    internal TextTabblesCreator() : base() {

    }

    public override FSharpList<ISelectableTabble> Invoke(FSharpList<logicalTabbleWithInitData> aksDaMet, wnd_file_panel fp, ctInDbFormat ct0, userData uid) {
      return createTextTabbles(aksDaMet, fp, ct0, uid);
    }
  }

  /// <summary>
  /// With the remover below, lets RuntimeHelpers.CreateEvent attach and detach Click handlers on
  /// the captured button.
  /// </summary>
  [Serializable]
  internal class NextButtonClickAdder : FSharpFunc<RoutedEventHandler, Unit> {
    public Button btnNext;
    internal NextButtonClickAdder(Button btnNext) : base() {
      this.btnNext = btnNext;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      btnNext.Click += eventDelegate;
      return null;
    }
  }

  [Serializable]
  internal class NextButtonClickRemover : FSharpFunc<RoutedEventHandler, Unit> {
    public Button btnNext;
    internal NextButtonClickRemover(Button btnNext) : base() {
      this.btnNext = btnNext;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      btnNext.Click -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Wraps a curried F# handler (sender, then args) so it can be bound as a WPF RoutedEventHandler;
  /// InvokeFast applies both arguments in one call.
  /// </summary>
  [Serializable]
  internal sealed class RoutedEventCallback3 {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    public RoutedEventCallback3(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
      this.callback = callback;
    }

    internal void Invoke(object sender, RoutedEventArgs e) {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }

  [Serializable]
  internal class RoutedEventHandlerFactory16 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler> {
    internal RoutedEventHandlerFactory16() : base() {

    }

    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
      return new RoutedEventHandler(new RoutedEventCallback3(callback).Invoke);
    }
  }

  [Serializable]
  internal sealed class NextPageClickHandler {
    public wnd_file_panel fp;
    public FSharpOption<Misc.ctToHighlight> ctToHighlight;
    public NextPageClickHandler(wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight) {
      this.fp = fp;
      this.ctToHighlight = ctToHighlight;
    }

    /// <summary>
    /// Moves to the next page and rebuilds with file recalculation but without forcing a tree
    /// rebuild. curPage is advanced first because the rebuild reads it.
    /// </summary>
    internal void Invoke(object sender, RoutedEventArgs e) {
      fp.curPage = fp.curPage + 1;
      rebuildFilePanel(Misc.forceRebuildTree.ForceRebuildTreeNo, Misc.file_panel_rebuild_option.Fpr_recalc_files_yes, true, fp, ctToHighlight);
    }
  }

  [Serializable]
  internal class NextPageButtonBuilder : FSharpFunc<Unit, Unit> {
    public wnd_file_panel fp;
    public FSharpOption<Misc.ctToHighlight> ctToHighlight;
    internal NextPageButtonBuilder(wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight) : base() {
      this.fp = fp;
      this.ctToHighlight = ctToHighlight;
    }

    /// <summary>
    /// Creates the next-page button and appends it to the end of the active panel's children, after
    /// the items already added.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      Button btnNext = new Button();
      btnNext.VerticalAlignment = VerticalAlignment.Center;
      btnNext.Margin = new Thickness(8.0);
      int viewModeTag = gFileViewMode.Tag;
      // In view modes 0 and 1 the width is fixed at 211 minus both 8-unit margins, which is 195;
      // in any other mode NaN lets WPF size the button automatically.
      btnNext.Width = (viewModeTag == 0 || viewModeTag == 1) ? 211.0 - 2.0 * 8.0 : double.NaN;
      btnNext.Padding = new Thickness(8.0);
      btnNext.Content = BelmeVan.Resource1.gotoNextPage;
      // Attaches a NextPageClickHandler that captures this panel and highlight option to the
      // button's Click event.
      RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new NextButtonClickAdder(btnNext), new NextButtonClickRemover(btnNext), new RoutedEventHandlerFactory16()).AddHandler(new RoutedEventHandler(new NextPageClickHandler(fp, ctToHighlight).Invoke));
      Panel activePanel = getActivePanel(fp);
      activePanel.Children.Add((UIElement)btnNext);
      return null;
    }
  }

  [Serializable]
  internal class FilePanelSidePanelTaskRegistrar : FSharpFunc<Unit, Unit> {
    public wnd_file_panel fp;
    public Task WorkerTask;
    public CancellationTokenSource canc;
    internal FilePanelSidePanelTaskRegistrar(wnd_file_panel fp, Task workerTask, CancellationTokenSource canc) : base() {
      this.fp = fp;
      this.WorkerTask = workerTask;
      this.canc = canc;
    }

    /// <summary>
    /// If a side-panel task is already recorded for this panel, its token source is cancelled
    /// before the new task and source replace it. The lookup, cancel and overwrite all run inside
    /// the critSec call in SidePanelRegistrationJob.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      if (gThreadEntitledToDrawSidePanel.ContainsKey(fp)) {
        var previous = gThreadEntitledToDrawSidePanel[fp];
        previous.Item2.Cancel();
      }
      gThreadEntitledToDrawSidePanel[fp] = new Tuple<Task, CancellationTokenSource>(WorkerTask, canc);
      return null;
    }
  }

  [Serializable]
  internal class SidePanelRegistrationJob : FSharpFunc<Unit, Unit> {
    public wnd_file_panel fp;
    public Task WorkerTask;
    public CancellationTokenSource canc;
    internal SidePanelRegistrationJob(wnd_file_panel fp, Task workerTask, CancellationTokenSource canc) : base() {
      this.fp = fp;
      this.WorkerTask = workerTask;
      this.canc = canc;
    }

    /// <summary>
    /// Runs the registration through critSec so that checking, cancelling and replacing the entry
    /// happen together.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      return critSec<Unit>(new FilePanelSidePanelTaskRegistrar(fp, WorkerTask, canc));
    }
  }

  [Serializable]
  internal class SidePanelRebuildWork : OptimizedClosures.FSharpFunc<Task, CancellationTokenSource, Unit> {
    public wnd_file_panel fp;
    internal SidePanelRebuildWork(wnd_file_panel fp) : base() {
      this.fp = fp;
    }

    /// <summary>
    /// Receives the worker task and its token source and hands the registration to execInThread.
    /// </summary>
    public override Unit Invoke(Task th, CancellationTokenSource canc) {
      return execInThread.Invoke(new SidePanelRegistrationJob(fp, th, canc));
    }
  }

  [Serializable]
  internal class TreeItemStyleGetter : FSharpFunc<Unit, Style> {
    public wnd_file_panel fp;
    internal TreeItemStyleGetter(wnd_file_panel fp) : base() {
      this.fp = fp;
    }

    /// <summary>
    /// FindResource needs access to the WPF dispatcher, so this getter runs on the GUI thread
    /// through gui2.
    /// </summary>
    public override Style Invoke(Unit unitVar0) {
      return (Style)(object)fp.FindResource("TreeViewItemStyleTreeFpanel");
    }
  }

  [Serializable]
  internal class SidePanelRebuildDone : FSharpFunc<CancellationToken, Unit> {
    public wnd_file_panel fp;
    public userData uid;
    internal SidePanelRebuildDone(wnd_file_panel fp, userData uid) : base() {
      this.fp = fp;
      this.uid = uid;
    }

    /// <summary>
    /// Fills the side tree in the background using the AopAmpiezza order at Background priority.
    /// The tree item style is first fetched on the GUI thread and then passed along.
    /// </summary>
    public override Unit Invoke(CancellationToken cancToken) {
      fpFillTreeInBg(cancToken, ampiezzaOProfondità.AopAmpiezza, DispatcherPriority.Background, fp, gui2<Style>(DispatcherPriority.Background).Invoke(new TreeItemStyleGetter(fp)), uid);
      return null;
    }
  }

  [Serializable]
  internal class FilePanelTaskRegistrar : FSharpFunc<Unit, Unit> {
    public wnd_file_panel fp;
    public Task WorkerTask;
    public CancellationTokenSource canc;
    internal FilePanelTaskRegistrar(wnd_file_panel fp, Task workerTask, CancellationTokenSource canc) : base() {
      this.fp = fp;
      this.WorkerTask = workerTask;
      this.canc = canc;
    }

    /// <summary>
    /// Same replace-and-cancel steps as the side-panel registrar, applied to the file-panel
    /// dictionary: any previous task for this panel is cancelled, and the new one becomes the only
    /// recorded task.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      if (gThreadEntitledToDrawFilePanel.ContainsKey(fp)) {
        var previous = gThreadEntitledToDrawFilePanel[fp];
        previous.Item2.Cancel();
      }
      gThreadEntitledToDrawFilePanel[fp] = new Tuple<Task, CancellationTokenSource>(WorkerTask, canc);
      return null;
    }
  }

  [Serializable]
  internal class FilePanelRegistrationJob : FSharpFunc<Unit, Unit> {
    public wnd_file_panel fp;
    public Task WorkerTask;
    public CancellationTokenSource canc;
    internal FilePanelRegistrationJob(wnd_file_panel fp, Task workerTask, CancellationTokenSource canc) : base() {
      this.fp = fp;
      this.WorkerTask = workerTask;
      this.canc = canc;
    }

    public override Unit Invoke(Unit unitVar0) {
      return critSec<Unit>(new FilePanelTaskRegistrar(fp, WorkerTask, canc));
    }
  }

  [Serializable]
  internal class FilePanelJobRunner : OptimizedClosures.FSharpFunc<Task, CancellationTokenSource, Unit> {
    public wnd_file_panel fp;
    internal FilePanelJobRunner(wnd_file_panel fp) : base() {
      this.fp = fp;
    }

    /// <summary>
    /// Receives the worker task and its token source and hands the file-panel registration to
    /// execInThread.
    /// </summary>
    public override Unit Invoke(Task th, CancellationTokenSource canc) {
      return execInThread.Invoke(new FilePanelRegistrationJob(fp, th, canc));
    }
  }

  [Serializable]
  internal class SuggestedPanelShower : FSharpFunc<Unit, Unit> {
    public wnd_file_panel fp;
    internal SuggestedPanelShower(wnd_file_panel fp) : base() {
      this.fp = fp;
    }

    /// <summary>
    /// Despite the name, this closure sets the suggestions control to Hidden.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      fp.ucSuggestedNowAvailable.Visibility = Visibility.Hidden;
      return null;
    }
  }

  [Serializable]
  internal class FilteredContentsUpdate<T> : FSharpFunc<Unit, Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public wnd_file_panel fp;
    public FSharpList<T> ctsFiltered;
    internal FilteredContentsUpdate(wnd_file_panel fp, FSharpList<T> ctsFiltered) : base() {
      this.fp = fp;
      this.ctsFiltered = ctsFiltered;
    }

    /// <summary>
    /// Sets the count label. The page prefix appears only when curPage is not 0, so the first page
    /// shows just the total.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      string pageInfo;
      if (fp.curPage == 0) {
        pageInfo = "";
      }
      else {
        // Held as a double so the division below keeps its fraction before Ceiling rounds up.
        double totalCount = ctsFiltered.Length;
        // Example: 250 items with 100 per page gives ceil(2.5) = 3 pages; with curPage 1 the label
        // reads page 2 of 3.
        int pageCount = (int)Math.Ceiling(totalCount / gFilesPerPage());
        int currentPage = fp.curPage + 1;
        pageInfo = BelmeVan.Resource1.whichPage
                     .Replace("[1]", currentPage.ToString(CultureInfo.InvariantCulture))
                     .Replace("[2]", pageCount.ToString(CultureInfo.InvariantCulture)) + " - ";
      }
      // Fills the total-items template with the count of all filtered entries, not just those on
      // the current page.
      string itemsTotal = BelmeVan.Resource1.itemstotal2.Replace("[1]", ctsFiltered.Length.ToString(CultureInfo.InvariantCulture));
      fp.lbl_how_many_files.Text = pageInfo + itemsTotal + ".";
      return null;
    }
  }

  [Serializable]
  internal class NextButtonHandlerAdder : FSharpFunc<RoutedEventHandler, Unit> {
    public Button btnNext;
    internal NextButtonHandlerAdder(Button btnNext) : base() {
      this.btnNext = btnNext;
    }

    /// <summary>
    /// Attaches the given delegate to the captured button's Click event, like NextButtonClickAdder.
    /// </summary>
    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      btnNext.Click += eventDelegate;
      return null;
    }
  }

  [Serializable]
  internal partial class ClickHandlerRemover : FSharpFunc<RoutedEventHandler, Unit> {
    public Button btnNext;
    /// <summary>
    /// Stores the button whose Click handlers this closure removes.
    /// </summary>
    internal ClickHandlerRemover(Button btnNext) : base() {
      this.btnNext = btnNext;
    }
  }
}
