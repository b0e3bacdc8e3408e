/*
 * Closures and sequence state machines for importing users from a directory server into the users
 * window. ImportButtonClickHandler disables the import button and starts BackgroundImportClosure
 * through Misc.execInThread, while ShowImportWindowAction opens the import window as a modal
 * dialog. ImportSelectedUsersClickHandler runs ImportAllUsers under the progress bar and passes
 * the per-user result list to a continuation. ImportResultHandler checks those results and either
 * shows a not-supervisor message or builds the import summary, and ImportCompletedHandler shows a
 * summary text and refreshes the user list. FailedUserEnumerator and SucceededUserEnumerator yield
 * one 1 for each result whose Tag is 1 or 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Compression;
using BelmeVan;
using System.Windows.Controls;
using System.Windows;
using System.Data.Linq.SqlClient;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

// "module" compiles to a static class.
public static partial class usersDialog  {

  internal sealed partial class FilterResultsGenerator<k> : GeneratedSequenceBase<int> where k : IEnumerable<Misc.importUserResult> {
    /// <summary>
    /// Restarts over the same returnValue with no current user, no enumerator, state 0 and current
    /// 0, so each enumeration begins from the first result.
    /// </summary>
    public override IEnumerator<int> GetFreshEnumerator() {
      return new usersDialog.FilterResultsGenerator<k>(returnValue, null, null, 0, 0);
    }
  }

  /// <summary>
  /// Yields the value 1 once for every result whose Tag is 1 and nothing for the others. For tags
  /// [0, 1, 1] it yields 1, 1 and then stops, so counting or summing the output gives 2.
  /// </summary>
  internal sealed class FailedUserEnumerator<k> : GeneratedSequenceBase<int> where k : IEnumerable<Misc.importUserResult> {
    public k returnValue;
    public Misc.importUserResult currentUser;
    /// <summary>
    /// Enumerator over returnValue. It is created on the first GenerateNext call, then disposed and
    /// set to null when the sequence finishes.
    /// </summary>
    public IEnumerator<Misc.importUserResult> @enum;
    /// <summary>
    /// 0 means not started, 1 means the enumerator has been taken and the scan is running, 2 means
    /// a value was just yielded and the next call resumes the scan, and 3 means finished.
    /// </summary>
    public int state;
    public int current;

    public FailedUserEnumerator(k returnValue, Misc.importUserResult currentUser, IEnumerator<Misc.importUserResult> @enum, int state, int current) {
      this.returnValue = returnValue;
      this.currentUser = currentUser;
      this.@enum = @enum;
      this.state = state;
      this.current = current;
    }

    /// <summary>
    /// Returns 1 when a value has been placed in current, read through LastGenerated, and 0 when
    /// the sequence is over. The next parameter is never assigned.
    /// </summary>
    public override int GenerateNext(ref IEnumerable<int> next) {
      switch (state) {
        case 3:
          current = 0;
          return 0;
        // Entering with state 1 skips the scan and goes straight to the finishing steps below.
        case 1:
          break;
        default:
          // State 2 resumes the loop with the enumerator already held. Any other state (0) takes a
          // new enumerator from returnValue and moves to state 1.
          if (state == 2) {
            currentUser = null;
          } else {
            @enum = ((IEnumerable<Misc.importUserResult>)returnValue).GetEnumerator();
            state = 1;
          }
          while (@enum.MoveNext()) {
            currentUser = @enum.Current;
            if (currentUser.Tag == 1) {
              // Setting state 2 before returning makes the next call continue this same loop
              // instead of taking a new enumerator.
              state = 2;
              current = 1;
              return 1;
            }
            currentUser = null;
          }
          break;
      }
      // State is set to 3 before Dispose, so a later Close or GenerateNext sees the sequence as
      // finished and does not dispose the enumerator again.
      state = 3;
      Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.importUserResult>>(@enum);
      @enum = null;
      current = 0;
      return 0;
    }

    /// <summary>
    /// Ends the sequence early. In state 0 no enumerator exists yet, so it only sets state 3.
    /// Otherwise it disposes the enumerator. State is already 3 before Dispose runs, so the loop
    /// finishes after one pass even if Dispose throws, and the saved exception is rethrown
    /// afterwards.
    /// </summary>
    public override void Close() {
      Exception error = null;
      while (state != 3) {
        try {
          if (state != 0) {
            state = 3;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.importUserResult>>(@enum);
          }
          state = 3;
          current = 0;
        } catch (Exception e) {
          error = e;
        }
      }
      if (error != null) {
        throw error;
      }
    }

    /// <summary>
    /// True only in states 1 and 2, when a live enumerator may still need disposing.
    /// </summary>
    public override bool CheckClose {
      get { return state != 0 && state != 3; }
    }

    public override int LastGenerated {
      get { return current; }
    }

    /// <summary>
    /// Each fresh enumerator gets its own state 0 over the same returnValue, so several
    /// enumerations do not share position.
    /// </summary>
    public override IEnumerator<int> GetFreshEnumerator() {
      return new usersDialog.FailedUserEnumerator<k>(returnValue, null, null, 0, 0);
    }
  }

  /// <summary>
  /// Same state machine as FailedUserEnumerator, except that it yields 1 for every result whose Tag
  /// is 0. For tags [0, 1, 0] it yields two 1s.
  /// </summary>
  internal sealed class SucceededUserEnumerator<k> : GeneratedSequenceBase<int> where k : IEnumerable<Misc.importUserResult> {
    public k returnValue;
    public Misc.importUserResult currentUser;
    public IEnumerator<Misc.importUserResult> @enum;
    public int state;
    public int current;

    public SucceededUserEnumerator(k returnValue, Misc.importUserResult currentUser, IEnumerator<Misc.importUserResult> @enum, int state, int current) {
      this.returnValue = returnValue;
      this.currentUser = currentUser;
      this.@enum = @enum;
      this.state = state;
      this.current = current;
    }

    public override int GenerateNext(ref IEnumerable<int> next) {
      switch (state) {
        case 3:
          current = 0;
          return 0;
        case 1:
          break;
        default:
          if (state == 2) {
            currentUser = null;
          } else {
            @enum = ((IEnumerable<Misc.importUserResult>)returnValue).GetEnumerator();
            state = 1;
          }
          while (@enum.MoveNext()) {
            currentUser = @enum.Current;
            // Tag 0 selects these results. The tag 1 results are skipped and currentUser is
            // cleared.
            if (currentUser.Tag == 0) {
              state = 2;
              current = 1;
              return 1;
            }
            currentUser = null;
          }
          break;
      }
      // State 3 is stored before Dispose, so Close called afterwards does nothing more.
      state = 3;
      Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.importUserResult>>(@enum);
      @enum = null;
      current = 0;
      return 0;
    }

    /// <summary>
    /// Close works as in FailedUserEnumerator: state becomes 3 before Dispose, and any exception
    /// from Dispose is rethrown after the loop.
    /// </summary>
    public override void Close() {
      Exception error = null;
      while (state != 3) {
        try {
          if (state != 0) {
            state = 3;
            Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Misc.importUserResult>>(@enum);
          }
          state = 3;
          current = 0;
        } catch (Exception e) {
          error = e;
        }
      }
      if (error != null) {
        throw error;
      }
    }

    public override bool CheckClose {
      get { return state != 0 && state != 3; }
    }

    public override int LastGenerated {
      get { return current; }
    }

    /// <summary>
    /// Starts over from state 0 with no enumerator.
    /// </summary>
    public override IEnumerator<int> GetFreshEnumerator() {
      return new usersDialog.SucceededUserEnumerator<k>(returnValue, null, null, 0, 0);
    }
  }

  /// <summary>
  /// Runs after an import ends. It carries the seven generic values unchanged into
  /// fillUserListWithFilter, and str holds the message text to show.
  /// </summary>
  internal class ImportCompletedHandler<c, d, e, f, g, h, i> : FSharpFunc<Unit, Unit> {
    public c computeTabblesForQuickInBg;
    public d size_quick_open;
    public e initComboArrangeQuick;
    public f onTextChangedInQuickDialog_RebuildList;
    public g onTextBoxKeyDownQuick;
    public h openTabbleContextMenu2;
    public i ui_create_tabble_on_the_fly;
    public BelmeVan.wndUsers userWindow;
    public BelmeVan.wndActiveDirImportUsers wImport;
    public string str;

    internal ImportCompletedHandler(c computeTabblesForQuickInBg, d size_quick_open, e initComboArrangeQuick, f onTextChangedInQuickDialog_RebuildList, g onTextBoxKeyDownQuick, h openTabbleContextMenu2, i ui_create_tabble_on_the_fly, BelmeVan.wndUsers userWindow, BelmeVan.wndActiveDirImportUsers wImport, string str) {
      this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
      this.size_quick_open = size_quick_open;
      this.initComboArrangeQuick = initComboArrangeQuick;
      this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
      this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
      this.openTabbleContextMenu2 = openTabbleContextMenu2;
      this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
      this.userWindow = userWindow;
      this.wImport = wImport;
      this.str = str;
    }

    /// <summary>
    /// Shows str with the import window as owner, then closes that window. The search box is
    /// cleared before fillUserListWithFilter runs, so the refill does not start from the earlier
    /// search text.
    /// </summary>
    public override Unit Invoke(Unit unitVar0) {
      MessageBoxUtils.showWithOwner(wImport, str, Resource1.importResult);
      wImport.Close();
      userWindow.txtSearch.Clear();
      usersDialog.fillUserListWithFilter<c, d, e, f, g, h, i>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, userWindow);
      return null;
    }
  }

  /// <summary>
  /// Receives the optional result sequence of an import. When no value is present it does nothing
  /// and returns null.
  /// </summary>
  internal class ImportResultHandler<k, c, d, e, f, g, h, i> : FSharpFunc<FSharpOption<k>, Unit> where k : IEnumerable<Misc.importUserResult> {
    public c computeTabblesForQuickInBg;
    public d size_quick_open;
    public e initComboArrangeQuick;
    public f onTextChangedInQuickDialog_RebuildList;
    public g onTextBoxKeyDownQuick;
    public h openTabbleContextMenu2;
    public i ui_create_tabble_on_the_fly;
    public BelmeVan.wndUsers userWindow;
    public BelmeVan.wndActiveDirImportUsers wImport;

    internal ImportResultHandler(c computeTabblesForQuickInBg, d size_quick_open, e initComboArrangeQuick, f onTextChangedInQuickDialog_RebuildList, g onTextBoxKeyDownQuick, h openTabbleContextMenu2, i ui_create_tabble_on_the_fly, BelmeVan.wndUsers userWindow, BelmeVan.wndActiveDirImportUsers wImport) {
      this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
      this.size_quick_open = size_quick_open;
      this.initComboArrangeQuick = initComboArrangeQuick;
      this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
      this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
      this.openTabbleContextMenu2 = openTabbleContextMenu2;
      this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
      this.userWindow = userWindow;
      this.wImport = wImport;
    }

    public override Unit Invoke(FSharpOption<k> returnValue) {
      // An F# option with no value is represented as null, so this check separates the no-result
      // case.
      if (returnValue != null) {
        k results = returnValue.Value;
        // If any result matches IsNotSupervisorResult, the not-supervisor message is shown on the
        // dispatcher and no summary is built. The return value is whatever RunOnDispatcher
        // returns.
        if (SeqModule.Exists<Misc.importUserResult>(new usersDialog.IsNotSupervisorResult(), results)) {
          return Tabbles_decl.RunOnDispatcher<object, Unit>(null, System.Windows.Threading.DispatcherPriority.Normal, new usersDialog.ShowNotSupervisorMessage(wImport));
        }
        // Only when no result matched IsNotSupervisorResult are the results handed to
        // BuildImportSummary, with null as the last argument.
        usersDialog.BuildImportSummary<c, d, e, f, g, h, i, k>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, userWindow, wImport, results, null);
        return null;
      }
      return null;
    }
  }

  /// <summary>
  /// Click handler for the import window's import button. It holds the values that the result
  /// continuation needs to refill the users list.
  /// </summary>
  internal sealed class ImportSelectedUsersClickHandler<c, d, e, f, g, h, i> {
    public c computeTabblesForQuickInBg;
    public d size_quick_open;
    public e initComboArrangeQuick;
    public f onTextChangedInQuickDialog_RebuildList;
    public g onTextBoxKeyDownQuick;
    public h openTabbleContextMenu2;
    public i ui_create_tabble_on_the_fly;
    public BelmeVan.wndUsers userWindow;
    public BelmeVan.wndActiveDirImportUsers wImport;

    public ImportSelectedUsersClickHandler(c computeTabblesForQuickInBg, d size_quick_open, e initComboArrangeQuick, f onTextChangedInQuickDialog_RebuildList, g onTextBoxKeyDownQuick, h openTabbleContextMenu2, i ui_create_tabble_on_the_fly, BelmeVan.wndUsers userWindow, BelmeVan.wndActiveDirImportUsers wImport) {
      this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
      this.size_quick_open = size_quick_open;
      this.initComboArrangeQuick = initComboArrangeQuick;
      this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
      this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
      this.openTabbleContextMenu2 = openTabbleContextMenu2;
      this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
      this.userWindow = userWindow;
      this.wImport = wImport;
    }

    internal void Invoke(object sender, System.Windows.RoutedEventArgs a) {
      // Counts the checked items by turning CheckedItemsGenerator's output into a list. With zero
      // it shows an error and returns before any work or progress bar starts.
      int nrToBeImported = SeqModule.ToList<int>(new usersDialog.CheckedItemsGenerator(wImport, null, null, null, 0, 0)).Length;
      if (nrToBeImported == 0) {
        MessageBoxUtils.showWithOwner(wImport, Resource1.youHaventSelectedAnyUser, Resource1.error);
        return;
      }
      // The progress total is taken from the number of items selected in lbUsers, converted to
      // double.
      FSharpOption<double> total = FSharpOption<double>.Some((double)wImport.lbUsers.SelectedItems.Count);
      // Does the import work on the progress bar's blocking operation, with a cancellation token
      // and the bar itself. The list of per-user results is passed to the continuation built by
      // CreateUserImportHandler.
      FSharpFunc<CancellationToken, FSharpFunc<ProgressBar, FSharpList<Misc.importUserResult>>> work = new usersDialog.ImportAllUsers(wImport);
      // The import window is passed as the owner window of the progress operation.
      progressBar.executeLongBlockingOperationWithCont<FSharpList<Misc.importUserResult>>(false, total, work,
        usersDialog.CreateUserImportHandler<c, d, e, f, g, h, i, FSharpList<Misc.importUserResult>>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, userWindow, wImport),
        FSharpOption<System.Windows.Window>.Some(wImport));
    }
  }

  /// <summary>
  /// Prepares the import window and shows it modally. Invoke returns only after the dialog closes,
  /// because ShowDialog blocks until then.
  /// </summary>
  internal class ShowImportWindowAction : FSharpFunc<Unit, Unit> {
    public BelmeVan.wndUsers userWindow;
    public string domainName;
    public BelmeVan.wndActiveDirImportUsers wImport;

    internal ShowImportWindowAction(BelmeVan.wndUsers userWindow, string domainName, BelmeVan.wndActiveDirImportUsers wImport) {
      this.userWindow = userWindow;
      this.domainName = domainName;
      this.wImport = wImport;
    }

    public override Unit Invoke(Unit unitVar0) {
      // The owner is set before the start location, since CenterOwner positions the window
      // relative to its owner.
      Misc.setOwnerSafe(wImport, userWindow);
      // Every "{D}" in the resource text is replaced with domainName.
      wImport.lblIntro.Text = Resource1.selectAdUsersToImport.Replace("{D}", domainName);
      wImport.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
      wImport.ShowDialog();
      return null;
    }
  }

  /// <summary>
  /// Shows the server-unreachable error with the users window as owner and re-enables the import
  /// button that ImportButtonClickHandler disabled.
  /// </summary>
  internal class ServerUnreachableHandler : FSharpFunc<Unit, Unit> {
    public BelmeVan.wndUsers userWindow;

    internal ServerUnreachableHandler(BelmeVan.wndUsers userWindow) {
      this.userWindow = userWindow;
    }

    public override Unit Invoke(Unit unitVar0) {
      MessageBoxUtils.showWithOwner(userWindow, Resource1.serverCouldNotBeContacted2, Resource1.error);
      userWindow.btnImportUsersFromActiveDir.IsEnabled = true;
      return null;
    }
  }

  /// <summary>
  /// Same body as ServerUnreachableHandler: error message, then the import button is enabled again.
  /// </summary>
  internal class ServerUnreachableResetHandler : FSharpFunc<Unit, Unit> {
    public BelmeVan.wndUsers userWindow;

    internal ServerUnreachableResetHandler(BelmeVan.wndUsers userWindow) {
      this.userWindow = userWindow;
    }

    public override Unit Invoke(Unit unitVar0) {
      MessageBoxUtils.showWithOwner(userWindow, Resource1.serverCouldNotBeContacted2, Resource1.error);
      userWindow.btnImportUsersFromActiveDir.IsEnabled = true;
      return null;
    }
  }

  internal partial class BackgroundImportClosure<c, d, e, f, g, h, i> : FSharpFunc<Unit, Unit> {
    /// <summary>
    /// Seven generic values and the users window, captured when ImportButtonClickHandler starts the
    /// background work.
    /// </summary>
    public c computeTabblesForQuickInBg;
    public d size_quick_open;
    public e initComboArrangeQuick;
    public f onTextChangedInQuickDialog_RebuildList;
    public g onTextBoxKeyDownQuick;
    public h openTabbleContextMenu2;
    public i ui_create_tabble_on_the_fly;
    public BelmeVan.wndUsers userWindow;

    internal BackgroundImportClosure(c computeTabblesForQuickInBg, d size_quick_open, e initComboArrangeQuick, f onTextChangedInQuickDialog_RebuildList, g onTextBoxKeyDownQuick, h openTabbleContextMenu2, i ui_create_tabble_on_the_fly, BelmeVan.wndUsers userWindow) {
      this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
      this.size_quick_open = size_quick_open;
      this.initComboArrangeQuick = initComboArrangeQuick;
      this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
      this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
      this.openTabbleContextMenu2 = openTabbleContextMenu2;
      this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
      this.userWindow = userWindow;
    }
  }

  /// <summary>
  /// Click handler for the users window's import button. It starts the import off the UI thread.
  /// </summary>
  internal sealed class ImportButtonClickHandler<c, d, e, f, g, h, i> {
    public c computeTabblesForQuickInBg;
    public d size_quick_open;
    public e initComboArrangeQuick;
    public f onTextChangedInQuickDialog_RebuildList;
    public g onTextBoxKeyDownQuick;
    public h openTabbleContextMenu2;
    public i ui_create_tabble_on_the_fly;
    public BelmeVan.wndUsers userWindow;

    public ImportButtonClickHandler(c computeTabblesForQuickInBg, d size_quick_open, e initComboArrangeQuick, f onTextChangedInQuickDialog_RebuildList, g onTextBoxKeyDownQuick, h openTabbleContextMenu2, i ui_create_tabble_on_the_fly, BelmeVan.wndUsers userWindow) {
      this.computeTabblesForQuickInBg = computeTabblesForQuickInBg;
      this.size_quick_open = size_quick_open;
      this.initComboArrangeQuick = initComboArrangeQuick;
      this.onTextChangedInQuickDialog_RebuildList = onTextChangedInQuickDialog_RebuildList;
      this.onTextBoxKeyDownQuick = onTextBoxKeyDownQuick;
      this.openTabbleContextMenu2 = openTabbleContextMenu2;
      this.ui_create_tabble_on_the_fly = ui_create_tabble_on_the_fly;
      this.userWindow = userWindow;
    }

    internal void Invoke(object sender, System.Windows.RoutedEventArgs a) {
      // The button is disabled before the thread starts, so a second click cannot start another
      // import while one is running. The server-unreachable handlers enable it again.
      userWindow.btnImportUsersFromActiveDir.IsEnabled = false;
      // The closure receives the same captured values, so later steps can refill the list with
      // them.
      Misc.execInThread.Invoke(new usersDialog.BackgroundImportClosure<c, d, e, f, g, h, i>(computeTabblesForQuickInBg, size_quick_open, initComboArrangeQuick, onTextChangedInQuickDialog_RebuildList, onTextBoxKeyDownQuick, openTabbleContextMenu2, ui_create_tabble_on_the_fly, userWindow));
    }
  }

  /// <summary>
  /// Adds a delegate to the button's Click event. It is paired with RemoveClickHandler, which needs
  /// the same delegate instance to detach it.
  /// </summary>
  internal class AddClickHandler : FSharpFunc<System.Windows.RoutedEventHandler, Unit> {
    public Button eventTarget;

    internal AddClickHandler(Button eventTarget) {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(System.Windows.RoutedEventHandler eventDelegate) {
      eventTarget.Click += eventDelegate;
      return null;
    }
  }

  /// <summary>
  /// Removes a delegate from Click. A delegate that was never added leaves the event unchanged.
  /// </summary>
  internal class RemoveClickHandler : FSharpFunc<System.Windows.RoutedEventHandler, Unit> {
    public Button eventTarget;

    internal RemoveClickHandler(Button eventTarget) {
      this.eventTarget = eventTarget;
    }

    public override Unit Invoke(System.Windows.RoutedEventHandler eventDelegate) {
      eventTarget.Click -= eventDelegate;
      return null;
    }
  }

  internal sealed partial class ClickEventForwarder {
    /// <summary>
    /// Curried callback that takes the sender first and then the RoutedEventArgs.
    /// </summary>
    public FSharpFunc<object, FSharpFunc<System.Windows.RoutedEventArgs, Unit>> callback;

    public ClickEventForwarder(FSharpFunc<object, FSharpFunc<System.Windows.RoutedEventArgs, Unit>> callback) {
      this.callback = callback;
    }
  }
}
