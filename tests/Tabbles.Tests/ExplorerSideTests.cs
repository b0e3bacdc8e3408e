/*
 * Starts the listener program under mono with a preloaded volume library, sends it three Explorer
 * operations over the fallback pipe, and then feeds the log it wrote to
 * MiscBeforeDb.applyExplorerLog, recording each database callback as text. Send is the only way
 * the test reaches the listener. It blocks until the log holds the expected number of operations,
 * so the three sends must run in order with counts 1, 2 and 3. The listener is killed and awaited
 * before the log is loaded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static Tabbles_decl;

public class ExplorerSideTests
{
    /// <summary>
    /// Renders a file as its disk id, then its db path, then a slash for folders. For example, disk
    /// 1234 with folder \docs\d gives 1234\docs\d/, which is the form the expected call strings
    /// use.
    /// </summary>
    static string Show(fileInDbFormat f) => f.fiDiskId + f.fiPathInDbFormat + (f.fiIsDir ? "/" : "");

    /// <summary>
    /// JobQueue.exe (drive E: read as disk 1234 through libvolume.so) logs what Explorer did while
    /// the program was not running; the program's reader of that log, applied at the start, turns
    /// each operation into the database call that the real-time path makes.
    /// </summary>
    [Fact]
    public void ListenerLogIsTurnedIntoTheDatabaseCallsAtTheStart()
    {
        var dir = Path.GetDirectoryName(typeof(ExplorerSideTests).Assembly.Location);
        var si = new ProcessStartInfo("mono", "JobQueue.exe") { WorkingDirectory = dir, UseShellExecute = false };
        // The preloaded library answers the listener's volume lookups, and the 1234 prefix in the
        // expected calls depends on it.
        si.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(dir, "libvolume.so");
        var listener = Process.Start(si);
        try
        {
            Send(1, @"<operation type=""move"" destination=""E:\dest""><file path=""E:\docs\d"" is_dir=""true""/></operation>");
            Send(2, @"<operation type=""rename""><file path=""E:\docs\b.txt"" is_dir=""false"" newName=""c.txt""/></operation>");
            // One delete carrying two files. Only E:\a.txt, whose hResult is 0, shows up as an
            // untag in the expected calls; k.txt, with a nonzero hResult, produces no call.
            Send(3, @"<operation type=""delete""><file path=""E:\a.txt"" is_dir=""false"" hResult=""0""/><file path=""E:\k.txt"" is_dir=""false"" hResult=""-2144927744""/></operation>");
        }
        finally { listener.Kill(); listener.WaitForExit(); }

        var calls = new List<string>();
        // applyExplorerLog takes two curried callbacks. One handles a move or rename (a
        // movedOrRenamed case, the old file, the new file), and the other handles a list of cts to
        // untag. Tag 0 is written as move and any other tag as rename.
        var changed = MiscBeforeDb.applyExplorerLog(XDocument.Load(MiscBeforeDb.explorerFileOperationsLogPath),
            FSharpFunc<dbFunctionsWithTransactions.movedOrRenamed, FSharpFunc<fileInDbFormat, FSharpFunc<fileInDbFormat, Unit>>>.FromConverter(mor =>
                FSharpFunc<fileInDbFormat, FSharpFunc<fileInDbFormat, Unit>>.FromConverter(o => FSharpFunc<fileInDbFormat, Unit>.FromConverter(n =>
                { calls.Add((mor.Tag == 0 ? "move " : "rename ") + Show(o) + " " + Show(n)); return null; }))),
            FSharpFunc<FSharpList<ctInDbFormat>, Unit>.FromConverter(cts => { calls.Add("untag " + string.Join(" ", cts.Select(c => Show(((ctInDbFormat.CtFile)c).Item)))); return null; }));
        Assert.True(changed);
        // The calls come in log order. The moved folder keeps its name under the destination, so
        // \docs\d becomes \dest\d.
        Assert.Equal(new[] { @"move 1234\docs\d/ 1234\dest\d/", @"rename 1234\docs\b.txt 1234\docs\c.txt", @"untag 1234\a.txt" }, calls);
    }

    /// <summary>Sends one message to the listener and waits until its log holds count operations.</summary>
    static void Send(int count, string xml)
    {
        // The client is disposed right after writing, so each message is one whole pipe
        // connection.
        using (var c = new NamedPipeClientStream(".", "TABBLES_PIPE_SERVER_FALLBACK", PipeDirection.InOut))
        {
            c.Connect(20000);
            var b = Encoding.UTF8.GetBytes(xml);
            c.Write(b, 0, b.Length);
        }
        // Polls up to 300 times, 100 ms apart, which is about 30 seconds. The Sleep sits in the
        // loop's step, so the first check runs at once.
        for (int i = 0; i < 300; i++, Thread.Sleep(100))
            try { if (XDocument.Load(MiscBeforeDb.explorerFileOperationsLogPath).Root.Elements().Count() == count) return; }
            catch (Exception e) when (e is IOException || e is System.Xml.XmlException) { }
        throw new TimeoutException("the listener logged no operation " + count);
    }
}
