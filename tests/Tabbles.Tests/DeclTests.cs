/*
 * Checks equality, hashing and ordering of the program's declared F# types, using F# list
 * functions and .NET collections. The tests cover files in db format, content items that wrap
 * them, and tabble values that are either tag sets or where conditions.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Xunit;
using static Tabbles_decl;

public class DeclTests
{
    static fileInDbFormat F(string path, string disk, bool dir) => new fileInDbFormat(path, disk, dir);

    [Fact]
    public void FilesSortByPathThenDiskThenFilesBeforeFolders()
    {
        // Sorting goes by path, then disk id, then the dir flag with false first. For example, the
        // two \a entries on disk 2 come out as the file, then the folder.
        var sorted = ListModule.Sort(ListModule.OfSeq(new[] { F(@"\b", "1", false), F(@"\a", "2", true), F(@"\a", "2", false), F(@"\a", "1", false) }));
        Assert.Equal(new[] { F(@"\a", "1", false), F(@"\a", "2", false), F(@"\a", "2", true), F(@"\b", "1", false) }, sorted.ToArray());
    }

    [Fact]
    public void EqualFilesAreOneInASetAndPathCaseCounts()
    {
        // The two identical entries collapse into one, while \A.txt stays separate, so the path
        // comparison is case-sensitive.
        var set = new HashSet<fileInDbFormat> { F(@"\a.txt", "1", false), F(@"\a.txt", "1", false), F(@"\A.txt", "1", false) };
        Assert.Equal(2, set.Count);
        Assert.Equal(1, ListModule.Distinct(ListModule.OfSeq(new[] { F(@"\x", "1", false), F(@"\x", "1", false) })).Length);
    }

    [Fact]
    public void CtsAreEqualOnlyForTheSameKindAndItem()
    {
        var f = ctInDbFormat.NewCtFile(F(@"\a", "1", false));
        Assert.Equal(f, ctInDbFormat.NewCtFile(F(@"\a", "1", false)));
        Assert.Equal(f.GetHashCode(), ctInDbFormat.NewCtFile(F(@"\a", "1", false)).GetHashCode());
        // Same path text, but one is a URL and the other a file, so they are not equal.
        Assert.NotEqual(f, ctInDbFormat.NewCtUrl(new logicalUrl(@"\a", 1, "")));
    }

    [Fact]
    public void TabbleSetsSortBeforeWheresAndEqualTabblesGroupTogether()
    {
        phTabble tag(string n) => phTabble.NewPts(physicalTabbleSet.NewPtsTag(new phTag(n, 1)));
        var where = phTabble.NewPtw(physicalTabbleWhere.NewPtwIsNotTagged(1));
        var sorted = ListModule.Sort(ListModule.OfSeq(new[] { where, tag("b"), tag("a") }));
        Assert.Equal(new[] { tag("a"), tag("b"), where }, sorted.ToArray());
        // The two equal tags fall into one group, so three values make two groups.
        Assert.Equal(2, new[] { tag("a"), where, tag("a") }.GroupBy(t => t).Count());
    }
}
