/*
 * Checks party bookkeeping and stat arithmetic on DataSet. It covers adding and removing members
 * by comma-separated names, story switches choosing Adrian's starting stats, the stat getters with
 * their modifiers, and capped HP and MP recovery.
 */
using UnityEngine;
using Xunit;

public class PartyStatsTests
{
    [Fact]
    public void AddsAndRemovesMembersWithEveryStatListInStep()
    {
        DataSet ds = Game.Start();
        new GameObject("adrian");
        new GameObject("lize");
        new GameObject("belita");
        ds.AddParty("adrian");
        // Names are split on commas and appended in order after playerObj, and every stat list
        // gains one entry per member, as the maxHp and actPattern checks show.
        ds.AddParty("lize,belita");
        Assert.Equal(new[] { "playerObj", "adrian", "lize", "belita" }, ds.memberNames);
        Assert.Equal(new long[] { 100L, 65L, 2510L, 355L }, ds.maxHp);
        Assert.Equal("attack,attack,attack2", ds.actPattern[2]);
        ds.RemoveParty("adrian");
        ds.RemoveParty("lize,belita");
        Assert.Equal(new[] { "playerObj" }, ds.memberNames);
        Assert.Single(ds.members);
        // Removing the same names returns members, all eight stat lists and actPattern to the
        // single playerObj entry.
        foreach (System.Collections.Generic.List<long> list in new[] { ds.hp, ds.maxHp, ds.mp, ds.maxMp, ds.sp, ds.str, ds.agt, ds.def })
        {
            Assert.Single(list);
        }
        Assert.Single(ds.actPattern);
    }

    [Theory]
    [InlineData(126, 70L)]
    [InlineData(204, 630L)]
    [InlineData(240, 897L)]
    public void AdrianStatsFollowStorySwitches(int switchNum, long hp)
    {
        DataSet ds = Game.Start();
        new GameObject("adrian");
        ds.switchList[switchNum] = true;
        ds.AddParty("adrian");
        Assert.Equal(hp, ds.hp[1]);
    }

    [Fact]
    public void StatFormulas()
    {
        DataSet ds = Game.Start();
        Assert.Equal(40L, ds.GetSP());
        Assert.Equal(60L, ds.GetSTR());
        Assert.Equal(20L, ds.GetAgt(0));
        Assert.Equal(10L, ds.GetDef());
        Assert.Equal(41L, ds.GetAverage());
        Assert.Equal(18L, ds.GetAttackHP(4));
        // GetAttackHP gives 0 at level 1, and GetMagicSwordMP gives 50 for both 3 and 5.
        Assert.Equal(0L, ds.GetAttackHP(1));
        Assert.Equal(50L, ds.GetMagicSwordMP(3));
        Assert.Equal(50L, ds.GetMagicSwordMP(5));
        Assert.Equal(10.5f, ds.GetWalkSpeed());
        ds.attackCount = 10;
        // Ten attacks raise STR from 60 to 63. A wolfPlusStrRate of 2 then doubles it to 126, and
        // the defence rate does not affect it. A weapon effect of -0.5 gives 63 × 0.5 = 31.5, kept
        // as 31.
        Assert.Equal(63L, ds.GetSTR());
        ds.wolfPlusDefRate = 3f;
        ds.wolfPlusStrRate = 2f;
        Assert.Equal(126L, ds.GetSTR());
        ds.wolfPlusStrRate = 1f;
        ds.strEffect_weapon = -0.5f;
        Assert.Equal(31L, ds.GetSTR());
    }

    [Fact]
    public void RecoveryIsCappedAndTheFirePendantDoublesAtLowHp()
    {
        DataSet ds = Game.Start();
        ds.hp[0] = 30L;
        ds.firePendant = true;
        // At 30 of 100 HP the fire pendant doubles SP from 40 to 80; after healing to 31 it is
        // back to 40.
        Assert.Equal(80L, ds.GetSP());
        ds.RecoverHP(0, 1L);
        Assert.Equal(40L, ds.GetSP());
        // Recovery stops at the maximum: HP at maxHp 100 and MP at 50.
        ds.RecoverHP(0, 500L);
        Assert.Equal(100L, ds.hp[0]);
        ds.mp[0] = 0L;
        ds.RecoverMP(0, 20L);
        Assert.Equal(20L, ds.mp[0]);
        ds.RecoverMP(0, 500L);
        Assert.Equal(50L, ds.mp[0]);
    }
}
