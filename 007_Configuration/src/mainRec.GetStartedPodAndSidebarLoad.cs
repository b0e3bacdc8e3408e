/*
 * Loads the children of a sidebar tree node and, for the workspace root, decides whether to show a
 * "get started" popup. TreeItemClickHandler clears the collapsed flag of the workspace, computer
 * or favorites root. For tag tabbles it hands a LoadSidebarTreeClosure to Misc.execInThread. That
 * closure fetches either the workspace tabbles or the children of the clicked tabble. It sorts the
 * keys by name, turns them into path tuples through ChildPathSequence and passes them to
 * addOneAkToTreeSidebar. For the workspace, PhysicalTabbleFlagSequence finds whether any tag other
 * than computer and favorites exists; if none does, closures run on a new thread, under the crash
 * reporter and through gui2, to open the popup under btnNewTabble. The two sequence classes are
 * state machines on GeneratedSequenceBase, and GenerateNext, Close and CheckClose must agree on
 * what each state counter value means.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using Db;
using System.Windows.Threading;
using System.Xml.XPath;
using System.Web;
using BelmeVan;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.ServiceModel.Dispatcher;
using System.Windows.Interop;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using static Tabbles_decl;

public static partial class mainRec
  {
    internal sealed partial class PhysicalTabbleFlagSequence : GeneratedSequenceBase<bool> {
      /// <summary>
      /// Yields true once for each dictionary entry whose key is a tag tabble other than the
      /// computer and favorites tags, returning 1 with current set and 0 at the end. States are: 0
      /// not started, 1 walking the dictionary, 2 inner sequence open, 3 just yielded, 4 finished.
      /// For example, entries keyed by the computer tag, a tag X and the favorites tag yield a
      /// single true.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<bool> next)
      {
          bool finished = false;
          bool resumeInner = false;
          switch (this.StateCounter)
          {
              // Entering in state 1 skips the loop and falls through to disposing the dictionary
              // enumerator and moving to state 4.
              case 1:
                  finished = true;
                  break;

              // An inner enumerator was created but not drained; it is disposed and the per-entry
              // fields cleared before the loop takes the next entry.
              case 2:
                  this.StateCounter = 1;
                  LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<bool>>(this.enum0);
                  this.enum0 = null;
                  this.matchValue = null;
                  this.currentEntry = new KeyValuePair<phTabble, initTabbleElementData>();
                  break;

              // Resuming after a yield: resumeInner makes the loop ask the same inner enumerator
              // for another element before fetching a new entry, which for a singleton simply ends
              // it.
              case 3:
                  this.InnerValue = false;
                  resumeInner = true;
                  break;

              // Already finished, so every further call keeps returning 0.
              case 4:
                  this.current = false;
                  return 0;

              // State 0, the first call: open the dictionary enumerator.
              default:
                  this.@enum = ((IEnumerable<KeyValuePair<phTabble, initTabbleElementData>>) this.tabblesInWs).GetEnumerator();
                  this.StateCounter = 1;
                  break;
          }
          while (!finished)
          {
              if (!resumeInner)
              {
                  if (!this.@enum.MoveNext())
                  {
                      break;
                  }
                  this.currentEntry = this.@enum.Current;
                  this.matchValue = this.currentEntry.Key;
                  // flag stays false unless the key is a Pts wrapping a PtsTag, and then becomes
                  // true only when that tag differs from both udComputerTag and udFavoritesTag
                  // under F# generic equality.
                  bool flag = false;
                  if (this.matchValue is phTabble.Pts)
                  {
                      phTabble.Pts pts = (phTabble.Pts) this.matchValue;
                      if (pts.Item is physicalTabbleSet.PtsTag)
                      {
                          phTag Item = ((physicalTabbleSet.PtsTag) pts.Item).Item;
                          phTag tags = this.uid.udComputerTag;
                          if (!Item.Equals(tags, LanguagePrimitives.GenericEqualityComparer))
                          {
                              tags = this.uid.udFavoritesTag;
                              flag = !Item.Equals(tags, LanguagePrimitives.GenericEqualityComparer);
                          }
                      }
                  }
                  // Each entry maps to a one-element or empty inner sequence, so an excluded entry
                  // contributes nothing and an included one contributes exactly one true.
                  this.enum0 = (flag ? SeqModule.Singleton<bool>(true) : SeqModule.Empty<bool>()).GetEnumerator();
                  this.StateCounter = 2;
              }
              // resumeInner applies to one pass only, so later passes fetch fresh entries.
              resumeInner = false;
              if (this.enum0.MoveNext())
              {
                  this.InnerValue = this.enum0.Current;
                  this.StateCounter = 3;
                  this.current = this.InnerValue;
                  return 1;
              }
              // Inner sequence drained: dispose it and clear the per-entry fields so the entry is
              // not held while the loop moves on.
              this.StateCounter = 1;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<bool>>(this.enum0);
              this.enum0 = null;
              this.matchValue = null;
              this.currentEntry = new KeyValuePair<phTabble, initTabbleElementData>();
          }
          // Dictionary exhausted: go to state 4, dispose its enumerator and report the end with 0.
          this.StateCounter = 4;
          LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<phTabble, initTabbleElementData>>>(this.@enum);
          this.@enum = null;
          this.StateCounter = 4;
          this.current = false;
          return 0;
      }

      /// <summary>
      /// Disposes any open enumerators and moves the state to 4. If the inner Dispose throws, the
      /// state is already 1, so the next pass still disposes the dictionary enumerator. The last
      /// exception caught, unwrapped from RuntimeWrappedException, is rethrown after the loop.
      /// </summary>
      public override void Close()
      {
          Exception exception = null;
          while (this.StateCounter != 4)
          {
              try
              {
                  // States 2 and 3 may hold an open inner enumerator.
                  if (this.StateCounter != 0 && this.StateCounter != 1)
                  {
                      this.StateCounter = 1;
                      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<bool>>(this.enum0);
                  }
                  if (this.StateCounter == 1)
                  {
                      this.StateCounter = 4;
                      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<KeyValuePair<phTabble, initTabbleElementData>>>(this.@enum);
                  }
                  this.StateCounter = 4;
                  this.current = false;
              }
              catch (Exception exception2)
              {
                  object objA = exception2;
                  if (objA is System.Runtime.CompilerServices.RuntimeWrappedException)
                  {
                      objA = ((System.Runtime.CompilerServices.RuntimeWrappedException) objA).WrappedException;
                  }
                  exception = (Exception) objA;
              }
          }
          if (exception != null)
          {
              throw exception;
          }
      }

      /// <summary>
      /// True only between the first GenerateNext and the end, while enumerators may still need
      /// Close.
      /// </summary>
      public override bool CheckClose
      {
          get
          {
              switch (this.StateCounter)
              {
                  case 0:
                  case 4:
                      return false;

                  default:
                      return true;
              }
          }
      }

      public override bool LastGenerated
      {
          [DebuggerNonUserCode]
          get
          {
              return this.current;
          }
      }

      /// <summary>
      /// Each enumeration gets a new instance carrying only the user data and dictionary, so
      /// separate enumerations of one sequence share no iteration state.
      /// </summary>
      [DebuggerNonUserCodeAttribute]
      public override IEnumerator<bool> GetFreshEnumerator()
      {
          userData udUid = this.uid;
          Dictionary<phTabble, initTabbleElementData> tabbles = this.tabblesInWs;
          return new mainRec.PhysicalTabbleFlagSequence(udUid, tabbles, new KeyValuePair<phTabble, initTabbleElementData>(), null, null, false, null, 0, false);
      }
    }

    /// <summary>
    /// Exception handler that discards its argument; it is given to
    /// Misc.ifCrashSendCrashReportAndStayAlive for the get-started pod.
    /// </summary>
    [Serializable]
    internal class ExceptionIgnorer : FSharpFunc<Exception, Unit>
    {
        internal ExceptionIgnorer()
        {
        }

        public override Unit Invoke(Exception _arg2)
        {
            return null;
        }
    }

    /// <summary>
    /// Add half of the F# event wrapper built in ShowCreatePodPopup: subscribes a delegate to the
    /// pod's MouseLeftButtonDown.
    /// </summary>
    [Serializable]
    internal class AddMouseLeftDownHandler : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucCreateFirstTabblePod podControl;

        internal AddMouseLeftDownHandler(ucCreateFirstTabblePod podControl)
        {
            this.podControl = podControl;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            this.podControl.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove half of the same wrapper, detaching a delegate from the pod's MouseLeftButtonDown.
    /// </summary>
    [Serializable]
    internal class RemoveMouseLeftDownHandler : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public ucCreateFirstTabblePod podControl;

        internal RemoveMouseLeftDownHandler(ucCreateFirstTabblePod podControl)
        {
            this.podControl = podControl;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            this.podControl.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Adapts a curried F# callback taking sender then args to the MouseButtonEventHandler
    /// signature, passing both arguments in one InvokeFast call.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class MouseButtonCallbackInvoker4
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public MouseButtonCallbackInvoker4(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }

    /// <summary>
    /// Conversion passed to RuntimeHelpers.CreateEvent that wraps an F# callback in a
    /// MouseButtonEventHandler delegate.
    /// </summary>
    [Serializable]
    internal class MouseButtonHandlerFactory4 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal MouseButtonHandlerFactory4()
        {
        }

        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new MouseButtonCallbackInvoker4(callback).Invoke);
        }
    }

    /// <summary>
    /// Closes the captured popup on a left mouse press inside the pod; StaysOpen set to false
    /// covers clicks outside it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class ClosePopupHandler
    {
        public Popup pop;

        public ClosePopupHandler(Popup pop)
        {
            this.pop = pop;
        }

        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            this.pop.IsOpen = false;
        }
    }

    /// <summary>
    /// Builds and opens a popup holding a ucCreateFirstTabblePod, anchored below the file panel's
    /// btnNewTabble.
    /// </summary>
    [Serializable]
    internal class ShowCreatePodPopup : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;

        internal ShowCreatePodPopup(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Popup popup = new Popup();
            popup.StaysOpen = false;
            popup.AllowsTransparency = true;
            popup.PlacementTarget = this.filePanel.btnNewTabble;
            popup.Placement = PlacementMode.Bottom;
            // Shifts the popup 20 units left and 10 up from the button's bottom edge.
            popup.HorizontalOffset = -20.0;
            popup.VerticalOffset = -10.0;
            popup.Width = double.NaN; //size Auto
            popup.Height = double.NaN;
            // The pod's MouseLeftButtonDown is exposed through an F# event built from the add,
            // remove and factory closures, and ClosePopupHandler is attached as its only handler.
            ucCreateFirstTabblePod pod = new ucCreateFirstTabblePod();
            ((IDelegateEvent<MouseButtonEventHandler>) RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new AddMouseLeftDownHandler(pod), new RemoveMouseLeftDownHandler(pod), new MouseButtonHandlerFactory4())).AddHandler(new MouseButtonEventHandler(new ClosePopupHandler(popup).Invoke));
            popup.Child = pod;
            popup.IsOpen = true;
            // The result of Focus is discarded; the call only tries to move keyboard focus into
            // the popup.
            bool flag = popup.Focus();
            return null;
        }
    }

    /// <summary>
    /// Passes ShowCreatePodPopup to gui2 with Background priority; WPF elements must be created on
    /// the UI thread, while this closure is started from a worker thread in LoadSidebarTreeClosure.
    /// </summary>
    [Serializable]
    internal class ShowPopupOnDispatcher : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;

        internal ShowPopupOnDispatcher(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return gui2<Unit>(DispatcherPriority.Background).Invoke(new ShowCreatePodPopup(this.filePanel));
        }
    }

    /// <summary>
    /// Body of the new thread started for the workspace: runs the popup chain inside
    /// Misc.ifCrashSendCrashReportAndStayAlive with the label "get started pod" and an exception
    /// handler that does nothing.
    /// </summary>
    [Serializable]
    internal class RunGetStartedPodWithCrashReport : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;

        internal RunGetStartedPodWithCrashReport(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Misc.ifCrashSendCrashReportAndStayAlive(new ExceptionIgnorer(),"get started pod",new ShowPopupOnDispatcher(filePanel));
            return null;
        }
    }

    /// <summary>
    /// Orders tabbles with Misc.atom_comparison_by_name; used to sort child keys before they become
    /// sidebar paths.
    /// </summary>
    [Serializable]
    internal class TabbleNameComparer : OptimizedClosures.FSharpFunc<phTabble, phTabble, int>
    {
        internal TabbleNameComparer()
        {
        }

        public override int Invoke(phTabble f1, phTabble f2)
        {
            return Misc.atom_comparison_by_name(f1, f2);
        }
    }

    /// <summary>
    /// Sequence of sidebar entries for sorted children that skips the computer and favorites
    /// tabbles. Each tuple holds the path child :: parent :: path, the tree item in Some and
    /// LpSingleLab of the parent label. For example, path [A], parent P and children [C; computer]
    /// give one tuple whose path is [C; P; A].
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class ChildPathSequence :GeneratedSequenceBase<Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving>> {
      public phTabble parentTabble;
      public FSharpList<phTabble> path;
      public userData uid;
      public TreeViewItem treeItem;
      public phTag parentLabel;
      public FSharpList<phTabble> aksChildrenSorted;
      /// <summary>
      /// Child under examination; cleared after each step so it is not held between calls.
      /// </summary>
      public phTabble childTabble;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<phTabble> @enum;
      /// <summary>
      /// 0 not started, 1 iterating, 2 just yielded, 3 finished.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int state;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving> current;
      public ChildPathSequence(phTabble parentTabble, FSharpList<phTabble> path, userData uid, TreeViewItem treeItem, phTag parentLabel, FSharpList<phTabble> aksChildrenSorted, phTabble childTabble, IEnumerator<phTabble> @enum, int state, Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving> current) 
      {
        this.parentTabble = parentTabble;
        this.path = path;
        this.uid = uid;
        this.treeItem = treeItem;
        this.parentLabel = parentLabel;
        this.aksChildrenSorted = aksChildrenSorted;
        this.childTabble = childTabble;
        this.@enum = @enum;
        this.state = state;
        this.current = current;
      }
      /// <summary>
      /// Returns 1 with current set for each kept child and 0 at the end; unlike
      /// PhysicalTabbleFlagSequence the filter is inline, with no inner sequence.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving>> next)
      {
          bool finished = false;
          switch (this.state)
          {
              case 1:
                  finished = true;
                  break;

              // Resuming after a yield: drop the last child and continue with the same enumerator.
              case 2:
                  this.childTabble = null;
                  break;

              case 3:
                  this.current = null;
                  return 0;

              default:
                  this.@enum = ((IEnumerable<phTabble>) this.aksChildrenSorted).GetEnumerator();
                  this.state = 1;
                  break;
          }
          while (!finished && this.@enum.MoveNext())
          {
              this.childTabble = this.@enum.Current;
              phTabble udComputerTabble = this.uid.udComputerTabble;
              bool included;
              // The favorites comparison runs only when the child is not the computer tabble;
              // either match excludes it.
              if (!this.childTabble.Equals(udComputerTabble, LanguagePrimitives.GenericEqualityComparer))
              {
                  udComputerTabble = this.uid.udFavoritesTabble;
                  included = !this.childTabble.Equals(udComputerTabble, LanguagePrimitives.GenericEqualityComparer);
              }
              else
              {
                  included = false;
              }
              if (included)
              {
                  this.state = 2;
                  // The path is built by prepending, so its head is the new child and the earliest
                  // ancestor stays at the end.
                  this.current = new Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving>(FSharpList<phTabble>.Cons(this.childTabble, FSharpList<phTabble>.Cons(this.parentTabble, this.path)), FSharpOption<TreeViewItem>.Some(this.treeItem), labParentsForMoving.NewLpSingleLab(this.parentLabel));
                  return 1;
              }
              this.childTabble = null;
          }
          // Children exhausted: go to state 3, dispose the enumerator and report the end.
          this.state = 3;
          LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
          this.@enum = null;
          this.state = 3;
          this.current = null;
          return 0;
      }

      /// <summary>
      /// Any state but 0 may hold an open enumerator; the state is set to 3 before Dispose so a
      /// throwing Dispose still ends the loop, and the caught exception is rethrown afterwards.
      /// </summary>
      public override void Close() 
      {
          Exception exception = null;
          while (this.state != 3)
          {
              try
              {
                  if (this.state != 0)
                  {
                      this.state = 3;
                      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<phTabble>>(this.@enum);
                  }
                  this.state = 3;
                  this.current = null;
              }
              catch (Exception exception2)
              {
                  object objA = exception2;
                  if (objA is System.Runtime.CompilerServices.RuntimeWrappedException)
                  {
                      objA = ((System.Runtime.CompilerServices.RuntimeWrappedException) objA).WrappedException;
                  }
                  exception = (Exception) objA;
              }
          }
          if (exception != null)
          {
              throw exception;
          }
      }

      public override bool CheckClose
      {
          get
          {
              switch (this.state)
              {
                  case 0:
                  case 3:
                      return false;

                  default:
                      return true;
              }
          }
      }

      public override Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving> LastGenerated
      {
          [DebuggerNonUserCode]
          get
          {
              return this.current;
          }
      }

      /// <summary>
      /// New instance from the captured inputs, with child, enumerator, state and current reset, so
      /// each enumeration starts from the first child.
      /// </summary>
      [DebuggerNonUserCodeAttribute]
      public override IEnumerator<Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving>> GetFreshEnumerator()
      {
          return new mainRec.ChildPathSequence(this.parentTabble, this.path, this.uid, this.treeItem, this.parentLabel, this.aksChildrenSorted, null, null, 0, null);
      }
    }

    /// <summary>
    /// Loads one node's children off the UI thread and feeds them to addOneAkToTreeSidebar.
    /// </summary>
    [Serializable]
    internal class LoadSidebarTreeClosure : FSharpFunc<Unit, Unit>
    {
        /// <summary>
        /// Captured state of TreeItemClickHandler plus parentLabel, the tag taken from the clicked
        /// tag tabble.
        /// </summary>
        public DispatcherPriority dispatcherPriority;
        public phTabble parentTabble;
        public FSharpList<phTabble> path;
        public wnd_file_panel filePanel;
        public Style tviStyle;
        public userData uid;
        public TreeViewItem treeItem;
        public phTag parentLabel;

        internal LoadSidebarTreeClosure(DispatcherPriority dispatcherPriority, phTabble parentTabble, FSharpList<phTabble> path, wnd_file_panel filePanel, Style tviStyle, userData uid, TreeViewItem treeItem, phTag parentLabel)
        {
            this.dispatcherPriority = dispatcherPriority;
            this.parentTabble = parentTabble;
            this.path = path;
            this.filePanel = filePanel;
            this.tviStyle = tviStyle;
            this.uid = uid;
            this.treeItem = treeItem;
            this.parentLabel = parentLabel;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Dictionary<phTabble, initTabbleElementData> tabbles;
            // The flag is read through critSec and the same value is passed to whichever database
            // query runs below.
            bool b = critSec<bool>(new ShowSubordinateTagsGetter());
            phTag udWorkspaceTag = this.uid.udWorkspaceTag;
            // When the parent label is the workspace tag, the children are all tabbles in the
            // workspace rather than the tabble's direct children.
            if (parentLabel.Equals(udWorkspaceTag, LanguagePrimitives.GenericEqualityComparer))
            {
                Dictionary<phTabble, initTabbleElementData> udTabbles = dbFunctionsWithTransactions.getTabblesInWorkspace<int>(b, this.uid.udUid);
                Dictionary<phTabble, initTabbleElementData> tabblesInWs = udTabbles;
                userData tUid = this.uid;
                FSharpList<bool> userTagFlags = SeqModule.ToList<bool>(new PhysicalTabbleFlagSequence(tUid, tabblesInWs, new KeyValuePair<phTabble, initTabbleElementData>(), null, null, false, null, 0, false));
                // TailOrNull is null only for the empty F# list, so the popup is launched when no
                // workspace entry is a tag other than computer or favorites.
                if (userTagFlags.TailOrNull == null)
                {
                    // Started on a forced new short thread, so loading the sidebar goes on without
                    // waiting for the popup.
                    Misc.execInThreadForceNewThreadDur(Misc.canCrashOrNot.CanCrash, Misc.threadDuration.Short, new RunGetStartedPodWithCrashReport(this.filePanel));
                }
                tabbles = udTabbles;
            }
            else
            {
                tabbles = dbFunctionsWithTransactions.getInitDataOfAllChildren(b, this.parentTabble, this.uid.udUid);
            }
            // Keys are sorted by name and ChildPathSequence is turned into a list, so every path
            // is built before addOneAkToTreeSidebar runs; the null first argument and AopAmpiezza
            // are passed as they are.
            addOneAkToTreeSidebar(null,tabbles,this.dispatcherPriority, this.filePanel, this.tviStyle, Misc.ampiezzaOProfondità.AopAmpiezza, SeqModule.ToList<Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>, labParentsForMoving>>(new ChildPathSequence(this.parentTabble, this.path, this.uid, this.treeItem, this.parentLabel, ListModule.SortWith<phTabble>(new TabbleNameComparer(), SeqModule.ToList<phTabble>(tabbles.Keys)), null, null, 0, null)), this.uid);
            return null;
        }
    }

    /// <summary>
    /// Routed event handler for a sidebar tree item that updates root flags and starts loading the
    /// item's children.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    internal sealed class TreeItemClickHandler
    {
        public DispatcherPriority dispatcherPriority;
        public phTabble parentTabble;
        public FSharpList<phTabble> path;
        public wnd_file_panel filePanel;
        public Style tviStyle;
        public userData uid;
        public TreeViewItem treeItem;

        public TreeItemClickHandler(DispatcherPriority dispatcherPriority, phTabble parentTabble, FSharpList<phTabble> path, wnd_file_panel filePanel, Style tviStyle, userData uid, TreeViewItem treeItem)
        {
            this.dispatcherPriority = dispatcherPriority;
            this.parentTabble = parentTabble;
            this.path = path;
            this.filePanel = filePanel;
            this.tviStyle = tviStyle;
            this.uid = uid;
            this.treeItem = treeItem;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Marked handled first so the routed event does not reach later handlers that skip
            // handled events.
            e.Handled = true;
            phTabble udWorkspaceTabble = this.uid.udWorkspaceTabble;
            // Only one of the workspace, computer and favorites checks can match, and clearing its
            // flag records that root as open; any other tabble leaves all three flags as they
            // were.
            if (this.parentTabble.Equals(udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer))
            {
                mainSplit1.gCollapsedWorkspace = false;
            }
            else
            {
                udWorkspaceTabble = this.uid.udComputerTabble;
                if (this.parentTabble.Equals(udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer))
                {
                    mainSplit1.gCollapsedComputer = false;
                }
                else
                {
                    udWorkspaceTabble = this.uid.udFavoritesTabble;
                    if (this.parentTabble.Equals(udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer))
                    {
                        mainSplit1.gCollapsedFavorites = false;
                    }
                }
            }
            // Only tag tabbles load children; other kinds of tabble stop here.
            if (this.parentTabble is phTabble.Pts)
            {
                phTabble.Pts pts = (phTabble.Pts) this.parentTabble;
                if (pts.Item is physicalTabbleSet.PtsTag)
                {
                    phTag parentLabel = ((physicalTabbleSet.PtsTag) pts.Item).Item;
                    // The extracted tag becomes the closure's parent label, which decides between
                    // the workspace query and the children query.
                    Misc.execInThread.Invoke(new LoadSidebarTreeClosure(this.dispatcherPriority, this.parentTabble, this.path, this.filePanel, this.tviStyle, this.uid, this.treeItem, parentLabel));
                }
            }
        }
    }

    /// <summary>
    /// Add half of an F# event wrapper over the tree item's Collapsed event.
    /// </summary>
    [Serializable]
    internal class AddCollapsedHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public TreeViewItem treeItem;

        internal AddCollapsedHandler(TreeViewItem treeItem)
        {
            this.treeItem = treeItem;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            this.treeItem.Collapsed += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal partial class CollapsedHandlerRemover : FSharpFunc<RoutedEventHandler, Unit>
    {
        /// <summary>
        /// Tree item held by this closure, as in AddCollapsedHandler.
        /// </summary>
        public TreeViewItem treeItem;
    }
}
