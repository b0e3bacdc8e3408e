/*
 * Builds what a file item in the file panels shows, and reads the XML database from disk.
 * updateOrInitIfiBg is the main path. On a background thread it works out an item's texts, size,
 * date, picture flag and icon, then posts the texts and, after them, the icon to the item's
 * dispatcher, so only frozen pictures and plain values cross threads. The icon is either a
 * thumbnail decoded here or one the shell gives through SHGetFileInfo. The small wrapper classes
 * turn event subscription and module functions into F# function values. readXmlMaybeZipped tells a
 * zip from plain XML by its first two bytes and maps failures to the database's own result cases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Tabbles_decl;
using BelmeVan;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>File items of the file panels: their texts, icons, thumbnails and tags; and reading the XML database.</summary>
public static partial class MiscBeforeDb
{
    /// <summary>Extensions of the pictures the program shows itself (lowercase, with the dot).</summary>
    public static FSharpList<string> gExtensionsThatTabblesCanPreviewNatively { get { return App.Configuration.OverlayRegistry.ImageExtensions; } }

    /// <summary>Whether pictures show a thumbnail instead of their file icon.</summary>
    public static bool gShowThumbnails = true;

    /// <summary>The tabbles shown with a file item.</summary>
    [Serializable]
    public abstract class tabblesOfCt
    {
        /// <summary>
        /// Factory for the TocUseTheseTabbles case, the one that updateOrInitIfiBg casts to.
        /// </summary>
        public static tabblesOfCt NewTocUseTheseTabbles(FSharpList<logicalTabbleWithInitData> item) { return new TocUseTheseTabbles(item); }
        [Serializable]
        public class TocUseTheseTabbles : tabblesOfCt
        {
            /// <summary>
            /// The tabbles to show, fixed when the case is built.
            /// </summary>
            internal readonly FSharpList<logicalTabbleWithInitData> item;
            internal TocUseTheseTabbles(FSharpList<logicalTabbleWithInitData> item) { this.item = item; }
            public FSharpList<logicalTabbleWithInitData> Item { get { return item; } }
        }
    }

    internal sealed partial class MouseCallbackInvoker
    {
        /// <summary>
        /// Curried F# callback: applied first to the sender, then to the mouse event arguments.
        /// </summary>
        public FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback;
        public MouseCallbackInvoker(FSharpFunc<object, FSharpFunc<MouseEventArgs, Unit>> callback) { this.callback = callback; }
    }

    // ---- the enlarge icon of a file item: it follows the mouse over the item's area ----

    [Serializable]
    internal class AddMouseHandlerWrapper : FSharpFunc<MouseEventHandler, Unit>
    {
        public UIElement el;
        internal AddMouseHandlerWrapper(UIElement el) { this.el = el; }
        /// <summary>
        /// Subscribes the given handler to el's MouseEnter. RemoveMouseHandlerWrapper undoes this
        /// only when it is given the same handler instance.
        /// </summary>
        public override Unit Invoke(MouseEventHandler h) { el.MouseEnter += h; return null; }
    }

    [Serializable]
    internal class RemoveMouseHandlerWrapper : FSharpFunc<MouseEventHandler, Unit>
    {
        public UIElement el;
        internal RemoveMouseHandlerWrapper(UIElement el) { this.el = el; }
        public override Unit Invoke(MouseEventHandler h) { el.MouseEnter -= h; return null; }
    }

    [Serializable]
    internal class AddPreviewMouseHandlerWrapper : FSharpFunc<MouseEventHandler, Unit>
    {
        public UIElement el;
        internal AddPreviewMouseHandlerWrapper(UIElement el) { this.el = el; }
        /// <summary>
        /// PreviewMouseMove tunnels down to el before its children see the move, so the handler
        /// runs on every move over the area, not only on entry.
        /// </summary>
        public override Unit Invoke(MouseEventHandler h) { el.PreviewMouseMove += h; return null; }
    }

    [Serializable]
    internal class RemovePreviewMouseHandlerWrapper : FSharpFunc<MouseEventHandler, Unit>
    {
        public UIElement el;
        internal RemovePreviewMouseHandlerWrapper(UIElement el) { this.el = el; }
        public override Unit Invoke(MouseEventHandler h) { el.PreviewMouseMove -= h; return null; }
    }

    [Serializable]
    internal class AddLeaveMouseHandlerWrapper : FSharpFunc<MouseEventHandler, Unit>
    {
        public UIElement el;
        internal AddLeaveMouseHandlerWrapper(UIElement el) { this.el = el; }
        /// <summary>
        /// Subscribes to MouseLeave, so the handler also runs when the pointer leaves el.
        /// </summary>
        public override Unit Invoke(MouseEventHandler h) { el.MouseLeave += h; return null; }
    }

    [Serializable]
    internal class RemoveLeaveMouseHandlerWrapper : FSharpFunc<MouseEventHandler, Unit>
    {
        public UIElement el;
        internal RemoveLeaveMouseHandlerWrapper(UIElement el) { this.el = el; }
        public override Unit Invoke(MouseEventHandler h) { el.MouseLeave -= h; return null; }
    }

    [Serializable]
    internal class EnlargeHandlerFactory : MouseEventHandlerFactory { }

    [Serializable]
    internal class PreviewHandlerFactory : MouseEventHandlerFactory { }

    /// <summary>Mouse entering (or moving over) the item's area shows its enlarge icon.</summary>
    [Serializable]
    internal sealed class EnlargeMouseHandler
    {
        public i_file_item FileItem;
        public EnlargeMouseHandler(i_file_item ifi) { FileItem = ifi; }
        /// <summary>
        /// Ignores the sender and the arguments; only the stored item is passed on.
        /// </summary>
        internal void Invoke(object sender, MouseEventArgs e) { Misc.aggiorna_vis_enlarge(FileItem); }
    }

    [Serializable]
    internal sealed class PreviewMouseHandler
    {
        public i_file_item FileItem;
        public PreviewMouseHandler(i_file_item ifi) { FileItem = ifi; }
        internal void Invoke(object sender, MouseEventArgs e) { Misc.aggiorna_vis_enlarge(FileItem); }
    }

    // ---- texts ----

    /// <summary>The names of the tabbles of a file item, for its tooltip.</summary>
    internal sealed class TagStringSequence : IEnumerable<string>
    {
        public FSharpList<logicalTabbleWithInitData> tabbles;
        internal TagStringSequence(FSharpList<logicalTabbleWithInitData> tabbles, object s1, object s2, int pc, string current) { this.tabbles = tabbles; }
        public IEnumerator<string> GetEnumerator()
        {
            // Lazily maps each tabble to its readable name using the folder-tabble naming rule, so
            // each enumeration computes the names again.
            return tabbles.Select(t => Misc.stringOfTabbleWithInitData2(Misc.whatNameForFolderTabble.WhatNameForFolderTabble_readableName, t)).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Shows text in bold where the typed pattern occurs (ignoring case), plain elsewhere.</summary>
    public static void setBoldTextInTextblockIfPresent(TextBlock tb, FSharpOption<string> pattern, Misc.matching_criterion mc)
    {
        string text = tb.Text;
        // Matches against the block's current Text with culture-aware case folding and finds only
        // the first occurrence.
        int at = pattern == null || pattern.Value.Length == 0 ? -1 : text.IndexOf(pattern.Value, StringComparison.CurrentCultureIgnoreCase);
        // With no pattern, an empty pattern or no match, the block is left exactly as it is.
        if (at < 0)
            return;
        // Inlines replace the plain Text, so they are cleared and rebuilt as three runs. The bold
        // run keeps the text's own casing, not the pattern's.
        tb.Inlines.Clear();
        tb.Inlines.Add(new Run(text.Substring(0, at)));
        // For "MyReport.pdf" and the pattern "report", at is 2, giving "My", then a bold "Report",
        // then ".pdf".
        tb.Inlines.Add(new Bold(new Run(text.Substring(at, pattern.Value.Length))));
        tb.Inlines.Add(new Run(text.Substring(at + pattern.Value.Length)));
    }

    /// <summary>The name and place of a file item, with the typed pattern in bold.</summary>
    internal static void initTextblockFileItemSide2(bool thereIsAFolderInAtb, string pattern, i_file_item ifi, string readable_name, string filePathFull, ctInDbFormat ct, FSharpOption<string> size, FSharpOption<string> date)
    {
        ifi.ifiLblFileName.Text = readable_name;
        // The pattern is always wrapped in Some here, so an empty string is what turns bolding
        // off.
        setBoldTextInTextblockIfPresent(ifi.ifiLblFileName, FSharpOption<string>.Some(pattern), null);
        // For a file the path label shows its folder, so C:\docs\a.txt gives C:\docs. Other items
        // show the whole string. The step is skipped when the item has no path label.
        if (ifi.ifiLblFilePath != null)
            ifi.ifiLblFilePath.Text = ct is ctInDbFormat.CtFile ? Path.GetDirectoryName(filePathFull) : filePathFull;
    }

    /// <summary>The small ball of a file item shows how many tabbles it has; none hides it.</summary>
    internal static void showTabbleCountInBall(FSharpOption<FSharpList<logicalTabbleWithInitData>> mtags, FSharpOption<ucTabbleBall> ball, Unit unitVar)
    {
        // None counts as zero tabbles. ball must be Some, because .Value is read on it
        // unconditionally.
        int n = mtags == null ? 0 : mtags.Value.Length;
        // The invariant culture keeps the digits plain in every locale.
        ball.Value.lblNumber.Text = n.ToString(System.Globalization.CultureInfo.InvariantCulture);
        ball.Value.Visibility = n > 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    // ---- icons ----

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct SHFILEINFO
    {
        /// <summary>
        /// Matches the Win32 SHFILEINFOW layout field for field, so the order and the fixed string
        /// lengths of 260 and 80 characters must not change.
        /// </summary>
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;
    }

    /// <summary>
    /// Unicode, so the path and the struct's strings go through the wide-character form of the
    /// call.
    /// </summary>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr SHGetFileInfo(string path, uint attributes, ref SHFILEINFO info, uint size, uint flags);

    [DllImport("user32.dll")]
    private static extern bool DestroyIcon(IntPtr hIcon);

    /// <summary>
    /// The icon Windows shows for a file or folder (small or large); a path on a disk that is not
    /// mounted gets the icon of its type. The picture is frozen, so any thread can use it.
    /// </summary>
    public static ImageSource icon_of_file_from_registry(Misc.iconSize size, fileInDbFormat f)
    {
        // Win32 flag and attribute values, as the shell API defines them.
        const uint SHGFI_ICON = 0x100, SHGFI_LARGEICON = 0x0, SHGFI_SMALLICON = 0x1, SHGFI_USEFILEATTRIBUTES = 0x10, FILE_ATTRIBUTE_DIRECTORY = 0x10, FILE_ATTRIBUTE_NORMAL = 0x80;
        var low = size as Misc.iconSize.IpuLowResOld;
        // Only IpuLowResOld with Small asks for a small icon. Every other size, including the
        // Regular high-res one that updateOrInitIfiBg passes, gets the large icon. SHGFI_LARGEICON
        // is zero, so it adds no bit.
        uint flags = SHGFI_ICON | (low != null && low.Item.Equals(Misc.smallLarge.Small) ? SHGFI_SMALLICON : SHGFI_LARGEICON);
        var full = Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(f.fiDiskId, f.fiPathInDbFormat);
        string path = full != null ? full.Value : f.fiPathInDbFormat;
        // With SHGFI_USEFILEATTRIBUTES the shell does not touch the disk. It picks the icon from
        // the attributes passed below and the name's extension, which is how an unmounted path
        // still gets its type's icon.
        if (full == null) flags |= SHGFI_USEFILEATTRIBUTES;
        var info = new SHFILEINFO();
        // Success is judged by the icon handle left in info rather than by the return value.
        SHGetFileInfo(path, f.fiIsDir ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), flags);
        // With no icon handle, the result falls back to gBitmapTabblesLogo16.
        if (info.hIcon == IntPtr.Zero)
            return Globals.gBitmapTabblesLogo16;
        // The caller owns the HICON that SHGetFileInfo returns, so it is destroyed in finally even
        // when the conversion throws.
        try
        {
            var bs = Imaging.CreateBitmapSourceFromHIcon(info.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            // Frozen so that updateOrInitIfiBg can build it off the GUI thread and hand it to the
            // dispatcher.
            bs.Freeze();
            return bs;
        }
        finally { DestroyIcon(info.hIcon); }
    }

    /// <summary>
    /// Wraps mainRec.createTextTabbles as an F# function of four arguments, so that FileItemUpdater
    /// can receive it as a value.
    /// </summary>
    [Serializable]
    internal class CreateTextTabblesFunc : OptimizedClosures.FSharpFunc<FSharpList<logicalTabbleWithInitData>, wnd_file_panel, ctInDbFormat, userData, FSharpList<ISelectableTabble>>
    {
        public override FSharpList<ISelectableTabble> Invoke(FSharpList<logicalTabbleWithInitData> aks, wnd_file_panel fp, ctInDbFormat ct, userData uid)
        {
            return mainRec.createTextTabbles(aks, fp, ct, uid);
        }
    }

    /// <summary>
    /// Fills a file item (off the GUI thread): its name, place, size, date, badges and tabbles,
    /// then its icon: links and e-mails have their own, pictures a thumbnail when wanted, other
    /// files the icon Windows gives them. notGiven is the caller's thunk for tabbles that are not
    /// given; every item here comes with its tabbles.
    /// </summary>
    public static void updateOrInitIfiBg(tabblesOfCt toc, bool thereIsAFolderInAtb, string pattern, i_file_item ifi, ctInDbFormat ct, wnd_file_panel fp, DispatcherPriority dp, userData uid, FSharpFunc<Unit, Unit> notGiven)
    {
        // toc must be the TocUseTheseTabbles case; any other case makes this cast throw
        // InvalidCastException.
        var tabbles = ((tabblesOfCt.TocUseTheseTabbles)toc).Item;
        string name = Misc.annotateCtWithName(ct).Item2;
        var file = ct as ctInDbFormat.CtFile;
        var url = ct as ctInDbFormat.CtUrl;
        FSharpOption<string> full = file != null ? Misc.getFullLocalPathOfDiskIdAndPathInDbFormat(file.Item.fiDiskId, file.Item.fiPathInDbFormat) : null;
        // The location text is a file's full local path, or its stored path when its disk isn't
        // mounted, or a URL's address. Anything else must be a CtGen and gives its command line.
        string where = file != null ? (full != null ? full.Value : file.Item.fiPathInDbFormat) : url != null ? url.Item.luUrl : ((ctInDbFormat.CtGen)ct).Item.lgCommandLine;
        bool detached = file != null && full == null;
        // There is no FileSystemInfo without a local path, so exists is false for unmounted files
        // as well as missing ones.
        FileSystemInfo fsi = full == null ? null : file.Item.fiIsDir ? (FileSystemInfo)new DirectoryInfo(full.Value) : new FileInfo(full.Value);
        bool exists = fsi != null && fsi.Exists;
        // Folders are never pictures, whatever their name.
        bool picture = file != null && !file.Item.fiIsDir && gExtensionsThatTabblesCanPreviewNatively.Any(e => Misc.extensionOfPathIs(file.Item.fiPathInDbFormat, e));
        var fi = fsi as FileInfo;
        // Only existing files get a size, in KB with no decimals and current-culture separators.
        // For example, 1,536,000 bytes gives 1500 KB, inserted at the resource text's {N}
        // placeholder. Folders get a date but no size.
        var size = exists && fi != null ? FSharpOption<string>.Some(BelmeVan.Resource1.sizeKB.Replace("{N}", (fi.Length / 1024.0).ToString("N0", System.Globalization.CultureInfo.CurrentCulture))) : null;
        var date = exists ? FSharpOption<string>.Some(fsi.LastWriteTime.ToString("g", System.Globalization.CultureInfo.CurrentCulture)) : null;
        var tabblesOpt = FSharpOption<FSharpList<logicalTabbleWithInitData>>.Some(tabbles);
        // The texts are posted first. file == null || exists is true for links, non-file items and
        // files present on disk, and false for a missing or unmounted file.
        RunOnDispatcher<object, Unit>(null, dp, new FileItemUpdater(thereIsAFolderInAtb, pattern, ifi, ct, fp, uid, new CreateTextTabblesFunc(),
            detached, file == null || exists, name, where, picture && exists, size, date, tabblesOpt, tabblesOpt));
        FSharpFunc<Unit, Unit> setIcon;
        // The icon is chosen in this order: link, any other non-file item, thumbnail, shell icon.
        // A missing or unmounted picture gets the shell icon, and on an unmounted disk that is its
        // type's icon.
        if (url != null)
            setIcon = new InternetIconSetter(ifi);
        else if (file == null)
            setIcon = new EmailIconSetter(ifi);
        else if (picture && exists && gShowThumbnails)
        {
            var bi = new BitmapImage();
            bi.BeginInit();
            // OnLoad reads the whole file at EndInit, so the picture file is not held open
            // afterwards.
            bi.CacheOption = BitmapCacheOption.OnLoad;
            // Decoding at 256 pixels wide, with the height scaled to keep the ratio, keeps large
            // photos small in memory.
            bi.DecodePixelWidth = 256;
            bi.UriSource = new Uri(full.Value);
            bi.EndInit();
            // Frozen so that a picture built on this background thread can be used on the
            // dispatcher's thread.
            bi.Freeze();
            setIcon = new BitmapIconSetter(ifi, bi);
        }
        else
            setIcon = new IconSetter(ifi, icon_of_file_from_registry(Misc.iconSize.NewIpuHighResVista(Misc.regularJumbo.Regular), file.Item));
        // Posted after the texts, with the same priority.
        RunOnDispatcher<object, Unit>(null, dp, setIcon);
    }

    /// <summary>Reads an XML database file, plain or zipped (its first file); a damaged zip is a corrupt database,
    /// a file that can't be opened or read is missing access rights.</summary>
    public static Misc.xmlReadSuccessFailure readXmlMaybeZipped(string filePath)
    {
        try
        {
            using (FileStream fs = File.OpenRead(filePath))
            {
                // A zip starts with the bytes "PK". An empty or one-byte file reads -1 and counts
                // as plain XML.
                bool zipped = fs.ReadByte() == 'P' && fs.ReadByte() == 'K';
                // Rewinds, because the check consumed up to two bytes.
                fs.Position = 0;
                if (!zipped)
                    return Misc.xmlReadSuccessFailure.NewXSuccess(System.Xml.Linq.XDocument.Load(fs));
                // Only the first entry that is a file is read, and directory entries are skipped.
                // A zip with no file entry falls through to the corrupt-database result.
                using (var zf = new ZipFile(fs))
                    foreach (ZipEntry e in zf)
                        if (e.IsFile)
                            return Misc.xmlReadSuccessFailure.NewXSuccess(System.Xml.Linq.XDocument.Load(zf.GetInputStream(e)));
                return Misc.xmlReadSuccessFailure.XFailureCorruptDb;
            }
        }
        catch (ZipException)
        {
            // A damaged zip structure surfaces as ZipException and gives the same corrupt-database
            // result.
            return Misc.xmlReadSuccessFailure.XFailureCorruptDb;
        }
        catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
        {
            // Permission errors and I/O errors count as missing access rights. This includes a
            // missing file, since FileNotFoundException is an IOException.
            return Misc.xmlReadSuccessFailure.XFailureNoAccessRights;
        }
    }
}
