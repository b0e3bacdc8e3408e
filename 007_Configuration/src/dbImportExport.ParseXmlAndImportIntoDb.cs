/*
 * Reads an exported XML database back into dictionaries of tabbles, files, URLs, rules and
 * colours, then writes that result into the SQL Server database. dbParseXmlAux walks the root's
 * descendants by element name, builds each entry with the parse helpers and wraps everything in an
 * ImportOk result. importXmlIntoSqlServer_startWithAlignedDat takes that result and maps the
 * file's colour ids to database ids. It then imports tabbles, tag-child links, tagged files and
 * URLs, and rules, in that order, checking for cancellation and reporting progress on each counted
 * item. It ends by clearing the rules cache and invoking the success continuation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class dbImportExport
{
    // --- reading back what the element builders of the export write ---

    static string attr(XElement x, string name) { return x.Attribute(XName.Get(name))?.Value; }

    /// <summary>
    /// A missing attribute gives null, which is F# None. A present one is parsed with the invariant
    /// date culture, so malformed text throws FormatException.
    /// </summary>
    static FSharpOption<DateTime> dateOpt(XElement x, string name)
    {
        string v = attr(x, name);
        return v == null ? null : FSharpOption<DateTime>.Some(DateTime.Parse(v, Misc.date_culture_invariant));
    }

    /// <summary>
    /// A null parent gives an empty list, so a missing container element means no tags. Each
    /// child's "name" attribute is passed through un.
    /// </summary>
    static FSharpList<string> names(XElement parent, string childName, FSharpFunc<string, string> un)
    {
        return parent == null ? FSharpList<string>.Empty : ListModule.OfSeq(parent.Elements(XName.Get(childName)).Select(e => un.Invoke(attr(e, "name"))));
    }

    /// <summary>The "common_data" child: parents, whether in the workspace, last use (binary date), uses, creation date.</summary>
    internal static common_data parseCommonData(XElement parent)
    {
        // The child is required: attr reads from the element it is given, so a missing
        // "common_data" throws NullReferenceException.
        XElement cd = parent.Element(XName.Get("common_data"));
        string last = attr(cd, "cd_last_usage_time");
        // The last usage time is stored as the long from DateTime.ToBinary, unlike the creation
        // date, which is text. bool.Parse and int.Parse throw if their attribute is missing or
        // malformed.
        return new common_data(ListModule.OfSeq(cd.Elements(XName.Get("cd_parent")).Select(e => attr(e, "name"))), bool.Parse(attr(cd, "cdInWorkspace")),
            last == null ? null : FSharpOption<DateTime>.Some(DateTime.FromBinary(long.Parse(last))), int.Parse(attr(cd, "cd_usage_count")),
            DateTime.Parse(attr(cd, "cd_creation_date"), Misc.date_culture_invariant));
    }

    /// <summary>
    /// Elements named child_tag, child_folder or child_extension map straight to their case, and
    /// their names are read raw rather than through un.
    /// </summary>
    static xTabble childOfElement(XElement e)
    {
        switch (e.Name.LocalName)
        {
            case "child_tag": return xTabble.NewXtag(new xTag(attr(e, "name")));
            case "child_folder": return xTabble.NewXfolder(new xFolder(attr(e, "adf_watched_dir"), attr(e, "disk_id")));
            case "child_extension": return xTabble.NewXext(attr(e, "ade_ext"));
        }
        // Any other element must carry a numeric "kind". For example, kind="4" gives XisUrl, while
        // kind="7" or any number outside 3 to 5 gives Xworkspace.
        switch (int.Parse(attr(e, "kind")))
        {
            case 3: return xTabble.XisAFolder;
            case 4: return xTabble.XisUrl;
            case 5: return xTabble.XisTagged;
            default: return xTabble.Xworkspace;
        }
    }

    /// <summary>A "tabble_normal" element: the tag and its library.</summary>
    internal static Tuple<xTag, AdLibrary> parseAdlElement(FSharpFunc<string, string> un, XElement x)
    {
        // Only direct children whose local name starts with "child_" are kept. The query is lazy
        // and runs when ListModule.OfSeq builds the list below.
        var children = x.Elements().Where(e => e.Name.LocalName.StartsWith("child_")).Select(childOfElement);
        var cts = new List<Category>();
        // The adl_files, adl_urls and adl_gens elements are all required. Their entries go into
        // one list, files first, then URLs, then generic items.
        foreach (XElement f in x.Element(XName.Get("adl_files")).Elements())
            cts.Add(Category.NewXctFile(new xFile(un.Invoke(attr(f, "f_path")), bool.Parse(attr(f, "f_is_dir")), un.Invoke(attr(f, "disk_id")))));
        foreach (XElement u in x.Element(XName.Get("adl_urls")).Elements())
            cts.Add(Category.NewXctUrl(un.Invoke(attr(u, "path"))));
        foreach (XElement g in x.Element(XName.Get("adl_gens")).Elements())
            cts.Add(Category.NewXctGen(un.Invoke(attr(g, "path"))));
        // A missing short name becomes None rather than an empty string.
        string shortName = attr(x, "adl_short_name");
        var adl = new AdLibrary(parseCommonData(x), ListModule.OfSeq(children), ListModule.OfSeq(x.Elements(XName.Get("adl_shared")).Select(e => attr(e, "name"))),
            dateOpt(x, "adl_last_added_to_file"), dateOpt(x, "adl_last_used_in_combo"), ListModule.OfSeq(cts), int.Parse(attr(x, "adl_cat2")),
            shortName == null ? null : FSharpOption<string>.Some(shortName));
        return Tuple.Create(new xTag(un.Invoke(attr(x, "name"))), adl);
    }

    /// <summary>A "tabble_folder" element: the folder shortcut and its data.</summary>
    internal static Tuple<xFolder, FolderData> parseFolderElement(FSharpFunc<string, string> un, XElement x)
    {
        return Tuple.Create(new xFolder(un.Invoke(attr(x, "adf_watched_dir")), un.Invoke(attr(x, "disk_id"))),
            new FolderData(dateOpt(x, "adf_last_used_in_combo"), parseCommonData(x), un.Invoke(attr(x, "name")), int.Parse(attr(x, "adf_cat2"))));
    }

    /// <summary>A "tabble_extension" element: the extension and its data.</summary>
    internal static Tuple<string, AdExtensionData> parseExtensionElement(XElement x)
    {
        // No un function is taken here, so the extension is kept exactly as read.
        return Tuple.Create(attr(x, "ade_ext"), new AdExtensionData(parseCommonData(x), int.Parse(attr(x, "ade_cat2")), dateOpt(x, "ade_last_used_in_combo")));
    }

    /// <summary>A "file" element: the file and its tags.</summary>
    internal static Tuple<xFile, file_data> parseFileElement(FSharpFunc<string, string> un, XElement x)
    {
        // The directory flag is read once and stored in both the key and the data, so the two
        // always agree.
        bool isDir = bool.Parse(attr(x, "f_is_dir"));
        return Tuple.Create(new xFile(un.Invoke(attr(x, "f_path")), isDir, un.Invoke(attr(x, "disk_id"))),
            new file_data(int.Parse(attr(x, "fid_usage_count")), dateOpt(x, "fid_last_usage_time"), names(x.Element(XName.Get("fid_tabbles")), "tabble", un), isDir, dateOpt(x, "fid_date_added_latest_tabble")));
    }

    /// <summary>A "url" element: the URL and its data and tags.</summary>
    internal static Tuple<string, Tabbles_decl.url_data> parseUrlElement(FSharpFunc<string, string> un, XElement x)
    {
        // The description is read raw, while the path and the tag names go through un.
        return Tuple.Create(un.Invoke(attr(x, "path")), new Tabbles_decl.url_data(attr(x, "ud_description"), int.Parse(attr(x, "ud_usage_count")), dateOpt(x, "ud_last_usage_time"),
            names(x.Element(XName.Get("ud_tabbles")), "tabble", un), DateTime.Parse(attr(x, "ud_last_modification_date"), Misc.date_culture_invariant), dateOpt(x, "ud_date_added_latest_tabble")));
    }

    /// <summary>
    /// Reads an exported database: its tags, folder shortcuts (unless ignored), file types,
    /// files, URLs and rules. Names and paths are written as they are, so they are read back
    /// unchanged.
    /// </summary>
    internal static xml_import_result dbParseXmlAux(XElement root, assumeEnc assu, bool ignoreFolderTabbles)
    {
        // un is the identity function, so every helper returns names and paths unchanged.
        var un = FSharpFunc<string, string>.FromConverter(s => s);
        // The keys use the union types' structural equality. When two elements produce the same
        // key, the later one overwrites the earlier one.
        var tabbles = new Dictionary<xTabble, atom_data>();
        var cts = new Dictionary<Category, ct_data>();
        // Descendants searches the whole tree, so matching elements are found at any depth, not
        // only directly under the root.
        foreach (XElement x in root.Descendants(XName.Get("tabble_normal")))
        {
            var t = parseAdlElement(un, x);
            tabbles[xTabble.NewXtag(t.Item1)] = atom_data.NewAdLabel(t.Item2);
        }
        // With ignoreFolderTabbles set, folder elements are skipped entirely and no folder keys
        // are added.
        if (!ignoreFolderTabbles)
            foreach (XElement x in root.Descendants(XName.Get("tabble_folder")))
            {
                var t = parseFolderElement(un, x);
                tabbles[xTabble.NewXfolder(t.Item1)] = atom_data.NewAdFolder(t.Item2);
            }
        foreach (XElement x in root.Descendants(XName.Get("tabble_extension")))
        {
            var t = parseExtensionElement(x);
            tabbles[xTabble.NewXext(t.Item1)] = atom_data.NewAdExtension(t.Item2);
        }
        foreach (XElement x in root.Descendants(XName.Get("file")))
        {
            var t = parseFileElement(un, x);
            cts[Category.NewXctFile(t.Item1)] = ct_data.NewCd_file(t.Item2);
        }
        foreach (XElement x in root.Descendants(XName.Get("url")))
        {
            var t = parseUrlElement(un, x);
            cts[Category.NewXctUrl(t.Item1)] = ct_data.NewCd_url(t.Item2);
        }
        // ParseXmlRule returns an option, and rules that come back as None are dropped.
        var rules = ListModule.OfSeq(root.Descendants(XName.Get("rule")).Select(x => ParseXmlRule(un, x)).Where(r => r != null).Select(r => r.Value));
        // Each colour becomes the tuple (id, r, g, b, name). byte.Parse throws for a channel value
        // above 255.
        var colors = ListModule.OfSeq(root.Descendants(XName.Get("color")).Select(c => Tuple.Create(int.Parse(attr(c, "id")), byte.Parse(attr(c, "r")), byte.Parse(attr(c, "g")), byte.Parse(attr(c, "b")), attr(c, "name"))));
        return new xml_import_result.ImportOk(new importedXmlData(new xSpecialTabbles(null, null, null), tabbles, cts, rules, colors));
    }

    /// <summary>
    /// Writes a read import into the database: the file's colours (an equivalent colour is
    /// reused), the tabbles in them (the user's generic colour when the file has not the
    /// colour), each tag's children under it, then the tags of files and URLs and the URLs'
    /// descriptions, then the rules.
    /// Stops with UserAskedToAbortImportXml when the user cancels.
    /// </summary>
    internal static void importXmlIntoSqlServer_startWithAlignedDat(FSharpFunc<xmlDb, Unit> contOnSuccess, FSharpFunc<Unit, bool> mustAbort, ProgressBar progressBar, xml_import_result dat, int uid, Unit unitVar)
    {
        // The caller must pass an ImportOk result, because any other case fails this cast with
        // InvalidCastException.
        importedXmlData dat2 = ((xml_import_result.ImportOk)dat).item;
        Tabbles_decl.userData ud = Misc.getUid();
        // Maps each colour id used in the file to the id of the matching colour in the database.
        var colIndexOfOldIndex = new Dictionary<int, int>();
        foreach (Tuple<int, byte, byte, byte, string> c in dat2.colors)
            colIndexOfOldIndex[c.Item1] = sqlServerInterop.ccr(FSharpFunc<Db.tabblesEntities, int>.FromConverter(dd =>
            {
                int? idColor = null, noAuth = null;
                dd.createColorOrSelectEquivalentColor(c.Item2, c.Item3, c.Item4, c.Item5, ref idColor, ud.udUserName, ud.udPassword, ref noAuth);
                Misc.failIfNoAuth(noAuth);
                return idColor.Value;
            }));
        foreach (atom_data a in dat2.tabbles.Values)
        {
            // Labels and extensions supply their category id, and every other kind yields -1. For
            // example, a tag with CategoryId 9 and no colour 9 in the file is mapped to the user's
            // generic colour.
            int cat = a is atom_data.AdLabel l ? l.item.CategoryId : a is atom_data.AdExtension e ? e.item.Category : -1;
            if (!colIndexOfOldIndex.ContainsKey(cat))
                colIndexOfOldIndex[cat] = ud.udIdColorGeneric;
        }
        // Folder tabbles and the child-linking pass are not counted in the total. Math.Max keeps
        // an empty import from dividing by zero.
        int total = dat2.tabbles.Count + dat2.cts.Count + dat2.rules.Length, done = 0;
        Action step = () =>
        {
            // Cancellation is checked before each counted item. Items already written stay in the
            // database when the exception is thrown.
            if (mustAbort.Invoke(null)) throw new UserAskedToAbortImportXml();
            // The increment happens before the division. With total 200, the 50th step gives 25.0.
            double v = 100.0 * ++done / Math.Max(total, 1);
            // v is a local copied into the closure, so each dispatched update sets the bar to the
            // value computed at that step.
            Tabbles_decl.RunOnDispatcher<object, Unit>(null, DispatcherPriority.Normal, FSharpFunc<Unit, Unit>.FromConverter(_ => { progressBar.Value = v; return null; }));
        };
        foreach (KeyValuePair<xTabble, atom_data> kv in dat2.tabbles)
        {
            step();
            ImportTabbleUnlessExcluded(uid, dat2, colIndexOfOldIndex, kv, kv.Key, null);
        }
        // Each tag's children (tags and file types, the tabbles the import creates) are put under it.
        foreach (KeyValuePair<xTabble, atom_data> kv in dat2.tabbles)
        {
            // This second pass runs after all tabbles are imported, so each parent and child
            // already exists. Only tag keys holding a label are processed, and only tag and
            // extension children are linked, while other kinds are dropped.
            var children = kv.Key is xTabble.Xtag && kv.Value is atom_data.AdLabel l ? l.item.ChildList.Select(c =>
                c is xTabble.Xtag t ? Tabbles_decl.phTabble.NewPts(Tabbles_decl.physicalTabbleSet.NewPtsTag(new Tabbles_decl.phTag(t.item.tagName, uid)))
                : c is xTabble.Xext e ? Tabbles_decl.phTabble.NewPtw(Tabbles_decl.physicalTabbleWhere.NewPtwExtensionIs(Tabbles_decl.logicalFileType.NewLftFile(new Tabbles_decl.logicalExt(e.item, uid))))
                : null).Where(c => c != null).ToList() : new List<Tabbles_decl.phTabble>();
            if (children.Count > 0)
                dbFunctionsWithTransactions.moveOrCopyTabbles(Tabbles_decl.phTabble.NewPts(Tabbles_decl.physicalTabbleSet.NewPtsTag(new Tabbles_decl.phTag(((xTabble.Xtag)kv.Key).item.tagName, uid))),
                    ListModule.OfSeq(children.Select(c => new Tabbles_decl.akAndParent(c, Tabbles_decl.labParentsForMoving.LpNotAvailable, null))), true);
        }
        foreach (KeyValuePair<Category, ct_data> kv in dat2.cts)
        {
            step();
            Tabbles_decl.ctInDbFormat ct;
            FSharpList<string> tags;
            // A pair whose key and value kinds do not match, including generic items, is skipped
            // by continue. It has still been counted by step.
            if (kv.Key is Category.XctFile f && kv.Value is ct_data.Cd_file fd)
            {
                ct = Tabbles_decl.ctInDbFormat.NewCtFile(new Tabbles_decl.fileInDbFormat(f.item.pathInDbFormat, f.item.diskId, f.item.isDirectory));
                tags = fd.item.tabbles2;
            }
            else if (kv.Key is Category.XctUrl u && kv.Value is ct_data.Cd_url ud2)
            {
                ct = Tabbles_decl.ctInDbFormat.NewCtUrl(new Tabbles_decl.logicalUrl(u.item, uid, ud2.item.ud_description));
                tags = ud2.item.ud_tabbles;
            }
            else continue;
            // Items with no tags are not tagged at all. Each tag name becomes a phTag for the
            // importing user.
            if (!tags.IsEmpty)
                dbFunctionsWithTransactions.tagCtsInDbAndQueueForAddingMetadata("importXml", FSharpList<Tabbles_decl.ctInDbFormat>.Cons(ct, FSharpList<Tabbles_decl.ctInDbFormat>.Empty),
                    ListModule.Map(FSharpFunc<string, Tabbles_decl.phTag>.FromConverter(n => new Tabbles_decl.phTag(n, uid)), tags));
            // A URL's description is written in a separate call and only when it is non-empty.
            if (ct is Tabbles_decl.ctInDbFormat.CtUrl cu && !string.IsNullOrEmpty(cu.Item.luDesc))
                sqlServerInterop.ccr(FSharpFunc<Db.tabblesEntities, Unit>.FromConverter(dd =>
                {
                    int? noAuth = null;
                    dd.setUrlDescription(cu.Item.luUrl, cu.Item.luDesc, ud.udUserName, ud.udPassword, ref noAuth);
                    Misc.failIfNoAuth(noAuth);
                    return null;
                }));
        }
        foreach (Tabbles_decl.xmlRule r in dat2.rules)
        {
            step();
            // The include and exclude pattern sets each pass their own whole-word and whole-path
            // flags.
            dbFunctionsWithTransactions.addRule(r.ruRulePath, r.ruRegExp, ListModule.Map(FSharpFunc<string, Tabbles_decl.phTag>.FromConverter(n => new Tabbles_decl.phTag(n, uid)), r.ruTabbles),
                r.ruPatterns.rpnPatterns, r.ruPatternEnd, r.ruPatternsNeg.rpnPatterns, r.ruShowPopup, uid, r.ruPatterns.rpnWholeWord, r.ruPatterns.rpnMatchWholePath,
                r.ruPatternsNeg.rpnWholeWord, r.ruPatternsNeg.rpnMatchWholePath, null);
        }
        // The cache is cleared only after every rule has been added.
        dbFunctionsWithTransactions.clearRulesCache.Invoke(null);
        // The continuation runs only if nothing above threw, including a cancellation.
        contOnSuccess.Invoke(new xmlDb(dat2));
    }
}
