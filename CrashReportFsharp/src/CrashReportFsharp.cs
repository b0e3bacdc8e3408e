using System;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// <summary>
/// Crash reports, threads and pipe servers shared by the parts that run outside the main program
/// (the overlay handlers, the context menu and the Explorer listener). A report is "sent" by
/// appending it to crash_reports.txt in the program's log folder, Documents\Tabbles.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class CrashReportFsharp
{
    static readonly object reportLock = new object();
    static DateTime lastSilentCrashSent = DateTime.MinValue;
    /// <summary>Silent crash reports closer together than this are dropped.</summary>
    static readonly TimeSpan minTimeBetweenSilentCrashes = TimeSpan.FromMinutes(1.0);

    public static string stringOfException(Exception e)
    {
        // ToString carries the type, message, stack trace and the inner exceptions.
        return e == null ? "-null exception-" : e.ToString();
    }

    /// <summary>Builds and reads an F# list, so it only answers when FSharp.Core loads and works.</summary>
    public static string debugFsharpIsWorking()
    {
        FSharpList<int> l = FSharpList<int>.Cons(1, FSharpList<int>.Cons(2, FSharpList<int>.Empty));
        return "yes (F# list of length " + l.Length.ToString() + ")";
    }

    static void writeReport(FSharpFunc<string, Unit> logError, string subject, string body)
    {
        try
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Tabbles");
            Directory.CreateDirectory(folder);
            lock (reportLock)
            {
                File.AppendAllText(Path.Combine(folder, "crash_reports.txt"),
                    "---- " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + subject + Environment.NewLine + body + Environment.NewLine);
            }
        }
        catch (Exception e)
        {
            logError.Invoke("error writing report \"" + subject + "\": " + stringOfException(e));
        }
    }

    /// <summary>Sends a crash report without telling the user, at most one per minute.</summary>
    public static void sendSilentCrashIfEnoughTimePassed2(FSharpFunc<string, Unit> logError, string body)
    {
        bool send;
        lock (reportLock)
        {
            send = DateTime.Now - lastSilentCrashSent >= minTimeBetweenSilentCrashes;
            if (send)
            {
                lastSilentCrashSent = DateTime.Now;
            }
        }
        if (send)
        {
            writeReport(logError, "silent crash", body);
        }
        else
        {
            logError.Invoke("silent crash report not sent: too little time since the last one");
        }
    }

    public static void sendNonCrashReport(FSharpFunc<string, Unit> logError, string body, string subject)
    {
        writeReport(logError, subject, body);
    }

    /// <summary>
    /// Runs f on a new thread of its own; a background thread does not keep the process alive.
    /// An exception escaping f is passed to logError.
    /// </summary>
    public static void execInThreadForceNewThreadDur(bool isBackground, FSharpFunc<string, Unit> logError, FSharpFunc<Unit, Unit> f)
    {
        Thread t = new Thread(() =>
        {
            try
            {
                f.Invoke(null);
            }
            catch (Exception e)
            {
                logError.Invoke("crash in thread: " + stringOfException(e));
            }
        });
        t.IsBackground = isBackground;
        t.Start();
    }

    /// <summary>
    /// Creates a one-instance pipe server that processes of other users and integrity levels can
    /// write to. A name still held by a closing instance makes the creation fail, so it is tried
    /// three times, with a pause before the second and third try; if all fail, the errors are
    /// reported.
    /// </summary>
    public static createPipeServerResult createPipeServerSafeForExternalProcesses(string preambolo, FSharpFunc<string, Unit> logError, string pipeName)
    {
        string errors = "";
        for (int attempt = 0; attempt < 3; attempt++)
        {
            try
            {
                Thread.Sleep(attempt * 500);
                PipeSecurity security = null;
                // Pipe access lists exist only on Windows.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    security = new PipeSecurity();
                    security.AddAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), PipeAccessRights.ReadWrite, AccessControlType.Allow));
                    security.AddAccessRule(new PipeAccessRule(WindowsIdentity.GetCurrent().User, PipeAccessRights.FullControl, AccessControlType.Allow));
                }
                NamedPipeServerStream s = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.None, 0, 0, security);
                if (attempt == 0)
                    return createPipeServerResult.NewCpsrOkFirstTry(s);
                else if (attempt == 1)
                    return createPipeServerResult.NewCpsrOkSecondTry(s, errors);
                else
                    return createPipeServerResult.NewCpsrOkThirdTry(s, errors);
            }
            catch (Exception e)
            {
                errors += "try " + (attempt + 1).ToString() + ": " + stringOfException(e) + Environment.NewLine;
            }
        }
        string err = "failed creating pipe server " + pipeName + ": " + Environment.NewLine + errors;
        sendSilentCrashIfEnoughTimePassed2(logError, preambolo + err);
        return createPipeServerResult.NewCpsrFailed(err);
    }

    /// <summary>Outcome of createPipeServerSafeForExternalProcesses; Item2 of the later tries holds the earlier errors.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class createPipeServerResult
    {
        internal createPipeServerResult()
        {
        }

        public abstract int Tag { get; }
        public bool IsCpsrOkFirstTry => this.Tag == 0;
        public bool IsCpsrOkSecondTry => this.Tag == 1;
        public bool IsCpsrOkThirdTry => this.Tag == 2;
        public bool IsCpsrFailed => this.Tag == 3;

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static createPipeServerResult NewCpsrOkFirstTry(NamedPipeServerStream item) => new CpsrOkFirstTry(item);
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static createPipeServerResult NewCpsrOkSecondTry(NamedPipeServerStream item1, string item2) => new CpsrOkSecondTry(item1, item2);
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static createPipeServerResult NewCpsrOkThirdTry(NamedPipeServerStream item1, string item2) => new CpsrOkThirdTry(item1, item2);
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static createPipeServerResult NewCpsrFailed(string item) => new CpsrFailed(item);

        [Serializable]
        public class CpsrOkFirstTry : createPipeServerResult
        {
            internal readonly NamedPipeServerStream item;
            internal CpsrOkFirstTry(NamedPipeServerStream item) { this.item = item; }
            public override int Tag => 0;
            public NamedPipeServerStream Item => this.item;
        }

        [Serializable]
        public class CpsrOkSecondTry : createPipeServerResult
        {
            internal readonly NamedPipeServerStream item1;
            internal readonly string item2;
            internal CpsrOkSecondTry(NamedPipeServerStream item1, string item2) { this.item1 = item1; this.item2 = item2; }
            public override int Tag => 1;
            public NamedPipeServerStream Item1 => this.item1;
            public string Item2 => this.item2;
        }

        [Serializable]
        public class CpsrOkThirdTry : createPipeServerResult
        {
            internal readonly NamedPipeServerStream item1;
            internal readonly string item2;
            internal CpsrOkThirdTry(NamedPipeServerStream item1, string item2) { this.item1 = item1; this.item2 = item2; }
            public override int Tag => 2;
            public NamedPipeServerStream Item1 => this.item1;
            public string Item2 => this.item2;
        }

        [Serializable]
        public class CpsrFailed : createPipeServerResult
        {
            internal readonly string item;
            internal CpsrFailed(string item) { this.item = item; }
            public override int Tag => 3;
            public string Item => this.item;
        }
    }
}
