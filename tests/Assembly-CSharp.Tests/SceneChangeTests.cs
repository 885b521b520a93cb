/*
 * Checks ChangeScene, ReloadScene and the GoToRoot message. A scene change stores the target in
 * nowSceneName, makes LoadingScene active and resets home, event and panel state, while the
 * DataSet itself survives.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneChangeTests
{
    [Fact]
    public void ChangeSceneStoresTheTargetAndOpensTheLoadingScene()
    {
        DataSet ds = Game.Start();
        // In a fresh game CheckMap is true for Village_Liat and false for Spring_Mari.
        Assert.True(ds.CheckMap("Village_Liat"));
        Assert.False(ds.CheckMap("Spring_Mari"));
        ds.nowHome = true;
        ds.eo.eventOperating = true;
        ds.ui.panelList.Add(new GameObject("panel"));
        ds.ChangeScene("Spring_Levgato");
        Assert.Equal("Spring_Levgato", ds.nowSceneName);
        Assert.Equal("LoadingScene", ds.GetNowSceneName());
        Assert.False(ds.nowHome);
        Assert.False(ds.eo.eventOperating);
        Assert.Empty(ds.ui.panelList);
        Assert.True(ds);
        Assert.Null(GameObject.Find("Canvas"));

        ds.gameObject.SendMessage("GoToRoot");
        // GoToRoot picks a suffix by map: Spring_Levgato becomes Spring_Levgato_inner and
        // Village_Liat becomes Village_Liat_under, with start point warpCircle_root at 180
        // degrees.
        Assert.Equal("Spring_Levgato_inner", ds.nowSceneName);
        Assert.Equal("warpCircle_root", ds.startPointName);
        Assert.Equal(180f, ds.startAngle);
        ds.nowSceneName = "Village_Liat";
        ds.gameObject.SendMessage("GoToRoot");
        Assert.Equal("Village_Liat_under", ds.nowSceneName);
    }

    [Fact]
    public void ChangeSceneWithAStartPointAndReload()
    {
        DataSet ds = Game.Start(null, "WitchHouse");
        // Called from WitchHouse with a start point and angle, the change activates Spring_Mari
        // directly and records both values. ReloadScene then goes through LoadingScene with
        // nowSceneName as WitchHouse and clears nowHome.
        ds.ChangeScene("Spring_Mari", "gate", 90f);
        Assert.Equal("Spring_Mari", SceneManager.GetActiveScene().name);
        Assert.Equal("gate", ds.startPointName);
        Assert.Equal(90f, ds.startAngle);
        Assert.Null(ds.ui.nowPanel);
        Assert.True(ds.nowHome);
        ds.ReloadScene();
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
        Assert.Equal("WitchHouse", ds.nowSceneName);
        Assert.False(ds.nowHome);
    }
}
