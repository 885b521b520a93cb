// The engine's part of starting the game, as the engine does when it loads a scene: blank
// placeholder assets, the scene's objects, and frames. The game is in src/; stubs/UnityEngine
// stands in for the engine.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game without a window: StartEngine registers placeholder assets, LoadScene builds the
/// scene's objects, and Main then drives frames and prints what the screen, music and save show.
/// </summary>
public static class Host
{
    /// <summary>
    /// Scene loaded when no first argument is given; it is also one of the scene keys in the
    /// listBGM set by LoadScene.
    /// </summary>
    public const string DefaultScene = "Village_Liat";
    /// <summary>
    /// Each name becomes a placeholder under "Character/", the path Player.SetRidingDoll loads
    /// riding dolls from.
    /// </summary>
    private static readonly string[] Characters = { "adrian", "adrian4", "lize", "belita", "louis", "rukas", "eileen", "boar" };
    private static readonly string[] Clips = { "BGM_Liat", "BGM_AiruddyHouse", "BGM_Spring", "BGM_sad2", "BGM_sad2Loop", "warpSound", "attack_1" };

    public static void Main(string[] args)
    {
        Host.StartEngine();
        // The delegate runs inside LoadScene before SystemManager is activated; with args
        // "Village_Liat adrian lize" it adds playerObj, adrian and lize to memberNames, and with
        // one argument it adds nothing.
        DataSet ds = Host.LoadScene(args.Length > 0 ? args[0] : Host.DefaultScene, delegate (DataSet scene)
        {
            if (args.Length > 1)
            {
                scene.memberNames.Add("playerObj");
                scene.memberNames.AddRange(args[1..]);
            }
        });
        // With FrameTime 1/30 the loop runs while t < 1 - 1/60, so 30 frames; Start on each
        // behaviour, SceneStarter included, runs in the first of them.
        Engine.Run(1f);
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        // Title scenes skip the play output, since LoadScene sets titleMode only for "Title".
        if (!ds.titleMode)
        {
            Console.WriteLine("map name: " + (Host.Shown("mapNamePanel") ?? "(none)"));
            Console.WriteLine("day: " + (ds.ui.dayText ? ds.ui.dayText.text : "(home)") + ", sport times: " + (ds.ui.sportTimesText ? ds.ui.sportTimesText.text : "(home)"));
            Console.WriteLine("info: " + (Host.Shown("infoText") ?? "(none)") + ", notice: " + (Host.Shown("newContentsText") ?? "(none)") + ", autosave notice: " + (GameObject.Find("autoSaveIcon") ? "shown" : "(none)"));
        }
        AudioSource bgm = ds.transform.Find("BGM").GetComponent<AudioSource>();
        // isPlaying also turns false once a non-looping clip's length has passed; BGM clips are 30
        // s long, so any BGM started during the first second still counts here.
        Console.WriteLine("music: " + (bgm.isPlaying ? bgm.clip.name : "(none)"));
        if (!ds.titleMode)
        {
            Console.WriteLine("player at " + ds.playerObj.transform.position + ", camera at " + GameObject.Find("mainCamera").transform.position);
            List<string> members = ds.members.ConvertAll(delegate (GameObject m) { return m.name + " " + m.transform.position; });
            Console.WriteLine("members: " + string.Join(", ", members));
            // Reset clears preferences, so this slot holds only what this run saved; the count is
            // the number of '|'-separated fields.
            Console.WriteLine("autosave slot 1000: " + PlayerPrefs.GetString("diary_1000").Split('|').Length + " fields");
        }
        Input.ReleaseKey(KeyCode.Escape);
        // 0.1 s is 3 frames: t takes 0, 1/30 and 2/30, all below 0.1 - 1/60.
        Engine.Run(0.1f);
        Console.WriteLine("Escape: " + (Host.Shown("questionPanel") ?? "(none)") + " (yes)");
        // Closes the top question panel and, with yes, sends the stored method to its target.
        ds.ui.AnswerQuestion(true);
        Engine.Run(0.1f);
        // Run also stops early once hasQuit is set, so quitting ends the remaining frames.
        Console.WriteLine(Application.hasQuit ? "the game quit" : "the game is still running");
    }

    /// <summary>
    /// A new process with the placeholder assets that scene set-up loads.
    /// </summary>
    public static void StartEngine()
    {
        // Starts from nothing: objects, preferences, assets, timers, reports and time are all
        // cleared, so every asset must be added after this call.
        Engine.Reset();
        // Player.SetStart looks up a child named "head", so the player asset needs one.
        GameObject player = Host.Placeholder("airuddy_0", "body", "hair", "head");
        // Without an Animation component, Player.Animate does nothing.
        player.AddComponent<Animation>();
        new GameObject("failureObj").transform.SetParent(player.transform.Find("head"));
        Resources.Add("Character/airuddy_0", player);
        foreach (string character in Host.Characters)
        {
            Resources.Add("Character/" + character, Host.Placeholder(character));
        }
        Resources.Add("Map/miniMap", Host.Placeholder("miniMap"));
        Resources.Add("Map/miniMapCamera", Host.Placeholder("miniMapCamera", "icon"));
        GameObject mainCamera = Host.Placeholder("mainCamera", "camera");
        mainCamera.transform.Find("camera").gameObject.AddComponent<Camera>();
        Resources.Add("Map/mainCamera", mainCamera);
        Resources.Add("eventChecker", Host.Placeholder("eventChecker"));
        Resources.Add("Effect/warpEffect2", Host.Placeholder("warpEffect2"));
        Resources.Add("basicFont_en", new Font());
        foreach (string clip in Host.Clips)
        {
            AudioClip audioClip = new AudioClip();
            // BGM clips last 30 s and the rest 0.5 s, which is how long a non-looping play counts
            // as playing (15 frames).
            audioClip.length = clip.StartsWith("BGM") ? 30f : 0.5f;
            Resources.Add("Sounds/" + clip, audioClip);
        }
    }

    /// <summary>
    /// Loads the scene and builds its objects; sceneValues sets what the scene gives DataSet before
    /// it wakes. Returns the DataSet kept on "SystemManager".
    /// </summary>
    public static DataSet LoadScene(string sceneName, Action<DataSet> sceneValues)
    {
        SceneManager.LoadScene(sceneName);
        GameObject system = new GameObject("SystemManager");
        // Kept inactive while its lists are filled, so the frame loop, which takes components only
        // from active objects, sees it with all values in place once it is activated below.
        system.SetActive(false);
        DataSet dataSet = system.AddComponent<DataSet>();
        system.AddComponent<UIOperator>();
        system.AddComponent<EventOperator>();
        system.AddComponent<BattleSystem>();
        system.AddComponent<GPGSManager>();
        system.AddComponent<AudioSource>();
        GameObject bgm = new GameObject("BGM");
        bgm.AddComponent<AudioSource>();
        bgm.transform.SetParent(system.transform);
        // 457 entries, all false.
        dataSet.switchList = new List<bool>(new bool[457]);
        dataSet.hp = new List<long> { 100L };
        dataSet.maxHp = new List<long> { 100L };
        dataSet.mp = new List<long> { 50L };
        dataSet.maxMp = new List<long> { 50L };
        dataSet.sp = new List<long> { 40L };
        dataSet.str = new List<long> { 30L };
        dataSet.agt = new List<long> { 20L };
        dataSet.def = new List<long> { 10L };
        dataSet.actPattern = new List<string> { "attack" };
        // Each entry pairs a scene name with a clip under "Sounds/" that StartEngine added.
        dataSet.listBGM = new string[] { "Village_Liat:BGM_Liat", "WitchHouse:BGM_AiruddyHouse", "Spring_Mari:BGM_Spring" };
        dataSet.titleMode = sceneName == "Title";
        // A null sceneValues is allowed and leaves the defaults above.
        if (sceneValues != null)
        {
            sceneValues(dataSet);
        }
        system.SetActive(true);
        // The object must be named "Canvas": UIOperator.SetStart finds it by that name and parents
        // its texts there; its Start passes view 40 and this colour to DataSet.SetScene on the
        // first frame.
        SceneStarter starter = new GameObject("Canvas").AddComponent<SceneStarter>();
        starter.view = 40f;
        starter.cameraColor = new Color(0.2f, 0.3f, 0.5f, 1f);
        new GameObject("startPoint").transform.position = new Vector3(10f, 0f, 20f);
        // Any scene name containing "WitchHouse" also gets the home UI and an entry point.
        if (sceneName.Contains("WitchHouse"))
        {
            new GameObject("homeUI").AddComponent<HomeController>();
            new GameObject("enterPoint").transform.position = new Vector3(10f, 0f, 40f);
        }
        // Found by name, as SceneStarter and Player also find it, rather than through the local.
        return GameObject.Find("SystemManager").GetComponent<DataSet>();
    }

    /// <summary>
    /// Makes an object named name with one empty child per extra name; with no extra names it has
    /// no children.
    /// </summary>
    private static GameObject Placeholder(string name, params string[] children)
    {
        GameObject placeholder = new GameObject(name);
        foreach (string child in children)
        {
            new GameObject(child).transform.SetParent(placeholder.transform);
        }
        return placeholder;
    }

    /// <summary>
    /// The text of the screen object with that name, or null when none is shown.
    /// </summary>
    public static string Shown(string objName)
    {
        GameObject shown = GameObject.Find(objName);
        // Screen objects made by UIOperator.MakeText carry a Text, whose string is returned here.
        return shown ? shown.GetComponent<Text>().text : null;
    }
}
