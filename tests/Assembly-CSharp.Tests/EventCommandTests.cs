/*
 * Each test starts a fresh game and sends commands to the DataSet's own GameObject by method name.
 * Each command takes at most one string argument, which may pack several values separated by
 * commas. The test then checks the fields that the command changed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EventCommandTests
{
    [Fact]
    public void CommandsSentByNameChangeTheState()
    {
        DataSet ds = Game.Start();
        GameObject system = ds.gameObject;
        system.SendMessage("NoMagic");
        Assert.True(ds.noMagic);
        system.SendMessage("YesMagic");
        Assert.False(ds.noMagic);
        system.SendMessage("AddWarpList", "Spring_Mari");
        // Sending the same warp name twice keeps a single entry.
        system.SendMessage("AddWarpList", "Spring_Mari");
        Assert.Equal(new[] { "Spring_Mari" }, ds.warpList);
        ds.myItemList.Add("cloth+3");
        // The argument packs id and count; three cloths less two leave one, and that one is
        // written bare, without "+1".
        system.SendMessage("RemoveItem", "cloth,2");
        Assert.Equal(new[] { "cloth" }, ds.myItemList);
        system.SendMessage("ChangeAiruddyObjName", "airuddy_1");
        Assert.Equal("airuddy_1", ds.airuddyObjName);
        Assert.Equal("airuddy_1", PlayerPrefs.GetString("friend"));
        // The comma in the argument becomes a colon in the stored entry, which lands at index 1.
        system.SendMessage("SetBGM_eo", "WitchHouse,BGM_wind");
        Assert.Equal("WitchHouse:BGM_wind", ds.listBGM[1]);
        system.SendMessage("PlusAcientDragonKingAttackCount");
        Assert.Equal(1, ds.acientDragonKingAttackCount);
        ds.dollList = new List<string> { "vernic+1", "boar+1" };
        // Only the vernic entry is renamed; its count and the other doll stay as they were.
        system.SendMessage("UpgradeVernic");
        Assert.Equal(new[] { "vernic2+1", "boar+1" }, ds.dollList);
        ds.eo.eventOperating = true;
        system.SendMessage("ReadyForTitle");
        Assert.True(ds.titleMode);
        Assert.False(ds.eo.eventOperating);
    }

    [Fact]
    public void MakingListTakesAListOneOrReplacesTheSoulStone()
    {
        DataSet ds = Game.Start();
        GameObject system = ds.gameObject;
        system.SendMessage("AddMakingList", "holyLeaf,wand_3");
        // A second soul stone replaces the first in its place instead of adding an entry, so
        // soulStone6 ends up third.
        system.SendMessage("AddMakingList", "soulStone3");
        system.SendMessage("AddMakingList", "soulStone6");
        system.SendMessage("AddMakingList", "wand_4");
        Assert.Equal(new[] { "holyLeaf", "wand_3", "soulStone6", "wand_4" }, ds.makingList);
    }

    [Fact]
    public void AfterEndingMusicItemsAndGoal()
    {
        DataSet ds = Game.Start();
        ds.questList.Add("q");
        ds.switchList[170] = true;
        ds.switchList[240] = true;
        ds.gameObject.SendMessage("SetAfterEnding");
        Assert.Empty(ds.questList);
        Assert.Equal(11, ds.listBGM.Length);
        Assert.Equal("Village_Liat:BGM_Liat", ds.listBGM[0]);
        Assert.Equal("Spring_Morell:BGM_Spring", ds.listBGM[4]);
        Assert.Equal("Castle_prison2:BGM_darkCave", ds.listBGM[10]);
        Assert.Equal(new[] { "airuddy_1", "airuddy_0" }, ds.myItemList);
        Assert.Equal(40L, ds.eileenGoal);
        Assert.True(ds.switchList[445]);
    }
}
