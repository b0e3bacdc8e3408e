/*
 * Holds the function objects and hand-written sequence state machines that mainRec uses when
 * content items are pasted onto tabbles. They cover type tests over the ctInDbFormat and phTabble
 * cases, path comparisons for files, error popups and a mouse-enter add/remove pair.
 * PasteTabblesAction checks the target tabbles with IsRootTagTabble and IsFolderTabble, then sends
 * the items to tag-based tagging, to dropping on shortcut folders, or to a mixed-case handler.
 * ChildTabbleTreeSequence and FolderTabbleSequence share one state layout driven by GenerateNext
 * and torn down by Close: 0 not started, 1 outer enumerator open, 2 and 3 inner enumerator open, 4
 * finished. The FSharpFunc subclasses keep the values they capture in public fields set by their
 * constructors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;
using phTabble = Tabbles_decl.phTabble;
using phTag = Tabbles_decl.phTag;
using physicalTabbleSet = Tabbles_decl.physicalTabbleSet;
using ctInDbFormat = Tabbles_decl.ctInDbFormat;
using fileInDbFormat = Tabbles_decl.fileInDbFormat;
using logicalFolderShortcut = Tabbles_decl.logicalFolderShortcut;
using userData = Tabbles_decl.userData;
using popupKind = Tabbles_decl.popupKind;

public static partial class mainRec
{
    /// <summary>
    /// Projects a tabble to its tag. It gives tagCase.Item only for a Pts tabble whose set is a
    /// PtsTag, and hands every other shape to Tabbles_decl.fail2.
    /// </summary>
    internal class PtsTagOfTabbleSelector : FSharpFunc<phTabble, phTag>
    {
        internal PtsTagOfTabbleSelector()
        {
        }

        public override phTag Invoke(phTabble tabble)
        {
            phTabble.Pts setCase = tabble as phTabble.Pts;
            if (setCase != null)
            {
                physicalTabbleSet.PtsTag tagCase = setCase.Item as physicalTabbleSet.PtsTag;
                if (tagCase != null)
                {
                    return tagCase.Item;
                }
            }
            return Tabbles_decl.fail2<phTag>(":éak,d_:J");
        }
    }

    /// <summary>
    /// Supplies the "create" step for RuntimeHelpers.EnumerateFromFunctions. Each Invoke calls
    /// GetEnumerator on the captured collection again, so every enumeration of the resulting
    /// sequence walks the children from the start.
    /// </summary>
    internal class UIElementEnumeratorFactory2 : FSharpFunc<Unit, IEnumerator>
    {
        public UIElementCollection inputSequence;

        internal UIElementEnumeratorFactory2(UIElementCollection inputSequence)
        {
            this.inputSequence = inputSequence;
        }

        public override IEnumerator Invoke(Unit unitVar)
        {
            return inputSequence.GetEnumerator();
        }
    }

    /// <summary>
    /// Supplies the "move next" step for EnumerateFromFunctions by advancing the non-generic
    /// enumerator that UIElementEnumeratorFactory2 created.
    /// </summary>
    internal class EnumeratorMoveNext6 : FSharpFunc<IEnumerator, bool>
    {
        internal EnumeratorMoveNext6()
        {
        }

        public override bool Invoke(IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Supplies the "current" step. It casts the untyped Current to UIElement, which throws
    /// InvalidCastException if the collection ever holds something else.
    /// </summary>
    internal class EnumeratorCurrentElement3 : FSharpFunc<IEnumerator, UIElement>
    {
        internal EnumeratorCurrentElement3()
        {
        }

        public override UIElement Invoke(IEnumerator enumerator)
        {
            return (UIElement)enumerator.Current;
        }
    }

    internal sealed class ChildTabbleTreeSequence : GeneratedSequenceBase<phTabble>
    {
        public wnd_create_bookmark BookmarkWindow;
        public UIElement Child;
        public IEnumerator<UIElement> @enum;
        public phTabble CurrentTabble;
        public IEnumerator<phTabble> enum0;
        public int State;
        public phTabble current;

        public ChildTabbleTreeSequence(wnd_create_bookmark bookmarkWindow, UIElement child, IEnumerator<UIElement> @enum, phTabble currentTabble, IEnumerator<phTabble> enum0, int state, phTabble current)
        {
            this.BookmarkWindow = bookmarkWindow;
            this.Child = child;
            this.@enum = @enum;
            this.CurrentTabble = currentTabble;
            this.enum0 = enum0;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 after storing a tabble in current and 0 at the end. The switch resumes from
        /// State: 3 resumes after a yield by advancing the inner enumerator, 4 stays finished, and
        /// 0 (default) opens the outer enumerator before falling into the loop.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<phTabble> next)
        {
            switch (State)
            {
                case 1:
                    return Finish();
                case 2:
                    ReleaseChild();
                    break;
                case 3:
                    CurrentTabble = null;
                    if (MoveNextTabble())
                    {
                        return 1;
                    }
                    ReleaseChild();
                    break;
                case 4:
                    current = null;
                    return 0;
                default:
                    {
                        // The children collection is read here on the first GenerateNext, not at
                        // construction, so panel changes made before enumeration starts are seen.
                        UIElementCollection children = BookmarkWindow.ts.wp_tabbles.Children;
                        @enum = RuntimeHelpers.EnumerateFromFunctions<IEnumerator, UIElement>(new UIElementEnumeratorFactory2(children), new EnumeratorMoveNext6(), new EnumeratorCurrentElement3()).GetEnumerator();
                        State = 1;
                        break;
                    }
            }

            while (@enum.MoveNext())
            {
                Child = @enum.Current;
                ucTabbleTree tree = Child as ucTabbleTree;
                IEnumerable<phTabble> tabbles;
                if (tree != null)
                {
                    tabbles = SeqModule.Singleton<phTabble>(tree.m_ak);
                }
                else
                {
                    tabbles = SeqModule.Empty<phTabble>();
                }
                // Non-tree children still get an empty inner enumerator. MoveNextTabble then fails
                // at once and ReleaseChild returns to state 1 before the next child is tried.
                enum0 = tabbles.GetEnumerator();
                State = 2;
                if (MoveNextTabble())
                {
                    return 1;
                }
                ReleaseChild();
            }
            return Finish();
        }

        /// <summary>
        /// Sets State to 3 and current together on success, so the following call resumes at case
        /// 3. On failure it leaves State untouched so the caller can release the inner enumerator.
        /// </summary>
        private bool MoveNextTabble()
        {
            if (enum0.MoveNext())
            {
                CurrentTabble = enum0.Current;
                State = 3;
                current = CurrentTabble;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Disposes the inner enumerator and drops the child reference, putting the machine back in
        /// state 1 so the outer loop can continue.
        /// </summary>
        private void ReleaseChild()
        {
            State = 1;
            if (enum0 != null)
            {
                enum0.Dispose();
            }
            enum0 = null;
            Child = null;
        }

        /// <summary>
        /// Moves to the terminal state 4 and disposes the outer enumerator. Every later
        /// GenerateNext then returns 0 through case 4.
        /// </summary>
        private int Finish()
        {
            State = 4;
            if (@enum != null)
            {
                @enum.Dispose();
            }
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Disposes whatever is open, inner first, then outer, looping until State is 4. If the
        /// inner Dispose throws, State is already 1, so the next pass still disposes the outer
        /// enumerator. If the outer one throws, State is already 4 and the loop ends. The last
        /// exception caught is rethrown after cleanup.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (State != 4)
            {
                try
                {
                    if (State == 2 || State == 3)
                    {
                        State = 1;
                        if (enum0 != null)
                        {
                            enum0.Dispose();
                        }
                    }
                    if (State == 1)
                    {
                        State = 4;
                        if (@enum != null)
                        {
                            @enum.Dispose();
                        }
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

        /// <summary>
        /// True only while enumeration is under way (states 1 to 3), which means Close has
        /// enumerators to release.
        /// </summary>
        public override bool CheckClose
        {
            get { return State != 0 && State != 4; }
        }

        public override phTabble LastGenerated
        {
            get { return current; }
        }

        /// <summary>
        /// Builds a new instance in state 0 that carries only BookmarkWindow, so each enumeration
        /// re-reads the panel's children independently.
        /// </summary>
        public override IEnumerator<phTabble> GetFreshEnumerator()
        {
            return new ChildTabbleTreeSequence(BookmarkWindow, null, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Reports whether a content item is a directory. Any item that is neither CtGen nor CtUrl is
    /// cast to CtFile and its fiIsDir is returned. Generated items and URLs count as
    /// non-directories.
    /// </summary>
    internal class IsDirectoryFile2 : FSharpFunc<ctInDbFormat, bool>
    {
        internal IsDirectoryFile2()
        {
        }

        public override bool Invoke(ctInDbFormat ct)
        {
            if (!(ct is ctInDbFormat.CtGen) && !(ct is ctInDbFormat.CtUrl))
            {
                ctInDbFormat.CtFile file = (ctInDbFormat.CtFile)ct;
                return file.Item.fiIsDir;
            }
            return false;
        }
    }

    /// <summary>
    /// Decides whether a target tabble can receive the pasted items by tagging. Only Pts tabbles
    /// holding a PtsTag can pass. The favorites tag passes only when every content item is a
    /// directory, which includes an empty item list. The computer and workspace tags never pass,
    /// and any other tag always passes.
    /// </summary>
    internal class IsRootTagTabble : FSharpFunc<phTabble, bool>
    {
        public FSharpList<ctInDbFormat> ContentItems;
        public userData uid;

        internal IsRootTagTabble(FSharpList<ctInDbFormat> contentItems, userData uid)
        {
            this.ContentItems = contentItems;
            this.uid = uid;
        }

        public override bool Invoke(phTabble ak)
        {
            phTabble.Pts setCase = ak as phTabble.Pts;
            if (setCase != null)
            {
                physicalTabbleSet.PtsTag tagCase = setCase.Item as physicalTabbleSet.PtsTag;
                if (tagCase != null)
                {
                    phTag tag = tagCase.Item;
                    if (tag.Equals(uid.udFavoritesTag, LanguagePrimitives.GenericEqualityComparer))
                    {
                        return ListModule.ForAll<ctInDbFormat>(new IsDirectoryFile2(), ContentItems);
                    }
                    if (!tag.Equals(uid.udComputerTag, LanguagePrimitives.GenericEqualityComparer))
                    {
                        return !tag.Equals(uid.udWorkspaceTag, LanguagePrimitives.GenericEqualityComparer);
                    }
                    return false;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// True for a Pts tabble whose set is a PtsFolder, and false for every other tabble shape.
    /// </summary>
    internal class IsFolderTabble : FSharpFunc<phTabble, bool>
    {
        internal IsFolderTabble()
        {
        }

        public override bool Invoke(phTabble ak)
        {
            phTabble.Pts setCase = ak as phTabble.Pts;
            if (setCase != null)
            {
                return setCase.Item is physicalTabbleSet.PtsFolder;
            }
            return false;
        }
    }

    /// <summary>
    /// Same projection as PtsTagOfTabbleSelector. In PasteTabblesAction it runs only after
    /// IsRootTagTabble has accepted every tabble, and those are all PtsTag cases, so the fail2
    /// branch is not reached from there.
    /// </summary>
    internal class PtsTagProjection : FSharpFunc<phTabble, phTag>
    {
        internal PtsTagProjection()
        {
        }

        public override phTag Invoke(phTabble tabble)
        {
            phTabble.Pts setCase = tabble as phTabble.Pts;
            if (setCase != null)
            {
                physicalTabbleSet.PtsTag tagCase = setCase.Item as physicalTabbleSet.PtsTag;
                if (tagCase != null)
                {
                    return tagCase.Item;
                }
            }
            return Tabbles_decl.fail2<phTag>("cKKV&3+*");
        }
    }

    /// <summary>
    /// Binds one folder shortcut as the first argument to Misc.folderTabbleIsParentOfTabble, for
    /// use with SeqModule.Exists.
    /// </summary>
    internal class IsParentOfTabble : FSharpFunc<phTabble, bool>
    {
        public logicalFolderShortcut Folder;

        internal IsParentOfTabble(logicalFolderShortcut folder)
        {
            this.Folder = folder;
        }

        public override bool Invoke(phTabble ak2)
        {
            return Misc.folderTabbleIsParentOfTabble(Folder, ak2);
        }
    }

    /// <summary>
    /// Yields those tabbles from Folders that are PtsFolder cases and for which no entry of Folders
    /// satisfies Misc.folderTabbleIsParentOfTabble with this folder as the first argument. The scan
    /// covers the whole list, the folder itself included. It uses the same state numbering and
    /// helpers as ChildTabbleTreeSequence, except that the outer enumerator walks Folders.
    /// </summary>
    internal sealed class FolderTabbleSequence : GeneratedSequenceBase<phTabble>
    {
        public FSharpList<phTabble> Folders;
        public phTabble Folder;
        public IEnumerator<phTabble> @enum;
        public phTabble CurrentFolderTabble;
        public IEnumerator<phTabble> enum0;
        public int State;
        public phTabble current;

        public FolderTabbleSequence(FSharpList<phTabble> folders, phTabble folder, IEnumerator<phTabble> @enum, phTabble currentFolderTabble, IEnumerator<phTabble> enum0, int state, phTabble current)
        {
            this.Folders = folders;
            this.Folder = folder;
            this.@enum = @enum;
            this.CurrentFolderTabble = currentFolderTabble;
            this.enum0 = enum0;
            this.State = state;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<phTabble> next)
        {
            switch (State)
            {
                case 1:
                    return Finish();
                case 2:
                    ReleaseFolder();
                    break;
                case 3:
                    CurrentFolderTabble = null;
                    if (MoveNextFolderTabble())
                    {
                        return 1;
                    }
                    ReleaseFolder();
                    break;
                case 4:
                    current = null;
                    return 0;
                default:
                    @enum = ((IEnumerable<phTabble>)Folders).GetEnumerator();
                    State = 1;
                    break;
            }

            while (@enum.MoveNext())
            {
                Folder = @enum.Current;
                // tabbles stays null when the entry is not a PtsFolder. That sends it to the fail2
                // call below, and an empty sequence is then used so the loop can continue with the
                // next entry.
                IEnumerable<phTabble> tabbles = null;
                phTabble.Pts setCase = Folder as phTabble.Pts;
                if (setCase != null)
                {
                    physicalTabbleSet.PtsFolder folderCase = setCase.Item as physicalTabbleSet.PtsFolder;
                    if (folderCase != null)
                    {
                        // If the folder is reported as the parent of any entry, it contributes
                        // nothing; otherwise it contributes itself.
                        if (SeqModule.Exists<phTabble>(new IsParentOfTabble(folderCase.Item), Folders))
                        {
                            tabbles = SeqModule.Empty<phTabble>();
                        }
                        else
                        {
                            tabbles = SeqModule.Singleton<phTabble>(Folder);
                        }
                    }
                }
                if (tabbles == null)
                {
                    Tabbles_decl.fail2<Unit>("by assumption, they are all folders");
                    tabbles = SeqModule.Empty<phTabble>();
                }
                enum0 = tabbles.GetEnumerator();
                State = 2;
                if (MoveNextFolderTabble())
                {
                    return 1;
                }
                ReleaseFolder();
            }
            return Finish();
        }

        /// <summary>
        /// Mirrors MoveNextTabble: on success it records the tabble as current and sets State to 3
        /// for resumption.
        /// </summary>
        private bool MoveNextFolderTabble()
        {
            if (enum0.MoveNext())
            {
                CurrentFolderTabble = enum0.Current;
                State = 3;
                current = CurrentFolderTabble;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Releases the per-folder inner enumerator and returns to state 1 so the next entry of
        /// Folders is examined.
        /// </summary>
        private void ReleaseFolder()
        {
            State = 1;
            if (enum0 != null)
            {
                enum0.Dispose();
            }
            enum0 = null;
            Folder = null;
        }

        private int Finish()
        {
            State = 4;
            if (@enum != null)
            {
                @enum.Dispose();
            }
            @enum = null;
            current = null;
            return 0;
        }

        /// <summary>
        /// Same teardown as ChildTabbleTreeSequence.Close: the inner enumerator is disposed first,
        /// the loop repeats until State is 4, and the last exception is rethrown afterwards.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (State != 4)
            {
                try
                {
                    if (State == 2 || State == 3)
                    {
                        State = 1;
                        if (enum0 != null)
                        {
                            enum0.Dispose();
                        }
                    }
                    if (State == 1)
                    {
                        State = 4;
                        if (@enum != null)
                        {
                            @enum.Dispose();
                        }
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
            get { return State != 0 && State != 4; }
        }

        public override phTabble LastGenerated
        {
            get { return current; }
        }

        /// <summary>
        /// The fresh enumerator keeps the same Folders list but restarts from state 0, so every
        /// enumeration re-runs the parent checks from the first entry.
        /// </summary>
        public override IEnumerator<phTabble> GetFreshEnumerator()
        {
            return new FolderTabbleSequence(Folders, null, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// True only for items that are neither CtFile nor CtGen.
    /// </summary>
    internal class IsNotFileNorGenerated : FSharpFunc<ctInDbFormat, bool>
    {
        internal IsNotFileNorGenerated()
        {
        }

        public override bool Invoke(ctInDbFormat ct)
        {
            if (!(ct is ctInDbFormat.CtFile) && !(ct is ctInDbFormat.CtGen))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// True only for items that are neither CtFile nor CtUrl.
    /// </summary>
    internal class IsNotFileNorUrl : FSharpFunc<ctInDbFormat, bool>
    {
        internal IsNotFileNorUrl()
        {
        }

        public override bool Invoke(ctInDbFormat ct)
        {
            if (!(ct is ctInDbFormat.CtFile) && !(ct is ctInDbFormat.CtUrl))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Chooser for file items: a CtFile gives Some of its fileInDbFormat, while URLs and generated
    /// items give null, which is F#'s None.
    /// </summary>
    internal class FileOptionSelector : FSharpFunc<ctInDbFormat, FSharpOption<fileInDbFormat>>
    {
        internal FileOptionSelector()
        {
        }

        public override FSharpOption<fileInDbFormat> Invoke(ctInDbFormat ct)
        {
            if (!(ct is ctInDbFormat.CtUrl) && !(ct is ctInDbFormat.CtGen))
            {
                ctInDbFormat.CtFile file = (ctInDbFormat.CtFile)ct;
                return FSharpOption<fileInDbFormat>.Some(file.Item);
            }
            return null;
        }
    }

    /// <summary>
    /// True when the file's parent path in DB format differs from the destination's
    /// lfPathInDbFormat. string.Equals is ordinal and case-sensitive, so a difference in letter
    /// case or a trailing separator counts as outside. For example, on Windows "a\b\c.txt" gives
    /// "a\b", which matches only a destination of exactly "a\b".
    /// </summary>
    internal class IsOutsideDirectory : FSharpFunc<fileInDbFormat, bool>
    {
        public logicalFolderShortcut destDir;

        internal IsOutsideDirectory(logicalFolderShortcut destDir)
        {
            this.destDir = destDir;
        }

        public override bool Invoke(fileInDbFormat path)
        {
            return !string.Equals(Path.GetDirectoryName(path.fiPathInDbFormat), destDir.lfPathInDbFormat);
        }
    }

    /// <summary>
    /// Compares the root of a file item's full local path with destDirFullPath. On Windows
    /// "C:\x\y.txt" has the root "C:\", so the result is true only if destDirFullPath equals that
    /// string exactly.
    /// </summary>
    internal class IsInDestinationRoot : FSharpFunc<ctInDbFormat, bool>
    {
        public string destDirFullPath;

        internal IsInDestinationRoot(string destDirFullPath)
        {
            this.destDirFullPath = destDirFullPath;
        }

        public override bool Invoke(ctInDbFormat ct)
        {
            // Generated items are never counted as being in the destination root. Items that are
            // not files (URLs) go to fail2.
            if (ct is ctInDbFormat.CtGen)
            {
                return false;
            }
            if (!(ct is ctInDbFormat.CtFile))
            {
                return Tabbles_decl.fail2<bool>("vfi9fde");
            }
            fileInDbFormat file = ((ctInDbFormat.CtFile)ct).Item;
            FSharpOption<string> fullPath = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(file.fiDiskId, file.fiPathInDbFormat);
            // A file whose disk id and path cannot be resolved to a local path counts as not being
            // in the destination root.
            if (fullPath != null)
            {
                return string.Equals(Path.GetPathRoot(fullPath.Value), destDirFullPath);
            }
            return false;
        }
    }

    /// <summary>
    /// Deferred action that shows an error popup with the captured ArgumentException's message, no
    /// buttons and an empty tag list. It returns null as F#'s unit value.
    /// </summary>
    internal class ShowArgumentErrorPopup : FSharpFunc<Unit, Unit>
    {
        public ArgumentException ArgumentError;

        internal ShowArgumentErrorPopup(ArgumentException argumentError)
        {
            this.ArgumentError = argumentError;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            popup.showPopup2(Resource1.error, ArgumentError.Message, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
            return null;
        }
    }

    /// <summary>
    /// Same popup as ShowArgumentErrorPopup, but for a PathTooLongException.
    /// </summary>
    internal class ShowPathTooLongPopup : FSharpFunc<Unit, Unit>
    {
        public PathTooLongException PathTooLongError;

        internal ShowPathTooLongPopup(PathTooLongException pathTooLongError)
        {
            this.PathTooLongError = pathTooLongError;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            popup.showPopup2(Resource1.error, PathTooLongError.Message, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
            return null;
        }
    }

    /// <summary>
    /// Dispatches a paste of ContentItems onto Tabbles. Both checks are computed before the choice
    /// is made, and the tag route wins over the folder route. An empty Tabbles list makes both
    /// checks true, so it takes the tag route with an empty tag list.
    /// </summary>
    internal class PasteTabblesAction : FSharpFunc<Unit, Unit>
    {
        public FSharpList<ctInDbFormat> ContentItems;
        public FSharpList<phTabble> Tabbles;
        public userData uid;

        internal PasteTabblesAction(FSharpList<ctInDbFormat> contentItems, FSharpList<phTabble> tabbles, userData uid)
        {
            this.ContentItems = contentItems;
            this.Tabbles = tabbles;
            this.uid = uid;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Tabbles_decl.verificaCheLaGuiNonSiaBloccata runs before any check, ahead of all the
            // paste work.
            Tabbles_decl.verificaCheLaGuiNonSiaBloccata();
            bool allRootTags = ListModule.ForAll<phTabble>(new IsRootTagTabble(ContentItems, uid), Tabbles);
            bool allFolders = ListModule.ForAll<phTabble>(new IsFolderTabble(), Tabbles);
            if (allRootTags)
            {
                // The tags are projected with PtsTagProjection only after allRootTags is true, so
                // every entry is a PtsTag.
                mainRec.tagCtsMaybeRecursiveAndCreateRulesAndPopup(uid, ContentItems, ListModule.Map<phTabble, phTag>(new PtsTagProjection(), Tabbles));
                return null;
            }
            if (allFolders)
            {
                mainRec.DropCtsOnShortcutFolder(ContentItems, Tabbles, null);
                return null;
            }
            // Reached when the targets mix tags and folders, or include tags that IsRootTagTabble
            // rejects, such as the computer or workspace tag.
            mainSplit2.commonStuffQuandoFaiPasteECiSonoSiaCartelleCheTabbleAperti(uid, Tabbles);
            return null;
        }
    }

    /// <summary>
    /// Add half of an add/remove pair for ucTabbleBall.MouseEnter. A handler attached through this
    /// object can be detached through MouseEnterUnsubscriber on the same eventTarget.
    /// </summary>
    internal class MouseEnterSubscriber : FSharpFunc<MouseEventHandler, Unit>
    {
        public ucTabbleBall eventTarget;

        internal MouseEnterSubscriber(ucTabbleBall eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate)
        {
            eventTarget.MouseEnter += eventDelegate;
            return null;
        }
    }

    /// <summary>
    /// Remove half of the pair. Removal works only when it is passed the same delegate instance
    /// that was added.
    /// </summary>
    internal class MouseEnterUnsubscriber : FSharpFunc<MouseEventHandler, Unit>
    {
        public ucTabbleBall eventTarget;

        internal MouseEnterUnsubscriber(ucTabbleBall eventTarget)
        {
            this.eventTarget = eventTarget;
        }

        public override Unit Invoke(MouseEventHandler eventDelegate)
        {
            eventTarget.MouseEnter -= eventDelegate;
            return null;
        }
    }

    internal sealed partial class MouseArgsCallbackAdapter
    {
        /// <summary>
        /// Curried callback that is applied to the event sender (as object) first and then to the
        /// MouseEventArgs.
        /// </summary>
        public FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback;
    }
}
