/*
 * Runs a caller-supplied database action in a loop. It wraps the outcome in a retrySqlResult and
 * retries when the action fails with one of a fixed set of SQL Server error numbers or transaction
 * exceptions. Three FSharpRef cells are shared by the loop and HandleSqlRetry: the result, an
 * attempt counter paired with an optional time, and the window shown while waiting. The loop runs
 * until the result cell holds a value, set by a successful call, the obsolete-thread check, the
 * two-minute limit, or HandleSqlRetry through the same ref. Any exception that is not matched is
 * rethrown, and a recorded window is closed on its dispatcher before the result is returned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using System.Data.SqlClient;
using System.Data.Common;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

public static partial class sqlServerInterop
{
    /// <summary>
    /// f is invoked with no argument on every attempt. popupLogic and the two limit values are only
    /// handed on to HandleSqlRetry. threadIsObsolete, when Some, is polled once per pass before the
    /// attempt.
    /// </summary>
    public static retrySqlResult<T> retryOnSqlError<T>(retryPopupLogic popupLogic, bool stopRetryingAfter2Min, FSharpOption<FSharpFunc<Unit, bool>> threadIsObsolete, FSharpFunc<Unit, T> f)
    {
        // Local clock time is read once, so the two-minute check below measures from the first
        // pass, not from the latest retry.
        var startOfRetry = DateTime.Now;
        // A null contents is F# None and keeps the while loop running. Setting it to Some is the
        // only way the loop ends, other than an exception escaping.
        var res = new FSharpRef<FSharpOption<retrySqlResult<T>>>(null);
        // Holds the attempt count and an optional time, and is None before the first pass. This
        // method only changes the count, and the whole cell is passed to HandleSqlRetry on every
        // retry.
        var numberOfFirstTry = new FSharpRef<FSharpOption<Tuple<int, FSharpOption<DateTime>>>>(null);
        // Filled by HandleSqlRetry when it shows the "server not ready" window, so the window can
        // be closed once the loop ends. Held by its base type, so the loop itself needs no window type.
        var disp = new FSharpRef<FSharpOption<DispatcherObject>>(null);

        // Passed to HandleSqlRetry for most SQL error numbers. The other Some value below goes
        // with semaphore timeout (121), timeout (-2), the InvalidOperationException case, deadlock
        // (1205) and the three transaction exception types.
        var maxRetries = FSharpOption<int>.Some(2);
        var sec2 = FSharpOption<int>.Some(4);
        // Each pass runs the obsolete and time checks, advances the counter, then calls f once.
        while (res.contents == null)
        {
            // A null option means None, so no obsolete check is made.
            if (threadIsObsolete != null)
            {
                var to = threadIsObsolete.Value;

                // The function receives null as its Unit argument, which is how F# unit is passed
                // from C#. When it returns true the result is set, but the attempt below still
                // runs in this pass, and a later assignment in the same pass takes its place.
                if (to.Invoke(null))
                {
                    res.contents = FSharpOption<retrySqlResult<T>>.Some(retrySqlResult<T>.RsrThreadObsolete);
                }
            }

            // The limit is only looked at when a pass starts. For example, a first pass at t and a
            // check at t + 121 s gives 2.02 minutes, which is over 2 and sets RsrMaxTimePassed.
            if (stopRetryingAfter2Min)
            {
                var now = DateTime.Now;
                var tspan = now.Subtract(startOfRetry);
                if (tspan.TotalMinutes > 2)
                {
                    Misc.myLog.printDisp.Invoke("Stopped retrying after 2 mins.");
                    res.contents = FSharpOption<retrySqlResult<T>>.Some(retrySqlResult<T>.RsrMaxTimePassed);
                }
            }

            #region MyRegion
            // Advances the attempt count before each call. None becomes (1, None) on the first
            // pass, and after that (n, t) becomes (n + 1, t), keeping the second item unchanged.
            var nb = numberOfFirstTry.contents;
            if (nb != null)
            {
                var ab = nb;
                var sec = ab.Value.Item2;
                var n = ab.Value.Item1;
                numberOfFirstTry.contents = FSharpOption<Tuple<int, FSharpOption<DateTime>>>.Some(new Tuple<int, FSharpOption<DateTime>>(n + 1, sec));
            }
            else
            {
                numberOfFirstTry.contents = FSharpOption<Tuple<int, FSharpOption<DateTime>>>.Some(new Tuple<int, FSharpOption<DateTime>>(1, null));
            }
            #endregion
            try
            {
                // On success, RsrOk wrapping the returned value is stored and the loop ends,
                // whatever an earlier check in this pass had set.
                var res2 = f.Invoke(null);
                res.contents = FSharpOption<retrySqlResult<T>>.Some(retrySqlResult<T>.NewRsrOk(res2));
            }
            catch (Exception exc)
            {
                // SQL error numbers are tested one by one. Each listed number calls HandleSqlRetry
                // with a message naming the branch, and continue then skips the remaining tests so
                // the while condition can see any result HandleSqlRetry stored. A SqlException
                // whose number matches none of these falls through to the checks after this block
                // and, unless it is 1205, reaches the rethrow.
                if (exc is SqlException)
                {
                    var sqlEx = (SqlException)exc;

                    if (sqlEx.Number == 258)
                    {
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL:    " + sqlEx.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx.Message, maxRetries);
                        continue;
                    }
                    if (sqlEx.Number == 233 || sqlEx.Number == -1)
                    {
                        var sqlEx2 = sqlEx;                        
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 2: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 18461) // server is started in single user mode
                    {
                        var sqlEx2 = sqlEx;                        
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 2.2 : server is in single user mode. probably windows update pending. please restart the machine.  " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 5) // server not found or not accessible
                    {
                        var sqlEx2 = sqlEx;                        
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 3 : server not found or not accessible;  " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 3)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 3.2 : server not found or not accessible;  " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 1326)
                    {
                        var sqlEx2 = sqlEx;                        
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 3.3 : server not found or not accessible;  " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 11004)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 4: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 11013)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 4.1: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }
                    if (sqlEx.Number == 11002)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 4.2: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }
                    
                    if (sqlEx.Number == 10053)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 4.3: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 10054) // probably server shutdown:
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 5: probably server shutdown;  " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 10061)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 6: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 10060)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL 7: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 121) // semaphore timeout
                    {
                        var sqlEx2 = sqlEx;
                        // This branch and several later ones put f.ToString() in the message in
                        // place of the error number.
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY for semaphore timeout: " + f.ToString() + " ----- " + sqlEx2.Message, sec2);
                        continue;
                    }

                    if (sqlEx.Number == 53 ) 
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 64)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) +   " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 1236)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 11001)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY SQL: " + sqlEx2.Number.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 229) // execute permission denied for login
                    {
                        var sqlEx2 = sqlEx;
                        // Permission denied is not routed through HandleSqlRetry; it goes to fail2
                        // with a fixed message instead.
                        Tabbles_decl.fail2<Unit>("execute permission denied on sql server");

                        continue;
                    }

                    if (sqlEx.Number == 4060) // database detached
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY for database detached: " + f.ToString() + " ----- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 845)
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY for  : " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 6005) // database is shutting down
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY for database shutting down: " + f.ToString() + " ----- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 0) // database is shutting down // error number 0
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY for database shutting down  (number 0): " + f.ToString() + " ----- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == 2) 
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY for database shutting down  (number 2): " + f.ToString() + " ----- " + sqlEx2.Message, maxRetries);
                        continue;
                    }

                    if (sqlEx.Number == -2) // timeout
                    {
                        var sqlEx2 = sqlEx;
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY for timeout: " + f.ToString() + " ----- " + sqlEx2.Message, sec2);
                        continue;
                    }
                }

                // Matches an InvalidOperationException only when its HRESULT, read through
                // Marshal.GetHRForException, equals this value. Any other
                // InvalidOperationException is not retried and reaches the rethrow.
                if (exc is System.InvalidOperationException && Marshal.GetHRForException(exc) == -2146233079) 
                {
                    var exc2 = (System.InvalidOperationException)exc;
                    HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY for timeout 2nd kind: " + f.ToString() + " ----- " + exc2.Message, sec2);
                    continue;
                }

                // Deadlock 1205 is tested apart from the earlier SqlException numbers, after the
                // InvalidOperationException check. Because the two types differ, this order does
                // not change which branch a given exception takes.
                if (exc is SqlException)
                {
                    var sqlEx = (SqlException)exc;

                    if (sqlEx.Number == 1205) // deadlocked
                    {
                        HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY for deadlocked: " + f.ToString() + " ----- " + sqlEx.Message, sec2);
                        continue;
                    }
                }

                // TransactionInDoubtException and TransactionAbortedException both derive from
                // TransactionException. They must be tested before the base type check below, or
                // their own messages would never be used.
                if (exc is System.Transactions.TransactionInDoubtException ) 
                {
                    var exc2 = (System.Transactions.TransactionInDoubtException)exc;
                    HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY transaction-in-doubt-exception: " + f.ToString() + " ----- " + exc2.Message, sec2);
                    continue;
                }

                if (exc is System.Transactions.TransactionAbortedException)
                {
                    var exc2 = (System.Transactions.TransactionAbortedException)exc;
                    HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY transaction-aborted: " + f.ToString() + " ----- " + exc2.Message, sec2);
                    continue;
                }

                if (exc is System.Transactions.TransactionException)
                {
                    var exc2 = (System.Transactions.TransactionException)exc;
                    HandleSqlRetry<T>(popupLogic, res, numberOfFirstTry, disp, "RETRY transaction-exception: " + f.ToString() + " ----- " + exc2.Message, sec2);
                    continue;
                }
                else
                {
                    // A bare throw keeps the original stack trace. On this path the window-closing
                    // step after the loop is skipped, so a window recorded in disp stays open.
                    throw;
                }
            }
        }

        // Reached only after the loop, so a window left by HandleSqlRetry is closed whichever way
        // the result was set.
        var disp2 = disp.contents;
        if (disp2 != null)
        {
            var wnd = disp2.Value;
            // The close is queued through RunOnDispatcher because the window is a DispatcherObject
            // tied to the thread of its own dispatcher.
            Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, new CloseNotReadyWindow(wnd));
        }

        // The while condition guarantees contents is non-null here, so this branch returns on
        // every normal exit from the loop.
        var res3 = res.contents;
        if (res3 != null)
        {
            return res3.Value;
        }

        // C# requires every path to end in a return or a throw. The loop condition means execution
        // does not get here.
        return Tabbles_decl.fail2<retrySqlResult<T>>("ljkfk4rn49f49fj");
    }

}
