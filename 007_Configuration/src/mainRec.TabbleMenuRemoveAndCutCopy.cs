/*
 * Builds the click actions behind a tabble context menu's remove, cut and copy entries, as closure
 * objects that menu code can attach to a MenuItem's Click. The add/remove handler classes come in
 * pairs that attach or detach one RoutedEventHandler on a captured menu item. The factory classes
 * turn a curried F# callback into a RoutedEventHandler through a forwarder object.
 * MenuRemoveAction removes the chosen tabbles from a file panel, and for a single folder tabble it
 * also removes that folder's children present in the panel. ClearClipboardAndRun clears the
 * Windows clipboard and queues ClipboardSelectionAction, which stores the chosen items as a move
 * in Misc.clipboardTabbles inside critSec and then runs the cleanup callback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec {
  /// <summary>
  /// Subscribes the given delegate to the captured menu item's Click and returns null as F# unit;
  /// detaching later through RemoveClickHandler5 needs this same delegate instance.
  /// </summary>
  [Serializable()]
  internal class AddClickHandler6 : FSharpFunc<RoutedEventHandler, Unit> {
    public System.Windows.Controls.MenuItem menuItem;
    internal AddClickHandler6(System.Windows.Controls.MenuItem menuItem) {
      this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      menuItem.Click += eventDelegate;
      return null;
    }
  }
  
  /// <summary>
  /// Unsubscribes a delegate from the captured menu item's Click; the counterpart of
  /// AddClickHandler6.
  /// </summary>
  [Serializable()]
  internal class RemoveClickHandler5 : FSharpFunc<RoutedEventHandler, Unit> {
    public System.Windows.Controls.MenuItem menuItem;
    internal RemoveClickHandler5(System.Windows.Controls.MenuItem menuItem) {
      this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      menuItem.Click -= eventDelegate;
      return null;
    }
  }
  
  /// <summary>
  /// Adapts a curried F# callback (sender, then args) to the two-argument RoutedEventHandler shape;
  /// InvokeFast applies both arguments in one call.
  /// </summary>
  [Serializable()]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [System.Runtime.CompilerServices.SpecialName()]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class RoutedEventForwarder5 {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    public RoutedEventForwarder5(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
      this.callback = callback;
    }
    internal void Invoke(object sender, RoutedEventArgs e) {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Each call makes a new forwarder, so two calls with the same callback give delegates with
  /// different targets that do not compare equal; only the returned delegate can later be detached.
  /// </summary>
  [Serializable()]
  internal class RoutedHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, System.Windows.RoutedEventHandler> {
    internal RoutedHandlerFactory3() {}
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
      return new RoutedEventHandler(new mainRec.RoutedEventForwarder5(callback).Invoke);
    }
  }
  
  /// <summary>
  /// True when the folder shortcut is a parent of the panel entry's tabble; used with Seq.exists to
  /// test whether any child of the folder is shown in the panel.
  /// </summary>
  [Serializable()]
  internal class FolderParentPredicate3 : FSharpFunc<activeTabbleAndData, bool> {
    public logicalFolderShortcut folderShortcut;
    internal FolderParentPredicate3(logicalFolderShortcut folderShortcut) {
      this.folderShortcut = folderShortcut;
    }
    public override bool Invoke(activeTabbleAndData at) {
      return Misc.folderTabbleIsParentOfTabble(folderShortcut, at.atdAt.at_ak);
    }
  }
  
  /// <summary>
  /// Lazy sequence over the panel's ats that yields the at_ak of each entry that either equals the
  /// clicked tabble or lies under the folder shortcut. State 0 means not started, 1 enumerating, 2
  /// and 3 just yielded (by equality or by parenthood), 4 finished.
  /// </summary>
  [Serializable()]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [System.Runtime.CompilerServices.SpecialName()]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class TabbleInFolderSequence : GeneratedSequenceBase<phTabble> {
    public wnd_file_panel filePanel;
    public Misc.AkEntry entry;
    public logicalFolderShortcut folderShortcut;
    public activeTabbleAndData currentItem;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<activeTabbleAndData> @enum;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int state;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public phTabble current;
    public TabbleInFolderSequence(wnd_file_panel filePanel, Misc.AkEntry entry, logicalFolderShortcut folderShortcut, activeTabbleAndData currentItem, IEnumerator<activeTabbleAndData> @enum, int state, phTabble current) {
      this.filePanel = filePanel;
      this.entry = entry;
      this.folderShortcut = folderShortcut;
      this.currentItem = currentItem;
      this.@enum = @enum;
      this.state = state;
      this.current = current;
    }
    /// <summary>
    /// Returns 1 with current set when an item is produced and 0 at the end. Example: with ats
    /// holding folder F, its child C and an unrelated U, the first call yields F (state 2), the
    /// second yields C (state 3), and the third skips U, disposes the enumerator and returns 0.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<phTabble> next) {
      int previous = this.state;
      if (previous == 4) {
        this.current = null;
        return 0;
      }
      // After a yield, the loop resumes on the enumerator that is already open; on the first call
      // (state 0) a new enumerator over panel.ats is opened.
      if (previous == 2 || previous == 3) {
        this.currentItem = null;
      } else if (previous != 1) {
        this.@enum = ((System.Collections.Generic.IEnumerable<activeTabbleAndData>) filePanel.ats).GetEnumerator();
        this.state = 1;
      }
      if (previous != 1) {
        while (this.@enum.MoveNext()) {
          this.currentItem = this.@enum.Current;
          phTabble a = this.currentItem.atdAt.at_ak;
          phTabble b = this.entry.tabble;
          // Equality is tested before parenthood, so each entry is yielded at most once, even one
          // that matches both tests.
          if (a.Equals((object) b, LanguagePrimitives.GenericEqualityComparer)) {
            this.state = 2;
            this.current = this.currentItem.atdAt.at_ak;
            return 1;
          }
          if (Misc.folderTabbleIsParentOfTabble(this.folderShortcut, this.currentItem.atdAt.at_ak)) {
            this.state = 3;
            this.current = this.currentItem.atdAt.at_ak;
            return 1;
          }
          this.currentItem = null;
        }
      }
      // At the end the enumerator is disposed and state becomes 4, so any later call returns 0 at
      // once.
      this.state = 4;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
      this.@enum = null;
      this.current = null;
      return 0;
    }
    /// <summary>
    /// Disposes the enumerator only if enumeration has started; an exception from Dispose is
    /// unwrapped from RuntimeWrappedException and rethrown after state has been set to 4.
    /// </summary>
    public override void Close() {
      Exception error = null;
      while (this.state != 4) {
        try {
          if (this.state != 0) {
            this.state = 4;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
          }
          this.state = 4;
          this.current = null;
        }
        catch(Exception e) {
          object d = e;
          if (d is RuntimeWrappedException) {
            d = ((RuntimeWrappedException) d).WrappedException;
          }
          error = (Exception) d;
        }
      }
      if (error != null) {
        throw error;
      }
    }
    /// <summary>
    /// True only in states 1 to 3, when an enumerator may still be open and Close has work to do.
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
    [DebuggerNonUserCode()]
    public override phTabble LastGenerated {
      get {
        return this.current;
      }
    }
    [DebuggerNonUserCode()]
    public override IEnumerator<phTabble> GetFreshEnumerator() {
      return new mainRec.TabbleInFolderSequence(this.filePanel, this.entry, this.folderShortcut, null, null, 0, null);
    }
  }

  /// <summary>
  /// Projects a menu entry to its tabble, for mapping over a list of entries.
  /// </summary>
  [Serializable()]
  internal class AkToTabble : FSharpFunc<Misc.AkEntry, phTabble> {
    internal AkToTabble() {}
    public override phTabble Invoke(Misc.AkEntry aka) {
      return aka.tabble;
    }
  }
  
  /// <summary>
  /// Click handler for the remove entry; captures user data, the chosen entries, the menu kind, the
  /// optional file panel and a cleanup callback.
  /// </summary>
  [Serializable()]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [System.Runtime.CompilerServices.SpecialName()]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class MenuRemoveAction {
    public userData uid;
    public FSharpList<Misc.AkEntry> akas;
    public Misc.tabble_menu_kind menuKind;
    public FSharpOption<wnd_file_panel> panelOption;
    public FSharpFunc<Unit, Unit> cleanupCode;
    public MenuRemoveAction(userData uid, FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind menuKind, FSharpOption<wnd_file_panel> panelOption, FSharpFunc<Unit, Unit> cleanupCode) {
      this.uid = uid;
      this.akas = akas;
      this.menuKind = menuKind;
      this.panelOption = panelOption;
      this.cleanupCode = cleanupCode;
    }
    /// <summary>
    /// Closes the quick dialog first, then removes tabbles from the panel, then runs cleanupCode.
    /// </summary>
    internal void Invoke(object sender, RoutedEventArgs e) {
      mainRec.CloseQuickDialog(this.menuKind, null);
      if (this.panelOption != null) {
        wnd_file_panel panel = this.panelOption.Value;
        // True for exactly one entry: for a one-item list the tail is the empty list, whose
        // TailOrNull is null; for an empty list TailOrNull is already null, so an empty list takes
        // the mapping branch below.
        if (this.akas.TailOrNull != null && this.akas.TailOrNull.TailOrNull == null) {
          Misc.AkEntry entry = this.akas.HeadOrDefault;
          phTabble.Pts setCase = entry.tabble as phTabble.Pts;
          // Only a Pts wrapping a PtsFolder case gets subtree handling; any other single tabble is
          // removed alone.
          if (setCase != null && setCase.Item.Tag == physicalTabbleSet.Tags.PtsFolder) {
            logicalFolderShortcut shortcut = ((physicalTabbleSet.PtsFolder) setCase.Item).Item;
            // When some panel entry sits under the folder, the folder and its children are removed
            // with the first argument true, then the panel selection sas is emptied and the
            // selected look of all tabbles is refreshed to match.
            if (SeqModule.Exists<activeTabbleAndData>(new mainRec.FolderParentPredicate3(shortcut), (System.Collections.Generic.IEnumerable<activeTabbleAndData>) panel.ats)) {
              FSharpList<phTabble> tabbles = SeqModule.ToList<phTabble>((System.Collections.Generic.IEnumerable<phTabble>) new mainRec.TabbleInFolderSequence(panel, entry, shortcut, null, null, 0, null));
              mainRec.remove_tabbles_from_atb(true, tabbles, panel, this.uid);
              panel.sas = FSharpList<ActiveTabbleEntry>.Empty;
              MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<ActiveTabbleEntry>.Empty, false, panel);
            } else {
              mainRec.remove_tabbles_from_atb(false, FSharpList<phTabble>.Cons(entry.tabble, FSharpList<phTabble>.Empty), panel, this.uid);
            }
          } else {
            mainRec.remove_tabbles_from_atb(false, FSharpList<phTabble>.Cons(entry.tabble, FSharpList<phTabble>.Empty), panel, this.uid);
          }
        } else {
          // Zero or several entries: each entry's tabble is removed, with no folder expansion.
          mainRec.remove_tabbles_from_atb(false, ListModule.Map<Misc.AkEntry, phTabble>(new mainRec.AkToTabble(), this.akas), panel, this.uid);
        }
      } else {
        // No panel is available, so fail2 is called with a fixed tag.
        fail2<Unit>("b0jsaa");
      }
      this.cleanupCode.Invoke(null);
    }
  }
  
  /// <summary>
  /// Same attach pattern as AddClickHandler6, for another menu item.
  /// </summary>
  [Serializable()]
  internal class AttachClickHandler2 : FSharpFunc<RoutedEventHandler, Unit> {
    public System.Windows.Controls.MenuItem menuItem;
    internal AttachClickHandler2(System.Windows.Controls.MenuItem menuItem) {
      this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      menuItem.Click += eventDelegate;
      return null;
    }
  }
  
  /// <summary>
  /// Counterpart of AttachClickHandler2: removes the delegate from the captured item's Click.
  /// </summary>
  [Serializable()]
  internal class DetachClickHandler2 : FSharpFunc<RoutedEventHandler, Unit> {
    public System.Windows.Controls.MenuItem menuItem;
    internal DetachClickHandler2(System.Windows.Controls.MenuItem menuItem) {
      this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      menuItem.Click -= eventDelegate;
      return null;
    }
  }
  
  /// <summary>
  /// Same adapter as RoutedEventForwarder5, from a curried callback to a RoutedEventHandler.
  /// </summary>
  [Serializable()]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [System.Runtime.CompilerServices.SpecialName()]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ClickEventForwarder {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    public ClickEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
      this.callback = callback;
    }
    internal void Invoke(object sender, RoutedEventArgs e) {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Wraps a callback in a new ClickEventForwarder on each call, so each call gives a distinct
  /// delegate.
  /// </summary>
  [Serializable()]
  internal class ClickHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, System.Windows.RoutedEventHandler> {
    internal ClickHandlerFactory() {}
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
      return new RoutedEventHandler(new mainRec.ClickEventForwarder(callback).Invoke);
    }
  }
  
  /// <summary>
  /// Copies an active entry's tabble, its parent and its data into an akAndParent, so the clipboard
  /// keeps where each selected tabble came from.
  /// </summary>
  [Serializable()]
  internal class SaToAkAndParent : FSharpFunc<ActiveTabbleEntry, akAndParent> {
    internal SaToAkAndParent() {}
    public override akAndParent Invoke(ActiveTabbleEntry sa) {
      return new akAndParent(sa.sa_ak, sa.sa_ist.istParent, sa.sa_ist.ist_dat);
    }
  }
  
  /// <summary>
  /// Stores the items and the move mode; it runs inside critSec so both writes happen within the
  /// same critSec call.
  /// </summary>
  [Serializable()]
  internal class SetClipboardMove : FSharpFunc<Unit, Unit> {
    public FSharpList<akAndParent> items;
    internal SetClipboardMove(FSharpList<akAndParent> items) {
      this.items = items;
    }
    public override Unit Invoke(Unit unitVar0) {
      Misc.clipboardTabbles.l = this.items;
      Misc.clipboardTabbles.cm = Misc.clipboardTabbles.copyOrMove.ComMove;
      return null;
    }
  }
  
  /// <summary>
  /// Builds the clipboard items according to the menu kind, then stores them as a move and runs
  /// cleanupCode.
  /// </summary>
  [Serializable()]
  internal class ClipboardSelectionAction : FSharpFunc<Unit, Unit> {
    public FSharpList<Misc.AkEntry> akas;
    public Misc.tabble_menu_kind tkm;
    public FSharpOption<wnd_file_panel> mfp2;
    public FSharpFunc<Unit, Unit> cleanupCode;
    internal ClipboardSelectionAction(FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind tkm, FSharpOption<wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode) {
      this.akas = akas;
      this.tkm = tkm;
      this.mfp2 = mfp2;
      this.cleanupCode = cleanupCode;
    }
    public override Unit Invoke(Unit unitVar0) {
      FSharpList<akAndParent> items;
      Misc.tabble_menu_kind kind = this.tkm;
      // Selected tabbles come from the panel's sas, so this case needs a panel; without one fail2
      // is called.
      if (kind is Misc.tabble_menu_kind._Tkm_selected_tabbles) {
        if (this.mfp2 != null) {
          wnd_file_panel panel = this.mfp2.Value;
          items = ListModule.Map<ActiveTabbleEntry, akAndParent>(new mainRec.SaToAkAndParent(), panel.sas);
        } else {
          items = Tabbles_decl.fail2<FSharpList<akAndParent>>("b..n.j.,fm,ehxuycu");
        }
      } else if (kind is Misc.tabble_menu_kind.Tkm_quick_dialog) {
        items = FSharpList<akAndParent>.Empty;
      } else {
        // Any other kind is cast to the clicked-in-tree case; its Item1 is the optional parent tag
        // of the clicked tabble.
        Misc.tabble_menu_kind.Tkm_clickedTabbleInTree clicked = (Misc.tabble_menu_kind.Tkm_clickedTabbleInTree) this.tkm;
        FSharpOption<phTag> parentTag = clicked.item.Item1;
        if (this.akas.TailOrNull != null && this.akas.TailOrNull.TailOrNull == null) {
          Misc.AkEntry entry = this.akas.HeadOrDefault;
          labParentsForMoving parents;
          // A known parent tag becomes a single-label parent, e.g. Some t gives LpSingleLab t; no
          // parent gives LpNotAvailable.
          if (parentTag != null) {
            parents = labParentsForMoving.NewLpSingleLab(parentTag.Value);
          } else {
            parents = labParentsForMoving.LpNotAvailable;
          }
          items = FSharpList<akAndParent>.Cons(new akAndParent(entry.tabble, parents, entry.initData), FSharpList<akAndParent>.Empty);
        } else {
          // The side tree allows one clicked tabble only, so any other count calls fail2.
          items = Tabbles_decl.fail2<FSharpList<akAndParent>>("in the side-tree you do not have multiple selection");
        }
      }
      Tabbles_decl.critSec<Unit>(new mainRec.SetClipboardMove(items));
      return this.cleanupCode.Invoke(null);
    }
  }
  
  /// <summary>
  /// Click handler for cut; captures the same four values as ClipboardSelectionAction.
  /// </summary>
  [Serializable()]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [System.Runtime.CompilerServices.SpecialName()]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ClearClipboardAndRun {
    public FSharpList<Misc.AkEntry> akas;
    public Misc.tabble_menu_kind tkm;
    public FSharpOption<wnd_file_panel> mfp2;
    public FSharpFunc<Unit, Unit> cleanupCode;
    public ClearClipboardAndRun(FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind tkm, FSharpOption<wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode) {
      this.akas = akas;
      this.tkm = tkm;
      this.mfp2 = mfp2;
      this.cleanupCode = cleanupCode;
    }
    /// <summary>
    /// The Windows clipboard is cleared here, on the thread that raises Click, before the item list
    /// is built; the rest runs through Misc.execInThread.
    /// </summary>
    internal void Invoke(object sender, RoutedEventArgs e) {
      System.Windows.Clipboard.Clear();
      Misc.execInThread.Invoke(new mainRec.ClipboardSelectionAction(this.akas, this.tkm, this.mfp2, this.cleanupCode));
    }
  }
  
  /// <summary>
  /// Same attach pattern again, for a third menu item.
  /// </summary>
  [Serializable()]
  internal class AddMenuClickHandler : FSharpFunc<RoutedEventHandler, Unit> {
    public System.Windows.Controls.MenuItem menuItem;
    internal AddMenuClickHandler(System.Windows.Controls.MenuItem menuItem) {
      this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      menuItem.Click += eventDelegate;
      return null;
    }
  }
  
  /// <summary>
  /// Counterpart of AddMenuClickHandler: removes the delegate from the captured item's Click.
  /// </summary>
  [Serializable()]
  internal class RemoveMenuClickHandler : FSharpFunc<RoutedEventHandler, Unit> {
    public System.Windows.Controls.MenuItem menuItem;
    internal RemoveMenuClickHandler(System.Windows.Controls.MenuItem menuItem) {
      this.menuItem = menuItem;
    }
    public override Unit Invoke(RoutedEventHandler eventDelegate) {
      menuItem.Click -= eventDelegate;
      return null;
    }
  }
  
  /// <summary>
  /// Same curried-callback adapter as the other forwarders.
  /// </summary>
  [Serializable()]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [System.Runtime.CompilerServices.SpecialName()]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class EventForwarder {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    public EventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
      this.callback = callback;
    }
    internal void Invoke(object sender, RoutedEventArgs e) {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Wraps a callback in a new EventForwarder on each call, so each call gives a distinct delegate.
  /// </summary>
  [Serializable()]
  internal class EventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, System.Windows.RoutedEventHandler> {
    internal EventHandlerFactory() {}
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback) {
      return new RoutedEventHandler(new mainRec.EventForwarder(callback).Invoke);
    }
  }
  
  /// <summary>
  /// Same mapping as SaToAkAndParent: tabble, parent and data of an active entry.
  /// </summary>
  [Serializable()]
  internal class SaToAkAndParentMapper : FSharpFunc<ActiveTabbleEntry, akAndParent> {
    internal SaToAkAndParentMapper() {}
    public override akAndParent Invoke(ActiveTabbleEntry sa) {
      return new akAndParent(sa.sa_ak, sa.sa_ist.istParent, sa.sa_ist.ist_dat);
    }
  }
  
  /// <summary>
  /// Same as SetClipboardMove, but marks the stored items as a copy.
  /// </summary>
  [Serializable()]
  internal class SetClipboardCopy : FSharpFunc<Unit, Unit> {
    public FSharpList<akAndParent> items;
    internal SetClipboardCopy(FSharpList<akAndParent> items) {
      this.items = items;
    }
    public override Unit Invoke(Unit unitVar0) {
      Misc.clipboardTabbles.l = this.items;
      Misc.clipboardTabbles.cm = Misc.clipboardTabbles.copyOrMove.ComCopy;
      return null;
    }
  }
  
  [Serializable()]
  internal partial class MenuActionState : FSharpFunc<Unit, Unit> {
    /// <summary>
    /// Captures the chosen entries, the menu kind, the optional panel and the cleanup callback, in
    /// the same shape as ClipboardSelectionAction.
    /// </summary>
    public FSharpList<Misc.AkEntry> akas;
    public Misc.tabble_menu_kind tkm;
    public FSharpOption<wnd_file_panel> mfp2;
    public FSharpFunc<Unit, Unit> cleanupCode;
    internal MenuActionState(FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind tkm, FSharpOption<wnd_file_panel> mfp2, FSharpFunc<Unit, Unit> cleanupCode) {
      this.akas = akas;
      this.tkm = tkm;
      this.mfp2 = mfp2;
      this.cleanupCode = cleanupCode;
    }
  }
}
