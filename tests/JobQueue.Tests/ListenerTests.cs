using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using static Tabbles_decl;

/// <summary>JobQueue.exe serving its pipe, with drive E: readable as disk 1234 (volume.c).</summary>
public sealed class Listener : IDisposable
{
    public static readonly string Log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Tabbles", "explorer_file_operations_log.xml");
    readonly Process process;

    public Listener()
    {
        var dir = Path.GetDirectoryName(typeof(Listener).Assembly.Location);
        var si = new ProcessStartInfo("mono", "JobQueue.exe") { WorkingDirectory = dir, UseShellExecute = false };
        si.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(dir, "libvolume.so");
        process = Process.Start(si);
    }

    public void Dispose() { process.Kill(); process.WaitForExit(); }

    /// <summary>
    /// Sends one message and waits until the log's last operation holds files (read as Files
    /// does). Under Mono a client that connects while the one pipe instance is busy can be
    /// dropped, so messages go one at a time.
    /// </summary>
    public static List<XElement> Send(string xml, string files)
    {
        using (var c = new NamedPipeClientStream(".", "TABBLES_PIPE_SERVER_FALLBACK", PipeDirection.InOut))
        {
            c.Connect(20000);
            var b = Encoding.UTF8.GetBytes(xml);
            c.Write(b, 0, b.Length);
        }
        return WaitFor(o => ListenerTests.Files(o.Last()) == files);
    }

    /// <summary>The operations of the log, once done holds for them.</summary>
    static List<XElement> WaitFor(Func<List<XElement>, bool> done)
    {
        for (int i = 0; i < 300; i++, Thread.Sleep(100))
            try { var ops = XDocument.Load(Log).Root.Elements().ToList(); if (done(ops)) return ops; }
            catch (Exception e) when (e is IOException || e is System.Xml.XmlException) { }
        throw new TimeoutException(File.Exists(Log) ? File.ReadAllText(Log) : "no log");
    }
}

public class ListenerTests : IClassFixture<Listener>
{
    /// <summary>The program's reader of the log's file entries.</summary>
    static IEnumerable<fileInDbFormat> Read(XElement op) => (IEnumerable<fileInDbFormat>)Activator.CreateInstance(
        typeof(MiscBeforeDb).Assembly.GetType("MiscBeforeDb+DbPathEntrySequence", true), op.Elements("file"), null, null, null, false, null, 0, null);

    internal static string Files(XElement op) => string.Join(" ", Read(op).Select(f => f.fiDiskId + f.fiPathInDbFormat + (f.fiIsDir ? "/" : "")));

    [Fact]
    public void MoveRenameAndDeleteAreLoggedInDbFormatAndReadBack()
    {
        // F: has no disk id and the second delete was cancelled: both are left out.
        Listener.Send(@"<operation type=""move"" destination=""E:\dest""><file path=""E:\docs\d"" is_dir=""true""/><file path=""F:\x.txt"" is_dir=""false""/></operation>", @"1234\docs\d/");
        Listener.Send(@"<operation type=""rename""><file path=""E:\docs\b.txt"" is_dir=""false"" newName=""c.txt""/></operation>", @"1234\docs\b.txt");
        var ops = Listener.Send(@"<operation type=""delete""><file path=""E:\a.txt"" is_dir=""false"" hResult=""0""/><file path=""E:\k.txt"" is_dir=""false"" hResult=""-2144927744""/></operation>", @"1234\a.txt");
        ops = ops.Skip(ops.Count - 3).ToList();
        Assert.Equal(new[] { "move", "rename", "delete" }, ops.Select(o => (string)o.Attribute("type")));
        Assert.Equal(new[] { @"1234\docs\d/", @"1234\docs\b.txt", @"1234\a.txt" }, ops.Select(Files));
        Assert.Equal(@"\dest", (string)ops[0].Attribute("destination_path_in_db_format"));
        Assert.Equal("c.txt", (string)ops[1].Element("file").Attribute("newName"));
    }

    [Fact]
    public void LogKeepsThe2000NewestOperations()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Listener.Log));
        new XElement("explorer_file_operations_log", Enumerable.Range(0, 2000).Select(i =>
            new XElement("operation", new XAttribute("type", "delete"), new XAttribute("datetime", "old" + i)))).Save(Listener.Log);
        var ops = Listener.Send(@"<operation type=""delete""><file path=""E:\new.txt"" is_dir=""false"" hResult=""0""/></operation>", @"1234\new.txt");
        Assert.Equal(2000, ops.Count);
        Assert.Equal("old1", (string)ops[0].Attribute("datetime"));
    }
}
