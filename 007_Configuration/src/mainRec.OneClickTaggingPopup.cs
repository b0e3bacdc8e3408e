/*
 * Function objects, each an FSharpFunc subclass, that back the one-click-tagging popups. Two
 * predicates choose popups by their kind, and one of them also compares file paths. Button actions
 * work on the file carried in an appliedRuleGrouped: quick-tag it, locate it, select it in
 * Explorer, open it, copy its path, undo its auto-tagging, or bring up the global applied-rules
 * window. The undo path copies the added tags into a list on the calling thread and then does the
 * database untag through Misc.execInThread. Permission failures are sent back to the UI through
 * RunOnDispatcher. The remaining types are a hand-written state machine that yields a rule's added
 * tags, and adapters that turn curried F# mouse callbacks into WPF MouseButtonEventHandler
 * delegates that can be attached and detached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static Tabbles_decl;
using BelmeVan;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using System.Windows.Input;
using Microsoft.VisualBasic;

public static partial class mainRec
{
    internal partial class NonNormalPopupFilter : FSharpFunc<wnd_popup, bool>
    {
        /// <summary>
        /// Returns false only for PkNormal popups. PkOneClickTaggingSingle and every other kind
        /// give true, so the explicit single-popup branch and the final else give the same answer.
        /// </summary>
        public override bool Invoke(wnd_popup po)
        {
            popupKind kind = po.kind;
            if (kind is popupKind.PkOneClickTaggingSingle)
            {
                return true;
            }
            else if (kind.IsPkNormal)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    [Serializable]
    internal class SamePathPopupFilter : FSharpFunc<wnd_popup, bool>
    {
        /// <summary>
        /// The rule whose file path is compared against each popup's rule. It is set once in the
        /// constructor.
        /// </summary>
        public appliedRuleGrouped AppliedRule;

        public SamePathPopupFilter(appliedRuleGrouped rar)
        {
            this.AppliedRule = rar;
        }

        /// <summary>
        /// Matches only PkOneClickTaggingSingle popups whose rule targets the same fiPathInDbFormat
        /// as AppliedRule. String.Equals on two strings is ordinal and case-sensitive, so
        /// "C:\A.txt" and "c:\a.txt" do not match. Two null paths do match.
        /// </summary>
        public override bool Invoke(wnd_popup po)
        {
            popupKind kind = po.kind;
            if (kind is popupKind.PkOneClickTaggingSingle)
            {
                popupKind.PkOneClickTaggingSingle pKind = (popupKind.PkOneClickTaggingSingle)kind;
                appliedRuleGrouped arg = pKind.Item;
                return String.Equals(arg.argFi.fiPathInDbFormat, AppliedRule.argFi.fiPathInDbFormat);
            }
            else if (kind.IsPkNormal)
            {
                return false;
            }
            else
            {
                return false;
            }
        }
    }

    [Serializable]
    internal class ShowAppliedRulesWindow : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            // A minimized window is set back to Normal first, so that Show and Activate bring it
            // on screen at its normal size instead of leaving it in the taskbar.
            if (MiscAfterDb.gWndAppliedRules.WindowState == System.Windows.WindowState.Minimized)
            {
                MiscAfterDb.gWndAppliedRules.WindowState = System.Windows.WindowState.Normal;
            }

            MiscAfterDb.gWndAppliedRules.Show();
            MiscAfterDb.gWndAppliedRules.Activate();
            // F# represents the unit value as null, so returning null here is the normal way to
            // end an FSharpFunc<Unit, Unit>.
            return null;
        }
    }

    [Serializable]
    internal class QuickTagFileAction : FSharpFunc<Unit, Unit>
    {
        public userData uid;
        public appliedRuleGrouped arg;

        public QuickTagFileAction(userData uid, appliedRuleGrouped arg)
        {
            this.uid = uid;
            this.arg = arg;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Wraps the single file as a ctFile in a one-element F# list. The caller is tagged as
            // WcqPopupMessage, and the boolean and user are passed through unchanged.
            mainRec.uiQuickTagOrUntagCts(FSharpList<ctInDbFormat>.Cons(ctInDbFormat.NewCtFile(arg.argFi), FSharpList<ctInDbFormat>.Empty), Misc.whoCalledQuickCategorize.WcqPopupMessage, false, uid);
            return null;
        }
    }

    [Serializable]
    internal class LocateFileAction2 : FSharpFunc<Unit, Unit>
    {
        public userData uid;
        public appliedRuleGrouped arg;

        public LocateFileAction2(userData uid, appliedRuleGrouped arg)
        {
            this.uid = uid;
            this.arg = arg;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            mainRec.locateFileInTabblesNewWin(arg.argFi, uid);
            return null;
        }
    }

    [Serializable]
    internal class ShowFileInExplorer2 : FSharpFunc<Unit, Unit>
    {
        public String fiFullPath;

        public ShowFileInExplorer2(String fiFullPath)
        {
            this.fiFullPath = fiFullPath;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // "explorer /select," opens an Explorer window with the file highlighted. The path is
            // quoted so that spaces survive. Wait is false, so Shell returns at once without
            // waiting for Explorer.
            Interaction.Shell("explorer /select,\"" + fiFullPath + "\"", AppWinStyle.NormalFocus, false, -1);
            return null;
        }
    }

    [Serializable]
    internal class RestoreAppliedRulesWindow : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            if (MiscAfterDb.gWndAppliedRules.WindowState == System.Windows.WindowState.Minimized)
            {
                MiscAfterDb.gWndAppliedRules.WindowState = System.Windows.WindowState.Normal;
            }

            MiscAfterDb.gWndAppliedRules.Show();
            MiscAfterDb.gWndAppliedRules.Activate();
            return null;
        }
    }

    [Serializable]
    internal class OpenFileInExplorer : FSharpFunc<Unit, Unit>
    {
        public fileInDbFormat fi;

        public OpenFileInExplorer(fileInDbFormat fi)
        {
            this.fi = fi;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            mainSplit1.openFileWithExplorer(fi);
            return null;
        }
    }

    [Serializable]
    internal class ShowDisablePopupsMessage : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            BelmeVan.MessageBoxUtils.showWithOwner(Misc.gWndQuickTag, Resource1.toDisableThesePopups, Resource1.infoLong);
            return null;
        }
    }

    [Serializable]
    internal class CopyPathToClipboard : FSharpFunc<Unit, Unit>
    {
        public String fiFullPath;

        public CopyPathToClipboard(String fiFullPath)
        {
            this.fiFullPath = fiFullPath;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // A false result means the clipboard could not be set even after retrying. The user
            // then gets an error-coloured popup with no action buttons, and the failure is never
            // thrown.
            bool setClipboardResult = Misc.setClipboardTextWithRetry(fiFullPath);

            if (!setClipboardResult)
            {
                popup.showPopup2(Resource1.error, Resource1.yourWindowsClipboardIsNotWorkingAtThisTime, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
                return null;
            }

            return null;
        }
    }

    [Serializable]
    internal class CopyPathInThread : FSharpFunc<Unit, Unit>
    {
        public String fiFullPath;

        public CopyPathInThread(String fiFullPath)
        {
            this.fiFullPath = fiFullPath;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The clipboard work is handed to Misc.execInThread, and its Unit result is returned
            // unchanged.
            return Misc.execInThread.Invoke(new mainRec.CopyPathToClipboard(fiFullPath));
        }
    }

    [Serializable]
    internal class QuoteTagName : FSharpFunc<logicalTagWithColor, String>
    {
        public override String Invoke(logicalTagWithColor x)
        {
            // Wraps the tag's display name in double quotes. For example, a tag named Work becomes
            // "Work", quotes included.
            return "\"" + x.ltcLt.pgName + "\"";
        }
    }

    [Serializable]
    internal sealed class AddedTagsSequence : GeneratedSequenceBase<phTag>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public appliedRuleGrouped arg;

        public logicalTagWithColor CurrentTagWithColor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<logicalTagWithColor> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateCode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public phTag current;

        /// <summary>
        /// GetFreshEnumerator creates instances with pc 0 and null enumerator, current and tag, so
        /// enumeration starts from the beginning of argAddedTabbles.
        /// </summary>
        public AddedTagsSequence(appliedRuleGrouped arg, logicalTagWithColor x, IEnumerator<logicalTagWithColor> @enum, int pc, phTag current)
        {
            this.arg = arg;
            this.CurrentTagWithColor = x;
            this.@enum = @enum;
            this.StateCode = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 when current holds a new item, which LastGenerated exposes, and 0 when done.
        /// Trace with two added tags A and B: the first call (state 0) gets the enumerator, yields
        /// A and moves to state 2. The second call clears the previous tag and yields B. The third
        /// call finds MoveNext false, disposes the enumerator and moves to state 3. Any later call
        /// returns 0 at once.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<phTag> next)
        {
            if (StateCode == 3)
            {
                current = null;
                return 0;
            }

            if (StateCode != 1)
            {
                if (StateCode == 2)
                {
                    CurrentTagWithColor = null;
                }
                else
                {
                    // The enumerator is opened lazily on the first call, so building the sequence
                    // does not touch argAddedTabbles.
                    @enum = ((IEnumerable<logicalTagWithColor>)arg.argAddedTabbles).GetEnumerator();
                    StateCode = 1;
                }

                if (@enum.MoveNext())
                {
                    CurrentTagWithColor = @enum.Current;
                    StateCode = 2;
                    current = CurrentTagWithColor.ltcLt;
                    return 1;
                }
            }

            // Reached when the source is exhausted. The enumerator is disposed and the references
            // are dropped here, so Close later has nothing left to release.
            StateCode = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalTagWithColor>>(@enum);
            @enum = null;
            current = null;
            return 0;
        }

        public override void Close()
        {
            Exception error = null;

            // StateCode is set to 3 before Dispose runs, so the loop ends even if Dispose throws.
            // The caught exception is rethrown only after the state is final.
            while (StateCode != 3)
            {
                try
                {
                    // A sequence still in state 0 never opened an enumerator, so nothing is
                    // disposed for it.
                    if (StateCode != 0)
                    {
                        StateCode = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalTagWithColor>>(@enum);
                    }
                    StateCode = 3;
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
                // True only while an enumeration is in progress (state 1 or 2), which is when
                // Close has an enumerator to dispose.
                return StateCode != 0 && StateCode != 3;
            }
        }

        public override phTag LastGenerated
        {
            [DebuggerNonUserCode]
            get
            {
                return current;
            }
        }

        [DebuggerNonUserCode]
        public override IEnumerator<phTag> GetFreshEnumerator()
        {
            return new AddedTagsSequence(arg, null, null, 0, null);
        }
    }

    [Serializable]
    internal class ShowUntagNoPermissionPopup : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            popup.showPopupNoLists(Resource1.infoLong, Resource1.untaggingNotDoneYouDontHavePermissionToUntagFiles, popupKind.PkNormal, Misc.popupColor.PopupColorError);
            return null;
        }
    }

    [Serializable]
    internal class ShowUntagInsufficientPermissions : FSharpFunc<Unit, Unit>
    {
        public String tagName;

        public ShowUntagInsufficientPermissions(String tagName)
        {
            this.tagName = tagName;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Every "{T}" placeholder in the resource text is replaced with the name of the tag
            // that blocked the untag.
            popup.showPopupNoLists(Resource1.infoLong, Resource1.untaggingNotDoneInsufficientPermissions.Replace("{T}", tagName), popupKind.PkNormal, Misc.popupColor.PopupColorError);
            return null;
        }
    }

    [Serializable]
    internal class UndoTaggingAction : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public appliedRuleGrouped arg;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public String nome;

        public String tabblesStr;

        public FSharpList<phTag> ltagsAdded;

        /// <summary>
        /// ltagsAdded is the fixed list of tags to remove, built by UndoTaggingCollector before
        /// this action is moved off the calling thread.
        /// </summary>
        internal UndoTaggingAction(appliedRuleGrouped arg, String nome, String tabblesStr, FSharpList<phTag> ltagsAdded)
        {
            this.arg = arg;
            this.nome = nome;
            this.tabblesStr = tabblesStr;
            this.ltagsAdded = ltagsAdded;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Removes the added tags from this single file in the database and queues their
            // metadata for removal. The result tells whether permissions blocked the untag.
            dbFunctionsWithTransactions.untagResultSingleFile result = dbFunctionsWithTransactions.untagCtsInDbAndQueueForRemovingMetadata(
                ltagsAdded, FSharpList<ctInDbFormat>.Cons(ctInDbFormat.NewCtFile(arg.argFi), FSharpList<ctInDbFormat>.Empty)
                );
            // When untagging is not allowed at all, the error popup is raised through
            // RunOnDispatcher, because this code runs on the thread started by execInThread.
            if (result is dbFunctionsWithTransactions.untagResultSingleFile._UrNoPermissionToUntagInGeneral)
            {
                return Tabbles_decl.RunOnDispatcher<object, Unit>((FSharpOption<FSharpFunc<object, Unit>>)null, System.Windows.Threading.DispatcherPriority.Normal, new ShowUntagNoPermissionPopup());
            }
            else if (result is dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission)
            {
                // For a refusal tied to one specific tag, that tag's name is read from the result
                // and shown in the message.
                dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission urNoPerm = (dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission)result;
                String tag = urNoPerm._tagForWhichYouDontHavePermission;
                return Tabbles_decl.RunOnDispatcher<object, Unit>((FSharpOption<FSharpFunc<object, Unit>>)null, System.Windows.Threading.DispatcherPriority.Normal, new ShowUntagInsufficientPermissions(tag));
            }
            else
            {
                // On success, follow-up work runs for the removed tags with DoNotUpdateAks, and
                // then the success popup fills "(F)" with nome and "(T)" with tabblesStr. For
                // example, nome "a.txt" and tabblesStr "\"Work\"" produce text that names both.
                MiscAfterDb.afterUntagTaggables(Misc.recalculateSuggestedAndUpdateAks.DoNotUpdateAks, ltagsAdded);
                popup.showPopup(Resource1.undone, Resource1.autoTaggingUndone_2.Replace("(F)", nome).Replace("(T)", tabblesStr), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
                return null;
            }
        }
    }

    [Serializable]
    internal class UndoTaggingCollector : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public appliedRuleGrouped arg;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public String nome;

        public String tabblesStr;

        internal UndoTaggingCollector(appliedRuleGrouped arg, String nome, String tabblesStr)
        {
            this.arg = arg;
            this.nome = nome;
            this.tabblesStr = tabblesStr;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // ToList builds the phTag list eagerly on the calling thread, so the background action
            // gets an immutable F# list rather than a lazy query over argAddedTabbles.
            FSharpList<phTag> ltagsAdded = Microsoft.FSharp.Collections.SeqModule.ToList<phTag>(arg.argAddedTabbles.Select<logicalTagWithColor, phTag>(x => x.ltcLt));

            // The database untag and the popups that follow it run through Misc.execInThread.
            return Misc.execInThread.Invoke(new mainRec.UndoTaggingAction(arg, nome, tabblesStr, ltagsAdded));
        }
    }

    [Serializable]
    internal class QuickTagFileCommand : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public userData uid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public appliedRuleGrouped arg;

        internal QuickTagFileCommand(userData uid, appliedRuleGrouped arg)
        {
            this.uid = uid;
            this.arg = arg;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Same call as QuickTagFileAction: the popup's file is quick-tagged as a one-element
            // list, on behalf of uid.
            mainRec.uiQuickTagOrUntagCts(FSharpList<ctInDbFormat>.Cons(ctInDbFormat.NewCtFile(arg.argFi), FSharpList<ctInDbFormat>.Empty), Misc.whoCalledQuickCategorize.WcqPopupMessage, false, uid);
            return null;
        }
    }

    [Serializable]
    internal class LocateFileCommand : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public userData uid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public appliedRuleGrouped arg;

        internal LocateFileCommand(userData uid, appliedRuleGrouped arg)
        {
            this.uid = uid;
            this.arg = arg;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            mainRec.locateFileInTabblesNewWin(arg.argFi, uid);
            return null;
        }
    }

    [Serializable]
    internal class ShowFileInExplorerCommand : FSharpFunc<Unit, Unit>
    {
        public String fiFullPath;

        internal ShowFileInExplorerCommand(String fiFullPath)
        {
            this.fiFullPath = fiFullPath;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Same Explorer command as ShowFileInExplorer2. The quoted path makes Explorer open
            // with the file selected.
            Interaction.Shell("explorer /select,\"" + fiFullPath + "\"", AppWinStyle.NormalFocus, false, -1);
            return null;
        }
    }

    [Serializable]
    internal class OpenFileInExplorerCommand : FSharpFunc<Unit, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public fileInDbFormat fi;

        internal OpenFileInExplorerCommand(fileInDbFormat fi)
        {
            this.fi = fi;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            mainSplit1.openFileWithExplorer(fi);
            return null;
        }
    }

    [Serializable]
    internal class ActivateAppliedRulesWindow : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            // Restored from minimized before Show and Activate, as in ShowAppliedRulesWindow.
            if (MiscAfterDb.gWndAppliedRules.WindowState == System.Windows.WindowState.Minimized)
            {
                MiscAfterDb.gWndAppliedRules.WindowState = System.Windows.WindowState.Normal;
            }

            MiscAfterDb.gWndAppliedRules.Show();
            MiscAfterDb.gWndAppliedRules.Activate();
            return null;
        }
    }

    [Serializable]
    internal class CopyPathToClipboardCommand : FSharpFunc<Unit, Unit>
    {
        public String fiFullPath;

        internal CopyPathToClipboardCommand(String fiFullPath)
        {
            this.fiFullPath = fiFullPath;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // A failed clipboard write produces an error popup instead of an exception.
            bool setClipboardResult = Misc.setClipboardTextWithRetry(fiFullPath);

            if (!setClipboardResult)
            {
                popup.showPopup2(Resource1.error, Resource1.yourWindowsClipboardIsNotWorkingAtThisTime, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, popupKind.PkNormal, Misc.popupColor.PopupColorError, null, FSharpList<phTag>.Empty);
                return null;
            }

            return null;
        }
    }

    [Serializable]
    internal class CopyPathInThreadCommand : FSharpFunc<Unit, Unit>
    {
        public String fiFullPath;

        public CopyPathInThreadCommand(String fiFullPath)
        {
            this.fiFullPath = fiFullPath;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Runs CopyPathToClipboardCommand through Misc.execInThread and passes back its Unit
            // result.
            return Misc.execInThread.Invoke(new mainRec.CopyPathToClipboardCommand(fiFullPath));
        }
    }

    [Serializable]
    internal class ShowDisablePopupsMessageCommand : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            // Shows an informational message box owned by the global quick-tag window,
            // Misc.gWndQuickTag.
            BelmeVan.MessageBoxUtils.showWithOwner(Misc.gWndQuickTag, Resource1.toDisableThesePopups, Resource1.infoLong);
            return null;
        }
    }

    [Serializable]
    internal class ExtensionFilter : FSharpFunc<string, bool>
    {
        public fileInDbFormat FileInDb;

        public ExtensionFilter(fileInDbFormat f)
        {
            this.FileInDb = f;
        }

        public override bool Invoke(String es)
        {
            // A predicate over extension strings. It is true when Misc.extensionOfPathIs reports
            // that the file's stored path has extension es.
            return Misc.extensionOfPathIs(FileInDb.fiPathInDbFormat, es);
        }
    }

    [Serializable]
    internal class AddMouseLeftButtonHandler : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Image TargetImage;

        public AddMouseLeftButtonHandler(Image x)
        {
            this.TargetImage = x;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            // Paired with RemoveMouseLeftButtonHandler to form an add/remove accessor for the
            // image's MouseLeftButtonDown event.
            TargetImage.MouseLeftButtonDown += eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal class RemoveMouseLeftButtonHandler : FSharpFunc<MouseButtonEventHandler, Unit>
    {
        public Image TargetImage;

        public RemoveMouseLeftButtonHandler(Image x)
        {
            this.TargetImage = x;
        }

        public override Unit Invoke(MouseButtonEventHandler eventDelegate)
        {
            // Removing a handler only detaches a delegate equal to one that was added. Callers
            // must pass the same delegate instance that CallbackToMouseHandlerConverter returned.
            TargetImage.MouseLeftButtonDown -= eventDelegate;
            return null;
        }
    }

    [Serializable]
    internal sealed class MouseButtonCallbackHandler
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;

        public MouseButtonCallbackHandler(FSharpFunc<Object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            this.callback = callback;
        }

        internal void Invoke(Object sender, MouseButtonEventArgs e)
        {
            // InvokeFast applies both arguments to the curried callback in one call instead of
            // building an intermediate closure.
            FSharpFunc<Object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, e);
        }
    }

    [Serializable]
    internal class CallbackToMouseHandlerConverter : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
    {
        public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
        {
            // Each call wraps the callback in a new handler object. Two conversions of the same
            // callback therefore give delegates that are not equal, so keep the returned delegate
            // if it must be detached later.
            return new MouseButtonEventHandler(new mainRec.MouseButtonCallbackHandler(callback).Invoke);
        }
    }

    [Serializable]
    internal sealed class FilePanelItemPair
    {
        public wnd_file_panel FilePanel;

        public i_file_item FileItem;
    }
}
