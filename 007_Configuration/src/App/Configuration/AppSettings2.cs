/*
 * Holds process-wide mutable settings with their defaults, and the config.xml path under
 * Misc.g_config_dir.
 */
using System;
using TabblesApi;
using static Tabbles_decl;
using System.IO;
using Microsoft.FSharp.Core;

namespace App.Configuration
{
    static class AppSettings2
    {
        /// <summary>
        /// Fixed at type initialization, so later changes to Misc.g_config_dir don't affect it.
        /// </summary>
        internal readonly static string ConfigFilePath = Path.Combine(Misc.g_config_dir, "config.xml");        
        static internal bool IsEnabled = true;
        static internal double TimeoutMs = 250;
        internal static bool IsVerbose = false;
        /// <summary>
        /// A null FSharpOption is F#'s None, so these optional values start unset.
        /// </summary>
        internal static FSharpOption<string> OverrideName = null;
        internal static FSharpOption<bool> OptionalFlag = null;
        internal static bool IsDebugMode = false;
        internal static FSharpOption<DateTime> LastUpdated = null;
        internal static int RetryCount = 0;
    }
}
