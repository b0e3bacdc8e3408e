/*
 * Implements a Windows shell icon overlay handler that decides per file path whether to draw an
 * overlay icon. The decision is delegated to a shared helper, which receives this instance's
 * cache, handler id and two flags. The instance's own code never changes those flags, but they are
 * passed by reference, so the helper can update them and they persist between shell calls.
 */
using System;
using System.Collections.Generic;
using SharpShell.SharpIconOverlayHandler;
using SharpShell.Attributes;
using System.Runtime.InteropServices;



namespace ZaldeLin
{
    [ComVisible(true)]
    internal class ZaldeLin : SharpIconOverlayHandler
    {
        protected override bool CanShowOverlay(string path, SharpShell.Interop.FILE_ATTRIBUTE attributes)
        {
            try
            {
                // The cache dictionary and both ref flags live on this instance, so results and
                // settings carry over from one path query to the next.
                return OverlayHandlerCommon.Common.CanShowOverlay_safe(path, ref this.initialized, this.cache, id_handler, ref this.gOverlaysDisabledInConfig);
            }
            catch(Exception e)
            {
                OverlayHandlerCommon.Common.log("error: " + CrashReportFsharp.stringOfException(e), id_handler);
                // Any exception is logged and then answered with true, so a failure shows the
                // overlay instead of hiding it.
                return true;
            }
        }

        /// <summary>
        /// Filled and read only by the shared helper, keyed by path string.
        /// </summary>
        Dictionary<string, bool> cache = new Dictionary<string, bool>();



        // Overlay icon to be shown
        protected override System.Drawing.Icon GetOverlayIcon()
        {
            OverlayHandlerCommon.Common.log("getoverlayicon called. idhandler = " + id_handler + " ; debug sub version = " + OverlayHandlerCommon.Common.debugSubVersion, id_handler);


            return Resource1.overlay_lighter5;
        }



        // Priority of our custom icon overlay
        // used if multiple overlay icon handlers are installed and active
        protected override int GetPriority()
        {
            OverlayHandlerCommon.Common.log("getPriority called. idhandler = " + id_handler + " ; debug sub version = " + OverlayHandlerCommon.Common.debugSubVersion, id_handler);
            // Windows treats 0 as the highest overlay priority, so 90 ranks this handler low among
            // competing handlers.
            int p = 90;
            return p; // return value in range [0,100]
        }

        /// <summary>
        /// Tags every log line and helper call from this handler.
        /// </summary>
        const int id_handler = 1;
        bool initialized = false;
        bool gOverlaysDisabledInConfig = false;


    }
}
