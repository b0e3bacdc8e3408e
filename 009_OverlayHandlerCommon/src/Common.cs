/*
 * Decides whether the shell shows an overlay icon for a path, for handlers told apart by
 * idHandler. CanShowOverlay_safe first calls initIfNeeded, which runs setup once: it reads
 * config.xml and, unless overlays are disabled there, starts a thread that trims the log and a
 * thread that keeps a named pipe server running. Each query answers at once from the caller's
 * cache dictionary. It then sends a tell_me_if_cache_is_correct message to the other process on a
 * new thread. Corrections come back as update_your_cache messages on the server pipe; they update
 * the cache and call SHChangeNotify so the shell asks again. g_lock guards the cache and the init
 * flag, and g_pipeLock serializes outgoing messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using System.IO;
using System.Threading;
using System.IO.Pipes;
using System.Reflection;
using System.Runtime.InteropServices;

namespace OverlayHandlerCommon
{
    public static class Common
    {
        /// <summary>
        /// Written only into the initialization log line, next to the assembly version.
        /// </summary>
        public static readonly string debugSubVersion = "e";
        /// <summary>
        /// Static, so it is shared by every handler in the process. It guards the test-and-set of
        /// the initialized flag and every read or write of the cache dictionaries.
        /// </summary>
        static object g_lock = new object();
        /// <summary>
        /// Held for the whole connect-write-drain sequence, so outgoing client messages in this
        /// process go one at a time.
        /// </summary>
        static object g_pipeLock = new object();

        /// <summary>
        /// Returns the marker "-null-" rather than an empty string, so a missing user or machine
        /// name stays visible in report text.
        /// </summary>
        static string emptyStringOfNull(string s)=> (s ?? "-null-");
        /// <summary>
        /// Passed to retryOnPipeError to add jitter to its retry delay.
        /// </summary>
        static Random rand = new Random();
        /// <summary>
        /// Two newlines, used to separate sections of report text.
        /// </summary>
        static string nl = Environment.NewLine + Environment.NewLine;

        /// <summary>
        /// Returns the executing assembly's four-part version. On any exception it returns a
        /// description of the exception instead, so report headers can still be built.
        /// </summary>
        public static string AssemblyVer_safe()
        {
            try
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch (Exception e) { return " Error in assembly ver: " + e.GetType().ToString() + " --- " + e.Message + nl; }
        }

        /// <summary>
        /// Builds the header put in front of every silent crash report: user, machine and assembly
        /// version. If that fails it returns a fixed line.
        /// </summary>
        public static string preamboloEmail_safe()
        {
            try
            {

                return "overlay handler: "
                    + "username = " + emptyStringOfNull(Environment.UserName)
                    + ", machine = " + emptyStringOfNull(Environment.MachineName)
                    + ", overlay handler ver = " + AssemblyVer_safe() + nl;
            }
            catch
            {
                return "errore in preambolo overlay" + nl;
            }

        }
        /// <summary>
        /// Combines the Personal special folder with the subfolder name. The folder is not created
        /// here.
        /// </summary>
        public static string getTabblesFolder()
        {
            var docFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var myFolder = Path.Combine(docFolder, "Tabbles");
            return myFolder;
        }

        /// <summary>
        /// There is one log file per handler. For example, idHandler 2 gives
        /// log_overlay_handler2.txt. CreateDirectory does nothing when the folder already exists,
        /// so calling it on every log write is harmless.
        /// </summary>
        static string getLogFilePath(int idHandler)
        {
            var myFolder = getTabblesFolder();
            Directory.CreateDirectory(myFolder);
            var result = Path.Combine(myFolder, "log_overlay_handler" + idHandler.ToString() + ".txt");

            return result;
        }
        /// <summary>
        /// Only the first caller across all threads does setup. Later callers return at once, even
        /// while that setup is still running. overlaysDisabledInConfig is written back through ref
        /// and is read by CanShowOverlay_safe.
        /// </summary>
        public static void initIfNeeded(ref bool initialized, Dictionary<string, bool> cache, int idHandler, ref bool overlaysDisabledInConfig)
        {
            bool shouldInit = false;
            lock (g_lock)
            {
                // Reading and setting the flag in one locked step means two concurrent first calls
                // cannot both run setup.
                shouldInit = !initialized;
                initialized = true;
            }

            // The CrashReportFsharp helpers take an F# string-to-unit callback, so log is wrapped
            // for them.
            FSharpFunc<string, Unit> logError = FuncConvert.ToFSharpFunc<string>(a => log(a, idHandler));
            if (shouldInit)
            {
                log("________________________________________", idHandler);
                log(DateTime.Now.ToString()
                    + " initializing ver " + AssemblyVer_safe()
                  + " . idHandler = " + idHandler.ToString()
                  + " debug subversion = " + debugSubVersion
                  , idHandler);

                log("Fsharp is working? " + CrashReportFsharp.debugFsharpIsWorking(), idHandler);

                // This covers a missing config root, an unparseable disable_overlays value, and
                // file errors that GetTabblesConfigXdoc rethrows, such as a missing Config folder.
                try
                {
                    log("Checking if overlays are enabled in config.xml. ", idHandler);
                    var doc = GetTabblesConfigXdoc();
                    SeeIfOverlaysAreDisabledInConfig(out overlaysDisabledInConfig, doc);
                    log(overlaysDisabledInConfig ? "Overlays are disabled in config file. Overlay handler is shutting down. "
                        : "Overlays are enabled. ", idHandler);
                }
                catch (Exception e)
                {
                    var es = ("overlay: error checking if overlays are disabled in config: " + CrashReportFsharp.stringOfException(e));
                    log(es, idHandler);
                    CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + es);
                    // A broken config therefore leaves overlays enabled, not off.
                    overlaysDisabledInConfig = false; //ensure still able to work
                }

                // When overlays are disabled, neither thread starts and CanShowOverlay_safe
                // returns false for every path.
                if(!overlaysDisabledInConfig)
                {
                    // This thread runs forever. Every ten minutes it deletes the handler's log
                    // once it is over the limit, and the next log call recreates the file through
                    // AppendText.
                    CrashReportFsharp.execInThreadForceNewThreadDur(true, logError, FuncConvert.ToFSharpFunc<Unit>(aa =>
                    {
                        try
                        {
                            var p = getLogFilePath(idHandler);
                            while (true)
                            {
                                try
                                {
                                    var fi = new FileInfo(p);
                                    // A file of 1,000,001 bytes is deleted, and one of exactly
                                    // 1,000,000 is kept.
                                    if (fi.Length > 1000000)
                                    {
                                        File.Delete(p);
                                    }

                                    Thread.Sleep(10 * 60 * 1000); //10 minutes
                                }
                                catch
                                {
                                    // Reached when the file does not exist yet (Length throws) or
                                    // the delete fails. It retries after 2 seconds instead of 10
                                    // minutes.
                                    Thread.Sleep(2000);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            var es = ("overlay handler: crash of thread which trims log file :" + CrashReportFsharp.stringOfException(e));
                            log(es, idHandler);
                            CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + es);
                        }
                    }));



                    CrashReportFsharp.execInThreadForceNewThreadDur(true, logError, FuncConvert.ToFSharpFunc<Unit>(aa =>
                    {
                        // Serves one connection. It blocks until a client connects, reads a single
                        // XML document until the stream ends, disposes the pipe, and hands
                        // processing to a new thread.
                        Action<NamedPipeServerStream> readFromPipesAsync = null;
                        readFromPipesAsync = (pipeServer) =>
                        {
                            pipeServer.WaitForConnection();
                            XDocument xd;
                            // With DTDs prohibited, a message containing one throws XmlException.
                            // A null resolver means no external resources are fetched.
                            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                            using (var reader = XmlReader.Create(pipeServer, readerSettings))
                            {
                                xd = XDocument.Load(reader);
                            }
                            // Each server instance serves exactly one message; the loop below
                            // creates the next one.
                            pipeServer.Dispose();

                            // Processing runs on its own thread so the loop can recreate the pipe
                            // server without waiting for cache updates and shell notifications.
                            CrashReportFsharp.execInThreadForceNewThreadDur(false, logError, FuncConvert.ToFSharpFunc<Unit>(aaa =>
                            {
                                try
                                {
                                    log("<-  got message from tabbles: " + xd.ToString() + " <-", idHandler);
                                    XElement conf = xd.Root;

                                    // The expected shape is a root update_your_cache with file
                                    // children carrying path and correct_value="true|false". A
                                    // missing attribute throws NullReferenceException and a
                                    // non-boolean value throws FormatException. Files before the
                                    // bad one stay applied.
                                    if (conf.Name == "update_your_cache")
                                    {
                                        foreach (XElement file in conf.Elements("file"))
                                        {
                                            var path = file.Attribute("path").Value;
                                            var correctValue = bool.Parse(file.Attribute("correct_value").Value);
                                            lock (g_lock)
                                            {
                                                // The indexer overwrites, so when a path appears
                                                // twice in one message the last value wins.
                                                cache[path] = correctValue;
                                            }
                                            // SHCNF_PATHW takes a pointer to a UTF-16 path, so the
                                            // string is copied to unmanaged memory. SHCNF_FLUSH
                                            // makes the call wait for delivery, which lets the
                                            // memory be freed on the next line. The shell then
                                            // queries the item again and reads the updated cache.
                                            var p = Marshal.StringToHGlobalUni(path);
                                            Shell.SHChangeNotify(Shell.HChangeNotifyEventID.SHCNE_UPDATEITEM, Shell.HChangeNotifyFlags.SHCNF_PATHW | Shell.HChangeNotifyFlags.SHCNF_FLUSH, p, IntPtr.Zero);
                                            Marshal.FreeHGlobal(p);
                                        }
                                    }
                                    else
                                    {
                                        log(">>>>message from tabbles unrecognized: " + xd.ToString(), idHandler);
                                    }
                                }
                                catch (Exception e)
                                {
                                    CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + "overlay handler: crash subthread: " + CrashReportFsharp.stringOfException(e));
                                    log("crash sub thread: " + CrashReportFsharp.stringOfException(e), idHandler);
                                }
                            }));
                        };

                        // Each iteration creates one server, serves one connection, then repeats.
                        while (true)
                        {
                            try
                            {
                                var readFromPipesAsync2 = readFromPipesAsync;
                                var msgToUser = preamboloEmail_safe();
                                // The idHandler suffix gives each handler its own server. For
                                // example, idHandler 3 appends "3".
                                string pipeName = "ZALDELIN_PIPE_SERVER" + idHandler.ToString();
                                // The result is an F# union tested through its Is properties. The
                                // second- and third-try cases carry the pipe in Item1 and an error
                                // text in Item2.
                                var result = CrashReportFsharp.createPipeServerSafeForExternalProcesses(msgToUser, logError, pipeName);

                                if (result.IsCpsrFailed)
                                {
                                    var e = ((CrashReportFsharp.createPipeServerResult.CpsrFailed)result);
                                    log("ERROR: failed creating pipe: " + e.Item, idHandler);
                                    // Waiting before looping stops a persistent creation failure
                                    // from spinning the thread.
                                    Thread.Sleep(3000);
                                }
                                else if (result.IsCpsrOkSecondTry)
                                {
                                    var e = ((CrashReportFsharp.createPipeServerResult.CpsrOkSecondTry)result);
                                    log("ERROR: failed creating pipe 1st try, succeded 2nd try: " + e.Item2, idHandler);
                                    readFromPipesAsync2(e.Item1);
                                }
                                else if (result.IsCpsrOkThirdTry)
                                {
                                    var e = ((CrashReportFsharp.createPipeServerResult.CpsrOkThirdTry)result);
                                    log("ERROR: failed creating pipe 2st try, succeded 3rd try: " + e.Item2, idHandler);
                                    readFromPipesAsync2(e.Item1);
                                }
                                else if (result.IsCpsrOkFirstTry)
                                {
                                    var e = ((CrashReportFsharp.createPipeServerResult.CpsrOkFirstTry)result);
                                    log("ok: pipe server created first try ", idHandler);
                                    readFromPipesAsync2(e.Item);
                                }
                                else
                                {
                                    log("ERROR: unhandled case cdkkdjfid: ", idHandler);
                                }
                            }
                            catch (Exception e)
                            {
                                // Malformed XML from a client or a broken connection ends up here.
                                // After 3 seconds the loop creates a fresh server.
                                CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + "overlay: error receiving message from tabbles - lvdfjvjrhf4if4j4- about to recreate pipe server" + CrashReportFsharp.stringOfException(e));
                                Thread.Sleep(3000);
                                log(">>>  exception:" + CrashReportFsharp.stringOfException(e), idHandler);
                            }
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Reads disable_overlays on the config root. A missing attribute means enabled. bool.Parse
        /// ignores case, so "True" also disables. A missing config root throws
        /// NullReferenceException, which propagates to initIfNeeded.
        /// </summary>
        private static void SeeIfOverlaysAreDisabledInConfig(out bool overlaysDisabledInConfig, XDocument doc)
        {
            XElement conf = doc.Element("config");
            XAttribute disableOverlays = conf.Attribute("disable_overlays");
            overlaysDisabledInConfig = ((disableOverlays != null) && bool.Parse(disableOverlays.Value.ToString()));
        }

        /// <summary>
        /// Loads Config\config.xml under the folder. A missing file, malformed XML or a bad URI
        /// give an empty config document, so overlays count as enabled. Other errors are rethrown,
        /// for example DirectoryNotFoundException when the Config folder is absent.
        /// </summary>
        private static XDocument GetTabblesConfigXdoc()
        {
            XDocument doc;
            var tabbleFolder = getTabblesFolder();
            var confFolder = Path.Combine(tabbleFolder, "Config");
            var configPath = Path.Combine(confFolder, "config.xml");
            try
            {
                doc = XDocument.Load(configPath, LoadOptions.PreserveWhitespace);
            }
            catch (Exception e)
            {
                if (e is UriFormatException || e is XmlException || e is FileNotFoundException)
                {
                    XElement conf = new XElement("config");
                    doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), conf);
                }
                else
                {
                    // Bare throw keeps the original stack trace for the caller's report.
                    throw;
                }
            }

            return doc;
        }

        /// <summary>
        /// Opens, appends and closes the file on every call. Each entry is a timestamped line
        /// followed by a blank line. Any exception is swallowed: the message is lost and the caller
        /// goes on.
        /// </summary>
        public static void log(string txt, int idHandler)
        {
            try
            {
                var p = getLogFilePath(idHandler);
                using (System.IO.StreamWriter w = File.AppendText(p))
                {
                    w.WriteLine(DateTime.Now.ToString() + ": " + txt + System.Environment.NewLine);
                }
            }
            catch
            {
            }
        }

    
        /// <summary>
        /// Runs the action until it returns. TimeoutException or IOException cause a retry, and any
        /// other exception is rethrown. Trace: failure 1 logs "retrying 1", failure 2 logs
        /// "retrying 2", and failure 3 stops. That is three attempts at most, and giving up throws
        /// nothing to the caller. A null action or null rand is reported and ends the loop.
        /// </summary>
        public static void retryOnPipeError(Action a, Random rand, int idHandler)
        {
            int errorCount = 0;
            bool exit = false;
            FSharpFunc<string, Unit> logError = FuncConvert.ToFSharpFunc<string>(xa => log(xa, idHandler));
            while (!exit)
            {
                try
                {
                    if (a == null)
                    {
                        var s = "Error: retryOnPipeError received null action";
                        log(s, idHandler);
                        CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + s);
                        exit = true;
                    }
                    else
                    {
                        a();
                        exit = true;
                    }
                }
                catch (Exception exc)
                {
                    if (exc is TimeoutException || exc is IOException)
                    {
                        if (rand == null)
                        {
                            var s = "retryOnPipeError: error: rand is null";
                            CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + s);
                            log(s, idHandler);
                            exit = true;
                        }
                        else
                        {
                            // rand.Next() is non-negative, so the modulo is 0 to 49 and the delay
                            // is 151 to 200 ms.
                            Thread.Sleep(200 - rand.Next() % 50);
                            errorCount += 1;
                            if (errorCount >= 3)
                            {
                                log(">> stopped retrying! ", idHandler);
                                exit = true;
                            }
                            else
                            {
                                log("retrying " + errorCount.ToString(), idHandler);
                            }
                        }
                    }
                    else { throw; }
                }
            }
        }
        /// <summary>
        /// When o is null, it sends a silent report naming idProblem and logs it. It never throws
        /// for null and does nothing otherwise.
        /// </summary>
        public static void sendReportIfNull(object o, string idProblem, int idHandler)
        {
            FSharpFunc<string, Unit> logError = FuncConvert.ToFSharpFunc<string>(a => log(a, idHandler));
            if (o == null)
            {
                var s = ("overlay handler: found bug: object is null: " + idProblem);
                CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + s);
                log(s, idHandler);
            }
        }
        /// <summary>
        /// Returns the cached answer immediately and asks the other process to check it in the
        /// background. If the answer was wrong, the update_your_cache reply fixes the cache and
        /// SHChangeNotify makes the shell ask again. Any exception gives false.
        /// </summary>
        public static bool CanShowOverlay_safe(string path, ref bool initialized, Dictionary<string, bool> cache, int idHandler, ref bool overlaysAreDisabledInConfig)
        {
            var logError = FuncConvert.ToFSharpFunc<string>(a => log(a, idHandler));
            try
            {
                initIfNeeded(ref initialized, cache, idHandler, ref overlaysAreDisabledInConfig);
                if (!overlaysAreDisabledInConfig)
                {
                    // Both sides are lowercased and trimmed, so the match ignores case. The
                    // appended backslash stops a sibling folder whose name only starts with the
                    // same text from matching, and the folder itself does not match either.
                    var tabblesFolderPath = getTabblesFolder().ToLowerInvariant().Trim();
                    if (path.ToLowerInvariant().Trim().StartsWith(tabblesFolderPath + "\\"))
                    {
                        //never put overlays over Tabbles folder
                        return false;
                    }
                    else
                    {
                        // A path not yet in the cache reads as false until the other process sends
                        // a correction.
                        var cachedValue = GetCachedValue(path, cache);
                        log("canShowOverlay called for: " + path + ". responding with cached value = " + cachedValue.ToString(), idHandler);
                        // Sent on a new thread so the shell's call is not held up by pipe
                        // connection and retries. Every query sends a message, even for paths
                        // already cached.
                        CrashReportFsharp.execInThreadForceNewThreadDur(false, logError, FuncConvert.ToFSharpFunc<Unit>(a =>
                        {
                            SendMessageToTabblesTellMeIfCachedValueIsCorrect(path, idHandler, cachedValue, logError);
                        }));
                        return cachedValue;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                var es = ("overlay: exception in CanShowOverlay: " + CrashReportFsharp.stringOfException(e));
                CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + es);
                log(es, idHandler);
                return false;
            }
        }

        /// <summary>
        /// Lookup and read happen under g_lock, since the pipe thread writes the same dictionary. A
        /// missing key yields false.
        /// </summary>
        private static bool GetCachedValue(string path, Dictionary<string, bool> cache)
        {
            bool cachedValue;
            lock (g_lock)
            {
                if (cache.ContainsKey(path))
                {
                    cachedValue = cache[path];
                }
                else
                {
                    cachedValue = false;
                }
            }

            return cachedValue;
        }

        /// <summary>
        /// Builds a tell_me_if_cache_is_correct element with path and cached_value attributes. The
        /// bool is written as "true" or "false". The element is sent to the other process through a
        /// client pipe with retries.
        /// </summary>
        private static void SendMessageToTabblesTellMeIfCachedValueIsCorrect(string path, int idHandler, bool cachedValue, FSharpFunc<string, Unit> logError)
        {
            try
            {
                var pathAttr = new XAttribute("path", path);
                var cachedValueAttr = new XAttribute("cached_value", cachedValue);
                XElement parent = new XElement("tell_me_if_cache_is_correct", pathAttr, cachedValueAttr);
                var doc = new XDocument(parent);

                retryOnPipeError(() =>
                {

                    sendReportIfNull(g_pipeLock, "g_pipeLock", idHandler);
                    // The lock sits inside the retried action, so it is released during the delay
                    // between attempts.
                    lock (g_pipeLock)
                    {
                        // The idHandler suffix matches the per-handler server of the other
                        // process.
                        var pipeName = "TABBLES_PIPE_SERVER_OVERLAY" + idHandler.ToString();
                        sendReportIfNull(pipeName, "pipeName", idHandler);

                        using (var pipeClient = new NamedPipeClientStream
                            (".", pipeName, PipeDirection.InOut))
                        {
                            sendReportIfNull(pipeClient, "pipeClient", idHandler);
                            // A 50 ms connect timeout throws TimeoutException when no server is
                            // listening, and retryOnPipeError handles it.
                            pipeClient.Connect(50);

                            sendReportIfNull(doc, "xd", idHandler);
                            doc.Save(pipeClient);

                            // Blocks until the reader has taken all bytes, so disposing the client
                            // does not cut off the message.
                            pipeClient.WaitForPipeDrain();
                        }
                    }
                }
                , rand, idHandler);
                log("-> sent message to tabbles: tell me if this cached value is correct: " + path + " , cached value = " + cachedValue.ToString() + " ->", idHandler);
            }
            catch (Exception e)
            {

                // Exceptions that retryOnPipeError rethrows land here. They are logged and
                // reported but not propagated, since this runs on a background thread.
                var es = ("overlay: exception sending to tabbles: " + CrashReportFsharp.stringOfException(e));
                log(es, idHandler);
                CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + es);
            }
        }
    }

}
