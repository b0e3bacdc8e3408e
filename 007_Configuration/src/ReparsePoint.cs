using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

/// <summary>The folder that a junction or symbolic link to a folder leads to.</summary>
public static class ReparsePoint
{
  [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
  static extern SafeFileHandle CreateFile(string name, uint access, FileShare share, IntPtr security, FileMode mode, uint flags, IntPtr template);

  [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
  static extern uint GetFinalPathNameByHandle(SafeFileHandle h, StringBuilder path, uint size, uint flags);

  const uint FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;

  /// <summary>
  /// Opens the folder through the link and asks Windows for the final path of what was opened;
  /// the "\\?\" (or "\\?\UNC\") prefix is taken off. A link that cannot be followed gives its own path.
  /// </summary>
  public static string GetTargetDir(DirectoryInfo di)
  {
    using (SafeFileHandle h = CreateFile(di.FullName, 0, FileShare.ReadWrite | FileShare.Delete, IntPtr.Zero, FileMode.Open, FILE_FLAG_BACKUP_SEMANTICS, IntPtr.Zero))
    {
      if (h.IsInvalid)
        return di.FullName;
      var sb = new StringBuilder(1024);
      uint n = GetFinalPathNameByHandle(h, sb, (uint)sb.Capacity, 0);
      if (n == 0 || n >= sb.Capacity)
        return di.FullName;
      string p = sb.ToString();
      if (p.StartsWith(@"\\?\UNC\")) return @"\\" + p.Substring(8);
      return p.StartsWith(@"\\?\") ? p.Substring(4) : p;
    }
  }
}
