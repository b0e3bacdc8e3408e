/*
 * Reads tag records from the custom properties of Word, Excel and PowerPoint packages. Read_tags
 * picks the string of each custom property named "tabbles_tags", Read_Tags parses its tag elements
 * into phTag values, and getTagsFromOpenXml chains both over the package's custom-properties part
 * and maps every failure to a result case. contains_Tags and get_CustProp use the same matching
 * but return the matched XML or property elements themselves.
 */
using System.Xml.Linq;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;
using System;
using System.Collections;
using System.Runtime;
using Microsoft.FSharp.Core;

using Operators = Microsoft.FSharp.Core.Operators;
using OpenXmlpackage = DocumentFormat.OpenXml.Packaging.OpenXmlPackage;
using MainDocumentPart = DocumentFormat.OpenXml.Packaging.MainDocumentPart;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.CustomProperties;
using System.Xml.XPath;
using static Tabbles_decl;


public static class docxTag
{
    public static IEnumerable<string> Read_tags(Properties props)
    {
        foreach (var item in ((IEnumerable<DocumentFormat.OpenXml.OpenXmlElement>)props))
        {
            var p = item;
            // Every child is cast without a type check, so a child that is not a
            // CustomDocumentProperty throws InvalidCastException while the sequence is being
            // enumerated.
            var p0 = (CustomDocumentProperty)p;
            // The name match is ordinal and case-sensitive; several properties with this name each
            // yield their own string.
            if (string.Equals(((string)p0.Name).ToString(), "tabbles_tags"))
            {
                yield return p0.VTLPWSTR.InnerText;
            }
        }
    }
    public static IEnumerable<phTag> Read_Tags(XDocument xdoc)
    {
        // Only direct children of the root named "tag" are read; both attributes must be present,
        // and owner_id must parse as an int or int.Parse throws.
        foreach (var el in xdoc.Root.Elements(XName.Get("tag")))
        {
            var atName = el.Attribute(XName.Get("name")).Value;
            var atOwnerId = int.Parse(el.Attribute(XName.Get("owner_id")).Value);
            yield return new phTag(atName, atOwnerId);
        }
    }
    public static IEnumerable<XElement> contains_Tags(XDocument xdoc, phTag t)
    {
        foreach (var el in xdoc.Root.Elements(XName.Get("tag")))
        {
            var atName = el.Attribute(XName.Get("name")).Value;
            var atOwnerId = int.Parse(el.Attribute(XName.Get("owner_id")).Value);
            // A tag matches only when both the name (ordinal) and the owner id are equal;
            // duplicate elements are each yielded.
            if (string.Equals(t.pgName, atName) && (t.pgIdOwner == atOwnerId))
            {
                yield return el;
            }
        }
    }
    public static IEnumerable<CustomDocumentProperty> get_CustProp(Properties props)
    {
        foreach (var item in ((IEnumerable<OpenXmlElement>)props))
        {
            var p0 = (CustomDocumentProperty)item;
            // Same filter as Read_tags, but the whole property element is returned rather than its
            // string.
            if (string.Equals(((string)p0.Name).ToString(), "tabbles_tags"))
                yield return p0;
        }
    }

    /// <summary>
    /// The tags stored in an Office Open XML document (custom property "tabbles_tags", holding
    /// &lt;tag name=".." owner_id=".."/&gt; elements), read without changing the file.
    /// </summary>
    public static Misc.resultGetTagsFromDocument getTagsFromOpenXml(string path)
    {
        // The catches run from most to least specific: FileNotFound and DirectoryNotFound come
        // before IOException because they derive from it, two HResult values are reported as open
        // in another app, and XmlException and InvalidCastException from parsing come back as
        // invalid files.
        try
        {
            // The extension is lowercased before comparing, so "Book.XLSX" opens as a spreadsheet;
            // any extension other than .xlsx or .pptx is opened as a Word document.
            string ext = Path.GetExtension(path).ToLowerInvariant();
            using (OpenXmlPackage doc = ext == ".xlsx" ? SpreadsheetDocument.Open(path, false)
                : ext == ".pptx" ? (OpenXmlPackage)PresentationDocument.Open(path, false)
                : WordprocessingDocument.Open(path, false))
            {
                var part = doc.GetPartsOfType<CustomFilePropertiesPart>().FirstOrDefault();
                // With no custom-properties part the result is an empty list; ToList forces the
                // lazy readers while the package is still open and inside the try, so parse and
                // cast errors reach the catches.
                var tags = part == null || part.Properties == null ? new List<phTag>()
                    : Read_tags(part.Properties).SelectMany(x => Read_Tags(XDocument.Parse(x))).ToList();
                return new Misc.resultGetTagsFromDocument.RgtpOk(ListModule.OfSeq(tags));
            }
        }
        catch (FileNotFoundException) { return new Misc.resultGetTagsFromDocument.RgtpFileDoesNotExist(); }
        catch (DirectoryNotFoundException) { return new Misc.resultGetTagsFromDocument.RgtpFileDoesNotExist(); }
        catch (UnauthorizedAccessException) { return new Misc.resultGetTagsFromDocument.RgtpUnauthorizedAccess(); }
        catch (IOException e) when (e.HResult == -2147024864 || e.HResult == -2147024863) { return new Misc.resultGetTagsFromDocument.RgtpOpenInAnotherApp(); }
        catch (IOException e) { return new Misc.resultGetTagsFromDocument.RtgpIoExceptionFallbackMaybeNetworkNameNotAvailableStandby(e.Message); }
        catch (OpenXmlPackageException e) when (e.Message.Contains("main part")) { return new Misc.resultGetTagsFromDocument.RtgpPackageCorruptedMainPartMissingProbablyEmptyFile(e.Message); }
        catch (OpenXmlPackageException) { return new Misc.resultGetTagsFromDocument.RgtpCorrupted(); }
        catch (InvalidDataException) { return new Misc.resultGetTagsFromDocument.RgtpCorrupted(); }
        catch (System.Xml.XmlException e) { return new Misc.resultGetTagsFromDocument.RgtpInvalidFile_IgnoreWithoutPopup(e); }
        catch (InvalidCastException e) { return new Misc.resultGetTagsFromDocument.RgtpInvalidFile_IgnoreWithoutPopup(e); }
        catch (Exception e) { return new Misc.resultGetTagsFromDocument.RtgpOtherUnknownError(e); }
    }
}
