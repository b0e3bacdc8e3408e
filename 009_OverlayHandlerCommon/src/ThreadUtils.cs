/*
 * Holds one helper that turns a null string into an empty one.
 */
using Microsoft.FSharp.Control;
using System.Runtime;

namespace OverlayHandlerCommon
{
    public static class ThreadUtils
    {
        public static string emptyStringOfNull(string s)
        {
            if (s == null) { return ""; } else { return s; }
        }
    }
}
