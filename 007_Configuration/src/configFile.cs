using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using App.Configuration;
using Microsoft.FSharp.Core;

/// <summary>
/// The program's settings: attributes of the root element of Config\config.xml in the program's
/// folder, one per variable, named after it. The overlay handlers read the same file.
/// </summary>
public static class configFile
{
    private static readonly object fileLock = new object();

    private static XDocument load()
    {
        try
        {
            return XDocument.Load(AppSettings2.ConfigFilePath, LoadOptions.PreserveWhitespace);
        }
        catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException || e is XmlException)
        {
            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XElement("config"));
        }
    }

    /// <summary>The saved value of a variable, as text, or None when it was never saved.</summary>
    public static FSharpOption<object> loadVar(string name)
    {
        lock (fileLock)
        {
            var a = load().Root.Attribute(name);
            return a == null ? null : FSharpOption<object>.Some(a.Value);
        }
    }

    /// <summary>Saves a variable (null removes it); numbers and dates are written in the invariant culture.</summary>
    public static void saveVar(string name, object value)
    {
        lock (fileLock)
        {
            var doc = load();
            doc.Root.SetAttributeValue(name, value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture));
            Directory.CreateDirectory(Path.GetDirectoryName(AppSettings2.ConfigFilePath));
            doc.Save(AppSettings2.ConfigFilePath);
        }
    }

    private static T loadOr<T>(string name, T def)
    {
        var v = loadVar(name);
        if (v == null) return def;
        try { return (T)Convert.ChangeType(v.Value, typeof(T), CultureInfo.InvariantCulture); }
        catch (FormatException) { return def; }
    }

    /// <summary>The connection string of the database, chosen in the connection dialog.</summary>
    public static FSharpOption<string> gConnectionString
    {
        get { var v = loadVar("gConnectionString"); return v == null ? null : FSharpOption<string>.Some((string)v.Value); }
        set { saveVar("gConnectionString", value == null ? null : value.Value); }
    }

    /// <summary>
    /// The name and password of the user who last logged in, saved at exit; None when none was
    /// saved or the user chose to log in as another.
    /// </summary>
    public static FSharpOption<Misc.usernamePass> gLogin
    {
        get { var u = loadVar("g_user_name"); var p = loadVar("g_user_pwd"); return u == null || p == null ? null : FSharpOption<Misc.usernamePass>.Some(new Misc.usernamePass((string)u.Value, (string)p.Value)); }
        set { saveVar("g_user_name", value == null ? null : value.Value.username); saveVar("g_user_pwd", value == null ? null : value.Value.pass); }
    }

    /// <summary>Whether ALT+C opens the quick search from anywhere.</summary>
    public static bool gGlobalShortcutAltC
    {
        get { return loadOr("gGlobalShortcutAltC", true); }
        set { saveVar("gGlobalShortcutAltC", value); }
    }

    /// <summary>Width of the tree column of the file panels.</summary>
    public static double gWtSideTreeColumn
    {
        get { return loadOr("gWtSideTreeColumn", 250.0); }
        set { saveVar("gWtSideTreeColumn", value); }
    }
}
