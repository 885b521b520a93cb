/*
 * Checks DataSet's text-table lookups by number and by key. Results include item names filled in,
 * "\n" sequences turned into line breaks, and an empty string for info entry 5.
 */
using Xunit;

public class TextTableTests
{
    [Fact]
    public void LooksUpInfoTalkNameAndStoryTextsWithItemNamesAndNewLines()
    {
        DataSet ds = Game.Start();
        Assert.Equal("Quit the game?", ds.GetInfoText(627));
        // Entry 1 comes back with the item name Cloth already inserted.
        Assert.Equal("You got Cloth.", ds.GetInfoText(1));
        Assert.Equal("\nHits #num targets.", ds.GetInfoText(565));
        Assert.Equal(string.Empty, ds.GetInfoText(5));
        Assert.Equal("Take this Cloth with you.\nIt is cold outside.", ds.GetTalkText(2));
        Assert.Equal("Liat Village", ds.GetName("Village_Liat"));
        Assert.Equal("The Witch Wakes", ds.GetStoryText_title(1));
        Assert.Equal("The Witch Wakes\n\nnA witch wakes in her house in the woods.\nShe makes a doll.", ds.GetStoryText(1));
    }

    [Fact]
    public void Text206TakesText222InPlaceOfStory()
    {
        DataSet ds = Game.Start();
        // Info entry 206 yields the diary question.
        Assert.Equal("Write your story in the diary?", ds.GetInfoText(206));
    }
}
