/*
 * Handles input and visual feedback for the quick tabble selector dialog, builds tree view items
 * for the file panel trees, and reacts to clicks on tabbles in the combinable-children menu. Key
 * presses in the selector's text box open a tabble creation dialog, confirm, cancel or move the
 * selection. The two animation methods fly a temporary copy of a tabble across the selector's
 * overlay canvas, and completion handlers tied to the Top animation do the follow-up work. The
 * tree-item builders create the tabble visual first and then hand closures to the dispatcher.
 * These closures build the item and attach it to a parent or to the panel's root. The click
 * handler reads and changes the file panel's active tabble set, fp.ats.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;
using Xceed.Wpf.Toolkit;
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using System.Web;
using System.Windows.Threading;
using static Tabbles_decl;

public static partial class mainRec
{
  [CompilationArgumentCounts(new int[] {1, 1, 1, 1, 1, 1, 1, 1, 1})]
  public static void onTextBoxKeyDownQuick(KeyEventArgs ea, uc_quick_tabble_selector ts, bool allow_folder_tabbles, bool allow_extension_tabbles, Window wnd, FSharpFunc<Unit, Unit> closeDialogAndExecuteMainAction, arrange_mode_quick_dialog arm, FSharpFunc<Unit, Unit> on_esc_pressed, userData uid) {
    // Alt+N and Ctrl+N both open the creation dialog; each gesture is compared only against this
    // key event, with no target element.
    KeyGesture alt_n = new KeyGesture(Key.N, ModifierKeys.Alt), control_n = new KeyGesture(Key.N, ModifierKeys.Control);
    if (alt_n.Matches(null, ea) || control_n.Matches(null, ea)) {
      FSharpOption<string> prefillName;
      // The text is trimmed, so whitespace-only input gives None and the dialog opens without a
      // suggested name, while "  Docs " prefills "Docs".
      String trimmed = ((TextBox) ts.txt_tabble).Text.Trim();
      if (String.Equals(trimmed, "")) {
        prefillName = null;
      }
      else {
        prefillName = FSharpOption<string>.Some(trimmed);
      }
      // The creation dialog always receives the global hide flag for the file name pattern, and
      // the event is marked handled so the text box never inserts the typed N.
      mainRec.ui_create_tabble_on_the_fly(mainSplit2.gHideFileNamePatternToCreateRule, prefillName, ts, wnd, arm, uid);
      ((RoutedEventArgs) ea).Handled = true;
    }
    else if (ea.Key == Key.Return) {
      // Enter leaves the Handled flag to the delegated method; the trailing null fills its last
      // argument.
      mainRec.HandleQuickSelectorEnter(ea, ts, allow_folder_tabbles, allow_extension_tabbles, wnd, closeDialogAndExecuteMainAction, arm, uid, null);
    }
    else if (ea.Key == Key.Escape) {
      // Escape only runs the caller's callback and does not mark the event handled here.
      on_esc_pressed.Invoke(null);
    }
    else if (ea.Key == Key.Down) {
      // Down is delegated with the arrange mode, because flat and category layouts navigate
      // differently.
      mainRec.NavigateQuickSelectorNext(ea, ts, arm, null);
    }
    else if (ea.Key == Key.Up) {
      // In flat mode Up moves the list selection back by one and does not wrap: from index 3 it
      // selects 2 and scrolls it into view, while at index 0 nothing changes.
      if (arm is arrange_mode_quick_dialog.AmqFlat) {
        if (((Selector) ts.lv_recent_tabbles).SelectedIndex > 0) {
          int newInd = ((Selector) ts.lv_recent_tabbles).SelectedIndex - 1;
          Object item_obj = (Object) (((CollectionView) ((ItemsControl) ts.lv_recent_tabbles).Items).GetItemAt(newInd));
          // The selection moves only if the item at the new index is a ucTabbleTree; the key is
          // still marked handled either way.
          ucTabbleTree coercedUT = (ucTabbleTree) (item_obj as ucTabbleTree);
          if (coercedUT != null) {
            ucTabbleTree e = (ucTabbleTree) coercedUT;
            int newInd2 = newInd;
            ((Selector) ts.lv_recent_tabbles).SelectedIndex = newInd2;
            ((FrameworkElement) e).BringIntoView();
          }
        }
      }
      else {
        // In category mode Up moves to the previous item of the tree.
        mainRec.SelectPreviousTreeItem(ts, null);
      }
      ((RoutedEventArgs) ea).Handled = true;
    }
  }

  [CompilationArgumentCounts(new int[] {1, 1, 1, 1, 1, 1})]
  public static void ui_create_tabble_on_the_fly(bool hideFileNamePattern, FSharpOption<string> prefillName, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm, userData uid) {
    {
      // The result handler captures the selector, window, arrange mode and user, so it has them
      // when the creation dialog reports its result.
      mainRec.CreateTabbleResultHandler clo = new mainRec.CreateTabbleResultHandler(ts, dialog_win, arm, uid);
      FSharpOption<Window> ownerOpt = FSharpOption<Window>.Some(dialog_win);
      // The quick dialog window is passed as owner, which makes the creation dialog its child
      // window.
      uiCreateNewTabbleWithDialog<Window>(hideFileNamePattern, prefillName, true, ownerOpt, uid, clo);
    }
  }

  /// <summary>
  /// Plays a 0.35 second fly-out for a tabble leaving the selected list: a copy moves from the
  /// clicked item toward the list or tree, fading to transparent, and the overlay is cleared when
  /// the Top animation completes.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1, 1, 1})]
  public static void animateTabbleRemovedFromQuickDialog(ucTabbleTree clicked_item, uc_quick_tabble_selector ts, arrange_mode_quick_dialog arm, userData uid) {
    // A separate copy with its own tabble element is built and placed on the overlay, so the
    // animation never moves the clicked item itself.
    ucTabbleTree copied_utt = new ucTabbleTree(clicked_item.m_ak_str, clicked_item.m_ak, what_canvas_to_put_tabble_into.Wctpti_dialog, labParentsForMoving.LpNotAvailable, clicked_item.mInitTabbleElementData);
    TabbleControl new_tbl_ctl = uiCreateTabbleElementOfAk<object>(clicked_item.m_ak, labParentsForMoving.LpNotAvailable, what_canvas_to_put_tabble_into.Wctpti_dialog, false, null, null, false, uid, clicked_item.mInitTabbleElementData);
    ((Decorator) copied_utt.border_icon).Child = ((UIElement) new_tbl_ctl.uiel);
    ((Panel) ts.canvas_overlay).Children.Add((UIElement) copied_utt);
    System.Windows.Point p_trgt;
    System.Windows.Point p_trgt_unborderd;
    if (arm is arrange_mode_quick_dialog.AmqFlat) {
      // The target is the left edge at half the height of the active view, mapped into overlay
      // coordinates; a 400-high list placed at overlay (10,50) gives (10,250).
      p_trgt_unborderd = new System.Windows.Point(0, ((FrameworkElement) ts.lv_recent_tabbles).ActualHeight * 0.5);
      p_trgt = ((UIElement) ts.lv_recent_tabbles).TranslatePoint(p_trgt_unborderd, (UIElement) ts.canvas_overlay);
    }
    else {
      p_trgt_unborderd = new System.Windows.Point(0, ((FrameworkElement) ts.tv_cats).ActualHeight * 0.5);
      p_trgt = ((UIElement) ts.tv_cats).TranslatePoint(p_trgt_unborderd, (UIElement) ts.canvas_overlay);
    }
    // The start point is the clicked item's origin point mapped into the overlay, so start and
    // target share one coordinate space.
    System.Windows.Point copied_utt_p = ((UIElement) clicked_item).TranslatePoint(Misc.p00, (UIElement) ts.canvas_overlay);
    Duration duration = new Duration(TimeSpan.FromSeconds(0.35));
    DoubleAnimation anim_Left = new DoubleAnimation();
    anim_Left.From = new Nullable<double>(copied_utt_p.X);
    anim_Left.To = new Nullable<double>(p_trgt.X);
    anim_Left.Duration = duration;
    // A DecelerationRatio of 1 spends the whole duration slowing down, so the copy starts fast and
    // eases into the target.
    anim_Left.DecelerationRatio = (double) 1.0F;
    ((UIElement) copied_utt).BeginAnimation(Canvas.LeftProperty, (AnimationTimeline) anim_Left);
    System.Windows.Media.Animation.DoubleAnimation anim_Top = new DoubleAnimation();
    anim_Top.From = new Nullable<double>(copied_utt_p.Y);
    anim_Top.To = new Nullable<double>(p_trgt.Y);
    anim_Top.Duration = duration;
    anim_Top.DecelerationRatio = (double) 1.0F;
    // The Completed event is assembled from add and remove closures wrapping anim_Top plus a
    // delegate factory, the form that F# event helpers expect.
    FSharpFunc<EventHandler, Unit> clo_Sub16 = new mainRec.AddAnimationCompletedHandler(anim_Top);
    FSharpFunc<EventHandler, Unit> clo_Sub17 = new mainRec.AnimationRemoveHandler(anim_Top);
    FSharpFunc<FSharpFunc<Object, FSharpFunc<EventArgs, Unit>>, EventHandler> clo_Sub18 = new mainRec.AnimationEventFactory();
    IDelegateEvent<EventHandler> anim_Top_Completed = RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(clo_Sub16, clo_Sub17, clo_Sub18);
    // Cleanup is attached only to the Top animation, and before it starts; Left, Top and opacity
    // share one duration, so they finish together.
    mainRec.OverlayClearHandler clo_Sub19 = new mainRec.OverlayClearHandler(ts);
    anim_Top_Completed.AddHandler(new EventHandler(clo_Sub19.Invoke));
    ((UIElement) copied_utt).BeginAnimation(Canvas.TopProperty, (AnimationTimeline) anim_Top);
    // With no From value, the opacity animates from the copy's current opacity down to 0.
    System.Windows.Media.Animation.DoubleAnimation anim_to_empty = new DoubleAnimation();
    anim_to_empty.To = new Nullable<double>(0.0);
    anim_to_empty.Duration = duration;
    ((UIElement) copied_utt).BeginAnimation(UIElement.OpacityProperty, (AnimationTimeline) anim_to_empty);
  }

  /// <summary>
  /// Plays a 0.2 second fly-in from the clicked element to the place of the newly added item,
  /// without fading; the real item stays hidden during the flight.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1, 1, 1, 1, 1})]
  public static void animateTabbleAddedToQuickDialog(UIElement clicked_item, phTabble akClicked, String akStrClicked, uc_quick_tabble_selector ts, ucTabbleTree new_item, userData uid) {
    ((UIElement) new_item).UpdateLayout();
    ucTabbleTree copied_utt = new ucTabbleTree(akStrClicked, akClicked, what_canvas_to_put_tabble_into.Wctpti_dialog, labParentsForMoving.LpNotAvailable, new_item.mInitTabbleElementData);
    TabbleControl new_tbl_ctl = uiCreateTabbleElementOfAk<object>(akClicked, labParentsForMoving.LpNotAvailable, what_canvas_to_put_tabble_into.Wctpti_dialog, false, null, null, false, uid, new_item.mInitTabbleElementData);
    ((Decorator) copied_utt.border_icon).Child = ((UIElement) new_tbl_ctl.uiel);
    ((Panel) ts.canvas_overlay).Children.Add((UIElement) copied_utt);
    System.Windows.Point p_trgt = ((UIElement) new_item).TranslatePoint(Misc.p00, (UIElement) ts.canvas_overlay);
    System.Windows.Point p_clicked = clicked_item.TranslatePoint(Misc.p00, (UIElement) ts.canvas_overlay);
    ((UIElement) new_item).Visibility = Visibility.Hidden;
    Duration duration = new Duration(TimeSpan.FromSeconds(0.2));
    DoubleAnimation anim_Left = new DoubleAnimation();
    anim_Left.From = new Nullable<double>(p_clicked.X);
    anim_Left.To = new Nullable<double>(p_trgt.X);
    anim_Left.Duration = duration;
    anim_Left.DecelerationRatio = (double) 1.0F;
    ((UIElement) copied_utt).BeginAnimation(Canvas.LeftProperty, (AnimationTimeline) anim_Left);
    System.Windows.Media.Animation.DoubleAnimation anim_Top = new DoubleAnimation();
    anim_Top.From = new Nullable<double>(p_clicked.Y);
    anim_Top.To = new Nullable<double>(p_trgt.Y);
    anim_Top.Duration = duration;
    anim_Top.DecelerationRatio = (double) 1.0F;
    // Same event wiring as in the removal animation, with the handler subscribed before the Top
    // animation begins.
    FSharpFunc<EventHandler, Unit> clo_Sub18 = new mainRec.AddAnimationCompletedHandlerCopy(anim_Top);
    FSharpFunc<EventHandler, Unit> clo_Sub19 = new mainRec.AddedAnimationRemoveHandler(anim_Top);
    FSharpFunc<FSharpFunc<Object, FSharpFunc<EventArgs, Unit>>, EventHandler> clo_Sub20 = new mainRec.AddedAnimationEventFactory();
    IDelegateEvent<EventHandler> anim_Top_Completed = RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(clo_Sub18, clo_Sub19, clo_Sub20);
    mainRec.AddedAnimationCompleted clo_Sub21 = new mainRec.AddedAnimationCompleted(ts, new_item, copied_utt);
    anim_Top_Completed.AddHandler(new EventHandler(clo_Sub21.Invoke));
    ((UIElement) copied_utt).BeginAnimation(Canvas.TopProperty, (AnimationTimeline) anim_Top);
  }

  /// <summary>
  /// Changes only the top margin and keeps the left, right and bottom values.
  /// </summary>
  internal static void SetTviTopMargin(TreeViewItem tvi, double marg) {
    ((FrameworkElement) tvi).Margin = new Thickness(((FrameworkElement) tvi).Margin.Left, marg, ((FrameworkElement) tvi).Margin.Right, ((FrameworkElement) tvi).Margin.Bottom);
  }

  /// <summary>
  /// Returns i plus the number of leading elements that do not sort after ak by name. Equal names
  /// are passed over, so ak goes after them. For i=0, list [a,c,e] and ak=d, the walk passes a and
  /// c and returns 2. An empty list returns i unchanged.
  /// </summary>
  internal static int FindSortedInsertIndex(int i, phTabble ak, FSharpList<phTabble> akL) {
    // A non-null TailOrNull marks a non-empty F# list cell, so the loop visits each element once.
    while (!(akL.TailOrNull == null))
      {
        FSharpList<phTabble> tail = akL.TailOrNull;
        int c = Misc.atom_comparison_by_name(ak, akL.HeadOrDefault);
        if (c < 0) {
          return i;
        }
        i = i + 1;
        akL = tail;
      }
    return i;
  }

  /// <summary>
  /// Builds a tree item for the file panel tree and returns it in every branch. It attaches the
  /// item under the given parent, or at the root either appended or placed by tabble.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1, 1, 1, 1, 1, 1, 1, 1, 1})]
  public static TreeViewItem uiCreateTviForFpanelTree(initTabbleElementData dat, DispatcherPriority dp, phTabble ak, FSharpList<phTabble> path, FSharpOption<TreeViewItem> parent, labParentsForMoving labParent, wnd_file_panel fp, Style tviStyle, bool insertInTail, userData uid) {
    {
      // The GUI check runs before any work is queued on the dispatcher.
      Tabbles_decl.verificaCheLaGuiNonSiaBloccata();
      // The tabble visual is built before the item-creation closure, which receives it ready-made.
      FrameworkElement border_tbl = mainSplit2.uiCreateTabbleNucleusForLowMemoryOfAk(dp, ak, false, uid, dat);
      TreeViewItem tvi = Tabbles_decl.gui2<TreeViewItem>(dp).Invoke(new mainRec.CreateTviOnUiThread(dat, dp, ak, path, parent, labParent, fp, tviStyle, uid, border_tbl));
      // With a parent, position within it is decided by AttachTviToParent from ak and
      // insertInTail; the root branches below are skipped.
      if (parent != null)
      {
        TreeViewItem parent2 = parent.Value;
        {
          mainRec.AttachTviToParent clo = new mainRec.AttachTviToParent(ak, insertInTail, tvi, parent2);
          Tabbles_decl.gui2<Unit>(dp).Invoke(clo);
        }
        return tvi;
      }
      // Without a parent, insertInTail appends to the panel's tree, otherwise InsertTreeItemAction
      // gets ak to choose the position.
      if (insertInTail)
      {
        {
          mainRec.AddItemAction clo_Sub19 = new mainRec.AddItemAction(fp, tvi);
          Tabbles_decl.gui2<Unit>(dp).Invoke(clo_Sub19);
        }
        return tvi;
      }
      else
      {
        mainRec.InsertTreeItemAction clo_Sub20 = new mainRec.InsertTreeItemAction(ak, fp, tvi);
        Tabbles_decl.gui2<Unit>(dp).Invoke(clo_Sub20);
        return tvi;
      }
    }
  }

  /// <summary>
  /// Same effect as SetTviTopMargin: only the top margin is replaced.
  /// </summary>
  internal static void SetTviTopMarginAlt(TreeViewItem tvi, double marg) {
    ((FrameworkElement) tvi).Margin = new Thickness(((FrameworkElement) tvi).Margin.Left, marg, ((FrameworkElement) tvi).Margin.Right, ((FrameworkElement) tvi).Margin.Bottom);
  }

  /// <summary>
  /// Builds a tree item for the combinable-children tree in two dispatcher calls: one creates a
  /// bare item, and the second configures and returns it. Between them, the tabble visual is
  /// created with combinableAspect.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1, 1, 1, 1, 1, 1, 1, 1, 1})]
  public static TreeViewItem uiCreateTviForCombinableChildrenTree(phTabble ak, initTabbleElementData dat, FSharpOption<TreeViewItem> parent, System.Windows.Controls.TreeView tv, labParentsForMoving labParent, Style tviStyle, Popup pop, wnd_file_panel fp, bool combinableAspect, userData uid) {
    {
      Tabbles_decl.verificaCheLaGuiNonSiaBloccata();
      // The header uses the readable-name form for folder tabbles and is computed once, before the
      // dispatcher calls.
      String header_text = Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, ak);
      TreeViewItem tvi = Tabbles_decl.RunOnDispatcher<object, TreeViewItem>(null, DispatcherPriority.Normal, new mainRec.CreateCombinableTvi());
      FrameworkElement border_tbl = mainSplit2.uiCreateTabbleNucleusForLowMemoryOfAk(DispatcherPriority.Normal, ak, combinableAspect, uid, dat);
      return Tabbles_decl.RunOnDispatcher<object, TreeViewItem>(null, DispatcherPriority.Normal, new mainRec.CombinableTviSetup(ak, dat, parent, tv, labParent, pop, fp, uid, header_text, tvi, border_tbl));
    }
  }

  [CompilationArgumentCounts(new int[] {1, 1, 1, 1, 1, 1, 1})]
  public static void uiQuickAddTabbleToSelectedListWhenListNotYetFilled(String tabble_name, phTabble ak, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog ccs, userData uid, initTabbleElementData dat) {
    // All arguments are captured in one closure and run at Normal dispatcher priority.
    mainRec.CreateQuickTabbleItem clo = new mainRec.CreateQuickTabbleItem(tabble_name, ak, ts, dialog_win, ccs, uid, dat);
    Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, clo);
  }

  [CompilationArgumentCounts(new int[] {1, 1, 1, 1, 1, 1, 1, 1, 1, 1})]
  public static void uiQuickAddTabbleToSelectedList(UIElement chosenKit, phTabble ak, String akStr, bool allow_folder_tabbles, bool allow_extension_tabbles, uc_quick_tabble_selector ts, Window dialog_win, arrange_mode_quick_dialog arm, userData uid, initTabbleElementData dat) {
    {
      // The chosen element, tabble, selector, window, mode, user and element data are captured and
      // run at Normal dispatcher priority.
      mainRec.AddQuickTabbleItem clo = new mainRec.AddQuickTabbleItem(chosenKit, ak, akStr, ts, dialog_win, arm, uid, dat);
      Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, clo);
    }
  }

  /// <summary>
  /// Handles a click on a tabble in the combinable-children menu. An active folder tabble removes
  /// its related tabbles and clears the selection, and any other active tabble is removed. An
  /// inactive folder is opened or reported as detached, and any other inactive tabble is searched
  /// or added.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1, 1, 1})]
  public static void cliccatoTabbleNelMenuCombinableChildren(wnd_file_panel fp, phTabble ak, ISelectableTabble ist, userData uid) {
    Tabbles_decl.verificaCheLaGuiNonSiaBloccata();
    bool folderAlreadyActive;
    phTabble ak2 = ak;
    // A folder tabble is a Pts whose set carries the PtsFolder tag; only then is fp.ats searched
    // for an entry matching its folder shortcut.
    if (ak2 is phTabble.Pts && ((phTabble.Pts) ak2).Item.Tag == physicalTabbleSet.Tags.PtsFolder)
    {
      logicalFolderShortcut target_root1 = ((physicalTabbleSet.PtsFolder) (((phTabble.Pts) ak2).Item)).Item;
      mainRec.FolderParentFilter clo_Sub49 = new mainRec.FolderParentFilter(target_root1);
      folderAlreadyActive = SeqModule.Exists<activeTabbleAndData>(clo_Sub49, fp.ats);
    }
    else
      folderAlreadyActive = false;

    if (folderAlreadyActive)
    {
      if (ak2 is phTabble.Pts && ((phTabble.Pts) ak2).Item.Tag == physicalTabbleSet.Tags.PtsFolder)
      {
        logicalFolderShortcut target_root1 = ((physicalTabbleSet.PtsFolder) (((phTabble.Pts) ak2).Item)).Item;
        // The related tabbles are gathered into a list, because remove_tabbles_from_atb takes a
        // list.
        mainRec.FolderChildTabbleSeq clo_Sub51 = new mainRec.FolderChildTabbleSeq(fp, target_root1, null, null, 0, null);
        FSharpList<phTabble> akLis = SeqModule.ToList<phTabble>(clo_Sub51);
        mainRec.remove_tabbles_from_atb(true, akLis, fp, uid);
        // The selection is emptied and every tabble's selected appearance is redrawn from the
        // empty list, so none stays highlighted.
        fp.sas = FSharpList<ActiveTabbleEntry>.Empty;
        MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<ActiveTabbleEntry>.Empty, false, fp);
        return;
      }
      // Reachable only if folderAlreadyActive were true for a non-folder tabble, which the first
      // test rules out.
      Tabbles_decl.fail2<Unit>("impossible, ruled out above 8fdej8j4e8j");
      return;
    }

    mainRec.MatchesTabble clo = new mainRec.MatchesTabble(ak);
    // When ak is already active, the selectable's own tabble is removed from the active set.
    if (SeqModule.Exists<activeTabbleAndData>(clo, fp.ats))
      mainRec.remove_tabbles_from_atb(false, FSharpList<phTabble>.Cons(ist.ist_ak, FSharpList<phTabble>.Empty), fp, uid);
    else
    {
      // The click point is read on the dispatcher and used as the visual origin when a folder is
      // entered or a tabble is placed.
      System.Windows.Point ak_pnt = Tabbles_decl.RunOnDispatcher<object, System.Windows.Point>(null, DispatcherPriority.Normal, new mainRec.ClickPointProvider(fp, ist));
      if (ak2 is phTabble.Pts && ((phTabble.Pts) ak2).Item.Tag == physicalTabbleSet.Tags.PtsFolder)
      {
        logicalFolderShortcut target_root1 = ((physicalTabbleSet.PtsFolder) (((phTabble.Pts) ak2).Item)).Item;
        FSharpOption<string> path_opt = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(target_root1.lfDiskId, target_root1.lfPathInDbFormat);
        // A None path means the folder's disk has no local path now; volume info then yields a
        // popup with the serial put in place of {S}, or a log line on failure.
        if (path_opt == null)
        {
          resultGetVolumeInfoOfDiskId result = DiskId.getVolumeInfoOfDiskId(target_root1.lfDiskId);
          if (result is resultGetVolumeInfoOfDiskId.RgviOk)
          {
            resultGetVolumeInfoOfDiskId.RgviOk result2 = (resultGetVolumeInfoOfDiskId.RgviOk) result;
            volumeInfo vi = result2.Item;
            String popup_str = Resource1.cannotOpenFolderOnDetachedDIsk2.Replace("{S}", vi.viVolumeSerial);
            popup.showPopup2(Resource1.error, popup_str, FSharpList<Tuple<String, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
          }
          else
          {
            resultGetVolumeInfoOfDiskId.RgviFail result2 = (resultGetVolumeInfoOfDiskId.RgviFail) result;
            Misc.myLog.printDisp.Invoke(result2.strDebug);
          }
        }
        else
        {
          mainRec.enterDirectory(path_opt.Value, fp, FSharpOption<System.Windows.Point>.Some(ak_pnt), uid);
        }
      }
      else
      {
        mainRec.MatchesUserData clo_Sub52 = new mainRec.MatchesUserData(uid);
        // A search starts only when fp.ats holds exactly one entry and that entry matches the
        // user; otherwise the tabble is added to the active set as a one-element list.
        bool activate_search = SeqModule.Exists<activeTabbleAndData>(clo_Sub52, fp.ats) && fp.ats.Length == 1;
        Misc.AkEntry akaEntry = new Misc.AkEntry(ist.ist_ak, ist.ist_wctpti, Misc.TabbleMenuPlacement.NewAkpFilePanel(ak_pnt), ist.ist_dat);
        if (activate_search)
        {
          FSharpOption<wnd_file_panel> fpOpt = FSharpOption<wnd_file_panel>.Some(fp);
          HtwaHandle o_htwa = Misc.htwaOfAka(akaEntry, fpOpt);
          mainRec.activateSearchFp(ist.ist_ak, o_htwa, true, fp, null, Misc.reset_file_filter.Rf_reset_filter, Misc.forceRebuildTree.ForceRebuildTreeNo, uid, ist.ist_dat);
        }
        else
        {
          FSharpList<Misc.AkEntry> akaList = FSharpList<Misc.AkEntry>.Cons(akaEntry, FSharpList<Misc.AkEntry>.Empty);
          mainRec.ComboSearchFpInvoker clo_Sub53 = new mainRec.ComboSearchFpInvoker();
          mainSplit2.aggiungi_tabbles_all_atb_fp_aka(akaList, fp, clo_Sub53, uid);
        }
      }
    }
  }
}
