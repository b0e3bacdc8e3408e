/*
 * Round-trips an export through writeExportXml and dbParseXmlMaybeZippedMaybeEncrypted, then
 * checks how rows read from the database skip synced copies. exi is one small export: two tags and
 * a file type that refer to one another, plus one URL with its own data, and colours holds one
 * named colour. The file name picks the format: a .zip name gives a zip archive, an .xml name
 * plain XML. The last test reads sync folders and then ct rows through two sqlServerInterop
 * sequences, with the first feeding the second.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static dbImportExport;
using static Tabbles_decl;

public class UsersImportSyncTests
{
    /// <summary>
    /// L and S shorten building F# lists and options.
    /// </summary>
    static FSharpList<T> L<T>(params T[] a) => ListModule.OfArray(a);
    static FSharpOption<T> S<T>(T v) => FSharpOption<T>.Some(v);

    static readonly DateTime day = new DateTime(2021, 3, 4, 5, 6, 7);

    /// <summary>"work" holds the tag "home" and the file type "pdf"; its URL has a description.</summary>
    static readonly exportXmlInput exi = new exportXmlInput(
        new Dictionary<xTabble, atom_data> {
            { xTabble.NewXtag(new xTag("work")), atom_data.NewAdLabel(new AdLibrary(new common_data(FSharpList<string>.Empty, true, S(day), 3, day),
                L(xTabble.NewXtag(new xTag("home")), xTabble.NewXext("pdf")), FSharpList<string>.Empty, S(day), null, L(Category.NewXctUrl("http://x.org/")), 5, null)) },
            { xTabble.NewXtag(new xTag("home")), atom_data.NewAdLabel(new AdLibrary(new common_data(L("work"), false, null, 0, day),
                FSharpList<xTabble>.Empty, FSharpList<string>.Empty, null, null, FSharpList<Category>.Empty, 5, null)) },
            { xTabble.NewXext("pdf"), atom_data.NewAdExtension(new AdExtensionData(new common_data(L("work"), false, null, 0, day), 5, null)) } },
        new Dictionary<Category, ct_data> {
            { Category.NewXctUrl("http://x.org/"), ct_data.NewCd_url(new url_data("The x site", 1, null, L("work"), day, S(day))) } },
        FSharpList<logicalRule>.Empty);

    static readonly Db.exportDbResult[] colours = { new Db.exportDbResult { id = 5, r = 10, g = 20, b = 30, name = "sea" } };

    static string TempFile(string name) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_" + name);

    [Fact]
    public void ZipExportIsReadBackWithItsNestingDescriptionsAndColours()
    {
        string path = TempFile("Tabbles_db_xml.zip");
        Assert.Equal(Misc.saveXmlResult.SxOk, writeExportXml(path, colours, exi));
        // A zip archive starts with the bytes PK, which shows the .zip name chose the zipped
        // format.
        Assert.Equal("PK", new string(File.ReadAllBytes(path).Take(2).Select(b => (char)b).ToArray()));

        var back = ((xml_import_result.ImportOk)dbParseXmlMaybeZippedMaybeEncrypted(path, false)).item;
        Assert.Equal(exi.tabbles, back.tabbles);
        Assert.Equal(exi.cts, back.cts);
        // Each colour comes back as a tuple of id, r, g, b and name.
        Assert.Equal(Tuple.Create(5, (byte)10, (byte)20, (byte)30, "sea"), back.colors.Single());
    }

    [Fact]
    public void ExportToAnXmlNameIsPlainXml()
    {
        string path = TempFile("db.xml");
        Assert.Equal(Misc.saveXmlResult.SxOk, writeExportXml(path, colours, exi));
        // With an .xml name, the file is plain XML whose root element is tabbles_xml.
        Assert.Equal("tabbles_xml", XDocument.Load(path).Root.Name.LocalName);
    }

    [Fact]
    public void CopiesOnADisconnectedSyncedDiskWithAConnectedCloneAreLeftOut()
    {
        // Disk 1234 is mounted (E:), disk 999 is not; \sync on 999 and \share\sync on 1234 are synced.
        DiskE.Mount();
        var folders = new DataTable();
        folders.Columns.Add("partial_path", typeof(string));
        folders.Columns.Add("diskId", typeof(string));
        folders.Rows.Add(@"\sync", "999");
        folders.Rows.Add(@"\share\sync", "1234");
        // The sync folders are read first because the ct reader takes them to decide which rows
        // are copies.
        var syncFolders = SeqModule.ToList(new sqlServerInterop.SyncFolderSequence(folders, null, null, 0, null));

        var cts = new DataTable();
        // Each spec is a name with an optional :int or :bool suffix that picks the type; the rest
        // are strings. File, URL and generic columns share every row, and unused ones are null.
        foreach (var c in new[] { "idCt:int", "fiPath", "fiDiskId", "fiIsDir:bool", "uUrl", "uOwner:int", "uDesc", "gCmdLine", "gOwner:int", "gDesc" })
            cts.Columns.Add(c.Split(':')[0], c.EndsWith(":int") ? typeof(int) : c.EndsWith(":bool") ? typeof(bool) : typeof(string));
        // Row 1 is a file inside the synced folder on unmounted disk 999, row 2 its clone on
        // mounted disk 1234, row 3 a file on 999 outside any synced folder, and row 4 a URL.
        cts.Rows.Add(1, @"\sync\a.txt", "999", false, null, null, null, null, null, null);
        cts.Rows.Add(2, @"\share\sync\a.txt", "1234", false, null, null, null, null, null, null);
        cts.Rows.Add(3, @"\other\c.txt", "999", false, null, null, null, null, null, null);
        cts.Rows.Add(4, null, null, null, "http://x.org/", 7, "x", null, null, null);

        var byId = new Dictionary<int, ctInDbFormat>();
        var read = SeqModule.ToList(new sqlServerInterop.CtRowSequence(cts, syncFolders, byId, null, null, null, null, 0, null, 0, null));
        // Row 1 is dropped because its clone on the mounted disk is read. Row 3 stays although its
        // disk is unmounted, because it lies in no synced folder.
        Assert.Equal(L(ctInDbFormat.NewCtFile(new fileInDbFormat(@"\share\sync\a.txt", "1234", false)), ctInDbFormat.NewCtFile(new fileInDbFormat(@"\other\c.txt", "999", false)),
            ctInDbFormat.NewCtUrl(new logicalUrl("http://x.org/", 7, "x"))), read);
    }
}
