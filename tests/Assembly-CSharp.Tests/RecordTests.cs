/*
 * Checks the records DataSet keeps for progress. Friends, cleared events and illustrations go into
 * PlayerPrefs strings, dolls into a counted list with achievement reports, and enemies into a list
 * that shows a notice when a new one is added.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RecordTests
{
    [Fact]
    public void FriendsEventsAndIllustrationsAreKeptInPlayerPrefs()
    {
        DataSet ds = Game.Start();
        PlayerPrefs.SetString("friend", "none");
        ds.AddFriend("lala");
        ds.AddFriend("boar");
        ds.AddFriend("la");
        // A stored "none" leaves no leading comma. In each group the third call adds nothing: "la"
        // and "23" already occur inside the stored text, and "a" is already listed.
        Assert.Equal("lala,boar", PlayerPrefs.GetString("friend"));
        ds.AddClearEventNum("12");
        ds.AddClearEventNum("34");
        ds.AddClearEventNum("23");
        Assert.Equal("1234", PlayerPrefs.GetString("eventNum"));
        ds.AddIllustList("a");
        ds.AddIllustList("b");
        ds.AddIllustList("a");
        Assert.Equal("a,b", PlayerPrefs.GetString("illust"));
    }

    [Fact]
    public void DollsPostTheirAchievements()
    {
        DataSet ds = Game.Start();
        ds.AddDoll("boar");
        ds.AddDoll("unknown");
        ds.CheckBahendaAchievement();
        // Each new doll gets a "+1" count, and the achievement check then reports three IDs in
        // this order, each at 100.
        Assert.Equal(new[] { "boar+1", "unknown+1" }, ds.dollList);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_0", "ACHIEVEMENT_ID_10" }, Social.reported.ConvertAll(r => r.Key));
        Assert.All(Social.reported, r => Assert.Equal(100.0, r.Value));
    }

    [Fact]
    public void NewEnemiesAreAddedOnceWithANotice()
    {
        DataSet ds = Game.Start();
        ds.AddEnemyInfo("slime");
        Assert.Equal("A new enemy was added to the records.", Host.Shown("newContentsText"));
        Assert.NotNull(GameObject.Find("newContentsText").transform.Find("icon_enemy"));
        Engine.Run(3.1f);
        // The notice is gone after 3.1 s, and adding the same enemy again shows no notice and
        // keeps a single list entry.
        ds.AddEnemyInfo("slime");
        Assert.Null(GameObject.Find("newContentsText"));
        Assert.Equal(new List<string> { "slime" }, ds.enemyListForInfo);
    }
}
