// Does Explorer's part for the shell extensions, as the shell would through SharpShell:
//   explorer-host overlay PATH...              asks both overlay handlers about each path and prints
//                                              the answers and what they send to the main program's pipes
//   explorer-host menu [--click TEXT] PATH...  builds the context menu for the selected paths, prints
//                                              its items and clicks the one whose text is TEXT
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SharpShell.Interop;

static class Program
{
    /// <summary>The extension classes of an assembly, created as the shell creates them.</summary>
    static IEnumerable<T> Load<T>(string assembly) =>
        Assembly.Load(assembly).GetTypes().Where(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract)
            .Select(t => (T)Activator.CreateInstance(t, true));

    static int Main(string[] args)
    {
        if (args.Length >= 2 && args[0] == "overlay")
        {
            var paths = args.Skip(1).ToList();
            var handlers = Load<IShellIconOverlayIdentifier>("ZaldeLin").Concat(Load<IShellIconOverlayIdentifier>("OverlayHandlerSpecial")).ToList();
            int received = 0;
            for (int id = 1; id <= 2; id++)
            {
                string name = "TABBLES_PIPE_SERVER_OVERLAY" + id;
                // The next instance is made before the last one closes, so no client is turned away.
                var server = new NamedPipeServerStream(name, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                new Thread(() =>
                {
                    while (true)
                    {
                        server.WaitForConnection();
                        var next = new NamedPipeServerStream(name, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                        Console.WriteLine(name + " <- " + new StreamReader(server).ReadToEnd().Trim());
                        Interlocked.Increment(ref received);
                        server.Dispose();
                        server = next;
                    }
                }) { IsBackground = true }.Start();
            }
            foreach (var h in handlers)
            {
                var icon = h.GetOverlayInfo();
                Console.WriteLine(h.GetType().FullName + ": priority " + h.GetPriority() + ", icon " + icon.Width + "x" + icon.Height);
            }
            foreach (var path in paths)
                foreach (var h in handlers)
                    Console.WriteLine(h.GetType().FullName + " " + path + ": " + (h.IsMemberOf(path, (FILE_ATTRIBUTE)(File.Exists(path) || Directory.Exists(path) ? File.GetAttributes(path) : FileAttributes.Normal)) ? "overlay" : "no overlay"));
            for (int i = 0; i < 50 && received < paths.Count * handlers.Count; i++)
                Thread.Sleep(100);
            return 0;
        }
        if (args.Length >= 2 && args[0] == "menu")
        {
            string click = args[1] == "--click" && args.Length >= 4 ? args[2] : null;
            var menu = Load<IContextMenu>("ContextMenu").Single();
            ((IShellExtInit)menu).Initialize(args.Skip(click == null ? 1 : 3).ToList());
            var strip = menu.QueryContextMenu();
            ToolStripItem clicked = null;
            Action<ToolStripItemCollection, string> print = null;
            print = (items, indent) =>
            {
                foreach (ToolStripItem item in items)
                {
                    Console.WriteLine(indent + (item is ToolStripSeparator ? "----" : item.Text + (item.Enabled ? "" : " (disabled)")));
                    if (item.Text == click) clicked = item;
                    if (item is ToolStripMenuItem m) print(m.DropDownItems, indent + "    ");
                }
            };
            if (strip != null) print(strip.Items, "");
            if (click != null)
            {
                if (clicked == null) { Console.WriteLine("no item \"" + click + "\""); return 1; }
                Console.WriteLine("click " + click);
                menu.InvokeCommand(clicked, IntPtr.Zero);
            }
            return 0;
        }
        Console.WriteLine("usage: explorer-host overlay PATH... | explorer-host menu [--click TEXT] PATH...");
        return 2;
    }
}
