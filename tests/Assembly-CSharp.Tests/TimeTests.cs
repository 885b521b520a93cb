/*
 * Checks time-driven state on DataSet: history time and the sport points earned under switch 326,
 * day counting with its daily cloth, and the regen list that holds back regenerating events until
 * a set history time.
 */
using UnityEngine;
using Xunit;

public class TimeTests
{
    [Fact]
    public void HistoryTimeGivesSportPointsUnderSwitch326()
    {
        DataSet ds = Game.Start();
        ds.PlusHistoryTime(100);
        Assert.Equal(100, ds.historyTime);
        Assert.Equal(0, ds.homeOutHistoryTime);

        ds.switchList[326] = true;
        ds.PlusHistoryTime(200);
        // With switch 326 set, adding 200 leaves historyTime at 250 and earns one sport point,
        // shown in infoText and in sportTimesText.
        Assert.Equal(250, ds.historyTime);
        Assert.Equal(1, ds.sportTimes);
        Assert.Equal(0, ds.homeOutHistoryTime);
        Assert.Equal("You earned a sport point.", Host.Shown("infoText"));
        Assert.Equal("1", ds.ui.sportTimesText.text);
        ds.PlusHistoryTime(100);
        Assert.Equal(66, ds.GetSportTimePercent());

        Object.Destroy(GameObject.Find("infoText"));
        ds.eo.eventOperating = true;
        // During an event the next point is earned without a notice, and homeOutHistoryTime
        // becomes 25.
        ds.PlusHistoryTime(75);
        Assert.Equal(2, ds.sportTimes);
        Assert.Equal(25, ds.homeOutHistoryTime);
        Assert.Null(Host.Shown("infoText"));
    }

    [Fact]
    public void DaysUpdateTextsAndAddClothUpTo30()
    {
        DataSet ds = Game.Start();
        ds.AddDays(2);
        Assert.Equal(2, ds.days);
        Assert.Equal("2 days have passed.", Host.Shown("infoText"));
        Assert.Equal("Day 2", ds.ui.dayText.text);
        // Each passing day adds one cloth, capped at 30, so 29 plus three days stops at 30 and a
        // further day changes nothing.
        Assert.Equal("cloth+2", ds.myItemList[0]);
        ds.myItemList[0] = "cloth+29";
        ds.AddDays(3);
        Assert.Equal("cloth+30", ds.myItemList[0]);
        ds.AddDays(1);
        Assert.Equal("cloth+30", ds.myItemList[0]);
    }

    [Fact]
    public void RegeneratingEventsWaitThenExpire()
    {
        DataSet ds = Game.Start();
        GameObject herb = new GameObject("herb");
        herb.AddComponent<EventLoader>().eventName = "herb";
        herb.transform.position = new Vector3(1.234f, 0f, 0f);
        ds.historyTime = 10;
        ds.AddRegenList(herb, 100);
        // The entry joins the event name, the x position scaled by 100 (1.234 gives 123) and the
        // expiry time, historyTime plus delay (10 + 100 = 110). CheckRegenList returns 110 while
        // waiting, then returns 0 and drops the entry once historyTime reaches it.
        Assert.Equal("herb123+110", ds.regenList[0]);
        Assert.Equal(110f, ds.CheckRegenList(herb));
        ds.historyTime = 110;
        Assert.Equal(0f, ds.CheckRegenList(herb));
        Assert.Empty(ds.regenList);
    }
}
