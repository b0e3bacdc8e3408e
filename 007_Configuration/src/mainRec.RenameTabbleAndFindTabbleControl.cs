/*
 * Holds the function objects and lazy sequences used to rename a tabble and to find tabble
 * controls in a file panel. RenameTabbleAction calls renameTag2 and turns its result tuple into a
 * popup on the dispatcher. On success it also refreshes the panels. Several sequence classes walk
 * FilePanel.ats or a panel's Children through numbered states in GenerateNext, and release their
 * enumerators in Close. Small predicates and a finder compare phTabble keys with generic equality.
 * Other closures attach or detach animation Completed handlers, or wrap curried callbacks as
 * EventHandler delegates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Data.SqlTypes;
using System.Xml.Linq;
using System.Collections;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;
using BelmeVan;
using System.Data.Linq;
using Xceed.Wpf.Toolkit;
using System.Data.Common;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Security.Cryptography;
using System.ServiceModel;

public static partial class mainRec
{
  [Serializable]
  internal class RenameTabbleAction : FSharpFunc<Unit, Unit>
  {
    public phTag ltOld;
    public string nome_des;
    public Misc.AkEntry PanelAlias;
    public userData uid;

    /// <summary>
    /// The aka argument is stored as PanelAlias and is read only on the success path, when panels
    /// are refreshed.
    /// </summary>
    internal RenameTabbleAction(phTag ltOld, string nome_des, Misc.AkEntry aka, userData uid)
    {
      this.ltOld = ltOld;
      this.nome_des = nome_des;
      this.PanelAlias = aka;
      this.uid = uid;
    }

    /// <summary>
    /// Checks the rename result in a fixed order: name clash, permission code 1, permission code 2,
    /// then tabble not found. The first match shows its popup on the dispatcher and returns without
    /// refreshing panels. So a name clash wins even when the same result also carries a permission
    /// code.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      var tu = dbFunctionsWithTransactions.renameTag2(ltOld, nome_des);
      bool? tabbleNotFound, nameAlreadyExists;
      tabbleNotFound = tu.Item1;
      nameAlreadyExists = tu.Item2;
      int? noPermission;
      noPermission = tu.Item3;
      if (Misc.nullEq(nameAlreadyExists, true))
        return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
          new ShowCannotPopup());

      // Code 1 shows a popup about this tabble (it passes ltOld), while code 2 shows a popup about
      // tags in general. Any other code falls through to the not-found check.
      if (Misc.nullEq(noPermission, 1))
        return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
          new ShowNoRenameTabblePopup(ltOld));
      if (Misc.nullEq(noPermission, 2))
        return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
          new ShowNoRenameTagsPopup());
      else
      if (Misc.nullEq(tabbleNotFound, true))
        return RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
          new ShowTabbleMissingPopup(ltOld));
      // Success path: show the info popup, run a no-op through gui2 at Normal priority, then
      // refresh panels with the new name.
      RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
        new ShowInfoPopup2());
      gui2<Unit>(DispatcherPriority.Normal).Invoke(new NoOpAction6());
      updatePanelsAfterRenameTabble(PanelAlias, uid, nome_des);
      // Null is the Unit value returned to the caller.
      return null;
    }
  }
  /// <summary>
  /// True when the fixed folder shortcut is a parent of the given active entry's tabble, as decided
  /// by Misc.folderTabbleIsParentOfTabble.
  /// </summary>
  [Serializable]
  internal class FolderParentPredicate5 : FSharpFunc<activeTabbleAndData, bool>
  {
    public logicalFolderShortcut fPath;

    internal FolderParentPredicate5(logicalFolderShortcut fPath)
    {
      this.fPath = fPath;
    }

    public override bool Invoke(activeTabbleAndData at2)
    {
      return Misc.folderTabbleIsParentOfTabble(fPath,at2.atdAt.at_ak);
    }
  }

  /// <summary>
  /// Lazily yields the folder shortcut of each folder tabble in FilePanel.ats that is not a parent
  /// of any active tabble. For example, if ats holds folder A and a tabble inside A, A is skipped;
  /// if nothing in ats lies under A, A is yielded.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class MatchingFolderSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<logicalFolderShortcut>
  {
    public wnd_file_panel FilePanel;
    public activeTabbleAndData CurrentTabble;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble matchValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<activeTabbleAndData> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public logicalFolderShortcut FolderItem;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<logicalFolderShortcut> innerEnumerator;
    /// <summary>
    /// States: 0 not started, 1 outer enumerator open, 2 inner enumerator open, 3 just yielded from
    /// inner, 4 finished.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int State;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public logicalFolderShortcut current;

    public MatchingFolderSequence(wnd_file_panel filePanel, activeTabbleAndData currentTabble, phTabble matchValue, IEnumerator<activeTabbleAndData> @enum, logicalFolderShortcut folderItem, IEnumerator<logicalFolderShortcut> innerEnumerator, int state, logicalFolderShortcut current)
    {
      this.FilePanel = filePanel;
      this.CurrentTabble = currentTabble;
      this.matchValue = matchValue;
      this.@enum = @enum;
      this.FolderItem = folderItem;
      this.innerEnumerator = innerEnumerator;
      this.State = state;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 after setting current to a yielded item and 0 once finished; next is never
    /// assigned.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<logicalFolderShortcut> next)
    {
      switch (State)
      {
        case 0:
          @enum = ((IEnumerable<activeTabbleAndData>)FilePanel.ats).GetEnumerator();
          State = 1;
          break;
        // Resuming after a yield: clear the yielded item and go back to reading the inner
        // enumerator.
        case 3:
          FolderItem = null;
          State = 2;
          break;
        // Once finished, every further call returns 0.
        case 4:
          current = null;
          return 0;
      }
      while (true)
      {
        if (State == 2)
        {
          if (innerEnumerator.MoveNext())
          {
            FolderItem = innerEnumerator.Current;
            State = 3;
            current = FolderItem;
            return 1;
          }
          // Inner sequence exhausted: dispose it and clear the per-entry fields before the outer
          // enumerator advances.
          State = 1;
          LanguagePrimitives.IntrinsicFunctions.Dispose(innerEnumerator);
          innerEnumerator = null;
          matchValue = null;
          CurrentTabble = null;
        }
        if (!@enum.MoveNext())
          break;
        CurrentTabble = @enum.Current;
        matchValue = CurrentTabble.atdAt.at_ak;
        IEnumerable<logicalFolderShortcut> source;
        phTabble.Pts pts = matchValue as phTabble.Pts;
        // Tabbles that are not folders give an empty inner sequence, so the loop moves straight to
        // the next entry.
        if (pts != null && pts.Item is physicalTabbleSet.PtsFolder)
        {
          logicalFolderShortcut item = ((physicalTabbleSet.PtsFolder)pts.Item).Item;
          // Exists rescans all of ats for each folder entry, so the cost grows with the square of
          // the entry count.
          source = SeqModule.Exists<activeTabbleAndData>(new FolderParentPredicate5(item), (IEnumerable<activeTabbleAndData>)FilePanel.ats)
            ? SeqModule.Empty<logicalFolderShortcut>()
            : SeqModule.Singleton<logicalFolderShortcut>(item);
        }
        else
          source = SeqModule.Empty<logicalFolderShortcut>();

        innerEnumerator = source.GetEnumerator();
        State = 2;
      }
      // Outer enumerator exhausted: dispose it and stay in state 4.
      State = 4;
      LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
      @enum = null;
      current = null;
      return 0;
    }

    /// <summary>
    /// Disposes whatever enumerators the current state holds and ends in state 4. An exception from
    /// Dispose is caught and the loop repeats until state 4 is reached. The last caught error,
    /// unwrapped from RuntimeWrappedException, is rethrown afterwards.
    /// </summary>
    public override void Close()
    {
      Exception error = null;
      while (State != 4)
      {
        try
        {
          switch (State)
          {
            // State 0 holds no enumerator, so only the final reset runs.
            case 0:
              break;
            case 1:
              State = 4;
              LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
              break;
            // States 2 and 3 hold both enumerators. State is set to 1 before the inner Dispose, so
            // if that Dispose throws, the next pass still disposes the outer enumerator.
            default:
              State = 1;
              LanguagePrimitives.IntrinsicFunctions.Dispose(innerEnumerator);
              State = 4;
              LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
              break;
          }
          State = 4;
          current = null;
        }
        catch (Exception ex)
        {
          global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped = ex as global::System.Runtime.CompilerServices.RuntimeWrappedException;
          error = wrapped != null ? (Exception)wrapped.WrappedException : ex;
        }
      }
      if (error != null)
        throw error;
    }

    /// <summary>
    /// True only in states 1 to 3, while an enumerator may still be open.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        switch (State)
        {
          case 0:
          case 4:
            return false;
          default:
            return true;
        }
      }
    }

    [DebuggerNonUserCode]
    public override logicalFolderShortcut LastGenerated
    {
      get { return current; }
    }

    /// <summary>
    /// A fresh instance keeps only FilePanel, so each enumeration re-reads ats from the start.
    /// </summary>
    [DebuggerNonUserCode]
    public override IEnumerator<logicalFolderShortcut> GetFreshEnumerator()
    {
      return new MatchingFolderSequence(FilePanel, null, null, null, null, null, 0, null);
    }
  }

  /// <summary>
  /// Subscribes the given handler to the animation's Completed event. AnimationCompletedRemover
  /// undoes this only when given an equal delegate.
  /// </summary>
  [Serializable]
  internal class AnimationCompletedAdder : FSharpFunc<EventHandler, Unit>
  {
    public DoubleAnimation Animation;

    internal AnimationCompletedAdder(DoubleAnimation animation)
    {
      this.Animation = animation;
    }

    public override Unit Invoke(EventHandler eventDelegate)
    {
      Animation.Completed += eventDelegate;
      return null;
    }
  }

  [Serializable]
  internal class AnimationCompletedRemover : FSharpFunc<EventHandler, Unit>
  {
    public DoubleAnimation Animation;

    internal AnimationCompletedRemover(DoubleAnimation animation)
    {
      this.Animation = animation;
    }

    public override Unit Invoke(EventHandler eventDelegate)
    {
      Animation.Completed -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried (sender -&gt; args -&gt; unit) callback to the two-argument EventHandler
  /// shape; InvokeFast applies both arguments in one call.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class EventCallbackHandler
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;

    public EventCallbackHandler(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, EventArgs e)
    {
      FSharpFunc<object, EventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Each call wraps the callback in a new EventCallbackHandler. So two calls with the same
  /// callback give delegates with different targets, and one cannot be removed with the other.
  /// </summary>
  [Serializable]
  internal class EventHandlerFactory8 : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
  {
    internal EventHandlerFactory8()
    {
    }

    public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
    {
      return new EventHandler(new EventCallbackHandler(callback).Invoke);
    }
  }

  /// <summary>
  /// Event target that clears tcIsPulsating on the captured control when the event fires.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PulsatingResetHandler
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public TabbleControl Control;

    public PulsatingResetHandler(TabbleControl control)
    {
      this.Control = control;
    }

    internal void Invoke(object sender, EventArgs e)
    {
      this.Control.tcIsPulsating = false;
    }
  }

  /// <summary>
  /// Reads txt_search.Text each time it is invoked, not when it is constructed, so it always sees
  /// the current search box text.
  /// </summary>
  [Serializable]
  internal class SearchPatternProvider : FSharpFunc<Unit, string>
  {
    public wnd_file_panel FilePanel;

    internal SearchPatternProvider(wnd_file_panel filePanel)
    {
      this.FilePanel = filePanel;
    }

    public override string Invoke(Unit unitVar0)
    {
      return Misc.trasforma_pattern_togliendo_search(FilePanel.txt_search.Text);
    }
  }

  /// <summary>
  /// Together with EnumeratorMoveNext11 and ChildElementCast, supplies the create, advance and
  /// current functions that EnumerateFromFunctions needs to walk a non-generic children collection.
  /// </summary>
  [Serializable]
  internal class ChildrenEnumeratorFactory9 : FSharpFunc<Unit, IEnumerator>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public UIElementCollection inputSequence;

    internal ChildrenEnumeratorFactory9(UIElementCollection inputSequence)
    {
      this.inputSequence = inputSequence;
    }

    public override IEnumerator Invoke(Unit unitVar)
    {
      return inputSequence.GetEnumerator();
    }
  }

  [Serializable]
  internal class EnumeratorMoveNext11 : FSharpFunc<IEnumerator, bool>
  {
    internal EnumeratorMoveNext11()
    {
    }

    public override bool Invoke(IEnumerator enumerator)
    {
      return enumerator.MoveNext();
    }
  }

  [Serializable]
  internal class ChildElementCast : FSharpFunc<IEnumerator, UIElement>
  {
    internal ChildElementCast()
    {
    }

    public override UIElement Invoke(IEnumerator enumerator)
    {
      return (UIElement) enumerator.Current;
    }
  }

  /// <summary>
  /// Lazily yields each child of Panel in collection order. States: 0 not started, 1 enumerator
  /// just created, 2 just yielded, 3 finished.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PanelChildrenSequence3 : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<UIElement>
  {
    public Panel Panel;
    public UIElement Child;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<UIElement> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int State;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public UIElement current;

    public PanelChildrenSequence3(Panel panel, UIElement child, IEnumerator<UIElement> @enum, int state, UIElement current)
    {
      this.Panel = panel;
      this.Child = child;
      this.@enum = @enum;
      this.State = state;
      this.current = current;
    }

    public override int GenerateNext(ref IEnumerable<UIElement> next)
    {
      bool advance = true;
      switch (State)
      {
        // State 1 is only set by the default branch right before MoveNext in the same call.
        // Entering with it ends the sequence without advancing.
        case 1:
          advance = false;
          break;
        case 2:
          Child = null;
          break;
        case 3:
          current = null;
          return 0;
        default:
          UIElementCollection children = Panel.Children;
          // Wraps Children's non-generic enumerator, casting each item to UIElement.
          @enum = global::Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.EnumerateFromFunctions<IEnumerator, UIElement>(new ChildrenEnumeratorFactory9(children), new EnumeratorMoveNext11(), new ChildElementCast()).GetEnumerator();
          State = 1;
          break;
      }
      if (advance && @enum.MoveNext())
      {
        Child = @enum.Current;
        State = 2;
        current = Child;
        return 1;
      }
      State = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
      @enum = null;
      current = null;
      return 0;
    }

    /// <summary>
    /// State is set to 3 before Dispose, so even a throwing Dispose ends the loop after one pass.
    /// Its error is rethrown after the loop.
    /// </summary>
    public override void Close()
    {
      Exception error = null;
      while (State != 3)
      {
        try
        {
          if (State != 0)
          {
            State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
          }
          State = 3;
          current = null;
        }
        catch (Exception ex)
        {
          global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped = ex as global::System.Runtime.CompilerServices.RuntimeWrappedException;
          error = wrapped != null ? (Exception)wrapped.WrappedException : ex;
        }
      }
      if (error != null)
        throw error;
    }

    public override bool CheckClose
    {
      get
      {
        switch (State)
        {
          case 0:
          case 3:
            return false;
          default:
            return true;
        }
      }
    }

    [DebuggerNonUserCode]
    public override UIElement LastGenerated
    {
      get { return current; }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<UIElement> GetFreshEnumerator()
    {
      // A fresh instance starts at state 0 and re-reads Panel.Children when first advanced.
      return new PanelChildrenSequence3(Panel, null, null, 0, null);
    }
  }

  /// <summary>
  /// Looks up the active panel on each call and copies its children into an F# list. Later changes
  /// to Children do not affect a list already returned.
  /// </summary>
  [Serializable]
  internal class ActivePanelChildrenList : FSharpFunc<Unit, FSharpList<UIElement>>
  {
    public wnd_file_panel FilePanel;

    internal ActivePanelChildrenList(wnd_file_panel filePanel)
    {
      this.FilePanel = filePanel;
    }

    public override FSharpList<UIElement> Invoke(Unit unitVar0)
    {
      Panel activePanel = Misc.getActivePanel(this.FilePanel);
      return SeqModule.ToList<UIElement>(new PanelChildrenSequence3(activePanel, null, null, 0, null));
    }
  }

  /// <summary>
  /// Indexed chooser over panel children. When oldAk is Some, it matches controls by oldAk and
  /// ignores Key; otherwise it matches by Key. For example, with oldAk = Some x, a control whose ak
  /// equals Key but not x gives None. Elements that are not TabbleControl also give None.
  /// </summary>
  [Serializable]
  internal class TabbleControlFinder : OptimizedClosures.FSharpFunc<int, UIElement, FSharpOption<Tuple<int, TabbleControl>>>
  {
    public phTabble Key;
    public FSharpOption<phTabble> oldAk;

    internal TabbleControlFinder(phTabble key, FSharpOption<phTabble> oldAk)
    {
      this.Key = key;
      this.oldAk = oldAk;
    }

    public override FSharpOption<Tuple<int, TabbleControl>> Invoke(int i, UIElement el)
    {
      UIElement uiElement = el;
      TabbleControl tabbleControl = uiElement as TabbleControl;
      if (tabbleControl != null)
      {
        TabbleControl tc = tabbleControl;
        if (this.oldAk != null)
        {
          phTabble ph = this.oldAk.Value;
          return tc.ak.Equals(ph, LanguagePrimitives.GenericEqualityComparer) ? FSharpOption<Tuple<int, TabbleControl>>.Some(new Tuple<int, TabbleControl>(i, tc)) : null;
        }
        return tc.ak.Equals(this.Key, LanguagePrimitives.GenericEqualityComparer) ? FSharpOption<Tuple<int, TabbleControl>>.Some(new Tuple<int, TabbleControl>(i, tc)) : null;
      }
      return null;
    }
  }

  /// <summary>
  /// Matches an entry whose ltiLt equals Key under F# generic equality.
  /// </summary>
  [Serializable]
  internal class TabbleKeyPredicate : FSharpFunc<logicalTabbleWithInitData, bool>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble Key;

    internal TabbleKeyPredicate(phTabble key)
    {
      this.Key = key;
    }

    public override bool Invoke(logicalTabbleWithInitData lt)
    {
      return lt.ltiLt.Equals(this.Key, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// Removes the control's tc_fwel element, not the control itself, from whichever panel is active
  /// when the action runs.
  /// </summary>
  [Serializable]
  internal class RemoveTabbleControlAction : FSharpFunc<Unit, Unit>
  {
    public wnd_file_panel FilePanel;
    public TabbleControl Control;

    internal RemoveTabbleControlAction(wnd_file_panel filePanel, TabbleControl control)
    {
      this.FilePanel = filePanel;
      this.Control = control;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      Panel activePanel = Misc.getActivePanel(this.FilePanel);
      activePanel.Children.Remove(this.Control.tc_fwel);
      return null;
    }
  }

  /// <summary>
  /// Matches an entry whose sa_ak equals Key under F# generic equality.
  /// </summary>
  [Serializable]
  internal class KeyMatchPredicate2 : FSharpFunc<ActiveTabbleEntry, bool>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble Key;

    internal KeyMatchPredicate2(phTabble key)
    {
      this.Key = key;
    }

    public override bool Invoke(ActiveTabbleEntry entry)
    {
      return entry.sa_ak.Equals(this.Key, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed partial class TabbleKeySequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<phTabble>
  {
    /// <summary>
    /// Lazily yields the at_ak of every entry of FilePanel.ats in order. It uses the same state
    /// numbering as PanelChildrenSequence3: 0 not started, 1 enumerator just created, 2 just
    /// yielded, 3 finished.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public wnd_file_panel FilePanel;
    public activeTabbleAndData CurrentEntry;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<activeTabbleAndData> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int State;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble current;

    public TabbleKeySequence(wnd_file_panel filePanel, activeTabbleAndData currentEntry, IEnumerator<activeTabbleAndData> @enum, int state, phTabble current)
    {
      this.FilePanel = filePanel;
      this.CurrentEntry = currentEntry;
      this.@enum = @enum;
      this.State = state;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 after setting current to the next key and 0 once finished. Entering with state 1
    /// ends the sequence, as in PanelChildrenSequence3.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<phTabble> next)
    {
      bool advance = true;
      switch (State)
      {
        case 1:
          advance = false;
          break;
        case 2:
          CurrentEntry = null;
          break;
        case 3:
          current = null;
          return 0;
        default:
          @enum = ((IEnumerable<activeTabbleAndData>)FilePanel.ats).GetEnumerator();
          State = 1;
          break;
      }
      if (advance && @enum.MoveNext())
      {
        CurrentEntry = @enum.Current;
        State = 2;
        current = CurrentEntry.atdAt.at_ak;
        return 1;
      }
      State = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
      @enum = null;
      current = null;
      return 0;
    }

    /// <summary>
    /// Disposes the enumerator only in states 1 and 2, then marks the sequence finished. Unlike the
    /// other sequences here, it catches nothing, so a Dispose exception escapes before the state
    /// reset.
    /// </summary>
    public override void Close()
    {
      if (State != 0 && State != 3)
        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
      State = 3;
      current = null;
    }

    /// <summary>
    /// True only while the ats enumerator may be open.
    /// </summary>
    public override bool CheckClose => State == 1 || State == 2;

    public override phTabble LastGenerated => current;

    /// <summary>
    /// A fresh instance keeps only FilePanel and starts at state 0, re-reading ats.
    /// </summary>
    public override IEnumerator<phTabble> GetFreshEnumerator()
    {
      return new TabbleKeySequence(FilePanel, null, null, 0, null);
    }
  }

}
