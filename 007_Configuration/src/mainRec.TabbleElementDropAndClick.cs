/*
 * Connects a tabble element in a WPF window to drag-and-drop and left-click input, with each
 * handler held as a small F# function object that captures the file panel, the user data and the
 * tabble control. Subscriber and unsubscriber pairs add and remove delegates on `Drop`,
 * `MouseLeftButtonDown` and `Loaded`, and the factories turn curried F# callbacks into those
 * delegates. A drop resets the nucleus scale, hides the panel's drag windows and then picks a path
 * from the data format: dropped tabbles are handled at once, while files and web addresses are
 * tagged in a worker job through `execInThread`. The remaining types yield the active tabbles of a
 * panel lazily and create tabble elements on the UI dispatcher.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec {
  internal sealed partial class DragHideAnimator {
    /// <summary>
    /// Hides the panel's drag-tabble window, or calls `fail2` with a code string when no file panel
    /// was captured. It then returns the nucleus scale to its base value.
    /// </summary>
    internal void Invoke(object sender, DragEventArgs e) {
      if (FilePanelOption != null) {
        FSharpOption<wnd_file_panel> option = FilePanelOption;
        wnd_file_panel panel = option.Value;
        panel.wnd_drag_tabble.Hide();
      }
      else
        fail2<Unit>("bg9i5olhlgfd_d.er5");
      // A `DoubleAnimation` with no `From`, `To` or `By` animates from the current animated value
      // to the property's base value. Any enlarged scale therefore returns to its unanimated size
      // over 0.15 s.
      Duration duration = new Duration(TimeSpan.FromSeconds(0.15));
      DoubleAnimation doubleAnimation = new DoubleAnimation();
      ((Timeline) doubleAnimation).Duration = duration;
      ((Animatable) Tabble.tcNucleusRenderTransformScale).BeginAnimation(ScaleTransform.ScaleXProperty, (AnimationTimeline) doubleAnimation);
      ((Animatable) Tabble.tcNucleusRenderTransformScale).BeginAnimation(ScaleTransform.ScaleYProperty, (AnimationTimeline) doubleAnimation);
    }
  }

  /// <summary>
  /// Adds the given handler to the `Drop` event of the captured element. `DropUnsubscriber` removes
  /// it, and that removal only matches if it is given an equal delegate.
  /// </summary>
  [Serializable]
  internal class DropSubscriber : FSharpFunc<DragEventHandler, Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public UIElement eventTarget;

    internal DropSubscriber(UIElement eventTarget) {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(DragEventHandler eventDelegate) {
      DragEventHandler dragEventHandler = eventDelegate;
      this.eventTarget.Drop += dragEventHandler;
      return (Unit) null;
    }
  }

  /// <summary>
  /// Removes the given handler from the `Drop` event of the captured element. It is the counterpart
  /// of `DropSubscriber`.
  /// </summary>
  [Serializable]
  internal class DropUnsubscriber : FSharpFunc<DragEventHandler, Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public UIElement eventTarget;

    internal DropUnsubscriber(UIElement eventTarget) {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(DragEventHandler eventDelegate) {
      DragEventHandler dragEventHandler = eventDelegate;
      this.eventTarget.Drop -= dragEventHandler;
      return (Unit) null;
    }
  }

  /// <summary>
  /// Lets a curried F# callback, taking the sender and then the event args, be called as a plain
  /// `(sender, e)` method, which a `DragEventHandler` can bind to.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DragEventHandlerWrapper {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback;

    public DragEventHandlerWrapper(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback) {
      this.callback = callback;
    }

    internal void Invoke(object sender, DragEventArgs e) {
      // `InvokeFast` applies both arguments in one call instead of building the partial function
      // for the sender first.
      FSharpFunc<object, DragEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }

  /// <summary>
  /// Each call wraps the callback in a new `DragEventHandlerWrapper` and binds the delegate to that
  /// wrapper. Two calls with the same callback therefore yield delegates with different targets,
  /// and those delegates are not equal.
  /// </summary>
  [Serializable]
  internal class DragEventHandlerFactory4 : FSharpFunc<FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>>, DragEventHandler>
  {
    internal DragEventHandlerFactory4() {
    }

    public override DragEventHandler Invoke(FSharpFunc<object, FSharpFunc<DragEventArgs, Unit>> callback) {
      mainRec.DragEventHandlerWrapper wrapper = new mainRec.DragEventHandlerWrapper(callback);
      return new DragEventHandler(wrapper.Invoke);
    }
  }

  /// <summary>
  /// Worker-thread job for a dropped web address: it tags the captured tabble with one URL content
  /// item and then settles the nucleus.
  /// </summary>
  [Serializable]
  internal class UrlDropAction : FSharpFunc<Unit, Unit> {
    public userData uid;

    public TabbleControl Tabble;

    public string maybe_string;

    internal UrlDropAction(userData uid, TabbleControl t, string maybe_string) {
      this.uid = uid;
      this.Tabble = t;
      this.maybe_string = maybe_string;
    }

    public override Unit Invoke(Unit unitVar0) {
      // C# evaluates the arguments before `ifNone` runs, so `titleOfUrl_mustExecInThread` is
      // called on every run of this job, inside the worker thread.
      string str1 = ifNone<string>(this.maybe_string, Misc.titleOfUrl_mustExecInThread(this.maybe_string));
      // Builds a one-element list holding a `CtUrl` made from the address, the user's `udUid` and
      // the title from the previous line.
      FSharpList<ctInDbFormat> ctUrl = FSharpList<ctInDbFormat>.Cons(ctInDbFormat.NewCtUrl(new logicalUrl(this.maybe_string, this.uid.udUid, str1)), FSharpList<ctInDbFormat>.Empty);
      // The target list holds only this tabble's `ist_ak`, so the URL is applied to exactly one
      // tabble.
      mainRec.onCtsDroppedOnAtomsOrVicev(ctUrl, FSharpList<phTabble>.Cons(this.Tabble.tc_ist.ist_ak, FSharpList<phTabble>.Empty), this.uid);
      // settleNucleusAfterDrop runs after tagging has finished, because the whole action runs inside one
      // worker-thread job.
      mainRec.settleNucleusAfterDrop(this.Tabble, null);
      return (Unit) null;
    }
  }

  /// <summary>
  /// Maps the disk id and database-form path of one dropped path to a `CtFile` content item.
  /// `f_str` is the full path that was dropped.
  /// </summary>
  [Serializable]
  internal class FileCtMapper : FSharpFunc<Misc.diskIdAndPathInDbFormat, ctInDbFormat> {
    public string f_str;

    internal FileCtMapper(string f_str) {
      this.f_str = f_str;
    }

    public override ctInDbFormat Invoke(Misc.diskIdAndPathInDbFormat aa) {
      // The directory flag is tested on the full path `f_str`, not on the partial database path. A
      // dropped folder therefore gets true here, and a dropped file gets false.
      return ctInDbFormat.NewCtFile(new fileInDbFormat(aa.pathInDbFormat, aa.diskId, DirectoryChecker.directoryExists(this.f_str)));
    }
  }

  /// <summary>
  /// Turns one dropped full path into an optional content item. The optional disk id and path from
  /// `maybeGetDiskIdAndPartialPathOfFullPath` are passed, together with a `FileCtMapper` for that
  /// same path, to `propagaNone`.
  /// </summary>
  [Serializable]
  internal class PathToCtMapper2 : FSharpFunc<string, FSharpOption<ctInDbFormat>> {
    internal PathToCtMapper2() {
    }

    public override FSharpOption<ctInDbFormat> Invoke(string f_str) {
      return Misc.propagaNone<Misc.diskIdAndPathInDbFormat, ctInDbFormat>(Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(f_str), (FSharpFunc<Misc.diskIdAndPathInDbFormat, ctInDbFormat>) new mainRec.FileCtMapper(f_str));
    }
  }

  /// <summary>
  /// Worker-thread job for dropped files. Tagging and `settleNucleusAfterDrop` run one after the
  /// other in the same job, so settling starts only after tagging has returned.
  /// </summary>
  [Serializable]
  internal class CtDropAction : FSharpFunc<Unit, Unit> {
    public userData uid;

    public TabbleControl Tabble;

    public FSharpList<ctInDbFormat> Cts;

    internal CtDropAction(userData uid, TabbleControl t, FSharpList<ctInDbFormat> cts) {
      this.uid = uid;
      this.Tabble = t;
      this.Cts = cts;
    }

    public override Unit Invoke(Unit unitVar0) {
      mainRec.onCtsDroppedOnAtomsOrVicev(this.Cts, FSharpList<phTabble>.Cons(this.Tabble.tc_ist.ist_ak, FSharpList<phTabble>.Empty), this.uid);
      mainRec.settleNucleusAfterDrop(this.Tabble, null);
      return (Unit) null;
    }
  }

  /// <summary>
  /// `Drop` handler for a tabble. It first undoes the drag feedback and then chooses among three
  /// payloads in a fixed order: tabbles dragged inside the program, then a file list, then text.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class TabbleDropHandler2 {
    public FSharpOption<wnd_file_panel> FilePanelOption;

    public userData uid;

    public TabbleControl Tabble;

    public TabbleDropHandler2(FSharpOption<wnd_file_panel> mfp, userData uid, TabbleControl t) {
      this.FilePanelOption = mfp;
      this.uid = uid;
      this.Tabble = t;
    }

    internal void Invoke(object sender, DragEventArgs e) {
      ((RoutedEventArgs) e).Handled = true;
      // The same reset to the base scale as in `DragHideAnimator`: a 0.15 s animation with no
      // target value.
      Duration duration = new Duration(TimeSpan.FromSeconds(0.15));
      DoubleAnimation doubleAnimation = new DoubleAnimation();
      ((Timeline) doubleAnimation).Duration = duration;
      ((Animatable) this.Tabble.tcNucleusRenderTransformScale).BeginAnimation(ScaleTransform.ScaleXProperty, (AnimationTimeline) doubleAnimation);
      ((Animatable) this.Tabble.tcNucleusRenderTransformScale).BeginAnimation(ScaleTransform.ScaleYProperty, (AnimationTimeline) doubleAnimation);
      // All three drag windows of the panel are hidden, whichever kind of item was being dragged.
      if (this.FilePanelOption != null) {
        FSharpOption<wnd_file_panel> option = this.FilePanelOption;
        wnd_file_panel panel = option.Value;
        panel.wnd_drag_tabble.Hide();
        panel.wnd_drag_file.Hide();
        panel.wnd_drag_file_panel.Hide();
      }
      else
        fail2<Unit>("bg9tlfròl5,mwsnvjk2");
      // `GetData` returns null when the format is absent, so a null here means the drop is not a
      // set of tabbles.
      AkDataObject akDataObject = (AkDataObject) e.Data.GetData(typeof (AkDataObject));
      if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<AkDataObject>(akDataObject, (AkDataObject) null)) {
        // `FileDrop` data, when present, is an array of full paths. Null sends the drop on to the
        // text fallback.
        string[] strArray = (string[]) e.Data.GetData(DataFormats.FileDrop);
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<string[]>(strArray, (string[]) null)) {
          string strA = (string) e.Data.GetData("System.String");
          // Missing text and text that `testo_è_un_indirizzo_internet` rejects both lead to the
          // same `droppednr` popup. Only text it accepts reaches `UrlDropAction`.
          if (string.Equals(strA, (string) null))
            popup.showPopup(Resource1.infoLong, Resource1.droppednr, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
          else if (mainSplit2.testo_è_un_indirizzo_internet(strA))
            Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>) new mainRec.UrlDropAction(this.uid, this.Tabble, strA));
          else
            popup.showPopup(Resource1.infoLong, Resource1.droppednr, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
        }
        else {
          // Each path is mapped through `PathToCtMapper2` into an option, and `selsom` builds the
          // content list from that list of options.
          FSharpList<ctInDbFormat> cts = ListUtils.selsom<ctInDbFormat>((IEnumerable<FSharpOption<ctInDbFormat>>) ListModule.Map<string, FSharpOption<ctInDbFormat>>((FSharpFunc<string, FSharpOption<ctInDbFormat>>) new mainRec.PathToCtMapper2(), ArrayModule.ToList<string>(strArray)));
          // `TailOrNull` is null only on the empty F# list, so this branch runs when no dropped
          // path produced a content item. An example is when every path mapped to `None`.
          if (cts.TailOrNull == null)
            popup.showPopup(Resource1.infoLong, Resource1.diskDetachedOperationNotCompleted, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
          else
            Misc.execInThread.Invoke((FSharpFunc<Unit, Unit>) new mainRec.CtDropAction(this.uid, this.Tabble, cts));
        }
      }
      else
        mainRec.onAksDroppedOnAk(this.Tabble.ak, akDataObject.aks, Misc.copyOrMove.CmUnspecified, this.uid);
    }
  }

  /// <summary>
  /// Adds the given handler to `MouseLeftButtonDown` on the captured element.
  /// `LeftButtonDownUnsubscriber` removes an equal delegate.
  /// </summary>
  [Serializable]
  internal class LeftButtonDownSubscriber : FSharpFunc<MouseButtonEventHandler, Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public UIElement eventTarget;

    internal LeftButtonDownSubscriber(UIElement eventTarget) {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
      MouseButtonEventHandler buttonEventHandler = eventDelegate;
      this.eventTarget.MouseLeftButtonDown += buttonEventHandler;
      return (Unit) null;
    }
  }

  [Serializable]
  internal class LeftButtonDownUnsubscriber : FSharpFunc<MouseButtonEventHandler, Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public UIElement eventTarget;

    internal LeftButtonDownUnsubscriber(UIElement eventTarget) {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(MouseButtonEventHandler eventDelegate) {
      MouseButtonEventHandler buttonEventHandler = eventDelegate;
      this.eventTarget.MouseLeftButtonDown -= buttonEventHandler;
      return (Unit) null;
    }
  }

  /// <summary>
  /// Adapts a curried mouse-button callback to the `(sender, e)` shape that
  /// `MouseButtonEventHandler` needs. It has the same role as `DragEventHandlerWrapper`.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class MouseButtonHandlerWrapper {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

    public MouseButtonHandlerWrapper(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) {
      this.callback = callback;
    }

    internal void Invoke(object sender, MouseButtonEventArgs e) {
      FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
    }
  }

  /// <summary>
  /// Each call creates a new wrapper, so the delegates it returns are distinct even when given the
  /// same callback.
  /// </summary>
  [Serializable]
  internal class MouseButtonHandlerFactory7 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
  {
    internal MouseButtonHandlerFactory7() {
    }

    public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback) {
      mainRec.MouseButtonHandlerWrapper wrapper = new mainRec.MouseButtonHandlerWrapper(callback);
      return new MouseButtonEventHandler(wrapper.Invoke);
    }
  }

  /// <summary>
  /// Left-click handler for a tabble. It forwards the click together with the captured panel option
  /// and user data.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class LeftClickHandler {
    public FSharpOption<wnd_file_panel> FilePanelOption;

    public userData uid;

    public TabbleControl Tabble;

    public LeftClickHandler(FSharpOption<wnd_file_panel> mfp, userData uid, TabbleControl t) {
      this.FilePanelOption = mfp;
      this.uid = uid;
      this.Tabble = t;
    }

    internal void Invoke(object sender, MouseButtonEventArgs e) {
      // The button state is read when the event is raised. If the left button is no longer pressed
      // by then, the click is ignored.
      if (((MouseEventArgs) e).LeftButton == MouseButtonState.Pressed)
        mainRec.left_mouse_clicked_on_some_part_of_tabble(this.Tabble, e, this.FilePanelOption, this.uid);
    }
  }

  /// <summary>
  /// Lazy sequence of the `at_ak` of each entry in `FilePanel.ats`. `State` is 0 before the first
  /// step, 1 once the enumerator is open, 2 after an item has been yielded, and 3 when finished.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ActiveTabbleEnumerable : GeneratedSequenceBase<phTabble> {
    public wnd_file_panel FilePanel;

    public activeTabbleAndData ActiveAt;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<activeTabbleAndData> @enum;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int State;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble current;

    public ActiveTabbleEnumerable(wnd_file_panel fp, activeTabbleAndData at, IEnumerator<activeTabbleAndData> @enum, int pc, phTabble current) {
      this.FilePanel = fp;
      this.ActiveAt = at;
      this.@enum = @enum;
      this.State = pc;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 after placing the next tabble in `current`, and returns 0 once the sequence is
    /// done. State 3 is final, and any later call returns 0 at once.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<phTabble> next) {
      bool advance;
      switch (this.State) {
        case 1:
          advance = false;
          break;
        case 2:
          this.ActiveAt = (activeTabbleAndData) null;
          advance = true;
          break;
        case 3:
          this.current = (phTabble) null;
          return 0;
        default:
          // The first call opens the enumerator over `ats`, so the items are the ones in the list
          // at that moment, not when the sequence was built.
          this.@enum = ((IEnumerable<activeTabbleAndData>) this.FilePanel.ats).GetEnumerator();
          this.State = 1;
          advance = true;
          break;
      }
      // Example: with two entries in `ats`, the first two calls yield their `at_ak`, and the third
      // call fails `MoveNext` and goes on to the end state.
      if (advance && this.@enum.MoveNext()) {
        this.ActiveAt = this.@enum.Current;
        this.State = 2;
        this.current = this.ActiveAt.atdAt.at_ak;
        return 1;
      }
      // Reaching the end disposes the inner enumerator and clears it and `current`, so `Close` has
      // nothing left to release.
      this.State = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
      this.@enum = (IEnumerator<activeTabbleAndData>) null;
      this.State = 3;
      this.current = (phTabble) null;
      return 0;
    }

    /// <summary>
    /// Early-exit cleanup. It disposes the inner enumerator unless enumeration never began, in
    /// state 0.
    /// </summary>
    public override void Close() {
      Exception error = (Exception) null;
      // The loop repeats until state 3. A failing dispose is stored and rethrown after the loop,
      // so the state still ends at 3.
      while (this.State != 3) {
        try {
          if (this.State != 0) {
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
          }
          this.State = 3;
          this.current = (phTabble) null;
        }
        catch (Exception ex) {
          error = ex;
        }
      }
      if (error != null)
        throw error;
    }

    /// <summary>
    /// True only in the middle of an enumeration, in states 1 or 2, when an open inner enumerator
    /// may need `Close`.
    /// </summary>
    public override bool CheckClose {
      get {
        return this.State != 0 && this.State != 3;
      }
    }

    [DebuggerNonUserCode]
    public override phTabble LastGenerated {
      get {
        return this.@current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<phTabble> GetFreshEnumerator() {
      return (IEnumerator<phTabble>) new mainRec.ActiveTabbleEnumerable(this.FilePanel, (activeTabbleAndData) null, (IEnumerator<activeTabbleAndData>) null, 0, (phTabble) null);
    }
  }

  /// <summary>
  /// Tests whether an entry's `sa_ak` structurally equals the `ltiLt` tabble of the captured
  /// logical tabble.
  /// </summary>
  [Serializable]
  internal class SaMatchesPredicate : FSharpFunc<ActiveTabbleEntry, bool> {
    public logicalTabbleWithInitData LogicalTabble;

    internal SaMatchesPredicate(logicalTabbleWithInitData akd) {
      this.LogicalTabble = akd;
    }

    public override bool Invoke(ActiveTabbleEntry sa) {
      phTabble phTabble = sa.sa_ak;
      logicalTabbleWithInitData tabbleWithInitData = this.LogicalTabble;
      phTabble ltiLt = tabbleWithInitData.ltiLt;
      return phTabble.Equals((object) ltiLt, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// UI job that creates one child tabble element and places it at position `Index` in the panel
  /// that `getActivePanel` returns.
  /// </summary>
  [Serializable]
  internal class TabbleCreateAction : FSharpFunc<Unit, Unit> {
    public wnd_file_panel FilePanel;

    public bool doubleClickCombines;

    public userData uid;

    public FSharpList<phTabble> AtbAks;

    public int Index;

    public logicalTabbleWithInitData LogicalTabble;

    internal TabbleCreateAction(wnd_file_panel fp, bool doubleClickCombines, userData uid, FSharpList<phTabble> atbAks, int i, logicalTabbleWithInitData akd) {
      this.FilePanel = fp;
      this.doubleClickCombines = doubleClickCombines;
      this.uid = uid;
      this.AtbAks = atbAks;
      this.Index = i;
      this.LogicalTabble = akd;
    }

    public override Unit Invoke(Unit unitVar0) {
      logicalTabbleWithInitData tabbleWithInitData = this.LogicalTabble;
      phTabble ltiLt = tabbleWithInitData.ltiLt;
      FSharpList<phTabble> atbAks = this.AtbAks;
      wnd_file_panel fp = this.FilePanel;
      FSharpList<ActiveTabbleEntry> sas = fp.sas;
      FSharpFunc<ActiveTabbleEntry, bool> predicateFunction = new mainRec.SaMatchesPredicate(this.LogicalTabble);
      // The boolean argument is true when any entry in the panel's `sas` refers to this same
      // tabble. The element is created as a child of an open tabble, with `AtbAks` as its parents
      // for moving.
      TabbleControl tabbleControl = mainRec.uiCreateTabbleElementOfAk<object>(ltiLt, labParentsForMoving.NewLpAtb(atbAks), what_canvas_to_put_tabble_into.WctChildOfOpenTabble, ListModule.Exists<ActiveTabbleEntry>(predicateFunction, sas), FSharpOption<wnd_file_panel>.Some(this.FilePanel), (object) null, this.doubleClickCombines, this.uid, this.LogicalTabble.ltiDat);
      Panel activePanel = Misc.getActivePanel(fp);
      try {
        // `Insert` throws `ArgumentOutOfRangeException`, which is an `ArgumentException`, when
        // `Index` exceeds the child count. For example, with 3 children and `Index` 5, the element
        // is appended at position 3. Any other exception is rethrown.
        activePanel.Children.Insert(this.Index, (UIElement) tabbleControl.uiel);
      }
      catch (Exception ex) {
        if (ex is ArgumentException)
          activePanel.Children.Add((UIElement) tabbleControl.uiel);
        else
          throw;
      }
      return (Unit) null;
    }
  }

  /// <summary>
  /// Two-argument function taking the position and the logical tabble. It schedules a
  /// `TabbleCreateAction` through `gui2` at the captured dispatcher priority.
  /// </summary>
  [Serializable]
  internal class TabbleCreateDispatcher : OptimizedClosures.FSharpFunc<int, logicalTabbleWithInitData, Unit> {
    public DispatcherPriority Priority;

    public wnd_file_panel FilePanel;

    public bool doubleClickCombines;

    public userData uid;

    public FSharpList<phTabble> AtbAks;

    internal TabbleCreateDispatcher(DispatcherPriority dp, wnd_file_panel fp, bool doubleClickCombines, userData uid, FSharpList<phTabble> atbAks) {
      this.Priority = dp;
      this.FilePanel = fp;
      this.doubleClickCombines = doubleClickCombines;
      this.uid = uid;
      this.AtbAks = atbAks;
    }

    public override Unit Invoke(int i, logicalTabbleWithInitData akd) {
      // Every call queues its own job carrying its own index, so several elements can be
      // scheduled, each aimed at its own slot.
      return gui2<Unit>(this.Priority).Invoke((FSharpFunc<Unit, Unit>) new mainRec.TabbleCreateAction(this.FilePanel, this.doubleClickCombines, this.uid, this.AtbAks, i, akd));
    }
  }

  /// <summary>
  /// Tests whether a tabble structurally equals the captured one, using F#'s generic equality
  /// comparer.
  /// </summary>
  [Serializable]
  internal class PhTabbleEqualsPredicate : FSharpFunc<phTabble, bool> {
    public phTabble Phtabble;

    internal PhTabbleEqualsPredicate(phTabble ak) {
      this.Phtabble = ak;
    }

    public override bool Invoke(phTabble pa) {
      return this.Phtabble.Equals((object) pa, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// Adds the given handler to the tree item's `Loaded` event. `LoadedUnsubscriber` removes an
  /// equal delegate.
  /// </summary>
  [Serializable]
  internal class LoadedSubscriber : FSharpFunc<RoutedEventHandler, Unit> {
    public TreeViewItem tvi;

    internal LoadedSubscriber(TreeViewItem tvi) {
      this.tvi = tvi;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      RoutedEventHandler routedEventHandler = eventDelegate;
      ((FrameworkElement) this.tvi).Loaded += routedEventHandler;
      return (Unit) null;
    }
  }

  [Serializable]
  internal class LoadedUnsubscriber : FSharpFunc<RoutedEventHandler, Unit> {
    public TreeViewItem tvi;

    internal LoadedUnsubscriber(TreeViewItem tvi) {
      this.tvi = tvi;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      RoutedEventHandler routedEventHandler = eventDelegate;
      ((FrameworkElement) this.tvi).Loaded -= routedEventHandler;
      return (Unit) null;
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed partial class RoutedEventCallbackHolder {
    /// <summary>
    /// Curried F# callback taking the sender and then the routed event args, held for a
    /// `RoutedEventHandler`.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
  }
}
