/*
 * Builds the file panel's previous-page button and refreshes the panel's header from its active
 * tabbles, using small F# function objects and sequence state machines that plug into F# list and
 * seq functions. FilePanelRefresher is the main path: it clears the active panel, turns fp.ats
 * into a filtered, sorted tabble list (plus a name-search tabble when search text is present),
 * folds that into a formula_key, and renders the key as inlines and a window title.
 * PreviousPageNavigation appends a button whose click lowers fp.curPage and calls
 * mainRec.rebuildFilePanel. The sequence classes keep their progress in a numeric state field, so
 * GenerateNext, Close and CheckClose must agree on what each state value means.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;
using phTabble = Tabbles_decl.phTabble;
using activeTabbleAndData = Tabbles_decl.activeTabbleAndData;
using logicalFolderShortcut = Tabbles_decl.logicalFolderShortcut;
using physicalTabbleSet = Tabbles_decl.physicalTabbleSet;
using physicalTabbleWhere = Tabbles_decl.physicalTabbleWhere;
using formula_key = Tabbles_decl.formula_key;
using userData = Tabbles_decl.userData;

public static partial class mainRec {

    internal partial class ClickHandlerRemover : FSharpFunc<RoutedEventHandler, Microsoft.FSharp.Core.Unit> {
      /// <summary>
      /// Serves as the remove half of the event built in PreviousPageNavigation: it detaches the
      /// given delegate from btnNext.Click and returns null as the F# unit value.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(RoutedEventHandler eventDelegate) {
        btnNext.Click -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Adapts a curried F# callback (sender, then event args) to the two-argument shape a
    /// RoutedEventHandler needs.
    /// </summary>
    [Serializable]
    internal sealed class CallbackHandler2 {
      public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback;
      public CallbackHandler2(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      internal void Invoke(object sender, RoutedEventArgs e) {
        // InvokeFast applies both arguments in one call instead of producing an intermediate
        // partial function for the sender.
        FSharpFunc<object, RoutedEventArgs>.InvokeFast<Microsoft.FSharp.Core.Unit>(this.callback, sender, e);
      }
    }

    /// <summary>
    /// Handler factory for RuntimeHelpers.CreateEvent: each call wraps the F# callback in a new
    /// CallbackHandler2 and returns a RoutedEventHandler bound to it.
    /// </summary>
    [Serializable]
    internal class RoutedEventHandlerFactory17 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>>, RoutedEventHandler> {
      internal RoutedEventHandlerFactory17() {
      }
      public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Microsoft.FSharp.Core.Unit>> callback) {
        return new RoutedEventHandler(new CallbackHandler2(callback).Invoke);
      }
    }

    /// <summary>
    /// Click handler for the previous-page button; it keeps the panel and highlight option it was
    /// created with so the rebuild targets the same panel.
    /// </summary>
    [Serializable]
    internal sealed class PreviousPageClickHandler {
      public wnd_file_panel fp;
      public FSharpOption<Misc.ctToHighlight> ctToHighlight;
      public PreviousPageClickHandler(wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight) {
        this.fp = fp;
        this.ctToHighlight = ctToHighlight;
      }
      internal void Invoke(object sender, RoutedEventArgs e) {
        // The page is lowered before the rebuild, so rebuildFilePanel receives fp already pointing
        // at the previous page.
        fp.curPage = fp.curPage - 1;
        // Asks for file recalculation but no side-tree rebuild; ctToHighlight is passed through
        // unchanged from when the button was made.
        mainRec.rebuildFilePanel(Misc.forceRebuildTree.ForceRebuildTreeNo, Misc.file_panel_rebuild_option.Fpr_recalc_files_yes, true, fp, ctToHighlight);
      }
    }

    /// <summary>
    /// Run with unit to create one previous-page button and append it to whichever panel
    /// Misc.getActivePanel reports for fp.
    /// </summary>
    [Serializable]
    internal class PreviousPageNavigation : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
      public wnd_file_panel fp;
      public FSharpOption<Misc.ctToHighlight> ctToHighlight;
      internal PreviousPageNavigation(wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight) {
        this.fp = fp;
        this.ctToHighlight = ctToHighlight;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
        System.Windows.Controls.Button button = new System.Windows.Controls.Button();
        button.VerticalAlignment = VerticalAlignment.Center;
        button.Margin = new Thickness(8.0);
        button.Padding = new Thickness(8.0);
        // Fixed width for view modes tagged 0 and 1: 211 - 2 * 8 = 195, which with the 8-unit
        // margin on each side takes 211 in total; any other mode gets NaN, which WPF treats as
        // auto width.
        switch (Misc.gFileViewMode.Tag) {
          case 0:
          case 1:
            button.Width = 211 - 2 * 8.0;
            break;
          default:
            button.Width = double.NaN;
            break;
        }
        button.Content = Resource1.gotoPreviousPage;
        // CreateEvent is given the add, remove and handler-factory functions, and AddHandler then
        // attaches a PreviousPageClickHandler holding this closure's fp and ctToHighlight.
        Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(
                new NextButtonHandlerAdder(button),
                new ClickHandlerRemover(button),
                new RoutedEventHandlerFactory17()).AddHandler(new RoutedEventHandler(new PreviousPageClickHandler(fp, ctToHighlight).Invoke));
        Panel panel = Misc.getActivePanel(fp);
        int num = panel.Children.Add(button);
        return null;
      }
    }

    /// <summary>
    /// Projects an active tabble entry to its tabble (atdAt.at_ak); used with ListModule.Map in
    /// FilePanelRefresher.
    /// </summary>
    [Serializable]
    internal class ActiveTabbleToTabble : FSharpFunc<activeTabbleAndData, phTabble> {
      internal ActiveTabbleToTabble() {
      }
      public override phTabble Invoke(activeTabbleAndData at) {
        return at.atdAt.at_ak;
      }
    }

    /// <summary>
    /// Applies Misc.folderTabbleIsParentOfTabble with the captured folder shortcut as first
    /// argument and the tested tabble as second.
    /// </summary>
    [Serializable]
    internal class FolderParentPredicate4 : FSharpFunc<phTabble, bool> {
      public logicalFolderShortcut folderShortcut;
      internal FolderParentPredicate4(logicalFolderShortcut folderShortcut) {
        this.folderShortcut = folderShortcut;
      }
      public override bool Invoke(phTabble ak2) {
        return Misc.folderTabbleIsParentOfTabble(this.folderShortcut, ak2);
      }
    }

    /// <summary>
    /// Lazy sequence over SourceTabbles that yields each tabble unless it is a folder set for which
    /// FolderParentPredicate4 is true against some element of the same list, that element itself
    /// included; state 0 is fresh, 1 walks the outer list, 2 holds a one-item or empty inner
    /// enumerator, 3 has just yielded, 4 is finished.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [SpecialName]
    internal sealed class FilteredTabbleSequence2 : GeneratedSequenceBase<phTabble> {
      /// <summary>
      /// The list being filtered and also the list every folder is checked against in the Exists
      /// test.
      /// </summary>
      public FSharpList<phTabble> SourceTabbles;
      public phTabble CurrentTabble;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<phTabble> @enum;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public phTabble item;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<phTabble> enum0;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int state;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public phTabble current;
      public FilteredTabbleSequence2(FSharpList<phTabble> SourceTabbles, phTabble CurrentTabble, IEnumerator<phTabble> @enum, phTabble item, IEnumerator<phTabble> enum0, int state, phTabble current) {
        this.SourceTabbles = SourceTabbles;
        this.CurrentTabble = CurrentTabble;
        this.@enum = @enum;
        this.item = item;
        this.enum0 = enum0;
        this.state = state;
        this.current = current;
      }
      /// <summary>
      /// Returns 1 after storing the next tabble in current, or 0 when the sequence is done; the
      /// switch first resumes from the stored state before the loop runs.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<phTabble> next) {
        bool finished = false;
        switch (this.state) {
          case 1:
            finished = true;
            break;
          case 2:
            // Resuming in state 2 disposes the pending inner enumerator and goes back to reading
            // the outer list.
            this.state = 1;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.enum0);
            this.enum0 = null;
            this.CurrentTabble = null;
            break;
          case 3:
            // Resuming after a yield (state 3) only clears item; the loop then tries the inner
            // enumerator again, which for a singleton ends and returns control to the outer list.
            this.item = null;
            break;
          case 4:
            this.current = null;
            return 0;
          default:
            // First call: the outer enumerator is taken from SourceTabbles here, not in the
            // constructor, so enumeration starts only on the first MoveNext.
            this.@enum = ((IEnumerable<phTabble>)this.SourceTabbles).GetEnumerator();
            this.state = 1;
            break;
        }
        while (!finished) {
          if (this.state == 1) {
            if (!this.@enum.MoveNext()) {
              finished = true;
              continue;
            }
            this.CurrentTabble = this.@enum.Current;
            // Every tabble starts as a one-item sequence; only a folder set that passes the parent
            // test has it swapped for an empty one, so non-folder tabbles always pass through.
            IEnumerable<phTabble> enumerable = SeqModule.Singleton<phTabble>(this.CurrentTabble);
            if (this.CurrentTabble is phTabble.Pts) {
              phTabble.Pts setCase = (phTabble.Pts)this.CurrentTabble;
              if (setCase.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder) {
                logicalFolderShortcut folder = ((physicalTabbleSet.PtsFolder)setCase.Item).Item;
                // Exists walks the whole source list for each folder, so filtering n tabbles can
                // cost n times n predicate calls.
                if (SeqModule.Exists<phTabble>(new FolderParentPredicate4(folder), this.SourceTabbles)) {
                  enumerable = SeqModule.Empty<phTabble>();
                }
              }
            }
            this.enum0 = enumerable.GetEnumerator();
            this.state = 2;
          }
          if (this.enum0.MoveNext()) {
            this.item = this.enum0.Current;
            this.state = 3;
            this.current = this.item;
            return 1;
          }
          this.state = 1;
          LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.enum0);
          this.enum0 = null;
          this.CurrentTabble = null;
        }
        // Outer list exhausted: the outer enumerator is disposed and current cleared before
        // reporting the end with 0.
        this.state = 4;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
        this.@enum = null;
        this.state = 4;
        this.current = null;
        return 0;
      }
      [DebuggerNonUserCode]
      public override IEnumerator<phTabble> GetFreshEnumerator() {
        // Each fresh enumerator starts at state 0 with all cursors null and shares only
        // SourceTabbles, so separate enumerations do not disturb each other.
        return new FilteredTabbleSequence2(this.SourceTabbles, null, null, null, null, 0, null);
      }
      /// <summary>
      /// Runs until state 4, disposing the inner enumerator first if one may be open and then the
      /// outer one; an exception is kept, the loop goes on, and the last exception caught is
      /// rethrown after cleanup.
      /// </summary>
      public override void Close() {
        Exception exception2 = null;
        while (this.state != 4) {
          try {
            if (this.state != 0 && this.state != 1) {
              this.state = 1;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.enum0);
            }
            if (this.state == 1) {
              this.state = 4;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
            }
            this.state = 4;
            this.current = null;
          }
          catch (Exception exception1) {
            exception2 = exception1;
          }
        }
        if (exception2 != null) {
          throw exception2;
        }
      }
      /// <summary>
      /// True only in states 1 to 3, that is, once enumeration has started and before it has ended,
      /// when an enumerator may still need disposing.
      /// </summary>
      public override bool CheckClose {
        get {
          switch (this.state) {
            case 0:
            case 4:
              return false;
            default:
              return true;
          }
        }
      }
      public override phTabble LastGenerated {
        [DebuggerNonUserCode]
        get {
          return this.current;
        }
      }
    }

    [Serializable]
    internal class TabbleComparer : OptimizedClosures.FSharpFunc<phTabble, phTabble, int> {
      internal TabbleComparer() {
      }
      public override int Invoke(phTabble x, phTabble y) {
        return x.CompareTo(y);
      }
    }

    /// <summary>
    /// Adapter that lets inlinesOfFkForFilePanel call mainRec.fillFileSortMenu as a two-argument F#
    /// function.
    /// </summary>
    [Serializable]
    internal class FileSortMenuFiller : OptimizedClosures.FSharpFunc<ContextMenu, wnd_file_panel, Microsoft.FSharp.Core.Unit> {
      internal FileSortMenuFiller() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(ContextMenu me, wnd_file_panel fp) {
        mainRec.fillFileSortMenu(me, fp);
        return null;
      }
    }

    /// <summary>
    /// Adapter exposing mainRec.rebuildFilePanel as a five-argument F# function for
    /// inlinesOfFkForFilePanel; every argument is passed on unchanged.
    /// </summary>
    [Serializable]
    internal class FilePanelRebuilder : OptimizedClosures.FSharpFunc<Misc.forceRebuildTree, Misc.file_panel_rebuild_option, bool, wnd_file_panel, FSharpOption<Misc.ctToHighlight>, Microsoft.FSharp.Core.Unit> {
      internal FilePanelRebuilder() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(Misc.forceRebuildTree alsoRebuildSideTree, Misc.file_panel_rebuild_option _ricalc_files2, bool _stampa_perc, wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight) {
        mainRec.rebuildFilePanel(alsoRebuildSideTree, _ricalc_files2, _stampa_perc, fp, ctToHighlight);
        return null;
      }
    }

    /// <summary>
    /// Appends each inline to the header label; FilePanelRefresher clears the label's inlines
    /// before iterating with it.
    /// </summary>
    [Serializable]
    internal class InlineAppender : FSharpFunc<Inline, Microsoft.FSharp.Core.Unit> {
      public wnd_file_panel fp;
      internal InlineAppender(wnd_file_panel fp) {
        this.fp = fp;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(Inline inl) {
        fp.lbl_what_files_you_are_viewing.Inlines.Add(inl);
        return null;
      }
    }

    /// <summary>
    /// True when an active entry's tabble is the PtsFolder case of a physical tabble set; any other
    /// tabble case gives false.
    /// </summary>
    [Serializable]
    internal class FolderTabbleActivePredicate : FSharpFunc<activeTabbleAndData, bool> {
      internal FolderTabbleActivePredicate() {
      }
      public override bool Invoke(activeTabbleAndData at) {
        phTabble ak2 = at.atdAt.at_ak;
        if (ak2 is phTabble.Pts) {
          phTabble.Pts a = (phTabble.Pts)ak2;
          return a.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder;
        }
        else {
          return false;
        }
      }
    }

    /// <summary>
    /// Run with unit to reset the active panel, work out which tabbles the panel shows, and return
    /// the tree item style, the transformed search string and whether any active tabble is a
    /// folder.
    /// </summary>
    [Serializable]
    internal class FilePanelRefresher : FSharpFunc<Microsoft.FSharp.Core.Unit, Tuple<Style, string, bool>> {
      public wnd_file_panel fp;
      public userData uid;
      internal FilePanelRefresher(wnd_file_panel fp, userData uid) {
        this.fp = fp;
        this.uid = uid;
      }
      public override Tuple<Style, string, bool> Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
        // fpShowCorrectPanel runs before getActivePanel so the panel cleared below is the one now
        // in use.
        MiscAfterDb.fpShowCorrectPanel(fp);
        Panel tvPanel = Misc.getActivePanel(fp);
        tvPanel.Children.Clear();
        // The bitmap cache is cleared together with the panel's children.
        fp.bmpCache.Clear();
        // The busy cursor is set on both the window and the panel; it is not reset anywhere in
        // this method.
        fp.Cursor = Cursors.AppStarting;
        tvPanel.Cursor = Cursors.AppStarting;
        fp.lbl_no_files_here.Visibility = Visibility.Collapsed;
        string searchString = Misc.trasforma_pattern_togliendo_search(fp.txt_search.Text);

        // Example: active tabbles [A, folder F] with blank search give phTacc = the filtered list;
        // search text "x" instead gives a name-contains tabble for "x" and uid.udUid followed by
        // that list.
        FSharpList<phTabble> phTabblesWeAreLookingFor0 = ListModule.Map<activeTabbleAndData, phTabble>(new ActiveTabbleToTabble(), fp.ats);
        // skip folders that lie inside another folder of the list
        FSharpList<phTabble> phTabblesWeAreLookingFor = SeqModule.ToList<phTabble>(new FilteredTabbleSequence2(phTabblesWeAreLookingFor0, null, null, null, null, 0, null));

        FSharpList<phTabble> phTacc;
        // Blank search means nothing or only whitespace; a non-blank search is trimmed again
        // before it goes into the name-contains tabble.
        if (string.Equals(searchString.Trim(), "")) {
          phTacc = phTabblesWeAreLookingFor;
        }
        else {
          phTacc = FSharpList<phTabble>.Cons(
                    phTabble.NewPtw(physicalTabbleWhere.NewPtwTaggableNameContains(searchString.Trim(), uid.udUid)),
                    phTabblesWeAreLookingFor);
        }

        FSharpList<phTabble> tac2 = ListModule.SortWith<phTabble>(new TabbleComparer(), phTacc);

        formula_key tac5;
        // Turns the sorted list into a formula_key by length: none calls fail2 with the message,
        // exactly one becomes NewFkTabble of that tabble, two or more become NewFkCombo of the
        // whole list.
        if (tac2.TailOrNull == null) {
          // Reached only when fp.ats filters to nothing and the search is blank, because any
          // non-blank search adds one element.
          tac5 = Tabbles_decl.fail2<formula_key>("rebuildFilePanelBg, empty list of tabbles.");
        }
        else if (tac2.TailOrNull.TailOrNull == null) {
          tac5 = formula_key.NewFkTabble(tac2.HeadOrDefault);
        }
        else {
          tac5 = formula_key.NewFkCombo(tac2);
        }

        // Builds the header inlines from the formula key, passing the sort-menu filler and panel
        // rebuilder so the inlines it creates can call back into them.
        FSharpList<Inline> tac6 = MiscAfterDb2.inlinesOfFkForFilePanel<wnd_file_panel, FSharpFunc<Misc.forceRebuildTree, FSharpFunc<Misc.file_panel_rebuild_option, FSharpFunc<bool,
                              FSharpFunc<wnd_file_panel, FSharpFunc<FSharpOption<Misc.ctToHighlight>, Microsoft.FSharp.Core.Unit>>>>>>(fp,
                                new FileSortMenuFiller(), new FilePanelRebuilder(),
                                  tac5, uid);

        string title_of_curtab = Misc.string_of_formula_for_menu(tac5, uid);

        fp.lbl_what_files_you_are_viewing.Inlines.Clear();
        ListModule.Iterate<Inline>(new InlineAppender(fp), tac6);
        fp.Title = title_of_curtab;
        // Scrolling back to the top goes with the panel contents having been cleared above.
        fp.svFiles.ScrollToHome();
        // FindResource looks the style key up from fp; the folder flag is computed from fp.ats
        // before any filtering, so a folder removed by the parent test still counts.
        return new Tuple<Style, string, bool>(
                  (Style)fp.FindResource("TreeViewItemStyleTreeFpanel"),
                  searchString,
                  SeqModule.Exists<activeTabbleAndData>(new FolderTabbleActivePredicate(), fp.ats));
      }
    }

    /// <summary>
    /// Same folder-case test as FolderTabbleActivePredicate, applied to a bare tabble instead of an
    /// active entry.
    /// </summary>
    [Serializable]
    internal class FolderTabbblePredicate : FSharpFunc<phTabble, bool> {
      internal FolderTabbblePredicate() {
      }
      public override bool Invoke(phTabble _arg16) {
        if (_arg16 is phTabble.Pts) {
          phTabble.Pts a = (phTabble.Pts)_arg16;
          return a.Item.Tag == Tabbles_decl.physicalTabbleSet.Tags.PtsFolder;
        }
        else {
          return false;
        }
      }
    }

    /// <summary>
    /// Same projection as ActiveTabbleToTabble, returning atdAt.at_ak.
    /// </summary>
    [Serializable]
    internal class ActiveTabbleToTabbleAlt : FSharpFunc<activeTabbleAndData, phTabble> {
      internal ActiveTabbleToTabbleAlt() {
      }
      public override phTabble Invoke(activeTabbleAndData at) {
        return at.atdAt.at_ak;
      }
    }

    /// <summary>
    /// Lazy sequence of the tabble of each entry of fp.ats; state 0 is fresh, 1 is enumerating, 2
    /// has just yielded, 3 is finished.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [SpecialName]
    internal sealed class FilePanelTabbleSequence : GeneratedSequenceBase<phTabble> {
      public wnd_file_panel fp;
      /// <summary>
      /// The entry whose tabble was yielded last; cleared when enumeration resumes.
      /// </summary>
      public activeTabbleAndData activeItem;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<activeTabbleAndData> @enum;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int state;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public phTabble current;
      public FilePanelTabbleSequence(wnd_file_panel fp, activeTabbleAndData activeItem, IEnumerator<activeTabbleAndData> @enum, int state, phTabble current) {
        this.fp = fp;
        this.activeItem = activeItem;
        this.@enum = @enum;
        this.state = state;
        this.current = current;
      }
      /// <summary>
      /// Yields at most one tabble per call and returns 0 after disposing the enumerator once
      /// fp.ats runs out.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<phTabble> next) {
        bool finished = false;
        switch (this.state) {
          case 1:
            finished = true;
            break;
          case 2:
            this.activeItem = null;
            break;
          case 3:
            this.current = null;
            return 0;
          default:
            // fp.ats is read at the first MoveNext, not when the sequence is built, so a later
            // change to fp.ats before enumeration is what gets seen.
            this.@enum = ((IEnumerable<activeTabbleAndData>)this.fp.ats).GetEnumerator();
            this.state = 1;
            break;
        }
        if (!finished && this.@enum.MoveNext()) {
          this.activeItem = this.@enum.Current;
          this.state = 2;
          this.current = this.activeItem.atdAt.at_ak;
          return 1;
        }
        this.state = 3;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
        this.@enum = null;
        this.state = 3;
        this.current = null;
        return 0;
      }
      [DebuggerNonUserCode]
      public override IEnumerator<phTabble> GetFreshEnumerator() {
        // A fresh enumerator keeps only fp and starts in state 0.
        return new FilePanelTabbleSequence(this.fp, null, null, 0, null);
      }
      /// <summary>
      /// Until state 3, disposes the enumerator whenever enumeration has started; an exception is
      /// kept, the loop goes on, and the last exception caught is rethrown after cleanup.
      /// </summary>
      public override void Close() {
        Exception exception2 = null;
        while (this.state != 3) {
          try {
            if (this.state != 0) {
              this.state = 3;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
            }
            this.state = 3;
            this.current = null;
          }
          catch (Exception exception1) {
            exception2 = exception1;
          }
        }
        if (exception2 != null) {
          throw exception2;
        }
      }
      /// <summary>
      /// True only in states 1 and 2, when the enumerator over fp.ats may still be open.
      /// </summary>
      public override bool CheckClose {
        get {
          switch (this.state) {
            case 0:
            case 3:
              return false;
            default:
              return true;
          }
        }
      }
      public override phTabble LastGenerated {
        [DebuggerNonUserCode]
        get {
          return this.current;
        }
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [SpecialName]
    internal sealed partial class FolderShortcutSequence : GeneratedSequenceBase<logicalFolderShortcut> {
      /// <summary>
      /// The fields here hold a list of physicalTabbleSet values, while the element type of the
      /// sequence is logicalFolderShortcut.
      /// </summary>
      public FSharpList<physicalTabbleSet> @set;
      public physicalTabbleSet currentSet;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public physicalTabbleSet.PtsFolder unionCase;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<physicalTabbleSet> @enum;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int state;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public logicalFolderShortcut current;
    }
}
