/*
 * Exercises DataSet's startup. Awake reads the language options, caps the screen size, fills
 * lookup tables and keeps a single SystemManager across map loads, with Title replacing it. Scene
 * setup then spawns the player, party followers, camera, minimap and map texts, starts the map
 * music and autosaves. Arriving by warp or on a riding doll, and the Escape quit prompt, are
 * covered last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void AwakeReadsOptionsCapsScreenSetsTablesAndKeepsOneSystemManager()
    {
        Host.StartEngine();
        // The options are written before the first scene loads so that Awake sees them and picks
        // the English font.
        PlayerPrefs.SetInt("multiLanguage", 1);
        PlayerPrefs.SetString("languageOption", "en");
        Screen.SetResolution(2560, 1440, true);
        DataSet ds = Host.LoadScene(Host.DefaultScene, null);
        Assert.True(ds.multiLanguage);
        Assert.Equal("en", ds.language);
        Assert.Same(Resources.Load("basicFont_en"), ds.basicFont);
        // A 2560×1440 request is brought down to 1920×1080.
        Assert.Equal(1920, Screen.width);
        Assert.Equal(1080, Screen.height);
        // Tables are ready after Awake: attackLevelHp[7] is 700, and itemMakingList1 holds 25
        // names ending with "magricBlade".
        Assert.Equal(700, ds.attackLevelHp[7]);
        Assert.Equal(25, ds.itemMakingList1.Count);
        Assert.Equal("magricBlade", ds.itemMakingList1[24]);
        Engine.Run(0.5f);

        DataSet next = Host.LoadScene("Spring_Mari", null);
        // Loading another map returns the same DataSet and leaves no "trash" object behind.
        Assert.Same(ds, next);
        Assert.Null(GameObject.Find("trash"));

        System.Xml.XmlDocument texts = ds.dc_infoText;
        DataSet title = Host.LoadScene("Title", null);
        // The Title scene yields a new SystemManager and destroys the old one, yet the already
        // loaded XML text table is reused by reference.
        Assert.NotSame(ds, title);
        Assert.False(ds);
        Assert.Same(texts, title.dc_infoText);
        Assert.Equal("SystemManager", title.name);
        PlayerPrefs.DeleteAll();
        Engine.Run(0.5f);
        // With PlayerPrefs cleared, half a second on Title spawns no player and writes no
        // slot-1000 autosave, but Escape still opens the quit question.
        Assert.Null(title.playerObj);
        Assert.Null(GameObject.Find("playerObj"));
        Assert.False(PlayerPrefs.HasKey("diary_1000"));
        Input.ReleaseKey(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.Equal("Quit the game?", Host.Shown("questionPanel"));
    }

    [Fact]
    public void SetSceneSpawnsPlayerWithItsPartsFollowersMusicAndAutosave()
    {
        // The setup hook puts adrian into memberNames before the scene is prepared, so a follower
        // is spawned next to the player.
        DataSet ds = Game.Start(delegate (DataSet d) { d.memberNames = new List<string> { "playerObj", "adrian" }; });
        GameObject player = ds.playerObj;
        // The default start is (10, 0, 20) facing -z. The follower stands 3 units behind at z =
        // 23.
        Assert.Equal(new Vector3(10f, 0f, 20f), player.transform.position);
        Assert.Equal(new Vector3(0f, 0f, -1f), player.transform.forward);
        // The head object doubles as the attack point, has no failureObj child, and the
        // NavMeshAgent speed matches GetWalkSpeed's 10.5.
        Assert.Same(player.GetComponent<Player>().head, player.GetComponent<Obj_basic>().attackPoint);
        Assert.Null(player.transform.Find("head").Find("failureObj"));
        Assert.Equal(10.5f, player.GetComponent<NavMeshAgent>().speed);
        Assert.NotNull(player.transform.Find("eventChecker"));
        Assert.Equal(new[] { "playerObj", "adrian" }, ds.members.ConvertAll(m => m.name));
        Assert.Equal(new Vector3(10f, 0f, 23f), ds.members[1].transform.position);
        Assert.True(GameObject.Find("miniMap"));
        // The camera sits at the player position offset by cameraBasicPosition.
        Assert.Equal(player.transform.position + ds.cameraBasicPosition, GameObject.Find("mainCamera").transform.position);
        Assert.Equal("Day 0", ds.ui.dayText.text);
        Assert.Equal("Liat Village", ds.ui.mapNameText.text);
        AudioSource bgm = ds.transform.Find("BGM").GetComponent<AudioSource>();
        Assert.True(bgm.isPlaying);
        Assert.Equal("BGM_Liat", bgm.clip.name);
        // The autosave record begins with these four fields, and the current map is added to
        // areaList.
        Assert.StartsWith("0|1|0|Village_Liat|", PlayerPrefs.GetString("diary_1000"));
        Assert.Contains("Village_Liat", ds.areaList);
    }

    [Fact]
    public void WarpRidingDollAndTheWalkHome()
    {
        // Arriving by warp while riding attaches the doll under the player and plays afterWarp. It
        // also plays warpSound once, creates warpEffect2 and clears warped.
        DataSet ds = Game.Start(delegate (DataSet d) { d.ridingMode = true; d.ridingDollName = "boar"; d.warped = true; });
        Assert.NotNull(ds.playerObj.transform.Find("boar"));
        Assert.True(ds.playerObj.GetComponent<Animation>().IsPlaying("afterWarp"));
        Assert.Equal("warpSound", ds.GetComponent<AudioSource>().oneShots[0].name);
        Assert.True(GameObject.Find("warpEffect2"));
        Assert.False(ds.warped);

        // At WitchHouse with switch 46 set, the rider starts between z 21 and 39 and runs to (10,
        // 0, 20) within two seconds. There it idles, dismounts and sets nowHome, and the home
        // scene has no day text or minimap.
        DataSet home = Game.Start(delegate (DataSet d) { d.ridingMode = true; d.ridingDollName = "boar"; d.switchList[46] = true; }, "WitchHouse");
        Assert.True(home.playerObj.GetComponent<Animation>().IsPlaying("run_step"));
        Assert.InRange(home.playerObj.transform.position.z, 21f, 39f);
        Engine.Run(2f);
        Assert.Equal(new Vector3(10f, 0f, 20f), home.playerObj.transform.position);
        Assert.True(home.playerObj.GetComponent<Animation>().IsPlaying("idle"));
        Assert.True(home.nowHome);
        Assert.False(home.ridingMode);
        Assert.Null(home.playerObj.transform.Find("boar"));
        Assert.Null(home.ui.dayText);
        Assert.Null(GameObject.Find("miniMap"));
    }

    [Fact]
    public void EscapeAsksToQuitNoClosesAndYesQuits()
    {
        DataSet ds = Game.Start();
        // Escape is ignored while an event runs. Otherwise it opens the question: No closes the
        // panel without quitting, and Yes quits and clears nowPanel.
        ds.eo.eventOperating = true;
        Input.ReleaseKey(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.Empty(ds.ui.panelList);

        ds.eo.eventOperating = false;
        Input.ReleaseKey(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.Equal("Quit the game?", Host.Shown("questionPanel"));
        ds.ui.AnswerQuestion(false);
        Assert.Empty(ds.ui.panelList);
        Assert.False(Application.hasQuit);

        Input.ReleaseKey(KeyCode.Escape);
        Engine.Run(0.1f);
        ds.ui.AnswerQuestion(true);
        Assert.True(Application.hasQuit);
        Assert.Null(ds.ui.nowPanel);
    }
}
