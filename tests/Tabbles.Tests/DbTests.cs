/*
 * Checks the database export and import code against each other. The static fields build one tag
 * with its label data, one file, one URL and one rule. Export assembles an export document from
 * them, and Import parses a file back, casting to the success case. The tests compare what comes
 * back with the input, read a zipped export, classify a damaged zip and a folder path, and parse a
 * rule given only by attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static dbImportExport;

public class DbTests
{
    /// <summary>
    /// Short helpers that build F# lists and Some options from C# values.
    /// </summary>
    static FSharpList<T> L<T>(params T[] a) => ListModule.OfArray(a);
    static FSharpOption<T> S<T>(T v) => FSharpOption<T>.Some(v);

    static readonly DateTime day = new DateTime(2020, 1, 2, 3, 4, 5);
    static readonly xFile file = new xFile(@"\Docs\a.txt", false, "7");
    static readonly AdLibrary adl = new AdLibrary(new common_data(FSharpList<string>.Empty, true, S(day), 3, day), FSharpList<xTabble>.Empty, FSharpList<string>.Empty,
        S(day), null, L(Category.NewXctFile(file), Category.NewXctUrl("http://x.org/")), 5, S("w"));
    static readonly Tabbles_decl.logicalRule rule = new Tabbles_decl.logicalRule(1, S(new Tabbles_decl.rulePath(@"\Docs", "7", false)), S("^a"), FSharpList<Tabbles_decl.logicalTagWithColor>.Empty,
        new Tabbles_decl.ruPattern(L("inv"), true, false), new Tabbles_decl.ruPattern(L("old"), false, true), S(".pdf"), true);
    static readonly exportXmlInput exi = new exportXmlInput(
        new Dictionary<xTabble, atom_data> { { xTabble.NewXtag(new xTag("work")), atom_data.NewAdLabel(adl) } },
        new Dictionary<Category, ct_data> {
            { Category.NewXctFile(file), ct_data.NewCd_file(new file_data(2, S(day), L("work"), false, null)) },
            { Category.NewXctUrl("http://x.org/"), ct_data.NewCd_url(new Tabbles_decl.url_data("site", 1, null, L("work"), day, S(day))) } },
        L(rule));

    /// <summary>The export file as exportDb writes it, from the builders it calls.</summary>
    static XDocument Export()
    {
        // An identity string converter, so strings pass through the builders unchanged.
        var same = FSharpFunc<string, string>.FromConverter(s => s);
        return new XDocument(new XElement("tabbles_xml", BuildAdlElement(same, new xTag("work"), adl),
            new FileContentSequence(exi, same, null, null, null, null, null, null, null, 0, null),
            new UrlContentSequence(exi, same, null, null, null, null, null, null, null, 0, null),
            new RuleXmlSeq(exi, same, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, 0, null)));
    }

    /// <summary>
    /// Any result other than ImportOk makes the cast throw, which fails the test.
    /// </summary>
    static importedXmlData Import(string path) => ((xml_import_result.ImportOk)dbParseXmlMaybeZippedMaybeEncrypted(path, false)).item;

    [Fact]
    public void ExportedTabblesFilesUrlsAndRulesAreReadBackTheSame()
    {
        string path = Path.GetTempFileName();
        Export().Save(path);
        var back = Import(path);
        // Assert.Equal compares these collections by content, so every entry and its fields must
        // come back unchanged.
        Assert.Equal(exi.tabbles, back.tabbles);
        Assert.Equal(exi.cts, back.cts);
        var r = back.rules.Single();
        // The rule read back keeps the path, regular expression, both pattern groups and ending,
        // with an empty label list and a final true.
        Assert.Equal(new Tabbles_decl.xmlRule(rule.ruPath, rule.ruRegExp, FSharpList<string>.Empty, rule.ruPatterns, rule.ruPatternsNeg, rule.ruPatternEnd, true), r);
    }

    [Fact]
    public void ZippedExportIsReadADamagedZipIsACorruptDbAndAnUnreadablePathIsNoAccessRights()
    {
        string path = Path.GetTempFileName();
        // The export is written as one zip entry. Disposing the stream finishes the archive before
        // it is read.
        using (var zs = new ZipOutputStream(File.Create(path)))
        {
            zs.PutNextEntry(new ZipEntry("db.xml"));
            Export().Save(zs);
        }
        Assert.Equal(exi.tabbles, Import(path).tabbles);
        // The text starts with PK like a zip file but is not a valid archive.
        File.WriteAllText(path, "PK not a zip");
        Assert.True(dbParseXmlMaybeZippedMaybeEncrypted(path, false).IsXirErrorCorruptZip);
        // The temp path is a folder, not a file, and reading it is reported as no access rights.
        Assert.True(dbParseXmlMaybeZippedMaybeEncrypted(Path.GetTempPath(), false).IsXirErrorNoAccessRights);
    }

    [Fact]
    public void RuleWithoutTabblesElementTagsWithItsLabelAndAbsentFlagsTakeTheirDefaults()
    {
        // With no tabbles element, ruLabel becomes the label list. The path's last field comes
        // back true, both patterns come back empty with false flags, and the regexp and ending are
        // absent.
        var r = ParseXmlRule(FSharpFunc<string, string>.FromConverter(s => s), XElement.Parse("<rule ruPath='\\x' ruPathDiskId='9' ruLabel='old'/>")).Value;
        Assert.Equal(new Tabbles_decl.xmlRule(S(new Tabbles_decl.rulePath(@"\x", "9", true)), null, L("old"),
            new Tabbles_decl.ruPattern(FSharpList<string>.Empty, false, false), new Tabbles_decl.ruPattern(FSharpList<string>.Empty, false, false), null, true), r);
    }
}
