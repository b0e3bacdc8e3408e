/*
 * Exercises the shell context-menu handler in process. Open writes the grouped-menu setting to the
 * current user's registry, initializes a new menu with the chosen paths and builds its strip. Show
 * flattens the strip into one string, so whole menus can be compared at once. Make creates files
 * and folders under a menu folder in HOME, and the constructor requires HOME to be a temporary
 * folder because the tests write there. The last test also checks what clicking Tag writes to disk
 * and which window calls it makes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ContextMenu;
using Microsoft.Win32;
using SharpShell.Interop;
using Xunit;

namespace ShellExtensions.Tests
{
    public class ContextMenuTests
    {
        static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        static readonly string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        static string Make(string name, bool folder)
        {
            // All test items live in HOME/menu. A file's parent folder is created first so
            // WriteAllText does not fail on a missing directory, and an existing item is simply
            // reused.
            string p = Path.Combine(Home, "menu", name);
            if (folder) Directory.CreateDirectory(p);
            else { Directory.CreateDirectory(Path.GetDirectoryName(p)); File.WriteAllText(p, "x"); }
            return p;
        }

        public ContextMenuTests()
        {
            Assert.True(Home.StartsWith(Path.GetTempPath()), "run the tests with HOME set to an empty temporary folder");
        }

        static (IContextMenu menu, ContextMenuStrip strip) Open(bool grouped, params string[] paths)
        {
            // The setting is written before the menu is created, so the menu sees this test's
            // value. The tests show that 1 groups the secondary actions under More, while 0 puts
            // every action on the top level.
            using (var key = Registry.CurrentUser.CreateSubKey("Software\\Evretix\\Tabbles\\"))
                key.SetValue("context_menu_grouped2", grouped ? 1 : 0);
            var menu = new TabblesContextMenu();
            ((IShellExtInit)menu).Initialize(paths);
            // The handler is returned along with the strip, because clicking an item goes through
            // InvokeCommand on the handler.
            return (menu, ((IContextMenu)menu).QueryContextMenu());
        }

        /// <summary>Each item as its text, "(off)" when disabled, submenus in brackets.</summary>
        static string Show(ToolStripItem i) =>
            i is ToolStripSeparator ? "----" : i.Text + (i.Enabled ? "" : " (off)") + (i is ToolStripMenuItem m && m.DropDownItems.Count > 0 ? " [" + Show(m.DropDownItems) + "]" : "");
        /// <summary>
        /// Items on one level are joined by " | ". For example, an enabled item A next to a More
        /// whose only item B is disabled becomes "A | More [B (off)]".
        /// </summary>
        static string Show(ToolStripItemCollection items) => string.Join(" | ", items.Cast<ToolStripItem>().Select(Show));

        [Fact]
        public void OneFileGrouped()
        {
            // With one file selected, Locate stays enabled and the delete, rename, paste and move
            // actions sit under More, with a separator before paste.
            Assert.Equal("Tag file | Locate in Tabbles | More [Delete and untag | Rename keeping tags | ---- | Paste here keeping tags (off) | Move keeping tags]",
                Show(Open(true, Make("a.txt", false)).strip.Items));
        }

        [Fact]
        public void NotGroupedPutsEveryActionOnTheTopLevel()
        {
            Assert.Equal("Tag file | Delete and untag | Rename keeping tags | Paste here keeping tags (off) | Move keeping tags | Locate in Tabbles",
                Show(Open(false, Make("a.txt", false)).strip.Items));
        }

        [Theory]
        [InlineData("Tag 2 files", "Locate in Tabbles (off)", "Rename keeping tags (off)", "a.txt", "b.txt")]
        [InlineData("Tag folder", "Locate in Tabbles", "Rename keeping tags", "d1/")]
        [InlineData("Tag 2 folders", "Locate in Tabbles (off)", "Rename keeping tags (off)", "d1/", "d2/")]
        [InlineData("Tag 2 files", "Locate in Tabbles (off)", "Rename keeping tags (off)", "a.txt", "d1/")]
        public void TagTextAndSingleItemActionsFollowTheSelection(string tag, string locate, string rename, params string[] names)
        {
            // A name ending in / becomes a folder with the slash trimmed, so "d1/" makes folder
            // d1; every other name becomes a file.
            var items = Open(true, names.Select(n => Make(n.TrimEnd('/'), n.EndsWith("/"))).ToArray()).strip.Items;
            // According to the cases above, any selection of two items disables Locate and Rename,
            // and a file mixed with a folder is counted as files.
            Assert.Equal(tag, items[0].Text);
            Assert.Equal(locate, Show(items[1]));
            // Rename is the second entry under More in the grouped menu, so it is found by
            // position.
            Assert.Equal(rename, Show(((ToolStripMenuItem)items[2]).DropDownItems[1]));
        }

        [Fact]
        public void ClickingTagWritesTheSelectionToTheMessageFileAndWakesTheQuickTagWindow()
        {
            // The menu only talks to a running process named tabbles, whose window handle is in AppData.
            string exe = Path.Combine(Home, "tabbles");
            // Copying sleep under the name tabbles gives a process of that name that runs for 60
            // s. The finally block kills it.
            File.Copy("/bin/sleep", exe, true);
            var tabbles = Process.Start(exe, "60");
            try
            {
                Directory.CreateDirectory(AppData);
                // The menu reads the target window handle 4242 from this file, and the expected
                // calls below name that same number.
                File.WriteAllText(Path.Combine(AppData, "tabbles_hwnd_quick_link"), "4242\n");
                string calls = Path.Combine(Home, "winapi-calls-" + Guid.NewGuid() + ".txt");
                // WINAPI_CALLS names the file where each window call is recorded as one line. A
                // fresh file name keeps lines from earlier runs out of the comparison.
                Environment.SetEnvironmentVariable("WINAPI_CALLS", calls);
                string a = Make("a.txt", false), d = Make("d1", true);
                var (menu, strip) = Open(true, a, d);

                // 777 is passed as the window handle of the click and comes back as the first line
                // of the message file.
                menu.InvokeCommand(strip.Items[0], new IntPtr(777));

                // The message file holds the handle, then True, then each selected path in the
                // order given.
                Assert.Equal(new[] { "777", "True", a, d }, File.ReadAllLines(Path.Combine(AppData, "tabbles_message2")));
                // The window is shown, brought to the foreground and then posted a message, in
                // exactly that order.
                Assert.Equal(new[] { "ShowWindowAsync 4242 5", "SetForegroundWindow 4242", "PostMessage 4242 32753 0 1" }, File.ReadAllLines(calls));
            }
            finally
            {
                tabbles.Kill();
            }
        }
    }
}
