/*
 * Declares shell32's SHChangeNotify and its event and flag enums. Common uses them to tell the
 * shell that one item's overlay state changed.
 */
using System;
using System.Runtime.InteropServices;

namespace OverlayHandlerCommon
{
    public class Shell
    {
        /// <summary>
        /// The meaning of dwItem1 and dwItem2 depends on the type in uFlags. Common passes a
        /// wide-string path and IntPtr.Zero.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern void SHChangeNotify(HChangeNotifyEventID wEventId, HChangeNotifyFlags uFlags, IntPtr dwItem1, IntPtr dwItem2);
        [Flags()]
        public enum HChangeNotifyEventID
        {
            SHCNE_RENAMEITEM = 0x00000001,
            SHCNE_CREATE = 0x00000002,
            SHCNE_DELETE = 0x00000004,
            SHCNE_MKDIR = 0x00000008,
            SHCNE_RMDIR = 0x00000010,
            SHCNE_MEDIAINSERTED = 0x00000020,
            SHCNE_MEDIAREMOVED = 0x00000040,
            SHCNE_DRIVEREMOVED = 0x00000080,
            SHCNE_DRIVEADD = 0x00000100,
            SHCNE_NETSHARE = 0x00000200,
            SHCNE_NETUNSHARE = 0x00000400,
            SHCNE_ATTRIBUTES = 0x00000800,
            SHCNE_UPDATEDIR = 0x00001000,
            /// <summary>
            /// Asks the shell to refresh one item; this is the event Common sends after a cache
            /// update.
            /// </summary>
            SHCNE_UPDATEITEM = 0x00002000,
            SHCNE_SERVERDISCONNECT = 0x00004000,
            SHCNE_UPDATEIMAGE = 0x00008000,
            SHCNE_DRIVEADDGUI = 0x00010000,
            SHCNE_RENAMEFOLDER = 0x00020000,
            SHCNE_FREESPACE = 0x00040000,
            SHCNE_EXTENDED_EVENT = 0x04000000,
            SHCNE_ASSOCCHANGED = 0x08000000,
            SHCNE_DISKEVENTS = 0x0002381F,
            SHCNE_GLOBALEVENTS = 0x0C0581E0,
            SHCNE_ALLEVENTS = 0x7FFFFFFF
        }

        [Flags()]
        public enum HChangeNotifyFlags
        {
            /// <summary>
            /// The low values select how the item pointers are read and are not independent bits.
            /// Only FLUSH and FLUSHNOWAIT are meant to be combined with one of them.
            /// </summary>
            SHCNF_DWORD = 0x0003,
            SHCNF_IDLIST = 0x0000,
            SHCNF_PATHA = 0x0001,
            SHCNF_PATHW = 0x0005,
            SHCNF_PRINTERA = 0x0002,
            SHCNF_PRINTERW = 0x0006,
            /// <summary>
            /// Makes the call return only after the notification is delivered.
            /// </summary>
            SHCNF_FLUSH = 0x1000,
            SHCNF_FLUSHNOWAIT = 0x2000
        }

    }
}
