using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

/// <summary>The watches of removable drives: a file watcher on the drive and the handle registered for its removal notices.</summary>
public static class fsWatcher
{
    /// <summary>Handles closed at a query-remove, with their drive letter, so a failed removal can watch the drive again.</summary>
    public static readonly Dictionary<IntPtr, string> gDriveLetterOfClosedHandle = new Dictionary<IntPtr, string>();

    [DllImport("kernel32.dll", SetLastError = true)]
    static extern bool CloseHandle(IntPtr handle);

    /// <summary>Adds the watch of a drive; called inside critSec.</summary>
    public static void addWatcherForDrive(DriveInfo drive, FSharpOption<IntPtr> handle, Tabbles_decl.userData uid)
    {
        var watcher = new FileSystemWatcher(drive.RootDirectory.FullName) { IncludeSubdirectories = true };
        DirectoryChecker.gPairsHandleAndFsWatcher.Add(new DirectoryChecker.watch_struct(handle, drive.Name.Substring(0, 1), watcher));
    }

    /// <summary>Drops the watch of a drive, disposing its watcher and closing its handle so the volume can go.</summary>
    public static void remove_watcher_for_drive_and_close_handle(string driveLetter)
    {
        foreach (var w in DirectoryChecker.gPairsHandleAndFsWatcher.Where(w => string.Equals(w.driveLetter, driveLetter, StringComparison.OrdinalIgnoreCase)).ToList())
        {
            w.watcher.Dispose();
            if (w.handle != null)
            {
                CloseHandle(w.handle.Value);
                gDriveLetterOfClosedHandle[w.handle.Value] = w.driveLetter;
            }
            DirectoryChecker.gPairsHandleAndFsWatcher.Remove(w);
        }
    }
}
