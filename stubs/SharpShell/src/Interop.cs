// Stands in for the SharpShell library: the shell interfaces through which Explorer calls the
// extensions, in managed form, and the file attributes it passes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SharpShell.Interop
{
    /// <summary>The shell's file attribute bits; the values are those of System.IO.FileAttributes.</summary>
    [Flags]
    public enum FILE_ATTRIBUTE : uint
    {
    }

    public interface IShellIconOverlayIdentifier
    {
        bool IsMemberOf(string path, FILE_ATTRIBUTE attributes);
        Icon GetOverlayInfo();
        int GetPriority();
    }

    public interface IShellExtInit
    {
        void Initialize(IEnumerable<string> selectedItemPaths);
    }

    public interface IContextMenu
    {
        /// <summary>The menu to show, or null when the extension shows none.</summary>
        ContextMenuStrip QueryContextMenu();
        void InvokeCommand(ToolStripItem item, IntPtr windowHandle);
    }
}
