/*
 * Holds shared static state: one BelmeVan.wndInvisibleForHwnd instance, an optional window handle
 * and an integer.
 */
using System;
using System.Windows;
using Microsoft.FSharp.Core;


namespace App.Configuration {
    static class HiddenWindowState {

        internal static readonly BelmeVan.wndInvisibleForHwnd InvisibleWindow = new BelmeVan.wndInvisibleForHwnd();
        /// <summary>
        /// Null is the F# None value, so no handle is held at start.
        /// </summary>
        internal static FSharpOption<IntPtr> WindowHandleOption = null;
        internal static int Version = 0;
    }
}
