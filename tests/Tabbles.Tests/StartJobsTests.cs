/*
 * Covers what the start does with the command line. With no running instance, a jump-list word
 * either ends the start or is kept in gCommandLineWord for after the login. With a running
 * instance, here a process named tabbles made from a copy of sleep, the word goes to the message
 * file and to posted messages for the window handle read from tabbles_hwnd_main. The Windows calls
 * are logged to the file named by WINAPI_CALLS. savedLogin is checked with and without a saved
 * login.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.FSharp.Core;
using Xunit;

public class StartJobsTests
{
    /// <summary>
    /// The folder that holds the message file and the window handle file.
    /// </summary>
    static readonly string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

    [Fact]
    public void AJumpListWordOfAFirstStartEndsItOrWaitsForTheLogin()
    {
        Assert.True(Tabbles_logic.manageCommandLineTabblesNotRunning(new[] { "tabbles.exe", "exit" }).IsTsrExit);
        Assert.True(Tabbles_logic.manageCommandLineTabblesNotRunning(new[] { "tabbles.exe", "recently_tagged" }).IsTsrStart);
        // The word is kept so it can act after the login.
        Assert.Equal("recently_tagged", Tabbles_logic.gCommandLineWord);
        // The start opens the main window itself: a second one would be opened after the login.
        Assert.True(Tabbles_logic.manageCommandLineTabblesNotRunning(new[] { "tabbles.exe", "open_new_window" }).IsTsrStart);
        // open_new_window clears the stored word instead.
        Assert.Null(Tabbles_logic.gCommandLineWord);
    }

    [Fact]
    public void AJumpListWordGoesToTheHiddenWindowOfTheRunningInstance()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        string exe = Path.Combine(dir, "tabbles");
        // A copy of sleep gives a process named tabbles that runs for 60 seconds.
        File.Copy("/bin/sleep", exe, true);
        var tabbles = Process.Start(exe, "60");
        try
        {
            Directory.CreateDirectory(AppData);
            // The handle that the posted messages are addressed to.
            File.WriteAllText(Path.Combine(AppData, "tabbles_hwnd_main"), "4242\n");
            string calls = Path.Combine(dir, "winapi-calls.txt");
            Environment.SetEnvironmentVariable("WINAPI_CALLS", calls);

            // A start with no word is a start of its own.
            Assert.False(Tabbles_logic.manageCommandLineTabblesRunning(new[] { "tabbles.exe" }));
            Assert.True(Tabbles_logic.manageCommandLineTabblesRunning(new[] { "tabbles.exe", "quick_open" }));
            // The message file holds 0 and then the word.
            Assert.Equal(new[] { "0", "quick_open" }, File.ReadAllLines(Path.Combine(AppData, "tabbles_message2")));
            Assert.True(Tabbles_logic.manageCommandLineTabblesRunning(new[] { "tabbles.exe", "exit" }));
            // Each word brings the window to the front and then posts a message whose code depends
            // on the word: quick_open and exit give different codes.
            Assert.Equal(new[] { "SetForegroundWindow 4242", "PostMessage 4242 32754 0 1", "SetForegroundWindow 4242", "PostMessage 4242 32752 0 1" }, File.ReadAllLines(calls));
        }
        finally
        {
            // Killed even when an assertion fails, so the process does not outlive the test.
            tabbles.Kill();
        }
    }

    [Fact]
    public void TheSavedLoginIsTriedOnTheSavedConnectionAndWithoutOneTheWindowAsks()
    {
        configFile.gLogin = null;
        var none = Tabbles_logic.savedLogin();
        // With no saved login, the username is empty and the result is UserCanceled, so the login
        // window is left to ask.
        Assert.Equal("", none.Item1.username);
        Assert.Same(Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>>.UserCanceled, none.Item2);

        configFile.gLogin = FSharpOption<Misc.usernamePass>.Some(new Misc.usernamePass("ann", "secret"));
        // The unknown keyword makes the connection string unusable, so the saved login is tried
        // and fails.
        configFile.gConnectionString = FSharpOption<string>.Some("No Such Keyword=1");
        try
        {
            var saved = Tabbles_logic.savedLogin();
            Assert.Equal("ann", saved.Item1.username);
            Assert.Equal("secret", saved.Item1.pass);
            // The database could not be asked: LoginAndContinue reports it and opens the window.
            var tried = Assert.IsType<Misc.maybeUserCanceled<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>>.UserDidNotCancel>(saved.Item2);
            Assert.IsType<Misc.ccNoRetryResult<dbFunctionsWithTransactions.authResult>.CcnrException>(tried.Item);
        }
        finally
        {
            // Clears the shared config so later tests start without a login.
            configFile.gLogin = null;
            configFile.gConnectionString = null;
        }
    }
}
