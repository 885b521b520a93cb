/*
 * Checks how DataSet keeps spells as numbered copies in magicList, works out power and MP cost for
 * a slot of three comma-separated spells, and builds spell names and texts. Power and cost come
 * from the game's data, so the expected numbers are fixed results and are not derived in the test.
 */
using Xunit;

public class MagicTests
{
    [Fact]
    public void NumbersCopiesAndGivesSlotPowerCostAndElementToBattle()
    {
        DataSet ds = Game.Start();
        ds.magicList.Add("m#innc5fire+0");
        ds.magicList.Add("m#innc5fire+1");
        // New copies continue from the highest number held: with +0 and +1 present, two more
        // become +2 and +3.
        ds.AddMagic("m#innc5fire", 2);
        Assert.Equal(new[] { "m#innc5fire+0", "m#innc5fire+1", "m#innc5fire+2", "m#innc5fire+3" }, ds.magicList);
        Assert.Equal(4, ds.GetMagicNum("m#innc5fire+3"));
        Assert.Equal(-1, ds.GetMagicNum("m#none"));

        ds.bs.battleStart = true;
        ds.magicSlot[0] = "m#innc5fire+3,m#midc4double+0,m#outc4save+0";
        // With a battle started, the power is also kept as the last damage, and fire, the slot's
        // spell element, as the last element.
        Assert.Equal(247L, ds.GetMagicPower(0));
        Assert.Equal(41L, ds.GetNeedMP(0));
        Assert.Equal("fire", ds.bs.lastMagicProp);
        Assert.Equal(247L, ds.bs.lastMagicDamage_sub);
    }

    [Fact]
    public void SlotsScalePowerAndCostAndSpellsKeepTheirRules()
    {
        DataSet ds = Game.Start();
        ds.magicSlot = new string[] { ",,", "m#innc4ice+0,,", "m#innc4ice+1,," };
        Assert.Equal(94L, ds.GetMagicPower(1));
        Assert.Equal(18L, ds.GetNeedMP(1));
        Assert.Equal("ice", ds.bs.lastMagicProp);
        // The +1 copy of the same spell in slot 2 gives less power and cost than the +0 copy in
        // slot 1.
        Assert.Equal(90L, ds.GetMagicPower(2));
        Assert.Equal(17L, ds.GetNeedMP(2));
        // Index 4 is none of the three magicSlot entries; its results change once centerSlot is
        // set.
        Assert.Equal(40L, ds.GetMagicPower(4));

        ds.centerSlot = new string[] { "m#innc5thunder+0", "m#midc5double+0", "" };
        ds.thunderMagicMpRate = 2f;
        Assert.Equal(420L, ds.GetMagicPower(4));
        Assert.Equal(50L, ds.GetNeedMP(4));
        Assert.Equal("thunder", ds.bs.lastMagicProp);

        ds.bs.battleStart = true;
        ds.bs.lastMagicDamage_sub = 1L;
        ds.magicSlot[2] = "m#innc1recover+0,,";
        Assert.Equal(50L, ds.GetMagicPower(2));
        // A recovery spell leaves the last damage as it was.
        Assert.Equal(1L, ds.bs.lastMagicDamage_sub);
        ds.magicSlot[0] = "m#innc7normal+0,,";
        Assert.Equal(732L, ds.GetMagicPower(0));
        Assert.Equal(132L, ds.bs.lastMagicDamage_sub);
    }

    [Fact]
    public void NamesAndExplanations()
    {
        DataSet ds = Game.Start();
        Assert.Equal("Ice Needle", ds.GetMagicName("m#innc4ice"));
        Assert.Equal("Fire damage.\nHits 3 targets.", ds.GetMagicExplain(4));
        Assert.Equal("Fire damage to all.", ds.GetMagicExplain(11));
        Assert.Equal("Recovers more HP.", ds.GetMagicExplain(7));
        Assert.Equal("Ice damage.\nHits 2 targets.\n\nDamage: 60 + 75% of SP\nMP cost: 20", ds.GetMagicFullExplain("m#innc4ice"));
        Assert.Equal("Recovers HP.\n\nPower: 30 + 50% of SP\nMP cost: 10", ds.GetMagicFullExplain("m#innc1recover"));
        Assert.Equal("Lowers the MP cost.\n\nEffect: Saves 25% of MP", ds.GetMagicFullExplain("m#outc4save"));
        Assert.Equal("Raises the power.\n\nEffect: Power 150%", ds.GetMagicFullExplain("m#midc4double"));
        Assert.Equal("Spends all for one blow.\n\nPower: 300% of SP and four times HP and MP\nMP cost: 200 MP", ds.GetMagicFullExplain("m#innc7normal"));
    }
}
