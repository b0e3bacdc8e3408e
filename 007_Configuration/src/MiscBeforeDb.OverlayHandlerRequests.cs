using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.FSharp.Core;
using static Tabbles_decl;

/// <summary>The overlay handlers' side of the module: their requests, the two queues and the special-overlay rule.</summary>
public static partial class MiscBeforeDb
{
    /// <summary>Logs each wait of the overlay pipe.</summary>
    internal static bool gLogOverlayHandlerEvents = false;

    /// <summary>A request of an overlay handler: the file, the path it asked about and the value it has cached.</summary>
    [Serializable]
    public sealed class messageFromOverlayHandler
    {
        internal readonly fileInDbFormat file;
        internal readonly string path;
        internal readonly bool cachedValue;
        public messageFromOverlayHandler(fileInDbFormat file, string path, bool cachedValue) { this.file = file; this.path = path; this.cachedValue = cachedValue; }
    }

    /// <summary>An entry of the special handler's outgoing queue (OverlayRegistry.SpecialMessages).</summary>
    [Serializable]
    public sealed class messageToOverlayHandlerSpecial { }

    /// <summary>The handler a request came from: Tag 0 the generic one (pipe 1), Tag 1 the special one (pipe 2).</summary>
    [Serializable]
    public sealed class overlayHandlerType
    {
        public static readonly overlayHandlerType OhtGeneric = new overlayHandlerType(0);
        public static readonly overlayHandlerType OhtSpecial = new overlayHandlerType(1);
        readonly int tag;
        overlayHandlerType(int tag) { this.tag = tag; }
        public int Tag { get { return tag; } }
    }

    internal partial class OverlayRequestQueuer
    {
        public overlayHandlerType ohtype;
        public messageFromOverlayHandler req;
    }

    /// <summary>Requests of the generic handler waiting for the overlay check.</summary>
    internal static Queue<messageFromOverlayHandler> gFilesToCheckIfInDbAndSendToOverlayHandlerGeneric { get { return App.Configuration.OverlayRegistry.PendingMessages; } }

    /// <summary>Requests of the special handler waiting for the overlay check.</summary>
    internal static Queue<messageFromOverlayHandler> gFilesToCheckIfInDbAndSendToOverlayHandlerSpecial { get { return App.Configuration.OverlayRegistry.SentMessages; } }

    /// <summary>
    /// Tag 0: the file gets the special overlay (the user has it enabled and the Office document's
    /// metadata holds tags); Tag 1: it does not; Tag 2: the file is not an Office Open XML document.
    /// </summary>
    [Serializable]
    public sealed class specialOverlayDueToMetadata
    {
        public static readonly specialOverlayDueToMetadata SodYes = new specialOverlayDueToMetadata(0);
        public static readonly specialOverlayDueToMetadata SodNo = new specialOverlayDueToMetadata(1);
        public static readonly specialOverlayDueToMetadata SodNotADocument = new specialOverlayDueToMetadata(2);
        readonly int tag;
        specialOverlayDueToMetadata(int tag) { this.tag = tag; }
        public int Tag { get { return tag; } }
    }

    internal static specialOverlayDueToMetadata fileMustHaveSpecialOverlayDueToMetadata(string path)
    {
        var ext = Path.GetExtension(path).ToLowerInvariant();
        if (ext != ".docx" && ext != ".xlsx" && ext != ".pptx")
        {
            return specialOverlayDueToMetadata.SodNotADocument;
        }
        if (!Misc.getUid().udSpecialOverlayIsEnabled)
        {
            return specialOverlayDueToMetadata.SodNo;
        }
        var ok = docxTag.getTagsFromOpenXml(path) as Misc.resultGetTagsFromDocument.RgtpOk;
        return ok != null && !ok._tags.IsEmpty ? specialOverlayDueToMetadata.SodYes : specialOverlayDueToMetadata.SodNo;
    }
}
