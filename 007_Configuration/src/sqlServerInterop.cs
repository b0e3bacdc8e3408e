/*
 * Decides what the user sees while SQL Server calls keep failing. HandleSqlRetry logs each retry,
 * then, depending on the retry-popup mode, either checks the popup throttle or schedules a waiting
 * handler on the dispatcher. It then pauses two seconds. The retry record, a count paired with the
 * time a popup was last shown, sits in a mutable reference, so successive calls see each other's
 * updates.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using BelmeVan;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class sqlServerInterop
{
  internal static void ShowConnectionPopupIfStale(FSharpRef<Microsoft.FSharp.Core.FSharpOption<Tuple<int, Microsoft.FSharp.Core.FSharpOption<System.DateTime>>>> howManyTimesIRetried, Microsoft.FSharp.Core.FSharpOption<int> givePopup, Microsoft.FSharp.Core.Unit unitVar)
  {
    // givePopup must be Some here; its value is the retry count that must be exceeded before any
    // popup appears.
    int num = givePopup.Value;
    FSharpOption<Tuple<int, FSharpOption<System.DateTime>>> option1 = howManyTimesIRetried.contents;
    if (option1 != null)
    {
      FSharpOption<Tuple<int, FSharpOption<System.DateTime>>> option2 = option1;
      FSharpOption<System.DateTime> option3 = option2.Value.Item2;
      int num1 = option2.Value.Item1;
      // Equal counts do not qualify: with a threshold of 3, a count of 3 returns silently while 4
      // goes on.
      if (num1 > num)
      {
        if (option3 != null)
        {
          System.DateTime value = option3.Value;
          TimeSpan timeSpan = System.DateTime.Now.Subtract(value);
          double totalHours = timeSpan.TotalHours;
          // Throttle: a popup shown within the last hour suppresses this one. For example, one
          // shown 90 minutes ago gives 1.5 hours, so the timestamp resets and the popup reappears.
          if (totalHours <= 1)
          {
            return;
          }
          else
          {
            // The count stays as it is; only the shown-at time moves to now, which restarts the
            // one-hour window.
            howManyTimesIRetried.contents = FSharpOption<Tuple<int, FSharpOption<System.DateTime>>>.Some(new Tuple<int, FSharpOption<System.DateTime>>(num1, FSharpOption<System.DateTime>.Some(System.DateTime.Now)));
            showServerDownPopup(true);
          }
        }
        else
        {
          // No timestamp means no popup has been recorded yet, so stamping now starts the hourly
          // throttle.
          howManyTimesIRetried.contents = FSharpOption<Tuple<int, FSharpOption<System.DateTime>>>.Some(new Tuple<int, FSharpOption<System.DateTime>>(num1, FSharpOption<System.DateTime>.Some(System.DateTime.Now)));
          showServerDownPopup(false);
        }
      }
      else {
        return;
      }
    } else {
      return;
    }
  }
  
  /// <summary>The "internet or SQL Server down" popup: again after an hour of quiet, or the first time.</summary>
  static void showServerDownPopup(bool again)
  {
    // The flag only chooses which callback, close and cancel handlers accompany the otherwise
    // identical error popup.
    if (again)
      popupBeforeDb.showPopupCore(new FirstPopupCallback(), Resource1.error, Resource1.internetDownOrSqlServerDown, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, new FirstPopupOnClose(), new FirstPopupOnCancel());
    else
      popupBeforeDb.showPopupCore(new SecondPopupCallback(), Resource1.error, Resource1.internetDownOrSqlServerDown, FSharpList<Tuple<string, FSharpFunc<Unit, Unit>>>.Empty, Tabbles_decl.popupKind.PkNormal, Misc.popupColor.PopupColorError, null, new SecondPopupOnClose(), new SecondPopupOnCancel());
  }

  internal static void HandleSqlRetry<a>(sqlServerInterop.retryPopupLogic popupLogic, FSharpRef<Microsoft.FSharp.Core.FSharpOption<sqlServerInterop.retrySqlResult<a>>> res, FSharpRef<Microsoft.FSharp.Core.FSharpOption<Tuple<int, Microsoft.FSharp.Core.FSharpOption<System.DateTime>>>> howManyTimesIRetried, FSharpRef<Microsoft.FSharp.Core.FSharpOption<System.Windows.Threading.DispatcherObject>> wndWaitingForSqlServer, string logText, Microsoft.FSharp.Core.FSharpOption<int> givePopup)
  {
    Misc.myLog.printDisp.Invoke(logText);
    // Tag 0 selects popup mode; any other tag selects waiting-window mode.
    if (popupLogic.Tag == 0)
    {
      if (givePopup != null) {
        ShowConnectionPopupIfStale(howManyTimesIRetried, givePopup, null);
      }
    } else {
      // The handler is scheduled only while the window reference is empty, and it receives that
      // reference together with res.
      if (wndWaitingForSqlServer.contents == null)
      {
        Misc.myLog.printDisp.Invoke("I am waiting for Sql Server to start...");
        Tabbles_decl.RunOnDispatcher<string, Unit>(FSharpOption<FSharpFunc<string, Unit>>.Some(Misc.myLog.printDisp), System.Windows.Threading.DispatcherPriority.Normal, new WaitingForSqlServerHandler<a>(res, wndWaitingForSqlServer));
      }
    }
    // This runs after either branch, so each call blocks the current thread for two seconds
    // whatever the mode.
    System.Threading.Thread.Sleep(2000);
  }
}
