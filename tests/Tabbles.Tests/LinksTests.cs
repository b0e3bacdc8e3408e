/*
 * Tests the loopback web API and the overlay pipes. The web test finds a free port by briefly
 * opening a TcpListener, saves the address as g_api_address before startWebApi runs, and closes
 * the host afterwards. Send runs a pipe reader against a one-instance server with a fresh name and
 * writes the message as a client. Wait polls the queue that the reader fills.
 * updateYourCacheMessage is checked on its own with lists built by hand.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Xunit;
using static Tabbles_decl;

public class LinksTests
{
    [Fact]
    public void WebApiHostedOnLoopbackAnswersGetDataAndTest()
    {
        // Port 0 lets the system pick a free port. The listener is stopped so the web API can bind
        // to that port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        configFile.saveVar("g_api_address", "http://127.0.0.1:" + port + "/tabbles/");
        Tabbles_logic.startWebApi();
        try
        {
            var web = new WebClient();
            // GetData answers with the value reversed: abc gives cba.
            Assert.Equal("cba", XElement.Parse(web.DownloadString("http://127.0.0.1:" + port + "/tabbles/GetData?value=abc")).Value);
            Assert.Equal(new[] { "foo", "foo2" }, XElement.Parse(web.DownloadString("http://127.0.0.1:" + port + "/tabbles/test")).Descendants().Where(e => e.Name.LocalName == "name").Select(e => e.Value));
        }
        finally { Tabbles_logic.gWebApiHost.Close(); }
    }

    static void Send(Action<NamedPipeServerStream> reader, string xml)
    {
        // A new GUID in each call keeps the pipe name unused by any other test.
        string name = "tabbles-test-" + Guid.NewGuid().ToString("N");
        var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1);
        // The reader runs on another task because it waits for the client to connect and write.
        var read = Task.Run(() => reader(server));
        using (var client = new NamedPipeClientStream(".", name, PipeDirection.Out))
        {
            client.Connect(5000);
            var bytes = System.Text.Encoding.UTF8.GetBytes(xml);
            client.Write(bytes, 0, bytes.Length);
        }
        // Waits up to 5 seconds for the reader. A timeout here is not checked; Wait's queue check
        // decides the outcome.
        read.Wait(5000);
    }

    static MiscBeforeDb.messageFromOverlayHandler Wait(System.Collections.Generic.Queue<MiscBeforeDb.messageFromOverlayHandler> q)
    {
        // Polls up to 100 times, 50 ms apart, then dequeues. If the queue is still empty, Dequeue
        // throws InvalidOperationException.
        for (int i = 0; i < 100 && q.Count == 0; i++) Thread.Sleep(50);
        return q.Dequeue();
    }

    [Fact]
    public void OverlayRequestIsQueuedForTheHandlerItCameFrom()
    {
        DiskE.Mount();
        // ReadOverlayPipe queues requests for the generic handler, with the E: path turned into
        // disk 1234 plus the \share prefix.
        Send(Tabbles_logic.ReadOverlayPipe, @"<tell_me_if_cache_is_correct path='E:\g.txt' cached_value='true'/>");
        var g = Wait(MiscBeforeDb.gFilesToCheckIfInDbAndSendToOverlayHandlerGeneric);
        Assert.Equal((new fileInDbFormat(@"\share\g.txt", "1234", false), @"E:\g.txt", true), (g.file, g.path, g.cachedValue));
        // ReadOverlayRequestPipe feeds the special handler's queue instead.
        Send(Tabbles_logic.ReadOverlayRequestPipe, @"<tell_me_if_cache_is_correct path='E:\s.docx' cached_value='false'/>");
        Assert.Equal(@"E:\s.docx", Wait(MiscBeforeDb.gFilesToCheckIfInDbAndSendToOverlayHandlerSpecial).path);
    }

    [Fact]
    public void AnswerListsTheFilesWhoseCachedValueIsWrong()
    {
        fileInDbFormat f(string n) => new fileInDbFormat(@"\" + n, "1", false);
        // Cached values: a is false, b and c are true. In the database a is tagged, b is not, and
        // c is.
        var msgs = ListModule.OfSeq(new[] { "a", "b", "c" }.Select(n => new MiscBeforeDb.messageFromOverlayHandler(f(n), @"E:\" + n + ".txt", n != "a")));
        var inDb = ListModule.OfSeq(new[] { ("a", true), ("b", false), ("c", true) }.Select(x => new Misc.logicalFileWithTagInfo(f(x.Item1), x.Item2)));
        // Only a and b differ between the cache and the database, so only they appear, each with
        // the database value as correct_value. c matches and is left out.
        var doc = Tabbles_logic.updateYourCacheMessage(msgs, inDb);
        Assert.Equal(@"<update_your_cache><file path=""E:\a.txt"" correct_value=""true"" /><file path=""E:\b.txt"" correct_value=""false"" /></update_your_cache>",
            doc.Root.ToString(SaveOptions.DisableFormatting));
    }
}
