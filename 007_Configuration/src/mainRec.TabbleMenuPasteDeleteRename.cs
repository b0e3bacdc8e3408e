/*
 * Builds the click handlers for a tag context menu's copy, paste, delete and rename items. It also
 * holds small function objects that attach or detach those handlers on a MenuItem and that adapt
 * curried F# callbacks to RoutedEventHandler. Each handler captures the menu kind, the selected
 * AkEntry list (akas), the optional file panel and a cleanupCode function, and calls cleanupCode
 * when its action ends. Copy clears the system clipboard, then runs through Misc.execInThread to
 * build akAndParent entries and store them with SetClipboardCopy inside Tabbles_decl.critSec.
 * Paste checks for a file drop list on the system clipboard before it looks at
 * Misc.clipboardTabbles, so the clearing done by copy decides which source a later paste uses.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Linq;
using System.Windows.Ink;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;

public static partial class mainRec
{
  internal partial class MenuActionState : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// Builds the akAndParent list to copy from the menu kind, stores it through critSec and
    /// SetClipboardCopy, and returns whatever cleanupCode returns.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      FSharpList<Tabbles_decl.akAndParent> item1;
      Misc.tabble_menu_kind o = tkm;
      // For selected tabbles in the file panel, each entry of the panel's sas becomes one
      // akAndParent through SaToAkAndParentMapper. With no panel, the branch goes to fail2
      // instead.
      if (o is Misc.tabble_menu_kind._Tkm_selected_tabbles)
      {
        if (mfp2 != null)
        {
          BelmeVan.wnd_file_panel value3 = mfp2.Value;
          item1 = ListModule.Map<BelmeVan.ActiveTabbleEntry, Tabbles_decl.akAndParent>(new mainRec.SaToAkAndParentMapper(), value3.sas);
        }
        else
        {
          item1 = Tabbles_decl.fail2<FSharpList<Tabbles_decl.akAndParent>>("nh9itorò_f.,vbmvb,tkjtur");
        }
      }
      else if (o is Misc.tabble_menu_kind.Tkm_quick_dialog)
      {
        // The quick dialog copies nothing, so an empty list is stored.
        item1 = FSharpList<Tabbles_decl.akAndParent>.Empty;
      }
      else
      {
        // Any other menu kind is cast to Tkm_clickedTabbleInTree. Item1 of its item is the
        // optional parent tag of the clicked tabble.
        Misc.tabble_menu_kind.Tkm_clickedTabbleInTree clickedTabbleInTree = (Misc.tabble_menu_kind.Tkm_clickedTabbleInTree)tkm;
        FSharpOption<Tabbles_decl.phTag> item2 = clickedTabbleInTree.item.Item1;
        // This is true only for a one-element akas. The tail of a single-element F# list is the
        // empty list, whose TailOrNull is null, while an empty akas has a null tail itself. For
        // example, [a] passes, while [] and [a; b] go to fail2.
        if (akas.TailOrNull != null && akas.TailOrNull.TailOrNull == null)
        {
          Misc.AkEntry headOrDefault = akas.HeadOrDefault;
          Tabbles_decl.labParentsForMoving item3;
          // With a known parent tag, the copy records it as LpSingleLab; without one, it records
          // LpNotAvailable.
          if (item2 != null)
          {
            item3 = Tabbles_decl.labParentsForMoving.NewLpSingleLab(item2.Value);
          }
          else
          {
            item3 = Tabbles_decl.labParentsForMoving.LpNotAvailable;
          }
          item1 = FSharpList<Tabbles_decl.akAndParent>.Cons(new Tabbles_decl.akAndParent(headOrDefault.tabble, item3, headOrDefault.initData), FSharpList<Tabbles_decl.akAndParent>.Empty);
        }
        else
        {
          item1 = Tabbles_decl.fail2<FSharpList<Tabbles_decl.akAndParent>>("in the side-tree you do not have multiple selection");
        }
      }
      // The store runs through Tabbles_decl.critSec, and cleanupCode is invoked only after that
      // call returns.
      Tabbles_decl.critSec<Unit>(new mainRec.SetClipboardCopy(item1));
      return cleanupCode.Invoke(null);
    }
  }

  /// <summary>
  /// Click handler for copy: holds the menu context and hands it to MenuActionState.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Closure)]
  [Serializable]
  internal sealed class ClearClipboardAndRunHandler
  {
    public FSharpList<Misc.AkEntry> akas;

    public Misc.tabble_menu_kind menuKind;

    public FSharpOption<BelmeVan.wnd_file_panel> filePanel;

    public FSharpFunc<Unit, Unit> cleanupCode;

    public ClearClipboardAndRunHandler(FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind menuKind, FSharpOption<BelmeVan.wnd_file_panel> filePanel, FSharpFunc<Unit, Unit> cleanupCode)
    {
      this.akas = akas;
      this.menuKind = menuKind;
      this.filePanel = filePanel;
      this.cleanupCode = cleanupCode;
    }

    internal void Invoke(object sender, RoutedEventArgs e)
    {
      // The system clipboard is cleared first because the paste handler checks for a file drop
      // before Misc.clipboardTabbles. A leftover file list would otherwise be pasted instead of
      // the copied tabbles.
      System.Windows.Clipboard.Clear();
      // The list building and the cleanupCode call both run inside the function passed to
      // Misc.execInThread.
      Misc.execInThread.Invoke(new mainRec.MenuActionState(akas, menuKind, filePanel, cleanupCode));
    }
  }

  /// <summary>
  /// Subscribes a RoutedEventHandler to menuItem.Click and returns null, which is F# unit.
  /// </summary>
  [Serializable]
  internal class AddClickHandlerFunc : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem menuItem;

    internal AddClickHandlerFunc(MenuItem menuItem)
    {
      this.menuItem = menuItem;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.menuItem.Click += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Counterpart of AddClickHandlerFunc. The -= operator removes the delegate only if it equals one
  /// added earlier, so the caller must pass the same delegate instance it subscribed.
  /// </summary>
  [Serializable]
  internal class RemoveClickHandlerFunc : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem menuItem;

    internal RemoveClickHandlerFunc(MenuItem menuItem)
    {
      this.menuItem = menuItem;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.menuItem.Click -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Adapts a curried F# callback, taking the sender and then the event args, to the two-argument
  /// RoutedEventHandler shape.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Closure)]
  [Serializable]
  internal sealed class CallbackEventForwarder2
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    public CallbackEventForwarder2(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
    {
      // InvokeFast applies both arguments in one call instead of first building the partial
      // application for sender.
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  [Serializable]
  internal class CallbackToHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal CallbackToHandlerConverter()
    {
    }

    /// <summary>
    /// Wraps the callback in a new forwarder on each call. Two calls with the same callback give
    /// delegates with different targets, which do not compare equal, so removal needs the returned
    /// delegate itself.
    /// </summary>
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      RoutedEventHandler routedEventHandler = new System.Windows.RoutedEventHandler(new mainRec.CallbackEventForwarder2(callback).Invoke);
      return routedEventHandler;
    }

  }

  /// <summary>
  /// Turns a disk id and a database-format path into a CtFile entry for the full path f_str that it
  /// was built with.
  /// </summary>
  [Serializable]
  internal class FilePathToCtMapper : FSharpFunc<Misc.diskIdAndPathInDbFormat, Tabbles_decl.ctInDbFormat>
  {
    public string f_str;

    internal FilePathToCtMapper(string f_str)
    {
      this.f_str = f_str;
    }

    public override Tabbles_decl.ctInDbFormat Invoke(Misc.diskIdAndPathInDbFormat aa)
    {
      // The directory flag is computed from f_str, the full path, while the stored file uses
      // aa.pathInDbFormat and aa.diskId.
      Tabbles_decl.ctInDbFormat result = Tabbles_decl.ctInDbFormat.NewCtFile(new Tabbles_decl.fileInDbFormat(aa.pathInDbFormat, aa.diskId, DirectoryChecker.directoryExists(this.f_str)));
      return result;
    }

  }

  [Serializable]
  internal class PathToOptionalCtMapper : FSharpFunc<string, FSharpOption<Tabbles_decl.ctInDbFormat>>
  {
    internal PathToOptionalCtMapper()
    {
    }

    /// <summary>
    /// Maps one full path to an optional ctInDbFormat. maybeGetDiskIdAndPartialPathOfFullPath gives
    /// an optional disk id and partial path, and propagaNone combines it with the mapper built for
    /// the same f_str.
    /// </summary>
    public override FSharpOption<Tabbles_decl.ctInDbFormat> Invoke(string f_str)
    {
      FSharpOption<Tabbles_decl.ctInDbFormat> result = Misc.propagaNone<Misc.diskIdAndPathInDbFormat, Tabbles_decl.ctInDbFormat>(Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(f_str), new mainRec.FilePathToCtMapper(f_str));
      return result;
    }
  }

  [Serializable]
  internal class AkaToTabbleSelector : FSharpFunc<Misc.AkEntry, Tabbles_decl.phTabble>
  {
    internal AkaToTabbleSelector()
    {
    }

    /// <summary>
    /// Projects an AkEntry onto its tabble, so a list of menu entries becomes the phTabble list
    /// that the drop and delete calls take.
    /// </summary>
    public override Tabbles_decl.phTabble Invoke(Misc.AkEntry aka)
    {
      return aka.tabble;
    }
  }

  /// <summary>
  /// Click handler for paste: chooses between files on the system clipboard and tabbles held in
  /// Misc.clipboardTabbles.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class PasteFromClipboardHandler
  {
    public Tabbles_decl.userData uid;

    public FSharpList<Misc.AkEntry> akas;

    public Misc.tabble_menu_kind menuKind;

    public FSharpOption<BelmeVan.wnd_file_panel> filePanel;

    public FSharpFunc<Unit, Unit> cleanupCode;

    public PasteFromClipboardHandler(Tabbles_decl.userData uid, FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind menuKind, FSharpOption<BelmeVan.wnd_file_panel> filePanel, FSharpFunc<Unit, Unit> cleanupCode)
    {
      this.uid = uid;
      this.akas = akas;
      this.menuKind = menuKind;
      this.filePanel = filePanel;
      this.cleanupCode = cleanupCode;
    }

    internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
    {
      // The outer finally makes cleanupCode run on every path, including a failing CloseQuickDialog call or a
      // popup raised inside the catch.
      try
      {
        mainRec.CloseQuickDialog(this.menuKind, null);
        try
        {
          // A file drop list takes priority; when one is present, Misc.clipboardTabbles is not
          // looked at.
          if (System.Windows.Clipboard.ContainsData(DataFormats.FileDrop))
          {
            string[] strArrays = (string[])System.Windows.Clipboard.GetData(DataFormats.FileDrop);
            FSharpList<Tabbles_decl.ctInDbFormat> tailOrNull;
            FSharpFunc<string, FSharpOption<Tabbles_decl.ctInDbFormat>> fSharpFunc = new mainRec.PathToOptionalCtMapper();
            string[] item = strArrays;
            // Each dropped path becomes an optional entry, and ListUtils.selsom turns that list
            // into the list the branch below tests.
            FSharpList<FSharpOption<Tabbles_decl.ctInDbFormat>> fSharpOptions = ListModule.Map<string, FSharpOption<Tabbles_decl.ctInDbFormat>>(fSharpFunc, ArrayModule.ToList<string>(item));
            tailOrNull = ListUtils.selsom<Tabbles_decl.ctInDbFormat>(fSharpOptions);
            // A non-empty result goes to onCtsDroppedOnAtomsOrVicev with every tabble in akas as a
            // target. An empty result shows the disk-detached error popup and changes nothing.
            if (tailOrNull.TailOrNull != null)
            {
              mainRec.onCtsDroppedOnAtomsOrVicev(tailOrNull, ListModule.Map<Misc.AkEntry, Tabbles_decl.phTabble>(new mainRec.AkaToTabbleSelector(), this.akas), this.uid);
            }
            else
            {
              popup.showPopup2(BelmeVan.Resource1.error, BelmeVan.Resource1.diskDetachedOperationNotCompleted, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
            }
          }
          else if (Misc.clipboardTabbles.l.TailOrNull == null)
          {
            // When nothing was copied inside the app either, an info popup is shown, using the
            // error color.
            popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.the_clip_does_not_2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
          }
          else if (this.akas.TailOrNull != null)
          {
            if (this.akas.TailOrNull.TailOrNull == null)
            {
              Misc.AkEntry headOrDefault = this.akas.HeadOrDefault;
              // Tag 1 of clipboardTabbles.cm maps to CmMove; every other tag maps to CmCopy.
              Misc.copyOrMove copyOrMove = (Misc.clipboardTabbles.cm.Tag == 1 ? Misc.copyOrMove.CmMove : Misc.copyOrMove.CmCopy);
              mainRec.onAksDroppedOnAk(headOrDefault.tabble, Misc.clipboardTabbles.l, copyOrMove, this.uid);
              // After a paste from the file panel, its selection list sas is emptied and the
              // highlight of all its tabbles is redrawn from that empty list.
              if (this.filePanel != null)
              {
                BelmeVan.wnd_file_panel panel = this.filePanel.Value;
                panel.sas = FSharpList<BelmeVan.ActiveTabbleEntry>.Empty;
                MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<BelmeVan.ActiveTabbleEntry>.Empty, false, panel);
              }
            }
            else
            {
              popup.showPopup2(BelmeVan.Resource1.error, BelmeVan.Resource1.cannotPasteTabbleInto, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<Tabbles_decl.phTag>.Empty);
            }
          }
          else
          {
            Tabbles_decl.fail2<Unit>("9jkss:-NHgds");
          }
        }
        catch (Exception)
        {
          // Any exception thrown in the branches above, including in the drop functions, ends here
          // as the clip_invalid popup rather than leaving the handler.
          popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.clip_invalid, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
        }
      }
      finally
      {
        this.cleanupCode.Invoke(null);
      }
    }

  }

  /// <summary>
  /// Same subscribe step as AddClickHandlerFunc, bound to its own MenuItem.
  /// </summary>
  [Serializable]
  internal class AddClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem menuItem;

    internal AddClickSubscriber(MenuItem menuItem)
    {
      this.menuItem = menuItem;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.menuItem.Click += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Unsubscribes eventDelegate from menuItem.Click; only a delegate equal to a subscribed one is
  /// removed.
  /// </summary>
  [Serializable]
  internal class RemoveClickSubscriber : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem menuItem;

    internal RemoveClickSubscriber(MenuItem menuItem)
    {
      this.menuItem = menuItem;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.menuItem.Click -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Same adapter as CallbackEventForwarder2: applies the stored curried callback to the sender and
  /// the event args.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class SenderEventForwarder
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    public SenderEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  [Serializable]
  internal class CallbackToSenderHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal CallbackToSenderHandlerConverter()
    {
    }

    /// <summary>
    /// Returns a fresh delegate on each call, so detaching must use the exact delegate returned
    /// here.
    /// </summary>
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      RoutedEventHandler routedEventHandler = new System.Windows.RoutedEventHandler(new mainRec.SenderEventForwarder(callback).Invoke);
      return routedEventHandler;
    }

  }
  /// <summary>
  /// Same projection as AkaToTabbleSelector, used here by the delete handler.
  /// </summary>
  [Serializable]
  internal class AkaToTabbleSelectorAlt : FSharpFunc<Misc.AkEntry, Tabbles_decl.phTabble>
  {
    internal AkaToTabbleSelectorAlt()
    {
    }

    public override Tabbles_decl.phTabble Invoke(Misc.AkEntry aka)
    {
      return aka.tabble;
    }
  }

  /// <summary>
  /// Empties the file panel's selection list when there is a panel; a None panel (null) makes this
  /// a no-op. Unlike the paste path, it does not redraw the tabbles' appearance.
  /// </summary>
  [Serializable]
  internal class ClearFilePanelSelection : FSharpFunc<Unit, Unit>
  {
    public FSharpOption<BelmeVan.wnd_file_panel> filePanel;

    internal ClearFilePanelSelection(FSharpOption<BelmeVan.wnd_file_panel> filePanel)
    {
      this.filePanel = filePanel;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      if (this.filePanel != null)
      {
        FSharpOption<BelmeVan.wnd_file_panel> fSharpOption = this.filePanel;
        fSharpOption.Value.sas = FSharpList<BelmeVan.ActiveTabbleEntry>.Empty;
        return null;
      }
      else
      {
        return null;
      }
    }
  }

  /// <summary>
  /// Click handler for delete, holding the same context as the paste handler.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class DeleteTabblesHandler
  {
    public Tabbles_decl.userData uid;

    public FSharpList<Misc.AkEntry> akas;

    public Misc.tabble_menu_kind menuKind;

    public FSharpOption<BelmeVan.wnd_file_panel> filePanel;

    public FSharpFunc<Unit, Unit> cleanupCode;

    public DeleteTabblesHandler(Tabbles_decl.userData uid, FSharpList<Misc.AkEntry> akas, Misc.tabble_menu_kind menuKind, FSharpOption<BelmeVan.wnd_file_panel> filePanel, FSharpFunc<Unit, Unit> cleanupCode)
    {
      this.uid = uid;
      this.akas = akas;
      this.menuKind = menuKind;
      this.filePanel = filePanel;
      this.cleanupCode = cleanupCode;
    }

    /// <summary>
    /// Deletes every tag in akas after confirmation. CloseQuickDialog runs first, as it does in the paste and
    /// rename handlers.
    /// </summary>
    internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
    {
      mainRec.CloseQuickDialog(this.menuKind, null);
      // The delete call takes phTabble values, so akas is projected first. ClearFilePanelSelection
      // is passed along for the delete routine to call.
      FSharpList<Tabbles_decl.phTabble> map = ListModule.Map<Misc.AkEntry, Tabbles_decl.phTabble>(new mainRec.AkaToTabbleSelectorAlt(), this.akas);
      FSharpFunc<Unit, Unit> fSharpFunc = new mainRec.ClearFilePanelSelection(this.filePanel);
      mainRec.deleteTabblesWithConfirmationAndUpdatePanels(this.filePanel, fSharpFunc, map, this.uid);
      // cleanupCode is not in a finally block here, so it runs only when the delete call returns
      // normally.
      this.cleanupCode.Invoke(null);
    }

  }

  /// <summary>
  /// Another subscribe function for MenuItem.Click, with the same shape as the others.
  /// </summary>
  [Serializable]
  internal class AddClickAttacher : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem menuItem;

    internal AddClickAttacher(MenuItem menuItem)
    {
      this.menuItem = menuItem;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.menuItem.Click += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Detaching counterpart of AddClickAttacher; it needs the same delegate instance that was
  /// attached.
  /// </summary>
  [Serializable]
  internal class RemoveClickDetacher : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem menuItem;

    internal RemoveClickDetacher(MenuItem menuItem)
    {
      this.menuItem = menuItem;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.menuItem.Click -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Curried-callback adapter used by CallbackToEventHandlerConverter.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class CallbackEventRelay
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    public CallbackEventRelay(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  [Serializable]
  internal class CallbackToEventHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
  {
    internal CallbackToEventHandlerConverter()
    {
    }

    /// <summary>
    /// Each call builds a new CallbackEventRelay and a new delegate around it.
    /// </summary>
    public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      RoutedEventHandler routedEventHandler = new System.Windows.RoutedEventHandler(new mainRec.CallbackEventRelay(callback).Invoke);
      return routedEventHandler;
    }

  }

  /// <summary>
  /// Click handler for rename; targetAka is the single entry to rename.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class RenameTabbleHandler
  {
    public Tabbles_decl.userData uid;

    public Misc.tabble_menu_kind menuKind;

    public FSharpOption<BelmeVan.wnd_file_panel> filePanel;

    public FSharpFunc<Unit, Unit> cleanupCode;

    public Misc.AkEntry targetAka;

    public RenameTabbleHandler(Tabbles_decl.userData uid, Misc.tabble_menu_kind menuKind, FSharpOption<BelmeVan.wnd_file_panel> filePanel, FSharpFunc<Unit, Unit> cleanupCode, Misc.AkEntry targetAka)
    {
      this.uid = uid;
      this.menuKind = menuKind;
      this.filePanel = filePanel;
      this.cleanupCode = cleanupCode;
      this.targetAka = targetAka;
    }

    internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
    {
      mainRec.CloseQuickDialog(this.menuKind, null);
      // The rename dialog also receives the optional file panel, with wnd_file_panel as its type
      // argument.
      mainRec.uiRenameTabbleWithDialog<BelmeVan.wnd_file_panel>(this.targetAka, this.filePanel, this.uid);
      // As in delete, cleanupCode is skipped if the rename call throws.
      this.cleanupCode.Invoke(null);
    }

  }

  /// <summary>
  /// Subscribe function for the rename item's Click event.
  /// </summary>
  [Serializable]
  internal class AddClickListener : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem menuItem;

    internal AddClickListener(MenuItem menuItem)
    {
      this.menuItem = menuItem;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.menuItem.Click += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Unsubscribe counterpart of AddClickListener.
  /// </summary>
  [Serializable]
  internal class RemoveClickListener : FSharpFunc<RoutedEventHandler, Unit>
  {
    public MenuItem menuItem;

    internal RemoveClickListener(MenuItem menuItem)
    {
      this.menuItem = menuItem;
    }

    public override Unit Invoke(RoutedEventHandler eventDelegate)
    {
      this.menuItem.Click -= eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Last curried-callback adapter; it forwards the sender and the event args in one InvokeFast
  /// call, like the others.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Closure)]
  [Serializable]
  internal sealed class CallbackEventBridge
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

    public CallbackEventBridge(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, System.Windows.RoutedEventArgs e)
    {
      FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }
}
