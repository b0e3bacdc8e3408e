/*
 * Runs the program's long-lived background loops, the one-shot readers for its named pipes, and
 * the login step of startup. The smooth-scroll and update-check loops each run inside one try, so
 * the first exception shows the crash dialog and ends that loop. The document-metadata loop drains
 * a shared queue of scan tasks and sends each task to ParseDocumentTags. That method writes the
 * tags it finds to the database and returns only the tasks to retry, which go back on the queue.
 * Each pipe reader takes one connection, loads one XML document from it, disposes the pipe and
 * hands the XML to a handler on a new thread. LoginAndContinue gets a user id from a prior auth
 * result or the login window, then starts the login request off the calling thread, or shuts down
 * if no id was obtained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


using System.Timers;
using System.Threading;

using System.Data.SqlClient;
using System.Data.Linq;

using System.Data.Odbc;

using System.Xml.Linq;

using System.Xml;

using System.DirectoryServices.AccountManagement;

using System.IO.Pipes;


using System.Web;

using System.Net.Mail;

using System.Net.Mime;

using System.Windows.Threading;


public static partial class Tabbles_logic
{
    /// <summary>
    /// Loop of the smooth-scroll thread: it sleeps, waits to be woken, then acts on the current
    /// scroll state, and only state 8 leads to any scrolling.
    /// </summary>
    internal static void RunSmoothScrollLoop(Unit unitVar0)
    {
        try
        {
            while (1 != 0)
            {
                // The 40 ms sleep before each wait caps the loop at about 25 passes a second (1000
                // / 40), however often the handles are signalled.
                System.Threading.Thread.Sleep(40);
                // Blocks until any handle in the array is signalled; the returned index is not
                // used, so every handle wakes the loop the same way.
                int i = System.Threading.WaitHandle.WaitAny(Misc.gAwakeThreadSmoothScroll);
                // Reads the shared state once into a local, so the Tag test and the cast in case 8
                // see the same object even if the global is replaced meanwhile.
                Misc.smooth_scroll_state stateSss = Misc.g_smooth_scroll_state;
                switch(stateSss.Tag)
                {
                    // Tag 0 means there is nothing to do, and the loop goes back to waiting.
                    case 0: break;

                    case 1:
                        {
                            // Tags 1 to 7 all pass this same message to fail2 and do nothing else.
                            Tabbles_decl.fail2<Unit>("scrolling in desktop not implemented anymore");

                        }
                        break;

                    case 2:
                        {
                            Tabbles_decl.fail2<Unit>("scrolling in desktop not implemented anymore");
                        }
                        break;

                    case 3:
                        {
                            Tabbles_decl.fail2<Unit>("scrolling in desktop not implemented anymore");
                        }
                        break; 

                    case 4:
                        {
                            Tabbles_decl.fail2<Unit>("scrolling in desktop not implemented anymore");
                        }
                        break;
                    case 5:
                        {
                            Tabbles_decl.fail2<Unit>("scrolling in desktop not implemented anymore");
                        }
                        break;
                    case 6:
                        {
                            Tabbles_decl.fail2<Unit>("scrolling in desktop not implemented anymore");
                        }
                        break;
                    case 7:
                        {
                            Tabbles_decl.fail2<Unit>("scrolling in desktop not implemented anymore");
                        }
                        break;
                    case 8:// SssMousePosDependentFp
                        {
                            // Tag 8 carries the file panel (item1), an optional direction target
                            // (item2) and an optional mouse position inside the scroll viewer
                            // (item3); all three go unchanged to SmoothScrollAction.
                            var info = (Misc.smooth_scroll_state.SssMousePosDependentFp)stateSss;
                            FSharpOption<System.Windows.Point> direction_target_inside_scroll_md_Option = info.item2;
                            FSharpOption<System.Windows.Point> mouse_position_inside_scroll_viewer = info.item3;
                            BelmeVan.wnd_file_panel wfp_not_null = info.item1;
                            // The scroll step is invoked through gui2 at Background priority, so
                            // it runs after the dispatcher's more urgent work.
                            Tabbles_decl.gui2<Unit>(DispatcherPriority.Background)
                                .Invoke(new SmoothScrollAction(direction_target_inside_scroll_md_Option,
                                                               mouse_position_inside_scroll_viewer, wfp_not_null));
                        }
                        break;

                }
            }
        }

        catch(Exception ex)
        {
            // The try wraps the whole while, so after the crash dialog this method returns and the
            // smooth-scroll loop does not restart.
            Misc.showCrashDialog(ex, null, "smooth scrolling - ");
        }

    }
    /// <summary>
    /// Loop that checks for a new version at most once a day, waking every 2.5 hours to see whether
    /// a day has passed.
    /// </summary>
    internal static void RunInternetCheckLoop(Unit unitVar0)
    {
        try
        {
            while (1 != 0)
            {
                var last_check = MiscAfterDb2.g_last_check_for_new_version;
                // With no recorded check, the update check runs at once; otherwise it runs only
                // once the last check is at least a day old.
                if (last_check != null)
                {
                    var dt = last_check.Value;
                    var dt_now = DateTime.Now;
                    var dif = dt_now.Subtract(dt);
                    var a_day = 1.0;
                    // Example: a last check 30 hours ago gives TotalDays = 1.25, which is at least
                    // 1.0, so the check runs; at 20 hours (about 0.83) it is skipped.
                    if(dif.TotalDays >= a_day)
                    {
                        mainSplit1.check_update_connect_internet<object>(false, null);
                    }
                    else
                    {
                       //then nothing because last update has been less than one day
                    }
                }
                else
                {
                    mainSplit1.check_update_connect_internet<object>(false, null);
                }

                // 9,000,000 ms is 9,000 s, or 2.5 hours, so after a day has passed the check runs
                // within 2.5 hours.
                Thread.Sleep(9000000);
            }
        }

        catch(Exception ex)
        {
            Misc.showCrashDialog(ex, null, "check internet - ");
        }

    }
    /// <summary>
    /// Reads the tags stored in one document's metadata and writes them to the database for that
    /// file. It returns a one-item sequence holding the task only when the document was open in
    /// another program; every other outcome returns an empty sequence. mPathInDbFormat must be
    /// Some, because its Value is read at once; RunDocumentMetadataScanLoop calls this only after
    /// checking it is not null.
    /// </summary>
    internal static IEnumerable<Misc.taskScanMetadataInDocument> ParseDocumentTags(Misc.taskScanMetadataInDocument task, FSharpOption<Misc.diskIdAndPathInDbFormat> mPathInDbFormat, Unit unitVar)
    {
        var pathInDbFormat = mPathInDbFormat.Value;
        Misc.resultGetTagsFromDocument resGetTags;
        // Kind tag 1 is read as an Open XML package and tag 2 as an OLE document; any other kind
        // goes to fail2.
        switch(task.kind.Tag)
        {
            case 1: resGetTags = docxTag.getTagsFromOpenXml(task.path); break;
            case 2:resGetTags = metadataDocOle.getTagsFromOleDoc(task.path); break;
            default: resGetTags = Tabbles_decl.fail2<Misc.resultGetTagsFromDocument>("pdfs not managed j8fu8fr8"); break;
        }

        // Each outcome other than 3 is logged and then dropped; the log text names the reason.
        switch(resGetTags.Tag)
        {
            case 0:
                {
                    Misc.myLog.printDisp.Invoke("thread-that-parses-pdfs: PDF cannot read tags from metadata: password protected" + task.path);
                    return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                }
            case 1: //RgtpOk //document read OK
                {
                    Misc.resultGetTagsFromDocument.RgtpOk rgtpok = (Misc.resultGetTagsFromDocument.RgtpOk) resGetTags;
                    FSharpList<Tabbles_decl.phTag> tags = rgtpok._tags;

                    // An F# list has a null TailOrNull only when it is empty, so this branch runs
                    // only when at least one tag was found.
                    if(tags.TailOrNull != null)
                    {
                        // The target is a one-item list holding the document as a file (path and
                        // disk id in database form), so the tags go on that file alone.
                        var cts = FSharpList<Tabbles_decl.ctInDbFormat>.Cons(Tabbles_decl.ctInDbFormat.NewCtFile(new Tabbles_decl.fileInDbFormat(pathInDbFormat.pathInDbFormat, pathInDbFormat.diskId, false)), FSharpList<Tabbles_decl.ctInDbFormat>.Empty);
                        // SkipTagsForWhichIDontHavePermission is passed as the skip policy, and
                        // the current user id from Misc.getUid() is used; the result tag says
                        // whether and why the write was skipped.
                        var resWriteTags = dbFunctionsWithTransactions.dbTagCtsWithoutDescendants<Tabbles_decl.userData>("threadThatParsesPdfs", dbFunctionsWithTransactions.skipTags.SkipTagsForWhichIDontHavePermission, Misc.getUid(), cts, tags);
                        switch (resWriteTags.Tag)
                        {
                            case 1:
                                {
                                    Misc.myLog.printDisp.Invoke("thread-that-parses-pdfs: skipped writing tags in PDF to db because there is a tag without permission. This should never happen! Pdf is:" + (task.path));
                                    return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                                }
                            case 2:
                                {
                                    Misc.myLog.printDisp.Invoke("thread-that-parses-pdfs: skipped writing tags in PDF to db because you don't have tagging permissions:" + (task.path));
                                    return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                                }
                            case 3:
                                {
                                    Misc.myLog.printDisp.Invoke("thread-that-parses-pdfs: skipped writing tags in PDF to db because file path is too long for db:" + (task.path));
                                    return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                                }
                            // Tag 0, and any tag not listed above, is logged as a successful
                            // write; like every other branch here, it returns an empty sequence.
                            case 0:
                            default:
                                {
                                    Misc.myLog.printDisp.Invoke("thread-that-parses-pdfs: correctly written tags in PDF to db. pdf file is:" + (task.path));
                                    return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                                }

                        }


                    }
                    else
                    {
                        Misc.myLog.printDisp.Invoke("thread-that-parses-document-metadata: this doc does not contain any Tabbles tag:" + task.path);
                        return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                    }
                }

            case 2:
               {
                   Misc.myLog.printDisp.Invoke("thread-that-parses-pdfs: PDF cannot read tags from metadata: invalid pdf: " + task.path);
                   return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
               }
            case 3:
                      {
                          Misc.myLog.printDisp.Invoke("thread-that-parses-docs: retrying later: failed reading tags in document because open in another app:" + task.path);
                          // This is the only branch that returns the task, so a document open in
                          // another program is queued again and retried on a later pass.
                          return SeqModule.Singleton<Misc.taskScanMetadataInDocument>(task);
                      }
            case 4:
                         {
                             Misc.myLog.printDisp.Invoke("thread-that-parses-docs: skipped document because corrupted. probably it is word temp file:" + task.path);
                             return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                         }
            case 5:
                         {
                             Misc.myLog.printDisp.Invoke("thread-that-parses-docs: skipped document because does not exist anymore on disk. probably it is word temp file deleted:" + task.path);
                             return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                         }
            case 7:
                      {
                          Misc.myLog.printDisp.Invoke("thread-that-parses-docs: skipped document because dsofile.dll is not registered:" + task.path);
                          return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                      }
            case 8:
                      {
                          Misc.myLog.printDisp.Invoke("thread-that-parses-docs: skipped document because access-denied:" + task.path);
                          return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                      }
            case 9:
                      {
                          Misc.myLog.printDisp.Invoke("thread-that-parses-docs: skipped document because unauthorized-access:" + task.path);
                          return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                      }
            case 10: //RtgpIoExceptionFallbackMaybeNetworkNameNotAvailableStandby
                      {
                          // Tags 10, 11 and 12 carry extra detail in item: a message string, an
                          // exception string or an exception; each is added to the log line.
                          Misc.resultGetTagsFromDocument.RtgpIoExceptionFallbackMaybeNetworkNameNotAvailableStandby x = (Misc.resultGetTagsFromDocument.RtgpIoExceptionFallbackMaybeNetworkNameNotAvailableStandby)resGetTags;
                          var message = x.item;
                          Misc.myLog.printDisp.Invoke("thread-that-parses-docs: skipped document because ioexception:" + task.path + " -- exception = " + message);
                          return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                      }
            case 11: //RtgpPackageCorruptedMainPartMissingProbablyEmptyFile
                 {
                     Misc.resultGetTagsFromDocument.RtgpPackageCorruptedMainPartMissingProbablyEmptyFile x = (Misc.resultGetTagsFromDocument.RtgpPackageCorruptedMainPartMissingProbablyEmptyFile)resGetTags;
                     var exc_string = x.item;
                     Misc.myLog.printDisp.Invoke("tesoro: thread-that-parses-docs: skipped document because main part missing - probably emtpy file:" + task.path + " -- exception = " + exc_string);
                     return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                 }
            case 12: //RtgpOtherUnknownError
                         {
                             Misc.resultGetTagsFromDocument.RtgpOtherUnknownError x = (Misc.resultGetTagsFromDocument.RtgpOtherUnknownError)resGetTags;
                             var exc = x.item;
                             // create_message_of_exception turns the exception into text for the
                             // log line.
                             Misc.myLog.printDisp.Invoke("tesoro: thread-that-parses-docs: skipped document because of unknown error:" + task.path + " -- exception = " + Tabbles_decl.create_message_of_exception(exc, "", 0));
                             return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                         }
            case 6: //RgtpInvalidFile_IgnoreWithoutPopup
            default:
                         {
                             // Tag 6 carries an exception, which is logged like tag 12's before
                             // the document is dropped.
                             Misc.resultGetTagsFromDocument.RgtpInvalidFile_IgnoreWithoutPopup x = (Misc.resultGetTagsFromDocument.RgtpInvalidFile_IgnoreWithoutPopup)resGetTags;
                             var exc = x.item;
                             Misc.myLog.printDisp.Invoke("thread-that-parses-docs: skipped document because of invalid cast exception:"+ task.path + " -- exception = " + Tabbles_decl.create_message_of_exception(exc,"",0));
                             return SeqModule.Empty<Misc.taskScanMetadataInDocument>();
                         }

        }

    }
    /// <summary>
    /// The thread that reads the tags kept in documents' metadata into the database: on a signal
    /// of SharedState.ScanWaitHandles, and each minute for the documents that were open in
    /// another program, it takes the documents queued in SharedState.ScannedMetadata and hands
    /// each one on a known disk to ParseDocumentTags; those it gives back are queued again.
    /// </summary>
    internal static void RunDocumentMetadataScanLoop(Unit unitVar0)
    {
        while (true)
        {
            // Waits for a signal or 60,000 ms, whichever comes first; the result is not used, so a
            // timeout and a signal lead to the same pass, and the timeout makes retries of
            // documents open in another program happen about once a minute.
            WaitHandle.WaitAny(App.Configuration.SharedState.ScanWaitHandles, 60000);
            // The queue is copied and then cleared inside critSec, so tasks queued after this
            // point stay for the next pass and are not lost.
            var tasks = Tabbles_decl.critSec<List<Misc.taskScanMetadataInDocument>>(FSharpFunc<Unit, List<Misc.taskScanMetadataInDocument>>.FromConverter(_ =>
            {
                var l = App.Configuration.SharedState.ScannedMetadata.ToList();
                App.Configuration.SharedState.ScannedMetadata.Clear();
                return l;
            }));
            var again = new List<Misc.taskScanMetadataInDocument>();
            foreach (var task in tasks)
            {
                try
                {
                    // A path that does not resolve to a disk id and partial path gives null; that
                    // task is neither parsed nor queued again.
                    var mPathInDbFormat = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(task.path);
                    if (mPathInDbFormat != null)
                    {
                        again.AddRange(ParseDocumentTags(task, mPathInDbFormat, null));
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one document is only logged and that task is not requeued; the
                    // loop goes on to the next task.
                    Misc.myLog.printDisp.Invoke("thread-that-parses-docs: " + task.path + ": " + ex.Message);
                }
            }
            Tabbles_decl.critSec<Unit>(FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                // UnionWith adds the retry tasks back to the shared set under critSec; a task that
                // was queued again meanwhile is not added twice.
                App.Configuration.SharedState.ScannedMetadata.UnionWith(again);
                return null;
            }));
        }
    }
    /// <summary>
    /// Serves one Outlook connection: it blocks for a client, loads one XML document, disposes the
    /// pipe and handles the XML on a new thread.
    /// </summary>
    internal static void ReadOutlookPipe(NamedPipeServerStream pipeServer)
    {
        Misc.myLog.printDisp.Invoke("outlook integration: pipe server up. Waiting for connection...");
        pipeServer.WaitForConnection();
        // DtdProcessing.Prohibit makes an input that contains a DTD throw XmlException, and a null
        // XmlResolver means no external resources are fetched while loading.
        System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Load(XmlReader.Create(pipeServer, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
        // The pipe is disposed before the handler starts, so the handler works only on the loaded
        // XDocument and never on the stream.
        pipeServer.Dispose();
        Misc.execInThreadForceNewThread.Invoke(new OutlookDocumentHandler(xml));
    }
    /// <summary>
    /// Returns a new SinkHandler as an F# function for any argument type a; each call creates a
    /// separate instance.
    /// </summary>
    internal static FSharpFunc<a, Unit> CreateOutlookSink<a>()
    {
        return new SinkHandler<a>();
    }
    internal static void ReadOverlayPipe(NamedPipeServerStream pipeServer)
    {
        // Unlike the other readers, this one logs its startup line only when overlay event logging
        // is turned on.
        if (MiscBeforeDb.gLogOverlayHandlerEvents)
        {
            Misc.myLog.printDisp.Invoke("explorer overlay system: pipe server up. Waiting for connection...");
        }
        pipeServer.WaitForConnection();
        System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Load(XmlReader.Create(pipeServer, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
        pipeServer.Dispose();
        Misc.execInThreadForceNewThread.Invoke(new OverlayDocumentHandler(xml));
    }

    /// <summary>
    /// Returns a new OverlayEventSink as an F# function for any argument type a; each call creates
    /// a separate instance.
    /// </summary>
    internal static FSharpFunc<a, Unit> CreateOverlaySink<a>()
    {

        return new OverlayEventSink<a>();

    }
    /// <summary>
    /// Same steps as ReadOverlayPipe, but the startup line is always logged and the XML goes to
    /// OverlayRequestHandler.
    /// </summary>
    internal static void ReadOverlayRequestPipe(NamedPipeServerStream pipeServer)
    {
        Misc.myLog.printDisp.Invoke("explorer overlay system: pipe server up. Waiting for connection...");
        pipeServer.WaitForConnection();
        System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Load(XmlReader.Create(pipeServer, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
        pipeServer.Dispose();
        Misc.execInThreadForceNewThread.Invoke(new OverlayRequestHandler(xml));
    }

    /// <summary>
    /// Same steps as the other readers, with the XML handed to FileOperationWatcherHandler on a new
    /// thread.
    /// </summary>
    internal static void ReadFileOperationWatcherPipe(NamedPipeServerStream pipeServer)
    {
        Misc.myLog.printDisp.Invoke("explorer file-operation-watcher system: pipe server up. Waiting for connection...");
        pipeServer.WaitForConnection();
        System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Load(XmlReader.Create(pipeServer, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
        pipeServer.Dispose();
        Misc.execInThreadForceNewThread.Invoke(new FileOperationWatcherHandler(xml));
    }

    /// <summary>
    /// Queues ValidLoginContinuation for uid on the dispatcher at Normal priority; the first
    /// argument, None, passes no optional function.
    /// </summary>
    public static void continueAfterValidLoginAndDbVersion(Tabbles_decl.userData uid)
    {
        Tabbles_decl.RunOnDispatcher<object,Unit>(Microsoft.FSharp.Core.FSharpOption<FSharpFunc<object,Unit>>.None, DispatcherPriority.Normal,
             new ValidLoginContinuation(uid));
    }

    internal static void LoginAndContinue(Tabbles_logic.tabblesStartupResult startResult
        , Misc.usernamePass mNamePass
        , FSharpOption<Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>>> doNotShowWndLoginIfThisAuthResultIsOk
        , FSharpFunc<Tabbles_decl.userData,Unit> cont)
    {
        FSharpOption<System.Tuple<int,string,string>> mUid;
        // An auth result is reused only when it is Some and the user did not cancel; in both other
        // cases the login window is shown.
        if (doNotShowWndLoginIfThisAuthResultIsOk != null)
        {
            var auc = doNotShowWndLoginIfThisAuthResultIsOk.Value;
            if (auc is Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>>.UserDidNotCancel)
            {
                var ccnr = ((Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>>.UserDidNotCancel)auc).item;
                // handleCcnr turns the earlier auth result into an optional user id;
                // CancelRetryLogin and ReportLoginFailure are the callbacks it is given for the
                // cancel/retry and failure outcomes.
                mUid = Misc.handleCcnr<FSharpOption<Tuple<int, string, string>>,
                            dbFunctionsWithTransactions.authResult>(
                            new CancelRetryLogin(mNamePass),
                            ccnr,
                            null,
                            null,
                            new ReportLoginFailure(mNamePass));


            }
            else
            {
                mUid = mainSplit2.showWndLoginAndReturnUid(mNamePass);
            }
        }
        else
        {
            mUid = mainSplit2.showWndLoginAndReturnUid(mNamePass);
        }


        // No user id means the login was not completed, so the program is flagged for a real close
        // and shut down.
        if(mUid != null)
        {
            var uid = mUid.Value;
            var username = uid.Item2;
            // The tuple's first item is not read here; only the username (Item2) and port (Item3)
            // go to the login request.
            var port = uid.Item3;
            FSharpFunc<Misc.maybeUserCanceled<Microsoft.FSharp.Core.FSharpOption<Tuple<Nullable<int>,Tabbles_decl.userData>>>,Unit> f_uc =
                    new StartupContinuation(startResult, mNamePass, cont);
            // Only TsrStart proceeds; any other startup result goes to fail2.
            if (startResult is Tabbles_logic.tabblesStartupResult.TsrStart)
            {
                // LoginRequest runs off the calling thread, and its result, which may be a cancel,
                // goes to StartupContinuation together with startResult, mNamePass and cont.
                Misc.computeInThreadNonBlocking<Misc.maybeUserCanceled<Microsoft.FSharp.Core.FSharpOption<System.Tuple<System.Nullable<int>,Tabbles_decl.userData>>>>(
                f_uc,
                    new LoginRequest(username, port));
            }
            else
            {
                Tabbles_decl.fail2<Unit>("should have exited before vrj8fr4j7f4yhf4");
            }
        }
        else
        {
            //mark to exit
            Misc.g_close_for_real = true;
            // g_close_for_real is set before shutdown2, which is then called with RosShutdown and
            // true.
            Misc.shutdown2(Misc.restartOrShutdown.RosShutdown, true);
        }




    }

    /// <summary>
    /// Wraps the auth result from the configuration in Some so that LoginAndContinue can skip the
    /// login window when that result is usable, and passes NoOpUserContinuation as the
    /// continuation.
    /// </summary>
    internal static void LoginWithConfigResult(Tabbles_logic.tabblesStartupResult startResult
        ,Misc.usernamePass mNamePass, Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>> authResultFromConfig)
    {
        LoginAndContinue(startResult, mNamePass, FSharpOption<Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>>>.Some(authResultFromConfig),
                    new NoOpUserContinuation());
    }
}
