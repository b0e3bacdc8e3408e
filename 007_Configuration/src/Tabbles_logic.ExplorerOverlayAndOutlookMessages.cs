using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using BelmeVan;
using Db;
using static Tabbles_decl;

public static partial class Tabbles_logic
{
    /// <summary>Creates the default folder shortcuts of the user through the procedure of createDefaultShortcutsIfNeededFSH.</summary>
    [Serializable]
    internal class DefaultShortcutsFactory : FSharpFunc<tabblesEntities, FSharpList<createDefaultShortcutsIfNeededResult>>
    {
        public userData uid;
        internal DefaultShortcutsFactory(userData uid) { this.uid = uid; }
        public override FSharpList<createDefaultShortcutsIfNeededResult> Invoke(tabblesEntities dd)
        {
            return createDefaultShortcutsIfNeededFSH(uid)(dd);
        }
    }

    /// <summary>One desktop update per folder shortcut the procedure created (the sequence of removeIfClosed2).</summary>
    internal sealed partial class ShortcutTabbleSequence
    {
        public userData UserData;
        public FSharpList<createDefaultShortcutsIfNeededResult> res;
        public IEnumerator<createDefaultShortcutsIfNeededResult> @enum;
        public createDefaultShortcutsIfNeededResult re;
        public phTabble ak;
        public int StepIndex;
        public Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree> current;

        public ShortcutTabbleSequence(userData userData, FSharpList<createDefaultShortcutsIfNeededResult> res, IEnumerator<createDefaultShortcutsIfNeededResult> @enum, createDefaultShortcutsIfNeededResult re, phTabble ak, int stepIndex, Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree> current)
        {
            this.UserData = userData;
            this.res = res;
            this.@enum = @enum;
            this.re = re;
            this.ak = ak;
            this.StepIndex = stepIndex;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>> next)
        {
            if (StepIndex == 3) { current = null; return 0; }
            if (StepIndex == 0) { @enum = ((IEnumerable<createDefaultShortcutsIfNeededResult>)res).GetEnumerator(); StepIndex = 1; }
            if (@enum.MoveNext())
            {
                re = @enum.Current;
                ak = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(re.fshDiskId, re.fshPath, UserData.udUid, re.fshName)));
                current = new Tuple<phTabble, Misc.Pulse, FSharpOption<phTabble>, Misc.updateTabbleInTree>(ak, Misc.Pulse.PulsLong, null, Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.DoNotBringIntoView));
                StepIndex = 2;
                return 1;
            }
            Close();
            return 0;
        }

        public override void Close()
        {
            if (StepIndex == 1 || StepIndex == 2) { LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<createDefaultShortcutsIfNeededResult>>(@enum); }
            @enum = null;
            StepIndex = 3;
            current = null;
        }
    }

    /// <summary>A message of the mail add-in, read from its pipe, handed to the add-in dispatcher of MiscAfterDb2.</summary>
    [Serializable]
    internal class OutlookDocumentHandler : FSharpFunc<Unit, Unit>
    {
        public XDocument xml;
        internal OutlookDocumentHandler(XDocument xml) { this.xml = xml; }
        public override Unit Invoke(Unit unitVar0)
        {
            return new MiscAfterDb2.OutlookMessageHandler<string, Window, wnd_file_panel, wnd_quick_combine, FSharpOption<wnd_file_panel>>(
                new QuickOpenDialogFactory(), new ComboSearchDesktopAction(), new UiQuickTagCategorizeAction(), xml).Invoke(null);
        }
    }

    [Serializable]
    internal class ComboSearchDesktopAction : OptimizedClosures.FSharpFunc<FSharpOption<Misc.ctToHighlight>, FSharpList<Tuple<logicalTabbleWithInitData, HtwaHandle>>, userData, Unit>
    {
        internal ComboSearchDesktopAction() { }
        public override Unit Invoke(FSharpOption<Misc.ctToHighlight> ctToHighlight, FSharpList<Tuple<logicalTabbleWithInitData, HtwaHandle>> tabbles, userData uid)
        {
            mainRec.createComboSearchDesktop(ctToHighlight, tabbles, uid);
            return null;
        }
    }

    /// <summary>Discards what it is given.</summary>
    [Serializable]
    internal class SinkHandler<a> : FSharpFunc<a, Unit>
    {
        internal SinkHandler() { }
        public override Unit Invoke(a x) { return null; }
    }

    /// <summary>Discards what it is given.</summary>
    [Serializable]
    internal class OverlayEventSink<a> : FSharpFunc<a, Unit>
    {
        internal OverlayEventSink() { }
        public override Unit Invoke(a x) { return null; }
    }

    /// <summary>
    /// Reads a &lt;tell_me_if_cache_is_correct path cached_value/&gt; request of an overlay handler
    /// and queues it for that handler's check. A path outside any known disk is dropped.
    /// </summary>
    internal static Unit queueOverlayRequest(MiscBeforeDb.overlayHandlerType ohtype, XDocument xml)
    {
        var root = xml.Root;
        if (root.Name.LocalName != "tell_me_if_cache_is_correct")
        {
            Misc.myLog.printDisp.Invoke("overlay request not recognized: " + root.ToString());
            return null;
        }
        var path = root.Attribute(XName.Get("path")).Value;
        var cached = bool.Parse(root.Attribute(XName.Get("cached_value")).Value);
        var dp = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(path);
        if (dp == null)
        {
            return null;
        }
        var fi = new fileInDbFormat(dp.Value.dpaPathInDbFormat, dp.Value.dpaDiskId, Directory.Exists(path));
        critSec<Unit>(new MiscBeforeDb.OverlayRequestQueuer(ohtype, new MiscBeforeDb.messageFromOverlayHandler(fi, path, cached)));
        gAwakeOverlayCheck.Set();
        return null;
    }

    /// <summary>A request from the generic overlay handler (pipe TABBLES_PIPE_SERVER_OVERLAY1).</summary>
    [Serializable]
    internal class OverlayDocumentHandler : FSharpFunc<Unit, Unit>
    {
        public XDocument xml;
        internal OverlayDocumentHandler(XDocument xml) { this.xml = xml; }
        public override Unit Invoke(Unit unitVar0) { return queueOverlayRequest(MiscBeforeDb.overlayHandlerType.OhtGeneric, xml); }
    }

    /// <summary>A request from the special overlay handler (pipe TABBLES_PIPE_SERVER_OVERLAY2).</summary>
    [Serializable]
    internal class OverlayRequestHandler : FSharpFunc<Unit, Unit>
    {
        public XDocument xml;
        internal OverlayRequestHandler(XDocument xml) { this.xml = xml; }
        public override Unit Invoke(Unit unitVar0) { return queueOverlayRequest(MiscBeforeDb.overlayHandlerType.OhtSpecial, xml); }
    }

    internal static readonly AutoResetEvent gAwakeOverlayCheck = new AutoResetEvent(false);

    /// <summary>
    /// The overlay check: each batch of queued requests of the generic handler is compared with
    /// the database, and the files whose cached value is wrong are sent back to the handler as
    /// &lt;update_your_cache&gt;.
    /// </summary>
    internal static void RunOverlayCheckLoop(Unit unitVar0)
    {
        while (true)
        {
            gAwakeOverlayCheck.WaitOne();
            // The requests of one folder view arrive together: they are answered in one batch.
            Thread.Sleep(300);
            try
            {
                var messaggi = critSec<FSharpList<MiscBeforeDb.messageFromOverlayHandler>>(new DrainPendingMessagesFunc());
                if (!messaggi.IsEmpty)
                {
                    var doc = updateYourCacheMessage(messaggi, dbFunctionsWithTransactions.getLogicalFilesWithTagInfo(SeqModule.ToList<fileInDbFormat>(new FileInDbSequence(messaggi, null, null, 0, null)), Misc.getUid()));
                    if (doc.Root.HasElements)
                    {
                        new XmlDocumentSaveAction(doc).Invoke(null);
                    }
                }
                var special = critSec<List<MiscBeforeDb.messageFromOverlayHandler>>(FuncConvert.FromFunc<List<MiscBeforeDb.messageFromOverlayHandler>>(() =>
                {
                    var l = MiscBeforeDb.gFilesToCheckIfInDbAndSendToOverlayHandlerSpecial.ToList();
                    MiscBeforeDb.gFilesToCheckIfInDbAndSendToOverlayHandlerSpecial.Clear();
                    return l;
                }));
                var wrongSpecial = special.Select(m => new { m.path, correct = MiscBeforeDb.fileMustHaveSpecialOverlayDueToMetadata(m.path).Tag == 0, m.cachedValue })
                    .Where(m => m.correct != m.cachedValue)
                    .Select(m => new XElement(XName.Get("file"), new XAttribute(XName.Get("path"), m.path), new XAttribute(XName.Get("correct_value"), m.correct)))
                    .ToArray();
                if (wrongSpecial.Length > 0)
                {
                    new XmlDocumentExportAction(new XDocument(new XElement(XName.Get("update_your_cache"), wrongSpecial))).Invoke(null);
                }
            }
            catch (Exception ex)
            {
                Misc.myLog.printDisp.Invoke("overlay check: " + ex.Message);
            }
        }
    }

    /// <summary>The answer for the generic handler: one &lt;file path correct_value/&gt; per file whose tagged state differs from the value it reported.</summary>
    internal static XDocument updateYourCacheMessage(FSharpList<MiscBeforeDb.messageFromOverlayHandler> messaggi, FSharpList<Misc.logicalFileWithTagInfo> filesInDb)
    {
        var annotated = SeqModule.ToList<Misc.logicalFileWithTagInfo>(new AnnotatedFileSequence(messaggi, filesInDb, null, null, null, 0, null));
        var wrong = SeqModule.ToList<Tuple<Misc.logicalFileWithTagInfo, MiscBeforeDb.messageFromOverlayHandler>>(new TagChangeSequence(messaggi, annotated, null, null, false, false, null, 0, null));
        return new XDocument(new XElement(XName.Get("update_your_cache"), new WrongFilesXmlSequence(wrong, null, null, null, null, null, 0, null).ToArray()));
    }

    /// <summary>Sends the document to the generic overlay handler's pipe.</summary>
    internal partial class XmlDocumentSaveAction
    {
        public override Unit Invoke(Unit unitVar0) { return sendToOverlayHandler(1, Document); }
    }

    /// <summary>Sends the document to the special overlay handler's pipe.</summary>
    internal partial class XmlDocumentExportAction
    {
        public override Unit Invoke(Unit unitVar0) { return sendToOverlayHandler(2, Document); }
    }

    internal static Unit sendToOverlayHandler(int idHandler, XDocument doc)
    {
        using (var client = new NamedPipeClientStream(".", "ZALDELIN_PIPE_SERVER" + idHandler.ToString(), PipeDirection.Out))
        {
            client.Connect(2000);
            doc.Save(client);
        }
        return null;
    }

    /// <summary>
    /// Message 32753 of the context menu (quick tag): %APPDATA%\tabbles_message2 holds the calling
    /// window, "True", then one selected path a line; the paths are handed to the quick-tag
    /// action, and that window is brought back on top once they are tagged.
    /// </summary>
    internal static void onMessaggioTagRicevutoDaExplorer(FSharpFunc<FSharpList<ctInDbFormat>, FSharpFunc<Misc.whoCalledQuickCategorize, FSharpFunc<bool, FSharpFunc<userData, Unit>>>> uiQuickTagOrUntagCts, userData uid)
    {
        var msg = readMessageFromExplorer();
        var cts = SeqModule.ToList<ctInDbFormat>(msg.Item2.Select(fi => ctInDbFormat.NewCtFile(fi)));
        if (!cts.IsEmpty)
        {
            FSharpFunc<FSharpList<ctInDbFormat>, Misc.whoCalledQuickCategorize>.InvokeFast<bool, userData, Unit>(uiQuickTagOrUntagCts, cts, Misc.whoCalledQuickCategorize.WcqPopupMessage, false, uid);
            Misc.quickDialogState.gCdf = Misc.cosa_devo_fare_dopo_aver_mostrato_quick.NewCdf_bring_explorer_on_top(msg.Item3);
        }
    }

    /// <summary>
    /// Message 32754 of the context menu: %APPDATA%\tabbles_message2 holds the calling window, the
    /// command, then one selected path a line. Command 1 locates each file in the program, 2 opens
    /// each folder's tabble, 3 deletes the items from disk and database, 4 moves them keeping their
    /// tags to a folder the user chooses, 5 renames the item keeping its tags, 6 pastes the
    /// clipboard's files into the folder keeping their tags.
    /// </summary>
    internal static void onMessaggioRicevutoDaExplorerCheAttivaLaMainWindow<a>(FSharpFunc<fileInDbFormat, FSharpFunc<userData, Unit>> locateFile, FSharpFunc<logicalTabbleWithInitData, FSharpFunc<HtwaHandle, FSharpFunc<FSharpOption<a>, FSharpFunc<userData, Unit>>>> activateSearchDesktop, userData uid)
    {
        var msg = readMessageFromExplorer();
        // The command may be a word of the jump list, handed on by a second start of the program.
        if (runCommandLineWord(msg.Item1, uid))
            return;
        var files = ListModule.OfSeq(msg.Item2);
        if (files.IsEmpty)
        {
            return;
        }
        switch (msg.Item1)
        {
            case "1":
                foreach (var fi in files)
                {
                    FSharpFunc<fileInDbFormat, userData>.InvokeFast<Unit>(locateFile, fi, uid);
                }
                break;
            case "2":
                foreach (var fi in files)
                {
                    var folder = new logicalFolderShortcut(fi.fiDiskId, fi.fiPathInDbFormat, uid.udUid, Misc.getFullPathOrPartialPathIfUnmounted(fi.fiDiskId, fi.fiPathInDbFormat));
                    var initData = new initTabbleElementData("---unused---", FSharpOption<string>.Some("--dir"), false, true, uid.udColorGeneric, false, FSharpOption<string>.Some(uid.udUserName), false);
                    FSharpFunc<logicalTabbleWithInitData, HtwaHandle>.InvokeFast<FSharpOption<a>, userData, Unit>(activateSearchDesktop, new logicalTabbleWithInitData(phTabble.NewPts(physicalTabbleSet.NewPtsFolder(folder)), initData), HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none), null, uid);
                }
                break;
            case "3":
                MiscAfterDb.uiDeleteCtsFromDiskAndDb(Misc.recalculateSuggestedAndUpdateAks.DoNotUpdateAks, files.Select(ctInDbFormat.NewCtFile).ToList(), null);
                break;
            case "4":
                var dlg = new System.Windows.Forms.FolderBrowserDialog();
                var dest = dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ? Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(dlg.SelectedPath) : null;
                if (dest != null)
                {
                    mainRec.pasteFilesToDir(files, new fileInDbFormat(dest.Value.dpaPathInDbFormat, dest.Value.dpaDiskId, true), false);
                }
                break;
            case "5":
                MiscAfterDb2.uiRenameCt(ctInDbFormat.NewCtFile(files.Head), null);
                break;
            case "6":
                mainRec.pasteFilesInClipboardToDir(files.Head);
                break;
            default:
                Misc.myLog.printDisp.Invoke("message from explorer not handled: command " + msg.Item1);
                break;
        }
    }

    /// <summary>The command line, the selected paths (those on a known disk) and the calling Explorer window of %APPDATA%\tabbles_message2.</summary>
    internal static Tuple<string, List<fileInDbFormat>, int> readMessageFromExplorer()
    {
        var lines = File.ReadAllLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "tabbles_message2"));
        var files = new List<fileInDbFormat>();
        foreach (var path in lines.Skip(2).Where(l => l.Length > 0))
        {
            var dp = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(path);
            if (dp != null)
            {
                files.Add(new fileInDbFormat(dp.Value.dpaPathInDbFormat, dp.Value.dpaDiskId, Directory.Exists(path)));
            }
        }
        return new Tuple<string, List<fileInDbFormat>, int>(lines.Length > 1 ? lines[1] : "", files, lines.Length > 0 ? int.Parse(lines[0]) : 0);
    }

    /// <summary>Opens the quick-tag dialog for the given items (generic items from the web API).</summary>
    public static void tagGenericsWithTagsToBeChosenByUser(FSharpList<ctInDbFormat> gens, bool uncategorizing)
    {
        Tabbles_decl.RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, new QuickTagCtsAction(gens, uncategorizing, Misc.getUid()));
    }

    [Serializable]
    internal class QuickTagCtsAction : FSharpFunc<Unit, Unit>
    {
        public FSharpList<ctInDbFormat> cts;
        public bool uncategorizing;
        public userData uid;
        internal QuickTagCtsAction(FSharpList<ctInDbFormat> cts, bool uncategorizing, userData uid) { this.cts = cts; this.uncategorizing = uncategorizing; this.uid = uid; }
        public override Unit Invoke(Unit unitVar0)
        {
            mainRec.uiQuickTagOrUntagCts(cts, Misc.whoCalledQuickCategorize.WcqPopupMessage, uncategorizing, uid);
            return null;
        }
    }

    /// <summary>The tabbles of openTabblesWindowWithGivenAks, each opened as from the dialog.</summary>
    internal sealed class LogicalTabbleSequence2 : GeneratedSequenceBase<Tuple<logicalTabbleWithInitData, HtwaHandle>>
    {
        public FSharpList<logicalTabbleWithInitData> tabbles;
        public IEnumerator<logicalTabbleWithInitData> @enum;
        public logicalTabbleWithInitData lt;
        public int pc;
        public Tuple<logicalTabbleWithInitData, HtwaHandle> current;
        public LogicalTabbleSequence2(FSharpList<logicalTabbleWithInitData> tabbles, IEnumerator<logicalTabbleWithInitData> @enum, logicalTabbleWithInitData lt, int pc, Tuple<logicalTabbleWithInitData, HtwaHandle> current)
        {
            this.tabbles = tabbles; this.@enum = @enum; this.lt = lt; this.pc = pc; this.current = current;
        }
        public override int GenerateNext(ref IEnumerable<Tuple<logicalTabbleWithInitData, HtwaHandle>> next)
        {
            if (pc == 2) { current = null; return 0; }
            if (pc == 0) { @enum = ((IEnumerable<logicalTabbleWithInitData>)tabbles).GetEnumerator(); pc = 1; }
            if (@enum.MoveNext())
            {
                lt = @enum.Current;
                current = new Tuple<logicalTabbleWithInitData, HtwaHandle>(lt, HtwaHandle.Htwa_from_dialog);
                return 1;
            }
            Close();
            return 0;
        }
        public override void Close()
        {
            if (pc == 1) { LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<logicalTabbleWithInitData>>(@enum); }
            @enum = null; pc = 2; current = null;
        }
        public override bool CheckClose { get { return pc == 1; } }
        public override Tuple<logicalTabbleWithInitData, HtwaHandle> LastGenerated { get { return current; } }
        public override IEnumerator<Tuple<logicalTabbleWithInitData, HtwaHandle>> GetFreshEnumerator() { return new LogicalTabbleSequence2(tabbles, null, null, 0, null); }
    }

    /// <summary>
    /// Takes the folder-shortcut element of a removed drive off the desktop and the file panels. The
    /// element carries the name stored with the drive's shortcut at its arrival; with none stored, the
    /// name the arrival would give it.
    /// </summary>
    internal static void removeElementForDrive(string diskId, string pathInDbFormat, string driveLetter, int uid)
    {
        string name = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, string>.FromConverter(dd => dd.getDataOfFshsOfUser(uid).Where(f => f.disk_Id == diskId && f.path == pathInDbFormat).Select(f => f.readable_name).FirstOrDefault()))
            ?? wndInvisible.getNamesOfDriveLetter(driveLetter, diskId).dnrNameToGoInDiskUiElementAndInShortcutInDb;
        var ak = phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut(diskId, pathInDbFormat, uid, name)));
        mainRec.onAksModifiedInDbUpdateDesktopAndFps(SeqModule.ToList(removeIfClosed(FSharpList<phTabble>.Cons(ak, FSharpList<phTabble>.Empty))), Misc.getUid());
    }

    internal sealed partial class TabbleTreeSequence : GeneratedSequenceBase<ucTabbleTree>
    {
        public IEnumerator<UIElement> @enum;
        public UIElement currentElement;
        public int state;
        public ucTabbleTree current;
        public TabbleTreeSequence(IEnumerator<UIElement> @enum, UIElement currentElement, int state, ucTabbleTree current)
        {
            this.@enum = @enum; this.currentElement = currentElement; this.state = state; this.current = current;
        }
    }

    /// <summary>The removable drives that are ready.</summary>
    internal sealed partial class DriveInfoEnumerator
    {
        public override int GenerateNext(ref IEnumerable<DriveInfo> next)
        {
            if (State == 2) { current = null; return 0; }
            if (State == 0) { @enum = ((IEnumerable<DriveInfo>)DriveInfo.GetDrives()).GetEnumerator(); State = 1; }
            while (@enum.MoveNext())
            {
                Drive = @enum.Current;
                if (Drive.DriveType == DriveType.Removable && Drive.IsReady)
                {
                    current = Drive;
                    return 1;
                }
            }
            Close();
            return 0;
        }
        public override void Close()
        {
            if (State == 1) { LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DriveInfo>>(@enum); }
            @enum = null; State = 2; current = null;
        }
        public override bool CheckClose { get { return State == 1; } }
        public override DriveInfo LastGenerated { get { return current; } }
        public override IEnumerator<DriveInfo> GetFreshEnumerator() { return new DriveInfoEnumerator(null, null, 0, null); }
    }

    public abstract partial class errorLoadingXmlAtStartup
    {
        internal class ElxNoneDebugView
        {
            internal _ElxNone _obj;
            public ElxNoneDebugView(_ElxNone obj) { this._obj = obj; }
        }

        internal class ElxBackupLoadedDebugView
        {
            internal _ElxBackupLoaded _obj;
            public ElxBackupLoadedDebugView(_ElxBackupLoaded obj) { this._obj = obj; }
        }

        internal class ElxDefaultDbLoadedDebugView
        {
            internal ElxDefaultDbLoaded _obj;
            public Tuple<string, FSharpOption<string>> Item { get { return this._obj.item; } }
            public ElxDefaultDbLoadedDebugView(ElxDefaultDbLoaded obj) { this._obj = obj; }
        }
    }

    /// <summary>A file operation (move, rename, delete) reported by the shell, applied by MiscBeforeDb.</summary>
    [Serializable]
    internal class FileOperationWatcherHandler : FSharpFunc<Unit, Unit>
    {
        public XDocument xml;
        internal FileOperationWatcherHandler(XDocument xml) { this.xml = xml; }
        public override Unit Invoke(Unit unitVar0)
        {
            MiscBeforeDb.handleFileOperationFromExplorer(xml.Root);
            return null;
        }
    }

    /// <summary>Creates the user's default folder shortcuts if needed and shows the new ones on the desktop and in the file panels.</summary>
    internal static void createDefaultShortcutsIfNeededAndShow(userData uid, Unit unitVar)
    {
        var results = sqlServerInterop.ccr<FSharpList<createDefaultShortcutsIfNeededResult>>(new DefaultShortcutsFactory(uid));
        mainRec.onAksModifiedInDbUpdateDesktopAndFps(SeqModule.ToList(removeIfClosed2(uid, results)), uid);
    }

    /// <summary>Receives the tabbles the user chose in the quick-open dialog of showQuickOpenTabblesDialogAsync.</summary>
    public delegate void tagsChosenByUser(FSharpList<logicalTabbleWithInitData> tabbles);

    /// <summary>When the quick-open dialog closes with a choice, hands the chosen tabbles to the listener.</summary>
    [Serializable]
    internal class TagsChosenAdapter : OptimizedClosures.FSharpFunc<FSharpRef<Misc.quick_dialog_result>, wnd_quick_combine, FSharpOption<wnd_file_panel>, userData, Unit>
    {
        public tagsChosenByUser listener;
        internal TagsChosenAdapter(tagsChosenByUser listener) { this.listener = listener; }
        public override Unit Invoke(FSharpRef<Misc.quick_dialog_result> result, wnd_quick_combine wnd, FSharpOption<wnd_file_panel> mfp, userData uid)
        {
            if (!result.contents.IsQdr_canceled)
            {
                listener(SeqModule.ToList(new mainRec.TabbleSearchSource(wnd, null, null, null, null, 0, null)));
            }
            return null;
        }
    }
}
