/*
 * Turns in-memory records (tag libraries, watched folders, files, URLs and generic items) into
 * LINQ to XML elements for export. Each builder wraps every attribute or child in a one-item F#
 * list and chains the lists with op_Append to fix their output order. Misc.oa turns the chained
 * list into an array that becomes the XElement content. Optional dates go through
 * optionalAttribute with a formatter of their own, and linked-item sequence objects are collected
 * with SeqModule.ToList. The builders share no state and return a new element on every call, so
 * they can be called in any order.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Globalization;
using System.Xml.Linq;
using static Tabbles_decl;

public static partial class dbImportExport
{
    /// <summary>
    /// Builds a "tabble_normal" element for a library. The tag's name, not a field of the library,
    /// supplies the name attribute. Child elements come from six sources, and five attributes
    /// describe the library; the final line fixes the order of both groups.
    /// </summary>
    internal static XElement BuildAdlElement(FSharpFunc<string, string> convert_path, dbImportExport.xTag tag, dbImportExport.AdLibrary adl)
    {
        // The short label's attribute list is placed third among the attributes, after name and
        // adl_cat2.
        FSharpList<XAttribute> attrs5 = dbImportExport.optionalAttribute<string, string>(adl.ShortLabel, "adl_short_name", new dbImportExport.ShortNameFormatter());
        var convert_path0 = convert_path;
        dbImportExport.AdLibrary adl1 = adl;
        // The adl_files wrapper gets its children from an AdlFileElements sequence over this
        // library and convert_path; the other constructor arguments start out null, default or
        // zero. The wrapper is written even when that sequence yields nothing.
        FSharpList<XElement> children = FSharpList<XElement>.Cons(new XElement(XName.Get("adl_files"), ArrayModule.OfList<XElement>(SeqModule.ToList<XElement>(new dbImportExport.AdlFileElements(convert_path0, adl1, null, default(dbImportExport.Category.XctFile), null, null, 0, null)))), FSharpList<XElement>.Empty);
        FSharpFunc<string, XElement> func = new dbImportExport.AdlUrlMapper(convert_path);
        // Each category in ContentList is mapped to an optional URL string. ListUtils.selsom
        // reduces those options to plain strings, and AdlUrlMapper turns each string into an
        // element inside adl_urls.
        var source = ListModule.Map<dbImportExport.Category, FSharpOption<string>>(new dbImportExport.CategoryUrlSelector(), adl.ContentList);
        FSharpList<XElement> r = FSharpList<XElement>.Cons(new XElement(XName.Get("adl_urls"), ArrayModule.OfList<XElement>(ListModule.Map<string, XElement>(func, ListUtils.selsom<string>(source)))), FSharpList<XElement>.Empty);
        FSharpFunc<string, XElement> func1 = new dbImportExport.AdlGenMapper(convert_path);
        // Same pipeline as the URLs above, using the generic-item selector and AdlGenMapper, and
        // collected under adl_gens.
        var source1 = ListModule.Map<dbImportExport.Category, FSharpOption<string>>(new dbImportExport.CategoryGenSelector(), adl.ContentList);
        FSharpList<XElement> children1 = FSharpList<XElement>.Cons(new XElement(XName.Get("adl_gens"), ArrayModule.OfList<XElement>(ListModule.Map<string, XElement>(func1, ListUtils.selsom<string>(source1)))), FSharpList<XElement>.Empty);
        // CategoryId is formatted with the invariant culture, so its text does not depend on the
        // exporting machine's regional settings.
        FSharpList<XAttribute> attrs6 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("adl_cat2"), (object)adl.CategoryId.ToString(CultureInfo.InvariantCulture)), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> v = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("name"), (object)convert_path.Invoke(tag.tagName)), FSharpList<XAttribute>.Empty);
        // The shared data block is built with true here, while the folder builder passes false for
        // its own data.
        FSharpList<XElement> r1 = FSharpList<XElement>.Cons(dbImportExport.BuildCommonDataElement(true, adl.RootData), FSharpList<XElement>.Empty);
        FSharpList<XAttribute> attrs7 = dbImportExport.optionalAttribute<DateTime, string>(adl.AddedDate, "adl_last_added_to_file", new dbImportExport.LastAddedDateFormatter());
        FSharpList<XAttribute> attrs8 = dbImportExport.optionalAttribute<DateTime, string>(adl.UsedDate, "adl_last_used_in_combo", new dbImportExport.LastUsedDateFormatter());
        // TabbleElements and AdlElements both read the library itself. Their results are placed
        // first and last among the children.
        FSharpList<XElement> r2 = SeqModule.ToList<XElement>(new dbImportExport.TabbleElements(adl, null, default(dbImportExport.xTabble.Xtag), null, null, default(dbImportExport.xTabble.Xfolder), null, null, null, default(dbImportExport.xTabble.Xext), null, null, null, null, null, null, null, 0, null));
        FSharpList<XElement> r3 = SeqModule.ToList<XElement>(new dbImportExport.AdlElements(adl, null, null, null, 0, null));
        // Children are emitted in this order: TabbleElements output, adl_files, adl_urls,
        // adl_gens, the common data element, then AdlElements output. Attributes follow in the
        // order name, adl_cat2, adl_short_name, adl_last_added_to_file, adl_last_used_in_combo.
        return new XElement(XName.Get("tabble_normal"), ArrayModule.Append<object>(Misc.oa<XElement>(Operators.op_Append(r2, Operators.op_Append(children, Operators.op_Append(r, Operators.op_Append(children1, Operators.op_Append(r1, r3)))))), Misc.oa<XAttribute>(Operators.op_Append(v, Operators.op_Append(attrs6, Operators.op_Append(attrs5, Operators.op_Append(attrs7, attrs8)))))));
    }

    /// <summary>
    /// Builds a "tabble_folder" element from a folder path and its data. fd must be the AdFolder
    /// case; any other atom_data case makes the cast throw InvalidCastException.
    /// </summary>
    internal static XElement BuildFolderElement(FSharpFunc<string, string> convert_path, dbImportExport.xFolder foldPath, dbImportExport.atom_data fd, Unit unitVar)
    {
        dbImportExport.FolderData item = ((dbImportExport.atom_data.AdFolder)fd).item;
        // Rank is written with the invariant culture, as CategoryId is for libraries.
        FSharpList<XAttribute> attrs5 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("adf_cat2"), (object)item.Rank.ToString(CultureInfo.InvariantCulture)), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> v = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("name"), (object)convert_path.Invoke(item.Label)), FSharpList<XAttribute>.Empty);
        // The watched directory and disk id come from foldPath, not from the folder data. Both
        // pass through convert_path, as the label does.
        FSharpList<XAttribute> v1 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("adf_watched_dir"), (object)convert_path.Invoke(foldPath.pathInDb)), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> v2 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("disk_id"), (object)convert_path.Invoke(foldPath.diskId)), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> attrs6 = dbImportExport.optionalAttribute<DateTime, string>(item.LastComboStamp, "adf_last_used_in_combo", new dbImportExport.FolderLastUsedFormatter());
        FSharpList<XElement> r = FSharpList<XElement>.Cons(dbImportExport.BuildCommonDataElement(false, item.Data), FSharpList<XElement>.Empty);
        // The single child is the common data element. Attributes follow in the order name,
        // adf_watched_dir, disk_id, adf_cat2, adf_last_used_in_combo.
        return new XElement(XName.Get("tabble_folder"), ArrayModule.Append<object>(Misc.oa<FSharpList<XElement>>(FSharpList<FSharpList<XElement>>.Cons(r, FSharpList<FSharpList<XElement>>.Empty)), Misc.oa<XAttribute>(Operators.op_Append(v, Operators.op_Append(v1, Operators.op_Append(v2, Operators.op_Append(attrs5, attrs6)))))));
    }

    /// <summary>
    /// Builds a "file" element holding path, disk, directory flag, usage figures and the labels the
    /// file carries.
    /// </summary>
    internal static XElement BuildFileElement(FSharpFunc<string, string> convert_path, dbImportExport.xFile fi, dbImportExport.file_data fid)
    {
        FSharpList<XAttribute> v = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("f_path"), (object)convert_path.Invoke(fi.pathInDbFormat)), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> v1 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("disk_id"), (object)convert_path.Invoke(fi.diskId)), FSharpList<XAttribute>.Empty);
        // A bool passed as an XAttribute value is written by LINQ to XML as "true" or "false", and
        // a numeric usage count is likewise written culture-invariantly.
        FSharpList<XAttribute> v2 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("f_is_dir"), (object)fi.isDirectory), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> v3 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("fid_usage_count"), (object)fid.usageCount), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> attrs5 = dbImportExport.optionalAttribute<DateTime, string>(fid.lastUsageTime, "fid_last_usage_time", new dbImportExport.FileLastUsageFormatter());
        FSharpList<XAttribute> attrs6 = dbImportExport.optionalAttribute<DateTime, string>(fid.dateAddedLatestTabble, "fid_date_added_latest_tabble", new dbImportExport.FileDateAddedFormatter());
        // FileLabelSequence yields the label elements for this file. They are wrapped in
        // fid_tabbles, which is still written, empty, when the file has no labels.
        FSharpList<XElement> r = SeqModule.ToList<XElement>(new dbImportExport.FileLabelSequence(convert_path, fid, null, null, 0, null));
        FSharpList<XElement> children = FSharpList<XElement>.Cons(new XElement(XName.Get("fid_tabbles"), ArrayModule.OfList<XElement>(r)), FSharpList<XElement>.Empty);
        return new XElement(XName.Get("file"), ArrayModule.Append<object>(Misc.oa<FSharpList<XElement>>(FSharpList<FSharpList<XElement>>.Cons(children, FSharpList<FSharpList<XElement>>.Empty)), Misc.oa<XAttribute>(Operators.op_Append(v, Operators.op_Append(v1, Operators.op_Append(v2, Operators.op_Append(v3, Operators.op_Append(attrs5, attrs6))))))));
    }

    /// <summary>
    /// Builds a "url" element. Unlike the file builder, its content array places the attributes
    /// before the ud_tabbles child.
    /// </summary>
    internal static XElement BuildUrlElement(FSharpFunc<string, string> convert_path, string u, Tabbles_decl.url_data ud)
    {
        FSharpList<XAttribute> v = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("path"), (object)convert_path.Invoke(u)), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> v1 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("ud_usage_count"), (object)ud.ud_usage_count), FSharpList<XAttribute>.Empty);
        // The description is written as-is without convert_path, and a null string here would make
        // the XAttribute constructor throw.
        FSharpList<XAttribute> v2 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("ud_description"), (object)ud.ud_description), FSharpList<XAttribute>.Empty);
        // The modification date is always written directly. The usage and added dates go through
        // optionalAttribute with their own formatters.
        FSharpList<XAttribute> v3 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("ud_last_modification_date"), (object)ud.ud_last_modification_date.ToString(Misc.date_culture_invariant)), FSharpList<XAttribute>.Empty);
        // The two optional dates each use their own formatter, and their attribute lists come
        // last.
        FSharpList<XAttribute> attrs5 = dbImportExport.optionalAttribute<DateTime, string>(ud.ud_last_usage_time, "ud_last_usage_time", new dbImportExport.InvariantDateFormatterD());
        FSharpList<XAttribute> attrs6 = dbImportExport.optionalAttribute<DateTime, string>(ud.ud_date_added_latest_tabble, "ud_date_added_latest_tabble", new dbImportExport.InvariantDateFormatterE());
        // UrlTabbleElements yields the label elements for this URL, gathered under ud_tabbles,
        // which is written even when that list is empty.
        FSharpList<XElement> r = SeqModule.ToList<XElement>(new dbImportExport.UrlTabbleElements(convert_path, ud, null, null, 0, null));
        FSharpList<XElement> children = FSharpList<XElement>.Cons(new XElement(XName.Get("ud_tabbles"), ArrayModule.OfList<XElement>(r)), FSharpList<XElement>.Empty);
        // Attribute order is path, ud_description, ud_last_modification_date, ud_usage_count, then
        // the optional usage and added dates.
        return new XElement(XName.Get("url"), ArrayModule.Append<object>(Misc.oa<XAttribute>(Operators.op_Append(v, Operators.op_Append(v2, Operators.op_Append(v3, Operators.op_Append(v1, Operators.op_Append(attrs5, attrs6)))))), Misc.oa<FSharpList<XElement>>(FSharpList<FSharpList<XElement>>.Cons(children, FSharpList<FSharpList<XElement>>.Empty))));
    }

    /// <summary>
    /// Builds a "gen" element in the same shape as the URL builder, with gd_ names and an extra
    /// icon attribute.
    /// </summary>
    internal static XElement BuildGenElement(FSharpFunc<string, string> convert_path, string u, dbImportExport.gen_data ud)
    {
        FSharpList<XAttribute> v = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("path"), (object)convert_path.Invoke(u)), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> v1 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("gd_usage_count"), (object)ud.usageCount), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> v2 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("gd_description"), (object)ud.description), FSharpList<XAttribute>.Empty);
        // As with URLs, the modification date is always written with Misc.date_culture_invariant,
        // while the usage and added dates are optional.
        FSharpList<XAttribute> v3 = FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("gd_last_modification_date"), (object)ud.lastModificationDate.ToString(Misc.date_culture_invariant)), FSharpList<XAttribute>.Empty);
        FSharpList<XAttribute> attrs5 = dbImportExport.optionalAttribute<DateTime, string>(ud.lastUsageTime, "gd_last_usage_time", new dbImportExport.GenLastUsageFormatter());
        // The EMail case maps to "email", Contact to "contact" and Document to "document". Any
        // other icon case adds no gd_icon attribute at all.
        FSharpList<XAttribute> v4 = ud.icon.IsEMail ? FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("gd_icon"), (object)"email"), FSharpList<XAttribute>.Empty) : (ud.icon.IsContact ? FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("gd_icon"), (object)"contact"), FSharpList<XAttribute>.Empty) : (ud.icon.IsDocument ? FSharpList<XAttribute>.Cons(new XAttribute(XName.Get("gd_icon"), (object)"document"), FSharpList<XAttribute>.Empty) : FSharpList<XAttribute>.Empty));
        FSharpList<XAttribute> attrs6 = dbImportExport.optionalAttribute<DateTime, string>(ud.dateAddedLatestTabble, "gd_date_added_latest_tabble", new dbImportExport.GenDateAddedFormatter());
        // GenNamesXmlSeq yields the label elements for this item. They are gathered under
        // gd_tabbles, which is written even when empty.
        FSharpList<XElement> r = SeqModule.ToList<XElement>(new dbImportExport.GenNamesXmlSeq(convert_path, ud, null, null, 0, null));
        FSharpList<XElement> children = FSharpList<XElement>.Cons(new XElement(XName.Get("gd_tabbles"), ArrayModule.OfList<XElement>(r)), FSharpList<XElement>.Empty);
        // Attribute order is path, gd_icon (if any), description, modification date, usage count,
        // last usage time, date added, followed by the gd_tabbles child.
        return new XElement(XName.Get("gen"), ArrayModule.Append<object>(Misc.oa<XAttribute>(Operators.op_Append(v, Operators.op_Append(v4, Operators.op_Append(v2, Operators.op_Append(v3, Operators.op_Append(v1, Operators.op_Append(attrs5, attrs6))))))), Misc.oa<FSharpList<XElement>>(FSharpList<FSharpList<XElement>>.Cons(children, FSharpList<FSharpList<XElement>>.Empty))));
    }
}
