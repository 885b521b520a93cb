/*
 * Round-trips game state through "diary_N" PlayerPrefs records. GetNowData builds a '|' separated
 * string, AutoSave stores it under slot 1000, and LoadData(n) parses slot n back into the DataSet.
 * Records with fewer fields also load, and loading can repair story and music lists depending on
 * switches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
    /// <summary>
    /// Sets values that differ from a fresh game in items, magic, quests, switches and tutorial
    /// state, so any field dropped by saving or loading shows up.
    /// </summary>
    private static DataSet Played()
    {
        DataSet ds = Game.Start();
        ds.AddItem("cloth", 3);
        ds.AddMagic("m#innc4ice", 2);
        ds.magicSlot[0] = "m#innc4ice+0,m#midc4double+0,";
        ds.soul = 2.5f;
        ds.gold = 120;
        ds.simpleQuestInt = new int[] { 3, 4 };
        ds.simpleQuestID = new string[] { "q1", "q2" };
        ds.switchList[12] = true;
        ds.homeOutHistoryTime = 40;
        ds.tutoWindowList.Add("move");
        ds.eileenGoal = 9000L;
        return ds;
    }

    [Fact]
    public void AutosaveWritesARecordThatLoadsBackToTheSameState()
    {
        DataSet ds = SaveLoadTests.Played();
        ds.AutoSave();
        string record = PlayerPrefs.GetString("diary_1000");
        // A full record has 88 fields, and autosaving also creates the autoSaveIcon object.
        Assert.Equal(88, record.Split('|').Length);
        Assert.True(GameObject.Find("autoSaveIcon"));

        ds.myItemList.Clear();
        ds.magicList.Clear();
        ds.magicSlot = new string[] { ",,", ",,", ",," };
        ds.simpleQuestInt = new int[0];
        ds.switchList[12] = false;
        ds.gold = 0;
        ds.LoadData(1000);
        // After the fields are wiped, loading slot 1000 rebuilds a record identical to the one
        // saved.
        Assert.Equal(record, ds.GetNowData());
        Assert.Equal(new[] { "cloth+3" }, ds.myItemList);
        Assert.Equal(new[] { 3, 4 }, ds.simpleQuestInt);
        Assert.Equal("m#innc4ice+0,m#midc4double+0,", ds.magicSlot[0]);
    }

    [Fact]
    public void ShorterRecordsLoadAndKeepWhatTheyLack()
    {
        DataSet ds = SaveLoadTests.Played();
        string[] fields = ds.GetNowData().Split('|');
        ds.homeOutHistoryTime = 7;
        ds.areaList = new List<string> { "kept" };
        ds.tutoWindowList.Clear();
        ds.gold = 0;
        // An 80-field record still restores gold but leaves homeOutHistoryTime and tutoWindowList
        // as they are. With 82 fields both are restored, and areaList is still not taken from
        // them.
        PlayerPrefs.SetString("diary_1", string.Join("|", fields, 0, 80));
        ds.LoadData(1);
        Assert.Equal(120, ds.gold);
        Assert.Equal(7, ds.homeOutHistoryTime);
        Assert.Empty(ds.tutoWindowList);

        PlayerPrefs.SetString("diary_2", string.Join("|", fields, 0, 82));
        ds.LoadData(2);
        Assert.Equal(40, ds.homeOutHistoryTime);
        Assert.Equal(new[] { "move" }, ds.tutoWindowList);
        Assert.Equal(new[] { "kept" }, ds.areaList);
    }

    [Fact]
    public void SwitchRepairKeepsTheLastStoryEntryAndAddsGalleryMusicOnce()
    {
        DataSet ds = Game.Start();
        ds.switchList[383] = true;
        // With switch 383 set, loading keeps only the last ",149" story entry (here "4,149"),
        // appends House_gallery:BGM_Shubet to listBGM and sets switch 456.
        ds.storyList = new List<string> { "1,149", "2,5", "3,149", "4,149" };
        PlayerPrefs.SetString("diary_3", ds.GetNowData());
        ds.LoadData(3);
        Assert.Equal(new[] { "2,5", "4,149" }, ds.storyList);
        Assert.Equal("House_gallery:BGM_Shubet", ds.listBGM[ds.listBGM.Length - 1]);
        Assert.True(ds.switchList[456]);

        // On the second load, with switch 456 now set, both ",149" entries stay and the gallery
        // entry is not appended again.
        ds.storyList.Add("5,149");
        PlayerPrefs.SetString("diary_4", ds.GetNowData());
        ds.LoadData(4);
        Assert.Equal(2, ds.storyList.FindAll(s => s.Contains(",149")).Count);
        Assert.Single(Array.FindAll(ds.listBGM, b => b.Contains("House_gallery")));
    }
}
