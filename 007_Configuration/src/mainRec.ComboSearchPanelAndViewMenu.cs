/*
 * Turns a set of tabbles into a combined "combo" view, either inside an existing file panel or in
 * a file panel that is created or reused. Both entry closures, CreateComboSearchPanel and
 * CreateComboFilePanel, work the same way: they run a small sequence state machine over their
 * inputs, sort the resulting logical tabbles into an FkdCombo formula, and record that formula's
 * usage on a separate thread. They then map the inputs to active tabbles and trigger a rebuild of
 * the panel. The remaining small classes wrap curried callbacks as WPF RoutedEventHandler
 * delegates, add or remove those delegates on a MenuItem's SubmenuOpened or Click event, mark
 * routed events as handled, and forward arguments to rebuildFilePanel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using BelmeVan;

public static partial class mainRec
{
    internal sealed partial class AkaTabbleSequence : GeneratedSequenceBase<Tabbles_decl.logicalTabbleWithInitData>
    {
        /// <summary>
        /// Advances the enumeration by one step and keeps its position in State between calls.
        /// Returning 1 means current holds a new element; returning 0 means the sequence is
        /// finished and current is null.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Tabbles_decl.logicalTabbleWithInitData> next)
        {
            // State 3 is terminal, so once the sequence has ended, every later call returns 0
            // without touching the enumerator.
            if (State == 3)
            {
                current = null;
                return 0;
            }
            // State 0 is the first call, which opens the enumerator; state 2 means an element was
            // just yielded, so the same enumerator is advanced again.
            if (State != 1)
            {
                if (State == 2)
                    Aka = null;
                else
                {
                    @enum = ((IEnumerable<Misc.AkEntry>)akas).GetEnumerator();
                    State = 1;
                }
                // For two akas, the first two calls each yield one element with State 2, and the
                // third call finds MoveNext false and falls through to the end branch.
                if (@enum.MoveNext())
                {
                    Aka = @enum.Current;
                    State = 2;
                    current = new Tabbles_decl.logicalTabbleWithInitData(Aka.tabble, Aka.initData);
                    return 1;
                }
            }
            // State is set to 3 before disposal, so later calls and Close treat the sequence as
            // finished.
            State = 3;
            if (@enum != null)
                @enum.Dispose();
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Releases the enumerator if enumeration stopped early. If Dispose throws, the exception
        /// is held and rethrown only after the state has reached 3.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (State != 3)
            {
                try
                {
                    if (State == 1 || State == 2)
                    {
                        // State becomes 3 before Dispose runs, so a throwing Dispose still ends
                        // the loop after one pass instead of retrying.
                        State = 3;
                        if (@enum != null)
                            @enum.Dispose();
                    }
                    State = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    error = e;
                }
            }
            // A disposal failure is rethrown here, after current has been cleared.
            if (error != null)
                throw error;
        }

        public override bool CheckClose
        {
            // True only while the enumerator is open (states 1 and 2), which is when Close still
            // has something to dispose.
            get { return State != 0 && State != 3; }
        }

        [DebuggerNonUserCode]
        public override Tabbles_decl.logicalTabbleWithInitData LastGenerated
        {
            get { return current; }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<Tabbles_decl.logicalTabbleWithInitData> GetFreshEnumerator()
        {
            // Each fresh enumerator starts at state 0 over the same akas list, so repeated
            // enumerations are independent and each begins at the first element.
            return new AkaTabbleSequence(akas, null, null, 0, null);
        }
    }

    [Serializable]
    internal class UpdateFormulaUsage : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.userData uid;
        public Tabbles_decl.formulaWithData Formula;

        internal UpdateFormulaUsage(Tabbles_decl.userData uid, Tabbles_decl.formulaWithData formula)
        {
            this.uid = uid;
            this.Formula = formula;
        }

        /// <summary>
        /// Adds the formula to the visited-locations history and then updates its stored usage
        /// count for this user's udUid. It runs on its own thread, started by
        /// CreateComboSearchPanel.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            Misc.updateVisitedLocationsHistory(Formula);
            dbFunctionsWithTransactions.update_usage_of_formula<int>(Tabbles_decl.formulaOfFormulaWithData(Formula), uid.udUid);
            return null;
        }
    }

    [Serializable]
    internal class AkaToActiveTabble : FSharpFunc<Misc.AkEntry, Tabbles_decl.activeTabbleAndData>
    {
        public wnd_file_panel FilePanel;

        internal AkaToActiveTabble(wnd_file_panel filePanel)
        {
            this.FilePanel = filePanel;
        }

        public override Tabbles_decl.activeTabbleAndData Invoke(Misc.AkEntry aka)
        {
            // The handle is derived from the aka together with this file panel, so each resulting
            // active tabble is tied to the panel that will show it.
            return new Tabbles_decl.activeTabbleAndData(new Tabbles_decl.active_tabble(aka.tabble, Misc.htwaOfAka(aka, FSharpOption<wnd_file_panel>.Some(FilePanel))), aka.initData);
        }
    }

    [Serializable]
    internal class RebuildFilePanelAfterUpdate : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel FilePanel;
        public Tabbles_decl.userData uid;
        public Misc.forceRebuildTree RebuildTree;

        internal RebuildFilePanelAfterUpdate(wnd_file_panel filePanel, Tabbles_decl.userData uid, Misc.forceRebuildTree rebuildTree)
        {
            this.FilePanel = filePanel;
            this.uid = uid;
            this.RebuildTree = rebuildTree;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Rebuilds with no ct to highlight, because the null takes the place of the optional
            // highlight argument.
            mainRec.animateAddressBarAndRebuildFileWindow(RebuildTree, FilePanel, null, uid);
            return null;
        }
    }

    [Serializable]
    internal class CreateComboSearchPanel : FSharpFunc<Unit, Unit>
    {
        public bool resetTextFilter;
        public FSharpList<Misc.AkEntry> akas;
        public wnd_file_panel FilePanel;
        public Tabbles_decl.userData uid;

        internal CreateComboSearchPanel(bool resetTextFilter, FSharpList<Misc.AkEntry> akas, wnd_file_panel filePanel, Tabbles_decl.userData uid)
        {
            this.resetTextFilter = resetTextFilter;
            this.akas = akas;
            this.FilePanel = filePanel;
            this.uid = uid;
        }

        /// <summary>
        /// Replaces the contents of FilePanel with the combination of akas, provided there are at
        /// least two.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            if (akas.Length <= 1) //means there are at most one tabble
                return Misc.myLog.printDisp.Invoke("createComboSearchFp called with less than two tabbles");
            // Any previous selection is cleared, because it belonged to the tabbles that are about
            // to be replaced.
            FilePanel.selected_cts = FSharpList<Tabbles_decl.ctInDbFormat>.Empty;
            if (resetTextFilter)
                Misc.reset_filter_fp(FilePanel);
            // Sorting makes the formula's tabble order independent of the order of akas. The same
            // two tabbles passed in either order give the same FkdCombo.
            var fd = Tabbles_decl.formulaWithData.NewFkdCombo(ListModule.SortWith(new LogicalTabbleComparer2(), SeqModule.ToList<Tabbles_decl.logicalTabbleWithInitData>(new AkaTabbleSequence(akas, null, null, 0, null))));
            // The history and usage update runs on a forced new thread, so the UI work below does
            // not wait for the database.
            Misc.execInThreadForceNewThread.Invoke(new UpdateFormulaUsage(uid, fd));
            var ats = ListModule.Map(new AkaToActiveTabble(FilePanel), akas);
            // ats keeps the original order of akas; only the formula was sorted. The list may gain
            // extra entries from seNecessarioAggiungiAskUsedODesktop before it is stored.
            FilePanel.ats = mainSplit2.seNecessarioAggiungiAskUsedODesktop(ats, uid);
            // sas is emptied and paging goes back to the first page, so the rebuild queued below
            // starts from the new tabbles only.
            FilePanel.sas = FSharpList<ActiveTabbleEntry>.Empty;
            FilePanel.curPage = 0;
            // ForceRebuildTreeNo asks the rebuild to leave the side tree as it is.
            Misc.forceRebuildTree frt3 = Misc.forceRebuildTree.ForceRebuildTreeNo;
            Misc.execInThread.Invoke(new RebuildFilePanelAfterUpdate(FilePanel, uid, frt3));
            // An empty list is passed here, in line with the selection that was cleared above.
            MiscAfterDb2.aggiorna_aspetto_grafico_selezionato_di_tutti_i_tabble_fp(FSharpList<ActiveTabbleEntry>.Empty, true, FilePanel);
            return null;
        }
    }

    [Serializable]
    internal class CompareByLtiLt : OptimizedClosures.FSharpFunc<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.logicalTabbleWithInitData, int>
    {
        internal CompareByLtiLt()
        {
        }

        public override int Invoke(Tabbles_decl.logicalTabbleWithInitData lti1, Tabbles_decl.logicalTabbleWithInitData lti2)
        {
            // Orders two logical tabbles by their ltiLt values. A negative result places lti1
            // first.
            return lti1.ltiLt.CompareTo(lti2.ltiLt);
        }
    }

    [Serializable]
    internal sealed class AkaHtwaPairSequence : GeneratedSequenceBase<Tabbles_decl.logicalTabbleWithInitData>
    {
        /// <summary>
        /// Pairs of a logical tabble and the handle it should be shown with; only Item1 is yielded.
        /// </summary>
        public FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>> coppie_ak_htwa;
        public Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle> matchValue;
        public IEnumerator<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>> @enum;
        /// <summary>
        /// 0 means not started, 1 means the enumerator was just opened, 2 means an element was
        /// yielded, and 3 means finished.
        /// </summary>
        public int state;
        public Tabbles_decl.logicalTabbleWithInitData current;

        public AkaHtwaPairSequence(FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>> coppie_ak_htwa, Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle> matchValue, IEnumerator<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>> @enum, int state, Tabbles_decl.logicalTabbleWithInitData current)
        {
            this.coppie_ak_htwa = coppie_ak_htwa;
            this.matchValue = matchValue;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        /// <summary>
        /// Same stepping scheme as AkaTabbleSequence, except that each element is the first item of
        /// a pair rather than a newly built object.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Tabbles_decl.logicalTabbleWithInitData> next)
        {
            if (state == 3)
            {
                current = null;
                return 0;
            }
            if (state != 1)
            {
                if (state == 2)
                    matchValue = null;
                else
                {
                    @enum = ((IEnumerable<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>>)coppie_ak_htwa).GetEnumerator();
                    state = 1;
                }
                if (@enum.MoveNext())
                {
                    matchValue = @enum.Current;
                    state = 2;
                    // Only the logical tabble goes into the formula; the handle is used separately
                    // by PairToActiveTabble.
                    current = matchValue.Item1;
                    return 1;
                }
            }
            // Reached when MoveNext returns false, or directly when a call finds state 1. The
            // enumerator is disposed and the sequence stays finished.
            state = 3;
            if (@enum != null)
                @enum.Dispose();
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes an open enumerator. Any exception is stored, the loop ends because state is
        /// already 3, and the exception is then rethrown.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (state != 3)
            {
                try
                {
                    if (state == 1 || state == 2)
                    {
                        state = 3;
                        if (@enum != null)
                            @enum.Dispose();
                    }
                    state = 3;
                    current = null;
                }
                catch (Exception e)
                {
                    error = e;
                }
            }
            if (error != null)
                throw error;
        }

        public override bool CheckClose
        {
            // True only for states 1 and 2, while an enumerator is open.
            get { return state != 0 && state != 3; }
        }

        [DebuggerNonUserCode]
        public override Tabbles_decl.logicalTabbleWithInitData LastGenerated
        {
            get { return current; }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<Tabbles_decl.logicalTabbleWithInitData> GetFreshEnumerator()
        {
            // Starts over at state 0 on the same list of pairs.
            return new AkaHtwaPairSequence(coppie_ak_htwa, null, null, 0, null);
        }
    }

    [Serializable]
    internal class UpdateFormulaUsageFromCombo : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.userData uid;
        public Tabbles_decl.formulaWithData Formula;

        internal UpdateFormulaUsageFromCombo(Tabbles_decl.userData uid, Tabbles_decl.formulaWithData formula)
        {
            this.uid = uid;
            this.Formula = formula;
        }

        /// <summary>
        /// Records the formula in history and updates its usage for uid.udUid. It runs on a
        /// separate thread started by CreateComboFilePanel.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            Misc.updateVisitedLocationsHistory(Formula);
            dbFunctionsWithTransactions.update_usage_of_formula<int>(Tabbles_decl.formulaOfFormulaWithData(Formula), uid.udUid);
            return null;
        }
    }

    [Serializable]
    internal class PairToActiveTabble : FSharpFunc<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>, Tabbles_decl.activeTabbleAndData>
    {
        internal PairToActiveTabble()
        {
        }

        public override Tabbles_decl.activeTabbleAndData Invoke(Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle> tupledArg)
        {
            var lti = tupledArg.Item1;
            var htwa = tupledArg.Item2;
            // The active tabble uses the handle supplied in the pair rather than deriving one, and
            // ltiDat travels with it as the tabble's data.
            return new Tabbles_decl.activeTabbleAndData(new Tabbles_decl.active_tabble(lti.ltiLt, htwa), lti.ltiDat);
        }
    }

    [Serializable]
    internal class ShowOrActivateFilePanel : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel FilePanel;
        public bool created;

        internal ShowOrActivateFilePanel(wnd_file_panel filePanel, bool created)
        {
            this.FilePanel = filePanel;
            this.created = created;
        }

        /// <summary>
        /// Must run on the dispatcher, because it shows or activates the window.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            if (created)
            {
                // filePanelInitAfterShow runs only after Show, and only for a newly created panel.
                FilePanel.Show();
                mainSplit2.filePanelInitAfterShow(FilePanel);
                return null;
            }
            if (FilePanel.WindowState == System.Windows.WindowState.Minimized)
                FilePanel.WindowState = System.Windows.WindowState.Normal; //otherwise the following Activate doesn't work
            FilePanel.Activate();
            return null;
        }
    }

    [Serializable]
    internal class CreateComboFilePanel : FSharpFunc<Unit, Unit>
    {
        public FSharpOption<Misc.ctToHighlight> ctToHighlight;
        public FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>> coppie_ak_htwa;
        public Tabbles_decl.userData uid;

        internal CreateComboFilePanel(FSharpOption<Misc.ctToHighlight> ctToHighlight, FSharpList<Tuple<Tabbles_decl.logicalTabbleWithInitData, Tabbles_decl.HtwaHandle>> coppie_ak_htwa, Tabbles_decl.userData uid)
        {
            this.ctToHighlight = ctToHighlight;
            this.coppie_ak_htwa = coppie_ak_htwa;
            this.uid = uid;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Sorting by ltiLt gives the combo formula a fixed tabble order whatever order
            // coppie_ak_htwa has.
            var fd = Tabbles_decl.formulaWithData.NewFkdCombo(ListModule.SortWith(new CompareByLtiLt(), SeqModule.ToList<Tabbles_decl.logicalTabbleWithInitData>(new AkaHtwaPairSequence(coppie_ak_htwa, null, null, 0, null))));
            Misc.execInThreadForceNewThread.Invoke(new UpdateFormulaUsageFromCombo(uid, fd));
            // Each pair becomes an active tabble with its own handle, in the original list order.
            var ats = ListModule.Map(new PairToActiveTabble(), coppie_ak_htwa);
            var atsWithDesktop = mainSplit2.seNecessarioAggiungiAskUsedODesktop(ats, uid);
            // createNewFilePanelOrReuse returns the panel together with a flag that is true only
            // when a new panel was made.
            var tuple = mainRec.createNewFilePanelOrReuse(atsWithDesktop, uid); var fp = tuple.Item1; var created = tuple.Item2;
            // The window is shown or activated on the dispatcher at Normal priority; the rest of
            // this method continues on the calling thread.
            Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new ShowOrActivateFilePanel(fp, created));
            // Only a newly created panel is rebuilt here, with ForceRebuildTreeYes and the
            // AopAmpiezza option and with ctToHighlight. A reused panel is only activated.
            if (created)
            {
                mainRec.animateAddressBarAndRebuildFileWindow(Misc.forceRebuildTree.NewForceRebuildTreeYes(Misc.ampiezzaOProfondità.AopAmpiezza), fp, ctToHighlight, uid);
                return null;
            }
            return null;
        }
    }

    [Serializable]
    internal class AddSubmenuOpenedHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItemTarget;

        internal AddSubmenuOpenedHandler(MenuItem menuItemTarget)
        {
            this.MenuItemTarget = menuItemTarget;
        }

        /// <summary>
        /// Subscribes the given delegate to SubmenuOpened on MenuItemTarget; FileMenuRemovedHandler
        /// undoes this.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuItemTarget.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class FileMenuRemovedHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItemTarget;

        internal FileMenuRemovedHandler(MenuItem menuItemTarget)
        {
            this.MenuItemTarget = menuItemTarget;
        }

        /// <summary>
        /// Removes the delegate from SubmenuOpened. Removal only takes effect for the same delegate
        /// instance that was added.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuItemTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventForwarder3
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventForwarder3(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Adapts the curried callback to the (sender, e) shape of RoutedEventHandler.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies both arguments in a single call instead of applying the callback
            // to sender and then to e.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class FileMenuHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal FileMenuHandlerFactory()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            // Each call wraps the callback in a new forwarder, so each returned delegate is a
            // distinct instance.
            return new RoutedEventHandler(new RoutedEventForwarder3(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class EventHandledMarker
    {
        public EventHandledMarker()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Marking the routed event as handled stops WPF from calling ordinary handlers on
            // elements further along its route.
            e.Handled = true;
        }
    }

    [Serializable]
    internal class AddSubmenuOpenedSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItemTarget;

        internal AddSubmenuOpenedSubscriber(MenuItem menuItemTarget)
        {
            this.MenuItemTarget = menuItemTarget;
        }

        /// <summary>
        /// Adds the delegate to SubmenuOpened on MenuItemTarget; RemoveSubmenuOpenedSubscriber
        /// removes it.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuItemTarget.SubmenuOpened += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class RemoveSubmenuOpenedSubscriber : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItemTarget;

        internal RemoveSubmenuOpenedSubscriber(MenuItem menuItemTarget)
        {
            this.MenuItemTarget = menuItemTarget;
        }

        /// <summary>
        /// Detaches the delegate from SubmenuOpened, matching it by the delegate that was attached.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuItemTarget.SubmenuOpened -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedEventForwarderB
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedEventForwarderB(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Calls the curried callback with sender and e in a single call, as RoutedEventForwarder3
        /// does.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class RoutedEventHandlerFactoryB : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal RoutedEventHandlerFactoryB()
        {
        }

        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            // Wraps the callback in a new RoutedEventForwarderB and returns that forwarder's
            // Invoke as a RoutedEventHandler.
            return new RoutedEventHandler(new RoutedEventForwarderB(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class EventHandledMarkerB
    {
        public EventHandledMarkerB()
        {
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Ends the route for ordinary handlers by setting Handled on the event arguments.
            e.Handled = true;
        }
    }

    [Serializable]
    internal class RebuildFilePanelInvoker : OptimizedClosures.FSharpFunc<Misc.forceRebuildTree, Misc.file_panel_rebuild_option, bool, wnd_file_panel, FSharpOption<Misc.ctToHighlight>, Unit>
    {
        internal RebuildFilePanelInvoker()
        {
        }

        /// <summary>
        /// Passes all five arguments unchanged to mainRec.rebuildFilePanel and returns unit.
        /// </summary>
        public override Unit Invoke(Misc.forceRebuildTree alsoRebuildSideTree, Misc.file_panel_rebuild_option _ricalc_files2, bool _stampa_perc, wnd_file_panel fp, FSharpOption<Misc.ctToHighlight> ctToHighlight)
        {
            mainRec.rebuildFilePanel(alsoRebuildSideTree, _ricalc_files2, _stampa_perc, fp, ctToHighlight);
            return null;
        }
    }

    [Serializable]
    internal class AddClickHandler3 : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItemTarget;

        internal AddClickHandler3(MenuItem menuItemTarget)
        {
            this.MenuItemTarget = menuItemTarget;
        }

        /// <summary>
        /// Subscribes the delegate to MenuItemTarget's Click event; RefreshRemovedHandler removes
        /// it again.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuItemTarget.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class RefreshRemovedHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItemTarget;

        internal RefreshRemovedHandler(MenuItem menuItemTarget)
        {
            this.MenuItemTarget = menuItemTarget;
        }

        /// <summary>
        /// Unsubscribes the delegate from Click on MenuItemTarget.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuItemTarget.Click -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed partial class CallbackHolder2
    {
        /// <summary>
        /// The curried (sender, e) callback stored by this holder.
        /// </summary>
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
    }
}
