using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using static Tabbles_decl;

public static partial class Tabbles_logic
{
    /// <summary>The words that the tasks of the jump list (mainRec.JumpListSetup) start tabbles.exe with.</summary>
    static readonly string[] jumpListWords = { "open_new_window", "quick_open", "recently_tagged", "exit" };

    /// <summary>The word of a first start that waits for the user (quick_open, recently_tagged); null for none.</summary>
    internal static string gCommandLineWord;

    [DllImport("user32.dll")]
    static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// The command line when tabbles already runs: a word of the jump list goes to the running
    /// instance's hidden window, whose handle is in %APPDATA%\tabbles_hwnd_main, as the context menu
    /// sends its commands: exit as the close message of the installer (32752), any other word as
    /// the command of %APPDATA%\tabbles_message2 with message 32754. True when the word was handed
    /// on and this start ends; false with no word or no other process named tabbles.
    /// </summary>
    public static bool manageCommandLineTabblesRunning(IEnumerable<string> commandLineArgs)
    {
        var word = commandLineArgs.FirstOrDefault(a => jumpListWords.Contains(a));
        var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        var hwndFile = Path.Combine(appData, "tabbles_hwnd_main");
        var self = Process.GetCurrentProcess().Id;
        if (word == null || !File.Exists(hwndFile) || !Process.GetProcessesByName("tabbles").Any(p => p.Id != self))
        {
            return false;
        }
        var h = int.Parse(File.ReadAllLines(hwndFile)[0]);
        if (word != "exit")
        {
            // No Explorer window asks: the first line holds none.
            File.WriteAllLines(Path.Combine(appData, "tabbles_message2"), new[] { "0", word });
        }
        MiscAfterDb2.SetForegroundWindow(h);
        PostMessage(new IntPtr(h), word == "exit" ? 32752 : 32754, IntPtr.Zero, new IntPtr(1));
        return true;
    }

    /// <summary>
    /// Does what a word of the jump list asks in the running program, as the File and tray menus
    /// do: a new file panel, the quick-open dialog, the recently tagged files. False for any other
    /// word.
    /// </summary>
    internal static bool runCommandLineWord(string word, userData uid)
    {
        switch (word)
        {
            case "open_new_window":
                mainRec.openNewWindow();
                return true;
            case "quick_open":
                new QuickOpenMenuClickHandler(uid).Invoke(null, null);
                return true;
            case "recently_tagged":
                new ShowAndActivateMainWindow().Invoke(null, null);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// The login saved at the last exit (saveDbBlocking), for the start: the name and password the
    /// login window shows, and the database's answer for them on the saved connection. With no
    /// saved user (or after "log in as a different user") the fields are empty and the answer is
    /// UserCanceled, so the login window asks.
    /// </summary>
    internal static Tuple<Misc.usernamePass, Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>>> savedLogin()
    {
        var login = configFile.gLogin;
        if (login == null)
        {
            return Tuple.Create(new Misc.usernamePass("", ""), Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>>.UserCanceled);
        }
        return Tuple.Create(login.Value, Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>>.NewUserDidNotCancel(
            dbFunctionsWithTransactions.getUserIdOfUserDataNoRetry(login.Value.username, login.Value.pass)));
    }
}
