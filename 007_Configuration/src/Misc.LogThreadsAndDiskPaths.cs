using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using App.Configuration;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

/// <summary>
/// Threads, the log, the program's folder, the logged-in user and the conversion between full
/// paths and the database's disk id + path.
/// </summary>
public static partial class Misc
{
    // ---- the program's folder and the log ----

    /// <summary>The program's folder in the user's Documents: the log lives here, the config file in its Config folder.</summary>
    internal static string g_tabbles_dir
    {
        get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Tabbles"); }
    }

    public static string g_config_dir { get { return Path.Combine(g_tabbles_dir, "Config"); } }

    public static void create_tabble_dirs()
    {
        Directory.CreateDirectory(g_tabbles_dir);
        Directory.CreateDirectory(g_config_dir);
    }

    internal static string logFilePath { get { return Path.Combine(g_tabbles_dir, "log.txt"); } }

    private static readonly object logLock = new object();

    /// <summary>The log: printDisp appends a timestamped line to log.txt and echoes it to the debugger.</summary>
    public static class myLog
    {
        public static readonly FSharpFunc<string, Unit> printDisp = FSharpFunc<string, Unit>.FromConverter(s =>
        {
            Debug.WriteLine(s);
            try
            {
                lock (logLock)
                {
                    Directory.CreateDirectory(g_tabbles_dir);
                    File.AppendAllText(logFilePath, DateTime.Now.ToString(CultureInfo.InvariantCulture) + " [" + Thread.CurrentThread.ManagedThreadId + "] " + s + Environment.NewLine);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return null;
        });
    }

    /// <summary>Keeps the log under 5 MB: when larger, only its last megabyte is kept.</summary>
    [Serializable]
    internal class TruncateLogAction : FSharpFunc<Unit, Unit>
    {
        public override Unit Invoke(Unit unitVar0)
        {
            lock (logLock)
            {
                var fi = new FileInfo(logFilePath);
                if (fi.Exists && fi.Length > 5 * 1024 * 1024)
                {
                    byte[] all = File.ReadAllBytes(logFilePath);
                    int keep = 1024 * 1024;
                    File.WriteAllBytes(logFilePath, all.Skip(all.Length - keep).ToArray());
                }
            }
            return null;
        }
    }

    [Serializable]
    internal class HistoryUpdater : FSharpFunc<Unit, Unit>
    {
        public formulaWithData fkd;
        public DateTime n;
        internal HistoryUpdater(formulaWithData fkd, DateTime n) { this.fkd = fkd; this.n = n; }
        public override Unit Invoke(Unit unitVar0)
        {
            visitedLocationsHistory[formulaOfFormulaWithData(fkd)] = new historyData(fkd, n);
            return null;
        }
    }

    /// <summary>A visited location and when it was last visited.</summary>
    [Serializable]
    public sealed class historyData
    {
        public readonly formulaWithData hdFormula;
        public readonly DateTime hdLastVisited;
        public historyData(formulaWithData hdFormula, DateTime hdLastVisited) { this.hdFormula = hdFormula; this.hdLastVisited = hdLastVisited; }
    }

    /// <summary>
    /// Writes the exception to the log and shows it in the crash window on the GUI thread. The
    /// program stays alive.
    /// </summary>
    public static void showCrashDialog(Exception exc, FSharpOption<string> additionalInfo, string prefix)
    {
        string text = prefix + create_message_of_exception(exc, "", 0) + (additionalInfo != null ? Environment.NewLine + additionalInfo.Value : "");
        myLog.printDisp.Invoke("CRASH: " + text);
        try
        {
            RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                var w = new BelmeVan.wnd_crash();
                w.txt.Text = text;
                w.Show();
                return null;
            }));
        }
        catch (Exception e2)
        {
            myLog.printDisp.Invoke("cannot show crash dialog: " + e2.Message);
        }
    }

    /// <summary>Runs f; an exception is written to the log as a crash report tagged with id and handed to onExc.</summary>
    public static void ifCrashSendCrashReportAndStayAlive(FSharpFunc<Exception, Unit> onExc, string id, FSharpFunc<Unit, Unit> f)
    {
        try
        {
            f.Invoke(null);
        }
        catch (Exception exc)
        {
            myLog.printDisp.Invoke("crash report (" + id + "): " + create_message_of_exception(exc, "", 0));
            onExc.Invoke(exc);
        }
    }

    // ---- threads ----

    /// <summary>Worker threads that are waiting on the GUI thread; a worker may call Dispatcher.Invoke only when its flag is true.</summary>
    internal static readonly ConcurrentDictionary<Thread, bool> gThreadCanCallDispatcherInvoke = new ConcurrentDictionary<Thread, bool>();

    private static readonly FSharpFunc<Unit, Unit> ignoreUnit = FSharpFunc<Unit, Unit>.FromConverter(_ => null);

    /// <summary>Runs f on a pool thread; from a background thread it runs f inline.</summary>
    public static FSharpFunc<FSharpFunc<Unit, Unit>, Unit> execInThread { get; } = FSharpFunc<FSharpFunc<Unit, Unit>, Unit>.FromConverter(f =>
    {
        computeInThreadNonBlocking(ignoreUnit, f);
        return null;
    });

    /// <summary>Always starts a new task for f, even from a background thread.</summary>
    public static FSharpFunc<FSharpFunc<Unit, Unit>, Unit> execInThreadForceNewThread { get; } = FSharpFunc<FSharpFunc<Unit, Unit>, Unit>.FromConverter(f =>
    {
        new Task(() => RunInThreadWithCulture(ignoreUnit, f)).Start();
        return null;
    });

    /// <summary>
    /// Starts f on a new task with its own cancellation source, then hands the task and the source
    /// to onStarted, which can cancel and wait for an earlier one.
    /// </summary>
    public static void execInThreadForceNewThread2(FSharpFunc<Task, FSharpFunc<CancellationTokenSource, Unit>> onStarted, FSharpFunc<CancellationToken, Unit> f)
    {
        var canc = new CancellationTokenSource();
        var th = new Task(() => RunInThreadWithCulture(ignoreUnit, FSharpFunc<Unit, Unit>.FromConverter(_ => f.Invoke(canc.Token))), canc.Token);
        th.Start();
        FSharpFunc<Task, CancellationTokenSource>.InvokeFast(onStarted, th, canc);
    }

    /// <summary>
    /// New task for f; a long one gets its own thread. When f may not crash the program, its
    /// exception is only logged.
    /// </summary>
    public static void execInThreadForceNewThreadDur(canCrashOrNot canCrash, threadDuration dur, FSharpFunc<Unit, Unit> f)
    {
        var opt = dur.Tag == threadDuration.Long.Tag ? TaskCreationOptions.LongRunning : TaskCreationOptions.None;
        Task.Factory.StartNew(() =>
        {
            if (canCrash.Equals(canCrashOrNot.CanCrash))
                RunInThreadWithCulture(ignoreUnit, f);
            else
                try { f.Invoke(null); }
                catch (Exception exc) { myLog.printDisp.Invoke("thread crashed: " + create_message_of_exception(exc, "", 0)); }
        }, CancellationToken.None, opt, TaskScheduler.Default);
    }

    public static void execInThreadBlocking_deadlockIfFuncCallsGuiOrDb(FSharpFunc<Unit, Unit> f)
    {
        computeInThreadBlocking_deadlockIfFuncCallsGuiOrDb(f);
    }

    private static readonly ManualResetEvent awakeSmoothScroll = new ManualResetEvent(false);

    /// <summary>The smooth-scroll thread waits on these; they are signaled while a scroll state is set.</summary>
    public static WaitHandle[] gAwakeThreadSmoothScroll { get; } = new WaitHandle[] { awakeSmoothScroll };

    /// <summary>Setting a scroll state wakes the smooth-scroll thread; Sss_none puts it back to sleep.</summary>
    public static smooth_scroll_state g_smooth_scroll_state
    {
        get { return SharedState.ScrollState ?? smooth_scroll_state.Sss_none; }
        set
        {
            SharedState.ScrollState = value;
            if (value.Tag == 0) awakeSmoothScroll.Reset(); else awakeSmoothScroll.Set();
        }
    }

    // ---- language, user, shutdown ----

    /// <summary>The UI language (a culture name); saved in the config file as g_lang.</summary>
    public static string g_lang = CultureInfo.CurrentUICulture.Name.Length > 0 ? CultureInfo.CurrentUICulture.Name : "en";

    /// <summary>The logged-in user, set at login.</summary>
    public static userData gUid2;

    public static userData getUid()
    {
        return gUid2 ?? fail2<userData>("no user logged in");
    }

    public static int getUidi()
    {
        return getUid().udUid;
    }

    /// <summary>A stored procedure's noAuth output: anything but 0 means the user name or password no longer match.</summary>
    public static void failIfNoAuth(int? noAuth)
    {
        if (noAuth.HasValue && noAuth.Value != 0)
            fail2<Unit>("not authorized: wrong user name or password");
    }

    public static bool g_close_for_real = false;

    public static System.Windows.Forms.NotifyIcon gTrayIcon
    {
        get { return SharedState.TrayIcon; }
        set { SharedState.TrayIcon = value; }
    }

    /// <summary>Closes the program, on the GUI thread; RosRestart starts it again first.</summary>
    public static void shutdown2(restartOrShutdown ros, bool closeWindows)
    {
        myLog.printDisp.Invoke("shutdown2: " + (ros.Equals(restartOrShutdown.RosRestart) ? "restart" : "shutdown"));
        RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
        {
            g_close_for_real = true;
            if (closeWindows)
                foreach (var fp in g_fps.ToArray()) fp.Close();
            if (ros.Equals(restartOrShutdown.RosRestart))
                Process.Start(Assembly.GetEntryAssembly().Location);
            System.Windows.Application.Current.Shutdown();
            return null;
        }));
    }

    public static string code_version()
    {
        return Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }

    // ---- disk ids and paths in the database's format ----

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize, out uint volumeSerialNumber, out uint maximumComponentLength, out uint fileSystemFlags, StringBuilder fileSystemNameBuffer, int nFileSystemNameSize);

    /// <summary>
    /// The disk id of a drive letter ("E") is the volume serial number of its root, in decimal; a
    /// drive whose serial cannot be read has none.
    /// </summary>
    internal static FSharpOption<diskIdAndPrefixToAdd> getDiskIdAndPrefixOfDriveLetterUncached(string driveLetter)
    {
        try
        {
            uint serial, maxLen, flags;
            if (GetVolumeInformation(driveLetter + ":\\", null, 0, out serial, out maxLen, out flags, null, 0))
                return FSharpOption<diskIdAndPrefixToAdd>.Some(new diskIdAndPrefixToAdd(serial.ToString(CultureInfo.InvariantCulture), null));
            myLog.printDisp.Invoke("cannot read the volume serial of drive " + driveLetter + ": error " + Marshal.GetLastWin32Error());
            return null;
        }
        catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
        {
            return null;
        }
    }

    private static readonly Tuple<FSharpFunc<string, FSharpOption<diskIdAndPrefixToAdd>>, FSharpFunc<Unit, Unit>, FSharpFunc<string, Unit>> diskIdOfDriveLetterCache =
        memoize<string, string, FSharpOption<diskIdAndPrefixToAdd>>("getDiskIdAndPrefixOfDriveLetter", FSharpFunc<string, FSharpOption<diskIdAndPrefixToAdd>>.FromConverter(l => getDiskIdAndPrefixOfDriveLetterUncached(l.ToUpperInvariant())));

    public static FSharpFunc<string, Unit> removeFromCacheOfGetDiskIdAndPrefixOfDriveLetter
    {
        get { return FSharpFunc<string, Unit>.FromConverter(l => diskIdOfDriveLetterCache.Item3.Invoke(l.ToUpperInvariant())); }
    }

    /// <summary>The drive letters where a disk is mounted now, as prefixes such as "E:".</summary>
    internal static resultGetPathPrefixOfDiskId getPathPrefixOfDiskIdUncached(string diskId)
    {
        ulong parsed;
        if (!ulong.TryParse(diskId, NumberStyles.None, CultureInfo.InvariantCulture, out parsed))
            return resultGetPathPrefixOfDiskId.NewRgppFailParseUint64("disk id is not a number: " + diskId);
        try
        {
            var prefixes = new List<prefixInfo>();
            foreach (var d in DriveInfo.GetDrives())
            {
                string letter = d.Name.Substring(0, 1).ToUpperInvariant();
                var id = diskIdOfDriveLetterCache.Item1.Invoke(letter);
                if (id != null && id.Value.dipDiskId == diskId)
                    prefixes.Add(new prefixInfo(letter + ":", id.Value.dipPrefixToAdd));
            }
            return resultGetPathPrefixOfDiskId.NewRgppOk(prefixes);
        }
        catch (Exception e)
        {
            return resultGetPathPrefixOfDiskId.NewRgppFail(e);
        }
    }

    private static readonly Tuple<FSharpFunc<string, resultGetPathPrefixOfDiskId>, FSharpFunc<Unit, Unit>, FSharpFunc<string, Unit>> pathPrefixCache =
        memoize<string, string, resultGetPathPrefixOfDiskId>("getPathPrefixOfDiskId", FSharpFunc<string, resultGetPathPrefixOfDiskId>.FromConverter(getPathPrefixOfDiskIdUncached));

    public static FSharpFunc<Unit, Unit> clearCacheOfGetPathPrefix { get { return pathPrefixCache.Item2; } }

    public static FSharpFunc<string, Unit> removeFromCacheOfGetPathPrefixOfDiskId { get { return pathPrefixCache.Item3; } }

    /// <summary>
    /// "E:\dir\file" becomes the disk id of E: and "\dir\file" (with the drive's prefix, if any,
    /// in front). Paths without a drive letter, or on a disk without an id, give None. useCache
    /// false reads the drive's id again.
    /// </summary>
    public static FSharpOption<diskIdAndPathInDbFormat> maybeGetDiskIdAndPartialPathOfFullPath2(bool useCache, string fullPath)
    {
        if (fullPath == null || !pathStartsWithLetter(fullPath))
            return null;
        string letter = fullPath.Substring(0, 1).ToUpperInvariant();
        var id = useCache ? diskIdOfDriveLetterCache.Item1.Invoke(letter) : getDiskIdAndPrefixOfDriveLetterUncached(letter);
        if (id == null)
            return null;
        string rest = fullPath.Substring(2);
        if (rest.Length == 0 || rest[0] != '\\') rest = "\\" + rest;
        string prefix = id.Value.dipPrefixToAdd != null ? id.Value.dipPrefixToAdd.Value : "";
        return FSharpOption<diskIdAndPathInDbFormat>.Some(new diskIdAndPathInDbFormat(id.Value.dipDiskId, prefix + rest));
    }

    public static FSharpFunc<string, FSharpOption<diskIdAndPathInDbFormat>> maybeGetDiskIdAndPartialPathOfFullPath { get; } =
        FSharpFunc<string, FSharpOption<diskIdAndPathInDbFormat>>.FromConverter(p => maybeGetDiskIdAndPartialPathOfFullPath2(true, p));

    /// <summary>The full local path of a database path, or None when its disk is not mounted.</summary>
    public static FSharpOption<string> getFullLocalPathOfDiskIdAndPathInDbFormat(string diskId, string pathInDbFormat)
    {
        var r = pathPrefixCache.Item1.Invoke(diskId);
        var ok = r as resultGetPathPrefixOfDiskId.RgppOk;
        if (ok == null)
            return null;
        foreach (var p in ok.Item)
        {
            string path = pathInDbFormat;
            if (p.piNetworkFolder != null)
            {
                if (!path.StartsWith(p.piNetworkFolder.Value, StringComparison.OrdinalIgnoreCase)) continue;
                path = path.Substring(p.piNetworkFolder.Value.Length);
            }
            return FSharpOption<string>.Some(p.piLetterAndColon + path);
        }
        return null;
    }

    public static string getFullPathOrPartialPathIfUnmounted(string diskId, string pathInDbFormat)
    {
        var full = getFullLocalPathOfDiskIdAndPathInDbFormat(diskId, pathInDbFormat);
        return full != null ? full.Value : pathInDbFormat;
    }

    public static bool isARootDirectory(string diskId, string pathInDbFormat)
    {
        return pathInDbFormat == "" || pathInDbFormat == "\\";
    }

    public static bool pathStartsWithLetter(string path)
    {
        return path.Length >= 2 && char.IsLetter(path[0]) && path[1] == ':';
    }

    public static FSharpOption<string> getPathRootMaybe2(string path)
    {
        try
        {
            string r = Path.GetPathRoot(path);
            return string.IsNullOrEmpty(r) ? null : FSharpOption<string>.Some(r);
        }
        catch (ArgumentException) { return null; }
    }

    /// <summary>The path and all its ancestors, root first, in front of acc.</summary>
    public static FSharpList<string> getPathsToPath2(string path, FSharpList<string> acc)
    {
        while (true)
        {
            acc = FSharpList<string>.Cons(path, acc);
            string parent = Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(parent)) return acc;
            path = parent;
        }
    }

    public static string removeTrailingSlash(string path)
    {
        return path.TrimEnd('\\');
    }

    /// <summary>The program's own folder is never handled by the Explorer integration.</summary>
    public static bool pathMustBeIgnoredByExplorerIntegration(string path)
    {
        return path.ToLowerInvariant().Trim().StartsWith(g_tabbles_dir.ToLowerInvariant().Trim() + "\\");
    }

    public static bool fi_is_not_system_or_hidden(FileSystemInfo fi)
    {
        return (fi.Attributes & (FileAttributes.System | FileAttributes.Hidden)) == 0;
    }

    // ---- small conversions ----

    public static bool nullableIsTrue(bool? b) { return b.HasValue && b.Value; }

    public static bool nullableIsFalse(bool? b) { return b.HasValue && !b.Value; }

    public static bool nullEq<T>(T? a, T b) where T : struct { return a.HasValue && a.Value.Equals(b); }

    public static FSharpOption<T> optionOfNullable<T>(T? a) where T : struct { return a.HasValue ? FSharpOption<T>.Some(a.Value) : null; }

    public static FSharpOption<T> optionOfObj<T>(T a) { return a == null ? null : FSharpOption<T>.Some(a); }

    /// <summary>The first element, or None for an empty list.</summary>
    public static FSharpOption<T> optionOfList<T>(FSharpList<T> l) { return l.IsEmpty ? null : FSharpOption<T>.Some(l.Head); }

    public static FSharpOption<b> propagaNone<a, b>(FSharpOption<a> x, FSharpFunc<a, b> f) { return x == null ? null : FSharpOption<b>.Some(f.Invoke(x.Value)); }

    public static b itemDefault<a, b>(Dictionary<a, b> dic, a key, b def)
    {
        b v;
        return key != null && dic.TryGetValue(key, out v) ? v : def;
    }

    public static b itemDic<a, b>(Dictionary<a, b> dic, a key) { return dic[key]; }

    public static bool dictionary_try_get_value<a, b>(Dictionary<a, b> dic, a key, ref b value) { return dic.TryGetValue(key, out value); }

    public static object[] oa<T>(IEnumerable<T> xs) { return xs.Cast<object>().ToArray(); }

    /// <summary>Dates written to exported files use the invariant culture.</summary>
    public static CultureInfo date_culture_invariant { get { return CultureInfo.InvariantCulture; } }

    // ---- windows and view state of the whole program ----

    public static FSharpList<BelmeVan.wnd_file_panel> g_fps
    {
        get { return SharedState.FilePanelList ?? FSharpList<BelmeVan.wnd_file_panel>.Empty; }
        set { SharedState.FilePanelList = value; }
    }

    public static FSharpList<BelmeVan.wnd_image_viewer> g_ivs
    {
        get { return SharedState.ImageViewerList ?? FSharpList<BelmeVan.wnd_image_viewer>.Empty; }
        set { SharedState.ImageViewerList = value; }
    }

    /// <summary>The quick-tag window, created once at start and hidden between uses.</summary>
    public static BelmeVan.wnd_add_or_combine_tabbles gWndQuickTag
    {
        get { return SharedState.AddOrCombineWindow; }
        set { SharedState.AddOrCombineWindow = value; }
    }

    public static BelmeVan.wndTasks gWndTasks
    {
        get { return SharedState.TasksWindow; }
        set { SharedState.TasksWindow = value; }
    }

    public static file_view_mode gFileViewMode
    {
        get { return SharedState.ViewMode ?? file_view_mode.Side; }
        set { SharedState.ViewMode = value; }
    }

    public static arrange_mode_quick_dialog gArrangeModeQuickOpen
    {
        get { return SharedState.ArrangeDialog ?? arrange_mode_quick_dialog.Amq_tree; }
        set { SharedState.ArrangeDialog = value; }
    }

    public static arrange_mode_quick_dialog gArrangeModeQuickTag
    {
        get { return SharedState.PendingArrangeDialog ?? arrange_mode_quick_dialog.Amq_tree; }
        set { SharedState.PendingArrangeDialog = value; }
    }

    public static FSharpOption<FSharpList<logicalTabbleWithInitData>> gQuickDialogTabblesForFlatView
    {
        get { return SharedState.LogicalTabblesOption; }
        set { SharedState.LogicalTabblesOption = value; }
    }

    public static FSharpOption<suggestedTabblesComputationResult> gQuickDialogTabblesForTreeView
    {
        get { return SharedState.SuggestedResultOption; }
        set { SharedState.SuggestedResultOption = value; }
    }

    public static FSharpRef<System.Windows.Size> g_size_quick_open { get; } = new FSharpRef<System.Windows.Size>(new System.Windows.Size(400.0, 500.0));

    /// <summary>Where the last file panel was placed, for the next one.</summary>
    public static FSharpOption<System.Windows.Point> gPosFp = null;

    public static bool gCancelCurrentTask = false;
    public static bool gShowTagsOfSubordinateUsers = false;
    public static bool gShowTabblesBelowFiles = true;
    public static bool g_next_time_flash_add_boookmarks_btn = true;

    public static System.Windows.Point p00 { get { return new System.Windows.Point(0.0, 0.0); } }
    public static System.Windows.Media.SolidColorBrush gBlack { get { return System.Windows.Media.Brushes.Black; } }
    public static System.Windows.Media.SolidColorBrush gBlue { get { return System.Windows.Media.Brushes.Blue; } }
    public static System.Windows.Media.SolidColorBrush brushShadow { get { return System.Windows.Media.Brushes.LightGray; } }
    public static System.Windows.Media.Color gColorUnwatchedDisks { get { return System.Windows.Media.Colors.Gray; } }
    public static System.Windows.Media.Color colorOfPleaseWaitTextInQuickDialog { get { return System.Windows.Media.Colors.Gray; } }

    // ---- the global ALT+C shortcut ----

    public const int gIdHotKeyTabbles = 9000;

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

    /// <summary>Registers ALT+C on the hidden window, which then receives WM_HOTKEY.</summary>
    public static bool myRegisterHotKey(IntPtr hwnd)
    {
        const uint MOD_ALT = 1;
        return RegisterHotKey(hwnd, gIdHotKeyTabbles, MOD_ALT, (uint)'C');
    }

    /// <summary>
    /// Handles the result of a database call made without the retry popup: its value goes to
    /// onOk; an error is reported over the owner window, the button that started the call is
    /// enabled again, and onError gives the result.
    /// </summary>
    public static a handleCcnr<a, b>(FSharpFunc<Unit, a> onError, ccNoRetryResult<b> r, FSharpOption<System.Windows.UIElement> btn, FSharpOption<System.Windows.Window> owner, FSharpFunc<b, a> onOk)
    {
        var ok = r as ccNoRetryResult<b>.CcnrOk;
        if (ok != null)
            return onOk.Invoke(ok.Item);
        var exc = ((ccNoRetryResult<b>.CcnrException)r).Item;
        myLog.printDisp.Invoke("database call failed: " + create_message_of_exception(exc, "", 0));
        RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ =>
        {
            if (btn != null) btn.Value.IsEnabled = true;
            BelmeVan.MessageBoxUtils.showWithOwner(owner != null ? owner.Value : null, BelmeVan.Resource1.internetDownOrSqlServerDown + Environment.NewLine + exc.Message, BelmeVan.Resource1.error);
            return null;
        }));
        return onError.Invoke(null);
    }
}
