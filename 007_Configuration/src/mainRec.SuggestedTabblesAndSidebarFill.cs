/*
 * Runs the file panel's rebuild work and shows its results: it pages file items onto the panel,
 * computes and fills the suggested tabbles, handles the quick-open dialog's result, fills the
 * recent tabbles list of a dialog, and adds tabbles to the panel's side tree. Heavy work is handed
 * to execInThreadForceNewThread2, and every change to WPF elements goes through RunOnDispatcher or
 * gui2(...).Invoke with the given priority. Background loops poll a CancellationToken between
 * steps, so a cancelled run stops with OperationCanceledException. ComputeSuggestedTabbles
 * produces the optional input that FillSuggestedTabbles and FillSuggestedTabblesWithUiUpdate take.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;

using BelmeVan;
using static Tabbles_decl;
using static dbFunctionsWithTransactions;
using static sqlServerInterop;
using static Misc;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class mainRec {

    /// <summary>
    /// Posts ShowFilesBatchAction for this panel to the dispatcher at Normal priority; the thunk
    /// returns null because F# Unit is represented by null.
    /// </summary>
    static void ScheduleFilePanelPaging(wnd_file_panel fp, int howManyFilesToShowAtOnce, Unit unitVar0)
    {
        RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FuncAsThunk<Unit>(() => { ShowFilesBatchAction(fp, howManyFilesToShowAtOnce); return null; }));
    }

    static void RefreshFilePanelIfNeeded(CancellationToken cancToken, wnd_file_panel fp, FSharpOption<ctToHighlight> ctToHighlight, bool thereIsAFolderInAtb, string file_filter_untrimmed, DispatcherPriority dp, userData uid, FSharpList<ctInDbFormat> sortedCtsPerCuiCreareUIelements, int howManyFilesToShowAtOnce, FSharpOption<Dictionary<ctInDbFormat, FSharpList<logicalTabbleWithInitData>>> dicCts)
    {
        // Each item of sortedCtsPerCuiCreareUIelements is passed with its index to
        // CtHighlightMapper, which returns one bool per item; the list is only tested for any true
        // value.
        FSharpList<bool> highlightedCtsList1 = ListModule.MapIndexed(new CtHighlightMapper(cancToken, fp, ctToHighlight, thereIsAFolderInAtb, file_filter_untrimmed, dp, uid, howManyFilesToShowAtOnce, dicCts), sortedCtsPerCuiCreareUIelements);
        // The mapper schedules the end of the first batch when it reaches the item just past it;
        // with no such item the batch ends after the last item.
        if (!ListModule.Exists(FSharpFunc<bool, bool>.FromConverter(i => i), highlightedCtsList1))
        {
            // An empty item list also lands here, since Exists on an empty list is false, so the
            // batch is still scheduled with no items.
            ScheduleFilePanelPaging(fp, howManyFilesToShowAtOnce, ((Unit)null)); return;
        }
        
    }

    /// <summary>
    /// The work object and the completion object both get the panel, and the completion object also
    /// gets the current user from getUid().
    /// </summary>
    public static void rebuildSidePanel(wnd_file_panel fp)
    {
        // The new job cancels the one still drawing this window's side tree before it fills it.
        execInThreadForceNewThread2(new SidePanelRebuildWork(fp), new SidePanelRebuildDone(fp, getUid()));
    }
    /// <summary>
    /// Generic over the element type, so any filtered list can be handed to FilteredContentsUpdate,
    /// which runs through gui2 at Normal priority.
    /// </summary>
    static void ShowFilteredContents<e>(wnd_file_panel fp, FSharpList<e> ctsFiltered)
    {
        gui2<Unit>(DispatcherPriority.Normal).Invoke(new FilteredContentsUpdate<e>(fp, ctsFiltered));

    }
    /// <summary>
    /// ctToHighlight is only passed through to PreviousPageNavigation.
    /// </summary>
    static void NavigateToPreviousPage(wnd_file_panel fp, FSharpOption<ctToHighlight> ctToHighlight, Unit unitVar0)
    {
        // Only when the panel is past its first page does it get a button to the previous page;
        // on page zero nothing is added.
        if (fp.curPage > 0)
        {
            gui2<Unit>(DispatcherPriority.Normal).Invoke(new PreviousPageNavigation(fp, ctToHighlight));
            return;
        }
        
    }

    /// <summary>
    /// Returns null (F# None) when getInputForComputeSuggestedTabblesFromFp gives no input for this
    /// panel, and otherwise the suggested tabbles wrapped in Some.
    /// </summary>
    static FSharpOption<suggestedTabblesAndCts1> ComputeSuggestedTabbles(wnd_file_panel fp, CancellationToken cancToken, FSharpOption<FSharpList<ctInDbFormat>> ctsFromFolderFilteredWithPattern, Unit unitVar0)
    {
        // The thunk reads this local copy; CancellationToken is a struct, but the copy shares its
        // source with cancToken, so a cancel of that source is still seen.
        CancellationToken cancToken2 = cancToken;
        FSharpOption<Tuple<FSharpOption<string>, FSharpList<phTabble>, FSharpOption<FSharpList<ctInDbFormat>>, bool>> forSuggTabs = mainSplit2.getInputForComputeSuggestedTabblesFromFp(ctsFromFolderFilteredWithPattern, fp);
        if (forSuggTabs != null)
        {
            // The four tuple items are passed in order, and the thunk lets the computation poll
            // for cancellation while it runs.
            computeSuggestedTabblesResult computeResult = computeSuggestedTabblesAndCtsOfOpenTabbles("rebuildFilePanel1", FSharpOption<FSharpFunc<Unit, bool>>.Some(FuncAsThunk(() => cancToken2.IsCancellationRequested)), forSuggTabs.Value.Item1, forSuggTabs.Value.Item2, forSuggTabs.Value.Item3, forSuggTabs.Value.Item4);
            // An obsolete call is reported as a cancel tied to cancToken, so callers handle it the
            // same way as any other cancelled run.
            if (computeResult.IsCsreCallIsObsolete)
                throw new OperationCanceledException(cancToken);
            // Any result that is not obsolete is taken to be CsreOk; a different case would make
            // this cast throw InvalidCastException.
            computeSuggestedTabblesResult.CsreOk csreOkCaso = (computeSuggestedTabblesResult.CsreOk)computeResult;
        
            return FSharpOption<suggestedTabblesAndCts1>.Some(csreOkCaso.item);
        }
        else
            return null;
    }

    /// <summary>
    /// With precomputed suggestions only the second part of the computation runs; without them the
    /// suggestions are built from the panel's single active tabble.
    /// </summary>
    static void FillSuggestedTabbles(wnd_file_panel fp, userData uid, FSharpOption<suggestedTabblesAndCts1> suggestedTabblesAndAnnotatedCts, Unit unitVar0)
    {
        Misc.suggestedTabblesComputationResult result;

        if (suggestedTabblesAndAnnotatedCts == null)
        {
            FSharpList<activeTabbleAndData> pat_ats = fp.ats;
            // Checks for exactly one active tabble: [a] has an empty tail, so both tests pass; []
            // has a null tail and [a; b] has a non-empty tail, so both go to the failure below.
            if (pat_ats.TailOrNull != null && pat_ats.TailOrNull.TailOrNull == null)
            {
                activeTabbleAndData pat_ats0 = pat_ats.HeadOrDefault;
                // The same flag from critSec is passed to each of the three computations.
                bool showTagsOfSubordinateUsers = critSec(new IsCriticalSectionFunc());
                // Only the workspace, favorites and computer tabbles are handled here; any other
                // single tabble goes to fail2.
                if (pat_ats0.atdAt.at_ak.Equals(uid.udWorkspaceTabble))
                    result = mainSplit2.computeSuggestedTabblesForWorkspace(showTagsOfSubordinateUsers, uid, FSharpOption<wnd_file_panel>.Some(fp));
                else if (pat_ats0.atdAt.at_ak.Equals(uid.udFavoritesTabble))
                    result = mainSplit2.computeSuggestedTabblesFromDirectlyAssociatedTabbles(showTagsOfSubordinateUsers, getLogicalTabblesInFavTabble(uid.udUid), uid, fp);
                else if (pat_ats0.atdAt.at_ak.Equals(uid.udComputerTabble))
                    result = mainSplit2.computeSuggestedTabblesFromDirectlyAssociatedTabbles(showTagsOfSubordinateUsers, getLogicalTabblesInComputerTabble(uid.udUid), uid, fp);
                else
                    result = fail2<suggestedTabblesComputationResult>("fkvf9i93kioi3nmfkenc48");
            }
            else
                result = fail2<suggestedTabblesComputationResult>("bg0ibtig04kom4kg5,hk.6go4583");
        }
        else
        {
            suggestedTabblesAndCts1 step1Zebz = suggestedTabblesAndAnnotatedCts.Value;
            // Only the SuggestedTabbles part of the precomputed value is used here.
            result = mainSplit2.computeSuggestedTabblesPart2(FSharpOption<wnd_file_panel>.Some(fp), step1Zebz.SuggestedTabbles);
        }

        FSharpList<activeTabbleAndData> ats = fp.ats;
        // False only when the one active tabble is the workspace one; with zero, two or more
        // active tabbles, or one that is not the workspace, it is true.
        bool mostratiAnteprimaComplessiva = ats.TailOrNull != null && ats.TailOrNull.TailOrNull == null
            ? !ats.HeadOrDefault.atdAt.at_ak.Equals(uid.udWorkspaceTabble)
            : true;

        fillMainBodyWithSuggestedTabblesAlreadyComputed(DispatcherPriority.Normal, fp, mostratiAnteprimaComplessiva, uid);
    }

    static void FillSuggestedTabblesWithUiUpdate(wnd_file_panel fp, userData uid, FSharpOption<suggestedTabblesAndCts1> suggestedTabblesAndAnnotatedCts, Unit unitVar0)
    {
        // The tabble elements (all but the items and the page buttons) are taken out of the panel
        // on the UI thread before the suggestions are filled, so old ones do not stay next to the
        // new ones.
        gui2<Unit>(DispatcherPriority.Normal).Invoke(FuncAsThunk<Unit>(() => { Panel p = getActivePanel(fp); foreach (UIElement el in p.Children.Cast<UIElement>().Where(c => !(c is i_file_item) && !(c is Button)).ToList()) p.Children.Remove(el); return null; }));
        // Filling starts only after the removal call through gui2 has returned.
        FillSuggestedTabbles(fp, uid, suggestedTabblesAndAnnotatedCts, ((Unit)null));
    }

    /// <summary>
    /// The attribute lets F# callers see the five parameters as separate curried arguments.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
    public static void rebuildFilePanel(forceRebuildTree alsoRebuildSideTree, file_panel_rebuild_option _ricalc_files2, bool _stampa_perc, wnd_file_panel fp, FSharpOption<ctToHighlight> ctToHighlight)
    {
        // FilePanelJobRunner(fp) goes in as the first argument and RebuildFilePanelWork, holding
        // the tree option, the panel and the highlight, goes in as the second.
        execInThreadForceNewThread2(new FilePanelJobRunner(fp), new RebuildFilePanelWork(alsoRebuildSideTree, fp, ctToHighlight));
    }

    [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1, 1 })]
    public static void uiQuickOpenTabbles(FSharpOption<string> prefill, FSharpOption<System.Windows.Window> parent, FSharpOption<wnd_file_panel> mfp, FSharpFunc<FSharpRef<quick_dialog_result>, FSharpFunc<wnd_quick_combine, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<userData, Unit>>>> continuationAfterUserClosesDialog, QuickOpenDisableDropDownMenu disableDropdownMenu, userData uid)
    {
        // The dialog work is posted to the dispatcher; the continuation gets the result reference,
        // the dialog, the optional panel and the user, which is the shape continueAfterQuickOpen
        // has.
        RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new QuickOpenDialogWork(prefill, parent, mfp, continuationAfterUserClosesDialog, disableDropdownMenu, uid));
    }

    [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
    public static void continueAfterQuickOpen(FSharpRef<quick_dialog_result> result, wnd_quick_combine wnd, FSharpOption<wnd_file_panel> mfp, userData uid)
    {
        // A plain submit or a cancel ends here, with no tabble opened.
        if (result.contents.IsQdr_plain_submit || result.contents.IsQdr_canceled)
            return;
        else
        {
            // Each tabble that TabbleSearchSource yields for the dialog is mapped by
            // ExtractLogicalTabble to a pair of the tabble and its HtwaHandle.
            FSharpList<Tuple<logicalTabbleWithInitData, HtwaHandle>> tabbles = ListModule.Map(new ExtractLogicalTabble(), SeqModule.ToList<logicalTabbleWithInitData>(new TabbleSearchSource(wnd, null, null, null, null, 0, null)));
            // An empty list goes to fail2 at the end of this method.
            if (tabbles.TailOrNull != null)
            {

                if (tabbles.TailOrNull.TailOrNull == null)
                {   //  solo 1 tabble
                    HtwaHandle hm = tabbles.HeadOrDefault.Item2;
                    logicalTabbleWithInitData ltwi = tabbles.HeadOrDefault.Item1;

                    if (mfp != null)
                    {
                        // With a panel the search runs in it, resetting the file filter and not
                        // forcing a side tree rebuild; without one, the desktop search is used.
                        activateSearchFp(ltwi.ltiLt, hm, true, mfp.Value, null, reset_file_filter.Rf_reset_filter, forceRebuildTree.ForceRebuildTreeNo, uid, ltwi.ltiDat);

                    }
                    else
                        activateSearchDesktop(ltwi, hm, null, uid);
                }
                else
                {   //più tabble
                    if (mfp != null)
                    {
                        wnd_file_panel fp = mfp.Value;
                        // The panel version takes the pairs mapped by ToAkMapper to AkEntry, while
                        // the desktop version takes the pairs as they are.
                        createComboSearchFp(true, ListModule.Map<Tuple<logicalTabbleWithInitData, HtwaHandle>, AkEntry>(new ToAkMapper(), tabbles), true, fp, uid);
                    }
                    else
                        createComboSearchDesktop(null, tabbles, uid);
                }
            }
            else
                fail2<Unit>(" lossus s234");
        }

    }

    [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 })]
    public static void riempi_lista_tabble_recenti_per_dialog_bg(CancellationToken canc, DispatcherPriority dp, ListView lv_recenti, bool devoVedereSoloTabbleNormaliLocali, Panel wp_tabbles, uc_quick_tabble_selector ts, compact_sort cs, FSharpList<logicalTabbleWithInitData> aks_che_matchano_col_pat, bool ho_digitato_qualcosa, string pat, matching_criterion mc, Window dialog_win, arrange_mode_quick_dialog arm, userData uid)
    {
        // The tabbles already chosen are read on the dispatcher, so each row is dimmed when it is
        // among them; the rows are the tabble elements themselves, which the keys and a click use.
        Tuple<FSharpList<logicalTabbleWithInitData>, FSharpList<ucTabbleTree>> returned = gui2<Tuple<FSharpList<logicalTabbleWithInitData>, FSharpList<ucTabbleTree>>>(dp).Invoke(new RecentTabblesLoader(devoVedereSoloTabbleNormaliLocali, ts, aks_che_matchano_col_pat));
        // The old rows are cleared before the cancellation check, so a cancel here leaves the list
        // empty and throws OperationCanceledException.
        gui2<Unit>(dp).Invoke(new RecentListClear(lv_recenti));
        canc.ThrowIfCancellationRequested();
        // Each tabble is handled with its index, and the tree elements loaded above go to every
        // call.
        ListModule.IterateIndexed(new IndexedTabbleAction(canc, dp, lv_recenti, wp_tabbles, ts, ho_digitato_qualcosa, pat, mc, dialog_win, arm, uid, returned.Item2), returned.Item1);
        // Runs after all rows are in, with the list and the typed pattern.
        gui2<Unit>(dp).Invoke(new NoMatchMessageAdder(lv_recenti, pat));
    }

    /// <summary>
    /// None means no cancellation is checked; Some throws OperationCanceledException once
    /// cancellation is requested.
    /// </summary>
    static void CheckCancellation(FSharpOption<CancellationToken> canc, Unit unitVar0)
    {
        if (canc != null)
        {
            CancellationToken cancC = canc.Value;
            cancC.ThrowIfCancellationRequested();
            return;
        }
        
    }

    /// <summary>
    /// Works through a list of entries, each holding a path of tabbles whose head is the tabble to
    /// add, an optional parent tree item, and a labParentsForMoving value.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1, 1, 1, 1 })]
    public static void addOneAkToTreeSidebar(FSharpOption<CancellationToken> canc, Dictionary<phTabble, initTabbleElementData> dicDataOfAk, DispatcherPriority dp, wnd_file_panel fp, Style tviStyle, ampiezzaOProfondità aop, FSharpList<Tuple<FSharpList<phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, labParentsForMoving>> aksToProcess, userData uid)
    {
        // Each pass handles the head entry and sets aksToProcess to the rest, so the loop ends
        // when the list is empty.
        while (true)
        {
            verificaCheLaGuiNonSiaBloccata();
            FSharpList<Tuple<FSharpList<phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, labParentsForMoving>> pls = aksToProcess;

            if (pls.TailOrNull != null)
            {
                // An entry with an empty path goes to fail2 and the method returns, leaving any
                // later entries unprocessed.
                if (pls.HeadOrDefault.Item1.TailOrNull == null)
                {
                    fail2<Unit>("vvf9fos_s");
                    return;
                }

                FSharpList<Tuple<FSharpList<phTabble>, FSharpOption<System.Windows.Controls.TreeViewItem>, labParentsForMoving>> pat_pls = pls.TailOrNull;
                FSharpList<phTabble> pat_pls_head1 = pls.HeadOrDefault.Item1;
                FSharpOption<TreeViewItem> pat_pls_head2 = pls.HeadOrDefault.Item2;
                labParentsForMoving pat_pls_head3 = pls.HeadOrDefault.Item3;

                phTabble pat_pls_head1_Head = pat_pls_head1.HeadOrDefault;
                FSharpList<phTabble> pat_pls_tail = pat_pls_head1.TailOrNull;
                // Cancellation is checked once before each entry's work and again after its tree
                // item is created.
                CheckCancellation(canc, ((Unit)null));
                // A tabble that already appears further along its own path is skipped and gets no
                // tree item.
                if (ListModule.Exists(FSharpFunc<phTabble, bool>.FromConverter(x => x.Equals(pat_pls_head1_Head)), pat_pls_tail))
                {
                    aksToProcess = pat_pls;
                }
                else
                {
                    bool folderNotLocal = false;
                    if (pat_pls_head1_Head is phTabble.Pts)
                    {
                        phTabble.Pts pat_pls_head1_Head1 = (phTabble.Pts)pat_pls_head1_Head;
                        if (pat_pls_head1_Head1.Item.Tag == physicalTabbleSet.Tags.PtsFolder)
                        {
                            logicalFolderShortcut pat_lattr = ((physicalTabbleSet.PtsFolder)pat_pls_head1_Head1.Item).Item;
                            // A folder counts as not local when its disk id and path give no local
                            // path (null); such folders get no tree item.
                            folderNotLocal = getFullLocalPathOfDiskIdAndPathInDbFormat(pat_lattr.lfDiskId, pat_lattr.lfPathInDbFormat) == null;
                        }
                    }

                    if (!folderNotLocal)
                    {
                        // The item's data is taken from dicDataOfAk through itemDic, and the rest
                        // of the path, the parent and the moving data are handed to the tree item.
                        TreeViewItem tviTabble = uiCreateTviForFpanelTree(itemDic(dicDataOfAk, pat_pls_head1_Head), dp, pat_pls_head1_Head, pat_pls_tail, pat_pls_head2, pat_pls_head3, fp, tviStyle, true, uid);
                        CheckCancellation(canc, ((Unit)null));

                        if (pat_pls_head1_Head is phTabble.Pts)
                        {
                            phTabble.Pts pat_pls_head1_Head1 = (phTabble.Pts)pat_pls_head1_Head;
                            if (pat_pls_head1_Head1.Item.Tag == physicalTabbleSet.Tags.PtsTag)
                            {
                                phTag tag = ((physicalTabbleSet.PtsTag)pat_pls_head1_Head1.Item).Item;
                                // Only the favorites, computer and workspace tags get an expander
                                // action on the dispatcher; other tags and folders get none.
                                if (tag.Equals(uid.udFavoritesTag))
                                    gui2<Unit>(dp).Invoke(new FavoritesExpander(tviTabble));
                                else if (tag.Equals(uid.udComputerTag))
                                    gui2<Unit>(dp).Invoke(new ComputerExpander(tviTabble));
                                else if (tag.Equals(uid.udWorkspaceTag))
                                    gui2<Unit>(dp).Invoke(new WorkspaceExpander(tviTabble));
                            }
                        }
                    }

                    // Skipped and added entries alike move on to the rest of the list.
                    aksToProcess = pat_pls;
                }

 
            }
            else
            {
                break;

            }
        }
    }
}
