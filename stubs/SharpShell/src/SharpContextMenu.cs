// Stands in for the SharpShell library: the context menu base class. The shell reaches it through
// IShellExtInit and IContextMenu.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SharpShell.Interop;

namespace SharpShell.SharpContextMenu
{
    public abstract class SharpContextMenu : IShellExtInit, IContextMenu
    {
        public IEnumerable<string> SelectedItemPaths { get; private set; }
        public InvokeCommandInfo CurrentInvokeCommandInfo { get; private set; }

        protected abstract bool CanShowMenu();
        protected abstract ContextMenuStrip CreateMenu();

        void IShellExtInit.Initialize(IEnumerable<string> selectedItemPaths) => SelectedItemPaths = selectedItemPaths;
        ContextMenuStrip IContextMenu.QueryContextMenu() => CanShowMenu() ? CreateMenu() : null;
        void IContextMenu.InvokeCommand(ToolStripItem item, IntPtr windowHandle)
        {
            CurrentInvokeCommandInfo = new InvokeCommandInfo { WindowHandle = windowHandle };
            item.PerformClick();
        }
    }

    /// <summary>The window that the shell gives with a command.</summary>
    public class InvokeCommandInfo
    {
        public IntPtr WindowHandle { get; internal set; }
    }
}
