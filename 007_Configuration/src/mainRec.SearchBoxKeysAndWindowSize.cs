/*
 * Wires a file panel window to clipboard commands, keyboard and mouse input, the search box and
 * window resizing. Copy and move actions run their clipboard update inside Tabbles_decl.critSec
 * and then show a popup with the number of selected entries; the move path fills the shared
 * clipboardTabbles.l and clipboardTabbles.cm. Key handlers turn WPF key events into calls on
 * mainRec, and the search handler may replace FilePanel.ats and reset FilePanel.curPage before
 * rebuilding. The attacher, detacher and factory classes let F# event plumbing add, remove and
 * wrap curried callbacks as WPF delegates. The size handler keeps mainSplit1.g_size_file_panel up
 * to date.
 */
using System;
using System.Globalization;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using BelmeVan;
using static Tabbles_decl;
using static Misc;
using WinForms = System.Windows.Forms;

public static partial class mainRec
{
  internal partial class CopyNoticeAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
  {
    /// <summary>
    /// Runs CopySelectionToClipboardAction under critSec first, then shows the info popup with {N}
    /// replaced by FilePanel.sas.Length, formatted with the invariant culture. With three selected
    /// entries the text gets "3"; there are no popup buttons and no tags.
    /// </summary>
    public override Unit Invoke(Unit unitVar0)
    {
      Tabbles_decl.critSec<Unit>(new mainRec.CopySelectionToClipboardAction(FilePanel));
      popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.nTabblesCopiedToClipboard.Replace("{N}", Convert.ToString(FilePanel.sas.Length, CultureInfo.InvariantCulture)), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, popupColor.PopupColorNormal, null, FSharpList<phTag>.Empty);
      return null;
    }
  }

  /// <summary>
  /// Converts one selected entry into the akAndParent shape the clipboard list holds: its sa_ak
  /// together with the parent and data of its sa_ist.
  /// </summary>
  [Serializable]
  internal class SaToAkAndParentMapper2 : FSharpFunc<BelmeVan.ActiveTabbleEntry, akAndParent>
  {
    internal SaToAkAndParentMapper2()
    {
    }
    public override akAndParent Invoke(BelmeVan.ActiveTabbleEntry sa)
    {
      return new akAndParent(sa.sa_ak, sa.sa_ist.istParent, sa.sa_ist.ist_dat);
    }
  }

  /// <summary>
  /// Records the panel's current selection in clipboardTabbles as a move, for MoveNoticeAction to
  /// run under critSec.
  /// </summary>
  [Serializable]
  internal class StoreClipboardMoveSelection : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel FilePanel;

    internal StoreClipboardMoveSelection(BelmeVan.wnd_file_panel FilePanel)
    {
      this.FilePanel = FilePanel;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // The mapped list keeps the order of FilePanel.sas, and an empty selection gives an empty
      // list. The list is stored before cm is set to ComMove.
      clipboardTabbles.l = Microsoft.FSharp.Collections.ListModule.Map<BelmeVan.ActiveTabbleEntry, akAndParent>(new mainRec.SaToAkAndParentMapper2(), FilePanel.sas);
      clipboardTabbles.cm = clipboardTabbles.copyOrMove.ComMove;
      return null;
    }
  }

  /// <summary>
  /// Move counterpart of CopyNoticeAction: the selection is stored under critSec before the count
  /// popup is shown, so the popup reports the same sas length that was just stored.
  /// </summary>
  [Serializable]
  internal class MoveNoticeAction : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel FilePanel;

    internal MoveNoticeAction(BelmeVan.wnd_file_panel FilePanel)
    {
      this.FilePanel = FilePanel;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      Tabbles_decl.critSec<Unit>(new mainRec.StoreClipboardMoveSelection(FilePanel));
      popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.nTabblesCopiedToClipboard.Replace("{N}", Convert.ToString(FilePanel.sas.Length, CultureInfo.InvariantCulture)), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, popupColor.PopupColorNormal, null, FSharpList<phTag>.Empty);
      return null;
    }
  }

  /// <summary>
  /// Four-argument optimized closure that passes the quick dialog result, its window, the optional
  /// panel and the user data straight to continueAfterQuickOpen, with no other work.
  /// </summary>
  [Serializable]
  internal class QuickOpenContinuation2 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpRef<quick_dialog_result>, wnd_quick_combine, FSharpOption<wnd_file_panel>, userData, Unit>
  {
    internal QuickOpenContinuation2()
    {
    }
    public override Unit Invoke(FSharpRef<quick_dialog_result> result, wnd_quick_combine wnd, FSharpOption<wnd_file_panel> mfp, userData uid)
    {
      mainRec.continueAfterQuickOpen(result, wnd, mfp, uid);
      return null;
    }
  }

  /// <summary>
  /// Deferred full rebuild of the captured panel: the tree rebuild is forced with AopAmpiezza,
  /// files are recalculated, and the flag is passed as true.
  /// </summary>
  [Serializable]
  internal class RebuildFilePanelAction2 : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel FilePanel;

    internal RebuildFilePanelAction2(BelmeVan.wnd_file_panel FilePanel)
    {
      this.FilePanel = FilePanel;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      mainRec.rebuildFilePanel(forceRebuildTree.NewForceRebuildTreeYes(ampiezzaOProfondità.AopAmpiezza), file_panel_rebuild_option.Fpr_recalc_files_yes, true, FilePanel, null);
      return null;
    }
  }
  /// <summary>
  /// KeyDown handler for the file panel. Ctrl+V, Down and Up are handled here, and every other key
  /// goes to HandleEnterAndCopyGestures together with the gestures it checks.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class FilePanelKeyDownRouter
  {
    public BelmeVan.wnd_file_panel FilePanel;

    public userData uid;

    public FilePanelKeyDownRouter(BelmeVan.wnd_file_panel FilePanel, userData uid)
    {
      this.FilePanel = FilePanel;
      this.uid = uid;
    }

    internal void Invoke(object sender, System.Windows.Input.KeyEventArgs e)
    {
      // The gestures are built again on each key event. KeyGesture.Matches compares both the key
      // and the current modifier state, so Shift+Down matches neither downKey nor upKey and falls
      // through to the last branch.
      KeyGesture ctrlV = new KeyGesture(Key.V, ModifierKeys.Control);
      KeyGesture ctrlC = new KeyGesture(Key.C, ModifierKeys.Control);
      KeyGesture ctrlX = new KeyGesture(Key.X, ModifierKeys.Control);
      KeyGesture downKey = new KeyGesture(Key.Down);
      KeyGesture enterKey = new KeyGesture(Key.Enter);
      KeyGesture upKey = new KeyGesture(Key.Up);
      KeyGesture ctrlF = new KeyGesture(Key.F, ModifierKeys.Control);
      KeyGesture ctrlE = new KeyGesture(Key.E, ModifierKeys.Control);
      KeyGesture altD = new KeyGesture(Key.D, ModifierKeys.Alt);
      KeyGesture altA = new KeyGesture(Key.A, ModifierKeys.Alt);
      KeyGesture altV = new KeyGesture(Key.V, ModifierKeys.Alt);
      KeyGesture altC = new KeyGesture(Key.C, ModifierKeys.Alt);
      KeyGesture altN = new KeyGesture(Key.N, ModifierKeys.Alt);
      KeyGesture f5Key = new KeyGesture(Key.F5);
      KeyGesture f2Key = new KeyGesture(Key.F2);
      // Ctrl+V is tested before the arrow keys. Each key event runs at most one branch.
      if (ctrlV.Matches(null, e))
      {
        mainRec.PasteFromClipboard(FilePanel, uid, e, null);
      }
      else if (downKey.Matches(null, e))
      {
        mainRec.SelectNextItem(FilePanel, e, null);
      }
      else if (upKey.Matches(null, e))
      {
        mainRec.SelectPreviousItem(FilePanel, e, null);
      }
      else
      {
        // All remaining gestures are passed through, and the called method decides which one
        // matches. That includes Enter, Ctrl+C, Ctrl+X, Ctrl+F, Ctrl+E, the Alt letters, F5 and
        // F2.
        mainRec.HandleEnterAndCopyGestures(FilePanel, uid, e, ctrlC, ctrlX, enterKey, ctrlF, ctrlE, altD, altA, altV, altC, altN, f5Key, f2Key, null);
      }
    }
  }

  /// <summary>
  /// Subscribes a handler to the text box's PreviewKeyDown, which runs in the tunnelling phase
  /// before the box itself handles the key.
  /// </summary>
  [Serializable]
  internal class PreviewKeyDownAttacher : FSharpFunc<KeyEventHandler, Microsoft.FSharp.Core.Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public System.Windows.Controls.TextBox eventTarget;

    internal PreviewKeyDownAttacher(System.Windows.Controls.TextBox eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(KeyEventHandler eventDelegate)
    {
      ((System.Windows.UIElement)eventTarget).PreviewKeyDown += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Unsubscribes from PreviewKeyDown. Removal only takes effect for a delegate equal to the one
  /// added, such as the same KeyEventHandler instance.
  /// </summary>
  [Serializable]
  internal class PreviewKeyDownDetacher : FSharpFunc<KeyEventHandler, Microsoft.FSharp.Core.Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public System.Windows.Controls.TextBox eventTarget;

    internal PreviewKeyDownDetacher(System.Windows.Controls.TextBox eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(KeyEventHandler eventDelegate)
    {
      ((System.Windows.UIElement)eventTarget).PreviewKeyDown -= eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Adapts a curried F# callback (sender, then args) to the two-argument WPF KeyEventHandler
  /// signature.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class KeyEventCallbackInvoker
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback;

    public KeyEventCallbackInvoker(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, System.Windows.Input.KeyEventArgs e)
    {
      // InvokeFast applies both arguments in one call instead of building the partial application
      // first.
      FSharpFunc<object, KeyEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Each call wraps the callback in a new invoker and a new delegate, so two calls with the same
  /// callback give delegates that are not equal.
  /// </summary>
  [Serializable]
  internal class KeyEventHandlerFactory4 : FSharpFunc<FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>>, KeyEventHandler>
  {
    internal KeyEventHandlerFactory4()
    {
    }
    public override KeyEventHandler Invoke(FSharpFunc<object, FSharpFunc<KeyEventArgs, Unit>> callback)
    {
      return new KeyEventHandler(new mainRec.KeyEventCallbackInvoker(callback).Invoke);
    }
  }

  /// <summary>
  /// Holds everything activateSearchFp needs so it can run later through Misc.execInThread. The
  /// filter is not reset, the tree rebuild is not forced, and the flag is passed as true.
  /// </summary>
  [Serializable]
  internal class ActivateSearchPanelAction : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BelmeVan.wnd_file_panel FilePanel;

    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public userData uid;

    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public phTabble Tabble;

    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public HtwaHandle htwa;

    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public initTabbleElementData ElementData;

    internal ActivateSearchPanelAction(BelmeVan.wnd_file_panel FilePanel, userData uid, phTabble Tabble, HtwaHandle htwa, initTabbleElementData ElementData)
    {
      this.FilePanel = FilePanel;
      this.uid = uid;
      this.Tabble = Tabble;
      this.htwa = htwa;
      this.ElementData = ElementData;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      mainRec.activateSearchFp(Tabble, htwa, true, FilePanel, null, reset_file_filter.Rf_do_not_reset_filter, forceRebuildTree.ForceRebuildTreeNo, uid, ElementData);
      return null;
    }
  }

  /// <summary>
  /// Predicate over active tabbles. It is true when the entry's at_ak equals the user's workspace
  /// tabble under F# generic (structural) equality.
  /// </summary>
  [Serializable]
  internal class MatchesWorkspaceTabble : FSharpFunc<activeTabbleAndData, bool>
  {
    public userData uid;

    internal MatchesWorkspaceTabble(userData uid)
    {
      this.uid = uid;
    }

    public override bool Invoke(activeTabbleAndData at)
    {
      phTabble atdAk = at.atdAt.at_ak;
      phTabble udWorkspaceTabble = this.uid.udWorkspaceTabble;
      return atdAk.Equals(udWorkspaceTabble, LanguagePrimitives.GenericEqualityComparer) == true;
    }
  }
  /// <summary>
  /// PreviewKeyDown logic for the search box: Ctrl+Enter opens the user's IsTagged tabble, and
  /// plain Enter applies the search.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class SearchKeyDownHandler
  {
    public BelmeVan.wnd_file_panel FilePanel;

    public userData uid;

    public SearchKeyDownHandler(BelmeVan.wnd_file_panel FilePanel, userData uid)
    {
      this.FilePanel = FilePanel;
      this.uid = uid;
    }

    internal void Invoke(object sender, System.Windows.Input.KeyEventArgs e)
    {
      KeyGesture ctrlEnter = new KeyGesture(Key.Enter, ModifierKeys.Control);

      KeyGesture enterKey = new KeyGesture(Key.Enter);
      if (ctrlEnter.Matches(null, e))
      {
        // The IsTagged tabble is keyed by uid.udUid and starts from the ground floor with no
        // htwagf value.
        phTabble ak = phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged(uid.udUid));
        HtwaHandle htwa = Tabbles_decl.HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none);
        FSharpOption<string> tabblePassword = FSharpOption<string>.Some("--istagged");
        color colorInDialog = uid.udColorGeneric;
        FSharpOption<string> dialogUserExec = FSharpOption<string>.Some(uid.udUserName);

        // The display name comes from a second IsTagged tabble built from the same udUid, so it
        // names the same tabble as ak.
        initTabbleElementData dat = new initTabbleElementData(Misc.stringOfAkForTabble(whatNameForFolderTabble.WhatNameForFolderTabble_readableName, phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged(uid.udUid))), tabblePassword, false, true, colorInDialog, false, dialogUserExec, false);
        // The activation runs through execInThread and not inline. The key is marked handled right
        // after the work is queued.
        Misc.execInThread.Invoke(new mainRec.ActivateSearchPanelAction(FilePanel, uid, ak, htwa, dat));
        e.Handled = true;
      }
      else if (enterKey.Matches(null, e))
      {
        // Handled is set before the branch, so the text box never sees a plain Enter, whichever
        // path follows.
        e.Handled = true;
        // Exists scans FilePanel.ats and stops at the first entry equal to the workspace tabble.
        // An empty ats gives false.
        if (SeqModule.Exists<activeTabbleAndData>(new mainRec.MatchesWorkspaceTabble(uid), FilePanel.ats))
        {
          // ats is replaced by a one-element list holding the IsTagged tabble, so every previous
          // active tabble, the workspace one included, is dropped.
          FilePanel.ats =
            FSharpList<activeTabbleAndData>.Cons(
              new activeTabbleAndData(
                new active_tabble(phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged(uid.udUid)), HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none)),
                                      new initTabbleElementData(Misc.stringOfAkForTabble(whatNameForFolderTabble.WhatNameForFolderTabble_readableName, phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged(uid.udUid))), FSharpOption<string>.Some("--istagged"), false, true, uid.udColorGeneric, false, FSharpOption<string>.Some(uid.udUserName), false)), FSharpList<activeTabbleAndData>.Empty);
          // The page is reset before the rebuild so that results start from the first page.
          FilePanel.curPage = 0;
          animateAddressBarAndRebuildFileWindow(forceRebuildTree.ForceRebuildTreeNo, FilePanel, null, uid);
        }
        else
        {
          // Without the workspace tabble the active set is kept and only the file list is
          // recalculated. The black foreground overrides any hint colour still on the box.
          FilePanel.curPage = 0;
          FilePanel.txt_search.Foreground = Misc.gBlack;
          mainRec.rebuildFilePanel(forceRebuildTree.ForceRebuildTreeNo, file_panel_rebuild_option.Fpr_recalc_files_yes, true, FilePanel, null);
        }
      }
    }
  }

  /// <summary>
  /// The search box takes the focus: its hint (textbox_set_default_text_fp) leaves it, so what is
  /// typed is the whole filter.
  /// </summary>
  internal sealed class SearchHintRemover
  {
    public BelmeVan.wnd_file_panel FilePanel;

    public SearchHintRemover(BelmeVan.wnd_file_panel FilePanel)
    {
      this.FilePanel = FilePanel;
    }

    internal void Invoke(object sender, KeyboardFocusChangedEventArgs e)
    {
      // The text is cleared only when it equals the hint resource exactly. Any other text, even an
      // empty box, is left as it is, and a typed query identical to the hint would be cleared too.
      if (FilePanel.txt_search.Text == BelmeVan.Resource1.search_tabbles_2)
      {
        FilePanel.txt_search.Text = "";
        FilePanel.txt_search.Foreground = Misc.gBlack;
      }
    }
  }

  /// <summary>
  /// Subscribes a handler to MouseLeftButtonDown on the grid.
  /// </summary>
  [Serializable]
  internal class MouseLeftButtonDownAttacher : FSharpFunc<MouseButtonEventHandler, Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public System.Windows.Controls.Grid eventTarget;

    internal MouseLeftButtonDownAttacher(System.Windows.Controls.Grid eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(MouseButtonEventHandler eventDelegate)
    {
      ((System.Windows.UIElement)eventTarget).MouseLeftButtonDown += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Unsubscribes from MouseLeftButtonDown on the grid. As with the key detacher, only an equal
  /// delegate is removed.
  /// </summary>
  [Serializable]
  internal class MouseLeftButtonDownDetacher : FSharpFunc<MouseButtonEventHandler, Microsoft.FSharp.Core.Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public System.Windows.Controls.Grid eventTarget;

    internal MouseLeftButtonDownDetacher(System.Windows.Controls.Grid eventTarget)
    {
      this.eventTarget = eventTarget;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(MouseButtonEventHandler eventDelegate)
    {
      ((System.Windows.UIElement)eventTarget).MouseLeftButtonDown -= eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Adapts a curried F# mouse callback to the WPF MouseButtonEventHandler signature, applying
  /// sender and args in one InvokeFast call.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class MouseButtonCallbackInvoker5
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

    public MouseButtonCallbackInvoker5(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Produces a fresh MouseButtonEventHandler around a new invoker on each call.
  /// </summary>
  [Serializable]
  internal class MouseButtonHandlerFactory10 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
  {
    internal MouseButtonHandlerFactory10()
    {
    }
    public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
    {
      return new MouseButtonEventHandler(new mainRec.MouseButtonCallbackInvoker5(callback).Invoke);
    }
  }
  /// <summary>
  /// Grid left-click handler that forwards to OnFilePanelMouseLeftButtonDown.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class MouseLeftButtonHandler
  {
    public BelmeVan.wnd_file_panel FilePanel;

    public MouseLeftButtonHandler(BelmeVan.wnd_file_panel FilePanel)
    {
      this.FilePanel = FilePanel;
    }

    internal void Invoke(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      mainRec.OnFilePanelMouseLeftButtonDown(FilePanel, e);
      // Marking the event handled after the call stops the routed event from reaching ancestor
      // handlers, except those registered to receive handled events too.
      e.Handled = true;
    }
  }

  /// <summary>
  /// Subscribes a handler to the panel's SizeChanged event, through its FrameworkElement base.
  /// </summary>
  [Serializable]
  internal class SizeChangedAttacher : FSharpFunc<SizeChangedEventHandler, Microsoft.FSharp.Core.Unit>
  {
    public BelmeVan.wnd_file_panel FilePanel;

    internal SizeChangedAttacher(BelmeVan.wnd_file_panel FilePanel)
    {
      this.FilePanel = FilePanel;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(SizeChangedEventHandler eventDelegate)
    {
      ((System.Windows.FrameworkElement)FilePanel).SizeChanged += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Unsubscribes from the panel's SizeChanged event.
  /// </summary>
  [Serializable]
  internal class SizeChangedDetacher : FSharpFunc<SizeChangedEventHandler, Microsoft.FSharp.Core.Unit>
  {
    public BelmeVan.wnd_file_panel FilePanel;

    internal SizeChangedDetacher(BelmeVan.wnd_file_panel FilePanel)
    {
      this.FilePanel = FilePanel;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(SizeChangedEventHandler eventDelegate)
    {
      ((System.Windows.FrameworkElement)FilePanel).SizeChanged -= eventDelegate;
      return null;
    }
  }
  /// <summary>
  /// Adapts a curried F# size callback to SizeChangedEventHandler with a single InvokeFast call.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class SizeChangedCallbackInvoker
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, FSharpFunc<SizeChangedEventArgs, Unit>> callback;

    public SizeChangedCallbackInvoker(FSharpFunc<object, FSharpFunc<SizeChangedEventArgs, Unit>> callback)
    {
      this.callback = callback;
    }

    internal void Invoke(object sender, System.Windows.SizeChangedEventArgs e)
    {
      FSharpFunc<object, SizeChangedEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
    }
  }

  /// <summary>
  /// Wraps the size callback in a new invoker and delegate on each call.
  /// </summary>
  [Serializable]
  internal class SizeChangedHandlerFactory3 : FSharpFunc<FSharpFunc<object, FSharpFunc<SizeChangedEventArgs, Unit>>, SizeChangedEventHandler>
  {
    internal SizeChangedHandlerFactory3()
    {
    }
    public override SizeChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<SizeChangedEventArgs, Unit>> callback)
    {
      return new SizeChangedEventHandler(new mainRec.SizeChangedCallbackInvoker(callback).Invoke);
    }
  }
  /// <summary>
  /// Stores the panel's size for later use, but only while the window is in its normal (restored)
  /// state.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class WindowSizeChangedHandler
  {
    public BelmeVan.wnd_file_panel FilePanel;

    public WindowSizeChangedHandler(BelmeVan.wnd_file_panel FilePanel)
    {
      this.FilePanel = FilePanel;
    }

    internal void Invoke(object sender, System.Windows.SizeChangedEventArgs e)
    {
      // Maximized and minimized sizes are skipped, so the stored value keeps the last restored
      // size.
      if (((System.Windows.Window)FilePanel).WindowState != WindowState.Normal)
      {
        return;
      }
      // Each side is clamped to a minimum of 400 wide and 300 high. For example, 350 by 500 is
      // stored as 400 by 500, and 900 by 200 as 900 by 300.
      mainSplit1.g_size_file_panel = new System.Windows.Size(Math.Max(400.0, ((System.Windows.FrameworkElement)FilePanel).ActualWidth), Math.Max(300.0, ((System.Windows.FrameworkElement)FilePanel).ActualHeight));
    }
  }

  /// <summary>
  /// Subscribes a handler to the panel window's LocationChanged event.
  /// </summary>
  [Serializable]
  internal class LocationChangedAttacher : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit>
  {
    public BelmeVan.wnd_file_panel FilePanel;

    internal LocationChangedAttacher(BelmeVan.wnd_file_panel FilePanel)
    {
      this.FilePanel = FilePanel;
    }

    public override Microsoft.FSharp.Core.Unit Invoke(EventHandler eventDelegate)
    {
      ((System.Windows.Window)FilePanel).LocationChanged += eventDelegate;
      return null;
    }
  }

  [Serializable]
  internal partial class UnhookLocationChanged : FSharpFunc<EventHandler, Microsoft.FSharp.Core.Unit>
  {
    /// <summary>
    /// The panel whose LocationChanged subscription this class removes.
    /// </summary>
    public BelmeVan.wnd_file_panel FilePanel;
  }
}
