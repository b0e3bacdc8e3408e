/*
 * Records file operations that arrive as XML messages into a capped XML log, and runs a message
 * worker and a pipe-server loop that both repeat forever. main starts a worker that takes message
 * strings from the shared WorkerState queue inside critSec, parses each into an XElement and
 * passes it to listenerHandleFileOperationFromExplorer. When the queue is empty, the worker blocks
 * on the WorkerState wait handles. The handler routes on the type attribute: move goes to
 * ProcessMoveOperation, and rename and delete go through ProcessOperationByType. Each route
 * converts full paths to a disk id and database-format path, then appendToXmlCore writes one
 * operation element, while log keeps diagnostics in a separate ten-entry error file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using System.IO;
using System.Threading;

using Microsoft.FSharp.Core;

using JobQueue;

public static partial class explorer_listener
{

    /// <summary>
    /// Exposes the shared pending-message queue held in WorkerState. The worker in main dequeues
    /// from it only inside critSec, so any other reader or writer must go through the same critical
    /// section.
    /// </summary>
    public static Queue<string> gQueue
    {
        get { return WorkerState.PendingJobs; }
        set
        {
            WorkerState.PendingJobs = value;
        }
    }



    /// <summary>
    /// Path of the operations log that the Process* methods append to through appendToXmlCore, each
    /// keeping at most 2000 operation elements.
    /// </summary>
    public static string xmlLogPath
    {
        get
        {
            return WorkerState.XmlLogPath;
        }
    }

    /// <summary>
    /// Path of the error log that log writes to, keeping at most 10 entries.
    /// </summary>
    public static string errorLogPath
    {
        get
        {
            return WorkerState.ErrorLogPath;
        }
    }

    /// <summary>
    /// Handles the message worker waits on with WaitAny whenever the queue is empty; signalling any
    /// one of them wakes the worker so it drains the queue again.
    /// </summary>
    public static WaitHandle[] gAwakeThreadThatHandleMessages
    {
        get { return WorkerState.WaitHandles; }
    }


    /// <summary>
    /// Appends xel as the last child of the root of the XML file at xmlLogPath, creating the
    /// directory and file when needed, then drops the oldest children so at most
    /// maxNumOperationsInXml remain. The whole file is rewritten on every call.
    /// </summary>
    public static void appendToXmlCore
        (
        int maxNumOperationsInXml,
        string xmlLogPath,
        XElement xel,
        string rootElementName
        )
    {
        var dirName = Path.GetDirectoryName(xmlLogPath);

        //throws if path is invalid
        var _ = System.IO.Directory.CreateDirectory(dirName);

        // A one-element array pairing the open stream with a flag that says whether a fresh
        // document must be built instead of reading the file; only the FileNotFoundException
        // branch sets the flag to true.
        Tuple<System.IO.FileStream, bool>[] __ = null;
        try
        {
            __ = new Tuple<System.IO.FileStream, bool>[1]
            {
            new Tuple<System.IO.FileStream, bool>
            (new System.IO.FileStream
                (xmlLogPath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite)
            , false)
            };
        }
        catch (Exception ex)
        {
            // Only FileNotFoundException leads to a retry with FileMode.Create; every other
            // failure to open the file is rethrown to the caller.
            var exAsF = ex as FileNotFoundException;
            if (exAsF != null)
            {
                __ = new Tuple<System.IO.FileStream, bool>[1]
                {
                new Tuple<System.IO.FileStream, bool>
                (new System.IO.FileStream
                    (xmlLogPath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite)
                , true)
                };
            }
            else
            {
                throw;
            }
        }


        var fileSt = __[0].Item1;
        var newFile = __[0].Item2;

        XDocument xdoc;

        // A new file gets a document built by documentWithRoot from xel and rootElementName,
        // without reading anything from the stream.
        if (newFile)
        {
            xdoc = documentWithRoot(xel, rootElementName, null);
        }
        else
        {
            XDocument xdocBis;
            try
            {
                // Reading from the same stream that is rewritten later keeps one handle open for
                // the whole read-modify-write. DTDs are prohibited and no resolver is set, so the
                // file cannot pull in external content.
                using (var reader = XmlReader.Create(fileSt, new XmlReaderSettings
                                                              {
                                                                  DtdProcessing = DtdProcessing.Prohibit,
                                                                  XmlResolver = null,
                                                                  IgnoreWhitespace = true
                                                              }))
                {
                    xdocBis = XDocument.Load(reader);
                }

                // The new element goes last, so document order is oldest first, which the trimming
                // step below relies on.
                xdocBis.Root.Add(xel);

                xdoc = xdocBis;
            }
            catch (Exception ex)
            {
                // An empty or malformed file makes loading throw XmlException, and the file is
                // then restarted as a document holding only xel, so its earlier content is
                // discarded. This is also the route taken when OpenOrCreate has just created an
                // empty file.
                var exAsF = ex as System.Xml.XmlException;
                if (exAsF != null)
                {
                    xdoc = documentWithRoot(xel, rootElementName, null);
                }
                else
                {
                    throw;
                }
            }
        }



        // Trimming counts every child element of the root. For example, with 2005 children and a
        // limit of 2000, diff is 5 and the first five, meaning the oldest, are removed.
        var numOperationsInXml = xdoc.Root.Elements().Count();
        if (numOperationsInXml > maxNumOperationsInXml)
        {
            var diff = numOperationsInXml - maxNumOperationsInXml;
            // ToList takes a snapshot first, so removing elements does not change the sequence
            // while it is being walked.
            xdoc.Root.Elements().Take(diff)
                .ToList()
                .ForEach(s => s.Remove())
                ;
        }

        // After loading, the stream position is at the end of the old content. Truncating to zero
        // also resets the position, so the save replaces the file instead of appending to it or
        // leaving stale bytes behind a shorter document.
        fileSt.SetLength(0);
        xdoc.Save(fileSt);


        fileSt.Dispose();


    }






    /// <summary>
    /// Writes txt as an "el" element with a "date" attribute in the current culture's default
    /// format to the error log, keeping the 10 newest entries. Any exception while logging is
    /// caught and dropped, so callers never get an exception from log.
    /// </summary>
    public static void log(string txt)
    {

        try
        {
            var now = DateTime.Now;
            string dt = now.ToString();

            var attr = new XAttribute(XName.Get("date"), dt);


            var root = new XElement(XName.Get("el"), attr);

            root.Value = txt;

            appendToXmlCore(10, errorLogPath, root, "explorer_listener_errors");
        }
        catch (Exception ex_3)
        {

        }

    }


    /// <summary>
    /// Boxes each element into an object array; ObjectArrayTypeFunc wraps this so element and
    /// attribute sequences can be passed as XElement content.
    /// </summary>
    internal static object[] ToObjectArray<T>(IEnumerable<T> l)
    {
        return l.Select(x => (object)x).ToArray();
    }


    /// <summary>
    /// Logs a move operation if the destination directory and at least one source path convert to
    /// database format; otherwise nothing is written. Source paths are not checked against
    /// pathMustBeIgnoredByExplorerIntegration here, only the destination is, in the caller.
    /// </summary>
    internal static void ProcessMoveOperation(
        XElement root,
        FSharpTypeFunc typeFunction,
        string datetime,
        string destDirFullPath,
        Microsoft.FSharp.Core.Unit unitVar)
    {
        // Maps the optional conversion of the destination into a directory entry with its
        // directory flag set to true; a null result, which is how an F# None appears at runtime,
        // means the path could not be converted.
        var popDestDir = Misc.propagaNone<Misc.diskIdAndPathInDbFormat, Tabbles_decl.fileInDbFormat>(
                            Misc.maybeGetDiskIdAndPartialPathOfFullPath2(false, destDirFullPath),
                            new Converter<Misc.diskIdAndPathInDbFormat, Tabbles_decl.fileInDbFormat>(
                                dirInDbFormat => new Tabbles_decl.fileInDbFormat(dirInDbFormat.dpaPathInDbFormat, dirInDbFormat.dpaDiskId, true)));
        if (popDestDir != null)
        {
            var destDir = popDestDir.Value;
            // Each file child must carry path and is_dir attributes, or reading them throws and
            // the exception reaches the caller. is_dir counts as true only when it equals "true"
            // ignoring case, and sources whose conversion returns null are silently dropped.
            var sourcePaths =
                  root.Elements(XName.Get("file"))
                  .Select(s => new
                  {
                      pathOldFull = s.Attribute(XName.Get("path")).Value.ToString(),
                      isDir = string.Equals(s.Attribute(XName.Get("is_dir")).Value.ToString().ToLowerInvariant(), "true")
                  })
                  .Select(s => new
                  {
                      isDir = s.isDir,
                      pathOldInDbFormat = Misc.maybeGetDiskIdAndPartialPathOfFullPath2(false, s.pathOldFull)
                  })
                  .Where(s => s.pathOldInDbFormat != null)
                  .Select(s => new Tabbles_decl.fileInDbFormat(s.pathOldInDbFormat.Value.dpaPathInDbFormat,
                                                               s.pathOldInDbFormat.Value.dpaDiskId,
                                                               s.isDir))
                  .ToList();
            if (sourcePaths.Count > 0)
            {
                var maxNumOperationsInXml = 2000;
                var defPath = xmlLogPath;
                // The operation element gets type, destination_path_in_db_format,
                // destination_disk_id and datetime as attributes, and the file elements as
                // children.
                var atsOfRoot =
                    new[] { new XAttribute(XName.Get("type"), "move") }
                    .Concat(new[] { new XAttribute(XName.Get("destination_path_in_db_format"),
                                                   destDir.fiPathInDbFormat) })
                    .Concat(new[] { new XAttribute(XName.Get("destination_disk_id"),
                                                   destDir.fiDiskId) })
                    .Concat(new[] { new XAttribute(XName.Get("datetime"), datetime) })
                    .ToArray();

                var fileElements =
                                  sourcePaths.Select(fi => new XElement(XName.Get("file"),
                                                        ((FSharpFunc<IEnumerable<XAttribute>, object[]>)typeFunction.Specialize<XAttribute>())
                                                          .Invoke(new[] { new XAttribute(XName.Get("is_dir"), fi.fiIsDir) }
                                                                  .Concat(new[] { new XAttribute(XName.Get("path_in_db_format"), fi.fiPathInDbFormat) })
                                                                  .Concat(new[] { new XAttribute(XName.Get("disk_id"), fi.fiDiskId) }))))
                                  .ToList()
                                  ;
                // The file children are placed before the root attributes in one content array;
                // XElement sorts them into attributes and child elements by their runtime type.
                appendToXmlCore(maxNumOperationsInXml, defPath,
                                new XElement(XName.Get("operation"),
                                             ((FSharpFunc<IEnumerable<XElement>, object[]>)typeFunction.Specialize<XElement>())
                                               .Invoke(fileElements)
                                               .Concat(((FSharpFunc<IEnumerable<XAttribute>, object[]>)typeFunction.Specialize<XAttribute>())
                                                         .Invoke(atsOfRoot))
                                               .ToArray())
                                , "explorer_file_operations_log");
            }
        }
    }



    /// <summary>
    /// Logs a rename of one entry, storing its converted old path, disk id, directory flag and the
    /// newName attribute exactly as received, without converting it. The caller has already
    /// converted the old path and checked the ignore rule.
    /// </summary>
    internal static void ProcessRenameOperation(
        FSharpTypeFunc typeFunction,
        string datetime,
        XElement elFile,
        Misc.diskIdAndPathInDbFormat oldPathInDbFormat,
        Microsoft.FSharp.Core.Unit unitVar
        )
    {
        // A missing newName or is_dir attribute throws here, and the exception reaches the caller.
        var newName = elFile.Attribute(XName.Get("newName")).Value.ToString();

        var f = new Tabbles_decl.fileInDbFormat
                        (
                            oldPathInDbFormat.dpaPathInDbFormat,
                            oldPathInDbFormat.dpaDiskId,
                            string.Equals(elFile.Attribute(XName.Get("is_dir")).Value.ToString().ToLowerInvariant()
                            , "true")
                        );

        var maxNumOperationsInXml = 2000;
        var defPath = xmlLogPath;
        var atsOfRoot =
            new[] { new XAttribute(XName.Get("type"), "rename") }
            .Concat(new[] { new XAttribute(XName.Get("datetime"), datetime) })
            .ToArray();

        var atsOfFile =
            new[] { new XAttribute(XName.Get("is_dir"), f.fiIsDir) }
           .Concat(new[] { new XAttribute(XName.Get("path_in_db_format"), f.fiPathInDbFormat) })
           .Concat(new[] { new XAttribute(XName.Get("disk_id"), f.fiDiskId) })
           .Concat(new[] { new XAttribute(XName.Get("newName"), newName) })
           ;

        var fileElements =
            new[]
            {
                new XElement(XName.Get("file"),
                             ((FSharpFunc<IEnumerable<XAttribute>, object[]>)typeFunction.Specialize<XAttribute>())
                               .Invoke(atsOfFile))
            };


        appendToXmlCore(maxNumOperationsInXml, defPath,
                        new XElement(XName.Get("operation"),
                                     ((FSharpFunc<IEnumerable<XElement>, object[]>)typeFunction.Specialize<XElement>())
                                       .Invoke(fileElements)
                                       .Concat(
                                            ((FSharpFunc<IEnumerable<XAttribute>, object[]>)typeFunction.Specialize<XAttribute>())
                                              .Invoke(atsOfRoot)
                                              )
                                       .ToArray())
                        , "explorer_file_operations_log");

    }



    /// <summary>
    /// Handles the types other than query, copy and move. Rename uses only the first file child,
    /// delete filters and logs all file children, and any other type value writes nothing.
    /// </summary>
    internal static void ProcessOperationByType(
    XElement root,
    FSharpTypeFunc typeFunction,
    string datetime,
    string typ,
    Microsoft.FSharp.Core.Unit unitVar)
    {

        if (string.Equals(typ, "rename"))
        {
            // Element returns only the first "file" child, so a rename message with several file
            // children logs just the first. A message with no file child throws when its path
            // attribute is read.
            var el_ = root.Element(XName.Get("file"));
            var pathOldFull = el_.Attribute(XName.Get("path")).Value.ToString();
            var pathOldInDbFormat = Misc.maybeGetDiskIdAndPartialPathOfFullPath2(false, pathOldFull);
            if (pathOldInDbFormat != null)
            {
                var popOldPath = pathOldInDbFormat.Value;

                // An old path that passes conversion but matches the ignore rule is skipped
                // without any log entry.
                if (!Misc.pathMustBeIgnoredByExplorerIntegration(pathOldFull))
                {
                    ProcessRenameOperation(typeFunction, datetime, el_, popOldPath, null);
                }

            }
            else
            {
                // A rename whose old path cannot be converted is reported through fail2 with the
                // full path in the message.
                Tabbles_decl.fail2<Microsoft.FSharp.Core.Unit>("found error in detecting moved files in explorer: path is invalid : " + pathOldFull);


            }

        }
        else if (string.Equals(typ, "delete"))
        {
            // Each delete message writes a line to the error log, which holds only the 10 newest
            // entries.
            log(" delete from explorer");
            var sourceEls = root.Elements(XName.Get("file"));
            var sourcePaths =
                  sourceEls
                  .Select(sourceEl =>
                                    {
                                        var isDir =
                                            string.Equals
                                            (sourceEl.Attribute(XName.Get("is_dir")).Value.ToString().ToLowerInvariant(),
                                                "true");
                                        var pathOld = sourceEl.Attribute(XName.Get("path")).Value.ToString();
                                        var hres = sourceEl.Attribute(XName.Get("hResult")).Value.ToString();
                                        // Both hResult values are compared as exact strings. An
                                        // entry is dropped when its own hResult equals
                                        // "-2144927744". It is also dropped when its hResult
                                        // equals "2555915" and another file child in the same
                                        // message with an identical path string has "-2144927744".
                                        // For example, two children for the same path with those
                                        // two values are both dropped.
                                        var isCancellation = string.Equals(hres, "-2144927744");
                                        var isCanceled = false;
                                        if (string.Equals(hres, "2555915"))
                                        {
                                            // This rescans every file child of root for each
                                            // element carrying that value, so the cost grows with
                                            // the square of the number of children in such
                                            // messages.
                                            isCanceled = sourceEls.Any(s =>
                                            {
                                                var pOld = s.Attribute(XName.Get("path")).Value.ToString();
                                                var r2 = s.Attribute(XName.Get("hResult")).Value.ToString();
                                                if (string.Equals(pOld, pathOld))
                                                {
                                                    return string.Equals(r2, "-2144927744");
                                                }
                                                return false;
                                            });
                                        }

                                        // Surviving entries must also pass the ignore rule and
                                        // convert to database format; any entry that fails a check
                                        // becomes null and is removed by the Where below.
                                        if (!isCanceled && !isCancellation)
                                        {
                                            if (!Misc.pathMustBeIgnoredByExplorerIntegration(pathOld))
                                            {
                                                var pathOldInDbFormat =
                                                    Misc.maybeGetDiskIdAndPartialPathOfFullPath2(false, pathOld);
                                                if (pathOldInDbFormat != null)
                                                {
                                                    var p1 = pathOldInDbFormat.Value;
                                                    return new Tabbles_decl.fileInDbFormat(p1.dpaPathInDbFormat, p1.dpaDiskId, isDir);
                                                }
                                            }
                                        }

                                        return null;
                                    })
                  .Where(fi => fi != null)
                  .ToList();


            // A delete whose entries were all filtered out writes nothing to the operations log.
            if (sourcePaths.Count > 0)
            {
                var maxNumOperationsInXml = 2000;
                var defPath = xmlLogPath;
                // Delete operations carry only type and datetime on the operation element, with
                // one file child per surviving entry.
                var atsOfRoot =
                    new[] { new XAttribute(XName.Get("type"), "delete") }
                    .Concat(new[] { new XAttribute(XName.Get("datetime"), datetime) })
                    .ToArray();

                var fileElements =
                                  sourcePaths.Select(s => new XElement(XName.Get("file"),
                                                        ((FSharpFunc<IEnumerable<XAttribute>, object[]>)typeFunction.Specialize<XAttribute>())
                                                          .Invoke(
                                                              new[]
                                                              {
                                                                  new XAttribute(XName.Get("is_dir"), s.fiIsDir)
                                                              }
                                                              .Concat
                                                              (new[]
                                                               {
                                                                   new XAttribute(XName.Get("path_in_db_format"), s.fiPathInDbFormat)
                                                               })
                                                              .Concat
                                                              (new[]
                                                               {
                                                                   new XAttribute(XName.Get("disk_id"), s.fiDiskId)
                                                               }))))
                                  .ToList()
                                  ;

                appendToXmlCore(maxNumOperationsInXml, defPath,
                                new XElement(XName.Get("operation"),
                                             ((FSharpFunc<IEnumerable<XElement>, object[]>)typeFunction.Specialize<XElement>())
                                               .Invoke(fileElements)
                                               .Concat(((FSharpFunc<IEnumerable<XAttribute>, object[]>)typeFunction.Specialize<XAttribute>())
                                                         .Invoke(atsOfRoot))
                                               .ToArray())
                                , "explorer_file_operations_log");
            }

        }


    }

    /// <summary>
    /// Validates one parsed message and routes it by its type attribute. Parse errors and queries
    /// are written to the error log, copy is ignored silently, and only move, rename and delete can
    /// reach the operations log.
    /// </summary>
    public static void listenerHandleFileOperationFromExplorer(XElement root)
    {

        var ta = new ObjectArrayTypeFunc();
        var now = DateTime.Now;
        // The timestamp is taken once per message and formatted with Misc.date_culture_invariant,
        // so every entry of one operation shares the same datetime value.
        string datetime = now.ToString(Misc.date_culture_invariant);
        var rootEltype = root.Name.LocalName;
        // The root name is compared as an exact, case-sensitive string.
        if (!string.Equals(rootEltype, "operation"))
        {

            log("explorer listener: parse error: " + "root element name must be \"operation\".");
            return;
        }

        var el_ = root.Attribute(XName.Get("type"));
        var typ = el_ == null ? null : el_.Value.ToString();
        // A missing type attribute makes typ null, which skips every branch and reaches the final
        // parse-error log.
        if (!string.Equals(typ, default(string)))
        {
            if (string.Equals(typ, "query"))
            {
                log("explorer interop: skipped query element");
                return;
            }

            if (string.Equals(typ, "copy"))
            {
                return;
            }

            if (string.Equals(typ, "move"))
            {
                var popDest = root.Attribute(XName.Get("destination"));
                // F# generic equality against a null XAttribute is used here as a null check for
                // the destination attribute.
                if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(popDest, default(XAttribute)))
                {
                    var destDir = popDest.Value.ToString();
                    // A move into an ignored destination is dropped without any log entry.
                    if (!Misc.pathMustBeIgnoredByExplorerIntegration(destDir))
                    {
                        ProcessMoveOperation(root, ta, datetime, destDir, null);
                    }

                    return;
                }
                log("explorer listener: parse error: " +
                    "destination attribute missing");
                return;
            }


            // Any type not handled above, including unknown ones, is passed on to
            // ProcessOperationByType.
            ProcessOperationByType(root, ta, datetime, typ, null);
            return;

        }

        log("explorer listener: parse error: " + "type attribute missing");




    }









    public static string NewLine
    {
        get
        {
            return WorkerState.NewLine;
        }
    }


    /// <summary>
    /// Turns null into an empty string and returns every other value unchanged, so string
    /// concatenation in preambolo_safe never receives null.
    /// </summary>
    public static string emptyStringOfNull
        (

        string s

        )
    {
        if (string.Equals(s, default(string)))
        {
            return "";
        }
        else
        {
            return s;
        }
    }


    /// <summary>
    /// Returns the executing assembly's version as text. On any failure it returns an error
    /// description instead, so callers always get a string.
    /// </summary>
    public static string assemblyVer()
    {
        string ver;
        try
        {
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            ver = version.ToString();
            return ver;
        }
        catch (Exception ex)
        {
            var exception = ex;
            var uu = exception.GetType().ToString();

            var _ = " Error in assembly ver: " + uu + " --- " + exception.Message + NewLine;
            return _;
        }
    }

    /// <summary>
    /// Builds the header line that prefixes crash reports and is passed to pipe server creation. If
    /// building it throws, a fixed fallback line is returned instead.
    /// </summary>
    public static string preambolo_safe()
    {
        try
        {
            string _ =
                        "explorer-listener: username = " + emptyStringOfNull(Environment.UserName)
                        + ", machine = " + emptyStringOfNull(Environment.MachineName)
                        + ", overlay handler ver = " + assemblyVer()
                +
                        NewLine
                        ;
            return _;
        }
        catch (Exception ex)
        {
            return "errore in explorer-listener" + NewLine;
        }

    }



    //main thread
    public static int main(string[] argv)
    {

        // Resets the shared active counter in WorkerState before the worker starts.
        WorkerState.ActiveCount = 0;




        // Runs the message worker through execInThreadForceNewThreadDur with log as its error
        // callback, while the code below goes on to run the pipe-server loop.
        CrashReportFsharp.execInThreadForceNewThreadDur
            (true,
            //logError:
            new Converter<string, Microsoft.FSharp.Core.Unit>(delegate (string txt)
            {
                log(txt);
                return null;
            }),
            //f:
            new Converter<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(delegate
            {

                // The worker loop never exits. Each pass either handles one message or blocks, and
                // a failure on one message is logged and reported without stopping the loop.
                while (true)
                {
                    try
                    {
                        // The empty check and the Dequeue run inside one critSec call, so the
                        // count cannot change between them. Null stands for an empty queue.
                        var popMessage = critSec<FSharpOption<string>>(
                            new Converter<Microsoft.FSharp.Core.Unit, FSharpOption<string>>(delegate
                            {
                                if (gQueue.Count == 0)
                                {
                                    return null;
                                }
                                return FSharpOption<string>.Some(gQueue.Dequeue());
                            }));

                        if (popMessage != null)
                        {
                            XElement xel;
                            // Each message is parsed with DTDs prohibited, no resolver and
                            // whitespace ignored. Malformed text throws XmlException, which the
                            // catch below logs before moving on to the next message.
                            using (var reader = XmlReader.Create(new StringReader(popMessage.Value),
                                                                 new XmlReaderSettings
                                                                 {
                                                                     DtdProcessing = DtdProcessing.Prohibit,
                                                                     XmlResolver = null,
                                                                     IgnoreWhitespace = true
                                                                 }))
                            {
                                xel = XElement.Load(reader);
                            }
                            listenerHandleFileOperationFromExplorer(xel);
                        }
                        else
                        {
                            //wait for next queued element:
                            WaitHandle.WaitAny(gAwakeThreadThatHandleMessages);
                        }
                    }
                    catch (Exception ex_)
                    {
                        // The error text is written to the error log, then sent as a silent crash
                        // report prefixed with the preambolo_safe header;
                        // sendSilentCrashIfEnoughTimePassed2 decides whether enough time has
                        // passed to send it.
                        var err = "explorer-listener-thread-that-handles-messages. about to loop. " +
                                  CrashReportFsharp.stringOfException(ex_);
                        log(err);

                        CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2
                            (
                                new Converter<string, Microsoft.FSharp.Core.Unit>(delegate(string txt)
                                {
                                    log(txt);
                                    return null;
                                }),

                                preambolo_safe() + err
                            );
                    }
                }
            })
            );


        // The pipe-server loop keeps main from ever returning. Each pass creates a server with the
        // header, a log callback and a fallback name, then serves one client.
        while (true)
        {
            try
            {
                var createPipeServerResult =
                   CrashReportFsharp.createPipeServerSafeForExternalProcesses(preambolo_safe(),
                                                      new Converter<string, Microsoft.FSharp.Core.Unit>(delegate(string txt) { log(txt); return null; })
                                                      ,"TABBLES_PIPE_SERVER_FALLBACK");

                // Tags 0 to 2 are the three success cases, and each cast must match its tag. After
                // serveOnePipeClient returns, the loop creates a new server at once. Any other tag waits 3 seconds
                // before trying again.
                switch (createPipeServerResult.Tag)
                {
                    case 0:
                        {
                            var createPipeServerSafeForExternalProcesses1 =
                                (CrashReportFsharp.createPipeServerResult.CpsrOkFirstTry)createPipeServerResult;
                            serveOnePipeClient(createPipeServerSafeForExternalProcesses1.Item);
                            continue;

                        }
                    case 1:
                        {
                            var createPipeServerSafeForExternalProcesses1 =
                                (CrashReportFsharp.createPipeServerResult.CpsrOkSecondTry)createPipeServerResult;
                            serveOnePipeClient(createPipeServerSafeForExternalProcesses1.Item1);
                            continue;

                        }
                    case 2:
                        {
                            var createPipeServerSafeForExternalProcesses1 =
                                (CrashReportFsharp.createPipeServerResult.CpsrOkThirdTry)createPipeServerResult;
                            serveOnePipeClient(createPipeServerSafeForExternalProcesses1.Item1);
                            continue;

                        }
                    case 3:
                        break;

                }

                Thread.Sleep(3000);

            }
            catch (Exception ex_)
            {
                // Any exception while creating or serving the pipe is logged and reported the same
                // way as in the worker, then the loop pauses before creating a new server.
                var ex = ex_;
                var err = "explorer listener: main - exception unhandled. " +
                                "Restarting pipe server thread. Details: " +
                                CrashReportFsharp.stringOfException(ex);



                log(err);

                CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2
                    (
                        new Converter<string, Microsoft.FSharp.Core.Unit>(delegate(string txt)
                        {
                            log(txt);
                            return null;
                        }),

                        preambolo_safe() + err
                    );



                Thread.Sleep(2000); //2 sec


            }
        }

    }


    /// <summary>
    /// An F# type function whose Specialize&lt;T&gt; returns a converter from IEnumerable&lt;T&gt;
    /// to object[] built on ToObjectArray. Callers must cast the result to
    /// FSharpFunc&lt;IEnumerable&lt;T&gt;, object[]&gt; for the same T they passed to Specialize.
    /// </summary>
    [Serializable]
    internal class ObjectArrayTypeFunc : FSharpTypeFunc
    {
        public override object Specialize<T>()
        {
            return FSharpFunc<IEnumerable<T>, object[]>.FromConverter(ToObjectArray<T>);
        }
    }


}
