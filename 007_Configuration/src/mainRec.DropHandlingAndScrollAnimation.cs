/*
 * Fills a quick-selector tree off the UI thread and handles the OK button of the quick tagging
 * dialog. It also opens, expands and collapses file panels, scrolls a page at a time with an
 * animation, and handles dragging and dropping onto a file panel. All UI work is marshalled
 * through gui2 or RunOnDispatcher at a given dispatcher priority, while filtering and list
 * building stay on the calling thread. The drag-over handlers only decide whether to accept a drag
 * and show a message in the shared fp.wnd_drag_file_panel window. The matching drop handlers then
 * do the tagging, moving, detaching or URL adding, following the same branches.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using BelmeVan;
using static Tabbles_decl;
using static Misc;

public static partial class mainRec
{
    /// <summary>
    /// Builds the tree in stages and checks the token between them, so a superseded fill throws
    /// OperationCanceledException before it touches the tree again. The tree is cleared on the UI
    /// thread before any item is added. The compatible tabbles are then mapped to pairs and handed
    /// to addOneAkToTreeQuick. Last, NoMatchPlaceholderAdder runs on the UI thread with the
    /// pattern, once all items are in.
    /// </summary>
    public static void quickFillTreeBg(CancellationToken cancToken, che_cosa_sto_digitando_da_tastiera ccsddt, suggestedTabblesComputationResult treeData, userData uid, DispatcherPriority dp, TreeView tv, Panel wp_tabbles, uc_quick_tabble_selector ts, bool ho_digitato_qualcosa, string pat, matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, Style tviStyle, QuickOpenDisableDropDownMenu disableDropdownMenu)
    {
        cancToken.ThrowIfCancellationRequested();
        FSharpList<ucTabbleTree> list = Tabbles_decl.gui2<FSharpList<ucTabbleTree>>(dp).Invoke(new TabbleTreeListFactory(ts));
        cancToken.ThrowIfCancellationRequested();
        Tabbles_decl.gui2<Unit>(dp).Invoke(new ClearTreeItems(tv));
        FSharpList<logicalTabbleWithInitData> source = treeData.tabbles;
        // ToList forces the lazy compatibility filter to run once, here, so the later Map and
        // addOneAkToTreeQuick don't re-evaluate it.
        FSharpList<logicalTabbleWithInitData> sl = SeqModule.ToList<logicalTabbleWithInitData>(new CompatibleTabbleSequence(cancToken, ccsddt, uid, source, null, null, 0, null));
        FSharpFunc<phTabble, bool> filtraTreeNoneAtoms = new IsCompatibleTabblePredicate(ccsddt, uid);
        // Each compatible tabble becomes a pair of a phTabble list and an optional TreeViewItem,
        // computed with the user's workspace tag.
        FSharpList<Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>>> source2 = ListModule.Map<logicalTabbleWithInitData, Tuple<FSharpList<phTabble>, FSharpOption<TreeViewItem>>>(new TabbleWorkspaceMapper(cancToken, uid.udWorkspaceTag), sl);
        mainRec.addOneAkToTreeQuick(cancToken, treeData, uid, false, source2, dp, pat, mc, list, filtraTreeNoneAtoms, dialog_win, tviStyle, ho_digitato_qualcosa, ts, arm, wp_tabbles, new FlashBorderInvoker(), tv, disableDropdownMenu);
        cancToken.ThrowIfCancellationRequested();
        Tabbles_decl.gui2<Unit>(dp).Invoke(new NoMatchPlaceholderAdder(tv, pat));
    }
    /// <summary>
    /// Hides the dialog, reads the selected tabbles and turns them into tags. It then picks an
    /// owner window from quickDialogState.gWhoCalled and applies the tags to quickDialogState.gCts.
    /// Whether it tags or untags depends on both gUncategorizing and the button pressed.
    /// </summary>
    public static void on_ok_button_pressed_in_wnd_quick_link(bool secondaryButtonPressed, userData uid)
    {
        verificaCheLaGuiNonSiaBloccata();
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new HideQuickTagHandler());
        FSharpList<phTabble> pt = Tabbles_decl.RunOnDispatcher<object, FSharpList<phTabble>>(null, DispatcherPriority.Normal, new TabbleListFactory());
        // An empty F# list has a null TailOrNull, so no selection ends in fail2 and nothing is
        // tagged.
        if (pt.TailOrNull == null)
        {
            Tabbles_decl.fail2<Unit>("xcoi9wud2lJ");
            return;
        }
        FSharpList<phTag> t = ListModule.Map<phTabble, phTag>(new PtsTagExtractor(), pt);
        Window owin;
        FSharpOption<whoCalledQuickCategorize> gWhoCalled = quickDialogState.gWhoCalled;
        if (gWhoCalled != null)
        {
            // Case 0 uses the calling file panel as owner and case 3 uses the applied-rules
            // window. Every other caller falls back to gWndQuickTag.
            switch (gWhoCalled.Value.Tag)
            {
                case 0:
                    wnd_file_panel item = ((whoCalledQuickCategorize.Wcq_file_panel)gWhoCalled.Value).item;
                    owin = item;
                    break;
                case 3:
                    owin = MiscAfterDb.gWndAppliedRules;
                    break;
                default:
                    owin = gWndQuickTag;
                    break;
            }
        }
        else
        {
            // With no caller recorded, the owner comes from fail2 instead of a real window.
            owin = Tabbles_decl.fail2<Window>("5u5jtj");
        }
        Window owin2 = owin;
        // The secondary button inverts the mode. Uncategorizing with the primary button untags,
        // and with the secondary it tags. When not uncategorizing, the primary button tags and the
        // secondary untags.
        if (quickDialogState.gUncategorizing)
        {
            if (secondaryButtonPressed)
            {
                TagCtsWithTabbles(uid, t, null);
            }
            else
            {
                untagCtsMaybeRecursiveAndPopup(quickDialogState.gCts, t, owin2, uid);
            }
        }
        else
        {
            if (secondaryButtonPressed)
            {
                untagCtsMaybeRecursiveAndPopup(quickDialogState.gCts, t, owin2, uid);
            }
            else
            {
                TagCtsWithTabbles(uid, t, null);
            }
        }
        // Only Cdf_bring_explorer_on_top has a follow-up: its stored hwnd goes to
        // SetForegroundWindow after the tagging call returns.
        cosa_devo_fare_dopo_aver_mostrato_quick gCdf = quickDialogState.gCdf;
        if (gCdf is cosa_devo_fare_dopo_aver_mostrato_quick.Cdf_bring_explorer_on_top)
        {
            int hwnd = ((cosa_devo_fare_dopo_aver_mostrato_quick.Cdf_bring_explorer_on_top)gCdf).item;
            MiscAfterDb2.SetForegroundWindow(hwnd);
        }
        return;
    }
    /// <summary>
    /// The user data is read on the calling thread, and the panel itself is created on the
    /// dispatcher at Normal priority.
    /// </summary>
    public static void openNewWindow()
    {
        userData uid = Misc.getUid();
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new CreateFilePanelAction(uid));
    }
    /// <summary>
    /// The tree items are materialized into a list first, then walked breadth-first, with one
    /// action for each item's visual and one for its state.
    /// </summary>
    internal static void ExpandFilePanelTree(wnd_file_panel fp, Unit unitVar0)
    {
        Microsoft.FSharp.Collections.FSharpList<TreeViewItem> items;
        items = SeqModule.ToList<TreeViewItem>(new FileTreeItemsSequence(fp, null, null, 0, null));
        Misc.traverseTreeBreadth<TreeViewItem>(items, new ItemVisualAction(), new ItemStateAction());
    }
    /// <summary>
    /// Mirrors ExpandFilePanelTree with its own item sequence and collapse/expand actions for the
    /// breadth-first walk.
    /// </summary>
    internal static void CollapseFilePanelTree(wnd_file_panel fp, Unit unitVar0)
    {
        Microsoft.FSharp.Collections.FSharpList<TreeViewItem> items;
        items = SeqModule.ToList<TreeViewItem>(new FileTreeItemsSequenceAlt(fp, null, null, 0, null));
        Misc.traverseTreeBreadth<TreeViewItem>(items, new ItemCollapseAction(), new ItemExpandAction());
    }
    /// <summary>
    /// Scrolls one viewport minus a 40-pixel overlap over 0.3 seconds. The animation runs on the
    /// mediator's property because ScrollViewer.VerticalOffset is read-only. VerticalOffsetScroller
    /// is given the ScrollViewer, the mediator and the target, and is invoked when the animation
    /// completes.
    /// </summary>
    internal static void AnimateScrollVertical(ScrollViewer sv, ScrollViewerOffsetMediator mediator, bool down)
    {
        DoubleAnimation doubleAnimation = new DoubleAnimation();
        // Example: offset 100 and height 500 give 560 going down and -360 going up; the target is
        // not bounded here.
        double toValue = down ? (sv.VerticalOffset + sv.ActualHeight - 40.0) : (sv.VerticalOffset - sv.ActualHeight + 40.0);
        doubleAnimation.To = new Nullable<double>(toValue);
        doubleAnimation.From = new Nullable<double>(sv.VerticalOffset);
        doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.3));
        VerticalOffsetScroller scroller = new VerticalOffsetScroller(sv, mediator, toValue);
        // The Completed handler is attached before BeginAnimation starts, so the completion
        // callback can't be missed.
        IEvent<EventHandler, EventArgs> completed = RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(new AddCompletedFunc(doubleAnimation), new RemoveCompletedFunc(doubleAnimation), new EventHandlerFactory2());
        completed.AddHandler(new EventHandler(scroller.Invoke));
        mediator.BeginAnimation(ScrollViewerOffsetMediator.VerticalOffsetProperty, doubleAnimation);
    }
    /// <summary>
    /// Horizontal counterpart of AnimateScrollVertical. It uses HorizontalOffset and ActualWidth
    /// with the same 40-pixel overlap and duration.
    /// </summary>
    internal static void AnimateScrollHorizontal(ScrollViewer sv, ScrollViewerOffsetMediator mediator, bool right)
    {
        DoubleAnimation doubleAnimation = new DoubleAnimation();
        double toValue = right ? (sv.HorizontalOffset + sv.ActualWidth - 40.0) : (sv.HorizontalOffset - sv.ActualWidth + 40.0);
        doubleAnimation.To = new Nullable<double>(toValue);
        doubleAnimation.From = new Nullable<double>(sv.HorizontalOffset);
        doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.3));
        HorizontalOffsetScroller scroller = new HorizontalOffsetScroller(sv, mediator, toValue);
        IEvent<EventHandler, EventArgs> completed = RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(new AddCompletedHandler(doubleAnimation), new RemoveCompletedHandler(doubleAnimation), new EventHandlerRelayFactory());
        completed.AddHandler(new EventHandler(scroller.Invoke));
        mediator.BeginAnimation(ScrollViewerOffsetMediator.HorizontalOffsetProperty, doubleAnimation);
    }
    /// <summary>
    /// With no ct, there are two cases. If every dragged item passes AllAtomsOwnedPredicate for
    /// this panel, those tabbles are removed from it. Otherwise each atom in the panel gets
    /// MoveAtomsAction with the dragged items, and an empty panel shows the ambiguity popup. With a
    /// ct, exactly one dragged item is expected. The event is marked handled on every branch.
    /// </summary>
    internal static void OnAkDataDropped(wnd_file_panel fp, userData uid, System.Windows.DragEventArgs ea, AkDataObject akd, Unit unitVar)
    {
        FSharpOption<ctInDbFormat> ct = (FSharpOption<ctInDbFormat>)akd.ct;
        if (ct == null)
        {
            if (ListModule.ForAll<akAndParent>(new AllAtomsOwnedPredicate(fp), akd.aks))
            {
                remove_tabbles_from_atb(false, SeqModule.ToList<phTabble>(new AtomsFromDataSequence(akd, null, null, 0, null)), fp, uid);
            }
            else
            {
                FSharpList<phTabble> phTabbles3;
                phTabbles3 = SeqModule.ToList<phTabble>(new AtomsInPanelSequence(fp, null, null, null, null, null, 0, null));
                if (phTabbles3.TailOrNull == null)
                {
                    popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.ambig, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
                }
                else
                {
                    FSharpList<akAndParent> source = SeqModule.ToList<akAndParent>(new AkAndParentSequence(fp, akd, null, null, 0, null));
                    ListModule.Iterate<phTabble>(new MoveAtomsAction(uid, source), phTabbles3);
                }
            }
        }
        else
        {
            ctInDbFormat ctInDbFormat = ct.Value;
            FSharpList<akAndParent> aks = akd.aks;
            // A nonempty tail whose own tail is null means the list has exactly one element.
            if (aks.TailOrNull != null && aks.TailOrNull.TailOrNull == null)
            {
                akAndParent akAndParent = aks.HeadOrDefault;
                phTabble.Pts pts = akAndParent.apAk as phTabble.Pts;
                // Only a Pts wrapping a PtsTag can be detached; any other kind of item gets an
                // error popup naming it.
                if (pts != null && pts.Item.Tag == physicalTabbleSet.Tags.PtsTag)
                {
                    phTag tag = ((physicalTabbleSet.PtsTag)pts.Item).Item;
                    // The detach is handed to Misc.execInThread rather than run inline in the drop
                    // handler.
                    Misc.execInThread.Invoke(new DetachTabbleAction(fp, uid, ctInDbFormat, tag));
                }
                else
                {
                    string text = Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, akAndParent.apAk);
                    // The readable name replaces the "(T)" placeholder in the resource text.
                    popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.tabble_is_special_detach_2.Replace("(T)", text), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
                }
            }
            else
            {
                // A ct with zero or several dragged items ends in fail2, and nothing is detached.
                Tabbles_decl.fail2<Unit>("1vf9ue3lcvz");
            }
        }
        ea.Handled = true;
    }
    /// <summary>
    /// Drop targets are all active tabbles of the panel, mapped without the non-null filter that
    /// OnFileDragOver applies. A file drop is checked for double-slash paths and then converted to
    /// cts. Otherwise, dropped text is accepted only if it is an internet address.
    /// </summary>
    internal static void OnFilesOrTextDropped(wnd_file_panel fp, userData uid, System.Windows.DragEventArgs ea, Unit unitVar)
    {
        FSharpList<phTabble> normal_atoms;
        normal_atoms = ListModule.Map<activeTabbleAndData, phTabble>(new ActiveTabbleToAtom(), fp.ats);
        // GetData yields null when no FileDrop data is present, which sends control to the text
        // branch.
        string[] array = (string[])ea.Data.GetData(System.Windows.DataFormats.FileDrop);
        if (array != null)
        {
            if (SeqModule.Exists<string>(new DoubleSlashPathPredicate(), array))
            {
                popup.showPopupNoLists(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.tabblesCannotManageDoubleSlash, popupKind.PkNormal, popupColor.PopupColorError);
            }
            else
            {
                // Each path maps to an optional ct, and selsom keeps only the values present.
                // Example: three paths where one gives None leave two cts.
                FSharpList<ctInDbFormat> source = ListUtils.selsom<ctInDbFormat>(ListModule.Map<string, FSharpOption<ctInDbFormat>>(new StringToOptionalCt(), ArrayModule.ToList<string>(array)));
                // If no path produced a ct, the disk-detached popup shows and no tagging happens.
                if (source.TailOrNull == null)
                {
                    popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.diskDetachedOperationNotCompleted, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                }
                else
                {
                    onCtsDroppedOnAtomsOrVicev(source, normal_atoms, uid);
                }
            }
        }
        else
        {
            string text = (string)ea.Data.GetData("System.String");
            // Only a null string takes this branch; an empty string goes on to the
            // internet-address test.
            if (string.Equals(text, null))
            {
                popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.droppednr, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
            }
            else
            {
                if (mainSplit2.testo_è_un_indirizzo_internet(text))
                {
                    Misc.execInThread.Invoke(new AddUrlTabbleAction(uid, normal_atoms, text));
                }
                else
                {
                    popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.droppednr, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                }
            }
        }
        ea.Handled = true;
    }
    /// <summary>
    /// Builds the drag message from the number of files and target tabbles, shows it, and marks the
    /// event handled. With exactly one tabble, its readable name fills "{T}". Example: 3 files and
    /// 2 tabbles fill "(N)" with 3 and "(M)" with 2 in the plural message.
    /// </summary>
    internal static void ShowFileDropExplanation(wnd_file_panel fp, System.Windows.DragEventArgs ea, FSharpList<phTabble> normal_atoms, string[] files, Unit unitVar)
    {
        string text;
        if (normal_atoms.TailOrNull != null && normal_atoms.TailOrNull.TailOrNull == null)
        {
            phTabble head = normal_atoms.HeadOrDefault;
            string text2 = Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, head);
            text = BelmeVan.Resource1.put_n_files_in_tabble.Replace("(N)", files.Length.ToString()).Replace("{T}", text2);
        }
        else
        {
            text = BelmeVan.Resource1.put_n_files_in_m_tabbles.Replace("(N)", files.Length.ToString()).Replace("(M)", normal_atoms.Length.ToString());
        }
        // The explanation window is shared by every drag-over on this panel, so its text is
        // replaced before each Show.
        fp.wnd_drag_file_panel.text1 = text;
        fp.wnd_drag_file_panel.Show();
        ea.Handled = true;
    }
    /// <summary>
    /// Accepts a drag only when the panel has at least one non-null active tabble. Files or an
    /// internet address then show a message and set Handled. Any other drag leaves Handled false.
    /// </summary>
    internal static void OnFileDragOver(wnd_file_panel fp, System.Windows.DragEventArgs ea, Unit unitVar)
    {
        FSharpList<phTabble> normal_atoms;
        // The map is followed by NonNullAtomFilter, so tabbles mapped to null don't count as
        // targets.
        normal_atoms = ListModule.Filter<phTabble>(new NonNullAtomFilter(), ListModule.Map<activeTabbleAndData, phTabble>(new ActiveTabbleAtomMapper(), fp.ats));
        string[] array = (string[])ea.Data.GetData(System.Windows.DataFormats.FileDrop);
        if (array != null)
        {
            if (normal_atoms.TailOrNull == null)
            {
                ea.Handled = false;
            }
            else
            {
                mainRec.ShowFileDropExplanation(fp, ea, normal_atoms, array, null);
            }
        }
        else
        {
            string text = (string)ea.Data.GetData("System.String");
            if (string.Equals(text, null))
            {
                ea.Handled = false;
            }
            else
            {
                if (normal_atoms.TailOrNull == null)
                {
                    ea.Handled = false;
                }
                else
                {
                    if (mainSplit2.testo_è_un_indirizzo_internet(text))
                    {
                        int num = normal_atoms.Length;
                        // Only the tabble count fills "(M)"; the URL itself is not shown.
                        fp.wnd_drag_file_panel.text1 = BelmeVan.Resource1.put_url_in_m_tabbles.Replace("(M)", num.ToString());
                        fp.wnd_drag_file_panel.Show();
                        ea.Handled = true;
                    }
                    else
                    {
                        ea.Handled = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Follows the same branches as OnAkDataDropped. A ct gives the detach message, and items all
    /// passing CloseableAtomPredicate give the close message. Otherwise the panel's other tabbles
    /// decide between the single-name and count messages. These two messages go into text2 rather
    /// than text1.
    /// </summary>
    internal static void ShowAkDragExplanation(wnd_file_panel fp, System.Windows.DragEventArgs ea, AkDataObject akd, Unit unitVar)
    {
        if ((FSharpOption<ctInDbFormat>)akd.ct != null)
        {
            fp.wnd_drag_file_panel.text1 = BelmeVan.Resource1.detach_tabble_from_file_2;
            fp.wnd_drag_file_panel.Show();
            ea.Handled = true;
        }
        else
        {
            if (ListModule.ForAll<akAndParent>(new CloseableAtomPredicate(fp), akd.aks))
            {
                fp.wnd_drag_file_panel.text1 = BelmeVan.Resource1.close_tabble;
                fp.wnd_drag_file_panel.Show();
                ea.Handled = true;
            }
            else
            {
                FSharpList<phTabble> phTabbles2;
                phTabbles2 = SeqModule.ToList<phTabble>(new AtomsNotInDragSequence(fp, null, null, null, null, null, 0, null));
                if (phTabbles2.TailOrNull != null)
                {
                    FSharpList<phTabble> phTabbles3;
                    // The assignment aliases the list, and the check is true when it holds exactly
                    // one tabble.
                    if (((phTabbles3 = phTabbles2).TailOrNull.TailOrNull == null))
                    {
                        phTabble aphAtom1 = phTabbles3.HeadOrDefault;
                        wnd_drag_explan dragWindow = fp.wnd_drag_file_panel;
                        string text = Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, aphAtom1);
                        dragWindow.text2 = BelmeVan.Resource1.putTabbleInTabble_w.Replace("{T}", text);
                        fp.wnd_drag_file_panel.Show();
                        ea.Handled = true;
                    }
                    else
                    {
                        fp.wnd_drag_file_panel.text2 = BelmeVan.Resource1.putTabbleInNTabbles.Replace("{N}", phTabbles2.Length.ToString());
                        fp.wnd_drag_file_panel.Show();
                        ea.Handled = true;
                    }
                }
                else
                {
                    // The window is hidden when there is no target, so a message from an earlier
                    // drag-over isn't left showing.
                    fp.wnd_drag_file_panel.Hide();
                    ea.Handled = false;
                }
            }
        }
    }
}
