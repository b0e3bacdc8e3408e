using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Microsoft.FSharp.Core;

namespace ShellLib
{
    public static class ShellApi
    {
        /// <summary>
        /// Special folder ids of the shell (the ones the program asks icons for).
        /// </summary>
        public enum CSIDL
        {
            CSIDL_FAVORITES = 0x0006,
            CSIDL_DRIVES = 0x0011
        }
    }
}

namespace f_shell
{
    /// <summary>
    /// Icons of files, folders and special folders as the shell draws them.
    /// </summary>
    public static class c_icon_of_path
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;
        }

        const uint SHGFI_ICON = 0x100, SHGFI_LARGEICON = 0x0, SHGFI_SMALLICON = 0x1, SHGFI_PIDL = 0x8,
            SHGFI_LINKOVERLAY = 0x8000, SHGFI_ADDOVERLAYS = 0x20;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr SHGetFileInfo(string pszPath, uint attr, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW")]
        static extern IntPtr SHGetFileInfoPidl(IntPtr pidl, uint attr, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("shell32.dll")]
        static extern int SHGetSpecialFolderLocation(IntPtr hwnd, int csidl, out IntPtr ppidl);

        [DllImport("user32.dll")]
        static extern bool DestroyIcon(IntPtr hIcon);

        static FSharpOption<BitmapSource> bitmapOfIcon(SHFILEINFO shfi)
        {
            if (shfi.hIcon == IntPtr.Zero) return null;
            try
            {
                BitmapSource b = Imaging.CreateBitmapSourceFromHIcon(shfi.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                b.Freeze();
                return FSharpOption<BitmapSource>.Some(b);
            }
            finally { DestroyIcon(shfi.hIcon); }
        }

        /// <summary>
        /// Icon of a special folder; None when the shell has none.
        /// </summary>
        public static FSharpOption<BitmapSource> _SystemIcon(bool small, ShellLib.ShellApi.CSIDL csidl)
        {
            if (SHGetSpecialFolderLocation(IntPtr.Zero, (int)csidl, out IntPtr pidl) != 0) return null;
            try
            {
                var shfi = new SHFILEINFO();
                SHGetFileInfoPidl(pidl, 0, ref shfi, (uint)Marshal.SizeOf(shfi), SHGFI_PIDL | SHGFI_ICON | (small ? SHGFI_SMALLICON : SHGFI_LARGEICON));
                return bitmapOfIcon(shfi);
            }
            finally { Marshal.FreeCoTaskMem(pidl); }
        }

        /// <summary>
        /// Icon of an existing file or folder, with the shell's overlays and the shortcut arrow
        /// when asked; throws FileNotFoundException when the path does not exist.
        /// </summary>
        public static FSharpOption<BitmapSource> _icon_of_path(string path, bool small, bool showOverlay, bool showLinkOverlay)
        {
            if (!File.Exists(path) && !Directory.Exists(path)) throw new FileNotFoundException(path, path);
            var shfi = new SHFILEINFO();
            SHGetFileInfo(path, 0, ref shfi, (uint)Marshal.SizeOf(shfi),
                SHGFI_ICON | (small ? SHGFI_SMALLICON : SHGFI_LARGEICON) | (showOverlay ? SHGFI_ADDOVERLAYS : 0) | (showLinkOverlay ? SHGFI_LINKOVERLAY : 0));
            return bitmapOfIcon(shfi);
        }
    }
}
