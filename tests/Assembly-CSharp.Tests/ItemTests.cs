/*
 * Checks how DataSet keeps items as "id+count" strings in myItemList, how adding, counting and
 * removing change them, and which texts it builds for an item.
 */
using Xunit;

public class ItemTests
{
    [Fact]
    public void AddsStacksCountsAndRemovesItems()
    {
        DataSet ds = Game.Start();
        ds.AddItem("cloth", 1);
        ds.AddItem("waterLeaf2", 3);
        // A new id goes to the front, so waterLeaf2 comes before cloth, and gold adds to ds.gold
        // rather than to the list.
        ds.AddItem("cloth", 2);
        ds.AddItem("gold", 50);
        Assert.Equal(new[] { "waterLeaf2+3", "cloth+3" }, ds.myItemList);
        Assert.Equal(50, ds.gold);
        Assert.Equal(3, ds.CountItem("cloth"));
        Assert.True(ds.CheckItem("cloth", 3));
        Assert.False(ds.CheckItem("cloth", 4));
        // RemoveItem gives what is left, 3 − 2 = 1, and a single remaining item is written bare.
        Assert.Equal(1, ds.RemoveItem("cloth", 2));
        Assert.Equal("cloth", ds.myItemList[1]);
        Assert.Equal(5, ds.GetItemNumByID("waterLeaf2"));
        Assert.Equal("waterLeaf", ds.GetItemImageNameByID("waterLeaf2"));
    }

    [Fact]
    public void BareEntriesCountAsOneAndSpellsCountOnce()
    {
        DataSet ds = Game.Start();
        ds.myItemList.Add("tentWhite");
        Assert.True(ds.CheckItem("tentWhite", 1));
        Assert.False(ds.CheckItem("tentWhite", 2));
        Assert.Equal(1, ds.CountItem("tentWhite"));
        ds.AddItem("tentWhite", 2);
        Assert.Equal("tentWhite+3", ds.myItemList[0]);
        ds.AddMagic("m#innc4ice", 2);
        Assert.Equal(1, ds.CountItem("m#innc4ice"));
        Assert.Equal(0, ds.CountItem("m#innc5fire"));
        // Asking for more than is held gives the shortfall as a negative, 3 − 5 = −2, and drops
        // the entry; an id no longer held then gives −1, as 0 − 1.
        Assert.Equal(-2, ds.RemoveItem("tentWhite", 5));
        Assert.Empty(ds.myItemList);
        Assert.Equal(-1, ds.RemoveItem("tentWhite", 1));
    }

    [Fact]
    public void ExplanationsShowPowerBorrowedTextNameAndAreas()
    {
        DataSet ds = Game.Start();
        Assert.Equal("Defence +15 in the next battle.", ds.GetItemExplain(ds.GetItemNumByID("portion_def")));
        Assert.Equal("Recovers 25% of HP.", ds.GetItemExplain("portion_red"));
        Assert.Equal("Recovers 50% of HP.", ds.GetItemExplain("portion_brown"));
        Assert.Equal(ds.GetItemExplain(0), ds.GetItemExplain("unknown"));
        Assert.Equal("Red Potion\n\nRecovers 25% of HP.", ds.GetItemExplainWithName("portion_red"));
        // Item 5 is waterLeaf2, as the first test shows. Its text is followed by a blank line,
        // "Found in:" and one area per line, while an item with no areas gets its text alone.
        Assert.Equal("A wet leaf used in making.\n\nFound in:\nLiat Village\nMari Spring", ds.GetItemExplainWithArea(5));
        Assert.Equal("SP +5.", ds.GetItemExplainWithArea(ds.GetItemNumByID("smallSpStone")));
    }
}
