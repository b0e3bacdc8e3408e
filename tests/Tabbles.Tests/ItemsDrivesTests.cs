/*
 * Covers three conversions. A list of cts is written to a DataTable by AddColumnsAndRowsAction and
 * read back row by row through ctOfDataRow. The message file tabbles_message2 is parsed into a
 * flag, the files on known disks, and a number. The drive name is chosen for a disk tabble when
 * the drive arrives and when it is removed. DiskE.Mount runs first where E: paths must resolve.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static Tabbles_decl;

public class ItemsDrivesTests
{
    [Fact]
    public void TaggedMailUrlAndFileKeepTheirNamesInTheItemTable()
    {
        // A generic with a description, a URL with a description, a generic with a null
        // description, and a file. The round trip must keep each of them, descriptions included.
        var cts = ListModule.OfArray(new[] {
            ctInDbFormat.NewCtGen(new logicalGeneric("outlook:00AB12", 3, "Invoice March")),
            ctInDbFormat.NewCtUrl(new logicalUrl("http://example.org/", 3, "Example site")),
            ctInDbFormat.NewCtGen(new logicalGeneric("api:item", 3, null)),
            ctInDbFormat.NewCtFile(new fileInDbFormat(@"\docs\a.txt", "1234", false)) });
        var dt = new DataTable();
        new dbFunctionsWithTransactions.AddColumnsAndRowsAction(cts).Invoke(dt);
        var back = dt.Rows.Cast<DataRow>().Select(sqlServerInterop.ctOfDataRow).ToList();
        Assert.Equal(cts.ToList(), back);
        Assert.Equal("Invoice March", ((ctInDbFormat.CtGen)back[0]).Item.lgDesc);
        Assert.Equal("Example site", ((ctInDbFormat.CtUrl)back[1]).Item.luDesc);
        // pos numbers the rows 0 to 3 in list order.
        Assert.Equal(Enumerable.Range(0, 4), dt.Rows.Cast<DataRow>().Select(r => (int)r["pos"]));
    }

    [Fact]
    public void ExplorerMessageGivesTheFilesOnKnownDisksAndTheExplorerWindow()
    {
        DiskE.Mount();
        string appData = Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
        // The lines are a number, a flag, then one path per line. DiskE maps no disk to Q:, so
        // only the E: file comes back, with \share added in front of its db path.
        File.WriteAllLines(Path.Combine(appData, "tabbles_message2"), new[] { "655362", "True", @"E:\docs\a.txt", @"Q:\elsewhere.txt" });
        var msg = Tabbles_logic.readMessageFromExplorer();
        Assert.Equal("True", msg.Item1);
        Assert.Equal(new fileInDbFormat(@"\share\docs\a.txt", "1234", false), Assert.Single(msg.Item2));
        Assert.Equal(655362, msg.Item3);
    }

    /// <summary>
    /// Two folder tabbles on the root of disk 1234 that differ only in name, so comparing them
    /// compares the names.
    /// </summary>
    static phTabble DriveTabble(string name) => phTabble.NewPts(physicalTabbleSet.NewPtsFolder(new logicalFolderShortcut("1234", @"\", 3, name)));

    [Fact]
    public void RemovedDriveIsNamedAsItsElementWas()
    {
        var label = FSharpOption<string>.Some("Photos");
        // On arrival the drive string already carries a label. On removal it holds only the root,
        // and the stored label Photos is added to it.
        string onArrival = diskLabels.getDriveNameToBeInDbAndInDiskUiElement(@"E:\ - USBSTICK", label, "E:");
        string onRemoval = diskLabels.getDriveNameToBeInDbAndInDiskUiElement(@"E:\", label, "E:");
        Assert.Equal(@"E:\ - Photos", onRemoval);
        // Equal tabbles mean the arrival call also gave E:\ - Photos: the stored label replaces
        // the one in the drive string.
        Assert.Equal(DriveTabble(onArrival), DriveTabble(onRemoval));
        // With no stored label, the drive string is kept as given.
        Assert.Equal(@"E:\ - USBSTICK", diskLabels.getDriveNameToBeInDbAndInDiskUiElement(@"E:\ - USBSTICK", null, "E:"));
    }
}
