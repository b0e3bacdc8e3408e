namespace OverlayHandlerSpecial
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using OverlayHandlerCommon;
    using SharpShell.Attributes;
    using SharpShell.Interop;
    using SharpShell.ServerRegistration;
    using SharpShell.SharpIconOverlayHandler;
    using SharpShell.SharpPropertySheet;

    [ComVisible(true)]
    public class ZaldeLinSpecial : SharpIconOverlayHandler
    {
        /// <summary>
        /// Passed to every shared check and log call to identify this handler.
        /// </summary>
        private const int idHandler = 2;

        private bool initialized = false;
        private bool gOverlaysDisabledInConfig = false; // default to false (overlays not disabled)
        /// <summary>
        /// Maps a path to its cached answer and is filled by the shared check.
        /// </summary>
        private Dictionary<string, bool> cache = new Dictionary<string, bool>();

        /// <summary>
        /// Returns a value indicating whether the specified file path should
        /// have its overlay shown.
        /// </summary>
        /// <param name="path">The file path to test.</param>
        /// <param name="attributes">The files attributes.</param>
        /// <returns>True if the item should have an overlay image.</returns>
        protected override bool CanShowOverlay(string path, FILE_ATTRIBUTE attributes)
        {
            try
            {
                // The shared check takes initialized, the cache and the disabled flag from this
                // instance, so each handler keeps its own state; idHandler tells the shared logic
                // and the log which handler is asking.
                if (OverlayHandlerCommon.Common.CanShowOverlay_safe(path, ref this.initialized, this.cache, ZaldeLinSpecial.idHandler, ref this.gOverlaysDisabledInConfig))
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                OverlayHandlerCommon.Common.log("error: " + CrashReportFsharp.stringOfException(ex), ZaldeLinSpecial.idHandler);
                // A failed check still shows the overlay, so an error never hides a tagged file's
                // icon; the exception is only logged.
                return true;
            }
            
            // Reached only when the shared check returned false without throwing.
            return false;
        }

        /// <summary>
        /// Gets the overlay icon.
        /// </summary>
        /// <returns>The icon to use as an overlay.</returns>
        protected override Icon GetOverlayIcon()
        {
            OverlayHandlerCommon.Common.log("getoverlayicon called. idhandler = " + ZaldeLinSpecial.idHandler + " ; debug sub version = " + OverlayHandlerCommon.Common.debugSubVersion, ZaldeLinSpecial.idHandler);
            return global::OverlayHandlerSpecial.Resource1.overlay_alternative_lighter5;
        }

        /// <summary>
        /// Gets the priority of this icon overlay handler. An icon with a lower priority
        /// value will get precedence over an icon with a higher priority value.
        /// </summary>
        /// <returns>The priority, as an integer.</returns>
        protected override int GetPriority()
        {
            OverlayHandlerCommon.Common.log("getPriority called. idhandler = " + ZaldeLinSpecial.idHandler + " ; debug sub version = " + OverlayHandlerCommon.Common.debugSubVersion, ZaldeLinSpecial.idHandler);
            // Lower values take precedence over higher ones, so 90 yields to handlers with smaller
            // numbers.
            return 90;
        }
    }
}
