using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.FSharp.Core;
using BelmeVan;

/// <summary>
/// Windows and pictures shared by the whole program, and the programs known to open each file
/// extension. The pictures are blank placeholders of their size until the program's art is added.
/// </summary>
public static class Globals
{
    private static readonly Dictionary<string, BitmapSource> pictures = new Dictionary<string, BitmapSource>();

    /// <summary>A transparent square picture of the given size, made once per name.</summary>
    private static BitmapSource picture(string name, int size)
    {
        BitmapSource b;
        if (!pictures.TryGetValue(name, out b))
        {
            b = BitmapSource.Create(size, size, 96.0, 96.0, PixelFormats.Bgra32, null, new byte[size * size * 4], size * 4);
            b.Freeze();
            pictures[name] = b;
        }
        return b;
    }

    public static BitmapSource gBitmapPlus16 { get { return picture("plus16", 16); } }
    public static BitmapSource gBitmapMinus16 { get { return picture("minus16", 16); } }
    public static BitmapSource gBitmapCloud { get { return picture("cloud", 16); } }
    public static BitmapSource gBitmapPeople32 { get { return picture("people32", 32); } }
    public static BitmapSource gBitmapAutoTaggingBig { get { return picture("autoTaggingBig", 32); } }
    public static BitmapSource gBitmapTabblesLogo16 { get { return picture("tabblesLogo16", 16); } }
    public static BitmapSource gIconEmail { get { return picture("email", 48); } }
    public static BitmapSource gIconInternetSmall { get { return picture("internetSmall", 16); } }
    public static BitmapSource gIconInternetExtraLarge { get { return picture("internetExtraLarge", 48); } }
    public static BitmapSource gIconInternetJumbo { get { return picture("internetJumbo", 256); } }

    /// <summary>The rules window, created at start and hidden between uses.</summary>
    public static wnd_rules gWndRules;

    /// <summary>How many times the tip about combining tabbles was shown; from 100 on it is not shown.</summary>
    public static int gCountShowCombineTipInAtb = 0;

    /// <summary>Programs that open files, by name, and the programs of each extension.</summary>
    public static readonly Dictionary<string, Misc.program_data> g_data_of_program = new Dictionary<string, Misc.program_data>();
    public static readonly Dictionary<string, Misc.extension_data> g_data_of_extension = new Dictionary<string, Misc.extension_data>();
}

/// <summary>State of the licence nag and of the main windows' sizes.</summary>
public static class AppGlobals
{
    public static class ggi
    {
        /// <summary>Whether tabbles that can be combined are highlighted in the side tree.</summary>
        public static bool highlightCombinableTabblesInSideTree = true;
        /// <summary>The window listing the rules just applied.</summary>
        public static wndAppliedRules appliedRulesWindow;
        /// <summary>When the licence nag was last shown.</summary>
        public static FSharpOption<DateTime> itt = null;
        /// <summary>Whether the licence nag is on screen.</summary>
        public static bool itu = false;
    }

    public static class FilePanelSize
    {
        /// <summary>The size file panels open with; 0 keeps the size of their markup.</summary>
        public static Size openingSize = new Size(0.0, 0.0);
    }
}
