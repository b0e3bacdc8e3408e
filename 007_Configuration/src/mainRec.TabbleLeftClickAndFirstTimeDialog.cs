/*
 * Small F# function objects and event-handler adapters used when the file panel handles a left
 * click on a tabble and when first-time-click dialogs are confirmed. The adder and remover classes
 * subscribe or unsubscribe a RoutedEventHandler on a Button's Click or a ContextMenu's Closed
 * event. The factory classes turn a curried F# callback into a RoutedEventHandler through an
 * invoker that forwards sender and args in one call. The predicates compare a tabble against
 * entries of the file panel's ats list, and FolderParentTabbleSequence lazily yields the ats
 * entries under a folder shortcut through a numbered state. TabbleMouseDownHandler reads and
 * writes the shared press-timing fields in mainSplit2 to tell a double click from a possible drag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;
using static Tabbles_decl;


public static partial class mainRec
{

  /// <summary>
  /// As an F# function from handler to unit, unsubscribes the given handler from the menu's Closed
  /// event.
  /// </summary>
  internal class ContextMenuClosedRemover : FSharpFunc<RoutedEventHandler, Unit>
  {
    internal ContextMenuClosedRemover(ContextMenu cm)
    {
      this.Menu = cm;
    }

    /// <summary>
    /// Must be non-null before Invoke is called, or the event removal throws
    /// NullReferenceException.
    /// </summary>
    public ContextMenu Menu;

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {

      // Removing a delegate that was never added leaves the event's handler list unchanged, as C#
      // event removal does.
      Menu.Closed -= eventDelegate;
      // null is the F# unit value.
      return null;
    }
  }

  /// <summary>
  /// Holds a curried F# callback so that its Invoke, which has the RoutedEventHandler signature,
  /// can be bound as a WPF delegate.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class RoutedEventCallbackInvoker2
  {
    public RoutedEventCallbackInvoker2(
                 FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      // InvokeFast applies sender and e together instead of building the partially applied
      // function for sender first.
      FSharpFunc<object, RoutedEventArgs>.InvokeFast(this.callback, sender, e);
    }
  }

  [Serializable]
  internal class RoutedEventHandlerFactory6 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal RoutedEventHandlerFactory6() { }
    /// <summary>
    /// Each call wraps the callback in a new invoker, so each call returns a distinct delegate; to
    /// detach it later, the same delegate instance that was added must be removed.
    /// </summary>
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      return new RoutedEventHandler(new RoutedEventCallbackInvoker2(callback).Invoke);
    }
  }

  /// <summary>
  /// Click or routed handler that clears IsDefault on an optional button.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DefaultButtonResetter
  {
    public DefaultButtonResetter(
                 FSharpOption<Button> plac_target)
    {
      this.plac_target = plac_target;
    }

    public FSharpOption<Button> plac_target;

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      // F# None is represented as null, so this test is the Some check; with None the handler does
      // nothing.
      if (plac_target != null)
      {
        FSharpOption<Button> a = plac_target;
        a.Value.IsDefault = false;
        return;
      }
      else
        return;
    }
  }

  /// <summary>
  /// Subscribes a handler to the button's Click event; ButtonClickRemover2 is its counterpart for
  /// detaching.
  /// </summary>
  [Serializable]
  internal class ButtonClickAdder2 : FSharpFunc<RoutedEventHandler, Unit>
  {
    internal ButtonClickAdder2(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Button eventTarget;

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {

     // Adding the same delegate twice makes it run twice per click, so each add needs a matching
     // remove.
     eventTarget.Click += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Detaches a handler from the button's Click event; it only has an effect when given the same
  /// delegate that was added.
  /// </summary>
  [Serializable]
  internal class ButtonClickRemover2 : FSharpFunc<RoutedEventHandler, Unit>
  {
    internal ButtonClickRemover2(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Button eventTarget;

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {

      eventTarget.Click -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Same forwarding as RoutedEventCallbackInvoker2, a separate closure type for another call site.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class SecondRoutedEventCallbackInvoker
  {
    public SecondRoutedEventCallbackInvoker(
                 FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast(this.callback, sender, e);
    }
  }

  [Serializable]
  internal class SecondRoutedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal SecondRoutedEventHandlerFactory() { }
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      // A fresh delegate on every call, as with RoutedEventHandlerFactory6.
      return new RoutedEventHandler(new SecondRoutedEventCallbackInvoker(callback).Invoke);
    }
  }

  /// <summary>
  /// Click handler that confirms the folder-tabble first-time dialog.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class FolderDialogConfirmer
  {
    public FolderDialogConfirmer(wnd_first_time_clicked_on_folder_tabble wnd)
    {
      this.Dialog = wnd;
    }

    public wnd_first_time_clicked_on_folder_tabble Dialog;

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      // Setting DialogResult makes the caller's ShowDialog return true; WPF throws
      // InvalidOperationException if the window was not shown with ShowDialog.
      this.Dialog.DialogResult = true;

      this.Dialog.Close();

    }
  }

  /// <summary>
  /// Click subscription counterpart used with SecondButtonClickRemover.
  /// </summary>
  [Serializable]
  internal class SecondButtonClickAdder : FSharpFunc<RoutedEventHandler, Unit>
  {
    internal SecondButtonClickAdder(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Button eventTarget;

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {

      eventTarget.Click += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Removes the handler added through SecondButtonClickAdder.
  /// </summary>
  [Serializable]
  internal class SecondButtonClickRemover : FSharpFunc<RoutedEventHandler, Unit>
  {
    internal SecondButtonClickRemover(Button eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Button eventTarget;

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {

      eventTarget.Click -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Third copy of the curried-callback forwarder.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ThirdRoutedEventCallbackInvoker
  {
    public ThirdRoutedEventCallbackInvoker(
                 FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast(this.callback, sender, e);
    }
  }

  [Serializable]
  internal class ThirdRoutedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal ThirdRoutedEventHandlerFactory() { }
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      // Each call binds a new invoker, so each returned delegate is distinct.
      return new RoutedEventHandler(new ThirdRoutedEventCallbackInvoker(callback).Invoke);
    }
  }

  /// <summary>
  /// Click handler that confirms the first-time tabble dialog the same way FolderDialogConfirmer
  /// does.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class TabbleDialogConfirmer
  {
    public TabbleDialogConfirmer(wnd_first_time_clicked_on_a_tabble wnd)
    {
      this.Dialog = wnd;
    }

    public wnd_first_time_clicked_on_a_tabble Dialog;

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      this.Dialog.DialogResult = true;
      this.Dialog.Close();
    }
  }

  /// <summary>
  /// True when the folder shortcut is a parent of the entry's at_ak according to
  /// Misc.folderTabbleIsParentOfTabble, the same test FolderParentTabbleSequence applies.
  /// </summary>
  [Serializable]
  internal class FolderParentPredicate : FSharpFunc<activeTabbleAndData, bool>
  {
    internal FolderParentPredicate(logicalFolderShortcut fok)
    {
      this.FolderShortcut = fok;
    }

    public logicalFolderShortcut FolderShortcut;

    public override bool Invoke(activeTabbleAndData at)
    {

      return Misc.folderTabbleIsParentOfTabble(this.FolderShortcut, at.atdAt.at_ak);
    }
  }

  /// <summary>
  /// Lazy sequence of the at_ak of each entry in FilePanel.ats that lies under FolderShortcut;
  /// State 0 means not started, 2 means an item was just yielded, 3 means finished.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class FolderParentTabbleSequence : GeneratedSequenceBase<phTabble>
  {
    public FolderParentTabbleSequence(wnd_file_panel fp, 
                 logicalFolderShortcut fok, 
                 activeTabbleAndData at, 
                 IEnumerator<activeTabbleAndData> enum0, 
                 int pc, 
                 phTabble current)
    {
      this.FilePanel = fp;
      this.FolderShortcut = fok;
      this.ActiveTabble = at;
      this.@enum = enum0;
      this.State = pc;
      this.current = current;
    }

    public wnd_file_panel FilePanel;
    public logicalFolderShortcut FolderShortcut;
    public activeTabbleAndData ActiveTabble;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<activeTabbleAndData> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int State;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble current;

    /// <summary>
    /// Returns 1 after storing the next matching item in current, or 0 once ats is exhausted; the
    /// switch picks where to resume from State.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<phTabble> next)
    {
      bool resume = true;
      switch (this.State)
      {
        // Re-entry in State 1 skips the loop and goes straight to the finishing block.
        case 1:
          resume = false;
          break;
        // The previous call yielded; drop the old entry and keep calling MoveNext on the same
        // enumerator.
        case 2:
          this.ActiveTabble = null;
          break;
        // Already finished, so any later call keeps returning 0.
        case 3:
          this.current = null;
          return 0;
        default:
          // The enumerator is taken on the first call, not at construction, so enumeration sees
          // ats as it is when it starts.
          this.@enum = ((IEnumerable<activeTabbleAndData>)this.FilePanel.ats).GetEnumerator();
          this.State = 1;
          break;
      }
      if (resume)
      {
        while (this.@enum.MoveNext())
        {
          this.ActiveTabble = this.@enum.Current;
          // Example: with three ats entries of which only the second is under the folder, the
          // first call skips entry one and yields entry two with State 2; the next call skips
          // entry three, disposes and returns 0.
          if (Misc.folderTabbleIsParentOfTabble(this.FolderShortcut, this.ActiveTabble.atdAt.at_ak))
          {
            this.State = 2;
            this.current = this.ActiveTabble.atdAt.at_ak;
            return 1;
          }
          // Non-matching entries are not kept in the field.
          this.ActiveTabble = null;
        }
      }
      // State 3 is set before disposing, so Close and CheckClose treat the sequence as done.
      this.State = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
      this.@enum = null;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Disposes the enumerator if enumeration started but did not finish; an exception from Dispose
    /// is rethrown after the loop ends.
    /// </summary>
    public override void Close()
    {
      Exception exception = null;
      while (this.State != 3)
      {
        try
        {
          // State 0 has no enumerator yet, so there is nothing to dispose.
          if (this.State != 0)
          {
            // Set before Dispose so that a throwing Dispose still ends the loop on the next check.
            this.State = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
          }
          this.State = 3;
          this.current = null;
        }
        catch (Exception e)
        {
          exception = e;
        }
      }
      if (exception != null)
        throw exception;
    }

    /// <summary>
    /// True only in states 1 and 2, the states in which an enumerator is open and needs disposing.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        switch (this.State)
        {
          case 0:
          case 3:
            return false;
          default:
            return true;
        }
      }
    }

    public override phTabble LastGenerated
    {
      [DebuggerNonUserCode]
      get
      {
        return this.current;
      }
    }

    [DebuggerNonUserCode]
    public override IEnumerator<phTabble> GetFreshEnumerator()
    {
      // A new instance in State 0 that shares FilePanel and FolderShortcut, so each enumeration
      // has its own cursor.
      return new mainRec.FolderParentTabbleSequence(this.FilePanel, this.FolderShortcut, null, null, 0, null);
    }
  }
 
  /// <summary>
  /// Matches an ats entry whose at_ak equals the control's ak under F# generic equality.
  /// </summary>
  [Serializable]
  internal class TabbleEqualityPredicate : FSharpFunc<activeTabbleAndData, bool>
  {
    internal TabbleEqualityPredicate(TabbleControl t)
    {
      this.Tabble = t;
    }

    public TabbleControl Tabble;

    public override bool Invoke(activeTabbleAndData at)
    {

      return Tabble.ak.Equals(at.atdAt.at_ak, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// Matches the ats entry that is the user's workspace tabble.
  /// </summary>
  [Serializable]
  internal class UserWorkspaceTabbleEqualityPredicate : FSharpFunc<activeTabbleAndData, bool>
  {
    internal UserWorkspaceTabbleEqualityPredicate(userData uid)
    {
      this.uid = uid;
    }

    public userData uid;

    public override bool Invoke(activeTabbleAndData at)
    {

      return at.atdAt.at_ak.Equals(uid.udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// Deferred call to activateSearchFp for the selectable tabble, which resets the file filter and
  /// does not force a tree rebuild.
  /// </summary>
  [Serializable]
  internal class ActivateSearchAction : FSharpFunc<Unit, Unit>
  {
    internal ActivateSearchAction(userData uid, ISelectableTabble ist, wnd_file_panel fp, HtwaHandle ht)
    {
      this.uid = uid;
      this.SelectableTabble = ist;
      this.FilePanel = fp;
      this.Htwa = ht;
    }

    public userData uid;
    public ISelectableTabble SelectableTabble;
    public wnd_file_panel FilePanel;
    public HtwaHandle Htwa;

    public override Unit Invoke(Unit unitVar0)
    {
      mainRec.activateSearchFp(SelectableTabble.ist_ak, Htwa, true, FilePanel, null, Misc.reset_file_filter.Rf_reset_filter, Misc.forceRebuildTree.ForceRebuildTreeNo, uid, SelectableTabble.ist_dat);
      return null;
    }
  }

  /// <summary>
  /// Five-argument callback handed to aggiungi_tabbles_all_atb_fp_aka; it forwards its arguments
  /// unchanged to createComboSearchFp.
  /// </summary>
  [Serializable]
  internal class ComboSearchCreator : OptimizedClosures.FSharpFunc<bool, FSharpList<Misc.AkEntry>, bool, wnd_file_panel, userData, Unit>
  {
    internal ComboSearchCreator() { }

    public override Unit Invoke(bool resetTextFilter, FSharpList<Misc.AkEntry> akas, bool save_undo_info, wnd_file_panel fp, userData uid)
    {
      mainRec.createComboSearchFp(resetTextFilter, akas, save_undo_info, fp, uid);
      return null;
    }
  }

  [Serializable]
  internal class AddAkaAction : FSharpFunc<Unit, Unit>
  {
    internal AddAkaAction(userData uid, wnd_file_panel fp, Misc.AkEntry aka)
    {
      this.uid = uid;
      this.FilePanel = fp;
      this.Aka = aka;
    }

    public userData uid;
    public wnd_file_panel FilePanel;
    public Misc.AkEntry Aka;

    public override Unit Invoke(Unit unitVar0)
    {
      // Cons onto Empty builds a one-element list, so exactly this entry is added.
      mainSplit2.aggiungi_tabbles_all_atb_fp_aka(FSharpList<Misc.AkEntry>.Cons(Aka, FSharpList<Misc.AkEntry>.Empty), this.FilePanel, new mainRec.ComboSearchCreator(), this.uid);
      return null;
    }
  }


  /// <summary>
  /// Matches an ActiveTabbleEntry whose sa_ak equals the control's ak.
  /// </summary>
  [Serializable]
  internal class SaTabbleEqualityPredicate : FSharpFunc<ActiveTabbleEntry, bool>
  {
    internal SaTabbleEqualityPredicate(TabbleControl t)
    {
      this.Tabble = t;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public TabbleControl Tabble;

    public override bool Invoke(ActiveTabbleEntry sa)
    {

      return Tabble.ak.Equals(sa.sa_ak, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  /// <summary>
  /// Used by TabbleMouseDownHandler to test whether the clicked tabble is already in ats.
  /// </summary>
  [Serializable]
  internal class SelectableTabbleEqualityPredicate : FSharpFunc<activeTabbleAndData, bool>
  {
    internal SelectableTabbleEqualityPredicate(ISelectableTabble ist)
    {
      this.SelectableTabble = ist;
    }

    public ISelectableTabble SelectableTabble;

    public override bool Invoke(activeTabbleAndData at)
    {

      return at.atdAt.at_ak.Equals(SelectableTabble.ist_ak, LanguagePrimitives.GenericEqualityComparer);
    }
  }

  [Serializable]
  internal class SecondComboSearchCreator : OptimizedClosures.FSharpFunc<bool, FSharpList<Misc.AkEntry>, bool, wnd_file_panel, userData, Unit>
  {
    internal SecondComboSearchCreator() { }

    public override Unit Invoke(bool resetTextFilter, FSharpList<Misc.AkEntry> akas, bool save_undo_info, wnd_file_panel fp, userData uid)
    {
      mainRec.createComboSearchFp(resetTextFilter, akas, save_undo_info, fp, uid);
      return null;
    }
  }

  /// <summary>
  /// Same action as AddAkaAction; TabbleMouseDownHandler passes it to Misc.execInThread.
  /// </summary>
  [Serializable]
  internal class SecondAddAkaAction : FSharpFunc<Unit, Unit>
  {
    internal SecondAddAkaAction(wnd_file_panel fp, userData uid, Misc.AkEntry aka)
    {
      this.FilePanel = fp;
      this.uid = uid;
      this.Aka = aka;
    }

    public wnd_file_panel FilePanel;
    public userData uid;
    public Misc.AkEntry Aka;

    public override Unit Invoke(Unit unitVar0)
    {
      mainSplit2.aggiungi_tabbles_all_atb_fp_aka(FSharpList<Misc.AkEntry>.Cons(Aka, FSharpList<Misc.AkEntry>.Empty), this.FilePanel, new mainRec.SecondComboSearchCreator(), this.uid);
      return null;
    }
  }

  /// <summary>
  /// Handles a left press on a tabble: a double click toggles whether the tabble is in ats, and a
  /// single press records a possible drag.
  /// </summary>
  [Serializable]
  internal class TabbleMouseDownHandler : FSharpFunc<Unit, Unit>
  {
    internal TabbleMouseDownHandler(ISelectableTabble ist, MouseButtonEventArgs ea, wnd_file_panel fp, userData uid)
    {
      this.SelectableTabble = ist;
      this.MouseEventArgs = ea;
      this.FilePanel = fp;
      this.uid = uid;
    }

    public ISelectableTabble SelectableTabble;
    public MouseButtonEventArgs MouseEventArgs;
    public wnd_file_panel FilePanel;
    public userData uid;

    public override Unit Invoke(Unit unitVar0)
    {
      int tickCount = Environment.TickCount;
      // Example: a previous press at tick 10000 and this one at 10250 give timeDif 250, under the
      // 320 limit.
      int timeDif = (int)(tickCount - mainSplit2.g_time_left_mouse_button);
      bool doubleClickCond;
      // Last UI element pressed; None before the first press.
      FSharpOption<System.Windows.UIElement>	culoLast = mainSplit2.gLastUIElementDoubleClicked;
      bool sameElement;
      if (culoLast != null)
      {
	      sameElement = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Windows.UIElement>(culoLast.Value, SelectableTabble.ist_uiel);
	  }
      else
      {
          sameElement = false;
      }

      doubleClickCond = sameElement;
      bool tickCountCond = timeDif < 320;
      // Recorded on every press, before the decision, so the next press is compared with this one
      // whether or not this one counted as a double click.
      mainSplit2.gLastUIElementDoubleClicked = FSharpOption<System.Windows.UIElement>.Some(SelectableTabble.ist_uiel);
      bool isDoubleClick;
      // Both conditions must hold; presses at ticks 0, 200 and 400 on the same tabble make the
      // second and third each count as a double click.
      if (doubleClickCond)
	  {
          isDoubleClick = tickCountCond;
      }
      else
      {
          isDoubleClick = false;
      }


      if (isDoubleClick)
      {
        // Double click toggles membership: an absent tabble is added, and a present one is
        // removed.
        bool exists = SeqModule.Exists<activeTabbleAndData>(new mainRec.SelectableTabbleEqualityPredicate(SelectableTabble), (IEnumerable<activeTabbleAndData>)this.FilePanel.ats);
        if (!exists)
        {
          // Misc.p00 translated into canvas_anim coordinates gives the tabble's position there,
          // which becomes the new entry's placement.
          Point atuple = SelectableTabble.ist_uiel.TranslatePoint(Misc.p00, (UIElement)FilePanel.canvas_anim);
          Misc.AkEntry new_ak = new Misc.AkEntry(SelectableTabble.ist_ak, SelectableTabble.ist_wctpti, Misc.TabbleMenuPlacement.NewAkpFilePanel(atuple), SelectableTabble.ist_dat);

          Misc.execInThread.Invoke(new mainRec.SecondAddAkaAction(FilePanel, uid, new_ak));
        }
        else
          mainRec.remove_tabbles_from_atb(false, FSharpList<phTabble>.Cons(SelectableTabble.ist_ak, FSharpList<phTabble>.Empty), FilePanel, uid);
      }
      else
      {
        // Single press: the state stores the tabble, its canvas target and the press position
        // relative to the file panel, for later mouse handling to use.
        Point pp = this.MouseEventArgs.GetPosition(FilePanel);
        MiscAfterDb2.g_left_mouse_button_state_fp = MiscAfterDb2.left_mouse_button_state_fp.NewLmf_pressed_maybe_dragging_tabble(new Tuple<ISelectableTabble, what_canvas_to_put_tabble_into, Point>(SelectableTabble, SelectableTabble.ist_wctpti, pp));
      }
      // Stored on every press, so the 320 ms window always counts from the previous press.
      mainSplit2.g_time_left_mouse_button = tickCount;
      // Marks the press as handled so that WPF does not route it further.
      this.MouseEventArgs.Handled = true;
      return null;
    }
  }

  /// <summary>
  /// Orders entries by ltiLt's CompareTo, returning negative, zero or positive.
  /// </summary>
  [Serializable]
  internal class LogicalTabbleComparer2 : OptimizedClosures.FSharpFunc<logicalTabbleWithInitData, logicalTabbleWithInitData, int>
  {
    internal LogicalTabbleComparer2() { }

    public override int Invoke(logicalTabbleWithInitData lti1, logicalTabbleWithInitData lti2)
    {
      return lti1.ltiLt.CompareTo(lti2.ltiLt);
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed partial class AkaTabbleSequence : GeneratedSequenceBase<logicalTabbleWithInitData>
  {
    /// <summary>
    /// Holds the akas list, the current entry, the enumerator, a numeric state and the last
    /// produced item, with the same field layout as FolderParentTabbleSequence.
    /// </summary>
    public AkaTabbleSequence(FSharpList<Misc.AkEntry> akas, 
                 Misc.AkEntry aka, 
                 IEnumerator<Misc.AkEntry> enum0, int pc, logicalTabbleWithInitData current)
    {
      this.akas = akas;
      this.Aka = aka;
      this.@enum = enum0;
      this.State = pc;
      this.current = current;
    }

    /// <summary>
    /// Source list whose entries drive the sequence.
    /// </summary>
    public FSharpList<Misc.AkEntry> akas;
    public Misc.AkEntry Aka;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<Misc.AkEntry> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int State;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public logicalTabbleWithInitData current;
  }

}
