/*
 * Static shared state: a thread-safe dictionary mapping integer keys to immutable F# string lists,
 * plus an integer counter.
 */
using System.Collections.Concurrent;
using Microsoft.FSharp.Collections;

namespace App.Configuration
{
    internal static partial class SessionLabels
    {
        /// <summary>
        /// F# lists are immutable, so changing a key's labels means storing a new list.
        /// </summary>
        internal static readonly ConcurrentDictionary<int, FSharpList<string>> LabelsByKey = new ConcurrentDictionary<int, FSharpList<string>>();

        internal static int KeyCounter;
    }
}
