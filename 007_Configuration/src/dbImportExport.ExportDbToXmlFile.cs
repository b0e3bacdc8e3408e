/*
 * Exports the current user's tabbles database to an XML document, or to a zip archive holding that
 * document. exportDb gathers its data through stored procedures: the colour palette, every visible
 * tabble, each tag's children, colour and tagged files and URLs, and each extension's colour. It
 * turns the child lists into parent lists and packs everything into dictionaries keyed by xTabble
 * and Category. It then passes these, with the cached rules, to writeExportXml, which builds the
 * element tree and saves it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Db;
using ICSharpCode.SharpZipLib.Zip;
using static Tabbles_decl;

public static partial class dbImportExport
{
    /// <summary>
    /// Runs the named stored procedure with no extra per-table handlers, turns the returned tables
    /// into tabbles through phTabbleOfDataTables, and keeps only the first item of the result pair.
    /// </summary>
    static FSharpList<phTabble> tabblesOfSp(string proc, FSharpList<SqlParameter> pars)
    {
        return sqlServerInterop.ccrSp(proc, pars, FSharpList<Tuple<string, FSharpFunc<DataTable, Unit>>>.Empty,
            FSharpFunc<DataTable[], FSharpList<phTabble>>.FromConverter(sqlServerInterop.phTabbleOfDataTables)).Item1;
    }

    static FSharpList<phTabble> childrenOfTag(userData uid, phTag t)
    {
        // The first three authentication parameters identify the user, and the tag is identified
        // by both its name and its owner id.
        return tabblesOfSp("getTabblesChildrenOfTagForUser", ListModule.Append(ListModule.Take(3, dbFunctionsWithTransactions.authParams(uid)), ListModule.OfSeq(new[] { new SqlParameter("@tagName", t.pgName), new SqlParameter("@tagIdOwner", t.pgIdOwner) })));
    }

    static xTabble xTabbleOf(phTabble ak)
    {
        // A tag keeps only its name and a folder keeps its database path and disk id. Any set kind
        // not matched here becomes XisUrl.
        if (ak is phTabble.Pts pts)
        {
            if (pts.Item is physicalTabbleSet.PtsTag t) return xTabble.NewXtag(new xTag(t.Item.pgName));
            if (pts.Item is physicalTabbleSet.PtsFolder f) return xTabble.NewXfolder(new xFolder(f.Item.lfPathInDbFormat, f.Item.lfDiskId));
            if (pts.Item is physicalTabbleSet.PtsIsTagged) return xTabble.XisTagged;
            return xTabble.XisUrl;
        }
        // Anything that is not a set is cast straight to an extension-is condition, so any other
        // where-kind throws InvalidCastException. A file type keeps its extension, and every other
        // type maps to XisAFolder.
        var w = (physicalTabbleWhere.PtwExtensionIs)((phTabble.Ptw)ak).Item;
        return w.Item is logicalFileType.LftFile lf ? xTabble.NewXext(lf.Item.lfeExt) : xTabble.XisAFolder;
    }

    /// <summary>
    /// Writes the user's database to an XML file (zipped when its name ends in .zip): the colour
    /// palette (procedure exportDb), every visible tabble with its colour, children, parents and
    /// (unless only the structure is wanted) its files and URLs, then the rules. The procedures
    /// read here carry no usage statistics, so those are written as never used.
    /// </summary>
    public static Misc.saveXmlResult exportDb(string fileName, bool onlyDbStructure, bool exportTagsNotOwned)
    {
        userData uid = Misc.getUid();
        // This time is taken once, so every common_data and URL entry in the export carries the
        // same timestamp.
        DateTime now = DateTime.Now;
        var colours = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, List<exportDbResult>>.FromConverter(dd =>
        {
            int? noAuth = null, idUser = null;
            // The list is materialised before failIfNoAuth runs, so the procedure has fully run
            // even when authentication is then rejected.
            var l = dd.exportDb(uid.udUserName, uid.udPassword, ref noAuth, ref idUser, onlyDbStructure, exportTagsNotOwned).ToList();
            Misc.failIfNoAuth(noAuth);
            return l;
        }));
        var all = tabblesOfSp("getTabblesVisibleToUserExceptWs", ListModule.Append(ListModule.Take(3, dbFunctionsWithTransactions.authParams(uid)), ListModule.OfSeq(new[] {
            new SqlParameter("@sort", 0), new SqlParameter("@topLevelOnly", false), new SqlParameter("@outputTabblesWithInitData", false) })));
        // Membership is tested on phTabble values, so it relies on them comparing equal by value.
        var inWorkspace = new HashSet<phTabble>(childrenOfTag(uid, uid.udWorkspaceTag));
        // When exportTagsNotOwned is false, tags owned by other users are dropped, and their
        // children are never fetched.
        var tags = all.Select(a => (a as phTabble.Pts)?.Item as physicalTabbleSet.PtsTag).Where(t => t != null && (exportTagsNotOwned || t.Item.pgIdOwner == uid.udUid)).Select(t => t.Item).ToList();
        var children = tags.ToDictionary(t => t, t => childrenOfTag(uid, t));
        var parents = new Dictionary<phTabble, List<string>>();
        // This inverts the child lists. A tabble under tags A and B ends up with parents [A, B],
        // in dictionary order, and a tabble with no parent tag gets an empty list from cd.
        foreach (var kv in children)
            foreach (phTabble ch in kv.Value)
            {
                if (!parents.ContainsKey(ch)) parents[ch] = new List<string>();
                parents[ch].Add(kv.Key.pgName);
            }
        Func<phTabble, common_data> cd = ak => new common_data(ListModule.OfSeq(parents.TryGetValue(ak, out var ps) ? ps : new List<string>()), inWorkspace.Contains(ak), null, 0, now);

        var tabbles = new Dictionary<xTabble, atom_data>();
        var tagsOfCt = new Dictionary<Category, List<string>>();
        var urlDesc = new Dictionary<string, string>();
        var fileIsDir = new Dictionary<Category, bool>();
        foreach (phTag t in tags)
        {
            phTabble ak = phTabble.NewPts(physicalTabbleSet.NewPtsTag(t));
            // Each tag needs one round trip. It returns the tag's colour id, or the generic colour
            // when none is reported, and the tagged files and URLs, which are not queried when
            // only the structure is wanted.
            var res = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, Tuple<int, List<getCtsOfTagResult>>>.FromConverter(dd =>
            {
                byte? r = null, g = null, b = null;
                string colorName = null;
                int? idColor = null;
                dd.getColorOfTag(t.pgName, t.pgIdOwner, ref r, ref g, ref b, ref colorName, ref idColor);
                return Tuple.Create(idColor ?? uid.udIdColorGeneric, onlyDbStructure ? new List<getCtsOfTagResult>() : dd.getCtsOfTag(t.pgName, t.pgIdOwner).ToList());
            }));
            var cts = new List<Category>();
            foreach (getCtsOfTagResult c in res.Item2)
            {
                Category k;
                // Rows with neither a file id nor a URL id are skipped. A file under several tags
                // collects all their names, and its directory flag or URL description comes from
                // the last row seen.
                if (c.idFile.HasValue) { k = Category.NewXctFile(new xFile(c.fiPath, c.fiIsDir ?? false, c.fiDiskId)); fileIsDir[k] = c.fiIsDir ?? false; }
                else if (c.idUrl.HasValue) { k = Category.NewXctUrl(c.urlUrl); urlDesc[c.urlUrl] = c.urlDesc ?? ""; }
                else continue;
                cts.Add(k);
                if (!tagsOfCt.ContainsKey(k)) tagsOfCt[k] = new List<string>();
                tagsOfCt[k].Add(t.pgName);
            }
            // Children go through xTabbleOf, so each child must be a set or an extension-is
            // condition.
            tabbles[xTabble.NewXtag(new xTag(t.pgName))] = atom_data.NewAdLabel(new AdLibrary(cd(ak), ListModule.OfSeq(children[t].Select(xTabbleOf)), FSharpList<string>.Empty,
                null, null, ListModule.OfSeq(cts), res.Item1, null));
        }
        // A second pass adds folders, which always get the generic colour, and file extensions.
        // Is-tagged, is-URL and non-file extension tabbles get no entry.
        foreach (phTabble ak in all)
        {
            if (ak is phTabble.Pts p && p.Item is physicalTabbleSet.PtsFolder f)
                tabbles[xTabbleOf(ak)] = atom_data.NewAdFolder(new FolderData(null, cd(ak), f.Item.lfName ?? "", uid.udIdColorGeneric));
            else if (ak is phTabble.Ptw w && ((physicalTabbleWhere.PtwExtensionIs)w.Item).Item is logicalFileType.LftFile lf)
            {
                int idColor = sqlServerInterop.ccr(FSharpFunc<tabblesEntities, int>.FromConverter(dd =>
                {
                    byte? r = null, g = null, b = null;
                    string colorName = null;
                    int? id = null;
                    dd.getColorOfExt(lf.Item.lfeExt, lf.Item.lfeIdUserOwner, ref r, ref g, ref b, ref colorName, ref id);
                    return id ?? uid.udIdColorGeneric;
                }));
                tabbles[xTabbleOf(ak)] = atom_data.NewAdExtension(new AdExtensionData(cd(ak), idColor, null));
            }
        }
        var targets = new Dictionary<Category, ct_data>();
        // Each key here was stored together with its fileIsDir or urlDesc entry, so both lookups
        // find a value.
        foreach (var kv in tagsOfCt)
        {
            FSharpList<string> ts = ListModule.OfSeq(kv.Value);
            targets[kv.Key] = kv.Key is Category.XctFile
                ? ct_data.NewCd_file(new file_data(0, null, ts, fileIsDir[kv.Key], null))
                : ct_data.NewCd_url(new url_data(urlDesc[((Category.XctUrl)kv.Key).item], 0, null, ts, now, null));
        }
        return writeExportXml(fileName, colours, new exportXmlInput(tabbles, targets, dbFunctionsWithTransactions.getRulesOfUserCached()));
    }

    /// <summary>
    /// Writes the export file: the colours, the tabbles, the files, the URLs and the rules; a name
    /// ending in ".zip" gets a zip archive holding the XML file.
    /// </summary>
    internal static Misc.saveXmlResult writeExportXml(string fileName, IEnumerable<exportDbResult> colours, exportXmlInput exi)
    {
        var tabbles = exi.tabbles;
        // This is the identity transform, so names are written unchanged.
        var same = FSharpFunc<string, string>.FromConverter(s => s);
        // The child order is fixed as colours, tags, folders, extensions, files, URLs, then rules.
        // XElement enumerates these sequences while the tree is built, so all lookups run before
        // the file is opened.
        var root = new XElement(XName.Get("tabbles_xml"),
            colours.Select(c => new XElement(XName.Get("color"), new XAttribute(XName.Get("id"), c.id ?? 0), new XAttribute(XName.Get("r"), c.r ?? 0), new XAttribute(XName.Get("g"), c.g ?? 0),
                new XAttribute(XName.Get("b"), c.b ?? 0), new XAttribute(XName.Get("name"), c.name ?? ""))),
            tabbles.Where(kv => kv.Key is xTabble.Xtag).Select(kv => BuildAdlElement(same, ((xTabble.Xtag)kv.Key).item, ((atom_data.AdLabel)kv.Value).item)),
            tabbles.Where(kv => kv.Key is xTabble.Xfolder).Select(kv => BuildFolderElement(same, ((xTabble.Xfolder)kv.Key).item, kv.Value, null)),
            tabbles.Keys.Where(k => k is xTabble.Xext).Select(k => new ExtensionElementBuilder(exi).Invoke(((xTabble.Xext)k).item)),
            new FileContentSequence(exi, same, null, null, null, null, null, null, null, 0, null),
            new UrlContentSequence(exi, same, null, null, null, null, null, null, null, 0, null),
            new RuleXmlSeq(exi, same, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, 0, null));
        // Only the save is guarded. DirectoryNotFoundException and DriveNotFoundException derive
        // from IOException, so they are caught first, and any other IOException is reported as a
        // lock held by another process.
        try
        {
            if (!fileName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                new XDocument(root).Save(fileName);
            else
                using (var zs = new ZipOutputStream(File.Create(fileName)))
                {
                    // The archive holds a single entry named after it, so backup.zip contains
                    // backup.xml.
                    zs.PutNextEntry(new ZipEntry(Path.GetFileNameWithoutExtension(fileName) + ".xml"));
                    new XDocument(root).Save(zs);
                }
            return Misc.saveXmlResult.SxOk;
        }
        catch (UnauthorizedAccessException e) { return new Misc.saveXmlResult.SxUnauthorizedAccess(e.Message); }
        catch (DirectoryNotFoundException e) { return new Misc.saveXmlResult.SxDirectoryNotFound(e.Message); }
        catch (DriveNotFoundException e) { return new Misc.saveXmlResult.SxDriveNotFound(e.Message); }
        catch (IOException e) { return new Misc.saveXmlResult.SxLockedByOtherProcess(e.Message); }
    }
}
