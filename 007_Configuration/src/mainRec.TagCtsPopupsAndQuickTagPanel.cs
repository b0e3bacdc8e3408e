/*
 * Tags a list of items with a list of tags and reports the outcome in popups, and supplies small
 * helpers for the quick-tag window. TagCtsAction.Invoke tags the non-directory items in the
 * database with one call and picks a popup from the tagResult case and the item counts. It then
 * runs FilePanelEmptyClickHandler over the current file panels, tags the directory items through
 * tagFoldersAndCollectResults, and reads those results for permission failures, folder files and
 * the flagged-folders notice. The icon and "already in" helpers are FSharpFunc actions that set
 * visibility on a wnd_add_or_combine_tabbles; LoadIconAction hands them to RunOnDispatcher.
 * PhysicalTabbleSequence lazily turns common tags into physical tabbles, and the mouse helpers
 * wrap a curried callback in a MouseButtonEventHandler and attach or detach it on a tabble item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class mainRec
{
    internal sealed partial class FlaggedFolderCatFiles : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tabbles_decl.fileInDbFormat>
    {
        /// <summary>
        /// Close has work to do only when stateCode is neither 0 nor 3. A sequence that was never
        /// started or has already finished returns false, so the base class can skip Close for it.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (this.stateCode)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Gives the value stored in current by the latest step, which is the item the enumerator
        /// currently exposes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override Tabbles_decl.fileInDbFormat LastGenerated
        {
            get { return this.current; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override IEnumerator<Tabbles_decl.fileInDbFormat> GetFreshEnumerator()
        {
            mainRec.FlaggedFolderCatFiles freshCopy;
            // The copy keeps only cartelleProcessateAnnotate and starts with stateCode 0 and the
            // other fields null. Each GetEnumerator call therefore makes a new, independent pass
            // over the same input instead of sharing this instance's progress.
            freshCopy = new mainRec.FlaggedFolderCatFiles(this.cartelleProcessateAnnotate, null, null, 0, null);
            return freshCopy;
        }
    }

    /// <summary>
    /// Holds the user, the items and the tags that the action needs. Invoke does the whole
    /// tag-and-report flow and returns unit, so the action can be passed around and run later as a
    /// plain FSharpFunc.
    /// </summary>
    [Serializable]
    internal class TagCtsAction : FSharpFunc<Unit, Unit>
    {
        public Tabbles_decl.userData uid;
        public FSharpList<Tabbles_decl.ctInDbFormat> cts;
        public FSharpList<Tabbles_decl.phTag> akStrL;
        internal TagCtsAction(Tabbles_decl.userData uid, FSharpList<Tabbles_decl.ctInDbFormat> cts, FSharpList<Tabbles_decl.phTag> akStrL)
        {
            this.uid = uid;
            this.cts = cts;
            this.akStrL = akStrL;
        }

        /// <summary>
        /// Tells whether akStrL holds exactly one tag. On an F# list, TailOrNull is null only for
        /// the empty list. For [t] the tail is the empty list, which is not null, and its own
        /// TailOrNull is null, so the result is true. For [] the first test fails, and for [t1; t2]
        /// the second test fails.
        /// </summary>
        private bool HasSingleTag()
        {
            return this.akStrL.TailOrNull != null && this.akStrL.TailOrNull.TailOrNull == null;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            Tabbles_decl.verificaCheLaGuiNonSiaBloccata();
            FSharpList<Tabbles_decl.fileInDbFormat> a;
            // Folders are split off here and left out of the direct tagging call. They are handled
            // later by tagFoldersAndCollectResults, which collects per-folder results.
            a = ListUtils.selsom<Tabbles_decl.fileInDbFormat>(ListModule.Map<Tabbles_decl.ctInDbFormat, FSharpOption<Tabbles_decl.fileInDbFormat>>(new mainRec.DirectoryFileSelector(), this.cts));
            FSharpList<Tabbles_decl.ctInDbFormat> b;
            // b keeps only the items that IsNotDirectoryPredicate accepts. Only this list goes to
            // the database call, and its length decides which popup the Tagged case shows.
            b = ListModule.Filter<Tabbles_decl.ctInDbFormat>(new mainRec.IsNotDirectoryPredicate(), this.cts);
            dbFunctionsWithTransactions.tagResult c;
            // The result is a union whose Tag picks the branch below. Tag 0 is Tagged, Tag 1 is
            // NotTagged_TagWithoutPermission, and Tag 3 gets the path-too-long message. Tag 2, and
            // any other value, falls to the general no-permission message.
            c = dbFunctionsWithTransactions.tagCtsInDbAndQueueForAddingMetadata("tagCtsMaybeRecursiveAndCreateRulesAndPopup", b, this.akStrL);
            switch (c.Tag)
            {
                case 0:
                    {
                        dbFunctionsWithTransactions.tagResult.Tagged _Tagged;
                        _Tagged = (dbFunctionsWithTransactions.tagResult.Tagged)c;
                        FSharpList<Tabbles_decl.ctInDbFormat> a_1;
                        a_1 = _Tagged._ctsWhichIncreasedTags;
                        FSharpList<Tabbles_decl.phTag> _tagsThatExistedInDb;
                        _tagsThatExistedInDb = _Tagged._tagsThatExistedInDb;
                        // Runs the post-tagging step with the Slow recalculation option, passing
                        // only the tags that the Tagged result reports as already in the database.
                        MiscAfterDb.afterCtsTagged(Misc.recalculateSuggestedAndUpdateAks.RecalculateSuggestedAndUpdateAks_Slow, _tagsThatExistedInDb);
                        // Popups are chosen by count. With exactly one item, showTaggedItemNotice reports on it.
                        // With several items and none gaining a tag, they were all already tagged.
                        // Otherwise at least one item gained a tag.
                        if (b.TailOrNull != null)
                        {
                            // If b is empty, because every item was a directory or cts was empty,
                            // the outer test fails and this step shows no popup. Directory items
                            // are reported further down instead.
                            if (b.TailOrNull.TailOrNull == null)
                            {
                                Tabbles_decl.ctInDbFormat ctInDbFormat;
                                ctInDbFormat = b.HeadOrDefault;
                                mainRec.showTaggedItemNotice(this.uid, this.akStrL, a_1, ctInDbFormat, null);
                            }
                            else if (a_1.TailOrNull == null)
                            {
                                // Example: b = [x; y] and a_1 = [] means neither item gained a
                                // tag. With akStrL = [t], the message names t. With several tags,
                                // the generic message that takes no tag name is shown.
                                if (this.HasSingleTag())
                                {
                                    Tabbles_decl.phTag phtag;
                                    phtag = this.akStrL.HeadOrDefault;
                                    // "(T)" in the resource text is the placeholder for the tag's
                                    // pgName. Only the single-tag branches fill it in.
                                    popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.already_assoc7.Replace("(T)", phtag.pgName), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                                }
                                else
                                {
                                    popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.already_assoc4_2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                                }
                            }
                            else
                            {
                                // Reached when b has at least two items and a_1 is not empty. The
                                // same single-tag or several-tags choice decides whether the tag
                                // name goes into the message.
                                if (this.HasSingleTag())
                                {
                                    Tabbles_decl.phTag phtag_1;
                                    phtag_1 = this.akStrL.HeadOrDefault;
                                    popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.already_assoc10.Replace("(T)", phtag_1.pgName), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                                }
                                else
                                {
                                    popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.already_assoc11_2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                                }
                            }
                        }
                        break;
                    }
                case 1:
                    {
                        dbFunctionsWithTransactions.tagResult.NotTagged_TagWithoutPermission _NotTagged_TagWithoutPermission;
                        _NotTagged_TagWithoutPermission = (dbFunctionsWithTransactions.tagResult.NotTagged_TagWithoutPermission)c;
                        string Tbb;
                        // The item string carried by the union case goes into the message. This
                        // message uses the "{T}" placeholder, not the "(T)" form used by the tag
                        // messages.
                        Tbb = _NotTagged_TagWithoutPermission.item;
                        popup.showPopupNoLists(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.taggingNotDoneInsufficientPermissions.Replace("{T}", Tbb), Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError);
                        break;
                    }
                case 3:
                    popup.showPopupNoLists(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.taggingNotDoneFilePathTooLong, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError);
                    break;
                default:
                    popup.showPopupNoLists(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.taggingNotDoneYouDontHavePermissionToTagFiles, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError);
                    break;
            }

            FSharpList<BelmeVan.wnd_file_panel> a_2;
            // The file panel list is read inside critSec. Each panel in the list it returns is
            // then passed to FilePanelEmptyClickHandler after critSec has returned.
            a_2 = Tabbles_decl.critSec<FSharpList<BelmeVan.wnd_file_panel>>(new mainRec.FilePanelsGetter());
            ListModule.Iterate<BelmeVan.wnd_file_panel>(new mainRec.FilePanelEmptyClickHandler(), a_2);
            FSharpList<MiscAfterDb2.folderCatResult> a_3;
            // Folder tagging starts from an empty accumulator. Its result a_3 feeds three
            // consumers below: the permission-name sequence, the folder-file list and the
            // flagged-folders notice.
            a_3 = mainRec.tagFoldersAndCollectResults(this.uid, this.akStrL, a, FSharpList<MiscAfterDb2.folderCatResult>.Empty, null);
            FSharpList<MiscAfterDb2.folderCatResult> _cartelleProcessateAnnotate;
            _cartelleProcessateAnnotate = a_3;
            FSharpList<string> a_4;
            // InsufficientPermissionTagNames is a lazy sequence over the folder results. Turning
            // it into a list here lets the length test and the later check on a_4 use the same
            // values without enumerating twice.
            a_4 = SeqModule.ToList<string>(new mainRec.InsufficientPermissionTagNames(_cartelleProcessateAnnotate, null, null, null, null, 0, null));
            if (a_4.TailOrNull != null)
            {
                FSharpList<string> _itiNoWhy;
                _itiNoWhy = a_4;
                // Only the first name in the list goes into the popup, even when several folders
                // failed for lack of permission. The action is handed to RunOnDispatcher with
                // Normal priority.
                Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainRec.ShowTagPermissionPopupAction(_itiNoWhy.HeadOrDefault));
            }
            FSharpList<Tabbles_decl.fileInDbFormat> a_5;
            // One reported file gets a rich popup with the file's icon, its tags and an action
            // button. Two or more files get a plain text popup, and none gets no popup here.
            a_5 = SeqModule.ToList<Tabbles_decl.fileInDbFormat>(new mainRec.FolderCatFiles(a_3, null, null, 0, null));
            if (a_5.TailOrNull != null)
            {
                if (a_5.TailOrNull.TailOrNull == null)
                {
                    Tabbles_decl.fileInDbFormat fileInDbFormat;
                    fileInDbFormat = a_5.HeadOrDefault;
                    Tuple<FSharpList<Tabbles_decl.phTag>, FSharpOption<ImageSource>, Tuple<string, FSharpFunc<Unit, Unit>>> tuple;
                    // The tuple holds the file's tags, an optional icon and a label-and-action
                    // pair. The pair becomes the only entry in the popup's button list.
                    tuple = mainRec.taggedFileNoticeInfo(this.uid, fileInDbFormat);
                    FSharpList<Tabbles_decl.phTag> tagsOfFile;
                    tagsOfFile = tuple.Item1;
                    FSharpOption<ImageSource> y;
                    y = tuple.Item2;
                    Tuple<string, FSharpFunc<Unit, Unit>> tuple2;
                    tuple2 = tuple.Item3;
                    if (this.HasSingleTag())
                    {
                        Tabbles_decl.phTag phtag_2;
                        phtag_2 = this.akStrL.HeadOrDefault;
                        // "(F)" becomes the file's full path, or a partial path when its disk is
                        // not mounted. "(T)" is then replaced with the single tag's name.
                        popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.fold_msg_2.Replace("(F)", Misc.getFullPathOrPartialPathIfUnmounted(fileInDbFormat.fiDiskId, fileInDbFormat.fiPathInDbFormat)).Replace("(T)", phtag_2.pgName), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Cons(tuple2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty), Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorNormal, y, tagsOfFile);
                    }
                    else
                    {
                        popup.showPopup2(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.fold_msg_4_2.Replace("(F)", Misc.getFullPathOrPartialPathIfUnmounted(fileInDbFormat.fiDiskId, fileInDbFormat.fiPathInDbFormat)), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Cons(tuple2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty), Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorNormal, y, tagsOfFile);
                    }
                }
                else
                {
                    if (this.HasSingleTag())
                    {
                        Tabbles_decl.phTag phtag_3;
                        phtag_3 = this.akStrL.HeadOrDefault;
                        // Several folder files with one tag name the tag. With several tags, the
                        // generic message is used.
                        popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.fold_msg_6.Replace("(T)", phtag_3.pgName), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    }
                    else
                    {
                        popup.showPopup(BelmeVan.Resource1.infoLong, BelmeVan.Resource1.fold_msg_8_2, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                    }
                }
            }
            // showFlaggedFoldersNotice runs only when there was no permission problem and no folder file was reported.
            // This keeps it from stacking a third popup on the ones above.
            if (a_4.TailOrNull == null && a_5.TailOrNull == null)
            {
                mainRec.showFlaggedFoldersNotice(this.uid, this.akStrL, a_3, null);
            }
            // F# unit is represented as null, so returning null is the normal result of an
            // FSharpFunc<Unit, Unit>.
            return null;
        }
    }
    /// <summary>
    /// Sets the icon image before making the image control visible, so a Collapsed control never
    /// appears without its new image. WPF controls can only be touched from their own thread, which
    /// is why LoadIconAction passes this action to RunOnDispatcher.
    /// </summary>
    [Serializable]
    internal class ShowIconAction : FSharpFunc<Unit, Unit>
    {
        public BelmeVan.wnd_add_or_combine_tabbles wnd;
        public ImageSource ic;
        internal ShowIconAction(BelmeVan.wnd_add_or_combine_tabbles wnd, ImageSource ic)
        {
            this.wnd = wnd;
            this.ic = ic;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            this.wnd.imgIconFile.Source = this.ic;
            this.wnd.imgIconFile.Visibility = Visibility.Visible;
            return null;
        }
    }
    /// <summary>
    /// Collapsed rather than Hidden means the image takes up no layout space while there is no icon
    /// to show.
    /// </summary>
    [Serializable]
    internal class HideIconAction : FSharpFunc<Unit, Unit>
    {
        public BelmeVan.wnd_add_or_combine_tabbles wnd;
        internal HideIconAction(BelmeVan.wnd_add_or_combine_tabbles wnd)
        {
            this.wnd = wnd;
        }
        public override Unit Invoke(Unit unitVar0)
        {
            this.wnd.imgIconFile.Visibility = Visibility.Collapsed;
            return null;
        }
    }
    [Serializable]
    internal class LoadIconAction : FSharpFunc<Unit, Unit>
    {
        public FSharpList<Tabbles_decl.ctInDbFormat> cts2;
        public BelmeVan.wnd_add_or_combine_tabbles wnd;
        internal LoadIconAction(FSharpList<Tabbles_decl.ctInDbFormat> cts2, BelmeVan.wnd_add_or_combine_tabbles wnd)
        {
            this.cts2 = cts2;
            this.wnd = wnd;
        }
        /// <summary>
        /// An icon is shown only when cts2 holds exactly one item and that item is a CtFile. An
        /// empty list, two or more items, or a single item of another kind all hide the image.
        /// Example: [CtFile f] shows f's icon, while [CtFile f; CtFile g] hides it.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            if (this.cts2.TailOrNull != null)
            {
                FSharpList<Tabbles_decl.ctInDbFormat> _ctInDbFormatL;
                _ctInDbFormatL = this.cts2;
                // The list is known to be non-empty here, so HeadOrDefault is a real item. The
                // type test runs first, and the single-item test runs only if it passes.
                if (_ctInDbFormatL.HeadOrDefault is Tabbles_decl.ctInDbFormat.CtFile && _ctInDbFormatL.TailOrNull.TailOrNull == null)
                {
                    Tabbles_decl.fileInDbFormat item;
                    item = ((Tabbles_decl.ctInDbFormat.CtFile)_ctInDbFormatL.HeadOrDefault).Item;
                    // The registry icon lookup runs on the calling thread, at Large size with the
                    // low-resolution option, before the dispatcher call. Only the assignment to
                    // the image control is handed to RunOnDispatcher.
                    return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainRec.ShowIconAction(this.wnd, MiscBeforeDb.icon_of_file_from_registry(Misc.iconSize.NewIpuLowResOld(Misc.smallLarge.Large), item)));
                }
                else
                    return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainRec.HideIconAction(this.wnd));
            }
            else
                return Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new mainRec.HideIconAction(this.wnd));
        }
    }
    [Serializable]
    internal class ToggleAlreadyInPanelAction : FSharpFunc<Unit, Unit>
    {
        public BelmeVan.wnd_add_or_combine_tabbles wnd;
        public FSharpList<Tabbles_decl.phTag> commonL;
        internal ToggleAlreadyInPanelAction(BelmeVan.wnd_add_or_combine_tabbles wnd, FSharpList<Tabbles_decl.phTag> commonL)
        {
            this.wnd = wnd;
            this.commonL = commonL;
        }
        /// <summary>
        /// The label and the wrap panel are always switched together, so the label is never shown
        /// without its panel. An empty commonL collapses both, and any common tag makes both
        /// visible.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            if (this.commonL.TailOrNull == null)
            {
                this.wnd.lblAlreadyIn.Visibility = Visibility.Collapsed;
                this.wnd.wpAlreadyInTabbles.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.wnd.lblAlreadyIn.Visibility = Visibility.Visible;
                this.wnd.wpAlreadyInTabbles.Visibility = Visibility.Visible;
            }
            return null;
        }
    }
    /// <summary>
    /// Lazily yields one phTabble for each tag in commonL, in list order, each built as Pts(PtsTag
    /// tag). stateCode drives the steps. 0 means not started, 1 means the enumerator was just
    /// opened, 2 means an item was yielded, and 3 means finished.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed class PhysicalTabbleSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Tabbles_decl.phTabble>
    {
        public FSharpList<Tabbles_decl.phTag> commonL;
        public Tabbles_decl.phTag currentTag;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public IEnumerator<Tabbles_decl.phTag> @enum;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public int stateCode;
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public Tabbles_decl.phTabble current;
        public PhysicalTabbleSequence(FSharpList<Tabbles_decl.phTag> commonL, Tabbles_decl.phTag currentTag, IEnumerator<Tabbles_decl.phTag> @enum, int stateCode, Tabbles_decl.phTabble current)
        {
            this.commonL = commonL;
            this.currentTag = currentTag;
            this.@enum = @enum;
            this.stateCode = stateCode;
            this.current = current;
        }
        /// <summary>
        /// Returns 1 when current holds a new item and 0 when the sequence is done. Trace for
        /// commonL = [a; b]: the first call opens the enumerator, yields a and sets state 2. The
        /// second call clears currentTag and yields b. The third call finds MoveNext false, sets
        /// state 3, disposes the enumerator and returns 0. Later calls return 0 straight away.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<Tabbles_decl.phTabble> next)
        {
            bool tryNext = true;
            switch (this.stateCode)
            {
                // Entering with state 1 sets tryNext to false. MoveNext is skipped, and the call
                // goes straight to the finishing steps below.
                case 1:
                    tryNext = false;
                    break;
                case 2:
                    this.currentTag = null;
                    break;
                case 3:
                    this.current = null;
                    return 0;
                default:
                    this.@enum = ((IEnumerable<Tabbles_decl.phTag>)this.commonL).GetEnumerator();
                    this.stateCode = 1;
                    break;
            }
            if (tryNext && this.@enum.MoveNext())
            {
                this.currentTag = this.@enum.Current;
                this.stateCode = 2;
                this.current = Tabbles_decl.phTabble.NewPts(Tabbles_decl.physicalTabbleSet.NewPtsTag(this.currentTag));
                return 1;
            }
            // The state is set to 3 before Dispose. Close's loop and CheckClose then treat the
            // sequence as finished, and the enumerator reference is dropped.
            this.stateCode = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTag>>(this.@enum);
            this.@enum = null;
            this.current = null;
            return 0;
        }

        /// <summary>
        /// Loops until stateCode is 3. Because stateCode is set to 3 before Dispose is called, an
        /// exception thrown by Dispose still ends the loop. That exception is caught and kept, with
        /// any RuntimeWrappedException unwrapped to its inner object, and it is thrown again after
        /// the loop. In state 0 no enumerator exists, so nothing is disposed.
        /// </summary>
        public override void Close()
        {
            Exception a_ = null;
            while (this.stateCode != 3)
            {
                try
                {
                    if (this.stateCode != 0)
                    {
                        this.stateCode = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Tabbles_decl.phTag>>(this.@enum);
                    }
                    this.stateCode = 3;
                    this.current = null;
                }
                catch (Exception ex)
                {
                    object value;
                    value = (object)ex;
                    if (ex is global::System.Runtime.CompilerServices.RuntimeWrappedException)
                    {
                        value = (ex as global::System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException;
                    }
                    Exception exception;
                    exception = (Exception)value;
                    a_ = exception;
                }
            }
            if ((object)a_ != null)
            {
                throw a_;
            }
        }

        public override bool CheckClose
        {
            get
            {
                switch (this.stateCode)
                {
                    case 0:
                    case 3:
                        return false;
                    default:
                        return true;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override Tabbles_decl.phTabble LastGenerated
        {
            get { return this.current; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override IEnumerator<Tabbles_decl.phTabble> GetFreshEnumerator()
        {
            mainRec.PhysicalTabbleSequence freshCopy;
            // The copy keeps only commonL, with state 0 and no enumerator, so every enumeration
            // restarts from the first tag.
            freshCopy = new mainRec.PhysicalTabbleSequence(this.commonL, null, null, 0, null);
            return freshCopy;
        }
    }
    /// <summary>
    /// Adds the given delegate to the item's MouseLeftButtonDown event. RemoveMouseDownHandler
    /// undoes this only for a delegate equal to the one added, meaning one with the same target
    /// object and method.
    /// </summary>
    [Serializable]
    internal class AddMouseDownHandler : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public BelmeVan.tabble_text_for_file_item but;
        internal AddMouseDownHandler(BelmeVan.tabble_text_for_file_item but)
        {
            this.but = but;
        }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            this.but.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Each call to MouseEventHandlerFactory4 wraps the callback in a new
    /// MouseEventCallbackHandler. To detach a handler, keep the delegate that was added and pass it
    /// here; a newly built one will not match.
    /// </summary>
    [Serializable]
    internal class RemoveMouseDownHandler : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public BelmeVan.tabble_text_for_file_item but;
        internal RemoveMouseDownHandler(BelmeVan.tabble_text_for_file_item but)
        {
            this.but = but;
        }
        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            this.but.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }
    /// <summary>
    /// Adapts a curried F# callback to the two-argument signature of MouseButtonEventHandler. The
    /// delegate built on Invoke keeps this object, and through it the callback, reachable.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed class MouseEventCallbackHandler
    {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;
        public MouseEventCallbackHandler(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }
        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            // InvokeFast applies the curried callback to both sender and event arguments in one
            // call, instead of applying them one at a time.
            FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(this.callback, sender, e);
        }
    }
    [Serializable]
    internal class MouseEventHandlerFactory4 : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        internal MouseEventHandlerFactory4()
        {
        }
        /// <summary>
        /// Builds a fresh handler object and delegate for each callback it is given, so two calls
        /// with the same callback return delegates that are not equal.
        /// </summary>
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            return new MouseButtonEventHandler(new mainRec.MouseEventCallbackHandler(callback).Invoke);
        }
    }
    /// <summary>
    /// Stores the values a quick-add click needs when the handler object is built. Invoke reads
    /// them on each MouseLeftButtonDown, so the click acts on the logical tabble, data and text
    /// captured here.
    /// </summary>
    [Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed class QuickAddOnClickHandler
    {
        public Tabbles_decl.userData uid;
        public BelmeVan.wnd_add_or_combine_tabbles wnd;
        public Tabbles_decl.logicalTabbleWithInitData lti;
        public BelmeVan.tabble_text_for_file_item but;
        public string akStr;
        public QuickAddOnClickHandler(Tabbles_decl.userData uid, BelmeVan.wnd_add_or_combine_tabbles wnd, Tabbles_decl.logicalTabbleWithInitData lti, BelmeVan.tabble_text_for_file_item but, string akStr)
        {
            this.uid = uid;
            this.wnd = wnd;
            this.lti = lti;
            this.but = but;
            this.akStr = akStr;
        }
        /// <summary>
        /// Passes the clicked item, the logical tabble and its init data from lti, akStr and the
        /// window's ts to uiQuickAddTabbleToSelectedList. Two false flags and the global quick-tag
        /// window and arrange mode are passed as well.
        /// </summary>
        internal void Invoke(object sender, MouseButtonEventArgs e)
        {
            mainRec.uiQuickAddTabbleToSelectedList(this.but, this.lti.ltiLt, this.akStr, false, false, this.wnd.ts, Misc.gWndQuickTag, Misc.gArrangeModeQuickTag, this.uid, this.lti.ltiDat);
        }
    }
    [Serializable]
    internal partial class TabbleItemBuilder : FSharpFunc<Unit, Unit>
    {
        public FSharpList<Tabbles_decl.ctInDbFormat> cts2;
        public Tabbles_decl.userData uid;
        public BelmeVan.wnd_add_or_combine_tabbles wnd;
        public Tabbles_decl.logicalTabbleWithInitData lti;
        public Tabbles_decl.color text_color;
        public Color text_colorDark;
        /// <summary>
        /// Only stores its arguments. text_color uses the application's own color type, while
        /// text_colorDark is a WPF Color, so the two are held as separate fields.
        /// </summary>
        internal TabbleItemBuilder(FSharpList<Tabbles_decl.ctInDbFormat> cts2, Tabbles_decl.userData uid, BelmeVan.wnd_add_or_combine_tabbles wnd, Tabbles_decl.logicalTabbleWithInitData lti, Tabbles_decl.color text_color, Color text_colorDark)
        {
            this.cts2 = cts2;
            this.uid = uid;
            this.wnd = wnd;
            this.lti = lti;
            this.text_color = text_color;
            this.text_colorDark = text_colorDark;
        }
    }
}
