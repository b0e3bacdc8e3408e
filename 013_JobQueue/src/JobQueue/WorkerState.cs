/*
 * Keeps process-wide static state shared by the job worker: a queue of pending job strings, two
 * XML log paths under the Personal special folder, a wait-handle array, and an active count.
 */
namespace JobQueue {
    internal static class WorkerState {
        internal static System.Collections.Generic.Queue<string> PendingJobs = new System.Collections.Generic.Queue<string>();
        internal static readonly string XmlLogPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Tabbles", "explorer_file_operations_log.xml");
        internal static readonly string ErrorLogPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Tabbles", "explorer_listener_errors.xml");
        /// <summary>
        /// The one event starts unsignaled; being an AutoResetEvent, each Set releases a single
        /// waiter and then resets on its own.
        /// </summary>
        internal static readonly System.Threading.WaitHandle[] WaitHandles = { new System.Threading.AutoResetEvent(false) };
        internal static readonly string NewLine = System.Environment.NewLine;
        internal static int ActiveCount;
    }
    
}
