/*
 * Deletes a list of tabbles for a user, first checking permissions and sometimes asking the user
 * to confirm in a modal yes/no dialog. DeleteTabblesWithConfirmation picks the first tabble the
 * user may not delete and, if one exists, only shows an error naming it. Otherwise it either
 * deletes at once or, when any tabble is a Pts whose tag is PtsTag, shows
 * ShowConfirmDialogAndDelete on the UI dispatcher and deletes only on "yes".
 * DeleteTabblesAndReport folds a per-tabble delete over the list, notifies plugins, closes and
 * rebuilds file panels and reports the results in popups. The small FSharpFunc classes supply the
 * add, remove and handler-conversion functions that RuntimeHelpers.CreateEvent needs to wire
 * button and menu Click events.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using static Tabbles_decl;
using TabblesApi;
using MenuItem = System.Windows.Controls.MenuItem;
using BelmeVan;
using FileSystem = Microsoft.VisualBasic.FileIO.FileSystem;
using UnitClass = Microsoft.FSharp.Core.Unit;

public static partial class mainRec
{
    internal partial class NoOpTabbleHandler : FSharpFunc<phTabble, UnitClass>
    {
        /// <summary>
        /// Finds the file panels for the tabble inside Tabbles_decl.critSec, then passes that list
        /// to CloseFilePanels on the dispatcher at Normal priority. The list is built under the
        /// critical section before any panel is closed, and the result of the dispatcher call is
        /// returned.
        /// </summary>
        public override UnitClass Invoke(phTabble akToDel)
        {
            FSharpList<wnd_file_panel> fps = Tabbles_decl.critSec<FSharpList<wnd_file_panel>>(new RemovePanelsForTabble(akToDel));
            return Tabbles_decl.RunOnDispatcher<object, UnitClass>(null, System.Windows.Threading.DispatcherPriority.Normal, new CloseFilePanels(fps));
        }
    }

    [Serializable]
    internal class RulesDeletedPopup : FSharpFunc<UnitClass, UnitClass>
    {
        /// <summary>
        /// Number of rules removed by the deletion; it only ever fills the popup text.
        /// </summary>
        public int rulesDeleted;

        internal RulesDeletedPopup(int rulesDeleted)
        {
            this.rulesDeleted = rulesDeleted;
        }

        public override UnitClass Invoke(UnitClass unitVar0)
        {
            // Clears the rules cache before the popup, because the deletion removed rules that may
            // still be cached. The popup then replaces the "(N)" placeholder, not "{N}", with the
            // count in invariant culture, so 3 becomes "3".
            dbFunctionsWithTransactions.clearRulesCache.Invoke(null);

            popup.showPopup(Resource1.infoLong, Resource1.deletedNRules_2.Replace("(N)", rulesDeleted.ToString(CultureInfo.InvariantCulture)), FSharpList<Tuple<string, FSharpFunc<UnitClass, UnitClass>>>.Empty);
            return null;
        }
    }

    [Serializable]
    internal class DeleteTabblesAndReport : FSharpFunc<UnitClass, UnitClass>
    {
        /// <summary>
        /// The full list handed in for deletion; the result lists below are built from it.
        /// </summary>
        public FSharpList<phTabble> tabbles;
        public userData uid;

        internal DeleteTabblesAndReport(FSharpList<phTabble> tabbles, userData uid)
        {
            this.tabbles = tabbles;
            this.uid = uid;
        }

        /// <summary>
        /// Runs the deletion for every tabble and then reports what happened. Each of the three
        /// popups is chosen separately from the lists that the accumulation returns.
        /// </summary>
        public override UnitClass Invoke(UnitClass unitVar0)
        {
            // The seed is (0, empty, empty, empty), and DeleteOneTabbleFunc adds to it once per
            // tabble. The reads below give its meaning: Item1 is the rules-deleted count, Item2
            // the tabbles refused for permission, Item3 those refused for tag-edit permission, and
            // Item4 those actually deleted.
            var t = ListUtils.accumulate(tabbles, new DeleteOneTabbleFunc(uid), new Tuple<int, FSharpList<phTabble>, FSharpList<phTabble>, FSharpList<phTabble>>(0, FSharpList<phTabble>.Empty, FSharpList<phTabble>.Empty, FSharpList<phTabble>.Empty));
            int rulesDeleted = t.Item1;
            FSharpList<phTabble> akWithoutPermissionToEditTag = t.Item3;
            FSharpList<phTabble> akWithoutPermission = t.Item2;
            FSharpList<phTabble> akDeleted = t.Item4;
            // Plugins receive onAksDeleted only when at least one tabble was deleted, and only
            // with the deleted ones.
            if (!akDeleted.IsEmpty)
                Tabbles_logic.callPlugins<IEventListener>("onAksDeleted", l => l.onAksDeleted(akDeleted));

            // Visits every requested tabble, deleted or not, so panels are handled even for
            // tabbles that were refused.
            ListModule.Iterate(new NoOpTabbleHandler(), tabbles);
            // Makes sure the user has a file panel before all panels are rebuilt with a forced
            // tree rebuild in breadth mode.
            createOrActivateFp(uid);
            rebuildAllFilePanels(Misc.forceRebuildTree.NewForceRebuildTreeYes(Misc.ampiezzaOProfondità.AopAmpiezza));
            // On an F# list, TailOrNull is null only for the empty list, so this test means "at
            // least one deleted". For example, two deleted tabbles turn "{N}" into "2".
            if (akDeleted.TailOrNull != null)
            {
                popup.showPopup(Resource1.infoLong, Resource1.tabblesDeleted.Replace("{N}", akDeleted.Length.ToString(CultureInfo.InvariantCulture)), FSharpList<Tuple<string, FSharpFunc<UnitClass, UnitClass>>>.Empty);
            }

            // Shows at most one permission error, and the tag-edit case wins. If both lists are
            // non-empty, only noPermissionToDeleteTags appears and the other count is not
            // reported.
            if (akWithoutPermissionToEditTag.TailOrNull != null)
            {
                popup.showPopupNoLists(Resource1.error, Resource1.noPermissionToDeleteTags, popupKind.PkNormal, Misc.popupColor.PopupColorError);
            }
            else if (akWithoutPermission.TailOrNull != null)
            {
                popup.showPopupNoLists(Resource1.error, Resource1.tabblesNotDeletedPermissions.Replace("{N}", akWithoutPermission.Length.ToString(CultureInfo.InvariantCulture)), popupKind.PkNormal, Misc.popupColor.PopupColorError);
            }

            // The rules popup goes through Misc.execInThread only when rules were removed, and
            // that call's result is returned; otherwise the result is null.
            if (rulesDeleted > 0)
            {
                return Misc.execInThread.Invoke(new RulesDeletedPopup(rulesDeleted));
            }

            return null;
        }
    }

    /// <summary>
    /// Selects the tabbles for which si_può_eliminare returns false for the given user. A single
    /// match stops the whole deletion.
    /// </summary>
    [Serializable]
    internal class CannotDeleteFilter : FSharpFunc<phTabble, bool>
    {
        public userData uid;

        internal CannotDeleteFilter(userData uid)
        {
            this.uid = uid;
        }

        public override bool Invoke(phTabble ak)
        {
            return dbFunctionsWithTransactions.si_può_eliminare(ak, uid) == false;
        }
    }

    /// <summary>
    /// True only for the Pts case whose Item.Tag equals PtsTag; every other union case gives false.
    /// A match is what makes the confirmation dialog appear.
    /// </summary>
    [Serializable]
    internal class PtsTagZeroPredicate : FSharpFunc<phTabble, bool>
    {
        public override bool Invoke(phTabble ak)
        {
            return ak is phTabble.Pts && ((phTabble.Pts) ak).Item.Tag == physicalTabbleSet.Tags.PtsTag;
        }
    }

    /// <summary>
    /// Add function for CreateEvent: it subscribes the given delegate to the Cancel button's Click.
    /// </summary>
    [Serializable]
    internal class AttachCancelClickHandler : FSharpFunc<RoutedEventHandler, UnitClass>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal AttachCancelClickHandler(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override UnitClass Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove function paired with AttachCancelClickHandler; it unsubscribes the same delegate from
    /// the Cancel button.
    /// </summary>
    [Serializable]
    internal class DetachCancelClickHandler : FSharpFunc<RoutedEventHandler, UnitClass>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal DetachCancelClickHandler(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override UnitClass Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Turns a curried F# callback (sender, then args) into the two-argument RoutedEventHandler
    /// shape; InvokeFast passes both arguments in one call.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class CancelEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>> callback;

        public CancelEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast(callback, sender, e);
        }
    }

    /// <summary>
    /// Conversion function for CreateEvent that wraps each F# callback in a CancelEventForwarder.
    /// </summary>
    [Serializable]
    internal class CancelEventForwarderFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>>, RoutedEventHandler>
    {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>> callback)
        {
            return new RoutedEventHandler(new CancelEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Closes the dialog without setting DialogResult, so ShowDialog does not return true and
    /// nothing is deleted.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class CloseDialogHandler
    {
        public wndGenericDialog dialogWindow;

        public CloseDialogHandler(wndGenericDialog dialogWindow)
        {
            this.dialogWindow = dialogWindow;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            dialogWindow.Close();
        }
    }

    /// <summary>
    /// Add function for the OK button's Click, used the same way as the Cancel pair.
    /// </summary>
    [Serializable]
    internal class AttachOkClickHandler : FSharpFunc<RoutedEventHandler, UnitClass>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal AttachOkClickHandler(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override UnitClass Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class DetachOkClickHandler : FSharpFunc<RoutedEventHandler, UnitClass>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Button eventTarget;

        internal DetachOkClickHandler(Button eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override UnitClass Invoke(RoutedEventHandler eventDelegate)
        {
            eventTarget.Click -= eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Same adapter as CancelEventForwarder, used for the OK button's event.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class OkEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>> callback;

        public OkEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast(callback, sender, e);
        }
    }

    [Serializable]
    internal class OkEventForwarderFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>>, RoutedEventHandler>
    {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>> callback)
        {
            return new RoutedEventHandler(new OkEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// OK handler. Setting DialogResult to true is what makes ShowDialog return true, which is the
    /// only path that goes on to delete.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class SetDialogResultAndClose
    {
        public wndGenericDialog dialogWindow;

        public SetDialogResultAndClose(wndGenericDialog dialogWindow)
        {
            this.dialogWindow = dialogWindow;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            dialogWindow.DialogResult = true;
            dialogWindow.Close();
        }
    }

    [Serializable]
    internal class ShowConfirmDialogAndDelete : FSharpFunc<UnitClass, UnitClass>
    {
        public FSharpOption<wnd_file_panel> wndOwner;
        public FSharpFunc<UnitClass, UnitClass> contIfSuccess;
        public FSharpList<phTabble> tabbles;
        public userData uid;

        internal ShowConfirmDialogAndDelete(FSharpOption<wnd_file_panel> wndOwner, FSharpFunc<UnitClass, UnitClass> contIfSuccess, FSharpList<phTabble> tabbles, userData uid)
        {
            this.wndOwner = wndOwner;
            this.contIfSuccess = contIfSuccess;
            this.tabbles = tabbles;
            this.uid = uid;
        }

        /// <summary>
        /// Builds the dialog, wires both buttons, blocks in ShowDialog, and deletes only after a
        /// true result. Because it creates a window, it is run on the dispatcher.
        /// </summary>
        public override UnitClass Invoke(UnitClass unitVar0)
        {
            var w = new wndGenericDialog();
            // An F# option of None is null, so this sets the owner only when Some panel was given.
            if (wndOwner != null)
            {
                var wnd_file_panel = wndOwner.Value;
                Misc.setOwnerSafe(w, wnd_file_panel);
            }

            w.Title = Resource1.confirm;
            w.lblOk.Text = Resource1.yes;
            w.lblCancel.Text = Resource1.no;

            // A non-null tail whose own tail is null means exactly one tabble: [a] names a in both
            // sentences. Any other length uses the count, so [a; b; c] gives "3". An empty list
            // also takes the count branch and gives "0".
            w.lbl1.Text = tabbles.TailOrNull != null && tabbles.TailOrNull.TailOrNull == null
                    ? Resource1.areYouSureD1.Replace("{T}", Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, tabbles.HeadOrDefault)) + " " + Resource1.confirmDeleteTabble2.Replace("{T}", Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, tabbles.HeadOrDefault)) : Resource1.areYouSureD2.Replace("{N}", tabbles.Length.ToString(CultureInfo.InvariantCulture)) + " " + Resource1.confirmDeleteTabble3;

            Button btnCancel = w.btnCancel;
            ((IDelegateEvent<RoutedEventHandler>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AttachCancelClickHandler(btnCancel), new DetachCancelClickHandler(btnCancel), new CancelEventForwarderFactory())).AddHandler(new RoutedEventHandler(new CloseDialogHandler(w).Invoke));
            Button btnOk = w.btnOk;
            ((IDelegateEvent<RoutedEventHandler>)Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers.CreateEvent<RoutedEventHandler, RoutedEventArgs>(new AttachOkClickHandler(btnOk), new DetachOkClickHandler(btnOk), new OkEventForwarderFactory())).AddHandler(new RoutedEventHandler(new SetDialogResultAndClose(w).Invoke));
            // Modal call: nothing below runs until the dialog closes.
            bool? result = w.ShowDialog();
            if (Misc.nullableIsTrue(result))
            {
                // The caller's continuation runs before the deletion, and only after "yes". If the
                // answer is "no", neither one runs.
                contIfSuccess.Invoke(null);
                deleteTabblesWithoutConfirmationAndUpdatePanels(tabbles, uid);
                return null;
            }

            return null;
        }
    }

    [Serializable]
    internal class DeleteTabblesWithConfirmation : FSharpFunc<UnitClass, UnitClass>
    {
        public FSharpOption<wnd_file_panel> wndOwner;
        public FSharpFunc<UnitClass, UnitClass> contIfSuccess;
        public FSharpList<phTabble> tabbles;
        public userData uid;

        internal DeleteTabblesWithConfirmation(FSharpOption<wnd_file_panel> wndOwner, FSharpFunc<UnitClass, UnitClass> contIfSuccess, FSharpList<phTabble> tabbles, userData uid)
        {
            this.wndOwner = wndOwner;
            this.contIfSuccess = contIfSuccess;
            this.tabbles = tabbles;
            this.uid = uid;
        }

        /// <summary>
        /// Permission check first, then confirmation if needed, then deletion. If any tabble cannot
        /// be deleted, no tabble in the list is deleted.
        /// </summary>
        public override UnitClass Invoke(UnitClass unitVar0)
        {
            // Returns the first tabble that the user cannot delete as an option; null means none
            // was found.
            FSharpOption<phTabble> a = ListUtils.pick(new CannotDeleteFilter(uid), tabbles);
            if (a == null)
            {
                // Only Pts tabbles tagged PtsTag need confirmation, and the dialog is run through
                // RunOnDispatcher. Without such a tabble, deletion happens directly on the current
                // thread.
                if (SeqModule.Exists(new PtsTagZeroPredicate(), tabbles))
                {
                    return Tabbles_decl.RunOnDispatcher<object, UnitClass>(null, System.Windows.Threading.DispatcherPriority.Normal, new ShowConfirmDialogAndDelete(wndOwner, contIfSuccess, tabbles, uid));
                }
                deleteTabblesWithoutConfirmationAndUpdatePanels(tabbles, uid);
                return null;
            }

            // Only the first undeletable tabble is named in the error, even if there are several.
            phTabble akSystem = a.Value;
            popup.showPopup2(Resource1.error, Resource1.systemTabble.Replace("{T}", Misc.stringOfAkForTabble(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, akSystem)), FSharpList<Tuple<string, FSharpFunc<UnitClass, UnitClass>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
            return null;
        }
    }

    [Serializable]
    internal class RebuildFilePanelAction : FSharpFunc<wnd_file_panel, UnitClass>
    {
        /// <summary>
        /// Rebuild mode forwarded unchanged to rebuildFilePanel for each panel.
        /// </summary>
        public Misc.forceRebuildTree forceRebuild;

        internal RebuildFilePanelAction(Misc.forceRebuildTree forceRebuild)
        {
            this.forceRebuild = forceRebuild;
        }

        /// <summary>
        /// Rebuilds one panel with file recalculation switched on, passing true and null as the
        /// last two arguments.
        /// </summary>
        public override UnitClass Invoke(wnd_file_panel fp1)
        {
            rebuildFilePanel(forceRebuild, Misc.file_panel_rebuild_option.Fpr_recalc_files_yes, true, fp1, null);
            return null;
        }
    }

    [Serializable]
    internal class RebuildAllFilePanelsAction2 : FSharpFunc<UnitClass, UnitClass>
    {
        public Misc.forceRebuildTree forceRebuild;

        internal RebuildAllFilePanelsAction2(Misc.forceRebuildTree forceRebuild)
        {
            this.forceRebuild = forceRebuild;
        }

        public override UnitClass Invoke(UnitClass unitVar0)
        {
            // Walks Misc.g_fps as it stands at the moment of the call, so panels added during the
            // walk are not visited.
            ListModule.Iterate(new RebuildFilePanelAction(forceRebuild), Misc.g_fps);
            return null;
        }
    }

    /// <summary>
    /// Same curried-to-RoutedEventHandler adapter as the button forwarders, used for menu item
    /// clicks.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class MenuEventForwarder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>> callback;

        public MenuEventForwarder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            FSharpFunc<object, RoutedEventArgs>.InvokeFast(callback, sender, e);
        }
    }

    /// <summary>
    /// Conversion function for CreateEvent that wraps each callback in a MenuEventForwarder.
    /// </summary>
    [Serializable]
    internal class MenuEventForwarderFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>>, RoutedEventHandler>
    {
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, UnitClass>> callback)
        {
            return new RoutedEventHandler(new MenuEventForwarder(callback).Invoke);
        }
    }

    /// <summary>
    /// Add function that subscribes a delegate to the menu item's Click.
    /// </summary>
    [Serializable]
    internal class AttachMenuEnterHandler : FSharpFunc<RoutedEventHandler, UnitClass>
    {
        public MenuItem m_enter;

        internal AttachMenuEnterHandler(MenuItem m_enter)
        {
            this.m_enter = m_enter;
        }

        public override UnitClass Invoke(RoutedEventHandler eventDelegate)
        {
            m_enter.Click += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove function paired with AttachMenuEnterHandler; it unsubscribes from the same menu item.
    /// </summary>
    [Serializable]
    internal class DetachMenuEnterHandler : FSharpFunc<RoutedEventHandler, UnitClass>
    {
        public MenuItem m_enter;

        internal DetachMenuEnterHandler(MenuItem m_enter)
        {
            this.m_enter = m_enter;
        }

        public override UnitClass Invoke(RoutedEventHandler eventDelegate)
        {
            m_enter.Click -= eventDelegate;
            return null;
        }
    }
}
