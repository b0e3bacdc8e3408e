using Microsoft.FSharp.Core;
using Microsoft.Win32;

namespace BelmeVan
{
    /// <summary>
    /// The program the user chose for web addresses.
    /// </summary>
    public static class CDefaultBrowser
    {
        /// <summary>
        /// The browser's executable as written in its open command (quoted when the command
        /// quotes it, without the arguments); None when no browser is registered.
        /// </summary>
        public static FSharpOption<string> getDefaultBrowser()
        {
            string progId;
            using (var k = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice"))
                progId = k?.GetValue("ProgId") as string ?? "http";
            string cmd;
            using (var k = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command"))
                cmd = (k?.GetValue(null) as string)?.Trim();
            if (string.IsNullOrEmpty(cmd)) return null;
            int end = cmd.StartsWith("\"") ? cmd.IndexOf('"', 1) + 1 : cmd.ToLowerInvariant().IndexOf(".exe");
            if (end > 0 && !cmd.StartsWith("\"")) end += 4;
            return FSharpOption<string>.Some(end > 0 ? cmd.Substring(0, end) : cmd);
        }
    }
}
