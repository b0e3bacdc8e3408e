/*
 * Checks pure helpers behind the main window: the comparison that sorts files by modification
 * date, the test for web and ftp addresses, the list of folders from the root down to a path, and
 * the insert position in a sorted list.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static Tabbles_decl;

public class MainWindowTests
{
    /// <summary>
    /// Builds a file ct on disk 1 whose db path is a backslash followed by the name; Name strips
    /// the backslash again.
    /// </summary>
    static ctInDbFormat Ct(string name, bool dir) => ctInDbFormat.NewCtFile(new fileInDbFormat(@"\" + name, "1", dir));

    [Fact]
    public void FilesSortFoldersFirstThenNewestThenUndatedThenByName()
    {
        var day = new DateTime(2020, 5, 1);
        var items = new[]
        {
            Tuple.Create(Ct("b", false), (DateTime?)null), Tuple.Create(Ct("old", false), (DateTime?)day),
            Tuple.Create(Ct("a", false), (DateTime?)null), Tuple.Create(Ct("new", false), (DateTime?)day.AddDays(1)),
            Tuple.Create(Ct("dir", true), (DateTime?)null),
        }.ToList();
        // Each nullable date becomes an F# option before comparing. The folder comes first
        // although it has no date, then the later date, then the earlier one, then undated files
        // by name.
        items.Sort((x, y) => Misc.ct_comparison_modification_date(x.Item1, Misc.optionOfNullable(x.Item2), Name(x.Item1), y.Item1, Misc.optionOfNullable(y.Item2), Name(y.Item1)));
        Assert.Equal(new[] { "dir", "new", "old", "a", "b" }, items.Select(i => Name(i.Item1)));
    }

    static string Name(ctInDbFormat ct) => ((ctInDbFormat.CtFile)ct).Item.fiPathInDbFormat.Substring(1);

    [Fact]
    public void OnlyWebAndFtpAddressesAreInternetAddresses()
    {
        // Spaces around the text are accepted, but a space inside it is not; file URIs and null
        // are rejected.
        Assert.True(mainSplit2.testo_è_un_indirizzo_internet(" www.example.com "));
        Assert.True(mainSplit2.testo_è_un_indirizzo_internet("https://example.com/a?b=1"));
        Assert.True(mainSplit2.testo_è_un_indirizzo_internet("ftp://host/f"));
        Assert.False(mainSplit2.testo_è_un_indirizzo_internet("www.a b"));
        Assert.False(mainSplit2.testo_è_un_indirizzo_internet("file:///tmp/a.txt"));
        Assert.False(mainSplit2.testo_è_un_indirizzo_internet(null));
    }

    [Fact]
    public void AddressBarHoldsTheFolderAndItsAncestorsRootFirst()
    {
        // /home/u gives /, /home and /home/u in that order, with an empty list passed as the
        // second argument.
        Assert.Equal(new[] { "/", "/home", "/home/u" }, Misc.getPathsToPath2("/home/u", FSharpList<string>.Empty));
    }

    [Fact]
    public void NewItemGoesAfterItsEqualsAndBeforeTheFirstGreater()
    {
        var cmp = FSharpFunc<int, FSharpFunc<int, int>>.FromConverter(x => FSharpFunc<int, int>.FromConverter(y => x.CompareTo(y)));
        var list = ListModule.OfSeq(new[] { 1, 3, 5, 7 });
        // 5 equals the item at index 2, so the new item goes after it, at 3. The last argument is
        // added to the result: 0 goes at index 0, plus 10 gives 10. 9 is greater than every item,
        // giving 4.
        Assert.Equal(3, mainSplit2.calcPositionToInsert(5, cmp, list, 0));
        Assert.Equal(10, mainSplit2.calcPositionToInsert(0, cmp, list, 10));
        Assert.Equal(4, mainSplit2.calcPositionToInsert(9, cmp, list, 0));
    }
}
