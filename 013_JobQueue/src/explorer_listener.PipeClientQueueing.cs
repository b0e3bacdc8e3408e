using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using JobQueue;

public static partial class explorer_listener
{
    static readonly object gQueueLock = new object();

    /// <summary>Runs f while holding the lock that guards gQueue.</summary>
    internal static T critSec<T>(FSharpFunc<Unit, T> f)
    {
        lock (gQueueLock)
        {
            return f.Invoke(null);
        }
    }

    /// <summary>A new document whose root rootElementName holds xel as its only child.</summary>
    internal static XDocument documentWithRoot(XElement xel, string rootElementName, Unit unitVar)
    {
        return new XDocument(new XElement(XName.Get(rootElementName), xel));
    }

    /// <summary>
    /// Serves one client of the pipe: reads its whole message, queues it for the worker thread
    /// and wakes that thread.
    /// </summary>
    internal static void serveOnePipeClient(NamedPipeServerStream pipeServer)
    {
        string msg;
        using (pipeServer)
        {
            pipeServer.WaitForConnection();
            msg = new StreamReader(pipeServer).ReadToEnd();
        }
        critSec<Unit>(FuncConvert.FromAction(() => gQueue.Enqueue(msg)));
        ((EventWaitHandle)gAwakeThreadThatHandleMessages[0]).Set();
    }
}
