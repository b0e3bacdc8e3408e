/*
 * Defines small function objects that let F#-style code work with a file panel and its context
 * menu. Equality predicates compare file items, their cts, or panel active tabbles. Adapter and
 * factory classes turn curried two-argument callbacks into WPF RoutedEventHandler delegates and
 * attach them to, or detach them from, a MenuItem's Click event. Click handlers create a folder or
 * import from the clipboard, and two actions open a file's containing folder as a tabble with that
 * file highlighted. FilteredTabbleSequence is a hand-driven enumerator that keeps folder tabbles
 * which no other folder tabble in the same list contains.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;
using static Tabbles_decl;

public static partial class mainRec
{
    internal partial class FileItemCtMatcher : FSharpFunc<ctInDbFormat, bool>
    {
        internal FileItemCtMatcher(i_file_item ifi)
        {
            this.FileItem = ifi;
        }

        /// <summary>
        /// Reads FileItem.ifi_ct on every call, so a change to the item's ct after construction is
        /// seen. Comparison uses F# generic (structural) equality rather than reference equality.
        /// </summary>
        public override bool Invoke(ctInDbFormat s)
        {
            ctInDbFormat ct = FileItem.ifi_ct;
            return s.Equals((object)ct, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    [Serializable]
    internal class MatchesIfiPredicate : FSharpFunc<i_file_item, bool>
    {
        /// <summary>
        /// Keeps the panel itself rather than a copy of its selection, so the match follows
        /// whatever ifiUltimoSelezionato holds at the moment the predicate is applied.
        /// </summary>
        public wnd_file_panel Panel;

        internal MatchesIfiPredicate(wnd_file_panel fp)
        {
            this.Panel = fp;
        }

        public override bool Invoke(i_file_item ifi2)
        {
            // F# generic equality: structural for F# records and unions, Equals-based otherwise;
            // two nulls compare equal.
            return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<i_file_item>(ifi2, Panel.ifiUltimoSelezionato);
        }
    }

    [Serializable]
    internal class ItemCtMatcher : FSharpFunc<ctInDbFormat, bool>
    {
        public i_file_item FileItem;

        internal ItemCtMatcher(i_file_item ifi)
        {
            this.FileItem = ifi;
        }

        /// <summary>
        /// Same structural ct comparison as FileItemCtMatcher; the captured item's ct is fetched
        /// each time, not cached at construction.
        /// </summary>
        public override bool Invoke(ctInDbFormat s)
        {
            ctInDbFormat ct = FileItem.ifi_ct;
            return s.Equals((object)ct, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    /// <summary>
    /// Closure that fixes the panel, the ct-selection setter and the full item list so that callers
    /// only need to supply an index.
    /// </summary>
    [Serializable]
    internal class SelectIndexHandler : FSharpFunc<int, Unit>
    {
        public wnd_file_panel Panel;
        public FSharpFunc<FSharpList<ctInDbFormat>, FSharpFunc<wnd_file_panel, Unit>> set_selected_cts;
        public FSharpList<i_file_item> allIfis;

        internal SelectIndexHandler(wnd_file_panel fp, FSharpFunc<FSharpList<ctInDbFormat>, FSharpFunc<wnd_file_panel, Unit>> set_selected_cts, FSharpList<i_file_item> allIfis)
        {
            this.Panel = fp;
            this.set_selected_cts = set_selected_cts;
            this.allIfis = allIfis;
        }

        public override Unit Invoke(int ind)
        {
            // All selection work is delegated to SelectItemAtIndex; this class adds only the
            // argument binding.
            mainRec.SelectItemAtIndex(Panel, set_selected_cts, allIfis, ind);
            // F# represents the unit value as null, so returning null is the normal unit result.
            return null;
        }
    }

    [Serializable]
    internal class FindItemIndexPredicate : FSharpFunc<i_file_item, bool>
    {
        public i_file_item FileItem;

        internal FindItemIndexPredicate(i_file_item ifi)
        {
            this.FileItem = ifi;
        }

        public override bool Invoke(i_file_item ifi2)
        {
            // True when ifi2 structurally equals the captured item, which makes this suitable for
            // locating that item's index in a list.
            return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<i_file_item>(ifi2, FileItem);
        }
    }

    [Serializable]
    internal class FindPanelSelectionIndexPredicate : FSharpFunc<i_file_item, bool>
    {
        public wnd_file_panel Panel;

        internal FindPanelSelectionIndexPredicate(wnd_file_panel fp)
        {
            this.Panel = fp;
        }

        public override bool Invoke(i_file_item ifi2)
        {
            // Same test as MatchesIfiPredicate: the panel's last-selected item is read at call
            // time, so the index found reflects the selection current when the search runs.
            return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<i_file_item>(ifi2, Panel.ifiUltimoSelezionato);
        }
    }

    [Serializable]
    internal class AttachClickHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItem;

        internal AttachClickHandler(MenuItem mi)
        {
            this.MenuItem = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Subscribes the given delegate. To unsubscribe later, the identical delegate instance
            // must be passed to DetachClickHandler, because removal matches on delegate target and
            // method.
            MenuItem.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class DetachClickHandler : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItem;

        internal DetachClickHandler(MenuItem mi)
        {
            this.MenuItem = mi;
        }

        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            // Removing a delegate that was never added does nothing, so detaching twice is
            // harmless.
            MenuItem.Click -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedCallbackInvoker
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackInvoker(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // InvokeFast applies the curried callback to sender and then e in one call, without
            // building the intermediate partially-applied function when the callback supports
            // that.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class NewFolderHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal NewFolderHandlerFactory()
        {
        }

        /// <summary>
        /// Each call builds a new invoker instance, so two calls with the same callback yield
        /// delegates with different targets that do not compare equal. Keep the returned delegate
        /// if it must be removed from Click later.
        /// </summary>
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new mainRec.RoutedCallbackInvoker(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class NewFolderClickHandler
    {
        public wnd_file_panel Panel;
        public userData uid;

        public NewFolderClickHandler(wnd_file_panel fp, userData uid)
        {
            this.Panel = fp;
            this.uid = uid;
        }

        /// <summary>
        /// Sender and event args are ignored; only the captured panel and the user's udUid reach
        /// the folder-creation routine.
        /// </summary>
        internal void Invoke(object sender, RoutedEventArgs e)
        {
            mainSplit1.createNewFolderInCurrentLocationIfPossible<int>(Panel, uid.udUid);
        }
    }

    [Serializable]
    internal class AttachClickHandlerAlt : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItem;

        internal AttachClickHandlerAlt(MenuItem mi)
        {
            this.MenuItem = mi;
        }

        /// <summary>
        /// Same behaviour as AttachClickHandler; this separate copy serves a different menu item's
        /// wiring.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuItem.Click += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class DetachClickHandlerAlt : FSharpFunc<RoutedEventHandler, Unit>
    {
        public MenuItem MenuItem;

        internal DetachClickHandlerAlt(MenuItem mi)
        {
            this.MenuItem = mi;
        }

        /// <summary>
        /// Same behaviour as DetachClickHandler, paired with AttachClickHandlerAlt.
        /// </summary>
        public override Unit Invoke(RoutedEventHandler eventDelegate)
        {
            MenuItem.Click -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class RoutedCallbackAdapter
    {
        public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

        public RoutedCallbackAdapter(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // Identical to RoutedCallbackInvoker: passes both event arguments straight through to
            // the curried callback.
            FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class PasteHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
    {
        internal PasteHandlerFactory()
        {
        }

        /// <summary>
        /// As with NewFolderHandlerFactory, every call creates a new adapter, so the returned
        /// delegate is the only handle that can later detach this subscription.
        /// </summary>
        public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
        {
            return new RoutedEventHandler(new mainRec.RoutedCallbackAdapter(callback).Invoke);
        }
    }

    [Serializable]
    internal class ActiveTabbleToPhTabble2 : FSharpFunc<activeTabbleAndData, phTabble>
    {
        internal ActiveTabbleToPhTabble2()
        {
        }

        public override phTabble Invoke(activeTabbleAndData at)
        {
            // Extracts the physical tabble (at_ak) from the active-tabble wrapper; used to project
            // a panel's ats list.
            return at.atdAt.at_ak;
        }
    }

    [Serializable]
    internal sealed class ClipboardImportHandler
    {
        public wnd_file_panel Panel;
        public userData uid;

        public ClipboardImportHandler(wnd_file_panel fp, userData uid)
        {
            this.Panel = fp;
            this.uid = uid;
        }

        internal void Invoke(object sender, RoutedEventArgs e)
        {
            // The panel's active tabbles are projected to their physical tabbles, preserving list
            // order, and passed with the panel and user to the clipboard routine. The list is read
            // when the click happens, not when the handler is built.
            mainRec.ui_riempi_tabble_da_clipboard(ListModule.Map<activeTabbleAndData, phTabble>(new mainRec.ActiveTabbleToPhTabble2(), Panel.ats), Panel, uid);
        }
    }

    [Serializable]
    internal class ActiveTabbleToPhTabbleSelector : FSharpFunc<activeTabbleAndData, phTabble>
    {
        internal ActiveTabbleToPhTabbleSelector()
        {
        }

        public override phTabble Invoke(activeTabbleAndData at)
        {
            // Same projection as ActiveTabbleToPhTabble2.
            return at.atdAt.at_ak;
        }
    }

    [Serializable]
    internal class IsPhysicalTabblePredicate : FSharpFunc<phTabble, bool>
    {
        internal IsPhysicalTabblePredicate()
        {
        }

        public override bool Invoke(phTabble ak)
        {
            // True only for a Pts case whose item is a folder; every other union case, and Pts
            // items that are not folders, yield false.
            phTabble.Pts setCase = ak as phTabble.Pts;
            if (setCase != null)
            {
                return setCase.Item.IsPtsFolder;
            }
            return false;
        }
    }

    [Serializable]
    internal class FolderParentPredicate2 : FSharpFunc<phTabble, bool>
    {
        public logicalFolderShortcut FolderShortcut;

        internal FolderParentPredicate2(logicalFolderShortcut fok)
        {
            this.FolderShortcut = fok;
        }

        public override bool Invoke(phTabble ak2)
        {
            // Used with Exists over the whole tabble list to decide whether the folder passed to
            // the constructor is a parent of any listed tabble.
            return Misc.folderTabbleIsParentOfTabble(FolderShortcut, ak2);
        }
    }

    /// <summary>
    /// Enumerator state machine over Tabbles. State 0 means not started, 1 means the outer list
    /// enumerator is open between elements, 2 means an inner per-element sequence is being drained,
    /// 3 means an element has just been yielded, and 4 means finished. GenerateNext returns 1 when
    /// it places an element in current and 0 when enumeration is over.
    /// </summary>
    [Serializable]
    internal sealed class FilteredTabbleSequence : GeneratedSequenceBase<phTabble>
    {
        public FSharpList<phTabble> Tabbles;
        public phTabble CurrentTabble;
        public IEnumerator<phTabble> outerEnumerator;
        public phTabble CurrentElement;
        public IEnumerator<phTabble> innerEnumerator;
        public int State;
        public phTabble current;

        public FilteredTabbleSequence(FSharpList<phTabble> aks, phTabble ak, IEnumerator<phTabble> outerEnumerator, phTabble v, IEnumerator<phTabble> innerEnumerator, int pc, phTabble current)
        {
            this.Tabbles = aks;
            this.CurrentTabble = ak;
            this.outerEnumerator = outerEnumerator;
            this.CurrentElement = v;
            this.innerEnumerator = innerEnumerator;
            this.State = pc;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<phTabble> next)
        {
            switch (State)
            {
                case 0:
                    // The outer enumerator is created lazily on the first call, so building the
                    // object opens nothing.
                    outerEnumerator = ((IEnumerable<phTabble>)Tabbles).GetEnumerator();
                    State = 1;
                    break;
                case 1:
                    return Finish();
                // State 2 at entry means an inner sequence was abandoned; it is disposed and the
                // loop moves on to the next outer element.
                case 2:
                    State = 1;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(innerEnumerator);
                    innerEnumerator = null;
                    CurrentTabble = null;
                    break;
                case 3:
                    // Resuming after a yield: the yielded element is cleared and draining of the
                    // same inner sequence continues.
                    CurrentElement = null;
                    State = 2;
                    break;
                case 4:
                    // Already finished: further calls keep returning 0.
                    current = null;
                    return 0;
            }

            while (true)
            {
                if (State == 2)
                {
                    // An inner sequence holds at most one element here, so at most one value is
                    // yielded per outer tabble.
                    if (innerEnumerator.MoveNext())
                    {
                        CurrentElement = innerEnumerator.Current;
                        State = 3;
                        current = CurrentElement;
                        return 1;
                    }
                    State = 1;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(innerEnumerator);
                    innerEnumerator = null;
                    CurrentTabble = null;
                }

                // Running out of outer elements disposes the outer enumerator and reaches the
                // terminal state through Finish.
                if (!outerEnumerator.MoveNext())
                {
                    return Finish();
                }

                CurrentTabble = outerEnumerator.Current;
                IEnumerable<phTabble> items = null;
                phTabble.Pts setCase = CurrentTabble as phTabble.Pts;
                // A folder tabble is kept unless some tabble in the same list is found to have it
                // as parent. Example: for a list of folders "A" and "A\B", only the candidate that
                // the parent check rejects is dropped, so the result depends entirely on
                // folderTabbleIsParentOfTabble.
                if (setCase != null && setCase.Item.IsPtsFolder)
                {
                    logicalFolderShortcut folder = ((physicalTabbleSet.PtsFolder)setCase.Item).Item;
                    if (SeqModule.Exists<phTabble>(new mainRec.FolderParentPredicate2(folder), Tabbles))
                    {
                        items = SeqModule.Empty<phTabble>();
                    }
                    else
                    {
                        items = SeqModule.Singleton<phTabble>(CurrentTabble);
                    }
                }
                // Non-folder tabbles leave items null and reach fail2 with this message; if that
                // call returns, the element contributes nothing.
                if (items == null)
                {
                    Tabbles_decl.fail2<Unit>("assumption above r4r456");
                    items = SeqModule.Empty<phTabble>();
                }
                // The inner enumerator must be set before State becomes 2, because the next loop
                // pass calls MoveNext on it.
                innerEnumerator = items.GetEnumerator();
                State = 2;
            }
        }

        private int Finish()
        {
            // Disposes the outer enumerator, clears current and pins the state at 4 so that later
            // GenerateNext calls return 0 at once.
            State = 4;
            LanguagePrimitives.IntrinsicFunctions.Dispose(outerEnumerator);
            outerEnumerator = null;
            State = 4;
            current = null;
            return 0;
        }

        public override void Close()
        {
            Exception error = null;
            // Unwinds from any open state: disposes the inner enumerator when in states 2 or 3,
            // then the outer one, and always ends in state 4. If a dispose throws, the exception
            // is kept and the loop continues; the last one caught is rethrown after cleanup.
            while (State != 4)
            {
                try
                {
                    if (State == 2 || State == 3)
                    {
                        State = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(innerEnumerator);
                    }
                    if (State == 1)
                    {
                        State = 4;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(outerEnumerator);
                    }
                    State = 4;
                    current = null;
                }
                catch (Exception e)
                {
                    error = e;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        public override bool CheckClose
        {
            get
            {
                // Reports that Close still has work to do whenever an enumerator may be open, that
                // is in states 1 to 3.
                switch (State)
                {
                    case 1:
                    case 2:
                    case 3:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public override phTabble LastGenerated
        {
            get { return current; }
        }

        public override IEnumerator<phTabble> GetFreshEnumerator()
        {
            // A fresh instance starts in state 0 with the same Tabbles list and no open
            // enumerators, so several enumerations can run independently.
            return new mainRec.FilteredTabbleSequence(Tabbles, null, null, null, null, 0, null);
        }
    }

    [Serializable]
    internal class ActivateParentFolderAction : FSharpFunc<Unit, Unit>
    {
        public fileInDbFormat fpath;
        public userData uid;

        internal ActivateParentFolderAction(fileInDbFormat fpath, userData uid)
        {
            this.fpath = fpath;
            this.uid = uid;
        }

        /// <summary>
        /// Resolves the file's local path, takes its parent directory and maps that back to a disk
        /// id and database path, then opens a search desktop on that folder with the file marked as
        /// the ct to highlight. Example: a file resolving to C:\docs\a.txt opens C:\docs.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            ctInDbFormat ct = ctInDbFormat.NewCtFile(fpath);
            FSharpOption<string> localFullPathFile = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(fpath.fiDiskId, fpath.fiPathInDbFormat);
            // If the file has no local path, or the path has no parent (a drive root), nothing
            // happens and no message is shown.
            if (localFullPathFile != null)
            {
                DirectoryInfo containingFolder = Directory.GetParent(localFullPathFile.Value);
                if (containingFolder != null)
                {
                    FSharpOption<Misc.diskIdAndPathInDbFormat> diskIdAndPath = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(containingFolder.FullName);
                    if (diskIdAndPath != null)
                    {
                        Misc.diskIdAndPathInDbFormat info = diskIdAndPath.Value;
                        logicalFolderShortcut containingFolderShortcut = new logicalFolderShortcut(info.diskId, info.pathInDbFormat, uid.udUid, containingFolder.FullName);
                        phTabble at = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(containingFolderShortcut));
                        // Init data carries the user's generic colour and user name; the two
                        // string literals are used exactly as written.
                        initTabbleElementData initData = new initTabbleElementData("--unused--t98t4ikehfvf", FSharpOption<string>.Some("--folder"), false, true, uid.udColorGeneric, false, FSharpOption<string>.Some(uid.udUserName), false);
                        mainRec.activateSearchDesktop(new logicalTabbleWithInitData(at, initData), HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none), FSharpOption<Misc.ctToHighlight>.Some(new Misc.ctToHighlight(ct, true)), uid);
                        return null;
                    }
                    // Reached when the parent folder exists locally but cannot be mapped to a disk
                    // id; a popup reports that the disk is detached and the operation was not
                    // completed.
                    popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.diskDetachedOperationNotCompleted, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    return null;
                }
                return null;
            }
            return null;
        }
    }

    [Serializable]
    internal class ActivateParentFolderInPanelAction : FSharpFunc<Unit, Unit>
    {
        public fileInDbFormat FileEntry;
        public wnd_file_panel Panel;
        public userData uid;

        internal ActivateParentFolderInPanelAction(fileInDbFormat fi, wnd_file_panel fp, userData uid)
        {
            this.FileEntry = fi;
            this.Panel = fp;
            this.uid = uid;
        }

        /// <summary>
        /// Same path resolution as ActivateParentFolderAction, but the folder opens in the given
        /// panel through activateSearchFp rather than on a search desktop.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            ctInDbFormat ct = ctInDbFormat.NewCtFile(FileEntry);
            FSharpOption<string> localFullPathFile = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(FileEntry.fiDiskId, FileEntry.fiPathInDbFormat);
            if (localFullPathFile != null)
            {
                DirectoryInfo containingFolder = Directory.GetParent(localFullPathFile.Value);
                if (containingFolder != null)
                {
                    FSharpOption<Misc.diskIdAndPathInDbFormat> diskIdAndPath = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(containingFolder.FullName);
                    if (diskIdAndPath != null)
                    {
                        Misc.diskIdAndPathInDbFormat info = diskIdAndPath.Value;
                        logicalFolderShortcut containingFolderShortcut = new logicalFolderShortcut(info.diskId, info.pathInDbFormat, uid.udUid, containingFolder.FullName);
                        // The panel's file filter is reset and the tree is not forcibly rebuilt;
                        // the file's ct is passed for highlighting, as in the desktop variant.
                        mainRec.activateSearchFp(phTabble.NewPts(physicalTabbleSet.NewPtsFolder(containingFolderShortcut)), HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none), true, Panel, FSharpOption<Misc.ctToHighlight>.Some(new Misc.ctToHighlight(ct, true)), Misc.reset_file_filter.Rf_reset_filter, Misc.forceRebuildTree.ForceRebuildTreeNo, uid, new initTabbleElementData("--unused--kofir4j4", FSharpOption<string>.Some("--folder2"), false, true, uid.udColorGeneric, false, FSharpOption<string>.Some(uid.udUserName), false));
                        return null;
                    }
                    // Same detached-disk popup as the desktop variant; the other failure cases
                    // return silently.
                    popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.diskDetachedOperationNotCompleted, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    return null;
                }
                return null;
            }
            return null;
        }
    }

    [Serializable]
    internal class ActiveTabbleEqualityPredicate : FSharpFunc<activeTabbleAndData, bool>
    {
        public activeTabbleAndData ActiveTabble;

        internal ActiveTabbleEqualityPredicate(activeTabbleAndData at1)
        {
            this.ActiveTabble = at1;
        }

        public override bool Invoke(activeTabbleAndData at2)
        {
            // Structural equality through F#'s generic comparer, so two distinct instances with
            // equal contents match.
            return at2.Equals((object)ActiveTabble, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    [Serializable]
    internal class ActiveTabbleExistsPredicate : FSharpFunc<activeTabbleAndData, bool>
    {
        public FSharpList<activeTabbleAndData> ActiveTabbles;

        internal ActiveTabbleExistsPredicate(FSharpList<activeTabbleAndData> ats)
        {
            this.ActiveTabbles = ats;
        }

        public override bool Invoke(activeTabbleAndData at1)
        {
            // Linear scan: true when at1 equals any element of ActiveTabbles.
            return SeqModule.Exists<activeTabbleAndData>(new mainRec.ActiveTabbleEqualityPredicate(at1), ActiveTabbles);
        }
    }

    [Serializable]
    internal class PanelAtsMatchPredicate : FSharpFunc<wnd_file_panel, bool>
    {
        public FSharpList<activeTabbleAndData> ActiveTabbles;

        internal PanelAtsMatchPredicate(FSharpList<activeTabbleAndData> ats)
        {
            this.ActiveTabbles = ats;
        }

        public override bool Invoke(wnd_file_panel fp)
        {
            // Membership check runs first and the length check second: a panel matches when every
            // one of its ats occurs in ActiveTabbles and both lists have the same length. Order is
            // ignored, so [B; A] matches [A; B]; an empty panel matches only an empty list.
            if (ListModule.ForAll<activeTabbleAndData>(new mainRec.ActiveTabbleExistsPredicate(ActiveTabbles), fp.ats))
            {
                return fp.ats.Length == ActiveTabbles.Length;
            }
            return false;
        }
    }
}
