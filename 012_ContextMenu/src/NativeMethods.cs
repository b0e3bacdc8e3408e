/*
 * Declares the user32 window functions (find, send or post messages, show, bring to foreground) as
 * P/Invoke signatures, plus a WM_COPYDATA message id and a matching payload struct. The context
 * menu handler uses ShowWindowAsync, SetForegroundWindow and PostMessage from here to wake the
 * target window.
 */
namespace ContextMenu
{
  using System;
  using System.Runtime.InteropServices;
  public abstract class NativeMethods 
  {
    /// <summary>
    /// Standard Win32 message id of WM_COPYDATA.
    /// </summary>
    public const int WmCopydata = 0x004A;

    [DllImport("user32.dll")]
    public static extern IntPtr FindWindow(string lpClasName, string lpWindowName);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern IntPtr FindWindowEx(IntPtr hwndParent,
      IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int msg, int wParam,
      int lParam);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    public static extern bool PostMessage(IntPtr hWnd, int msg, int wParam,
      int lParam);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    public static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

    [DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);
      
    /// <summary>
    /// Payload layout paired with WmCopydata: an identifier, a length and the string data.
    /// </summary>
    public struct CopyDataStruct
    {
      public string ID;
      public int Length;
      public string Data;
    }
  }
}
