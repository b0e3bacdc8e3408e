namespace JobQueue {
    /// <summary>
    /// Fields are static and shared across threads; the shown code applies no locking around them.
    /// </summary>
    internal static class WorkerState {
        /// <summary>
        /// Not readonly, so the queue instance itself can be replaced.
        /// </summary>
        internal static System.Collections.Generic.Queue<string> PendingJobs;
        internal static readonly string StartToken;
        internal static readonly string StopToken;
        internal static readonly System.Threading.WaitHandle[] WaitHandles;
        internal static readonly string QueueName;
        internal static int ActiveCount;
    }
    
}
