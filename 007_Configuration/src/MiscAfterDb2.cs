/*
 * Lets the user re-link missing files, and also covers the new-version dialog, tree collapsing,
 * folder untagging and the file sort link. For moved files, a folder picker starts a background
 * thread that walks the chosen folder and fills a shared dictionary that maps missing records to
 * files found on disk, while a modal progress window stays open. The shared
 * MainWindow.stopSearchMovedFiles flag links the two: it is cleared before the thread starts and
 * set by either dialog button. Accepting applies the matches to the database on another thread and
 * then shows the shadow-files window; any other close aborts the search thread. Work that touches
 * WPF controls is marshalled to the dispatcher through gui2 or RunOnDispatcher.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Db;
using static Tabbles_decl;
using BelmeVan;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Media;
using System.Threading;
using Microsoft.FSharp.Collections;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceModel;
using BelmeVan.TabblesServ;

using System.Windows.Interop;
using System.Runtime.CompilerServices;

public static partial class MiscAfterDb2 {
	// importante finestra sopra alle altre.
	[DllImport("user32.dll", SetLastError = true)]
	public static extern bool SetForegroundWindow(int hWnd);

    /// <summary>
    /// Runs on the search thread. It walks the chosen folder once and hands each file to the
    /// matching callback until a stop predicate says to quit. ThreadAbortException is the normal
    /// way a cancelled search ends, so it is only logged.
    /// </summary>
    internal static void SearchForMovedFiles(Microsoft.FSharp.Collections.FSharpList<fileInDbFormat> files_not_found,
        Microsoft.FSharp.Core.FSharpFunc<
            Microsoft.FSharp.Collections.FSharpList<System.IO.DirectoryInfo>,
            Microsoft.FSharp.Core.FSharpFunc<
                Microsoft.FSharp.Core.FSharpFunc<
                    string,
                    Microsoft.FSharp.Core.Unit
                >,
                Microsoft.FSharp.Core.FSharpFunc<
                    Microsoft.FSharp.Core.FSharpFunc<
                        string,
                        Microsoft.FSharp.Core.Unit
                    >,
                    Microsoft.FSharp.Core.FSharpFunc<
                        Microsoft.FSharp.Core.FSharpFunc<
                              Unit,
                              bool
                        >,
                        Microsoft.FSharp.Core.FSharpFunc<
                            Microsoft.FSharp.Core.FSharpFunc<
                                Unit,
                                bool
                            >,
                            Unit
                        >
                    >
                >
            >
        > iterFilesInDirRecursively,
        System.IO.DirectoryInfo di,
        wnd_searching_for_moved_files progressWin,
        Dictionary<fileInDbFormat, fileInDbFormat> found,
      Unit unitVar0
    )
    {
        Unit a;
        try
        {

            // iterFilesInDirRecursively is a curried F# function, and InvokeFast applies all five
            // arguments in one call. The arguments are the root list (only di), a callback that
            // shows the current name, a callback that matches a file, and two stop predicates: all
            // missing files found, or the shared stop flag raised.
            FSharpFunc<FSharpList<DirectoryInfo>, FSharpFunc<string, Unit>>.InvokeFast(
                  iterFilesInDirRecursively,
                  FSharpList<DirectoryInfo>.Cons(di, FSharpList<DirectoryInfo>.Empty),
                  FuncConvert.ToFSharpFunc((string fname4) =>
                  {
                      return ShowSearchedFileName(progressWin, fname4);
                  }),
                  FuncConvert.ToFSharpFunc((string fpath) =>
                  {
                      return MatchFileAgainstMissingFiles(files_not_found, progressWin, found, fpath);
                  }),
                  FuncConvert.ToFSharpFunc((Unit _unit) =>
                  {
                      return AllMissingFilesFound(files_not_found, found, _unit);
                  }),
                  FuncConvert.ToFSharpFunc((Unit _unit2) =>
                  {
                      return IsMovedFilesSearchStopped();
                  })
            );
            // Reached once the walk ends, whether it was exhausted or stopped. The call is sent to
            // the dispatcher at Background priority because progressWin belongs to the UI thread.
            a = gui2<Unit>(DispatcherPriority.Background).Invoke(
            FuncConvert.ToFSharpFunc((Unit __unit) =>
             {
                 return EnableCancelButton(progressWin, __unit);
             })
            );

        }
        catch (Exception caught)
        {
            // Non-Exception objects thrown from other languages reach the catch wrapped in
            // RuntimeWrappedException, so they are unwrapped before the type test.
            Exception e = caught is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caught).WrappedException as Exception : caught;
            // buttonSpecifyLocationClicked calls th1.Abort() when the progress dialog closes
            // without acceptance, and that raises this exception on this thread.
            if (e is ThreadAbortException)
            {
                a = Misc.myLog.printDisp.Invoke(
                 @"Categorizing thread aborted by user. This is not an error."
                );
                return;
            }

            // Any other failure is shown to the user instead of being allowed to end the
            // background thread silently.
            Misc.showCrashDialog(e, null, @"categorizing thread crashed - ");
            a = null;
        }

    }

    /// <summary>
    /// The three argument counts of one tell F# callers that the method takes three separate
    /// curried arguments. Nothing happens unless the folder picker returns OK.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    public static void buttonSpecifyLocationClicked(
       FSharpList<fileInDbFormat> files_not_found,
       FSharpFunc<
            FSharpList<DirectoryInfo>,
            FSharpFunc<
               FSharpFunc<string, Unit>,
                FSharpFunc<
                    FSharpFunc<string, Unit>,
                    FSharpFunc<
                        FSharpFunc<Unit, bool>,
                        FSharpFunc<
                            FSharpFunc<Unit, bool>,
                            Unit
                        >
                    >
                >
            >
        > iterFilesInDirRecursively,
       Window wnd
   )
    {
        var dialog = new System.Windows.Forms.FolderBrowserDialog();
        var result = dialog.ShowDialog();

        if (result == System.Windows.Forms.DialogResult.OK)
        {
            DirectoryInfo di = new DirectoryInfo(dialog.SelectedPath);

            var progressWin = new wnd_searching_for_moved_files();
            // The number of files to scan is not known ahead of time, so the bar gets a dummy 0 to
            // 1 range and runs indeterminate (set below).
            progressWin.pbar.Maximum = 1;
            progressWin.pbar.Minimum = 0;
            progressWin.btn_cancel.Click += new System.Windows.RoutedEventHandler(delegate (object sender, System.Windows.RoutedEventArgs e)
            {
                // Both buttons raise the shared stop flag and close the dialog: accept with true
                // (the matches are applied), cancel with false. Disabling each one keeps repeated
                // clicks from doing anything more.
                progressWin.btn_cancel.IsEnabled = false;
                MainWindow.stopSearchMovedFiles = true;
                progressWin.DialogResult = false;
            });

            progressWin.btn_accept.Click += new System.Windows.RoutedEventHandler(delegate (object sender, System.Windows.RoutedEventArgs e)
            {
                progressWin.btn_accept.IsEnabled = false;
                MainWindow.stopSearchMovedFiles = true;
                progressWin.DialogResult = true;
            });
            progressWin.pbar.IsIndeterminate = true;


            // Keys are entries from files_not_found and values are the matching files on disk. The
            // search thread writes to it, and the accept branch reads it after the dialog has
            // closed.
            Dictionary<fileInDbFormat,
            fileInDbFormat>
                found = new Dictionary<fileInDbFormat, fileInDbFormat>();

            Thread th1 = new Thread(new ThreadStart(delegate ()
            {
                SearchForMovedFiles(files_not_found, iterFilesInDirRecursively, di, progressWin, found, null);
            }));

            th1.Priority = ThreadPriority.Normal;
            // A background thread does not keep the process alive if the application exits while
            // the search is still running.
            th1.IsBackground = true;
            // The flag must be cleared before Start. A true value left over from an earlier search
            // would otherwise stop the new walk at once.
            MainWindow.stopSearchMovedFiles = false;
            th1.Start();

            progressWin.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            // ShowDialog blocks until one of the buttons sets DialogResult or the window is
            // closed. Only the accept button yields true.
            var result_dialog = progressWin.ShowDialog();
            // A false or null result (a window closed any other way) goes to the abort branch.
            if (Misc.nullableIsTrue(result_dialog))
            {
                DateTime d00 = DateTime.Now;

                // The database updates run off the UI thread. Each missing file that has a match
                // in found is re-pathed on its own.
                Misc.execInThread.Invoke(
                  FuncConvert.ToFSharpFunc<Unit, Unit>((Unit _unit) =>
                  {
                      foreach (fileInDbFormat fi1 in files_not_found)
                      {
                          fileInDbFormat fi2 = null;
                          // Missing files the search never matched are skipped and keep their old
                          // record.
                          if (!Misc.dictionary_try_get_value(found, fi1, ref fi2))
                          {
                              continue;
                          }
                          // The record of the missing file moves to where it was found.
                          var err = MiscAfterDb.dbUpdateFilePathSingle(dbFunctionsWithTransactions.movedOrRenamed.MorMoved, MiscAfterDb.wakeUpThreads.DoNotWakeUpThreads, fi1, fi2, false);
                          // setFileSha runs only for pairs whose move returned MfrMoved. A failed
                          // move leaves that record as it was and continues with the next one.
                          if (err != dbFunctionsWithTransactions.moveFileInDbResult.MfrMoved)
                          {
                              continue;
                          }

                          dbFunctionsWithTransactions.setFileSha(
                            fi1.fiPathInDbFormat,
                            fi2,
                            forceOverwriteIfPresent: false
                          );

                      }

                      // Scheduled at ApplicationIdle after every update has been tried.
                      // showDialogWhichDisplaysAndSolvesShadowFiles then dispatches again at
                      // Normal priority.
                      RunOnDispatcher<object, Unit>(null, DispatcherPriority.ApplicationIdle,
                      FuncConvert.ToFSharpFunc<Unit, Unit>((Unit __unit) =>
                      {
                          showDialogWhichDisplaysAndSolvesShadowFiles(files_not_found)
                          ; return null;
                      })
                      );
                      return null;
                  })
                );
                return;
            }
            else
            {
                // Ends the search, which SearchForMovedFiles catches as ThreadAbortException. The
                // found dictionary is discarded without being applied.
                th1.Abort();
            }
        }
    }

    /// <summary>
    /// Builds a curried updater that captures cts. Applying it to a value and then to a ProgressBar
    /// calls UpdateMissingFileProgressBar(cts, fp, pb).
    /// </summary>
    internal static FSharpFunc<a, FSharpFunc<ProgressBar, Unit>> CreateProgressBarUpdater<a>(
      FSharpList<ctInDbFormat> cts
    )
    {
        return FuncConvert.ToFSharpFunc((a fp) =>
        {
            return FuncConvert.ToFSharpFunc((ProgressBar pb) =>
            {
                return UpdateMissingFileProgressBar(cts, fp, pb);
            });
        });
    }

    /// <summary>
    /// Dispatching to the UI thread lets this be called from worker threads, such as the
    /// path-update thread above.
    /// </summary>
    public static void showDialogWhichDisplaysAndSolvesShadowFiles(
         FSharpList<fileInDbFormat> files_not_found
        )
    {
        RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
         FuncConvert.ToFSharpFunc((Unit _unit) =>
         {
             return ShowShadowFilesWindow(files_not_found);
         }));
    }

	/// <summary>
	/// Reads and writes go straight to App.Configuration.AppSettings.SavedAt, with no copy kept
	/// here.
	/// </summary>
	public static Microsoft.FSharp.Core.FSharpOption<DateTime> g_last_check_for_new_version { get { return App.Configuration.AppSettings.SavedAt; } set { App.Configuration.AppSettings.SavedAt = value; } }
	/// <summary>
	/// Runs the download on a worker thread through Misc.execInThread, so a click on the dialog's
	/// download label does not block the UI.
	/// </summary>
	public static void downloadAndInstallTabbles(string urlDownload) {
		Misc.execInThread.Invoke(
          FuncConvert.ToFSharpFunc<Unit, Unit>((Unit _unit) =>
          {
              download_and_install_tabbles_from_this_thread(urlDownload);
              return null;
          })
        );
	}
	/// <summary>
	/// a, b and c are the three version numbers of the new release. The dialog's labels act as
	/// links for download, close and changelog.
	/// </summary>
	internal static void ShowNewVersionDialog(int a, int b, int c, Microsoft.FSharp.Core.FSharpOption<DateTime> maybeBuildDateOfNewVersion, String testoCustom, String urlDownload, String url_recent_changes, Unit unitVar) {
		wnd_new_version new_version_window = new wnd_new_version();

		new_version_window.lblCustom.Text = testoCustom;

		new_version_window.lbl_download.MouseLeftButtonUp +=
		  new MouseButtonEventHandler(delegate (object sender, MouseButtonEventArgs e)
		  {
			  downloadAndInstallTabbles(urlDownload);
		  });

		new_version_window.lbl_close.MouseLeftButtonUp +=
			new MouseButtonEventHandler(delegate (object sender, MouseButtonEventArgs e)
			{ new_version_window.Close(); });

		new_version_window.lbl_see_changelog.MouseLeftButtonUp +=
		  new MouseButtonEventHandler(delegate (object sender, MouseButtonEventArgs e)
		  {
			  // The changelog address is passed to Process.Start as given.
			  Process.Start(url_recent_changes);
		  });

		// The resource text holds a [N] placeholder that is replaced by the dotted version. For
		// example, a = 3, b = 2, c = 10 gives "3.2.10".
		String s = BelmeVan.Resource1.anewv.Replace("[N]",
		  (
			 "" +
			 (a) + "." + (b) + "." + (c)));

		new_version_window.lbl_new.Text = s;
		// The license warning is visible only when a build date was supplied and
		// currentLicenseIsTooOldForVersion returns non-null for it. Otherwise it is collapsed.
		new_version_window.lblWarningLicense.Visibility = maybeBuildDateOfNewVersion != null
		  ? (MiscAfterDb.currentLicenseIsTooOldForVersion(maybeBuildDateOfNewVersion.Value) != null
			? System.Windows.Visibility.Visible
			: System.Windows.Visibility.Collapsed)
		  : System.Windows.Visibility.Collapsed;

		new_version_window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
		// Modal, so the caller is blocked until the window is closed.
		new_version_window.ShowDialog();

	}

	/// <summary>
	/// Compares the server's latest version with the running one and, if it is newer, shows the
	/// new-version dialog on the UI thread.
	/// </summary>
	[CompilationArgumentCounts(new int[] { 1, 1 })]
	public static void check_update_connect_internet_part2(NewVersionData data,
	 bool show_msg_if_not_present) {

		// Both version strings need at least three dot-separated integer parts. Fewer parts throw
		// IndexOutOfRangeException, non-numeric parts throw FormatException from int.Parse, and
		// any fourth part is ignored.
		var arrNow = data.latestVersion.Split(new char[] { '.' });

		int aSerNow = int.Parse(arrNow[0]);
		int bSerNow = int.Parse(arrNow[1]);
		int cSerNow = int.Parse(arrNow[2]);

		Microsoft.FSharp.Core.FSharpOption<DateTime> maybeBuildDateOfNewVersion =
		  Misc.optionOfNullable<DateTime>(data.buildDateOfLatestVersion);
		String testoCustom = data.customText;

		String s_version = Misc.code_version();
		var arrCurr = s_version.Split(new char[] { '.' });
		int aSerCurr = int.Parse(arrCurr[0]);
		int bSerCurr = int.Parse(arrCurr[1]);
		int cSerCurr = int.Parse(arrCurr[2]);

		// Compares major, then minor, then patch. Latest 2.1.0 against current 2.0.9 gives 2 == 2
		// and 1 > 0, so true. Latest 2.0.9 against current 2.1.0, or two equal versions, gives
		// false.
		bool isTabblesNewerVersionAvailable =
		  aSerNow > aSerCurr || (
			aSerNow == aSerCurr && bSerNow > bSerCurr)
			||
			(aSerNow == aSerCurr && bSerNow == bSerCurr && cSerNow > cSerCurr);

		// The dispatcher call always happens, but when no newer version exists the lambda shows
		// nothing.
		gui2<Microsoft.FSharp.Core.Unit>(
          DispatcherPriority.Normal).Invoke(
        FuncConvert.ToFSharpFunc<Unit, Unit>((Unit __unit) =>
        {
            if (isTabblesNewerVersionAvailable)
            {
                ShowNewVersionDialog(aSerNow, bSerNow, cSerNow,
                 maybeBuildDateOfNewVersion, 
                 testoCustom,  data.urlToDownloadLatest64bit,
                  data.urlCompleteChangelog, null);
            }
            return null;
        })
        );
	}
	/// <summary>
	/// Walks the panel's tree breadth-first. It starts from every item that
	/// getAllTreeViewItemsInTree returns, takes children from GetTreeItemChildren and passes each
	/// visited item to CollapseTreeItem together with uid.
	/// </summary>
	[CompilationArgumentCounts(new int[] { 1, 1 })]
	public static void fpTreeCollapse(wnd_file_panel fp, userData uid) {
        Misc.traverseTreeBreadth<TreeViewItem>(
            SeqModule.ToList(getAllTreeViewItemsInTree(fp)), 
            FuncConvert.ToFSharpFunc((TreeViewItem b) =>
            {
                return GetTreeItemChildren(b);
            }), 
            FuncConvert.ToFSharpFunc((TreeViewItem item) =>
            {
                return CollapseTreeItem(item, uid);
            })
        );
	}
	public static MiscAfterDb2.file_sort_mode g_file_sort_mode { get { return App.Configuration.AppSettings.SortMode; } set { App.Configuration.AppSettings.SortMode = value; } }

	/// <summary>
	/// dc.Tag is the F# union case index. Case 1 queues a recursive background task and returns at
	/// once. Every other case untags only the folder's own record, synchronously, and reports the
	/// result as UfNonRec.
	/// </summary>
	internal static dbFunctionsWithTransactions.untagFolderResult UntagFolderRecursively(fileInDbFormat folder, FSharpList<phTag> akStrL, UntagChoice.preference dc) {
		
		switch (dc.Tag) {

		case 1:

				// The task-list item is a WPF control, so it is created on the dispatcher. Its
				// progress object is then handed to the task before the task is assigned back to
				// it.
				BelmeVan.ucTaskListItem ucTli = RunOnDispatcher<object, ucTaskListItem>(null, DispatcherPriority.Normal,
				  FuncConvert.ToFSharpFunc((Unit _unit) => {
					  return CreateTaskListItem(); 
				  }));


				task task = task.NewTaTagOrUntagThisFolderWithTheseLabelsRecursively
				  (

					new taskTagFolder(akStrL, folder, DateTime.Now,
					ucTli.progress, false)

				  );


				ucTli.Task = task;

				RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal,
				  FuncConvert.ToFSharpFunc((Unit _unit) => {
					  return ShowTaskListItem(ucTli, task); 
				  }));

				// Enqueueing runs inside critSec. The UfRecTaggingStarted result means the work
				// was queued, not that it has finished.
				critSec<Unit>(
				  FuncConvert.ToFSharpFunc((Unit _unit) => {
					  return EnqueueTask(task); 
				  }));

				return dbFunctionsWithTransactions.untagFolderResult.UfRecTaggingStarted;
		default:

				// A one-element list holding a new fileInDbFormat built from the folder's path and
				// disk id, with true as the third argument.
				var lf1 =
				  FSharpList<ctInDbFormat>.Cons(
					ctInDbFormat.NewCtFile(
					  new fileInDbFormat(folder.fiPathInDbFormat, folder.fiDiskId, true)),
					FSharpList<ctInDbFormat>.Empty
					);

				dbFunctionsWithTransactions.untagResultSingleFile untag_close_folder_recursively_result =
				  dbFunctionsWithTransactions.untagCtsInDbAndQueueForRemovingMetadata(
				  akStrL, lf1);

				// The tag that lacks permission is carried into the UfNonRec result so the caller
				// can report it.
				if (untag_close_folder_recursively_result is dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission) {

					var		noPermission = (dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermission)
					  untag_close_folder_recursively_result;
					  string        tag = noPermission._tagForWhichYouDontHavePermission;
					return dbFunctionsWithTransactions.untagFolderResult.
					  NewUfNonRec(
					  dbFunctionsWithTransactions.untagResultSingleFile.NewUrNoPermission(tag)
					  );

				} else if (untag_close_folder_recursively_result is
				  dbFunctionsWithTransactions.untagResultSingleFile._UrNoPermissionToUntagInGeneral)
				{
					return dbFunctionsWithTransactions.untagFolderResult.
					  NewUfNonRec(
						dbFunctionsWithTransactions.untagResultSingleFile.UrNoPermissionToUntagInGeneral
					  );

				} else {
					// On success, afterUntagTaggables runs with DoNotUpdateAks, and the records
					// that lost tags are returned to the caller.
					var		ok = (dbFunctionsWithTransactions.untagResultSingleFile.UrOk)
					  untag_close_folder_recursively_result;
					FSharpList<ctInDbFormat> ctsWhoseTagListHasChanged = ok._ctsWhichLostTags;

					MiscAfterDb.afterUntagTaggables(
					 Misc.recalculateSuggestedAndUpdateAks.DoNotUpdateAks,
					  akStrL
					);
					return dbFunctionsWithTransactions.untagFolderResult.
					  NewUfNonRec(
					  dbFunctionsWithTransactions.untagResultSingleFile.NewUrOk(ctsWhoseTagListHasChanged)
					);

				}
		}
	}


	/// <summary>
	/// When the caller already supplies a choice, the folder is untagged without asking, and the
	/// same choice is returned so the next folder can reuse it. Otherwise the prompt is shown on
	/// the dispatcher, and its result, including any new choice, is returned.
	/// </summary>
	[CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
	public static FSharpOption<Tuple<dbFunctionsWithTransactions.untagFolderResult, FSharpOption<UntagChoice.preference>>> maybeShowDialogUntagRecursivelyForFolder(
	 fileInDbFormat folder, FSharpOption<UntagChoice.preference> whatToDoForThisFolder, int howManyFoldersRemain,
	 FSharpList<phTag> akStrL, Window owner
	 ) {
		if (whatToDoForThisFolder != null) {
            UntagChoice.preference dc = whatToDoForThisFolder.Value;

            return Microsoft.FSharp.Core.FSharpOption<Tuple<
				dbFunctionsWithTransactions.untagFolderResult, FSharpOption<UntagChoice.preference>>>
				.Some(
				 new Tuple<dbFunctionsWithTransactions.untagFolderResult,
				  FSharpOption<UntagChoice.preference>>(UntagFolderRecursively(folder, akStrL, dc), whatToDoForThisFolder)

				);
		} else {

			return 
			  RunOnDispatcher<object, FSharpOption<Tuple<dbFunctionsWithTransactions.untagFolderResult, 
					  FSharpOption<UntagChoice.preference>>>>(null,
					DispatcherPriority.Normal, FuncConvert.ToFSharpFunc(
						(Unit _unit) => {
							return ShowUntagFolderRecursivelyPrompt(folder, howManyFoldersRemain, akStrL, owner); 
			  }));
		}
	}
	/// <summary>
	/// Turns an Inline into a link. It shows a hand cursor, turns yellow on hover, and on
	/// left-click opens a context menu filled by fillFileSortMenu. Leaving the link hands the
	/// colour back to ResetFileSortLinkForeground.
	/// </summary>
	internal static void AttachFileSortMenu<a>(a fp,
	  FSharpFunc<ContextMenu, FSharpFunc<a, Unit>> fillFileSortMenu, Inline u) where a :
	  wnd_file_panel {
		u.Cursor = Cursors.Hand;
		u.MouseLeftButtonUp +=
		  new MouseButtonEventHandler(delegate (Object sender, MouseButtonEventArgs us) {
			  // A new menu is built on every click, so its entries reflect the panel's state at
			  // that moment.
			  ContextMenu pmi = new ContextMenu();
			  pmi.Placement = PlacementMode.MousePoint;
			  // The panel is the placement target, and the menu opens at the mouse position.
			  pmi.PlacementTarget = fp;
			  fillFileSortMenu.Invoke(pmi).Invoke(fp);
		  });

		u.MouseEnter +=
		  new MouseEventHandler(delegate (object sender, MouseEventArgs ev) {
			  u.Foreground = Brushes.Yellow;
		  });

		u.MouseLeave +=
		  new MouseEventHandler(delegate (object sender3, MouseEventArgs ev2) {
			  ResetFileSortLinkForeground(fp, u);
		  });

	}
}
