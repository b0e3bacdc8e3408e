/*
 * Supplies the lazy sequences and small callable objects a file panel uses for folder shortcuts,
 * sytador lists, status-bar text and the suggestions indicator. Four sequence classes walk an
 * FSharpList or the panel's ats list through an integer state: 0 not started, 1 enumerator open, 2
 * item just yielded, 3 finished. In each, GenerateNext returns 1 with the item in LastGenerated,
 * or 0 at the end. UnopenedShortcutSequence drops shortcuts that ParentFolderPredicate matches,
 * and AddTabbleToPanelAction turns PanelSytaDorequence into the parent list of a new control
 * placed first in the active panel. The remaining objects each change one piece of panel UI, or
 * read one flag or token, each time they are invoked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
    internal sealed partial class FolderShortcutSequence : GeneratedSequenceBase<logicalFolderShortcut>
    {
        /// <summary>
        /// Yields the Item of every PtsFolder case in the captured list, in list order, skipping
        /// all other cases. Callers start it with nulls and state 0, as GetFreshEnumerator does, so
        /// the enumerator is created lazily on the first GenerateNext.
        /// </summary>
        public FolderShortcutSequence(FSharpList<physicalTabbleSet> set, physicalTabbleSet currentSet, physicalTabbleSet.PtsFolder unionCase, IEnumerator<physicalTabbleSet> @enum, int state, logicalFolderShortcut current)
        {
            this.@set = set;
            this.currentSet = currentSet;
            this.unionCase = unionCase;
            this.@enum = @enum;
            this.state = state;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<logicalFolderShortcut> next)
        {
            // Resumes from the recorded state: 0 opens the list, 2 continues after the last
            // yielded item, 1 goes straight to Finish, and 3 keeps returning 0 however often it is
            // called.
            switch (this.state)
            {
                case 1:
                    return this.Finish();
                case 2:
                    // The previous item's fields are cleared before the loop advances the same
                    // enumerator, so a yielded value is not held past the next step.
                    this.unionCase = default(physicalTabbleSet.PtsFolder);
                    this.currentSet = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    // The enumerator is taken only here, on the first step, so building the object
                    // does no work and an empty list ends at the first call.
                    this.@enum = ((IEnumerable<physicalTabbleSet>)this.@set).GetEnumerator();
                    this.state = 1;
                    break;
            }
            while (this.@enum.MoveNext())
            {
                this.currentSet = this.@enum.Current;
                // Only the PtsFolder case carries a shortcut; every other case is passed over
                // without yielding. For [PtsFolder a; other; PtsFolder b] the results are a then
                // b.
                if (this.currentSet.IsPtsFolder)
                {
                    this.unionCase = (physicalTabbleSet.PtsFolder)this.currentSet;
                    this.state = 2;
                    // State 2 makes the next call resume this loop rather than restart it; the
                    // value returned through LastGenerated is read from current.
                    this.current = this.unionCase.Item;
                    return 1;
                }
                this.currentSet = null;
            }
            // Reached once the list is exhausted, so the enumerator is released right after the
            // last item and not only on Close.
            return this.Finish();
        }

        private int Finish()
        {
            // State becomes 3 before Dispose, so a Dispose that throws still leaves the object
            // finished and CheckClose false, and no second Dispose follows.
            this.state = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<physicalTabbleSet>>(this.@enum);
            this.@enum = null;
            this.state = 3;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Releases the enumerator when the consumer stops early. State 0 never opened one, so it
        /// only marks the object finished.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            // The loop ends after one pass, because state is set to 3 before Dispose can throw; an
            // exception is kept and raised after the state is settled.
            while (this.state != 3)
            {
                try
                {
                    if (this.state != 0)
                    {
                        this.state = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<physicalTabbleSet>>(this.@enum);
                    }
                    this.state = 3;
                    this.current = null;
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

        /// <summary>
        /// True only in states 1 and 2, the states in which an enumerator is open and Close has
        /// something to release.
        /// </summary>
        public override bool CheckClose
        {
            get { return this.state != 0 && this.state != 3; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override logicalFolderShortcut LastGenerated
        {
            get { return this.current; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override IEnumerator<logicalFolderShortcut> GetFreshEnumerator()
        {
            // Each fresh enumerator shares only the source list and starts at state 0, so two
            // enumerations of the same sequence never disturb each other.
            return new mainRec.FolderShortcutSequence(this.@set, null, default(physicalTabbleSet.PtsFolder), null, 0, null);
        }
    }

    /// <summary>
    /// Walks the same kind of list as FolderShortcutSequence with the same states, but yields
    /// phTabble.NewPts wrapping the whole PtsFolder set instead of its inner Item.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(SourceConstructFlags.Closure)]
    internal sealed class PhSytaDorequence2 : GeneratedSequenceBase<phTabble>
    {
        /// <summary>
        /// Source list; it is read only when an enumeration starts and is never changed here.
        /// </summary>
        public FSharpList<physicalTabbleSet> @set;
        public physicalTabbleSet currentSet;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<physicalTabbleSet> @enum;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int stateIndex;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public phTabble current;
        public PhSytaDorequence2(FSharpList<physicalTabbleSet> set, physicalTabbleSet currentSet, IEnumerator<physicalTabbleSet> @enum, int stateIndex, phTabble current)
        {
            this.@set = set;
            this.currentSet = currentSet;
            this.@enum = @enum;
            this.stateIndex = stateIndex;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<phTabble> next)
        {
            switch (this.stateIndex)
            {
                case 1:
                    return this.Finish();
                case 2:
                    this.currentSet = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    // As in the other sequences, the enumerator is opened on the first step, and
                    // state 1 marks it as owned and in need of disposal.
                    this.@enum = ((IEnumerable<physicalTabbleSet>)this.@set).GetEnumerator();
                    this.stateIndex = 1;
                    break;
            }
            while (this.@enum.MoveNext())
            {
                this.currentSet = this.@enum.Current;
                // Only PtsFolder sets are yielded; the set itself is wrapped, so a caller receives
                // a phTabble and not a logicalFolderShortcut.
                if (this.currentSet.IsPtsFolder)
                {
                    this.stateIndex = 2;
                    this.current = phTabble.NewPts(this.currentSet);
                    return 1;
                }
                this.currentSet = null;
            }
            // An exhausted list disposes the enumerator at once and moves to state 3, after which
            // any further call returns 0.
            return this.Finish();
        }

        private int Finish()
        {
            this.stateIndex = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<physicalTabbleSet>>(this.@enum);
            this.@enum = null;
            this.stateIndex = 3;
            this.current = null;
            return 0;
        }

        public override void Close()
        {
            Exception error = null;
            while (this.stateIndex != 3)
            {
                try
                {
                    if (this.stateIndex != 0)
                    {
                        this.stateIndex = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<physicalTabbleSet>>(this.@enum);
                    }
                    this.stateIndex = 3;
                    this.current = null;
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
            get { return this.stateIndex != 0 && this.stateIndex != 3; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override phTabble LastGenerated
        {
            get { return this.current; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override IEnumerator<phTabble> GetFreshEnumerator()
        {
            // Restarts from the captured list with no enumerator and state 0.
            return new mainRec.PhSytaDorequence2(this.@set, null, null, 0, null);
        }
    }

    /// <summary>
    /// Wraps one folder shortcut as a test over phTabble values, so SeqModule.Exists can apply it
    /// to each element of a list.
    /// </summary>
    [System.Serializable]
    internal class ParentFolderPredicate : FSharpFunc<phTabble, bool>
    {
        public logicalFolderShortcut folder;
        internal ParentFolderPredicate(logicalFolderShortcut folder)
        {
            this.folder = folder;
        }
        public override bool Invoke(phTabble fs2)
        {
            // The captured folder is always the first argument and the tested tabble the second,
            // so the result answers whether this folder is the parent of fs2.
            return Misc.folderTabbleIsParentOfTabble(this.folder, fs2);
        }
    }

    /// <summary>
    /// Yields, in order, the shortcuts in openFshortcuts that have no parent among openFshortcuts2.
    /// Both lists are captured at construction and reused by every fresh enumeration.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(SourceConstructFlags.Closure)]
    internal sealed class UnopenedShortcutSequence : GeneratedSequenceBase<logicalFolderShortcut>
    {
        /// <summary>
        /// The list being filtered; only it is enumerated, while openFshortcuts2 is scanned again
        /// in full for each element.
        /// </summary>
        public FSharpList<logicalFolderShortcut> openFshortcuts;
        public FSharpList<phTabble> openFshortcuts2;
        /// <summary>
        /// Holds the shortcut under test; it is cleared when the shortcut is rejected and again
        /// when the next step resumes after a yield.
        /// </summary>
        public logicalFolderShortcut folder;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<logicalFolderShortcut> @enum;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int stateIndex;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public logicalFolderShortcut current;
        public UnopenedShortcutSequence(FSharpList<logicalFolderShortcut> openFshortcuts, FSharpList<phTabble> openFshortcuts2, logicalFolderShortcut folder, IEnumerator<logicalFolderShortcut> @enum, int stateIndex, logicalFolderShortcut current)
        {
            this.openFshortcuts = openFshortcuts;
            this.openFshortcuts2 = openFshortcuts2;
            this.folder = folder;
            this.@enum = @enum;
            this.stateIndex = stateIndex;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<logicalFolderShortcut> next)
        {
            switch (this.stateIndex)
            {
                case 1:
                    return this.Finish();
                case 2:
                    // Resuming after a yield drops the reference to the shortcut just returned
                    // before the next one is tested.
                    this.folder = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    // The enumerator comes from openFshortcuts only; openFshortcuts2 is never
                    // enumerated through this field, so Dispose touches one enumerator.
                    this.@enum = ((IEnumerable<logicalFolderShortcut>)this.openFshortcuts).GetEnumerator();
                    this.stateIndex = 1;
                    break;
            }
            while (this.@enum.MoveNext())
            {
                this.folder = this.@enum.Current;
                // A shortcut is dropped as soon as any element of openFshortcuts2 satisfies
                // folderTabbleIsParentOfTabble with it. If openFshortcuts2 is empty, every
                // shortcut passes. Exists walks the whole second list for each shortcut, so the
                // cost is the product of the two lengths, e.g. 20 shortcuts by 50 sytador gives up
                // to 1000 checks.
                if (!Microsoft.FSharp.Collections.SeqModule.Exists<phTabble>(new mainRec.ParentFolderPredicate(this.folder), this.openFshortcuts2))
                {
                    this.stateIndex = 2;
                    this.current = this.folder;
                    return 1;
                }
                // A rejected shortcut is cleared at once, so a skipped element is never left in a
                // field.
                this.folder = null;
            }
            return this.Finish();
        }

        private int Finish()
        {
            this.stateIndex = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalFolderShortcut>>(this.@enum);
            this.@enum = null;
            this.stateIndex = 3;
            this.current = null;
            return 0;
        }

        public override void Close()
        {
            Exception error = null;
            while (this.stateIndex != 3)
            {
                try
                {
                    if (this.stateIndex != 0)
                    {
                        this.stateIndex = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalFolderShortcut>>(this.@enum);
                    }
                    this.stateIndex = 3;
                    this.current = null;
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
            get { return this.stateIndex != 0 && this.stateIndex != 3; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override logicalFolderShortcut LastGenerated
        {
            get { return this.current; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override IEnumerator<logicalFolderShortcut> GetFreshEnumerator()
        {
            // Passes both captured lists to the new instance, so each enumeration filters the same
            // inputs from the start.
            return new mainRec.UnopenedShortcutSequence(this.openFshortcuts, this.openFshortcuts2, null, null, 0, null);
        }
    }

    /// <summary>
    /// Yields the at_ak tabble of each active item in the panel's ats list, in order, with no
    /// filtering.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(SourceConstructFlags.Closure)]
    internal sealed class PanelSytaDorequence : GeneratedSequenceBase<phTabble>
    {
        public wnd_file_panel filePanel;
        public activeTabbleAndData activeItem;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<activeTabbleAndData> @enum;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int stateIndex;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public phTabble current;
        public PanelSytaDorequence(wnd_file_panel filePanel, activeTabbleAndData activeItem, IEnumerator<activeTabbleAndData> @enum, int stateIndex, phTabble current)
        {
            this.filePanel = filePanel;
            this.activeItem = activeItem;
            this.@enum = @enum;
            this.stateIndex = stateIndex;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<phTabble> next)
        {
            switch (this.stateIndex)
            {
                case 1:
                    return this.Finish();
                case 2:
                    this.activeItem = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    // ats is read when enumeration starts, not when the object is built, so each
                    // enumeration sees the list as it is at its first step.
                    this.@enum = ((IEnumerable<activeTabbleAndData>)this.filePanel.ats).GetEnumerator();
                    this.stateIndex = 1;
                    break;
            }
            // Every element is yielded, so a single test suffices here; the next call comes back
            // through state 2 and calls MoveNext again.
            if (this.@enum.MoveNext())
            {
                this.activeItem = this.@enum.Current;
                this.stateIndex = 2;
                // Only the tabble reached through atdAt.at_ak is returned; the rest of the active
                // item is dropped when the next step clears activeItem.
                this.current = this.activeItem.atdAt.at_ak;
                return 1;
            }
            return this.Finish();
        }

        private int Finish()
        {
            this.stateIndex = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
            this.@enum = null;
            this.stateIndex = 3;
            this.current = null;
            return 0;
        }

        public override void Close()
        {
            Exception error = null;
            while (this.stateIndex != 3)
            {
                try
                {
                    if (this.stateIndex != 0)
                    {
                        this.stateIndex = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<activeTabbleAndData>>(this.@enum);
                    }
                    this.stateIndex = 3;
                    this.current = null;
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
            get { return this.stateIndex != 0 && this.stateIndex != 3; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override phTabble LastGenerated
        {
            get { return this.current; }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override IEnumerator<phTabble> GetFreshEnumerator()
        {
            // Keeps only the panel, so ats is read afresh by each new enumeration.
            return new mainRec.PanelSytaDorequence(this.filePanel, null, null, 0, null);
        }
    }

    /// <summary>
    /// Creates a tabble control for the user's tagged set and puts it at the front of the panel's
    /// active children, with the panel's current tabbles as its parents.
    /// </summary>
    [System.Serializable]
    internal class AddTabbleToPanelAction : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;
        public userData uid;
        internal AddTabbleToPanelAction(wnd_file_panel filePanel, userData uid)
        {
            this.filePanel = filePanel;
            this.uid = uid;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            // The new tabble is the PtsIsTagged set for this user's udUid, wrapped as a phTabble.
            phTabble tabble = phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged(this.uid.udUid));
            // The panel's tabbles are copied into a list at this moment, so later changes to ats
            // do not alter the parents given to the control.
            FSharpList<phTabble> parents = Microsoft.FSharp.Collections.SeqModule.ToList<phTabble>(new mainRec.PanelSytaDorequence(this.filePanel, null, null, 0, null));
            // The control is created as a child of an open tabble in this panel and uses the
            // user's generic colour; its parent list is the snapshot taken just above.
            TabbleControl control = mainRec.uiCreateTabbleElementOfAk<object>(tabble, labParentsForMoving.NewLpAtb(parents), what_canvas_to_put_tabble_into.WctChildOfOpenTabble, false, FSharpOption<wnd_file_panel>.Some(this.filePanel), null, true, this.uid, new initTabbleElementData("--unused-gto0gp6o0g5ko", (FSharpOption<string>)null, false, true, this.uid.udColorGeneric, false, (FSharpOption<string>)null, false));
            // The target panel is looked up only after the control exists, and it is used for both
            // the insert and the fallback add.
            System.Windows.Controls.Panel panel = Misc.getActivePanel(this.filePanel);
            try
            {
                // Index 0 places the new control before every existing child.
                panel.Children.Insert(0, control.uiel);
            }
            catch (System.ArgumentException)
            {
                // Any ArgumentException from Insert, including ArgumentOutOfRangeException since
                // it derives from it, falls back to appending at the end; other exceptions
                // propagate.
                panel.Children.Add(control.uiel);
            }
            return null;
        }
    }

    /// <summary>
    /// Shows a status-bar message naming how many items are in the captured, already filtered list.
    /// </summary>
    [System.Serializable]
    internal class StatusBarCountUpdater : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;
        public FSharpList<ctInDbFormat> ctsFromFolderFilteredWithPattern;
        internal StatusBarCountUpdater(wnd_file_panel filePanel, FSharpList<ctInDbFormat> ctsFromFolderFilteredWithPattern)
        {
            this.filePanel = filePanel;
            this.ctsFromFolderFilteredWithPattern = ctsFromFolderFilteredWithPattern;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            // The invariant culture keeps the count free of locale grouping, so 1234 items give
            // "1234" and never "1,234".
            string count = this.ctsFromFolderFilteredWithPattern.Length.ToString(CultureInfo.InvariantCulture);
            // Only the literal {N} in the resource text is replaced; for an empty list the count
            // reads 0.
            this.filePanel.lblStatusBar.Text = BelmeVan.Resource1.sortingNFiles.Replace("{N}", count);
            // The bar is made visible only after its text is set, so it never shows stale text
            // from an earlier message.
            this.filePanel.dpStatusBar.Visibility = System.Windows.Visibility.Visible;
            return null;
        }
    }

    /// <summary>
    /// Collapses the status bar, so it gives up its layout space rather than leaving a gap.
    /// </summary>
    [System.Serializable]
    internal class CollapseStatusBarAction : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;
        internal CollapseStatusBarAction(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            this.filePanel.dpStatusBar.Visibility = System.Windows.Visibility.Collapsed;
            return null;
        }
    }

    /// <summary>
    /// Shows the waiting-for-server resource text in the status bar and makes the bar visible.
    /// </summary>
    [System.Serializable]
    internal class ShowWaitingStatusAction : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;
        internal ShowWaitingStatusAction(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            this.filePanel.lblStatusBar.Text = BelmeVan.Resource1.waitingForServer;
            this.filePanel.dpStatusBar.Visibility = System.Windows.Visibility.Visible;
            return null;
        }
    }

    /// <summary>
    /// Reports whether cancellation has been requested on the captured token.
    /// </summary>
    [System.Serializable]
    internal class CancellationTokenProvider : FSharpFunc<Unit, bool>
    {
        public System.Threading.CancellationToken cancToken;
        internal CancellationTokenProvider(System.Threading.CancellationToken cancToken)
        {
            this.cancToken = cancToken;
        }
        public override bool Invoke(Unit unitVar0)
        {
            // The token is read at each call and not at construction, so a cancellation made after
            // this object is built is still seen.
            return this.cancToken.IsCancellationRequested;
        }
    }

    /// <summary>
    /// Does the same as CollapseStatusBarAction: the status bar is collapsed and takes no layout
    /// space.
    /// </summary>
    [System.Serializable]
    internal class HideStatusBarAction : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;
        internal HideStatusBarAction(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            this.filePanel.dpStatusBar.Visibility = System.Windows.Visibility.Collapsed;
            return null;
        }
    }

    /// <summary>
    /// Takes no state and returns the global Misc.gShowTagsOfSubordinateUsers flag.
    /// </summary>
    [System.Serializable]
    internal class IsCriticalSectionFunc : FSharpFunc<Unit, bool>
    {
        internal IsCriticalSectionFunc()
        {
        }
        public override bool Invoke(Unit unitVar0)
        {
            // The flag is read at each call, so a change to it is seen on the next invocation.
            return Misc.gShowTagsOfSubordinateUsers;
        }
    }

    /// <summary>
    /// Scrolls the panel's file list back to its top.
    /// </summary>
    [System.Serializable]
    internal class GuiBusyHandler : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public wnd_file_panel filePanel;
        internal GuiBusyHandler(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            this.filePanel.svFiles.ScrollToHome();
            return null;
        }
    }

    /// <summary>
    /// Makes the suggestions indicator visible and pulses it by animating its scale transform.
    /// </summary>
    [System.Serializable]
    internal class PulseSuggestedPanelAction : FSharpFunc<Unit, Unit>
    {
        public wnd_file_panel filePanel;
        internal PulseSuggestedPanelAction(wnd_file_panel filePanel)
        {
            this.filePanel = filePanel;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            this.filePanel.ucSuggestedNowAvailable.Visibility = System.Windows.Visibility.Visible;
            DoubleAnimation animation = new DoubleAnimation();
            // One leg lasts 0.2 s; with AutoReverse it grows and shrinks back, and three repeats
            // give 0.4 s × 3 = 1.2 s in all.
            animation.Duration = new System.Windows.Duration(System.TimeSpan.FromSeconds(0.2));
            // There is no From value, so each pulse starts from the current scale and rises to 2.5
            // times.
            animation.To = 2.5;
            animation.AutoReverse = true;
            animation.RepeatBehavior = new RepeatBehavior(3d);
            // The same animation object drives both ScaleX and ScaleY, so the indicator grows
            // evenly and its proportions stay fixed.
            this.filePanel.ucSuggestedNowAvailable.scaleTransf.BeginAnimation(ScaleTransform.ScaleXProperty, animation);
            this.filePanel.ucSuggestedNowAvailable.scaleTransf.BeginAnimation(ScaleTransform.ScaleYProperty, animation);
            return null;
        }
    }

    /// <summary>
    /// Captures a panel, a user and optional suggestions, and when invoked hides the indicator and
    /// then refills the panel's suggested tabbles.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Runtime.CompilerServices.SpecialName]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(SourceConstructFlags.Closure)]
    internal sealed class SuggestionsRevealer
    {
        public wnd_file_panel filePanel;
        public userData uid;
        public FSharpOption<sqlServerInterop.suggestedTabblesAndCts1> suggestedSytadorAndAnnotatedCts;
        public SuggestionsRevealer(wnd_file_panel filePanel, userData uid, FSharpOption<sqlServerInterop.suggestedTabblesAndCts1> suggestedSytadorAndAnnotatedCts)
        {
            this.filePanel = filePanel;
            this.uid = uid;
            this.suggestedSytadorAndAnnotatedCts = suggestedSytadorAndAnnotatedCts;
        }
        internal void Invoke()
        {
            // Hidden, not Collapsed, so the indicator keeps its layout space and nearby elements
            // do not move while suggestions are refilled.
            this.filePanel.ucSuggestedNowAvailable.Visibility = System.Windows.Visibility.Hidden;
            // The captured option is passed through unchanged, and the last argument is always
            // null here.
            mainRec.FillSuggestedTabblesWithUiUpdate(this.filePanel, this.uid, this.suggestedSytadorAndAnnotatedCts, null);
        }
    }

}
