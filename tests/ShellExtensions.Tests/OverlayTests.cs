/*
 * Tests the icon-overlay handlers against a fake main program. MainProgramSide is shared by every
 * test in the class: it writes a config with overlays enabled, collects each XML message the
 * generic handler sends on the overlay pipe into Received, and can push update_your_cache to the
 * handler's own pipe. A test asks the handler through IsMemberOf, which answers from its cache and
 * sends the cached value as a question. NextQuestionAbout then finds that question, and
 * UpdateCache changes later answers. Other tests cover a blocked send, paths inside the program's
 * folder, and overlays disabled in config.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using SharpShell.Interop;
using Xunit;

namespace ShellExtensions.Tests
{
    /// <summary>
    /// Plays the main program's side of the overlay pipes for the generic handler (id 1): receives
    /// what it sends on TABBLES_PIPE_SERVER_OVERLAY1 and answers on ZALDELIN_PIPE_SERVER1.
    /// </summary>
    public sealed class MainProgramSide
    {
        public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly string ConfigFile = Path.Combine(Home, "Tabbles", "Config", "config.xml");
        /// <summary>
        /// Filled by the listener thread and drained by NextQuestionAbout.
        /// </summary>
        public readonly BlockingCollection<XElement> Received = new BlockingCollection<XElement>();
        public readonly IShellIconOverlayIdentifier Generic;

        public MainProgramSide()
        {
            Assert.True(Home.StartsWith(Path.GetTempPath()), "run the tests with HOME set to an empty temporary folder");
            WriteConfig("false");
            // Several server instances are allowed, so a new one can be created while the current
            // one still holds a client.
            var server = new NamedPipeServerStream("TABBLES_PIPE_SERVER_OVERLAY1", PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
            new Thread(() =>
            {
                while (true)
                {
                    server.WaitForConnection();
                    // The next instance is created before the current message is read, so a client
                    // arriving meanwhile has an instance to connect to.
                    var next = new NamedPipeServerStream("TABBLES_PIPE_SERVER_OVERLAY1", PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                    // One connection carries one document, which is parsed and has its root
                    // queued.
                    Received.Add(XDocument.Load(server).Root);
                    // Disposing the served instance disconnects its client before the loop waits
                    // on the next instance.
                    server.Dispose();
                    server = next;
                }
            }) { IsBackground = true }.Start();
            // The handler type is loaded by name and created with nonPublic true, so a non-public
            // constructor also works.
            Generic = (IShellIconOverlayIdentifier)Activator.CreateInstance(Type.GetType("ZaldeLin.ZaldeLin, ZaldeLin", true), true);
            // The first question starts the handler's own pipe server.
            Generic.IsMemberOf(Home, 0);
        }

        public static void WriteConfig(string disableOverlays)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            // The whole config file is replaced, so it holds nothing but the disable_overlays
            // attribute.
            File.WriteAllText(ConfigFile, "<config disable_overlays=\"" + disableOverlays + "\"/>");
        }

        /// <summary>The next tell_me_if_cache_is_correct message about path.</summary>
        public XElement NextQuestionAbout(string path)
        {
            XElement m;
            // Messages about other paths are taken and dropped. A gap of 10 s with no message at
            // all ends in a timeout.
            while (Received.TryTake(out m, 10000))
                if ((string)m.Attribute("path") == path) return m;
            throw new TimeoutException("no message about " + path);
        }

        /// <summary>Sends update_your_cache and waits until the handler has told the shell about each file.</summary>
        public static void UpdateCache(params (string path, bool value)[] files)
        {
            // A fresh calls file for each update means the check below sees only this update's
            // notifications.
            string calls = Path.Combine(Home, "winapi-calls-" + Guid.NewGuid() + ".txt");
            Environment.SetEnvironmentVariable("WINAPI_CALLS", calls);
            using (var client = new NamedPipeClientStream(".", "ZALDELIN_PIPE_SERVER1", PipeDirection.InOut))
            {
                client.Connect(10000);
                // Each file's wanted answer is sent as its correct_value attribute. Disposing the
                // client closes the pipe, which ends the message.
                new XDocument(new XElement("update_your_cache", files.Select(f =>
                    new XElement("file", new XAttribute("path", f.path), new XAttribute("correct_value", f.value))))).Save(client);
            }
            // SHCNE_UPDATEITEM, SHCNF_PATHW | SHCNF_FLUSH
            var expected = files.Select(f => "SHChangeNotify 8192 4101 " + f.path + " ").ToList();
            // Polls every 100 ms, for about 10 s at most, until the calls file holds exactly one
            // notification per file in the order sent. If that never happens, the assert below
            // shows the difference.
            for (int i = 0; i < 100 && !(File.Exists(calls) && File.ReadAllLines(calls).SequenceEqual(expected)); i++)
                Thread.Sleep(100);
            Assert.Equal(expected, File.ReadAllLines(calls));
        }
    }

    public class OverlayTests : IClassFixture<MainProgramSide>
    {
        readonly MainProgramSide main;
        public OverlayTests(MainProgramSide main) { this.main = main; }

        [Fact]
        public void AnswersFromTheCacheAndTheMainProgramsReplyChangesIt()
        {
            string path = Path.Combine(MainProgramSide.Home, "docs", "report.txt");
            // Nothing is cached yet, so the answer is false and the question reports cached_value
            // false.
            Assert.False(main.Generic.IsMemberOf(path, 0));
            var question = main.NextQuestionAbout(path);
            Assert.Equal("tell_me_if_cache_is_correct", question.Name.LocalName);
            Assert.Equal("false", (string)question.Attribute("cached_value"));

            MainProgramSide.UpdateCache((path, true));
            // After the update the cached answer is already true, and the next question carries
            // the new value.
            Assert.True(main.Generic.IsMemberOf(path, 0));
            Assert.Equal("true", (string)main.NextQuestionAbout(path).Attribute("cached_value"));
        }

        [Fact]
        public void AnswersFromTheCacheWhileAnEarlierQuestionCannotBeDelivered()
        {
            // 4 << 20 is 4,194,304 x characters, so the question about this path is far larger
            // than any other message.
            string stuck = Path.Combine(MainProgramSide.Home, new string('x', 4 << 20));
            string path = Path.Combine(MainProgramSide.Home, "docs", "other.txt");
            // The main program's reader is held on an unfinished message, so the question about
            // the long path fills the pipe and its send cannot finish.
            using (var busy = new NamedPipeClientStream(".", "TABBLES_PIPE_SERVER_OVERLAY1", PipeDirection.InOut))
            {
                busy.Connect(10000);
                var w = new StreamWriter(busy);
                // An opened root with no end keeps the reader waiting on this connection, so
                // nothing drains the pipe meanwhile.
                w.Write("<busy>");
                w.Flush();
                try
                {
                    main.Generic.IsMemberOf(stuck, 0);
                    // The pause gives the large send time to start and block before the second
                    // question is asked.
                    Thread.Sleep(1000);
                    var answer = System.Threading.Tasks.Task.Run(() => main.Generic.IsMemberOf(path, 0));
                    // The second answer must arrive within 5 s, while the first send is still
                    // blocked.
                    Assert.True(answer.Wait(5000), "the cache lookup waited for the stuck send");
                    Assert.False(answer.Result);
                }
                finally
                {
                    // Closing the root lets the reader finish even when an assert failed, so later
                    // tests still receive their messages.
                    w.Write("</busy>");
                    w.Flush();
                }
            }
            // The question about path is still delivered once the reader is free again.
            Assert.Equal("false", (string)main.NextQuestionAbout(path).Attribute("cached_value"));
        }

        [Fact]
        public void NeverAnOverlayInsideTheProgramsOwnFolder()
        {
            // Tabbles2 starts with the same name as the program's folder, so the check has to
            // match the whole folder name and not just the prefix.
            string inside = Path.Combine(MainProgramSide.Home, "Tabbles") + "\\notes.txt";
            string outside = Path.Combine(MainProgramSide.Home, "Tabbles2") + "\\notes.txt";
            // Both paths are cached as true, so only the folder rule can make the two answers
            // differ.
            MainProgramSide.UpdateCache((inside, true), (outside, true));
            Assert.False(main.Generic.IsMemberOf(inside, 0));
            Assert.True(main.Generic.IsMemberOf(outside, 0));
        }

        [Fact]
        public void DisabledInConfigAnswersNoAndNeitherAsksNorListens()
        {
            // The config is written before the special handler is created. The finally block
            // restores false for the other tests.
            MainProgramSide.WriteConfig("true");
            try
            {
                var special = new OverlayHandlerSpecial.ZaldeLinSpecial();
                // This server listens where the special handler, id 2, would send its questions,
                // so any question it sends shows up as a connection.
                using (var server = new NamedPipeServerStream("TABBLES_PIPE_SERVER_OVERLAY2", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                {
                    var asked = server.WaitForConnectionAsync();
                    Assert.False(((IShellIconOverlayIdentifier)special).IsMemberOf(Path.Combine(MainProgramSide.Home, "a.txt"), 0));
                    // No connection within 1 s means no question was sent.
                    Assert.False(asked.Wait(1000));
                }
                using (var client = new NamedPipeClientStream(".", "ZALDELIN_PIPE_SERVER2", PipeDirection.InOut))
                    Assert.Throws<TimeoutException>(() => client.Connect(1000));
            }
            finally
            {
                MainProgramSide.WriteConfig("false");
            }
        }
    }
}
