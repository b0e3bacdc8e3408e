/*
 * Keeps the application's process-wide mutable state in one static class: flags, optional values,
 * window references, F# lists, .NET queues, sets and dictionaries, and arrays of wait handles. F#
 * lists and options are immutable, so callers change them by assigning a new value to the field.
 * Queues, the set and the dictionaries are instead changed in place through references that never
 * move. The class takes no locks of its own, so any code that touches a field from more than one
 * thread has to coordinate on its own.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using static Tabbles_decl;

namespace App.Configuration
{
  /// <summary>
  /// As a static class, each field exists once per process and is seen by every caller, so a value
  /// written by one window or worker is what every other reader gets next.
  /// </summary>
  internal static class SharedState
  {
    /// <summary>
    /// Three states are possible: None, which is the starting value because F# represents None as
    /// null, Some true and Some false.
    /// </summary>
    internal static FSharpOption<bool> OptionalFilterEnabled;

    /// <summary>
    /// Starts as null, which F# reads as None, meaning no user is selected.
    /// </summary>
    internal static FSharpOption<userData> OptionalSelectedUser;

    internal static readonly DateTime StartupTime;

    internal static readonly string StartupLabel;

    internal static readonly System.Globalization.DateTimeFormatInfo DateFormatInfo;

    internal static bool StateFlag;

    internal static readonly string AppTitle;

    internal static readonly string HelpUrl;

    internal static readonly string ConfigFileName;

    internal static readonly string DataFolderName;

    internal static readonly string SearchPrefix;

    internal static readonly string SeparatorText;

    internal static readonly string DefaultTagName;

    internal static readonly string ClipboardFormatName;

    internal static readonly string DatePattern;

    internal static readonly string EmptyFileMessage;

    internal static readonly string TrashFolderName;

    internal static readonly string SuffixText;

    internal static readonly string PrefixText;

    internal static readonly string NewlineText;

    internal static readonly string ExtensionText;

    internal static Misc.file_view_mode ViewMode;

    /// <summary>
    /// Starts as null, so it reads as None until something assigns it.
    /// </summary>
    internal static FSharpOption<FSharpList<string>> OptionalPathParts;

    internal static string CurrentPath;

    /// <summary>
    /// Has no initializer, so it starts as null rather than as the empty F# list. F# list functions
    /// must not be given it before it is assigned.
    /// </summary>
    internal static FSharpList<Tuple<fileInDbFormat, bool>> FileFlagPairs;

    internal static FSharpList<fileInDbFormat> PendingFiles;

    /// <summary>
    /// Adding an item the set already holds makes Add return false and keeps a single copy, so each
    /// metadata entry is held only once.
    /// </summary>
    internal static readonly System.Collections.Generic.HashSet<Misc.taskScanMetadataInDocument> ScannedMetadata = new System.Collections.Generic.HashSet<Misc.taskScanMetadataInDocument>();

    /// <summary>
    /// Readonly only fixes the queue object, while Enqueue and Dequeue still change its contents in
    /// first-in, first-out order. Dequeue on an empty queue throws InvalidOperationException.
    /// </summary>
    internal static readonly System.Collections.Generic.Queue<Misc.taskTagDocumentInMetadata> TagDocumentQueue = new System.Collections.Generic.Queue<Misc.taskTagDocumentInMetadata>();

    /// <summary>
    /// The list is immutable, so adding a file means building a new list, for example with a cons,
    /// and storing it back here. A reader that copied the old reference keeps seeing the old
    /// contents.
    /// </summary>
    internal static FSharpList<fileInDbFormat> QueuedFiles = ListModule.Empty<fileInDbFormat>();

    internal static FSharpList<ctInDbFormat> QueuedCtList = ListModule.Empty<ctInDbFormat>();

    /// <summary>
    /// Each element holds two file records, and the list starts empty.
    /// </summary>
    internal static FSharpList<Tuple<fileInDbFormat, fileInDbFormat>> FilePairs = ListModule.Empty<Tuple<fileInDbFormat, fileInDbFormat>>();

    internal static FSharpList<Tuple<fileInDbFormat, fileInDbFormat>> PendingFilePairs = ListModule.Empty<Tuple<fileInDbFormat, fileInDbFormat>>();

    internal static readonly System.Collections.Generic.Queue<Misc.operationUpdateTagsOfCts> TagUpdateQueue = new System.Collections.Generic.Queue<Misc.operationUpdateTagsOfCts>();

    internal static readonly System.Collections.Generic.Queue<Misc.urlRenameData> UrlRenameQueue = new System.Collections.Generic.Queue<Misc.urlRenameData>();

    internal static FSharpList<phTabble> PhTabbleList = ListModule.Empty<phTabble>();

    internal static FSharpList<phTabble> PendingPhTabbles = ListModule.Empty<phTabble>();

    internal static FSharpList<Tuple<phTabble, phTabble>> PhTabblePairs = ListModule.Empty<Tuple<phTabble, phTabble>>();

    internal static FSharpList<phTag> PhTagList = ListModule.Empty<phTag>();

    /// <summary>
    /// Each entry is a whole list of file pairs, so one Dequeue hands over a complete batch rather
    /// than a single pair.
    /// </summary>
    internal static readonly System.Collections.Generic.Queue<FSharpList<Tuple<fileInDbFormat, fileInDbFormat>>> PairListQueue = new System.Collections.Generic.Queue<FSharpList<Tuple<fileInDbFormat, fileInDbFormat>>>();

    /// <summary>
    /// Starts as null rather than empty, like the other list fields that have no initializer.
    /// </summary>
    internal static FSharpList<Tuple<fileInDbFormat, fileInDbFormat>> FilePairQueueList;

    /// <summary>
    /// Starts as null, while PendingFileList below starts as the empty list, so the two need
    /// different checks before first use.
    /// </summary>
    internal static FSharpList<fileInDbFormat> FileList;

    internal static FSharpList<fileInDbFormat> PendingFileList = ListModule.Empty<fileInDbFormat>();

    internal static FSharpList<task> TaskList = ListModule.Empty<task>();

    internal static readonly System.Threading.WaitHandle[] StopWaitHandles;

    /// <summary>
    /// Holds a single AutoResetEvent that starts unsignaled, so WaitAny or WaitAll on this array
    /// blocks until Set is called. Each Set releases one waiter and then resets, and two Sets made
    /// before anyone waits count as one.
    /// </summary>
    internal static readonly System.Threading.WaitHandle[] ScanWaitHandles = new System.Threading.WaitHandle[] { new System.Threading.AutoResetEvent(false) };

    internal static readonly System.Threading.WaitHandle[] TagWaitHandles;

    internal static readonly System.Threading.WaitHandle[] RenameWaitHandles;

    internal static readonly System.Threading.WaitHandle[] DiskWaitHandles;

    internal static readonly System.Threading.WaitHandle[] FileWaitHandles;

    internal static readonly System.Threading.WaitHandle[] ImportWaitHandles;

    internal static readonly System.Threading.WaitHandle[] ExportWaitHandles;

    internal static readonly System.Threading.WaitHandle[] ShutdownWaitHandles;

    /// <summary>
    /// These flags start false because that is the default for static fields.
    /// </summary>
    internal static bool IsScanning;

    internal static bool IsTagging;

    internal static bool IsRenaming;

    internal static bool IsImporting;

    internal static bool IsExporting;

    internal static readonly char[] InvalidPathChars;

    internal static FSharpList<ctInDbFormat> CtList = ListModule.Empty<ctInDbFormat>();

    /// <summary>
    /// FSharpOption.None is null, so this initializer gives the same value as leaving the field
    /// unassigned.
    /// </summary>
    internal static FSharpOption<Misc.whoCalledQuickCategorize> QuickCallerOption = FSharpOption<Misc.whoCalledQuickCategorize>.None;

    internal static Misc.cosa_devo_fare_dopo_aver_mostrato_quick QuickPostDisplayAction;

    internal static bool IsKeyTyping;

    internal static FSharpOption<Misc.che_cosa_sto_digitando_da_tastiera> KeyboardTypingOption = FSharpOption<Misc.che_cosa_sto_digitando_da_tastiera>.None;

    internal static FSharpOption<FSharpList<logicalTabbleWithInitData>> LogicalTabblesOption;

    internal static FSharpOption<Misc.suggestedTabblesComputationResult> SuggestedResultOption;

    /// <summary>
    /// Stays null until a thread object is stored here.
    /// </summary>
    internal static System.Threading.Thread WorkerThread;

    internal static arrange_mode_quick_dialog ArrangeDialog;

    internal static arrange_mode_quick_dialog PendingArrangeDialog;

    /// <summary>
    /// The field always points to the same ref cell, but the size held inside the cell can still be
    /// replaced through its Value or contents.
    /// </summary>
    internal static readonly Microsoft.FSharp.Core.FSharpRef<System.Windows.Size> WindowSizeRef;

    internal static readonly System.Windows.Media.SolidColorBrush AccentBrush;

    internal static readonly System.Windows.Media.SolidColorBrush BorderBrush;

    internal static bool IsDragging;

    internal static BelmeVan.wnd_add_or_combine_tabbles AddOrCombineWindow;

    internal static System.Windows.Forms.NotifyIcon TrayIcon;

    /// <summary>
    /// Explicitly set to false, which is the same as the default for a bool.
    /// </summary>
    internal static bool IsTrayVisible = false;

    internal static FSharpOption<DateTime> LastActivityTime;

    internal static readonly FSharpFunc<string, Unit> LogAction;

    internal static readonly FSharpFunc<FSharpFunc<Unit, Unit>, Unit> NoArgAction;

    internal static readonly System.Windows.Media.Color HighlightColor;

    internal static bool IsScrolling;

    internal static bool IsSelecting;

    internal static readonly System.Windows.Point OriginPoint;

    /// <summary>
    /// Starts as null rather than as an empty list.
    /// </summary>
    internal static FSharpList<akAndParent> AkParentList;

    internal static Misc.clipboardTabbles.copyOrMove ClipboardOperation;

    /// <summary>
    /// Both window lists start as null, so a caller must assign them before iterating or consing
    /// onto them.
    /// </summary>
    internal static FSharpList<BelmeVan.wnd_file_panel> FilePanelList;

    internal static FSharpList<BelmeVan.wnd_image_viewer> ImageViewerList;

    internal static bool IsLoaded;

    internal static arrange_mode_quick_dialog FallbackArrangeDialog;

    internal static readonly string ResourceName;

    internal static readonly FSharpList<Misc.tabbles_xml> XmlDocList;

    internal static BelmeVan.wndTasks TasksWindow;

    internal static BelmeVan.wndFloatingProgress FloatingProgressWindow;

    internal static FSharpOption<System.Windows.Point> PointerPositionOption;

    internal static readonly System.Windows.Media.Color ShadowColor;

    internal static bool IsMouseDown;

    internal static bool IsResizing;

    internal static bool IsFocusPending;

    internal static bool IsClosing;

    internal static FSharpOption<System.Windows.Point> PreviousPointerPoint;

    internal static readonly int ScrollStepSize;

    internal static readonly System.Windows.Media.Color ScrollBarColor;

    internal static readonly System.Windows.Media.Color ScrollThumbColor;

    internal static Misc.smooth_scroll_state ScrollState;

    internal static readonly FSharpFunc<FSharpFunc<Unit, Unit>, Unit> ScrollCallback;

    internal static readonly FSharpFunc<phTabble, string> PhTabbleLabelFunc;

    /// <summary>
    /// The dictionary object is fixed, but entries can still be added and removed. Reading a
    /// missing key with the indexer throws KeyNotFoundException, while TryGetValue does not.
    /// </summary>
    internal static readonly System.Collections.Generic.Dictionary<formula_key, Misc.historyData> HistoryByKey;

    internal static readonly System.Tuple<Microsoft.FSharp.Core.FSharpFunc<string, resultGetPathPrefixOfDiskId>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>> DiskPathResolvers;

    internal static readonly FSharpFunc<string, Unit> PathLogger;

    internal static readonly FSharpFunc<string, resultGetPathPrefixOfDiskId> DiskIdPrefixLookup;

    internal static readonly FSharpFunc<Unit, Unit> NoOpAction;

    internal static readonly System.Tuple<Microsoft.FSharp.Core.FSharpFunc<string, FSharpOption<diskIdAndPrefixToAdd>>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>> DiskIdAddResolver;

    internal static readonly FSharpFunc<string, Unit> DiskIdLogger;

    internal static readonly FSharpFunc<string, FSharpOption<diskIdAndPrefixToAdd>> DiskIdAddLookup;

    internal static readonly FSharpFunc<Unit, Unit> NoOpStep;

    internal static readonly FSharpFunc<string, FSharpOption<Misc.diskIdAndPathInDbFormat>> DiskPathLookup;

    internal static readonly FSharpFunc<string, Misc.diskIdAndPathInDbFormat> DiskPathParser;

    internal static readonly FSharpList<string> RecentPaths = ListModule.Empty<string>();

    /// <summary>
    /// Assigning null is the F# None value, so this field starts with no data.
    /// </summary>
    internal static FSharpOption<Misc.datiLogicaSpecialeTesoro> TreasureDataOption = null;

    internal static bool IsTreasureOpen;

    internal static bool IsConfigDirty;

    internal static bool IsSaving;

    internal static bool IsLoadingSettings;

    /// <summary>
    /// Maps each file panel to its running Task and to the CancellationTokenSource used to cancel
    /// that task. Add throws on a panel already present, so each panel holds at most one pair
    /// unless the indexer overwrites it.
    /// </summary>
    internal static readonly System.Collections.Generic.Dictionary<BelmeVan.wnd_file_panel, Tuple<System.Threading.Tasks.Task, System.Threading.CancellationTokenSource>> PanelTaskMap = new System.Collections.Generic.Dictionary<BelmeVan.wnd_file_panel, Tuple<System.Threading.Tasks.Task, System.Threading.CancellationTokenSource>>();

    /// <summary>
    /// Has the same key and value shape as PanelTaskMap but is a separate dictionary, so an entry
    /// in one does not appear in the other.
    /// </summary>
    internal static readonly System.Collections.Generic.Dictionary<BelmeVan.wnd_file_panel, Tuple<System.Threading.Tasks.Task, System.Threading.CancellationTokenSource>> PanelCancelMap = new System.Collections.Generic.Dictionary<BelmeVan.wnd_file_panel, Tuple<System.Threading.Tasks.Task, System.Threading.CancellationTokenSource>>();

    /// <summary>
    /// Null means None here, so no panel task is recorded at startup.
    /// </summary>
    internal static FSharpOption<Tuple<System.Threading.Tasks.Task, System.Threading.CancellationTokenSource>> PanelTaskOption = null;

    internal static readonly string StoragePrefix;

    /// <summary>
    /// Starts at 0, and in the default unchecked context incrementing it past int.MaxValue wraps to
    /// int.MinValue without throwing.
    /// </summary>
    internal static int Counter;
  }
}
