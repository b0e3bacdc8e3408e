/*
 * Holds process-wide mutable defaults for window size and state, file sort mode, the two
 * mouse-button states and a counter, all readable and writable from anywhere in the assembly.
 */
using System;
using System.Windows;
using Microsoft.FSharp.Core;

namespace App.Configuration
{
    internal static class AppSettings
    {
        /// <summary>
        /// Null is how an FSharpOption None is held, so no save time exists until one is assigned.
        /// </summary>
        internal static FSharpOption<DateTime> SavedAt = null;
        internal static MiscAfterDb2.file_sort_mode SortMode = MiscAfterDb2.file_sort_mode.Fsm_name;
        internal static MiscAfterDb2.right_mouse_button_state_fp RightButtonState = MiscAfterDb2.right_mouse_button_state_fp.Rmbfp_released;
        internal static MiscAfterDb2.left_mouse_button_state_fp LeftButtonState = MiscAfterDb2.left_mouse_button_state_fp.Lmf_released;
        internal static Size DefaultSize = new Size(800.0, 600.0);
        internal static WindowState InitialWindowState = WindowState.Normal;
        internal static int Tally;
    }
}
