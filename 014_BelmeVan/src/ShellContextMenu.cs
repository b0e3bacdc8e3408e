/*
 * Shows the shell's own context menu for files of one folder and runs the command the user picks.
 * ShowContextMenu parses the folder from the desktop folder and binds it to an IShellFolder, then
 * turns each file name into an item id relative to it. It asks that folder for the items'
 * IContextMenu, fills a popup menu from it and tracks the menu with a hidden MenuOwner window as
 * owner. The owner forwards submenu messages to IContextMenu2 so that submenus get filled, and the
 * finally block releases everything acquired.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace n_context_menu
{
    /// <summary>Thrown when the files asked for are not all in the same folder.</summary>
    public class MyExc : Exception { }

    /// <summary>
    /// The context menu Explorer shows for files of one folder, opened at a point of the screen;
    /// the chosen command is run by the shell.
    /// </summary>
    public class ShellContextMenu
    {
        /// <summary>
        /// COM calls go by vtable slot, so the unused methods stay as parameterless placeholders:
        /// their order, not their signatures, puts GetUIObjectOf in its slot.
        /// </summary>
        [ComImport, Guid("000214E6-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IShellFolder
        {
            void ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string name, ref uint eaten, out IntPtr pidl, ref uint attributes);
            void EnumObjects();
            void BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
            void BindToStorage();
            void CompareIDs();
            void CreateViewObject();
            void GetAttributesOf();
            void GetUIObjectOf(IntPtr hwndOwner, uint cidl, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] apidl, ref Guid riid, IntPtr reserved, out IntPtr ppv);
        }

        [ComImport, Guid("000214E4-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IContextMenu
        {
            [PreserveSig] int QueryContextMenu(IntPtr hmenu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint flags);
            [PreserveSig] int InvokeCommand(ref CMINVOKECOMMANDINFO info);
        }

        /// <summary>
        /// The IContextMenu methods are repeated first because IContextMenu2 extends IContextMenu
        /// in the vtable.
        /// </summary>
        [ComImport, Guid("000214F4-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IContextMenu2
        {
            [PreserveSig] int QueryContextMenu(IntPtr hmenu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint flags);
            [PreserveSig] int InvokeCommand(ref CMINVOKECOMMANDINFO info);
            [PreserveSig] int GetCommandString(UIntPtr idCmd, uint type, IntPtr reserved, IntPtr name, uint cch);
            [PreserveSig] int HandleMenuMsg(uint msg, IntPtr wParam, IntPtr lParam);
        }

        [StructLayout(LayoutKind.Sequential)]
        struct CMINVOKECOMMANDINFO
        {
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd, lpVerb, lpParameters, lpDirectory;
            public int nShow;
            public uint dwHotKey;
            public IntPtr hIcon;
        }

        [DllImport("shell32.dll")] static extern int SHGetDesktopFolder(out IShellFolder ppshf);
        [DllImport("user32.dll")] static extern IntPtr CreatePopupMenu();
        [DllImport("user32.dll")] static extern bool DestroyMenu(IntPtr hMenu);
        [DllImport("user32.dll")] static extern uint TrackPopupMenuEx(IntPtr hmenu, uint flags, int x, int y, IntPtr hwnd, IntPtr tpm);

        /// <summary>
        /// TrackPopupMenuEx with TPM_RETURNCMD returns the chosen id, or 0 when the menu is
        /// dismissed, so ids start at 1.
        /// </summary>
        const uint CMF_EXPLORE = 0x4, CMF_EXTENDEDVERBS = 0x100, TPM_RETURNCMD = 0x100, CMD_FIRST = 1, CMD_LAST = 0x7FFF;
        const int WM_INITMENUPOPUP = 0x117, WM_DRAWITEM = 0x2B, WM_MEASUREITEM = 0x2C;

        /// <summary>Owner of the menu: hands the messages of submenus (Send to, Open with) to the shell.</summary>
        class MenuOwner : System.Windows.Forms.NativeWindow
        {
            public IContextMenu2 cm2;
            public MenuOwner() { CreateHandle(new System.Windows.Forms.CreateParams()); }
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // A return of 0 from HandleMenuMsg means the shell handled the message. The result
                // is then 0 for WM_INITMENUPOPUP and 1 for the draw and measure messages, and the
                // default procedure is skipped.
                if (cm2 != null && (m.Msg == WM_INITMENUPOPUP || m.Msg == WM_DRAWITEM || m.Msg == WM_MEASUREITEM)
                    && cm2.HandleMenuMsg((uint)m.Msg, m.WParam, m.LParam) == 0)
                {
                    m.Result = m.Msg == WM_INITMENUPOPUP ? IntPtr.Zero : (IntPtr)1;
                    return;
                }
                base.WndProc(ref m);
            }
        }

        /// <summary>Shows the menu of the files at the point; extendedVerbs adds the verbs Shift shows.</summary>
        public void ShowContextMenu(FileInfo[] files, System.Drawing.Point pointScreen, bool extendedVerbs)
        {
            // files must not be empty, since files[0] is read before any check. Folder names are
            // compared ignoring case, so C:\A and c:\a count as one folder.
            string dir = files[0].DirectoryName;
            if (files.Any(f => !string.Equals(f.DirectoryName, dir, StringComparison.OrdinalIgnoreCase)))
                throw new MyExc();
            IShellFolder desktop, parent;
            Marshal.ThrowExceptionForHR(SHGetDesktopFolder(out desktop));
            uint eaten = 0, attrs = 0;
            IntPtr pidlDir, ptr;
            // The folder gets a full id list from the desktop. The files are parsed by the bound
            // folder, which gives the child ids that GetUIObjectOf expects.
            desktop.ParseDisplayName(IntPtr.Zero, IntPtr.Zero, dir, ref eaten, out pidlDir, ref attrs);
            Guid iidFolder = typeof(IShellFolder).GUID, iidMenu = typeof(IContextMenu).GUID;
            desktop.BindToObject(pidlDir, IntPtr.Zero, ref iidFolder, out ptr);
            // The runtime wrapper holds its own reference, so the raw pointer from BindToObject is
            // released at once; the wrapper itself is released in finally.
            parent = (IShellFolder)Marshal.GetObjectForIUnknown(ptr);
            Marshal.Release(ptr);
            var pidls = files.Select(f => { IntPtr p; parent.ParseDisplayName(IntPtr.Zero, IntPtr.Zero, f.Name, ref eaten, out p, ref attrs); return p; }).ToArray();
            var owner = new MenuOwner();
            IntPtr hMenu = CreatePopupMenu();
            object cmObj = null;
            try
            {
                parent.GetUIObjectOf(owner.Handle, (uint)pidls.Length, pidls, ref iidMenu, IntPtr.Zero, out ptr);
                cmObj = Marshal.GetObjectForIUnknown(ptr);
                Marshal.Release(ptr);
                var cm = (IContextMenu)cmObj;
                owner.cm2 = cmObj as IContextMenu2;
                Marshal.ThrowExceptionForHR(cm.QueryContextMenu(hMenu, 0, CMD_FIRST, CMD_LAST, CMF_EXPLORE | (extendedVerbs ? CMF_EXTENDEDVERBS : 0)));
                uint cmd = TrackPopupMenuEx(hMenu, TPM_RETURNCMD, pointScreen.X, pointScreen.Y, owner.Handle, IntPtr.Zero);
                if (cmd >= CMD_FIRST)
                {
                    // lpVerb carries the command as an offset from CMD_FIRST, not as a verb
                    // string: choosing id 5 invokes offset 4.
                    var info = new CMINVOKECOMMANDINFO { cbSize = Marshal.SizeOf(typeof(CMINVOKECOMMANDINFO)), hwnd = owner.Handle, lpVerb = (IntPtr)(cmd - CMD_FIRST), nShow = 1 };
                    cm.InvokeCommand(ref info);
                }
            }
            finally
            {
                DestroyMenu(hMenu);
                owner.DestroyHandle();
                if (cmObj != null) Marshal.ReleaseComObject(cmObj);
                foreach (IntPtr p in pidls) Marshal.FreeCoTaskMem(p);
                Marshal.FreeCoTaskMem(pidlDir);
                Marshal.ReleaseComObject(parent);
                Marshal.ReleaseComObject(desktop);
            }
        }
    }
}
