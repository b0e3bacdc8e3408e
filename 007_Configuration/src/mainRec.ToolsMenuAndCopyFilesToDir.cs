/*
 * Connects WPF menu items to actions and yields local file paths for copying files into a
 * directory. Each Add/Remove handler pair is an F# function value that attaches or detaches a
 * RoutedEventHandler on one MenuItem's Click or SubmenuOpened event. Each event factory turns a
 * curried F# callback into a RoutedEventHandler by wrapping it in a holder object whose Invoke
 * becomes the delegate's method. The click handlers auto-tag the panel's selection, open a search
 * over all tagged files, mark a submenu event handled, or bring the applied-rules and tasks
 * windows forward. Two lazy sequences map file records in database format to local paths, for
 * sources and for destinations under a target directory, and they throw Misc.DiskDetached as soon
 * as a path cannot be resolved.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Tabbles_decl;
using BelmeVan;

public static partial class mainRec
{
	internal partial class RunRulesRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
	{
		/// <summary>
		/// Detaches the given handler from Target.Click; the null return is how the F# Unit value
		/// is represented.
		/// </summary>
		public override Unit Invoke(RoutedEventHandler eventDelegate)
		{
			Target.Click -= eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Keeps a curried callback (sender first, then event args) so its Invoke can be the method of
	/// a RoutedEventHandler; the other callback holders below work the same way.
	/// </summary>
	[Serializable]
	internal sealed class EventCallbackHolder
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

		public EventCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, RoutedEventArgs e)
		{
			// InvokeFast passes both arguments in one call instead of first building the partially
			// applied function of the sender.
			FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	[Serializable]
	internal class RunRulesEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
	{
		/// <summary>
		/// Each call allocates a new holder, so two calls with the same callback give delegates
		/// with different targets that are not equal; removing one from an event leaves the other
		/// attached, so the exact delegate that was added must be kept for removal.
		/// </summary>
		public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			mainRec.EventCallbackHolder eventCallbackHolder = new mainRec.EventCallbackHolder(callback);
			return new RoutedEventHandler(eventCallbackHolder.Invoke);
		}
	}

	/// <summary>
	/// Captures the file panel and user so that a click can run uiAutoTagCtsAndPopup on them.
	/// </summary>
	[Serializable]
	internal sealed class RunRulesClickHandler
	{
		public wnd_file_panel FilePanel;
		public userData uid;

		public RunRulesClickHandler(wnd_file_panel filePanel, userData uid)
		{
			this.FilePanel = filePanel;
			this.uid = uid;
		}

		internal void Invoke(object sender, RoutedEventArgs e)
		{
			// selected_cts is read when the click happens, not when the handler is built, so
			// selection changes made after construction are picked up.
			mainRec.uiAutoTagCtsAndPopup(FilePanel.selected_cts, uid);
		}
	}

	/// <summary>
	/// Attaches to SubmenuOpened rather than Click, so the delegate runs each time Menu's submenu
	/// opens.
	/// </summary>
	[Serializable]
	internal class AdvancedAddHandler : FSharpFunc<RoutedEventHandler, Unit>
	{
		public MenuItem Menu;

		internal AdvancedAddHandler(MenuItem menu)
		{
			this.Menu = menu;
		}

		public override Unit Invoke(RoutedEventHandler eventDelegate)
		{
			Menu.SubmenuOpened += eventDelegate;
			return null;
		}
	}

	/// <summary>
	/// Counterpart of AdvancedAddHandler; -= removes nothing unless it is given a delegate equal to
	/// one added earlier.
	/// </summary>
	[Serializable]
	internal class AdvancedRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
	{
		public MenuItem Menu;

		internal AdvancedRemoveHandler(MenuItem menu)
		{
			this.Menu = menu;
		}

		public override Unit Invoke(RoutedEventHandler eventDelegate)
		{
			Menu.SubmenuOpened -= eventDelegate;
			return null;
		}
	}

	[Serializable]
	internal sealed class MenuClickCallbackHolder
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

		public MenuClickCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, RoutedEventArgs e)
		{
			FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	[Serializable]
	internal class AdvancedEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
	{
		public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			mainRec.MenuClickCallbackHolder menuClickCallbackHolder = new mainRec.MenuClickCallbackHolder(callback);
			return new RoutedEventHandler(menuClickCallbackHolder.Invoke);
		}
	}

	/// <summary>
	/// Marking the routed event handled stops handlers further along the route, such as enclosing
	/// menu items, from running unless they registered for handled events.
	/// </summary>
	[Serializable]
	internal sealed class AdvancedClickHandler
	{
		internal void Invoke(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
		}
	}

	/// <summary>
	/// Same attach pattern as the other add handlers, on Target.Click.
	/// </summary>
	[Serializable]
	internal class AllTaggedFilesAddHandler : FSharpFunc<RoutedEventHandler, Unit>
	{
		public MenuItem Target;

		internal AllTaggedFilesAddHandler(MenuItem target)
		{
			this.Target = target;
		}

		public override Unit Invoke(RoutedEventHandler eventDelegate)
		{
			Target.Click += eventDelegate;
			return null;
		}
	}

	[Serializable]
	internal class AllTaggedFilesRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
	{
		public MenuItem Target;

		internal AllTaggedFilesRemoveHandler(MenuItem target)
		{
			this.Target = target;
		}

		public override Unit Invoke(RoutedEventHandler eventDelegate)
		{
			Target.Click -= eventDelegate;
			return null;
		}
	}

	[Serializable]
	internal sealed class WindowCallbackHolder
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

		public WindowCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, RoutedEventArgs e)
		{
			FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	[Serializable]
	internal class AllTaggedFilesEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
	{
		public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			mainRec.WindowCallbackHolder windowCallbackHolder = new mainRec.WindowCallbackHolder(callback);
			return new RoutedEventHandler(windowCallbackHolder.Invoke);
		}
	}

	/// <summary>
	/// Holds every argument for activateSearchFp so the call can run later as a unit-to-unit
	/// function.
	/// </summary>
	[Serializable]
	internal class SearchFpActivator : FSharpFunc<Unit, Unit>
	{
		public wnd_file_panel FilePanel;
		public userData uid;
		public phTabble Tabble;
		public HtwaHandle htwa;
		public initTabbleElementData InitData;

		internal SearchFpActivator(wnd_file_panel filePanel, userData uid, phTabble tabble, HtwaHandle htwa, initTabbleElementData initData)
		{
			this.FilePanel = filePanel;
			this.uid = uid;
			this.Tabble = tabble;
			this.htwa = htwa;
			this.InitData = initData;
		}

		public override Unit Invoke(Unit unitVar0)
		{
			// The filter argument is always Rf_reset_filter and the rebuild argument always
			// ForceRebuildTreeNo, so every activation through this class takes those two choices.
			mainRec.activateSearchFp(
				this.Tabble,
				this.htwa,
				true,
				this.FilePanel,
				null,
				Misc.reset_file_filter.Rf_reset_filter,
				Misc.forceRebuildTree.ForceRebuildTreeNo,
				this.uid,
				this.InitData);
			return null;
		}
	}

	/// <summary>
	/// Opens a search listing every file that the user in uid has tagged.
	/// </summary>
	[Serializable]
	internal sealed class AllTaggedFilesClickHandler
	{
		public wnd_file_panel FilePanel;
		public userData uid;

		public AllTaggedFilesClickHandler(wnd_file_panel filePanel, userData uid)
		{
			this.FilePanel = filePanel;
			this.uid = uid;
		}

		internal void Invoke(object sender, RoutedEventArgs e)
		{
			// The set searched is the "is tagged" set for uid.udUid, wrapped as a phTabble.
			var ak = phTabble.NewPts(physicalTabbleSet.NewPtsIsTagged(this.uid.udUid));
			// The htwa handle starts from the Htwagf_none ground floor.
			var htwa = HtwaHandle.NewHtwa_from_ground_floor(htwagf.Htwagf_none);
			// Display data for the search: the "--is tagged" label, the user's generic color and
			// the user name.
			initTabbleElementData dat = new initTabbleElementData
			(
				"---unused--fr9uf48jfi4ji4",
				FSharpOption<string>.Some("--is tagged"),
				false,
				true,
				this.uid.udColorGeneric,
				false,
				FSharpOption<string>.Some(this.uid.udUserName),
				false
			);

			mainRec.SearchFpActivator searchFpActivator = new mainRec.SearchFpActivator(this.FilePanel, this.uid, ak, htwa, dat);
			// All values are built here on the clicking thread; only the activateSearchFp call is
			// handed to Misc.execInThread.
			Misc.execInThread.Invoke(searchFpActivator);
		}
	}

	[Serializable]
	internal class AppliedRulesHistoryAddHandler : FSharpFunc<RoutedEventHandler, Unit>
	{
		public MenuItem Target;

		internal AppliedRulesHistoryAddHandler(MenuItem target)
		{
			this.Target = target;
		}

		public override Unit Invoke(RoutedEventHandler eventDelegate)
		{
			Target.Click += eventDelegate;
			return null;
		}
	}

	[Serializable]
	internal class AppliedRulesHistoryRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
	{
		public MenuItem Target;

		internal AppliedRulesHistoryRemoveHandler(MenuItem target)
		{
			this.Target = target;
		}

		public override Unit Invoke(RoutedEventHandler eventDelegate)
		{
			Target.Click -= eventDelegate;
			return null;
		}
	}

	[Serializable]
	internal sealed class TabCallbackHolder
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

		public TabCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, RoutedEventArgs e)
		{
			FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	[Serializable]
	internal class AppliedRulesHistoryEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
	{
		public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			mainRec.TabCallbackHolder tabCallbackHolder = new mainRec.TabCallbackHolder(callback);
			return new RoutedEventHandler(tabCallbackHolder.Invoke);
		}
	}

	/// <summary>
	/// Reuses the single window in MiscAfterDb.gWndAppliedRules rather than creating one per click.
	/// </summary>
	[Serializable]
	internal sealed class AppliedRulesHistoryClickHandler
	{
		internal void Invoke(object sender, RoutedEventArgs e)
		{
			// Restoring first makes the window appear at normal size; a window that is Normal or
			// Maximized keeps its state.
			if (MiscAfterDb.gWndAppliedRules.WindowState == WindowState.Minimized)
			{
				MiscAfterDb.gWndAppliedRules.WindowState = WindowState.Normal;
			}
			MiscAfterDb.gWndAppliedRules.Show();
			MiscAfterDb.gWndAppliedRules.Activate();
		}
	}

	[Serializable]
	internal class TasksAddHandler : FSharpFunc<RoutedEventHandler, Unit>
	{
		public MenuItem Target;

		internal TasksAddHandler(MenuItem target)
		{
			this.Target = target;
		}

		public override Unit Invoke(RoutedEventHandler eventDelegate)
		{
			Target.Click += eventDelegate;
			return null;
		}
	}

	[Serializable]
	internal class TasksRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
	{
		public MenuItem Target;

		internal TasksRemoveHandler(MenuItem target)
		{
			this.Target = target;
		}

		public override Unit Invoke(RoutedEventHandler eventDelegate)
		{
			Target.Click -= eventDelegate;
			return null;
		}
	}

	[Serializable]
	internal sealed class FileCallbackHolder
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;

		public FileCallbackHolder(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			this.callback = callback;
		}

		internal void Invoke(object sender, RoutedEventArgs e)
		{
			FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, e);
		}
	}

	[Serializable]
	internal class TasksEventFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
	{
		public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
		{
			mainRec.FileCallbackHolder fileCallbackHolder = new mainRec.FileCallbackHolder(callback);
			return new RoutedEventHandler(fileCallbackHolder.Invoke);
		}
	}

	/// <summary>
	/// Shows the shared tasks window; Show on a window that is already visible leaves it open, and
	/// Activate brings it to the front.
	/// </summary>
	[Serializable]
	internal sealed class TasksClickHandler
	{
		internal void Invoke(object sender, RoutedEventArgs e)
		{
			Misc.gWndTasks.Show();
			Misc.gWndTasks.Activate();
		}
	}

	/// <summary>
	/// Lazy sequence of destination paths: each file name in filesSrc is joined to dir_dest's
	/// database path and resolved on dir_dest's disk. State 0 means not started, 1 enumerator just
	/// opened, 2 a path was just yielded, 3 finished.
	/// </summary>
	[Serializable]
	internal sealed class DestinationPathsEnumerable : GeneratedSequenceBase<string>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public fileInDbFormat dir_dest;
		public FSharpList<fileInDbFormat> filesSrc;
		public fileInDbFormat pathSrc;
		public string fname;
		public string destPathDb;
		public FSharpOption<string> LocalPath;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpOption<string> unionCase;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<fileInDbFormat> @enum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int State;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string current;

		public DestinationPathsEnumerable(fileInDbFormat dir_dest, FSharpList<fileInDbFormat> filesSrc, fileInDbFormat pathSrc, string fname, string destPathDb, FSharpOption<string> localPath, FSharpOption<string> unionCase, IEnumerator<fileInDbFormat> @enum, int state, string current)
		{
			this.dir_dest = dir_dest;
			this.filesSrc = filesSrc;
			this.pathSrc = pathSrc;
			this.fname = fname;
			this.destPathDb = destPathDb;
			this.LocalPath = localPath;
			this.unionCase = unionCase;
			this.@enum = @enum;
			this.State = state;
			this.current = current;
		}

		/// <summary>
		/// Returns 1 after putting the next path in current and 0 at the end; next is never set
		/// because this sequence yields single values only.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<string> next)
		{
			// A finished sequence keeps returning 0 on every further call.
			if (State == 3)
			{
				current = null;
				return 0;
			}
			if (State != 1)
			{
				// Returning after a yield: the previous item's values are cleared before
				// advancing.
				if (State == 2)
				{
					this.unionCase = null;
					this.LocalPath = null;
					this.destPathDb = null;
					this.fname = null;
					this.pathSrc = null;
				}
				else
				{
					// First call: the enumerator over filesSrc is opened here and disposed when
					// the sequence finishes or is closed.
					@enum = ((IEnumerable<fileInDbFormat>)filesSrc).GetEnumerator();
					State = 1;
				}
				if (@enum.MoveNext())
				{
					this.pathSrc = @enum.Current;
					// Example: a source path ending in "report.pdf" with dir_dest path "out" gives
					// fname "report.pdf" and destPathDb "out\report.pdf"; a source path ending in
					// a separator gives an empty fname, and destPathDb is then just the directory
					// path.
					this.fname = Path.GetFileName(this.pathSrc.fiPathInDbFormat);
					this.destPathDb = Path.Combine(this.dir_dest.fiPathInDbFormat, this.fname);
					// The destination is resolved with dir_dest's disk id, not the source's, since
					// the new path lies on the destination disk.
					this.LocalPath = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(this.dir_dest.fiDiskId, this.destPathDb);
					// A null option is None; the exception rises during enumeration, after any
					// earlier paths have already been handed out.
					if (this.LocalPath != null)
					{
						this.unionCase = this.LocalPath;
						State = 2;
						current = this.unionCase.Value;
						return 1;
					}
					throw new Misc.DiskDetached();
				}
			}
			// Reached when the source list is exhausted; the enumerator is disposed and State 3
			// makes later calls return 0.
			State = 3;
			LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<fileInDbFormat>>(@enum);
			@enum = null;
			current = null;
			return 0;
		}

		/// <summary>
		/// Ends enumeration early: the enumerator is disposed if it was opened, and State becomes 3
		/// before Dispose runs, so the loop ends even if Dispose throws; that exception is kept and
		/// rethrown after the loop.
		/// </summary>
		public override void Close()
		{
			Exception error = null;
			while (State != 3)
			{
				try
				{
					if (State != 0)
					{
						State = 3;
						LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<fileInDbFormat>>(@enum);
					}
					State = 3;
					current = null;
				}
				catch (Exception e)
				{
					error = e;
				}
			}
			if (error != null)
			{
				throw error;
			}
		}

		/// <summary>
		/// True only in states 1 and 2, the states in which an enumerator may be open and Close has
		/// something to dispose.
		/// </summary>
		public override bool CheckClose
		{
			get
			{
				switch (State)
				{
					case 0:
					case 3:
						return false;
					default:
						return true;
				}
			}
		}

		[DebuggerNonUserCode]
		public override string LastGenerated
		{
			get { return current; }
		}

		[DebuggerNonUserCode]
		public override IEnumerator<string> GetFreshEnumerator()
		{
			// A fresh copy with the same dir_dest and filesSrc in state 0, so each enumeration
			// starts again at the head of the list and recomputes every path.
			return new mainRec.DestinationPathsEnumerable(dir_dest, filesSrc, null, null, null, null, null, null, 0, null);
		}
	}

	[Serializable]
	internal sealed partial class SourcePathsEnumerable : GeneratedSequenceBase<string>
	{
		/// <summary>
		/// Source records read in array order; each one is resolved with its own disk id and
		/// database path, using the same state numbers as DestinationPathsEnumerable.
		/// </summary>
		public fileInDbFormat[] sourceFiles;
		public fileInDbFormat SourceFile;
		public FSharpOption<string> LocalPath;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public FSharpOption<string> unionCase;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerator<fileInDbFormat> @enum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int State;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string current;

		public SourcePathsEnumerable(fileInDbFormat[] sourceFiles, fileInDbFormat sourceFile, FSharpOption<string> localPath, FSharpOption<string> unionCase, IEnumerator<fileInDbFormat> @enum, int state, string current)
		{
			this.sourceFiles = sourceFiles;
			this.SourceFile = sourceFile;
			this.LocalPath = localPath;
			this.unionCase = unionCase;
			this.@enum = @enum;
			this.State = state;
			this.current = current;
		}

		/// <summary>
		/// Same protocol as DestinationPathsEnumerable.GenerateNext: 1 with current set to the next
		/// source's local path, 0 once the array is exhausted.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<string> next)
		{
			if (State == 3)
			{
				current = null;
				return 0;
			}
			if (State != 1)
			{
				if (State == 2)
				{
					this.unionCase = null;
					this.LocalPath = null;
					this.SourceFile = null;
				}
				else
				{
					// Opened on the first call; an empty array goes straight to the finishing code
					// below and yields nothing.
					@enum = ((IEnumerable<fileInDbFormat>)sourceFiles).GetEnumerator();
					State = 1;
				}
				if (@enum.MoveNext())
				{
					this.SourceFile = @enum.Current;
					this.LocalPath = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(this.SourceFile.fiDiskId, this.SourceFile.fiPathInDbFormat);
					if (this.LocalPath != null)
					{
						this.unionCase = this.LocalPath;
						State = 2;
						current = this.unionCase.Value;
						return 1;
					}
					// Enumeration stops at the first source whose disk cannot be resolved, even if
					// later sources could be.
					throw new Misc.DiskDetached();
				}
			}
			State = 3;
			LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<fileInDbFormat>>(@enum);
			@enum = null;
			current = null;
			return 0;
		}
	}
}
