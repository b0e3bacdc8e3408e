/*
 * Reads the tags that an old Office document keeps in its custom property "tabbles_tags", reaching
 * the DSOFile COM component by ProgID and late binding instead of a typed interop reference.
 * getTagsFromOleDoc opens the file and parses the XML value of each matching property into tags,
 * adding them all to one list. Any failure becomes a result case, chosen first by the HResult and
 * then by the exception type. The COM object is released on every path through the method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using static Tabbles_decl;

/// <summary>
/// Tags stored in old Office (OLE compound) documents: the custom property "tabbles_tags", read
/// through the DSOFile component (ProgID DSOFile.OleDocumentProperties) when it is registered.
/// </summary>
public static class metadataDocOle
{
    /// <summary>
    /// Every member access goes through reflection, so a missing member or a failure inside the COM
    /// call shows up as an exception that the caller's catch handles.
    /// </summary>
    static object call(object o, string name, BindingFlags kind, params object[] args)
    {
        return o.GetType().InvokeMember(name, kind, null, o, args);
    }

    /// <summary>Reads the tags of an OLE document without changing it.</summary>
    public static Misc.resultGetTagsFromDocument getTagsFromOleDoc(string path)
    {
        Type t = Type.GetTypeFromProgID("DSOFile.OleDocumentProperties");
        // A null type means the ProgID is not registered, so the method returns before it creates
        // any object.
        if (t == null)
            return new Misc.resultGetTagsFromDocument.RgtpDsoFileNotRegistered();
        // dso starts as null so that the finally block can tell whether an object was ever
        // created.
        object dso = null;
        try
        {
            dso = Activator.CreateInstance(t);
            call(dso, "Open", BindingFlags.InvokeMethod, path, true, 0);
            var tags = new List<phTag>();
            // Each property with this name adds its tags, so several of them are combined; if
            // there is none, the result is still RgtpOk, with an empty list.
            foreach (object p in (IEnumerable)call(dso, "CustomProperties", BindingFlags.GetProperty))
                if ((string)call(p, "Name", BindingFlags.GetProperty) == "tabbles_tags")
                    tags.AddRange(docxTag.Read_Tags(XDocument.Parse((string)call(p, "Value", BindingFlags.GetProperty))));
            // When an earlier step throws, Close is not reached and only the release in finally
            // runs.
            call(dso, "Close", BindingFlags.InvokeMethod, false);
            return new Misc.resultGetTagsFromDocument.RgtpOk(ListModule.OfSeq(tags));
        }
        catch (Exception ex)
        {
            // InvokeMember wraps errors from the invoked member in TargetInvocationException, so
            // the inner exception is the one whose HResult and type are tested.
            Exception e = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
            // Each group of codes maps to one result; a code that is not listed falls through to
            // the type checks below.
            switch (e.HResult)
            {
                case unchecked((int)0x80030002): case unchecked((int)0x80030003): case unchecked((int)0x80070002): case unchecked((int)0x80070003):
                    return new Misc.resultGetTagsFromDocument.RgtpFileDoesNotExist();
                case unchecked((int)0x80030020): case unchecked((int)0x80030021): case unchecked((int)0x80070020): case unchecked((int)0x80070021):
                    return new Misc.resultGetTagsFromDocument.RgtpOpenInAnotherApp();
                case unchecked((int)0x80030005): case unchecked((int)0x80070005):
                    return new Misc.resultGetTagsFromDocument.RgtpAccessDenied();
                case unchecked((int)0x80030050): case unchecked((int)0x800300FB): case unchecked((int)0x80030109):
                    return new Misc.resultGetTagsFromDocument.RgtpCorrupted();
            }
            // An XmlException comes from a malformed property value, and an InvalidCastException
            // comes from a Name or Value that is not a string.
            if (e is System.Xml.XmlException || e is InvalidCastException)
                return new Misc.resultGetTagsFromDocument.RgtpInvalidFile_IgnoreWithoutPopup(e);
            if (e is UnauthorizedAccessException)
                return new Misc.resultGetTagsFromDocument.RgtpUnauthorizedAccess();
            if (e is IOException)
                return new Misc.resultGetTagsFromDocument.RtgpIoExceptionFallbackMaybeNetworkNameNotAvailableStandby(e.Message);
            return new Misc.resultGetTagsFromDocument.RtgpOtherUnknownError(e);
        }
        finally
        {
            // Releases the runtime callable wrapper at once instead of leaving the COM object to
            // finalization.
            if (dso != null && Marshal.IsComObject(dso))
                Marshal.ReleaseComObject(dso);
        }
    }
}
