/*
 * Adds a SharpShell context menu to Explorer for any file or folder, so the selection can be
 * handed to a separately running application. CanShowMenu always lets the menu appear and, once
 * per process, logs and sends an initialization report. CreateMenu builds the items from the
 * selection count, whether every selected path is a folder, a registry grouping flag and the
 * clipboard contents. A click writes a request file in AppData holding the Explorer window handle,
 * a command and the selected paths, then reads the target window handle from another AppData file
 * and posts a custom message to it. Errors go to a log file under Documents\Tabbles and to
 * CrashReportFsharp.
 */
namespace ContextMenu
{
  using System;
  using System.Collections.Specialized;
  using System.Diagnostics;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using Microsoft.Win32;
  using SharpShell.Attributes;
  using SharpShell.SharpContextMenu;
  using Microsoft.FSharp.Core;

  public static class Utils
  {
    /// <summary>
    /// Runs f and returns its result; if f throws anything, the exception goes to onException and
    /// its return value is used instead, so the caller always gets a value.
    /// </summary>
    public static R computeSafe<R>(Func<Exception, R> onException, Func<R> f)
    {
      try
      {
        return f();
      }
      catch (Exception exc)
      {
        return onException(exc);
      }
    }
  } 

  /// <summary>
  /// Registers the handler for every file type and for directories.
  /// </summary>
  [ComVisible(true)]
  [COMServerAssociation(AssociationType.AllFiles)]
  [COMServerAssociation(AssociationType.Directory)]
  public class TabblesContextMenu : SharpContextMenu 
  {
    /// <summary>
    /// Each entry is the local time, the text and an extra newline, so entries are separated by a
    /// blank line. Any failure, including creating the folder, is swallowed, so logging never
    /// throws to the caller.
    /// </summary>
    public static void log(string txt)
    {
      try
      {
        string logpathname = getLogFilePath();
        using (StreamWriter w = File.AppendText(logpathname))
        {
          w.WriteLine(DateTime.Now.ToString() + ": " + txt + Environment.NewLine);
        }
      }
      catch { }
    }

    /// <summary>
    /// Builds the path "Tabbles" under the user's Documents folder without creating it.
    /// </summary>
    public static string getTabblesFolder()
    {
      string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      string d = Path.Combine(documentsPath, "Tabbles");
      return d;
    }

    /// <summary>
    /// Creates the folder on every call; CreateDirectory does nothing if it already exists.
    /// </summary>
    static string getLogFilePath()
    {
      string d = getTabblesFolder();
      Directory.CreateDirectory(d);
      string f = Path.Combine(d, "log_context_menu.txt");
      return f;
    }

    /// <summary>
    /// Static, so it is shared by every instance loaded in the process and the initialization
    /// report is sent once per process.
    /// </summary>
    static bool mFirstTime = true;
    static string nl = Environment.NewLine + Environment.NewLine;

    protected override bool CanShowMenu()
    {
      try
      {
        if (mFirstTime)
        {
          // Cleared before reporting, so a report that throws is not retried on every right-click.
          mFirstTime = false;
          CrashReportFsharp.sendNonCrashReport(logError, preamboloEmail_safe() + "context menu initialized", "Context menu initialized");
          log("_________________________________________");
          log("Context menu initialized");
        }
      }
      catch (Exception exc)
      {
        log("error in canShowMenu: " + CrashReportFsharp.stringOfException(exc));
      }
      // True in every case, including after an error, so the menu is offered for any selection.
      return true;
    }

    /// <summary>
    /// Replaces null with the marker "-null-", so report text never shows an empty gap.
    /// </summary>
    static string emptyStringOfNull(string s)
    {
      return s == null ? "-null-": s;
    }

    public static string AssemblyVer_safe()
    {
      try
      {
        return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
      }
      catch (Exception e)
      {
        // On failure, the exception type and message take the place of the version number in the
        // report preamble.
        return " Error in assembly ver: " + e.GetType().ToString() + " --- " + e.Message + nl;
      }
    }

    /// <summary>
    /// Header put in front of every report: user, machine and assembly version, ending with a blank
    /// line.
    /// </summary>
    public static string preamboloEmail_safe()
    {
      try
      {
        return 
          "context-menu handler: username = " + emptyStringOfNull(System.Environment.UserName) +
          ", machine = " + emptyStringOfNull(System.Environment.MachineName) +
          ", ver = " + AssemblyVer_safe() + nl;
      }
      catch { return "errore in preambolo context-menu" + nl; }
    }

    /// <summary>
    /// A do-nothing F# function handed to CrashReportFsharp as its logger, so those calls write
    /// nothing through it.
    /// </summary>
    FSharpFunc<string, Unit> logError = FuncConvert.ToFSharpFunc(new Action<string>(a => { }));

    protected override ContextMenuStrip CreateMenu()
    {
      try
      {
        ContextMenuStrip menu = new ContextMenuStrip();

        // Starts true and is cleared by any selected path that is not an existing directory; with
        // an empty selection it stays true.
        bool everythingIsAFolder = true;
        int n = this.SelectedItemPaths.Count();

        // Reads the grouping flag; a missing value defaults to 1 (grouped). CreateSubKey creates
        // the key if it is absent. If the read or the conversion throws, the error is reported and
        // the grouped layout is used.
        var groupedMenu = Utils.computeSafe<bool>(ecc =>
          {
            string txt = "error in reading registry for grouped menu: " + CrashReportFsharp.stringOfException(ecc);
            CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + txt);
            return true;
          }
          ,
           delegate()
           {
             using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Evretix\\Tabbles\\"))
             {
               object x = key.GetValue("context_menu_grouped2", 1 /* 1=grouped, 0=standard */);
               int x2 = Convert.ToInt32(x);
               return x2 == 1;
             }
           }
        );
       foreach (string d in this.SelectedItemPaths)
        {
          if (!Directory.Exists(d))
          {
            everythingIsAFolder = false;
          }
        }

        string tabText = "";

        // A single item gets the singular label. Any other count, including zero, gets the plural
        // label with "(N)" replaced by the count, e.g. three files give tagFiles with "(N)" → "3".
        // The invariant culture keeps the digits unlocalized.
        if (n == 1)
        {
          if (everythingIsAFolder)
          {
            tabText = Strings.tagFolder;
          }
          else
          {
            tabText = Strings.tagFile;
          }
        }
        else
        {
          string ns = n.ToString(CultureInfo.InvariantCulture);
          if (everythingIsAFolder)
          {
            tabText = Strings.tagFolders.Replace("(N)", ns);
          }
          else
          {
            tabText = Strings.tagFiles.Replace("(N)", ns);
          }
        }

        ToolStripMenuItem tag = new ToolStripMenuItem 
        {  
          Text = tabText,
          Image = Icons.tag_16x16
        };
        // The Explorer window handle is read when the item is clicked, not when the menu is built.
        tag.Click += (sender, e) => SendMessageToTabblesWhichActivatesQuickTagWindow(true, this.CurrentInvokeCommandInfo.WindowHandle);
        menu.Items.Add(tag);

        ToolStripMenuItem more = new ToolStripMenuItem
        {
          Text = Strings.more,
          Image = Icons.more_16x16
        };

        ToolStripMenuItem del = new ToolStripMenuItem
        {
          Text = Strings.deleteAndUntag2,
          Image = Icons.delete_16x16
        };
        del.Click += (sender, e) => SendMessageToTabblesWhichActivatesMainTabblesWindow(this.CurrentInvokeCommandInfo.WindowHandle, TabblesContextMenu.Command.DeleteAndUntag);
        // Grouped layout puts Delete inside the "more" submenu; the standard layout puts it at the
        // top level.
        if (groupedMenu)
        {
          more.DropDownItems.Add(del);
        }
        else
        {
          menu.Items.Add(del);
        }

        ToolStripMenuItem ren = new ToolStripMenuItem
        {
          Text = Strings.renameKeepingTags2,
          Image = Icons.rename_16x16,
          Enabled = n == 1
        };
        ren.Click += (sender, e) => SendMessageToTabblesWhichActivatesMainTabblesWindow(this.CurrentInvokeCommandInfo.WindowHandle, TabblesContextMenu.Command.RenameAndPreserveTags);
        if (groupedMenu)
        {
          more.DropDownItems.Add(ren);
        }
        else
        {
          menu.Items.Add(ren);
        }
        // Always added to the submenu; in the standard layout "more" is never attached, so the
        // separator is not shown.
        more.DropDownItems.Add(new ToolStripSeparator()); // ----------------

        ToolStripMenuItem paste = new ToolStripMenuItem
        {
          Text = Strings.pasteFilesHereAndPreserveTags2,
          Image = Icons.paste_16x16
        };

        bool clipboardHasFilesToPaste = false;
        // Clipboard errors are ignored and leave Paste disabled.
        try
        {
          StringCollection clipboardList = System.Windows.Forms.Clipboard.GetFileDropList();
          if (clipboardList.Count > 0)
          {
            clipboardHasFilesToPaste = true;
          }
        }
        catch { }

        // Enabled only for exactly one folder with files on the clipboard, e.g. one folder plus
        // two copied files enables it, while two selected folders disable it.
        paste.Enabled = ((n == 1) && everythingIsAFolder && clipboardHasFilesToPaste);
        paste.Click += (sender, e) => SendMessageToTabblesWhichActivatesMainTabblesWindow(this.CurrentInvokeCommandInfo.WindowHandle, TabblesContextMenu.Command.PasteFilesHereAndPreserveTags);
        if (groupedMenu)
        {
          more.DropDownItems.Add(paste);
        }
        else
        {
          menu.Items.Add(paste);
        }

        ToolStripMenuItem move = new ToolStripMenuItem
        {
          Text = Strings.moveKeepingTags2,
          Image = Icons.move_16x16
        };
        move.Click += (sender, e) => SendMessageToTabblesWhichActivatesMainTabblesWindow(this.CurrentInvokeCommandInfo.WindowHandle, TabblesContextMenu.Command.MoveAndPreserveTags);
        if (groupedMenu)
        {
          more.DropDownItems.Add(move);
        }
        else
        {
          menu.Items.Add(move);
        }

        // Locate is always top-level, regardless of the grouping flag.
        ToolStripMenuItem locate = new ToolStripMenuItem
        {
          Text = Strings.locate,
          Image = Icons.open_16x16,
          Enabled = n == 1
        };
        locate.Click += (sender, e) => SendMessageToTabblesWhichActivatesMainTabblesWindow(this.CurrentInvokeCommandInfo.WindowHandle, TabblesContextMenu.Command.LocateInTabbles);
        menu.Items.Add(locate);

        // In the grouped layout "more" is appended last, after Locate.
        if (groupedMenu)
        {
          menu.Items.Add(more);
        }

        return menu;
      }
      catch (Exception exc)
      {
        string txt = "error in CreateMenu: " + CrashReportFsharp.stringOfException(exc);
        CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + txt);
        log(txt);
        // On any error Explorer gets an empty menu instead of an exception.
        return new ContextMenuStrip();
      }
    }

    /// <summary>
    /// Each value is written to the request file as a digit code from 1 to 6 in
    /// SendMessageToTabblesWhichActivatesMainTabblesWindow.
    /// </summary>
    private enum Command
    {
      LocateInTabbles, 
      OpenDirInTabbles,
      RenameAndPreserveTags,
      DeleteAndUntag,
      MoveAndPreserveTags,
      PasteFilesHereAndPreserveTags
    };

    /// <summary>
    /// Quick-tag request: checks for a process named "tabbles", then reads the target window handle
    /// as a decimal number from the first line of tabbles_hwnd_quick_link. It writes
    /// tabbles_message2 with the Explorer handle, categ as "True" or "False", then one selected
    /// path per line, and finally shows and focuses the window and posts message 32753.
    /// </summary>
    private bool SendMessageToTabblesWhichActivatesQuickTagWindow(bool categ, IntPtr explorerHwnd)
    {
      try
      {
        Process[] processes = Process.GetProcessesByName("tabbles");
        if (processes.Length == 0)
        {
          System.Windows.Forms.MessageBox.Show(Strings.tabbles_not_running, Strings.tabnr, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
          string f = Path.Combine(appData, "tabbles_hwnd_quick_link");
          FileStream stream = File.OpenRead(f);
          StreamReader reader = new StreamReader(stream);
          string line = reader.ReadLine();
          // A non-numeric or missing line throws here and is handled by the general catch below,
          // not by the not-running message.
          Int32 n = Int32.Parse(line);
          reader.Close();
          stream.Close();

          string f2 = Path.Combine(appData, "tabbles_message2");
          // FileMode.Create truncates the file, so each click replaces the previous request.
          FileStream outStream = File.Open(f2, FileMode.Create);
          StreamWriter writer = new StreamWriter(outStream);
          writer.WriteLine(explorerHwnd.ToString());
          writer.WriteLine(categ.ToString());
          foreach (string s in this.SelectedItemPaths)
          {
            writer.WriteLine(s);
          }
          // The request file is closed, and so flushed, before the message is posted.
          writer.Close();
          outStream.Close();

          IntPtr h = new IntPtr(n);
          NativeMethods.ShowWindowAsync(h, 5); //SW_Show (non "SW_ShowNormal", che provoca lo scatto/zoom della finestra)
          NativeMethods.SetForegroundWindow(h);
          // Posted without waiting; the return value is not checked.
          NativeMethods.PostMessage(h, 32753, 0, 1);
        }
      }
      catch (FileNotFoundException)
      {
        // A missing handle file is treated the same as the application not running.
        System.Windows.Forms.MessageBox.Show(Strings.tabbles_not_running, Strings.tabnr, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      catch (Exception exc)
      {
        string txt = "error in SendMessageToTabblesWhichActivatesQuickTagWindow: " + CrashReportFsharp.stringOfException(exc);
        log(txt);
        CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + txt);
      }
      // Returns true in every case; the click handlers discard the result.
      return true;
    }

    /// <summary>
    /// Same protocol as the quick-tag request, with these differences: the handle comes from
    /// tabbles_hwnd_main, the second line is the command digit, the window is not shown first, and
    /// message 32754 is posted.
    /// </summary>
    private bool SendMessageToTabblesWhichActivatesMainTabblesWindow(IntPtr explorerHwnd, Command cmd)
    {
      try
      {
        Process[] processes = Process.GetProcessesByName("tabbles");
        if (processes.Length == 0)
        {
          System.Windows.Forms.MessageBox.Show(Strings.tabbles_not_running, Strings.tabnr, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
          string f = Path.Combine(appData, "tabbles_hwnd_main");
          FileStream stream = System.IO.File.OpenRead(f);
          StreamReader reader = new StreamReader(stream);
          string line = reader.ReadLine();
          Int32 n = Int32.Parse(line);
          reader.Close();
          stream.Close();

          string f2 = Path.Combine(appData, "tabbles_message2");
          FileStream outStream = File.Open(f2, FileMode.Create);
          StreamWriter writer = new StreamWriter(outStream); 
          writer.WriteLine(explorerHwnd.ToString());
          // Maps the command to its digit, e.g. DeleteAndUntag writes "3" and LocateInTabbles
          // writes "1".
          if (cmd == Command.LocateInTabbles)
          {
            writer.WriteLine("1");
          }
          else if (cmd == Command.OpenDirInTabbles)
          {
            writer.WriteLine("2");
          }
          else if (cmd == Command.DeleteAndUntag)
          {
            writer.WriteLine("3");
          }
          else if (cmd == Command.MoveAndPreserveTags)
          {
            writer.WriteLine("4");
          }
          else if (cmd == Command.RenameAndPreserveTags)
          {
            writer.WriteLine("5");
          }
          else if (cmd == Command.PasteFilesHereAndPreserveTags)
          {
            writer.WriteLine("6");
          }
          // Paths follow the command line, one per line, in selection order.
          foreach (string s in this.SelectedItemPaths) 
          {
            writer.WriteLine(s);
          }
          writer.Close();
          outStream.Close();

          IntPtr h = new IntPtr(n);
          NativeMethods.SetForegroundWindow(h);
          NativeMethods.PostMessage(h, 32754, 0, 1);
        }
      }
      catch (FileNotFoundException)
      {
        // No handle file means the application is reported as not running.
        System.Windows.Forms.MessageBox.Show(Strings.tabbles_not_running,Strings.tabnr, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      catch (Exception exc)
      {
        string txt = "error in SendMessageToTabblesWhichActivatesMainTabblesWindow: " + CrashReportFsharp.stringOfException(exc);
        CrashReportFsharp.sendSilentCrashIfEnoughTimePassed2(logError, preamboloEmail_safe() + txt);
        log(txt);
      }
      return true;
    }
  }
}
