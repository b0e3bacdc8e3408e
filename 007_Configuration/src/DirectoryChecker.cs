using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Core;

/// <summary>File and folder checks, and the watches kept on removable drives.</summary>
public static class DirectoryChecker
{
    /// <summary>A watched drive: the handle registered for its removal notices, its letter ("E") and the watcher of its files.</summary>
    [Serializable]
    public sealed class watch_struct
    {
        internal readonly FSharpOption<IntPtr> handle;
        internal readonly string driveLetter;
        internal readonly FileSystemWatcher watcher;
        public watch_struct(FSharpOption<IntPtr> handle, string driveLetter, FileSystemWatcher watcher) { this.handle = handle; this.driveLetter = driveLetter; this.watcher = watcher; }
    }

    /// <summary>The drives being watched; read and changed inside critSec.</summary>
    public static readonly List<watch_struct> gPairsHandleAndFsWatcher = new List<watch_struct>();

    public static void printDrivesToLog(string msg)
    {
        Misc.myLog.printDisp.Invoke(msg + ". watched drives: " + string.Join(", ", gPairsHandleAndFsWatcher.Select(w => w.driveLetter + (w.handle != null ? " (handle " + w.handle.Value + ")" : ""))));
    }

    /// <summary>Existence checks that answer false instead of throwing on a bad path.</summary>
    public static bool directoryExists(string path)
    {
        try { return Directory.Exists(path); }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return false; }
    }

    public static bool fileExists(string path)
    {
        try { return File.Exists(path); }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return false; }
    }

    public static FSharpOption<FileInfo> newFileInfo(string path)
    {
        try { return FSharpOption<FileInfo>.Some(new FileInfo(path)); }
        catch (Exception e) when (e is ArgumentException || e is PathTooLongException || e is NotSupportedException || e is UnauthorizedAccessException) { return null; }
    }

    public static FSharpOption<DirectoryInfo> newDirectoryInfo(string path)
    {
        try { return FSharpOption<DirectoryInfo>.Some(new DirectoryInfo(path)); }
        catch (Exception e) when (e is ArgumentException || e is PathTooLongException || e is NotSupportedException || e is UnauthorizedAccessException) { return null; }
    }
}
