using System;
using Microsoft.FSharp.Collections;

public static partial class MiscBeforeDb
{
    /// <summary>Extensions of the pictures the program shows itself (lowercase, with the dot).</summary>
    public static FSharpList<string> gExtensionsThatTabblesCanPreviewNatively { get { return App.Configuration.OverlayRegistry.ImageExtensions; } }
}
