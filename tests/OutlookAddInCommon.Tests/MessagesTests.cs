/*
 * Checks that message types survive a BinaryFormatter round trip. Each test builds one message,
 * passes it through RoundTrip and compares the fields that come back. Together they cover string
 * arrays, lists of name and colour pairs, a nested Generic with set and unset fields, a
 * dictionary, a null list and a list of several Generic objects.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Tabbles.OutlookAddIn.Common.Messages;
using Tabbles.OutlookAddIn.Common.Types;
using Xunit;

public class MessagesTests
{
    /// <summary>
    /// Serializes msg into a memory stream and deserializes it from the same stream. The result is
    /// a new object graph, so the tests compare field values rather than references.
    /// </summary>
    static T RoundTrip<T>(T msg)
    {
        var f = new BinaryFormatter();
        using (var s = new MemoryStream())
        {
            f.Serialize(s, msg);
            // Serialize leaves the stream at its end, so it is rewound to 0; otherwise Deserialize
            // would find nothing to read.
            s.Position = 0;
            return (T)f.Deserialize(s);
        }
    }

    [Fact]
    public void TaggedGenericsKeepTheirTagsAndColors()
    {
        var back = RoundTrip(new MsgGensTagged
        {
            gens = new[] { "mail-1", "mail-2" },
            tags = new List<NameColorPair> { new NameColorPair { Name = "work", Color = "#FF0000" } }
        });
        Assert.Equal(new[] { "mail-1", "mail-2" }, back.gens);
        var tag = Assert.Single(back.tags);
        Assert.Equal("work", tag.Name);
        Assert.Equal("#FF0000", tag.Color);
    }

    [Fact]
    public void GenericInsideAMessageComesBackWithAllItsFields()
    {
        var back = RoundTrip(new INeedToTagGenericWithKnownTags
        {
            gen = new Generic { name = "Re: offer", commandLine = "outlook:0001", showCommandLine = true },
            tags = new[] { "work" }
        });
        Assert.Equal("Re: offer", back.gen.name);
        Assert.Equal("outlook:0001", back.gen.commandLine);
        Assert.True(back.gen.showCommandLine);
        // icon was never set, so the round trip must hand it back as null and not as some default
        // object.
        Assert.Null(back.gen.icon);
        Assert.Equal(new[] { "work" }, back.tags);
    }

    [Fact]
    public void ChangedCategoriesKeepTheirColors()
    {
        var back = RoundTrip(new GenericChangedSomeCategory
        {
            gen = new Generic { name = "n", commandLine = "c" },
            categoriesWithColors = new Dictionary<string, string> { { "home", "Blue" } }
        });
        Assert.Equal("Blue", back.categoriesWithColors["home"]);
        // showCommandLine was left unset, so it must come back as false, the bool default.
        Assert.False(back.gen.showCommandLine);
    }

    [Fact]
    public void AMissingAtomKeyListStaysMissing()
    {
        // AtomKeys is never assigned, so null must survive the round trip instead of turning into
        // an empty list.
        Assert.Null(RoundTrip(new MsgAtomKeysDeleted()).AtomKeys);
    }

    [Fact]
    public void QuickTagRequestCarriesEveryGeneric()
    {
        var back = RoundTrip(new INeedToTagGenericsWithTabblesQuickTagDialog
        {
            gens = new List<Generic> { new Generic { name = "a", commandLine = "1" }, new Generic { name = "b", commandLine = "2" } }
        });
        // The comparison also checks order, so the list must come back as a, then b.
        Assert.Equal(new[] { "a", "b" }, back.gens.Select(g => g.name));
    }
}
