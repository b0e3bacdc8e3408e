/*
 * Tests the add-in pipe and the SQL retry logic. The pipe test swaps the static function Misc uses
 * to start a new thread. It catches the OutlookDocumentHandler the pipe reader hands to that
 * function, then restores the original in finally so other tests see the real one. Sql builds a
 * real SqlException with a chosen error number through non-public constructors. This drives
 * retryOnSqlError: number 1205 is retried and 547 is rethrown after one call.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using Xunit;

public class LinksOutlookTests
{
    /// <summary>
    /// The add-in writes its XML on the program's pipe; the reader started as the start starts it
    /// hands the parsed message to a new thread as OutlookDocumentHandler. That handler's dispatch
    /// (MiscAfterDb2.OutlookMessageHandler) is typed with WPF windows and cannot run under Mono, so
    /// the hand-off is caught where the reader passes it to Misc.execInThreadForceNewThread.
    /// </summary>
    [Fact]
    public void AddInMessageOnThePipeIsReadAndHandedToTheOutlookHandler()
    {
        // Misc's new-thread function is read and replaced by reflection through its backing field.
        var slot = typeof(Misc).GetField("<execInThreadForceNewThread>k__BackingField", BindingFlags.NonPublic | BindingFlags.Static);
        var orig = (FSharpFunc<FSharpFunc<Unit, Unit>, Unit>)slot.GetValue(null);
        var got = new BlockingCollection<Tabbles_logic.OutlookDocumentHandler>();
        slot.SetValue(null, FSharpFunc<FSharpFunc<Unit, Unit>, Unit>.FromConverter(f =>
            f is Tabbles_logic.OutlookDocumentHandler h ? Add(got, h) : orig.Invoke(f)));
        try
        {
            var msg = new XElement("i_need_to_tag_emails", new XElement("email", new XAttribute("subject", "Offer"), new XAttribute("command_line", "outlook.exe /select x")));
            // startPipeServer listens on the named pipe and passes each connection to
            // ReadOutlookPipe.
            Tabbles_logic.startPipeServer("TABBLES_PIPE_SERVER_OUTLOOK", Tabbles_logic.ReadOutlookPipe);
            using (var addIn = new NamedPipeClientStream(".", "TABBLES_PIPE_SERVER_OUTLOOK", PipeDirection.Out))
            {
                addIn.Connect(5000);
                // The whole document is written before the client is disposed and the pipe closes.
                new XDocument(msg).Save(addIn);
            }
            // TryTake waits up to 5 seconds; false means no handler reached the replaced function.
            Assert.True(got.TryTake(out var handler, 5000));
            // The handler holds the parsed document, so its root must equal the element that was
            // sent.
            Assert.Equal(msg.ToString(), handler.xml.Root.ToString());
        }
        finally { slot.SetValue(null, orig); }
    }

    /// <summary>
    /// Returns null, the Unit value, so it fits the converter's result type.
    /// </summary>
    static Unit Add(BlockingCollection<Tabbles_logic.OutlookDocumentHandler> c, Tabbles_logic.OutlookDocumentHandler h) { c.Add(h); return null; }

    static SqlException Sql(int number)
    {
        const BindingFlags nb = BindingFlags.NonPublic | BindingFlags.Instance;
        // Uses the SqlError constructor with the fewest parameters. The first parameter gets the
        // error number, strings get "e", value types get their default, and the rest get null.
        var ctor = typeof(SqlError).GetConstructors(nb).OrderBy(c => c.GetParameters().Length).First();
        var err = ctor.Invoke(ctor.GetParameters().Select((p, i) => i == 0 ? number : p.ParameterType == typeof(string) ? "e" : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
        var errs = (SqlErrorCollection)Activator.CreateInstance(typeof(SqlErrorCollection), true);
        // The non-public Add puts the error into the collection, and CreateException builds the
        // exception from it, so Number returns the chosen value.
        typeof(SqlErrorCollection).GetMethod("Add", nb).Invoke(errs, new[] { err });
        return (SqlException)typeof(SqlException).GetMethod("CreateException", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(SqlErrorCollection), typeof(string) }, null)
            .Invoke(null, new object[] { errs, "1" });
    }

    [Fact]
    public void DeadlockIsRetriedUntilTheCallSucceeds()
    {
        int calls = 0;
        var r = sqlServerInterop.retryOnSqlError(sqlServerInterop.retryPopupLogic.RplPopup, false, null,
            FSharpFunc<Unit, int>.FromConverter(_ => ++calls == 1 ? throw Sql(1205) : 7));
        Assert.Equal((7, 2), (((sqlServerInterop.retrySqlResult<int>.RsrOk)r).Item, calls));
    }

    [Fact]
    public void SqlErrorItDoesNotKnowIsRethrownAtOnce()
    {
        int calls = 0;
        var e = Assert.Throws<SqlException>(() => sqlServerInterop.retryOnSqlError(sqlServerInterop.retryPopupLogic.RplPopup, false, null,
            FSharpFunc<Unit, int>.FromConverter(_ => { calls++; throw Sql(547); })));
        Assert.Equal((547, 1), (e.Number, calls));
    }
}
