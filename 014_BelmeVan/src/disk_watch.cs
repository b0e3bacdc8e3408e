using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BelmeVan
{
    /// <summary>
    /// RegisterDeviceNotification failed; msg tells why.
    /// </summary>
    public class Err1 : Exception
    {
        public string msg;
        public Err1(string msg) : base(msg) { this.msg = msg; }
    }

    /// <summary>
    /// The folder or volume could not be opened.
    /// </summary>
    public class Err2 : Exception { }

    /// <summary>
    /// Device notifications for disks: a window asks to be told before a volume is removed, and
    /// arrival messages name their drives by a bit mask.
    /// </summary>
    public static class disk_watch
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_HANDLE
        {
            public int dbch_size;
            public int dbch_devicetype;
            public int dbch_reserved;
            public IntPtr dbch_handle;
            public IntPtr dbch_hdevnotify;
            public Guid dbch_eventguid;
            public int dbch_nameoffset;
            public byte dbch_data;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_VOLUME
        {
            public int dbcv_size;
            public int dbcv_devicetype;
            public int dbcv_reserved;
            public int dbcv_unitmask;
            public short dbcv_flags;
        }

        const int DBT_DEVTYP_HANDLE = 6, DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        const uint FILE_SHARE_READ = 1, FILE_SHARE_WRITE = 2, OPEN_EXISTING = 3, FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr CreateFile(string name, uint access, uint share, IntPtr security, uint creation, uint flags, IntPtr template);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, ref DEV_BROADCAST_HANDLE filter, int flags);

        /// <summary>
        /// Opens path (a drive root such as "E:\") and registers hwnd for the device messages of
        /// its volume. Returns the opened handle, which the messages carry in dbch_handle; the
        /// caller closes it when the volume is about to go.
        /// </summary>
        public static IntPtr RegisterForHandle(string path, IntPtr hwnd)
        {
            IntPtr handle = CreateFile(path, 0, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, FILE_FLAG_BACKUP_SEMANTICS, IntPtr.Zero);
            if (handle == new IntPtr(-1)) throw new Err2();
            var filter = new DEV_BROADCAST_HANDLE { dbch_devicetype = DBT_DEVTYP_HANDLE, dbch_handle = handle };
            filter.dbch_size = Marshal.SizeOf(filter);
            if (RegisterDeviceNotification(hwnd, ref filter, DEVICE_NOTIFY_WINDOW_HANDLE) == IntPtr.Zero)
                throw new Err1(new Win32Exception(Marshal.GetLastWin32Error()).Message);
            return handle;
        }

        /// <summary>
        /// The drive letters of a unit mask, bit 0 being A: 0x14 gives ["C"; "E"].
        /// </summary>
        public static List<string> DriveLetterFromUnitMask(int unitmask)
        {
            var letters = new List<string>();
            for (int i = 0; i < 26; i++)
                if ((unitmask & (1 << i)) != 0) letters.Add(((char)('A' + i)).ToString());
            return letters;
        }
    }
}
