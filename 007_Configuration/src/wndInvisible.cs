/*
 * Keeps drive watches and drive elements in step with drives that arrive or leave, driven by
 * messages sent to a hidden window. WindowMessageHandler.Invoke is the message hook. On an arrival
 * event it queues DriveArrivalPopupAction on another thread, which calls
 * buildUiElementAndSetFsWatcherAndSetHandleAndShowPopup for each letter. That method creates a
 * handle and watcher under Tabbles_decl.critSec and, only when the letter was not watched yet,
 * stores the drive name in the database and shows a popup. Query-remove and remove-complete events
 * find the watch by handle or by letter and call RemoveDriveWatchAndElement, while a failed
 * query-remove rebuilds the drive from the letter remembered for its closed handle. The state
 * these paths share is DirectoryChecker.gPairsHandleAndFsWatcher and
 * fsWatcher.gDriveLetterOfClosedHandle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using BelmeVan;

[CompilationMapping(SourceConstructFlags.Module)]
public static class wndInvisible
{
  /// <summary>
  /// Reads the invisible window from App.Configuration.HiddenWindowState, the same object whose
  /// handle option HiddenWindowHandle reads and writes.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  public static BelmeVan.wndInvisibleForHwnd HiddenWindow
  {
    get
    {
      return App.Configuration.HiddenWindowState.InvisibleWindow;
    }
  }

  /// <summary>
  /// Compares two diskNameResult values field by field in declaration order and returns the first
  /// non-zero result. The option field uses F#'s generic comparer and the strings use ordinal
  /// comparison. For example, if both unique names are None and the windowsName values are "C:\"
  /// and "D:\", the ordinal compare gives a negative result and the later fields are never looked
  /// at.
  /// </summary>
  internal static int CompareDiskNames(wndInvisible.diskNameResult @this, wndInvisible.diskNameResult obj, Unit unitVar)
  {
    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, @this.tabblesUniqueName, obj.tabblesUniqueName);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.windowsName, obj.windowsName);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.tabblesOrWindowsName, obj.tabblesOrWindowsName);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.nameToGoInDiskUi, obj.nameToGoInDiskUi);
    if (result != 0)
    {
      return result;
    }
    return string.CompareOrdinal(@this.fullPathLocal, obj.fullPathLocal);
  }

  /// <summary>
  /// Uses the same field order as CompareDiskNames, but the option field is compared with the
  /// comparer passed in by IStructuralComparable.CompareTo rather than the default generic
  /// comparer.
  /// </summary>
  internal static int CompareDiskNamesWithComparer(IComparer comp, wndInvisible.diskNameResult @this, wndInvisible.diskNameResult other, Unit unitVar)
  {
    int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, @this.tabblesUniqueName, other.tabblesUniqueName);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.windowsName, other.windowsName);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.tabblesOrWindowsName, other.tabblesOrWindowsName);
    if (result != 0)
    {
      return result;
    }
    result = string.CompareOrdinal(@this.nameToGoInDiskUi, other.nameToGoInDiskUi);
    if (result != 0)
    {
      return result;
    }
    return string.CompareOrdinal(@this.fullPathLocal, other.fullPathLocal);
  }

  /// <summary>
  /// Builds the Windows-side name of a drive: the root path, plus " - " and the volume label when
  /// there is one. A drive labelled "Backup" at E: gives "E:\ - Backup", and an empty label gives
  /// "E:\".
  /// </summary>
  internal static string GetDriveDisplayName(DriveInfo x)
  {
    // A drive that is not ready gets only its root path, so its label is never read.
    if (x.IsReady)
    {
      try
      {
        if (string.IsNullOrEmpty(x.VolumeLabel))
        {
          return x.RootDirectory.FullName;
        }
        return x.RootDirectory.FullName + " - " + x.VolumeLabel;
      }
      catch (Exception)
      {
        // Reading VolumeLabel can throw, for example if the drive goes away between the IsReady
        // check and the read; any exception falls back to the bare root path.
        return x.RootDirectory.FullName;
      }
    }
    return x.RootDirectory.FullName;
  }

  /// <summary>
  /// Collects every name a drive can go by. Passing letter "E" gives fullPathLocal "E:", a Windows
  /// name from GetDriveDisplayName, the label stored in the database for diskId (if any), and the
  /// name chosen for the UI.
  /// </summary>
  public static wndInvisible.diskNameResult getNamesOfDriveLetter(string letter, string diskId)
  {
    string fullPathLocal = letter + ":";
    DriveInfo driveInfo = new DriveInfo(fullPathLocal);
    string windowsName = GetDriveDisplayName(driveInfo);
    // Runs DiskLabelLookup through sqlServerInterop.ccr to read the label the database holds for
    // this disk id; a null result becomes None.
    FSharpOption<string> tabblesName = sqlServerInterop.ccr<FSharpOption<string>>(new wndInvisible.DiskLabelLookup(diskId));
    string nameInUi = diskLabels.getDriveNameToBeInDbAndInDiskUiElement(windowsName, tabblesName, fullPathLocal);
    // Prefers the database label. If the database says "Photos", this is "Photos"; if there is no
    // label, it is the Windows name, such as "E:\ - Backup".
    string tabblesOrWindowsName = tabblesName != null ? tabblesName.Value : windowsName;
    return new wndInvisible.diskNameResult(tabblesName, windowsName, tabblesOrWindowsName, nameInUi, fullPathLocal);
  }

  /// <summary>
  /// Records the drive in the database, tells the caller's callback about the new folder-shortcut
  /// tabble, and, unless this runs at startup, shows a popup.
  /// </summary>
  internal static void AddDriveElementAndShowPopup<b>(Misc.diskIdAndPathInDbFormat diskIdAndPathInDbFormat, string new_drive_letter, bool siamo_all_avvio_di_tabbles, Tabbles_decl.userData uid, FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktopAndFps, Unit unitVar)
  {
    // Sets the UI culture of this worker thread to Misc.g_lang, so that the Resource1 strings read
    // further down resolve in the configured language.
    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Misc.g_lang);
    wndInvisible.diskNameResult names = getNamesOfDriveLetter(new_drive_letter, diskIdAndPathInDbFormat.diskId);
    // The disk name is written to the database before the callback below is told that the tabble
    // changed.
    dbFunctionsWithTransactions.dbUpdateNameOfDiskOrCreateNewFshortcut(names.nameToGoInDiskUi, diskIdAndPathInDbFormat.diskId, diskIdAndPathInDbFormat.pathInDbFormat);
    Tabbles_decl.phTabble tabble = Tabbles_decl.phTabble.NewPts(Tabbles_decl.physicalTabbleSet.NewPtsFolder(new Tabbles_decl.logicalFolderShortcut(diskIdAndPathInDbFormat.diskId, diskIdAndPathInDbFormat.pathInDbFormat, uid.udUid, names.nameToGoInDiskUi)));
    // Builds a one-element list that asks for a long pulse, no optional value, and an in-tree
    // update that brings the tabble into view.
    FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>> modified = FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>.Cons(new Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>(tabble, Misc.Pulse.PulsLong, null, Misc.updateTabbleInTree.NewUpdateInTree(Misc.bringIntoView.BringIntoView)), FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>.Empty);
    FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>, Tabbles_decl.userData>.InvokeFast<Unit>(onAksModifiedInDbUpdateDesktopAndFps, modified, uid);
    // When siamo_all_avvio_di_tabbles is true, the database and callback work above still happens,
    // but no popup is shown.
    if (!siamo_all_avvio_di_tabbles)
    {
      // Puts the chosen drive name in place of the "[1]" marker in the localized drive_detected
      // message.
      string message = BelmeVan.Resource1.drive_detected.Replace("[1]", names.tabblesOrWindowsName);
      Tabbles_decl.fileInDbFormat file = new Tabbles_decl.fileInDbFormat(diskIdAndPathInDbFormat.pathInDbFormat, diskIdAndPathInDbFormat.diskId, true);
      FSharpOption<ImageSource> icon = FSharpOption<ImageSource>.Some(MiscBeforeDb.icon_of_file_from_registry(Misc.iconSize.NewIpuHighResVista(Misc.regularJumbo.Regular), file));
      FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>> actions;
      // A disk that already has a label in the database gets a popup with no actions. A disk
      // without one gets a single "set label" action that runs GuiSetDiskLabelAction.
      if (names.tabblesUniqueName != null)
      {
        actions = FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty;
      }
      else
      {
        FSharpFunc<Unit, Unit> setLabel = new wndInvisible.GuiSetDiskLabelAction<b>(diskIdAndPathInDbFormat, onAksModifiedInDbUpdateDesktopAndFps, names, icon);
        actions = FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Cons(new Tuple<string, FSharpFunc<Unit, Unit>>(BelmeVan.Resource1.setLabelForThisDisk, setLabel), FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty);
      }
      popup.showPopup2(BelmeVan.Resource1.infoLong, message, actions, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorNormal, icon, FSharpList<Tabbles_decl.phTag>.Empty);
    }
  }

  public static void build_element_for_new_drive_if_needed_and_show_popup<a, b>(Misc.diskIdAndPathInDbFormat diskIdAndPathInDbFormat, a driveJustAdded, string new_drive_letter, bool siamo_all_avvio_di_tabbles, Tabbles_decl.userData uid, FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktopAndFps)
  {
    Tabbles_decl.verificaCheLaGuiNonSiaBloccata();
    // Accepts only a single letter character. "E" passes; "EF", "1" or an empty string is logged
    // and skipped.
    bool isLetter = new_drive_letter.Length == 1 && char.IsLetter(new_drive_letter[0]);
    if (!isLetter)
    {
      Misc.myLog.printDisp.Invoke(">> build_element_for_new_drive_if_needed_and_show_popup : skipped drive because it is not letter: " + new_drive_letter);
      return;
    }
    // Passes null as the trailing unit argument, the same value F# uses for unit.
    AddDriveElementAndShowPopup<b>(diskIdAndPathInDbFormat, new_drive_letter, siamo_all_avvio_di_tabbles, uid, onAksModifiedInDbUpdateDesktopAndFps, null);
  }

  /// <summary>
  /// Reads and writes the handle option kept in the shared HiddenWindowState, next to the window
  /// returned by HiddenWindow.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharpOption<IntPtr> HiddenWindowHandle
  {
    get
    {
      return App.Configuration.HiddenWindowState.WindowHandleOption;
    }
    set
    {
      App.Configuration.HiddenWindowState.WindowHandleOption = value;
    }
  }

  /// <summary>
  /// Registers path for device notifications sent to hwnd. Returns Some handle on success and None
  /// when disk_watch raises Err1 or Err2; any other exception type propagates to the caller.
  /// </summary>
  public static FSharpOption<IntPtr> createHandleForDrive(string path, IntPtr hwnd)
  {
    try
    {
      IntPtr handle = BelmeVan.disk_watch.RegisterForHandle(path, hwnd);
      Misc.myLog.printDisp.Invoke("handle created for path: " + path + " - " + handle.ToString());
      return FSharpOption<IntPtr>.Some(handle);
    }
    catch (BelmeVan.Err1 err)
    {
      Misc.myLog.printDisp.Invoke("handle creation failed for path " + path + " - err1. RegisterDeviceNotification failed.  = " + err.msg);
      return null;
    }
    catch (BelmeVan.Err2)
    {
      Misc.myLog.printDisp.Invoke("handle creation failed for path " + path + " - err2 could not create file. ");
      return null;
    }
  }

  public static void buildUiElementAndSetFsWatcherAndSetHandleAndShowPopup<a, b>(a driveJustAdded, FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktopAndFps, string driveLetter, IntPtr hwnd)
  {
    Tabbles_decl.verificaCheLaGuiNonSiaBloccata();
    Misc.myLog.printDisp.Invoke("buildUiElementAndSetFsWatcherAndSetHandleAndShowPopup  called with drive letter " + driveLetter);
    // Uses the same single-letter rule as build_element_for_new_drive_if_needed_and_show_popup,
    // checked here before any cache or watcher work.
    bool isLetter = driveLetter.Length == 1 && char.IsLetter(driveLetter[0]);
    if (!isLetter)
    {
      Misc.myLog.printDisp.Invoke(">> buildUiElementAndSetFsWatcherAndSetHandleAndShowPopup : skipped drive because it is not letter: " + driveLetter);
      return;
    }
    // Builds the root path, for example "E:\" from "E".
    string path = driveLetter + ":\\";
    // Drops any cached disk id for this letter before the lookup, so the lookup below does not
    // return a value cached for the letter earlier.
    Misc.removeFromCacheOfGetDiskIdAndPrefixOfDriveLetter.Invoke(driveLetter);
    FSharpOption<Misc.diskIdAndPathInDbFormat> diskIdAndPath = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(path);
    if (diskIdAndPath != null)
    {
      Tabbles_decl.userData uid = Misc.getUid();
      // The check and the creation of the watch happen together inside Tabbles_decl.critSec. The
      // result is true when a watch for the letter already existed, and then no element or popup
      // is built.
      bool alreadyWatched = Tabbles_decl.critSec<bool>(new wndInvisible.CreateWatchForDriveIfMissing(driveLetter, hwnd, path, uid));
      if (!alreadyWatched)
      {
        // Passes false as the startup flag, so a drive found here always gets its popup.
        build_element_for_new_drive_if_needed_and_show_popup<a, b>(diskIdAndPath.Value, driveJustAdded, driveLetter, false, uid, onAksModifiedInDbUpdateDesktopAndFps);
      }
      return;
    }
    // Reached only when no disk id and path can be worked out for the root path; nothing is
    // watched or shown.
    Misc.myLog.printDisp.Invoke(">> buildUiElementAndSetFsWatcherAndSetHandleAndShowPopup : skipped drive because cannot obtain disk-id. drive letter =  " + driveLetter);
  }

  /// <summary>
  /// Removes the watcher and the drive element for one letter, but only if a watch for that letter
  /// is registered.
  /// </summary>
  internal static void RemoveDriveWatchAndElement(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, Unit>>>> removeElementForDrive, Tabbles_decl.userData uid, string driveLetter)
  {
    // Letters are matched case-insensitively. With no matching watch, the method returns before
    // any cache, watcher or element is touched.
    if (!SeqModule.Exists<DirectoryChecker.watch_struct>(new wndInvisible.FindWatchByDriveLetter(driveLetter), DirectoryChecker.gPairsHandleAndFsWatcher))
    {
      return;
    }
    // Letters longer than one character go to Tabbles_decl.fail2.
    if (driveLetter.Length > 1)
    {
      Tabbles_decl.fail2<Unit>("len 1 letter");
    }
    string path = driveLetter + ":\\";
    // Runs RemoveDriveElementAndShortcut through
    // Misc.execInThreadBlocking_deadlockIfFuncCallsGuiOrDb, and logs the drive list only after
    // that call returns.
    Misc.execInThreadBlocking_deadlockIfFuncCallsGuiOrDb(new wndInvisible.RemoveDriveElementAndShortcut(removeElementForDrive, uid, driveLetter, path));
    DirectoryChecker.printDrivesToLog("removed watcher, handle and file element for drive with letter " + driveLetter);
  }

  /// <summary>
  /// Immutable record of the names of one drive, built by getNamesOfDriveLetter; equality, hashing
  /// and ordering use all five fields.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class diskNameResult : IEquatable<diskNameResult>, IStructuralEquatable, IComparable<diskNameResult>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Label stored in the database for the disk, or None. When it is None, the arrival popup
    /// offers the set-label action.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> tabblesUniqueName;

    /// <summary>
    /// Name from Windows: root path, plus volume label when one can be read.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string windowsName;

    /// <summary>
    /// The database label when present, otherwise windowsName; this is the name put into the popup
    /// text.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string tabblesOrWindowsName;

    /// <summary>
    /// Name chosen by diskLabels; it is written to the database and used as the name of the folder
    /// shortcut tabble.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string nameToGoInDiskUi;

    /// <summary>
    /// Drive letter plus colon, such as "E:", without the trailing backslash.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string fullPathLocal;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<string> dnrTabblesUniqueName
    {
      get
      {
        return this.tabblesUniqueName;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string dnrWindowsName
    {
      get
      {
        return this.windowsName;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string dnrTabblesOrWindowsName
    {
      get
      {
        return this.tabblesOrWindowsName;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string dnrNameToGoInDiskUiElementAndInShortcutInDb
    {
      get
      {
        return this.nameToGoInDiskUi;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string dnrFullPathLocal
    {
      get
      {
        return this.fullPathLocal;
      }
    }

    /// <summary>
    /// Parameter order follows the CompilationMapping field indices 0 to 4, and also the order that
    /// CompareDiskNames uses.
    /// </summary>
    public diskNameResult(FSharpOption<string> dnrTabblesUniqueName, string dnrWindowsName, string dnrTabblesOrWindowsName, string dnrNameToGoInDiskUiElementAndInShortcutInDb, string dnrFullPathLocal)
    {
      this.tabblesUniqueName = dnrTabblesUniqueName;
      this.windowsName = dnrWindowsName;
      this.tabblesOrWindowsName = dnrTabblesOrWindowsName;
      this.nameToGoInDiskUi = dnrNameToGoInDiskUiElementAndInShortcutInDb;
      this.fullPathLocal = dnrFullPathLocal;
    }

    /// <summary>
    /// A null operand sorts before any non-null one; two nulls compare as equal.
    /// </summary>
    public int CompareTo(wndInvisible.diskNameResult obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          return wndInvisible.CompareDiskNames(this, obj, (Unit)null);
        }
        return 1;
      }
      if (obj != null)
      {
        return -1;
      }
      return 0;
    }

    public int CompareTo(object obj)
    {
      return this.CompareTo((wndInvisible.diskNameResult)obj);
    }

    /// <summary>
    /// Casts obj directly, so an object of another type throws InvalidCastException instead of
    /// returning a result.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      wndInvisible.diskNameResult other = (wndInvisible.diskNameResult)obj;
      if (this != null)
      {
        if ((wndInvisible.diskNameResult)obj != null)
        {
          return wndInvisible.CompareDiskNamesWithComparer(comp, this, other, (Unit)null);
        }
        return 1;
      }
      if ((wndInvisible.diskNameResult)obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Folds the fields from last to first. Each step computes hash = -1640531527 + (fieldHash +
    /// (hash &lt;&lt; 6) + (hash &gt;&gt; 2)), and a null string contributes 0. Starting from 0,
    /// the first step gives -1640531527 plus the hash of fullPathLocal; the arithmetic wraps
    /// silently on overflow.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int hash = 0;
        hash = -1640531527 + ((this.fullPathLocal != null ? this.fullPathLocal.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((this.nameToGoInDiskUi != null ? this.nameToGoInDiskUi.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((this.tabblesOrWindowsName != null ? this.tabblesOrWindowsName.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((this.windowsName != null ? this.windowsName.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.tabblesUniqueName) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      return 0;
    }

    public sealed override int GetHashCode()
    {
      // Uses F#'s generic equality comparer, so the hash agrees with Equals(diskNameResult) for
      // the option field.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the option field with comp and the strings with ordinal string.Equals; an object of
    /// another type gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        wndInvisible.diskNameResult other = obj as wndInvisible.diskNameResult;
        if (other != null)
        {
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.tabblesUniqueName, other.tabblesUniqueName)
            && string.Equals(this.windowsName, other.windowsName)
            && string.Equals(this.tabblesOrWindowsName, other.tabblesOrWindowsName)
            && string.Equals(this.nameToGoInDiskUi, other.nameToGoInDiskUi)
            && string.Equals(this.fullPathLocal, other.fullPathLocal);
        }
        return false;
      }
      return obj == null;
    }

    public bool Equals(wndInvisible.diskNameResult obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.tabblesUniqueName, obj.tabblesUniqueName)
            && string.Equals(this.windowsName, obj.windowsName)
            && string.Equals(this.tabblesOrWindowsName, obj.tabblesOrWindowsName)
            && string.Equals(this.nameToGoInDiskUi, obj.nameToGoInDiskUi)
            && string.Equals(this.fullPathLocal, obj.fullPathLocal);
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Returns false for null and for objects of any other type, and otherwise defers to the typed
    /// Equals.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      wndInvisible.diskNameResult other = obj as wndInvisible.diskNameResult;
      if (other != null)
      {
        return this.Equals(other);
      }
      return false;
    }
  }

  /// <summary>
  /// Function object that reads a disk's label from the database entities by disk id.
  /// </summary>
  [Serializable]
  internal class DiskLabelLookup
   : FSharpFunc<Db.tabblesEntities, FSharpOption<string>>
  {
    public string diskId;

    internal DiskLabelLookup(string diskId)
    {
      this.diskId = diskId;
    }

    public override FSharpOption<string> Invoke(Db.tabblesEntities dd)
    {
      string text = null;
      // getDiskLabelOfDiskId fills text through the ref parameter; Misc.optionOfObj then turns it
      // into an option.
      int num = dd.getDiskLabelOfDiskId(this.diskId, ref text);
      return Misc.optionOfObj<string>(text);
    }
  }

  /// <summary>
  /// Closure for the popup's "set label" action. It captures the drive's names, disk id, path, icon
  /// and change callback at the moment the popup is built.
  /// </summary>
  [Serializable]
  internal class GuiSetDiskLabelAction<b>
   : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Misc.diskIdAndPathInDbFormat diskIdAndPathInDbFormat;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktopAndFps;

    public wndInvisible.diskNameResult diskNameInfo;

    public FSharpOption<ImageSource> iconImage;

    internal GuiSetDiskLabelAction(Misc.diskIdAndPathInDbFormat diskIdAndPathInDbFormat, FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<b>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktopAndFps, wndInvisible.diskNameResult diskNameInfo, FSharpOption<ImageSource> iconImage)
    {
      this.diskIdAndPathInDbFormat = diskIdAndPathInDbFormat;
      this.onAksModifiedInDbUpdateDesktopAndFps = onAksModifiedInDbUpdateDesktopAndFps;
      this.diskNameInfo = diskNameInfo;
      this.iconImage = iconImage;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // Takes the local path, Windows name and existing label from the saved diskNameResult, and
      // the disk id and database-format path from the saved diskIdAndPathInDbFormat.
      diskLabels.guiSetDiskLabel<b>(this.diskNameInfo.fullPathLocal, this.onAksModifiedInDbUpdateDesktopAndFps, this.diskNameInfo.windowsName, this.diskNameInfo.tabblesUniqueName, this.diskIdAndPathInDbFormat.diskId, this.diskIdAndPathInDbFormat.pathInDbFormat, this.iconImage);
      return null;
    }
  }

  /// <summary>
  /// Predicate used by CreateWatchForDriveIfMissing. A watch matches when its letter equals
  /// driveLetter ignoring case, so "e" matches "E".
  /// </summary>
  [Serializable]
  internal class WatchMatchesDriveLetter
   : FSharpFunc<DirectoryChecker.watch_struct, bool>
  {
    public string driveLetter;

    internal WatchMatchesDriveLetter(string driveLetter)
    {
      this.driveLetter = driveLetter;
    }

    public override bool Invoke(DirectoryChecker.watch_struct w)
    {
      return string.Equals(w.driveLetter.ToLowerInvariant(), this.driveLetter.ToLowerInvariant());
    }
  }

  /// <summary>
  /// Check-and-create step run inside Tabbles_decl.critSec. It returns true if the letter is
  /// already watched and false after it has added a new watcher.
  /// </summary>
  [Serializable]
  internal class CreateWatchForDriveIfMissing
   : FSharpFunc<Unit, bool>
  {
    public string driveLetter;

    public IntPtr hwnd;

    public string path;

    public Tabbles_decl.userData ud;

    internal CreateWatchForDriveIfMissing(string driveLetter, IntPtr hwnd, string path, Tabbles_decl.userData ud)
    {
      this.driveLetter = driveLetter;
      this.hwnd = hwnd;
      this.path = path;
      this.ud = ud;
    }

    public override bool Invoke(Unit unitVar0)
    {
      if (SeqModule.Exists<DirectoryChecker.watch_struct>(new wndInvisible.WatchMatchesDriveLetter(this.driveLetter), DirectoryChecker.gPairsHandleAndFsWatcher))
      {
        return true;
      }
      // A failed registration still adds a watcher, only with a None handle. Such a watcher is
      // never found by WatchEnumerator's handle match.
      FSharpOption<IntPtr> handle = wndInvisible.createHandleForDrive(this.path, this.hwnd);
      // Clears the disk-id cache for the letter and the path-prefix cache, so later lookups see
      // the disk that has just arrived.
      Misc.removeFromCacheOfGetDiskIdAndPrefixOfDriveLetter.Invoke(this.driveLetter);
      Misc.clearCacheOfGetPathPrefix.Invoke((Unit)null);
      DriveInfo dInfo = new DriveInfo(this.driveLetter + ":");
      fsWatcher.addWatcherForDrive(dInfo, handle, this.ud);
      return false;
    }
  }

  /// <summary>
  /// Predicate used by RemoveDriveWatchAndElement to test whether a watch for the letter exists,
  /// matching letters case-insensitively.
  /// </summary>
  [Serializable]
  internal class FindWatchByDriveLetter
   : FSharpFunc<DirectoryChecker.watch_struct, bool>
  {
    public string driveLetter;

    internal FindWatchByDriveLetter(string driveLetter)
    {
      this.driveLetter = driveLetter;
    }

    public override bool Invoke(DirectoryChecker.watch_struct w)
    {
      return string.Equals(w.driveLetter.ToLowerInvariant(), this.driveLetter.ToLowerInvariant());
    }
  }

  /// <summary>
  /// Runs the caller's removal callback with the arguments in this order: disk id, database-format
  /// path, drive letter, user id.
  /// </summary>
  [Serializable]
  internal class RemoveDriveElementInThread
   : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, Unit>>>> removeElementForDrive;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.userData uid;

    public string driveLetter;

    public string diskId;

    public string pathInDbFormat;

    internal RemoveDriveElementInThread(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, Unit>>>> removeElementForDrive, Tabbles_decl.userData uid, string driveLetter, string diskId, string pathInDbFormat)
    {
      this.removeElementForDrive = removeElementForDrive;
      this.uid = uid;
      this.driveLetter = driveLetter;
      this.diskId = diskId;
      this.pathInDbFormat = pathInDbFormat;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      return FSharpFunc<string, string>.InvokeFast<string, int, Unit>(this.removeElementForDrive, this.diskId, this.pathInDbFormat, this.driveLetter, this.uid.udUid);
    }
  }

  /// <summary>
  /// Removal step run by RemoveDriveWatchAndElement. It removes the watcher first, then works out
  /// the disk id so it can clear the caches and remove the element.
  /// </summary>
  [Serializable]
  internal class RemoveDriveElementAndShortcut
   : FSharpFunc<Unit, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, Unit>>>> removeElementForDrive;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Tabbles_decl.userData uid;

    public string driveLetter;

    public string pathFullLocal;

    internal RemoveDriveElementAndShortcut(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, Unit>>>> removeElementForDrive, Tabbles_decl.userData uid, string driveLetter, string pathFullLocal)
    {
      this.removeElementForDrive = removeElementForDrive;
      this.uid = uid;
      this.driveLetter = driveLetter;
      this.pathFullLocal = pathFullLocal;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // The watcher is removed before the disk-id lookup, so this happens even when the lookup
      // below gives None.
      fsWatcher.remove_watcher_for_drive_and_close_handle(this.driveLetter);
      FSharpOption<Misc.diskIdAndPathInDbFormat> fSharpOption = Misc.maybeGetDiskIdAndPartialPathOfFullPath.Invoke(this.pathFullLocal);
      if (fSharpOption != null)
      {
        Misc.diskIdAndPathInDbFormat value = fSharpOption.Value;
        string diskId = value.diskId;
        // Clears the letter cache and the cache for this disk id, so a drive mounted later under
        // the same letter or with the same id is looked up again.
        Misc.removeFromCacheOfGetDiskIdAndPrefixOfDriveLetter.Invoke(this.driveLetter);
        Misc.removeFromCacheOfGetPathPrefixOfDiskId.Invoke(diskId);
        string pathInDbFormat = value.pathInDbFormat;
        // Hands the element removal to Misc.execInThreadForceNewThread rather than running it
        // inside the blocking call made by RemoveDriveWatchAndElement.
        return Misc.execInThreadForceNewThread.Invoke(new wndInvisible.RemoveDriveElementInThread(this.removeElementForDrive, this.uid, this.driveLetter, diskId, pathInDbFormat));
      }
      // Reached only when the path no longer resolves to a disk id; the watcher has already been
      // removed, but the element is left as it is.
      Misc.myLog.printDisp.Invoke("error: cannot remove drive ui element with letter " + this.driveLetter);
      return null;
    }
  }

  /// <summary>
  /// Returns the shared Misc.g_fps list; QuickOpenTabblesAction reads it inside
  /// Tabbles_decl.critSec.
  /// </summary>
  [Serializable]
  internal class GetOpenFilePanels
   : FSharpFunc<Unit, FSharpList<wnd_file_panel>>
  {
    internal GetOpenFilePanels()
    {
    }

    public override FSharpList<wnd_file_panel> Invoke(Unit unitVar0)
    {
      return Misc.g_fps;
    }
  }

  /// <summary>
  /// Reads Window.IsActive. WPF allows this only on the window's dispatcher thread, which is why
  /// PickActivePanel is run through RunOnDispatcher.
  /// </summary>
  [Serializable]
  internal class IsPanelActive
   : FSharpFunc<wnd_file_panel, bool>
  {
    internal IsPanelActive()
    {
    }

    public override bool Invoke(wnd_file_panel fp)
    {
      return ((Window)fp).IsActive;
    }
  }

  [Serializable]
  internal class PickActivePanel
   : FSharpFunc<Unit, FSharpOption<wnd_file_panel>>
  {
    public FSharpList<wnd_file_panel> fps;

    internal PickActivePanel(FSharpList<wnd_file_panel> fps)
    {
      this.fps = fps;
    }

    /// <summary>
    /// Applies ListUtils.pick with IsPanelActive to the panel list captured when this object was
    /// built.
    /// </summary>
    public override FSharpOption<wnd_file_panel> Invoke(Unit unitVar0)
    {
      return ListUtils.pick<wnd_file_panel>(new wndInvisible.IsPanelActive(), this.fps);
    }
  }

  /// <summary>
  /// Work for the quick-open message. It finds the active file panel, if there is one, and opens
  /// quick-open over it, with the dropdown menu enabled.
  /// </summary>
  [Serializable]
  internal class QuickOpenTabblesAction<c, d>
   : FSharpFunc<Unit, Unit>
  {
    public FSharpFunc<FSharpOption<c>, FSharpFunc<FSharpOption<Window>, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<d, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> uiQuickOpenTabbles;

    public d continueAfterQuickOpen;

    public Tabbles_decl.userData uid;

    internal QuickOpenTabblesAction(FSharpFunc<FSharpOption<c>, FSharpFunc<FSharpOption<Window>, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<d, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> uiQuickOpenTabbles, d continueAfterQuickOpen, Tabbles_decl.userData uid)
    {
      this.uiQuickOpenTabbles = uiQuickOpenTabbles;
      this.continueAfterQuickOpen = continueAfterQuickOpen;
      this.uid = uid;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // The panel list is read inside the critical section, while the IsActive checks run on the
      // dispatcher with Normal priority.
      FSharpList<wnd_file_panel> fps = Tabbles_decl.critSec<FSharpList<wnd_file_panel>>(new wndInvisible.GetOpenFilePanels());
      FSharpOption<wnd_file_panel> activePanel = Tabbles_decl.RunOnDispatcher<object, FSharpOption<wnd_file_panel>>((FSharpOption<FSharpFunc<object, Unit>>)null, System.Windows.Threading.DispatcherPriority.Normal, new wndInvisible.PickActivePanel(fps));
      // With an active panel, that panel is passed both as the owner window and as the panel;
      // otherwise both arguments are None.
      if (activePanel != null)
      {
        wnd_file_panel panel = activePanel.Value;
        return FSharpFunc<FSharpOption<c>, FSharpOption<Window>>.InvokeFast<FSharpOption<wnd_file_panel>, d, Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>(this.uiQuickOpenTabbles, (FSharpOption<c>)null, FSharpOption<Window>.Some((Window)panel), FSharpOption<wnd_file_panel>.Some(panel), this.continueAfterQuickOpen, Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu).Invoke(this.uid);
      }
      return FSharpFunc<FSharpOption<c>, FSharpOption<Window>>.InvokeFast<FSharpOption<wnd_file_panel>, d, Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>(this.uiQuickOpenTabbles, (FSharpOption<c>)null, (FSharpOption<Window>)null, (FSharpOption<wnd_file_panel>)null, this.continueAfterQuickOpen, Misc.QuickOpenDisableDropDownMenu.Qod_enableDropdownMenu).Invoke(this.uid);
    }
  }

  /// <summary>
  /// Sequence state machine that yields each watch in gPairsHandleAndFsWatcher whose handle equals
  /// volumeHandle.dbch_handle. stateCode 0 means not started, 1 enumerating, 2 has just yielded an
  /// item, and 3 finished.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class WatchEnumerator
   : GeneratedSequenceBase<DirectoryChecker.watch_struct>
  {
    public BelmeVan.disk_watch.DEV_BROADCAST_HANDLE volumeHandle;

    public DirectoryChecker.watch_struct watchItem;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<IntPtr> matchValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpOption<IntPtr> unionCase;

    public IntPtr handle;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerator<DirectoryChecker.watch_struct> @enum;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int stateCode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public DirectoryChecker.watch_struct current;

    public WatchEnumerator(BelmeVan.disk_watch.DEV_BROADCAST_HANDLE volumeHandle, DirectoryChecker.watch_struct watchItem, FSharpOption<IntPtr> matchValue, FSharpOption<IntPtr> unionCase, IntPtr handle, IEnumerator<DirectoryChecker.watch_struct> @enum, int stateCode, DirectoryChecker.watch_struct current)
    {
      this.volumeHandle = volumeHandle;
      this.watchItem = watchItem;
      this.matchValue = matchValue;
      this.unionCase = unionCase;
      this.handle = handle;
      this.@enum = @enum;
      this.stateCode = stateCode;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 with current set for each match, and 0 once the list is exhausted, at which point
    /// the inner enumerator has been disposed.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<DirectoryChecker.watch_struct> next)
    {
      if (this.stateCode == 3)
      {
        this.current = null;
        return 0;
      }
      bool finishing = this.stateCode == 1;
      // When resuming after a yield, the fields of the previous item are cleared and the loop
      // continues from the enumerator's current position.
      if (this.stateCode == 2)
      {
        this.handle = IntPtr.Zero;
        this.unionCase = null;
        this.matchValue = null;
        this.watchItem = null;
      }
      else if (!finishing)
      {
        // The enumerator over the shared watch list is opened on the first call, not in the
        // constructor.
        this.@enum = ((IEnumerable<DirectoryChecker.watch_struct>)DirectoryChecker.gPairsHandleAndFsWatcher).GetEnumerator();
        this.stateCode = 1;
      }
      while (!finishing && this.@enum.MoveNext())
      {
        this.watchItem = this.@enum.Current;
        this.matchValue = this.watchItem.handle;
        if (this.matchValue != null)
        {
          this.unionCase = this.matchValue;
          this.handle = this.unionCase.Value;
          // A watch matches when its stored handle equals dbch_handle. Watches created without a
          // handle (handle None) never match.
          if (this.volumeHandle.dbch_handle == this.handle)
          {
            this.stateCode = 2;
            this.current = this.watchItem;
            return 1;
          }
          this.handle = IntPtr.Zero;
          this.unionCase = null;
        }
        this.matchValue = null;
        this.watchItem = null;
      }
      // Reaching the end moves to state 3 and disposes the inner enumerator, so later calls return
      // 0 at once.
      this.stateCode = 3;
      LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DirectoryChecker.watch_struct>>(this.@enum);
      this.@enum = null;
      this.current = null;
      return 0;
    }

    /// <summary>
    /// Disposes the inner enumerator if enumeration ever started and keeps trying until the state
    /// is 3. The last exception caught on the way is rethrown.
    /// </summary>
    public override void Close()
    {
      Exception error = null;
      while (this.stateCode != 3)
      {
        try
        {
          if (this.stateCode != 0)
          {
            this.stateCode = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DirectoryChecker.watch_struct>>(this.@enum);
          }
          this.stateCode = 3;
          this.current = null;
        }
        catch (Exception ex)
        {
          error = ex;
        }
      }
      if (error != null)
      {
        throw error;
      }
    }

    /// <summary>
    /// True only while the inner enumerator may be open, which is in states 1 and 2.
    /// </summary>
    public override bool CheckClose
    {
      get
      {
        return this.stateCode != 0 && this.stateCode != 3;
      }
    }

    [DebuggerNonUserCode]
    public override DirectoryChecker.watch_struct LastGenerated
    {
      get
      {
        return this.current;
      }
    }

    /// <summary>
    /// Each fresh enumeration starts at state 0 with the same volume handle and no item state, so
    /// the watch list is read again every time.
    /// </summary>
    [DebuggerNonUserCode]
    public override IEnumerator<DirectoryChecker.watch_struct> GetFreshEnumerator()
    {
      return new wndInvisible.WatchEnumerator(this.volumeHandle, null, null, null, IntPtr.Zero, null, 0, null);
    }
  }

  /// <summary>
  /// Collects every matching watch into an F# list and turns that list into an option with
  /// Misc.optionOfList.
  /// </summary>
  [Serializable]
  internal class ListWatchesForVolume
   : FSharpFunc<Unit, FSharpOption<DirectoryChecker.watch_struct>>
  {
    public BelmeVan.disk_watch.DEV_BROADCAST_HANDLE vol;

    internal ListWatchesForVolume(BelmeVan.disk_watch.DEV_BROADCAST_HANDLE vol)
    {
      this.vol = vol;
    }

    public override FSharpOption<DirectoryChecker.watch_struct> Invoke(Unit unitVar0)
    {
      return Misc.optionOfList<DirectoryChecker.watch_struct>(SeqModule.ToList<DirectoryChecker.watch_struct>(new wndInvisible.WatchEnumerator(this.vol, null, null, null, IntPtr.Zero, null, 0, null)));
    }
  }

  [Serializable]
  internal class FindWatchForVolume
   : FSharpFunc<CancellationToken, FSharpOption<DirectoryChecker.watch_struct>>
  {
    public BelmeVan.disk_watch.DEV_BROADCAST_HANDLE vol;

    internal FindWatchForVolume(BelmeVan.disk_watch.DEV_BROADCAST_HANDLE vol)
    {
      this.vol = vol;
    }

    /// <summary>
    /// The cancellation token is not consulted; the scan runs inside Tabbles_decl.critSec, so it
    /// does not overlap watch creation done under the same section.
    /// </summary>
    public override FSharpOption<DirectoryChecker.watch_struct> Invoke(CancellationToken _arg1)
    {
      return Tabbles_decl.critSec<FSharpOption<DirectoryChecker.watch_struct>>(new wndInvisible.ListWatchesForVolume(this.vol));
    }
  }

  [Serializable]
  internal partial class DriveArrivalPopupAction<a>
   : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// Change callback passed on to every drive's element and popup build.
    /// </summary>
    public FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<a>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktop;

    public IntPtr hwnd;

    public FSharpList<string> drive_letters;

    internal DriveArrivalPopupAction(FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<a>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktop, IntPtr hwnd, FSharpList<string> drive_letters)
    {
      this.onAksModifiedInDbUpdateDesktop = onAksModifiedInDbUpdateDesktop;
      this.hwnd = hwnd;
      this.drive_letters = drive_letters;
    }

    /// <summary>Watches each arrived drive and shows its element and popup.</summary>
    public override Unit Invoke(Unit unitVar0)
    {
      foreach (string letter in this.drive_letters)
      {
        // Letters are handled one after another on the thread running this action, and each is
        // passed true as driveJustAdded.
        wndInvisible.buildUiElementAndSetFsWatcherAndSetHandleAndShowPopup<bool, a>(true, this.onAksModifiedInDbUpdateDesktop, letter, this.hwnd);
      }
      return null;
    }
  }

  /// <summary>
  /// Identity formatter that lets ListUtils.string_of_list print the removed letters unchanged in
  /// the log.
  /// </summary>
  [Serializable]
  internal class IdentityStringFunc
   : FSharpFunc<string, string>
  {
    internal IdentityStringFunc()
    {
    }

    public override string Invoke(string x)
    {
      return x;
    }
  }

  [Serializable]
  internal partial class DriveRemovalAction
   : FSharpFunc<Unit, Unit>
  {
    /// <summary>
    /// Caller callback that removes a drive's element, given its disk id, path, letter and user id.
    /// </summary>
    public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, Unit>>>> removeElementForDrive;

    public Tabbles_decl.userData uid;

    public FSharpList<string> driveLetters;

    internal DriveRemovalAction(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, Unit>>>> removeElementForDrive, Tabbles_decl.userData uid, FSharpList<string> driveLetters)
    {
      this.removeElementForDrive = removeElementForDrive;
      this.uid = uid;
      this.driveLetters = driveLetters;
    }

    /// <summary>Drops the watch and the element of each removed drive.</summary>
    public override Unit Invoke(Unit unitVar0)
    {
      foreach (string letter in this.driveLetters)
      {
        // Letters that have no registered watch are skipped inside RemoveDriveWatchAndElement.
        wndInvisible.RemoveDriveWatchAndElement(this.removeElementForDrive, this.uid, letter);
      }
      return null;
    }
  }

  /// <summary>
  /// Restores a drive after removal was refused, using the letter that fsWatcher recorded when that
  /// handle was closed.
  /// </summary>
  [Serializable]
  internal class RebuildDriveAfterQueryFailure<a>
   : FSharpFunc<Unit, Unit>
  {
    public FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<a>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktop;

    public IntPtr hwnd;

    public IntPtr handle;

    internal RebuildDriveAfterQueryFailure(FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<a>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktop, IntPtr hwnd, IntPtr handle)
    {
      this.onAksModifiedInDbUpdateDesktop = onAksModifiedInDbUpdateDesktop;
      this.hwnd = hwnd;
      this.handle = handle;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // A handle with no recorded letter is ignored and nothing is rebuilt.
      if (fsWatcher.gDriveLetterOfClosedHandle.ContainsKey(this.handle))
      {
        string driveLetter = fsWatcher.gDriveLetterOfClosedHandle[this.handle];
        Misc.myLog.printDisp.Invoke("query remove failed called - handle. drive letter = " + driveLetter);
        // Rebuilds the watcher, handle and element for the letter, and shows the arrival popup
        // again if the letter is no longer watched.
        wndInvisible.buildUiElementAndSetFsWatcherAndSetHandleAndShowPopup<bool, a>(false, this.onAksModifiedInDbUpdateDesktop, driveLetter, this.hwnd);
        DirectoryChecker.printDrivesToLog("query remove failed: rebuilt all for letter " + driveLetter);
        return null;
      }
      return null;
    }
  }

  /// <summary>
  /// Closure holding the callbacks and user data the message hook needs; its Invoke has the shape
  /// of a WPF HwndSourceHook.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class WindowMessageHandler<a, b, c, d>
  {
    public FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<a>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktop;

    public FSharpFunc<FSharpOption<Tabbles_decl.userData>, b> saveDbBlocking;

    public FSharpFunc<Unit, Unit> onMessaggioRicevutoDaExplorerCheAttivaLaMainWindow;

    public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, Unit>>>> removeElementForDrive;

    public FSharpFunc<FSharpOption<c>, FSharpFunc<FSharpOption<Window>, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<d, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> uiQuickOpenTabbles;

    public d continueAfterQuickOpen;

    public Tabbles_decl.userData uid;

    public WindowMessageHandler(FSharpFunc<FSharpList<Tuple<Tabbles_decl.phTabble, Misc.Pulse, FSharpOption<a>, Misc.updateTabbleInTree>>, FSharpFunc<Tabbles_decl.userData, Unit>> onAksModifiedInDbUpdateDesktop, FSharpFunc<FSharpOption<Tabbles_decl.userData>, b> saveDbBlocking, FSharpFunc<Unit, Unit> onMessaggioRicevutoDaExplorerCheAttivaLaMainWindow, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, Unit>>>> removeElementForDrive, FSharpFunc<FSharpOption<c>, FSharpFunc<FSharpOption<Window>, FSharpFunc<FSharpOption<wnd_file_panel>, FSharpFunc<d, FSharpFunc<Misc.QuickOpenDisableDropDownMenu, FSharpFunc<Tabbles_decl.userData, Unit>>>>>> uiQuickOpenTabbles, d continueAfterQuickOpen, Tabbles_decl.userData uid)
    {
      this.onAksModifiedInDbUpdateDesktop = onAksModifiedInDbUpdateDesktop;
      this.saveDbBlocking = saveDbBlocking;
      this.onMessaggioRicevutoDaExplorerCheAttivaLaMainWindow = onMessaggioRicevutoDaExplorerCheAttivaLaMainWindow;
      this.removeElementForDrive = removeElementForDrive;
      this.uiQuickOpenTabbles = uiQuickOpenTabbles;
      this.continueAfterQuickOpen = continueAfterQuickOpen;
      this.uid = uid;
    }

    /// <summary>
    /// Dispatches on msg and, for the device branch, on wParam. Messages that are not matched
    /// return zero and leave handled as it was received.
    /// </summary>
    internal IntPtr Invoke(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
      // Close request, as the log line states. The close flag is set and the tray icon is hidden,
      // disposed and cleared, the database is saved with a blocking call, and only then is
      // shutdown requested.
      if (msg == 32752)
      {
        Misc.myLog.printDisp.Invoke("Tabbles was told to close by the installer");
        Misc.g_close_for_real = true;
        Misc.gTrayIcon.Visible = false;
        ((Component)Misc.gTrayIcon).Dispose();
        Misc.gTrayIcon = null;
        b saved = this.saveDbBlocking.Invoke(Misc.gUid2);
        Misc.shutdown2(Misc.restartOrShutdown.RosShutdown, true);
        return IntPtr.Zero;
      }
      // Quick-open message. It acts only while configFile.gGlobalShortcutAltC is true, runs
      // QuickOpenTabblesAction off the message thread, and does not set handled.
      if (msg == 786)
      {
        if (configFile.gGlobalShortcutAltC)
        {
          Misc.execInThread.Invoke(new wndInvisible.QuickOpenTabblesAction<c, d>(this.uiQuickOpenTabbles, this.continueAfterQuickOpen, this.uid));
        }
        return IntPtr.Zero;
      }
      // Runs the callback that activates the main window and marks the message handled.
      if (msg == 32754)
      {
        this.onMessaggioRicevutoDaExplorerCheAttivaLaMainWindow.Invoke((Unit)null);
        handled = true;
        return IntPtr.Zero;
      }
      // Device-event branch: wParam selects the event, and the int at offset 4 of the structure at
      // lParam gives the device type. Type 6 is read as DEV_BROADCAST_HANDLE and type 2 as
      // DEV_BROADCAST_VOLUME.
      if (msg == 537)
      {
        int num = wParam.ToInt32();
        // This event value returns zero without doing any work.
        if (num == 7)
        {
          return IntPtr.Zero;
        }
        // Query-remove, as the log calls it. For a handle it looks for the watch owning that
        // handle, removes it if found, and otherwise logs whether the handle is already known as
        // closed.
        if (num == 32769)
        {
          int deviceType = Marshal.ReadInt32(lParam, 4);
          if (deviceType == 6)
          {
            BelmeVan.disk_watch.DEV_BROADCAST_HANDLE broadcastHandle = (BelmeVan.disk_watch.DEV_BROADCAST_HANDLE)Marshal.PtrToStructure(lParam, typeof(BelmeVan.disk_watch.DEV_BROADCAST_HANDLE));
            // The lookup runs through progressBar.computeInBg with the releasingDevice text and
            // FindWatchForVolume, which scans under the critical section.
            FSharpOption<DirectoryChecker.watch_struct> fSharpOption = progressBar.computeInBg<FSharpOption<DirectoryChecker.watch_struct>>((FSharpOption<FSharpFunc<Unit, FSharpOption<DirectoryChecker.watch_struct>>>)null, FSharpOption<string>.Some(BelmeVan.Resource1.releasingDevice), new wndInvisible.FindWatchForVolume(broadcastHandle));
            if (fSharpOption != null)
            {
              DirectoryChecker.watch_struct value = fSharpOption.Value;
              Misc.myLog.printDisp.Invoke("DBT_devicequeryremove called with handle = " + ((object)value.handle).ToString() + " = drive " + value.driveLetter);
              // Removes the matched watch by its letter, which also removes the drive element.
              wndInvisible.RemoveDriveWatchAndElement(this.removeElementForDrive, this.uid, value.driveLetter);
            }
            else if (fsWatcher.gDriveLetterOfClosedHandle.ContainsKey(broadcastHandle.dbch_handle))
            {
              string closedDriveLetter = fsWatcher.gDriveLetterOfClosedHandle[broadcastHandle.dbch_handle];
              Misc.myLog.printDisp.Invoke("DBT_devicequeryremove called with handle already closed : " + broadcastHandle.dbch_handle.ToString() + " = drive " + closedDriveLetter);
            }
            else
            {
              Misc.myLog.printDisp.Invoke("DBT_devicequeryremove called with handle already closed and unrecognized: " + broadcastHandle.dbch_handle.ToString());
            }
            handled = true;
          }
          else
          {
            Misc.myLog.printDisp.Invoke("DBT_devicequeryremove called with volume!");
          }
          // This branch returns 1 for both device types, but sets handled only for the handle
          // type.
          return new IntPtr(1);
        }
        // Arrival event. For a volume it converts dbcv_unitmask to drive letters with
        // disk_watch.DriveLetterFromUnitMask and logs them joined with "; ".
        if (num == 32768)
        {
          int deviceType = Marshal.ReadInt32(lParam, 4);
          if (deviceType == 2)
          {
            BelmeVan.disk_watch.DEV_BROADCAST_VOLUME broadcastVolume = (BelmeVan.disk_watch.DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(lParam, typeof(BelmeVan.disk_watch.DEV_BROADCAST_VOLUME));
            List<string> source = BelmeVan.disk_watch.DriveLetterFromUnitMask(broadcastVolume.dbcv_unitmask);
            FSharpList<string> drive_letters = SeqModule.ToList<string>(source);
            string lettersText = ListUtils.aggregateStringList("; ", drive_letters);
            Misc.myLog.printDisp.Invoke("device arrival: drives: " + lettersText);
            // The watcher and popup work is queued on another thread, so the message returns at
            // once with handled set.
            Misc.execInThread.Invoke(new wndInvisible.DriveArrivalPopupAction<a>(this.onAksModifiedInDbUpdateDesktop, hwnd, drive_letters));
          }
          else
          {
            Misc.myLog.printDisp.Invoke("received dbt_devicearrival with devtype  =  " + deviceType.ToString(CultureInfo.InvariantCulture));
          }
          handled = true;
          return IntPtr.Zero;
        }
        // Remove-complete event. A handle is only logged, and its structure read is not kept; a
        // volume's letters are removed on another thread. handled is not set.
        if (num == 32772)
        {
          int deviceType = Marshal.ReadInt32(lParam, 4);
          if (deviceType == 6)
          {
            Misc.myLog.printDisp.Invoke("called dBT_DEVICEREMOVECOMPLETE with handle");
            Marshal.PtrToStructure(lParam, typeof(BelmeVan.disk_watch.DEV_BROADCAST_HANDLE));
          }
          else if (deviceType == 2)
          {
            BelmeVan.disk_watch.DEV_BROADCAST_VOLUME broadcastVolume = (BelmeVan.disk_watch.DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(lParam, typeof(BelmeVan.disk_watch.DEV_BROADCAST_VOLUME));
            List<string> source = BelmeVan.disk_watch.DriveLetterFromUnitMask(broadcastVolume.dbcv_unitmask);
            FSharpList<string> driveLetters = SeqModule.ToList<string>(source);
            string lettersText = ListUtils.string_of_list<string>(driveLetters, new wndInvisible.IdentityStringFunc());
            Misc.myLog.printDisp.Invoke("received dbt_deviceremovecomplete with letters  =  " + lettersText);
            Misc.execInThread.Invoke(new wndInvisible.DriveRemovalAction(this.removeElementForDrive, this.uid, driveLetters));
          }
          else
          {
            Misc.myLog.printDisp.Invoke("received dbt_deviceremovecomplete with devtype  =  " + deviceType.ToString(CultureInfo.InvariantCulture));
          }
          return IntPtr.Zero;
        }
        // Returns zero with no work and without setting handled.
        if (num == 32774)
        {
          return IntPtr.Zero;
        }
        if (num == 32771)
        {
          return IntPtr.Zero;
        }
        // Query-remove failed. For a handle, RebuildDriveAfterQueryFailure runs on another thread
        // with the handle and the hook's hwnd; for a volume the event is only logged.
        if (num == 32770)
        {
          int deviceType = Marshal.ReadInt32(lParam, 4);
          if (deviceType == 6)
          {
            BelmeVan.disk_watch.DEV_BROADCAST_HANDLE broadcastHandle = (BelmeVan.disk_watch.DEV_BROADCAST_HANDLE)Marshal.PtrToStructure(lParam, typeof(BelmeVan.disk_watch.DEV_BROADCAST_HANDLE));
            IntPtr handle = broadcastHandle.dbch_handle;
            Misc.execInThread.Invoke(new wndInvisible.RebuildDriveAfterQueryFailure<a>(this.onAksModifiedInDbUpdateDesktop, hwnd, handle));
          }
          else
          {
            Misc.myLog.printDisp.Invoke("query remove failed - volume");
          }
          // Both device types set handled here, and the message returns zero.
          handled = true;
          return IntPtr.Zero;
        }
        return IntPtr.Zero;
      }
      return IntPtr.Zero;
    }
  }
}
