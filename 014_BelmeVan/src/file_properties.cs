/*
 * Opens the shell's properties dialog for one path by calling ShellExecuteEx with the "properties"
 * verb.
 */
using System;
using System.Runtime.InteropServices;

namespace BelmeVan
{
    /// <summary>
    /// The shell's properties dialog of a file.
    /// </summary>
    public static class file_properties
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct SHELLEXECUTEINFO
        {
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            public string lpVerb, lpFile, lpParameters, lpDirectory;
            public int nShow;
            public IntPtr hInstApp, lpIDList;
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon, hProcess;
        }

        /// <summary>
        /// This mask has the verb looked up among the item's shell context-menu handlers, where
        /// "properties" is found.
        /// </summary>
        const uint SEE_MASK_INVOKEIDLIST = 0xC;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO info);

        public static void show_properties_for_file(string path)
        {
            // cbSize is set after the initializer because Marshal.SizeOf measures this instance;
            // nShow 5 shows the dialog.
            var info = new SHELLEXECUTEINFO { lpVerb = "properties", lpFile = path, nShow = 5, fMask = SEE_MASK_INVOKEIDLIST };
            info.cbSize = Marshal.SizeOf(info);
            ShellExecuteEx(ref info);
        }
    }
}
