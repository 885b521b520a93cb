/*
 * Holds the game's running state and turns it into a single save string and back. The state covers
 * party stats in parallel lists, inventory and spell strings, story switches, the scene-to-music
 * map and many equipment modifiers. GetNowData joins about ninety fields with '|', and list items
 * inside a field with '$'. LoadData splits that string and reads the same field positions back.
 * SetScene runs on each scene start: on its first call it wires the sibling components and loads
 * the sound and XML tables, then it spawns the player, camera and party and schedules music, the
 * data-ready flag and autosave through delayed Invoke calls. The combat getters (GetSP, GetSTR,
 * GetAgt, GetDef, GetMagicPower) combine stat index 0 with the modifier fields, and background
 * music and sound effects play through the two AudioSources found in SetScene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
public class DataSet : MonoBehaviour
{
    /// <summary>
    /// Used as a suffix in every localized XML file name and in the "basicFont_" resource name;
    /// Awake replaces it with the stored "languageOption" when that key exists.
    /// </summary>
    public string language = "en";
    public bool multiLanguage;
    public float cTimeScales = 1f;
    /// <summary>
    /// Appends s only when no entry equals it exactly, so warpList never holds the same string
    /// twice.
    /// </summary>
    private void AddWarpList(string s)
    {
        bool flag = true;
        for (int i = 0; i < warpList.Count; i++)
        {
            if (warpList[i] == s)
            {
                flag = false;
                break;
            }
        }
        if (flag)
        {
            warpList.Add(s);
        }
    }
    public bool titleMode;
    [HideInInspector]
    public UIOperator ui;
    [HideInInspector]
    public EventOperator eo;
    [HideInInspector]
    public BattleSystem bs;
    [HideInInspector]
    public GameObject playerObj;
    [HideInInspector]
    public GameObject leaderObj;
    public string leaderObjName = string.Empty;
    /// <summary>
    /// Rebuilt on every SetScene. SetPlayerObjBasic adds the player first and the party members
    /// follow, so index 0 is the player and index j matches memberNames[j].
    /// </summary>
    public List<GameObject> members = new List<GameObject>();
    public List<string> memberNames = new List<string>();
    /// <summary>
    /// hp through def and actPattern are parallel lists: entry i of each belongs to the same party
    /// member. SetParty appends one entry to every list and RemoveParty removes the same index from
    /// every list, which keeps them aligned. The combat getters read index 0 as the player.
    /// </summary>
    public List<long> hp = new List<long>();
    public List<long> maxHp = new List<long>();
    public List<long> mp = new List<long>();
    public List<long> maxMp = new List<long>();
    public List<long> sp = new List<long>();
    public List<long> str = new List<long>();
    public List<long> agt = new List<long>();
    public List<long> def = new List<long>();
    public List<string> actPattern = new List<string>();
    /// <summary>
    /// Saved as one '$'-joined field and parsed back with ParseArrayToInt.
    /// </summary>
    public int[] magicProp = new int[3];
    /// <summary>
    /// Three spell slots, each written "first,second,third". The default ",," splits into three
    /// empty parts, so GetMagicPower can read parts[0] to parts[2] even in a slot that holds no
    /// spell.
    /// </summary>
    public string[] magicSlot = new string[]
    {
        ",,",
        ",,",
        ",,"
    };
    public float soulCharge;
    public float walkSpeed = 10.5f;
    public Font basicFont;
    /// <summary>
    /// Sets the track for a scene in listBGM, or appends a new "scene:track" pair when the scene
    /// has none. Example: with {"Town:BGM_a"}, ChangeBGM("Cave","BGM_b") gives
    /// {"Town:BGM_a","Cave:BGM_b"}, and ChangeBGM("Town","BGM_c") then replaces the first entry in
    /// place.
    /// </summary>
    public void ChangeBGM(string sName, string bName)
    {
        bool flag = false;
        for (int i = 0; i < this.listBGM.Length; i++)
        {
            // Only the text before the first ':' is compared; an entry with no ':' is compared as
            // a whole.
            if (this.listBGM[i].Split(new char[]
            {
                ':'
            })[0] == sName)
            {
                this.listBGM[i] = sName + ":" + bName;
                flag = true;
                break;
            }
        }
        if (!flag)
        {
            // Arrays cannot grow, so a new array one longer is filled with the old entries and the
            // new pair goes in the last position.
            string[] array = new string[this.listBGM.Length + 1];
            for (int j = 0; j < array.Length; j++)
            {
                if (j < this.listBGM.Length)
                {
                    array[j] = this.listBGM[j];
                }
                else
                {
                    array[j] = sName + ":" + bName;
                }
            }
            this.listBGM = array;
        }
    }
    /// <summary>
    /// infoText and infoTextID are parallel: SetXMLFiles appends to both together, and GetInfoText
    /// finds an ID's position and reads the text at that position.
    /// </summary>
    public List<string> infoText = new List<string>();
    private List<int> infoTextID = new List<int>();
    /// <summary>
    /// talkList_text/talkList_id and nameList_text/nameList_id follow the same parallel layout and
    /// are rebuilt by SetXMLFiles.
    /// </summary>
    private List<string> talkList_text = new List<string>();
    private List<int> talkList_id = new List<int>();
    private List<string> nameList_text = new List<string>();
    private List<string> nameList_id = new List<string>();
    /// <summary>
    /// Each entry is either a bare id, which counts as one item, or "id+count". AddItem,
    /// RemoveItem, CountItem and CheckItem all read this format.
    /// </summary>
    public List<string> myItemList = new List<string>();
    public List<string> fastItemList = new List<string>();
    public List<bool> switchList = new List<bool>();
    /// <summary>
    /// Entries have the form eventName, then floor(x*100) of the object's position, then "+" and
    /// the historyTime at which the object returns. AddRegenList writes them and CheckRegenList
    /// reads them.
    /// </summary>
    public List<string> regenList = new List<string>();
    public int historyTime;
    public int homeOutHistoryTime;
    public string nowDollName;
    /// <summary>
    /// Doll entries carry a "+" suffix ("+1" when added). SetScene adds "+1" to any entry that
    /// lacks a '+'.
    /// </summary>
    public List<string> dollList = new List<string>();
    public bool nightMode;
    public List<string> tresureBoxList = new List<string>();
    public HomeController homeController;
    public List<string> magicBookList = new List<string>();
    public List<string> magicList = new List<string>();
    public List<int> magicTargetRange = new List<int>();
    public List<string> makingList = new List<string>();
    public string weapon;
    public string pendant;
    /// <summary>
    /// Writes the current state under the key "diary_1000", so LoadData(1000) restores the
    /// autosave.
    /// </summary>
    public void AutoSave()
    {
        PlayerPrefs.SetString("diary_1000", this.GetNowData());
        this.ui.ShowAutoSaveText();
    }
    public string playerObjName;
    public string airuddyObjName;
    public float soul;
    public float maxSoul;
    public int soulStoneLevel;
    public List<string> enemyListForInfo = new List<string>();
    public string nowHomeName = "WitchHouse";
    public bool nowUnderFloor;
    public string nowTouchedDollName;
    public bool miniMapOn;
    public bool triggerStaying;
    public GameObject lastEventObj;
    public int attackCount;
    public int magicCount;
    public string ridingDollName = string.Empty;
    public bool ridingMode;
    /// <summary>
    /// Builds the save record. Fields are joined with '|' in the exact order LoadData reads them,
    /// and list and array fields are '$'-joined by ListToString/ArrayToString. No saved value may
    /// contain '|', and items within a list field may not contain '$', or the field positions shift
    /// on load.
    /// </summary>
    public string GetNowData()
    {
        string lastEventName = string.Empty;
        // A missing or destroyed object tests false in Unity, and the field is then saved empty.
        if (this.lastEventObj)
        {
            lastEventName = this.lastEventObj.name;
        }
        // A save name is set once from the current story line number and kept after that.
        if (this.savedDiaryName.Length == 0)
        {
            this.savedDiaryName = this.nowStoryLine.ToString();
        }
        string position = string.Empty;
        // Saves the live player position when a player exists. Otherwise the pending startPoint is
        // saved, so saving on a screen with no player still gives a spawn point.
        if (this.playerObj)
        {
            position = string.Concat(new object[]
            {
                this.playerObj.transform.position.x,
                ",",
                this.playerObj.transform.position.y,
                ",",
                this.playerObj.transform.position.z
            });
        }
        else
        {
            position = string.Concat(new object[]
            {
                this.startPoint.x,
                ",",
                this.startPoint.y,
                ",",
                this.startPoint.z
            });
        }
        // Field positions 0 to 87 are the save format. For example days is field 0 and again field
        // 45, the scene name is fields 3 and 52, soul is 32 and eileenGoal is 87. A new field has
        // to go at the end, with a matching array.Length check in LoadData so shorter records
        // still load.
        string record = string.Concat(new object[]
        {
            this.days,
            "|",
            this.savedDiaryName,
            "|",
            Mathf.Floor(this.playTimes),
            "|",
            this.nowSceneName,
            "|",
            this.ListToString(this.hp),
            "|",
            this.ListToString(this.maxHp),
            "|",
            this.ListToString(this.mp),
            "|",
            this.ListToString(this.maxMp),
            "|",
            this.ListToString(this.sp),
            "|",
            this.ListToString(this.str),
            "|",
            this.ListToString(this.agt),
            "|",
            this.ListToString(this.def),
            "|",
            this.ListToString(this.actPattern),
            "|",
            this.ArrayToString(this.magicProp),
            "|",
            this.ArrayToString(this.magicSlot),
            "|",
            this.soulCharge,
            "|",
            this.walkSpeed,
            "|",
            this.ListToString(this.myItemList),
            "|",
            this.ListToString(this.fastItemList),
            "|",
            this.ListToString(this.switchList),
            "|",
            this.ListToString(this.regenList),
            "|",
            this.historyTime,
            "|",
            this.nowDollName,
            "|",
            this.ListToString(this.dollList),
            "|",
            this.nightMode.ToString(),
            "|",
            this.ListToString(this.tresureBoxList),
            "|",
            this.ListToString(this.magicBookList),
            "|",
            this.ListToString(this.magicList),
            "|",
            this.ListToString(this.magicTargetRange),
            "|",
            this.ListToString(this.makingList),
            "|",
            this.weapon,
            "|",
            this.playerObjName,
            "|",
            this.soul,
            "|",
            this.maxSoul,
            "|",
            this.ListToString(this.enemyListForInfo),
            "|",
            this.nowHomeName,
            "|",
            this.nowUnderFloor,
            "|",
            this.nowTouchedDollName,
            "|",
            this.miniMapOn,
            "|",
            this.triggerStaying,
            "|",
            lastEventName,
            "|",
            this.attackCount,
            "|",
            this.magicCount,
            "|",
            this.ridingMode,
            "|",
            this.ListToString(this.storyList),
            "|",
            this.days,
            "|",
            this.sportTimes,
            "|",
            this.ArrayToString(this.listBGM),
            "|",
            this.playTimes,
            "|",
            this.nowStoryLine,
            "|",
            this.startAngle,
            "|",
            position,
            "|",
            this.nowSceneName,
            "|",
            this.warped,
            "|",
            this.nowHome,
            "|",
            this.noMagic,
            "|",
            this.noPlayUI,
            "|",
            this.leaderObjName,
            "|",
            this.attackLevel,
            "|",
            this.needTimes_1,
            "|",
            this.needTimes_2,
            "|",
            this.needTimes_3,
            "|",
            this.ListToString(this.memberNames),
            "|",
            this.magicSwordLevel,
            "|",
            this.ListToString(this.warpList),
            "|",
            this.gold,
            "|",
            this.airuddyObjName,
            "|",
            this.soulStoneLevel,
            "|",
            this.ListToString(this.questList),
            "|",
            this.defenceLevel,
            "|",
            this.ridingDollName,
            "|",
            this.makingLevel,
            "|",
            this.magicLevel,
            "|",
            this.ArrayToString(this.simpleQuestInt),
            "|",
            this.ArrayToString(this.simpleQuestSwitchNum),
            "|",
            this.ArrayToString(this.simpleQuestType),
            "|",
            this.ArrayToString(this.simpleQuestGoal),
            "|",
            this.ArrayToString(this.simpleQuestID),
            "|",
            this.ArrayToString(this.simpleQuestNumID),
            "|",
            this.ListToString(this.simpleQuestList),
            "|",
            this.homeOutHistoryTime,
            "|",
            this.ListToString(this.tutoWindowList),
            "|",
            this.ListToString(this.areaList),
            "|",
            this.ArrayToString(this.sportSetting),
            "|",
            this.ListToString(this.huntList),
            "|",
            this.pendant,
            "|",
            this.acientDragonKingAttackCount,
            "|",
            this.eileenGoal
        });
        // Each value is written with its default ToString, so floats and bools come back through
        // float.Parse and bool.Parse in LoadData.
        return record;
    }
    /// <summary>
    /// Returns the MP cost for a magic sword level. Level 5 costs the player's whole current MP
    /// (mp[0]), and any level outside 1 to 5 costs 0.
    /// </summary>
    public long GetMagicSwordMP(int level)
    {
        long cost = 0L;
        switch (level)
        {
            case 1:
                cost = 40L;
                break;
            case 2:
                cost = 30L;
                break;
            case 3:
                cost = 50L;
                break;
            case 4:
                cost = 70L;
                break;
            case 5:
                cost = this.mp[0];
                break;
        }
        return cost;
    }
    /// <summary>
    /// Returns the HP cost of an attack level. Levels 4 to 7 add a share of the player's max HP,
    /// truncated to a whole number. Example: level 4 with maxHp[0] = 1000 gives 16 + (long)(1000 *
    /// 0.02) = 36. Levels below 2 and above 7 cost 0.
    /// </summary>
    public long GetAttackHP(int level)
    {
        long cost = 0L;
        switch (level)
        {
            case 2:
                cost = 4L;
                break;
            case 3:
                cost = 7L;
                break;
            case 4:
                cost = 16L + (long)(this.maxHp[0] * 0.02f);
                break;
            case 5:
                cost = 22L + (long)(this.maxHp[0] * 0.03f);
                break;
            case 6:
                cost = 25L + (long)(this.maxHp[0] * 0.04f);
                break;
            case 7:
                cost = 28L + (long)(this.maxHp[0] * 0.05f);
                break;
        }
        return cost;
    }
    public string savedDiaryName;
    /// <summary>
    /// Restores state from the record under "diary_" + slot, using the field positions written by
    /// GetNowData. Fields 0 to 3 are not read here; days and the scene name are taken from fields
    /// 45 and 52. A missing key gives an empty string, and that splits into one field, so the
    /// array[4] read throws.
    /// </summary>
    public void LoadData(int slot)
    {
        string record = PlayerPrefs.GetString("diary_" + slot);
        string[] array = record.Split(new char[]
        {
            '|'
        });
        this.hp = this.ParseToLongList(array[4]);
        this.maxHp = this.ParseToLongList(array[5]);
        this.mp = this.ParseToLongList(array[6]);
        this.maxMp = this.ParseToLongList(array[7]);
        this.sp = this.ParseToLongList(array[8]);
        this.str = this.ParseToLongList(array[9]);
        this.agt = this.ParseToLongList(array[10]);
        this.def = this.ParseToLongList(array[11]);
        this.actPattern = this.ParseToStringList(array[12]);
        this.magicProp = this.ParseArrayToInt(array[13]);
        // Slots were joined with '$' on save, so splitting on '$' gives back the three "a,b,c"
        // slot strings.
        this.magicSlot = array[14].Split(new char[]
        {
            '$'
        });
        this.soulCharge = float.Parse(array[15]);
        this.walkSpeed = float.Parse(array[16]);
        this.myItemList = this.ParseToStringList(array[17]);
        this.fastItemList = this.ParseToStringList(array[18]);
        this.switchList = this.ParseToBoolList(array[19]);
        this.regenList = this.ParseToStringList(array[20]);
        this.historyTime = int.Parse(array[21]);
        this.nowDollName = array[22];
        this.dollList = this.ParseToStringList(array[23]);
        this.nightMode = bool.Parse(array[24]);
        this.tresureBoxList = this.ParseToStringList(array[25]);
        this.magicBookList = this.ParseToStringList(array[26]);
        this.magicList = this.ParseToStringList(array[27]);
        this.magicTargetRange = this.ParseToIntList(array[28]);
        this.makingList = this.ParseToStringList(array[29]);
        this.weapon = array[30];
        this.playerObjName = array[31];
        this.maxSoul = int.Parse(array[33]);
        this.enemyListForInfo = this.ParseToStringList(array[34]);
        this.nowHomeName = array[35];
        this.nowUnderFloor = bool.Parse(array[36]);
        this.nowTouchedDollName = array[37];
        this.miniMapOn = bool.Parse(array[38]);
        this.triggerStaying = bool.Parse(array[39]);
        // Searched by name in whatever scene is loaded at this moment; if no object with that name
        // is found, lastEventObj keeps its current value.
        if (GameObject.Find(array[40]))
        {
            this.lastEventObj = GameObject.Find(array[40]).gameObject;
        }
        this.attackCount = int.Parse(array[41]);
        this.magicCount = int.Parse(array[42]);
        this.ridingMode = bool.Parse(array[43]);
        this.storyList = this.ParseToStringList(array[44]);
        this.days = int.Parse(array[45]);
        this.sportTimes = int.Parse(array[46]);
        this.listBGM = array[47].Split(new char[]
        {
            '$'
        });
        this.playTimes = float.Parse(array[48]);
        this.nowStoryLine = int.Parse(array[49]);
        this.startAngle = float.Parse(array[50]);
        string[] point = array[51].Split(new char[]
        {
            ','
        });
        // Parses the "x,y,z" string that GetNowData built. SetScene uses a non-zero startPoint as
        // the spawn position ahead of any named start point.
        this.startPoint = new Vector3(float.Parse(point[0]), float.Parse(point[1]), float.Parse(point[2]));
        this.nowSceneName = array[52];
        this.warped = bool.Parse(array[53]);
        this.nowHome = bool.Parse(array[54]);
        this.noMagic = bool.Parse(array[55]);
        this.noPlayUI = bool.Parse(array[56]);
        this.leaderObjName = array[57];
        this.attackLevel = int.Parse(array[58]);
        this.needTimes_1 = int.Parse(array[59]);
        this.needTimes_2 = int.Parse(array[60]);
        this.needTimes_3 = int.Parse(array[61]);
        this.memberNames = this.ParseToStringList(array[62]);
        this.magicSwordLevel = int.Parse(array[63]);
        this.warpList = this.ParseToStringList(array[64]);
        // Field 32 is read here, later than its neighbours, but the position still matches the
        // record.
        this.soul = float.Parse(array[32]);
        this.gold = int.Parse(array[65]);
        this.airuddyObjName = array[66];
        this.soulStoneLevel = int.Parse(array[67]);
        this.questList = this.ParseToStringList(array[68]);
        this.defenceLevel = int.Parse(array[69]);
        this.ridingDollName = array[70];
        this.makingLevel = int.Parse(array[71]);
        this.magicLevel = int.Parse(array[72]);
        // A blank or whitespace field gives an empty array instead of being parsed, since
        // int.Parse would throw on it.
        if (array[73].Trim().Length > 0)
        {
            this.simpleQuestInt = this.ParseArrayToInt(array[73]);
        }
        else
        {
            this.simpleQuestInt = new int[0];
        }
        if (array[74].Trim().Length > 0)
        {
            this.simpleQuestSwitchNum = this.ParseArrayToInt(array[74]);
        }
        else
        {
            this.simpleQuestSwitchNum = new int[0];
        }
        if (array[75].Trim().Length <= 0)
        {
            this.simpleQuestType = new string[0];
        }
        else
        {
            this.simpleQuestType = array[75].Split(new char[]
            {
                '$'
            });
        }
        if (array[76].Trim().Length > 0)
        {
            this.simpleQuestGoal = array[76].Split(new char[]
            {
                '$'
            });
        }
        else
        {
            this.simpleQuestGoal = new string[0];
        }
        if (array[77].Trim().Length > 0)
        {
            this.simpleQuestID = array[77].Split(new char[]
            {
                '$'
            });
        }
        else
        {
            this.simpleQuestID = new string[0];
        }
        if (array[78].Trim().Length > 0)
        {
            this.simpleQuestNumID = array[78].Split(new char[]
            {
                '$'
            });
        }
        else
        {
            this.simpleQuestNumID = new string[0];
        }
        // Fields 79 to 87 are read only when the record is long enough. With a shorter record
        // those fields keep the values they already had.
        if (array.Length > 79 && array[79].Trim().Length > 0)
        {
            this.simpleQuestList = this.ParseToStringList(array[79]);
        }
        if (array.Length > 80)
        {
            this.homeOutHistoryTime = int.Parse(array[80]);
        }
        if (array.Length > 81)
        {
            this.tutoWindowList = this.ParseToStringList(array[81]);
        }
        if (array.Length > 82)
        {
            this.areaList = this.ParseToStringList(array[82]);
        }
        if (array.Length > 83)
        {
            this.sportSetting = this.ParseArrayToInt(array[83]);
        }
        if (array.Length > 84)
        {
            this.huntList = this.ParseToStringList(array[84]);
        }
        if (array.Length > 85)
        {
            this.pendant = array[85];
        }
        if (array.Length > 86)
        {
            this.acientDragonKingAttackCount = int.Parse(array[86]);
        }
        if (array.Length > 87)
        {
            this.eileenGoal = long.Parse(array[87]);
        }
        // A correction run once per save state: it runs when switch 383 is set and switch 456 is
        // not, and setting 456 at the end stops it from running again on later loads.
        if (this.switchList[383] && !this.switchList[456])
        {
            int count = 0;
            for (int j = 0; j < this.storyList.Count; j++)
            {
                // Counts story entries that contain the substring ",149"; when more than one is
                // found, the loop below cuts them down to a single entry.
                if (this.storyList[j].Contains(",149"))
                {
                    count++;
                }
            }
            if (count > 1)
            {
                // Removes the first match count - 1 times, so only the last of the duplicates
                // stays.
                for (int k = 0; k < count - 1; k++)
                {
                    for (int l = 0; l < this.storyList.Count; l++)
                    {
                        if (this.storyList[l].Contains(",149"))
                        {
                            this.storyList.RemoveAt(l);
                            break;
                        }
                    }
                }
            }
            if (!this.switchList[456] && this.switchList[383])
            {
                bool flag = false;
                // Adds the gallery track only when no listBGM entry mentions "House_gallery", so a
                // listBGM that already has one is left as it is.
                for (int m = 0; m < this.listBGM.Length; m++)
                {
                    if (this.listBGM[m].Contains("House_gallery"))
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    string[] newListBGM = new string[this.listBGM.Length + 1];
                    for (int n = 0; n < this.listBGM.Length + 1; n++)
                    {
                        if (n < this.listBGM.Length)
                        {
                            newListBGM[n] = this.listBGM[n];
                        }
                        else
                        {
                            newListBGM[n] = "House_gallery:BGM_Shubet";
                        }
                    }
                    this.listBGM = newListBGM;
                }
            }
            this.switchList[456] = true;
        }
    }
    /// <summary>
    /// Turns the outdoor counter into a percentage of the 150-unit cycle. Example: 75 gives
    /// floor(75 / 150 * 100) = 50.
    /// </summary>
    public int GetSportTimePercent()
    {
        return Mathf.FloorToInt(this.homeOutHistoryTime / 150f * 100f);
    }
    /// <summary>
    /// Adds time to historyTime, capped at 150 per call. While switch 326 is set the same amount
    /// goes into the outdoor counter, and crossing 150 adds one sportTimes. Example: counter 140
    /// plus num 30 gives 170, so sportTimes goes up by one and the counter becomes 20. If the
    /// counter starts below 150, it stays below 150 after every call.
    /// </summary>
    public void PlusHistoryTime(int num)
    {
        if (num > 150)
        {
            num = 150;
        }
        this.historyTime += num;
        if (this.switchList[326])
        {
            this.homeOutHistoryTime += num;
            if (this.homeOutHistoryTime >= 150)
            {
                this.sportTimes++;
                // The notice (info text 499) is skipped while an event runs, unless that event is
                // in making mode. The counter label is updated either way.
                if (!this.eo.eventOperating || this.eo.making)
                {
                    this.ui.ShowInfoText(499, 1.65f);
                }
                this.ui.sportTimesText.text = this.sportTimes.ToString();
                this.homeOutHistoryTime -= 150;
            }
        }
    }
    /// <summary>
    /// Keeps a comma-separated list of names in PlayerPrefs "friend". A missing, empty or "none"
    /// value is replaced by s. Otherwise s is appended unless the whole string already contains it;
    /// this is a substring test, so a name that is part of a stored name counts as present.
    /// </summary>
    public void AddFriend(string s)
    {
        if (!PlayerPrefs.HasKey("friend"))
        {
            PlayerPrefs.SetString("friend", s);
        }
        else if (PlayerPrefs.GetString("friend") == "none" || PlayerPrefs.GetString("friend").Length == 0)
        {
            PlayerPrefs.SetString("friend", s);
        }
        else if (!PlayerPrefs.GetString("friend").Contains(s))
        {
            PlayerPrefs.SetString("friend", PlayerPrefs.GetString("friend") + "," + s);
        }
    }
    /// <summary>
    /// Appends s to PlayerPrefs "eventNum" with no separator. The duplicate check is a substring
    /// test on the joined string.
    /// </summary>
    public void AddClearEventNum(string s)
    {
        if (!PlayerPrefs.HasKey("eventNum"))
        {
            PlayerPrefs.SetString("eventNum", s);
        }
        else
        {
            string eventNums = PlayerPrefs.GetString("eventNum");
            if (!eventNums.Contains(s))
            {
                PlayerPrefs.SetString("eventNum", eventNums + s);
            }
        }
    }
    /// <summary>
    /// Adds the doll as name + "+1" and posts the achievement whose position matches the doll name.
    /// "bahenda" and "bahenda+1" both map to position 10.
    /// </summary>
    public void AddDoll(string s)
    {
        this.dollList.Add(s + "+1");
        int num = 0;
        // A name with no case leaves num at 0, so the first achievement ID is posted for it.
        switch (s)
        {
            case "littleEmillia":
                num = 0;
                break;
            case "boar":
                num = 1;
                break;
            case "lala":
                num = 2;
                break;
            case "rachel":
                num = 3;
                break;
            case "denver":
                num = 4;
                break;
            case "warri":
                num = 5;
                break;
            case "warri2":
                num = 6;
                break;
            case "musclee":
                num = 7;
                break;
            case "birdrock":
                num = 8;
                break;
            case "desertFox":
                num = 9;
                break;
            case "bahenda":
                num = 10;
                break;
            case "bahenda+1":
                num = 10;
                break;
            case "vernic":
                num = 11;
                break;
        }
        string[] array = new string[]
        {
            "ACHIEVEMENT_ID_0",
            "ACHIEVEMENT_ID_1",
            "ACHIEVEMENT_ID_2",
            "ACHIEVEMENT_ID_3",
            "ACHIEVEMENT_ID_4",
            "ACHIEVEMENT_ID_5",
            "ACHIEVEMENT_ID_6",
            "ACHIEVEMENT_ID_7",
            "ACHIEVEMENT_ID_8",
            "ACHIEVEMENT_ID_9",
            "ACHIEVEMENT_ID_10",
            "ACHIEVEMENT_ID_11"
        };
        // The achievement is posted only when a GPGSManager component is on this object.
        // CheckBahendaAchievement below calls it without this check.
        if (base.GetComponent<GPGSManager>())
        {
            base.GetComponent<GPGSManager>().PostAchievement(array[num]);
        }
    }
    public void CheckBahendaAchievement()
    {
        base.GetComponent<GPGSManager>().PostAchievement("ACHIEVEMENT_ID_10");
    }
    private void NoMagic()
    {
        this.noMagic = true;
    }
    private void YesMagic()
    {
        this.noMagic = false;
    }
    public List<string> storyList = new List<string>();
    public List<string> questList = new List<string>();
    public List<string> simpleQuestList = new List<string>();
    public int days;
    public int sportTimes;
    public List<string> warpList = new List<string>();
    /// <summary>
    /// The simple-quest arrays are saved as fields 73 to 78, '$'-joined. LoadData sets each of
    /// them, using an empty array for a blank field.
    /// </summary>
    public int[] simpleQuestInt;

    public int[] simpleQuestSwitchNum;

    public string[] simpleQuestType;

    public string[] simpleQuestGoal;

    public string[] simpleQuestID;

    public string[] simpleQuestNumID;

    /// <summary>
    /// 25 entries, all starting at -1; saved as field 83 and restored only when the record has that
    /// field.
    /// </summary>
    public int[] sportSetting = new int[]
    {
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1,
        -1
    };
    public int acBattleCount;
    public long eileenGoal;
    /// <summary>
    /// Entries have the form "sceneName:trackName". PlayNowMapBGM looks up the current scene here,
    /// and ChangeBGM, SetBGM and SetAfterEnding edit it.
    /// </summary>
    public string[] listBGM = new string[0];
    public float playTimes;
    public int nowStoryLine;
    public int gold;
    public float startAngle;
    public string startPointName = string.Empty;
    public Vector3 startPoint;
    public string nowSceneName;
    public bool warped;
    public bool noMagic;
    public bool nowHome;
    public bool noPlayUI;
    public float limitHP = 1000f;
    public float limitMP = 1000f;
    public float limitSP = 400f;
    public float limitSTR = 300f;
    public float limitAGT = 100f;
    public float limitDEF = 150f;
    public bool afterSleep;
    public bool nowEventBGM;
    public string nowBGM = string.Empty;
    private string pastBGM = string.Empty;
    public bool soundOn;
    public bool BGMon;
    public bool silentOneTime;
    public float spEffect_weapon = 1f;
    public long strPoint_weapon;
    public float strEffect_weapon = 1f;
    public float strEffect_weapon_plusRate = 1f;
    public float strEffect_weapon_plusRateUnit;
    public bool levgatoRing;
    public long spPointByItem_rate;
    public long strPointByItem_rate;
    public float strEffect_lala;
    public float spEffect_lala;
    public float agtEffect_lala;
    public float defEffect_lala;
    public int spendingBattleTime;
    public int needTimes_1;
    public int needTimes_2;
    public int needTimes_3;
    public List<string> tutoWindowList = new List<string>();
    public List<string> areaList = new List<string>();
    public List<string> huntList = new List<string>();
    /// <summary>
    /// These level tables are null until Awake fills them.
    /// </summary>
    public int[] attackLevelHp;
    public int[] defenceLevelDef;
    public int[] magicSwordLevelSp;
    public int[] magicLevelSp;
    public int[] makingLevelAverage;
    public bool sporting;
    public int attackLevel = 3;
    public int magicSwordLevel;
    public int makingLevel = 1;
    public int magicLevel = 1;
    public int defenceLevel;
    public float[] defenceRate;
    public float[] recoverRateByDefence;
    public string[] newMagicList;
    public string[] newMakingList;
    public List<string> itemMakingList1 = new List<string>();
    public string instNewMagicString = string.Empty;
    /// <summary>
    /// Runs before any Start call. It applies the language and font options, caps the screen width,
    /// fills the level and unlock tables, flattens the making list, and ends with DestroyCheck so
    /// only one manager survives.
    /// </summary>
    private void Awake()
    {
        if (PlayerPrefs.GetInt("multiLanguage") == 1)
        {
            this.multiLanguage = true;
        }
        if (PlayerPrefs.HasKey("languageOption"))
        {
            this.language = PlayerPrefs.GetString("languageOption");
            // The font is loaded only when a language option is stored; otherwise basicFont keeps
            // the value given in the inspector.
            this.basicFont = (Resources.Load("basicFont_" + this.language) as Font);
        }
        if (Screen.width > 1920)
        {
            // Scales the height with integer arithmetic to keep the aspect ratio. Example:
            // 2560x1440 becomes 1920 x (1440*1920/2560) = 1920x1080, full screen.
            Screen.SetResolution(1920, Screen.height * 1920 / Screen.width, true);
        }
        // Each table has one entry per level value; most have eight entries (0 to 7), and
        // magicSwordLevelSp has five (0 to 4).
        this.attackLevelHp = new int[]
        {
            0,
            0,
            0,
            80,
            150,
            260,
            400,
            700
        };
        this.defenceLevelDef = new int[]
        {
            0,
            5,
            10,
            25,
            40,
            60,
            85,
            120
        };
        this.defenceRate = new float[]
        {
            0f,
            1f,
            2f,
            2.8f,
            3.6f,
            4.2f,
            4.8f,
            5.5f
        };
        this.recoverRateByDefence = new float[]
        {
            0f,
            0.1f,
            0.2f,
            0.28f,
            0.36f,
            0.42f,
            0.48f,
            0.55f
        };
        this.magicSwordLevelSp = new int[]
        {
            0,
            32,
            50,
            80,
            150
        };
        this.magicLevelSp = new int[]
        {
            0,
            0,
            40,
            60,
            120,
            185,
            320,
            500
        };
        this.makingLevelAverage = new int[]
        {
            0,
            0,
            50,
            65,
            80,
            100,
            130,
            200
        };
        // Entry i is a comma list of spell IDs for level i; entries 0 and 1 are empty.
        this.newMagicList = new string[]
        {
            string.Empty,
            string.Empty,
            "m#innc1recover,m#innc4ice",
            "m#innc4thunder,m#outc4save",
            "m#innc5fire,m#midc4double",
            "m#innc5ice,m#innc2recover,m#outc5save",
            "m#innc5thunder,m#midc5double",
            "m#innc7fire,m#innc7thunder,m#innc7ice"
        };
        this.newMakingList = new string[]
        {
            string.Empty,
            "tentWhite,waterLeaf2,portion_brown,portion_red,portion_def",
            "snailtang,tailtang,sctang,smallSpStone,dotori2",
            "raibina,raibina2,iceStings,strongStone",
            "holyLeaf,agtCapsule,defenceIce",
            "rainbowMarble,wand_3,wand_4",
            "spStoneFinal,electricSting,sandarmor",
            "spiritCrystal,magricBlade"
        };
        // Flattens newMakingList entries 1 to 7 into itemMakingList1. Entry 0 is skipped, and the
        // entries are joined with commas and split again, so for example "tentWhite" through
        // "magricBlade" become separate items. Clearing first keeps a second Awake call from
        // doubling the list.
        this.itemMakingList1.Clear();
        string text = string.Empty;
        for (int i = 1; i < this.newMakingList.Length; i++)
        {
            if (i != this.newMakingList.Length - 1)
            {
                text = text + this.newMakingList[i] + ",";
            }
            else
            {
                text += this.newMakingList[i];
            }
        }
        string[] array = text.Split(new char[]
        {
            ','
        });
        for (int j = 0; j < array.Length; j++)
        {
            this.itemMakingList1.Add(array[j]);
        }
        this.DestroyCheck();
    }
    private void CheckStoryList()
    {
    }
    private void ChangeAiruddyObjName(string s)
    {
        this.airuddyObjName = s;
        this.AddFriend(s);
    }
    [HideInInspector]
    public bool dataSetSetting;
    [HideInInspector]
    public float nowMapBasicView;
    public Vector3 cameraBasicPosition = new Vector3(53.14f, 74.47f, -111.05f);
    /// <summary>
    /// Keeps one manager alive across scene loads by object name. In title mode a new instance
    /// replaces the old one and copies over its downloaded XML documents. Outside title mode a
    /// newer copy removes itself when a "SystemManager" already exists.
    /// </summary>
    private void DestroyCheck()
    {
        // Called before the duplicate check, so even a copy that destroys itself has been marked;
        // Destroy only takes effect at the end of the frame.
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        if (GameObject.Find("SystemManager"))
        {
            if (this.titleMode)
            {
                GameObject oldManager = GameObject.Find("SystemManager");
                if (oldManager != base.gameObject)
                {
                    // The old object is renamed before Destroy because Destroy is deferred:
                    // without the rename, a GameObject.Find("SystemManager") later in the same
                    // frame could still return the old manager.
                    oldManager.name = "trash";
                    DataSet oldDataSet = oldManager.GetComponent<DataSet>();
                    // Copies the eight downloaded documents only when the old manager has them, so
                    // a return to the title keeps text fetched earlier by DownloadXML.
                    if (oldDataSet.dc_dollName != null)
                    {
                        this.dc_dollName = oldDataSet.dc_dollName;
                        this.dc_enemyName = oldDataSet.dc_enemyName;
                        this.dc_infoText = oldDataSet.dc_infoText;
                        this.dc_itemName = oldDataSet.dc_itemName;
                        this.dc_magicName = oldDataSet.dc_magicName;
                        this.dc_nameList = oldDataSet.dc_nameList;
                        this.dc_story = oldDataSet.dc_story;
                        this.dc_talkList = oldDataSet.dc_talkList;
                    }
                    UnityEngine.Object.Destroy(oldManager);
                }
                base.gameObject.name = "SystemManager";
            }
            else if (GameObject.Find("SystemManager") != base.gameObject)
            {
                base.gameObject.name = "trash";
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
        else
        {
            base.gameObject.name = "SystemManager";
        }
    }
    public bool hectorPocket;
    public int acientDragonKingAttackCount;
    public bool firePendant;
    public int agtIntByPendant;
    public bool windPendant;
    public bool addPendant;
    public float agtRateByPendant = 1f;
    public int agtIntByRiding;
    public float weaponAgtRate = 1f;
    public float weaponFireDamageRate = 1f;
    public float weaponIceDamageRate = 1f;
    public long defenceModePlusDef;
    public float wolfPlusDefRate = 1f;
    public float wolfPlusAgtRate = 1f;
    public float wolfPlusStrRate = 1f;
    public float mpRecoverRateByPendant;
    public float hpRecoverRateByPendant;
    public long mpRecoverIntByPendant;
    public int hpRecoverIntByPendant;
    public bool defPendant;
    public bool philiaDefence;
    public float defRateByArmor = 1f;
    public long defByArmor;
    public long defIntByRiding;
    public float damageSaveRateByDoll = 1f;
    public bool silverPendant;
    /// <summary>
    /// Starts a linear fade that Update runs over fadeTime seconds, ending in Stop. nowBGM is
    /// cleared so a later PlayBGM of the same track starts it again instead of being skipped.
    /// </summary>
    public void BGMVolumeDown(float fadeTime)
    {
        this.volumeDownFadeTime = fadeTime;
        this.volumeDownTimeLeft = fadeTime;
        this.nowBGM = string.Empty;
        this.volumeDown = true;
    }
    public bool volumeDown;
    private float volumeDownFadeTime;
    private float volumeDownTimeLeft;
    public EventLoader lastEvent;
    private void EndGame()
    {
        Application.Quit();
    }
    /// <summary>
    /// Runs every frame: the Escape quit prompt, the intro-to-loop switch for tracks started by
    /// PlayBGM with loopPart set, the BGM fade, and the play-time counter.
    /// </summary>
    private void Update()
    {
        // The quit prompt opens only when the UI exists, no panel is open, no event runs and no
        // sign is shown. The method name "EndGame" and this object are passed to the question
        // panel.
        if (UnityEngine.Input.GetKeyUp(KeyCode.Escape) && this.ui && this.ui.panelList.Count == 0 && !this.eo.eventOperating && !this.ui.signObj)
        {
            this.ui.MakeQuestionPanel_top(627, base.gameObject, "EndGame");
        }
        // A track started without looping sets loopPart. When it finishes, the track named nowBGM
        // + "Loop" starts and loops.
        if (this.loopPart && !this.myBGM.isPlaying)
        {
            this.myBGM.loop = true;
            this.PlayBGM(this.nowBGM + "Loop");
            this.loopPart = false;
        }
        if (this.volumeDown)
        {
            if (this.volumeDownTimeLeft > 0f)
            {
                this.volumeDownTimeLeft -= Time.deltaTime;
                // Volume is the fraction of fade time left. Example: a 2-second fade after 0.5 s
                // gives 1.5 / 2 = 0.75. A fadeTime of 0 skips straight to Stop on the next frame.
                this.myBGM.volume = this.volumeDownTimeLeft / this.volumeDownFadeTime;
            }
            else
            {
                this.myBGM.Stop();
                this.volumeDown = false;
            }
        }
        // Play time in seconds; GetNowData saves it floored as field 2 and unrounded as field 48.
        this.playTimes += Time.deltaTime;
    }
    /// <summary>
    /// Appends a party member: the scene object with that name goes into members, and fixed base
    /// stats go into every parallel stat list. An id with no case adds nothing to any list.
    /// </summary>
    private void SetParty(string ids)
    {
        switch (ids)
        {
            case "adrianSoldier":
                this.members.Add(GameObject.Find("adrian").gameObject);
                this.hp.Add(630L);
                this.maxHp.Add(630L);
                this.mp.Add(0L);
                this.maxMp.Add(0L);
                this.sp.Add(0L);
                this.str.Add(225L);
                this.agt.Add(60L);
                this.def.Add(5L);
                this.actPattern.Add("attack");
                break;
            case "adrian":
                this.members.Add(GameObject.Find("adrian").gameObject);
                // The adrian stats depend on story switches, checked in this order: 126 set and
                // 127 unset, then 204 set, then 240 unset, otherwise the last set.
                if (this.switchList[126] && !this.switchList[127])
                {
                    this.hp.Add(70L);
                    this.maxHp.Add(70L);
                    this.mp.Add(0L);
                    this.maxMp.Add(0L);
                    this.sp.Add(0L);
                    this.str.Add(35L);
                    this.agt.Add(36L);
                    this.def.Add(3L);
                    this.actPattern.Add("attack");
                }
                else if (this.switchList[204])
                {
                    this.hp.Add(630L);
                    this.maxHp.Add(630L);
                    this.mp.Add(0L);
                    this.maxMp.Add(0L);
                    this.sp.Add(0L);
                    this.str.Add(225L);
                    this.agt.Add(60L);
                    this.def.Add(5L);
                    this.actPattern.Add("attack");
                }
                else if (!this.switchList[240])
                {
                    this.hp.Add(65L);
                    this.maxHp.Add(65L);
                    this.mp.Add(0L);
                    this.maxMp.Add(0L);
                    this.sp.Add(0L);
                    this.str.Add(20L);
                    this.agt.Add(31L);
                    this.def.Add(1L);
                    this.actPattern.Add("attack");
                }
                else
                {
                    this.hp.Add(897L);
                    this.maxHp.Add(897L);
                    this.mp.Add(0L);
                    this.maxMp.Add(0L);
                    this.sp.Add(0L);
                    this.str.Add(204L);
                    this.agt.Add(124L);
                    this.def.Add(1L);
                    this.actPattern.Add("attack");
                }
                break;
            case "lize":
                this.members.Add(GameObject.Find("lize").gameObject);
                this.hp.Add(2510L);
                this.maxHp.Add(2510L);
                this.mp.Add(0L);
                this.maxMp.Add(0L);
                this.sp.Add(0L);
                this.str.Add(305L);
                this.agt.Add(10L);
                this.def.Add(15L);
                this.actPattern.Add("attack,attack,attack2");
                break;
            case "belita":
                this.members.Add(GameObject.Find("belita").gameObject);
                this.hp.Add(355L);
                this.maxHp.Add(355L);
                this.mp.Add(0L);
                this.maxMp.Add(0L);
                this.sp.Add(0L);
                this.str.Add(34L);
                this.agt.Add(40L);
                this.def.Add(3L);
                this.actPattern.Add("attack,attack2");
                break;
            case "louis":
                this.members.Add(GameObject.Find("louis").gameObject);
                this.hp.Add(2129L);
                this.maxHp.Add(2129L);
                this.mp.Add(0L);
                this.maxMp.Add(0L);
                this.sp.Add(0L);
                this.str.Add(379L);
                this.agt.Add(24L);
                this.def.Add(20L);
                this.actPattern.Add("attack");
                break;
            case "rukas":
                this.members.Add(GameObject.Find("rukas").gameObject);
                this.hp.Add(415L);
                this.maxHp.Add(415L);
                this.mp.Add(135L);
                this.maxMp.Add(135L);
                this.sp.Add(72L);
                this.str.Add(46L);
                this.agt.Add(45L);
                this.def.Add(11L);
                this.actPattern.Add("rukasMagic");
                break;
            case "eileen":
                this.members.Add(GameObject.Find("eileen").gameObject);
                this.hp.Add(138L);
                this.maxHp.Add(138L);
                this.mp.Add(985L);
                this.maxMp.Add(985L);
                this.sp.Add(452L);
                this.str.Add(25L);
                this.agt.Add(10L);
                this.def.Add(4L);
                this.actPattern.Add("eileenMagic");
                break;
        }
    }
    /// <summary>
    /// Accepts one name or a comma list and adds each through SetParty, with its name in
    /// memberNames. memberNames gets the name even when SetParty has no case for it.
    /// </summary>
    public void AddParty(string hisName)
    {
        string[] array = hisName.Split(new char[]
        {
            ','
        });
        if (array.Length == 1)
        {
            this.SetParty(hisName);
            this.memberNames.Add(hisName);
        }
        else
        {
            for (int i = 0; i < array.Length; i++)
            {
                this.SetParty(array[i]);
                this.memberNames.Add(array[i]);
            }
        }
    }
    /// <summary>
    /// Removes members by GameObject name from every parallel list at the same index, including
    /// memberNames, so the lists stay aligned. A name not found changes nothing, and with a comma
    /// list each name removes at most one match.
    /// </summary>
    public void RemoveParty(string hisName)
    {
        string[] array = hisName.Split(new char[]
        {
            ','
        });
        if (array.Length == 1)
        {
            for (int i = 0; i < this.members.Count; i++)
            {
                if (this.members[i].name == hisName)
                {
                    this.hp.RemoveAt(i);
                    this.maxHp.RemoveAt(i);
                    this.mp.RemoveAt(i);
                    this.maxMp.RemoveAt(i);
                    this.sp.RemoveAt(i);
                    this.str.RemoveAt(i);
                    this.agt.RemoveAt(i);
                    this.def.RemoveAt(i);
                    this.actPattern.RemoveAt(i);
                    this.members.RemoveAt(i);
                    this.memberNames.RemoveAt(i);
                    break;
                }
            }
        }
        else
        {
            for (int j = 0; j < array.Length; j++)
            {
                for (int k = 0; k < this.members.Count; k++)
                {
                    if (this.members[k].name == array[j])
                    {
                        this.hp.RemoveAt(k);
                        this.maxHp.RemoveAt(k);
                        this.mp.RemoveAt(k);
                        this.maxMp.RemoveAt(k);
                        this.sp.RemoveAt(k);
                        this.str.RemoveAt(k);
                        this.agt.RemoveAt(k);
                        this.def.RemoveAt(k);
                        this.actPattern.RemoveAt(k);
                        this.members.RemoveAt(k);
                        this.memberNames.RemoveAt(k);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Computes the damage of the spell combination in a slot and caches its MP cost in nowNeedMp,
    /// which GetNeedMP returns. Part 0 gives base power, SP scaling and base MP, part 1 multiplies
    /// power and adds MP, part 2 multiplies the MP cost. Example, slot 0 with part 0 power "20,0.5"
    /// and MP 10, part 1 power 1.2 and MP 5, part 2 power 0.8, SP 100, no other bonuses: power =
    /// (20 + 100*0.5) * 1.2 * 1.1 = 92 and MP = (10+5) * 0.8 = 12.
    /// </summary>
    public long GetMagicPower(int slotNum)
    {
        float powerRate = 1f;
        float costRate = 1f;
        string[] parts = new string[3];
        // Slot bonuses: slot 0 has 1.1x power, slot 1 has 1.05x power and 0.93x MP, slot 2 has
        // 0.85x MP, slot 3 has none. Slot 4 uses centerSlot instead of magicSlot.
        if (slotNum != 4)
        {
            parts = this.magicSlot[slotNum].Split(new char[]
            {
                ','
            });
            if (slotNum != 0)
            {
                if (slotNum != 1)
                {
                    if (slotNum == 2)
                    {
                        costRate = 0.85f;
                    }
                }
                else
                {
                    powerRate = 1.05f;
                    costRate = 0.93f;
                }
            }
            else
            {
                powerRate = 1.1f;
            }
        }
        else
        {
            parts = this.centerSlot;
        }
        float basePower = 0f;
        float spRate = 1f;
        float secondPower = 1f;
        float thirdPower = 1f;
        float baseMp = 0f;
        float secondMp = 0f;
        string id = string.Empty;
        // Each stat entry is checked against the three slot parts; a part that matches no stat
        // leaves its defaults (power 1, MP 0).
        for (int i = 0; i < this.magicStats.Count; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                // Any '+' suffix is removed first, so a stored "fire+2" matches the stat ID
                // "fire".
                if (this.magicStats[i].ID == parts[j].Split(new char[]
                {
                    '+'
                })[0])
                {
                    if (j != 0)
                    {
                        if (j != 1)
                        {
                            if (j == 2)
                            {
                                thirdPower = float.Parse(this.magicStats[i].power);
                            }
                        }
                        else
                        {
                            secondPower = float.Parse(this.magicStats[i].power);
                            secondMp = float.Parse(this.magicStats[i].needMp);
                        }
                    }
                    else
                    {
                        id = this.magicStats[i].ID;
                        // The first spell's power field is "basePower,spRate"; both are needed, so
                        // it must contain a comma.
                        basePower = float.Parse(this.magicStats[i].power.Split(new char[]
                        {
                            ','
                        })[0]);
                        spRate = float.Parse(this.magicStats[i].power.Split(new char[]
                        {
                            ','
                        })[1]);
                        baseMp = float.Parse(this.magicStats[i].needMp);
                    }
                    // Leaves only the j loop, so one stat entry fills at most one part position.
                    break;
                }
            }
        }
        // Sets the element the battle system remembers for the last spell. A fire or ice boost
        // only applies when the weapon's rate for that element is above 1.
        float propRate = 1f;
        if (id.Contains("fire"))
        {
            this.bs.lastMagicProp = "fire";
            if (this.weaponFireDamageRate > 1f)
            {
                propRate = 1.5f;
            }
        }
        if (id.Contains("ice"))
        {
            this.bs.lastMagicProp = "ice";
            if (this.weaponIceDamageRate > 1f)
            {
                propRate = 1.6f;
            }
        }
        if (id.Contains("thunder"))
        {
            this.bs.lastMagicProp = "thunder";
        }
        float ringRate = 1f;
        if (this.levgatoRing)
        {
            ringRate = 1.4f;
        }
        // Truncated to a whole number after all multipliers. Example: (20 + 100*0.5) * 1.2 * 1.1 *
        // 1 * 1 = 92.4 becomes 92.
        long power = (long)((basePower + this.GetSP() * spRate) * secondPower * powerRate * propRate * ringRate);
        long needMp;
        // Thunder cost is also scaled by thunderMagicMpRate and clamped to the player's max MP, so
        // it can never be more than maxMp[0].
        if (id.Contains("thunder"))
        {
            needMp = (long)((baseMp + secondMp) * thirdPower * costRate * this.thunderMagicMpRate);
            if (needMp > this.maxMp[0])
            {
                needMp = this.maxMp[0];
            }
        }
        else
        {
            needMp = (long)((baseMp + secondMp) * thirdPower * costRate);
        }
        // The battle's damage record is written before the "7normal" bonus below is added.
        if (this.bs.battleStart && !id.Contains("recover"))
        {
            this.bs.lastMagicDamage_sub = power;
        }
        // Adds four times the player's current HP plus MP. Example: hp 300 and mp 200 add 2000.
        if (id.Contains("7normal"))
        {
            power += (this.hp[0] + this.mp[0]) * 4L;
        }
        this.nowMagicPower = power;
        this.nowNeedMp = needMp;
        return power;
    }
    /// <summary>
    /// Returns the MP cost cached by the latest GetMagicPower call, whatever slot that call used;
    /// slotNum plays no part. GetMagicPower must run first for the value to match the slot.
    /// </summary>
    public long GetNeedMP(int slotNum)
    {
        return this.nowNeedMp;
    }
    /// <summary>
    /// Starts the current scene's track from listBGM when music is on and no event track holds it.
    /// The volume and fade state are reset first, and the title scene is skipped.
    /// </summary>
    public void PlayNowMapBGM()
    {
        if (this.BGMon && !this.nowEventBGM)
        {
            this.volumeDown = false;
            this.myBGM.volume = 1f;
            if (this.GetNowSceneName() != "Title")
            {
                int i = 0;
                while (i < this.listBGM.Length)
                {
                    string[] array = this.listBGM[i].Split(new char[]
                    {
                        ':'
                    });
                    // Only the first entry for the scene with a different track starts playing. An
                    // entry whose track is already playing is passed over and the scan continues.
                    if (array[0] == this.nowSceneName && this.nowBGM != array[1])
                    {
                        this.PlayBGM(array[1]);
                        break;
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Built from the constant 10.5 times the doll speed rate; the walkSpeed field takes no part
    /// here.
    /// </summary>
    public float GetWalkSpeed()
    {
        return 10.5f * this.speedRateByDoll;
    }
    /// <summary>
    /// Records each track heard in the PlayerPrefs "music" comma list. Loop parts, "StopBGM", empty
    /// names and "BGM_wind" are never recorded, nor is a name already in the list.
    /// </summary>
    private void CheckMusicList(string s)
    {
        bool flag = true;
        string text = PlayerPrefs.GetString("music");
        string[] array = text.Split(new char[]
        {
            ','
        });
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i] == s)
            {
                flag = false;
                break;
            }
        }
        if (s.Contains("Loop") || s == "StopBGM" || s.Length == 0 || s == "BGM_wind")
        {
            flag = false;
        }
        if (flag)
        {
            PlayerPrefs.SetString("music", text + "," + s);
        }
    }
    /// <summary>
    /// "StopBGM" starts a 3-second fade-out. Any other track is loaded from Resources "Sounds/" and
    /// played, unless it is already the current track or music is off.
    /// </summary>
    public void PlayBGM(string s)
    {
        this.CheckMusicList(s);
        if (s == "StopBGM")
        {
            this.nowBGM = string.Empty;
            this.volumeDownTimeLeft = 3f;
            this.volumeDownFadeTime = 3f;
            this.volumeDown = true;
        }
        else if (this.nowBGM != s && this.BGMon)
        {
            // BGM_sad2 plays once without looping, and Update then switches to "BGM_sad2Loop" when
            // it ends.
            if (s == "BGM_sad2")
            {
                UnityEngine.Debug.Log("loop");
                this.myBGM.loop = false;
                this.loopPart = true;
            }
            else
            {
                this.myBGM.loop = true;
            }
            this.volumeDown = false;
            this.myBGM.volume = 1f;
            // The previous clip is kept in pastAudio only when one was loaded before.
            this.pastBGM = this.nowBGM;
            this.nowBGM = s;
            AudioClip audioClip = this.nowAudio;
            if (this.pastBGM != string.Empty && this.pastBGM == this.nowBGM)
            {
                this.nowAudio = this.pastAudio;
            }
            else
            {
                this.nowAudio = (Resources.Load("Sounds/" + this.nowBGM) as AudioClip);
            }
            if (audioClip != null)
            {
                this.pastAudio = audioClip;
            }
            this.myBGM.clip = this.nowAudio;
            this.myBGM.Play();
        }
    }
    private AudioClip pastAudio;
    private AudioClip nowAudio;
    /// <summary>
    /// Plays the named clip from soundClips once at full volume. Nothing plays while switch 381 is
    /// set or sound is off, and silentOneTime swallows exactly one call.
    /// </summary>
    public void PlaySound(string s)
    {
        if (!this.switchList[381])
        {
            this.myAudio.volume = 1f;
            if (this.silentOneTime)
            {
                this.silentOneTime = false;
            }
            else if (this.soundOn)
            {
                bool flag = false;
                if (this.playingList.Count > 0)
                {
                    // A name requested again before ResetPlayingList runs is skipped, so bursts of
                    // the same sound play once.
                    for (int i = 0; i < this.playingList.Count; i++)
                    {
                        if (this.playingList[i] == s)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                if (!flag)
                {
                    for (int j = 0; j < this.soundClips.Count; j++)
                    {
                        if (this.soundClips[j].name == s)
                        {
                            this.myAudio.PlayOneShot(this.soundClips[j]);
                            this.playingList.Add(s);
                            // Invoke looks the method up by its name string, so renaming
                            // ResetPlayingList stops the list from ever clearing. The first reset
                            // clears all names, about 0.05 s after a play.
                            base.Invoke("ResetPlayingList", 0.05f);
                            break;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same as the one-argument form but sets the volume to vol, and it does not check switch 381.
    /// The volume stays at vol until the next one-argument PlaySound resets it to 1.
    /// </summary>
    public void PlaySound(string s, float vol)
    {
        if (this.silentOneTime)
        {
            this.silentOneTime = false;
        }
        else if (this.soundOn)
        {
            bool flag = false;
            if (this.playingList.Count > 0)
            {
                for (int i = 0; i < this.playingList.Count; i++)
                {
                    if (this.playingList[i] == s)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            if (!flag)
            {
                for (int j = 0; j < this.soundClips.Count; j++)
                {
                    if (this.soundClips[j].name == s)
                    {
                        this.myAudio.volume = vol;
                        this.myAudio.PlayOneShot(this.soundClips[j]);
                        this.playingList.Add(s);
                        base.Invoke("ResetPlayingList", 0.05f);
                        break;
                    }
                }
            }
        }
    }
    private void ResetPlayingList()
    {
        this.playingList.Clear();
    }
    private List<string> playingList = new List<string>();
    private bool loopPart;
    /// <summary>
    /// Called once from SetScene's first wiring. It loads sound-effect clips, gives centerSlot
    /// three empty parts, reads the XML tables, and applies the sound options.
    /// </summary>
    private void ReadDataSources()
    {
        if (GameObject.Find("ResourceBridge"))
        {
            GameObject bridge = GameObject.Find("ResourceBridge").gameObject;
            // A ResourceBridge object hands over its clip list and is destroyed, so
            // Resources.LoadAll is not run.
            this.soundClips = bridge.GetComponent<ResourceBridge>().soundList;
            UnityEngine.Object.Destroy(bridge);
        }
        else
        {
            object[] array = Resources.LoadAll("Sounds");
            this.soundClips.Clear();
            for (int i = 0; i < array.Length; i++)
            {
                // The object's ToString includes the clip name, so every clip with "BGM" in its
                // name stays out of the effects list.
                if (!array[i].ToString().Contains("BGM"))
                {
                    this.soundClips.Add(array[i] as AudioClip);
                }
            }
        }
        // Ensures GetMagicPower's slot 4 can read parts[0] to parts[2] when no center slot is set.
        if (this.centerSlot.Length == 0)
        {
            this.centerSlot = new string[]
            {
                string.Empty,
                string.Empty,
                string.Empty
            };
        }
        this.SetXMLFiles();
        this.SetOption();
    }
    /// <summary>
    /// Missing options default to on (1) before being read, so a first run starts with sound and
    /// music enabled.
    /// </summary>
    private void SetOption()
    {
        if (!PlayerPrefs.HasKey("soundOption"))
        {
            PlayerPrefs.SetInt("soundOption", 1);
        }
        if (!PlayerPrefs.HasKey("BGMOption"))
        {
            PlayerPrefs.SetInt("BGMOption", 1);
        }
        if (PlayerPrefs.GetInt("soundOption") == 1)
        {
            this.soundOn = true;
        }
        else
        {
            this.soundOn = false;
        }
        if (PlayerPrefs.GetInt("BGMOption") == 1)
        {
            this.BGMon = true;
        }
        else
        {
            this.BGMon = false;
        }
    }
    public string[] centerSlot;
    public float thunderMagicMpRate = 1f;
    [HideInInspector]
    public long nowMagicPower;
    [HideInInspector]
    public long nowNeedMp;
    public float speedRateByDoll = 1f;
    /// <summary>
    /// Adds power to member num's HP, clamped to its max. Example: hp 90, max 100, power 25 gives
    /// 100. A negative power lowers HP with no lower bound.
    /// </summary>
    public void RecoverHP(int num, long power)
    {
        this.hp[num] += power;
        if (this.hp[num] > this.maxHp[num])
        {
            this.hp[num] = this.maxHp[num];
        }
    }
    public void RecoverMP(int num, long power)
    {
        this.mp[num] += power;
        if (this.mp[num] > this.maxMp[num])
        {
            this.mp[num] = this.maxMp[num];
        }
    }
    /// <summary>
    /// Returns the story text with that ID, with each "^n" marker turned into a newline, or an
    /// empty string when no entry matches.
    /// </summary>
    public string GetStoryText(int id)
    {
        string result = string.Empty;
        for (int i = 0; i < this.storyXML.Count; i++)
        {
            if (this.storyXML[i].StoryTextID == id.ToString())
            {
                result = this.storyXML[i].StoryText.Replace("^n", "\n");
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Returns only the part before the first "^n^nn" marker. Example: "Title^n^nnBody" gives
    /// "Title".
    /// </summary>
    public string GetStoryText_title(int id)
    {
        string result = string.Empty;
        for (int i = 0; i < this.storyXML.Count; i++)
        {
            if (this.storyXML[i].StoryTextID == id.ToString())
            {
                string text = this.storyXML[i].StoryText.Replace("^n^nn", "/");
                result = text.Split(new char[]
                {
                    '/'
                })[0];
                break;
            }
        }
        return result;
    }
    [HideInInspector]
    public List<enemyNameStat> enemyNameStat = new List<enemyNameStat>();

    [HideInInspector]
    public List<enemyStat> enemyStats = new List<enemyStat>();

    [HideInInspector]
    public List<dollNameStat> dollNameStat = new List<dollNameStat>();

    [HideInInspector]
    public List<dollStat> dollStats = new List<dollStat>();

    [HideInInspector]
    public List<magicStat> magicStats = new List<magicStat>();

    [HideInInspector]
    public List<magicNameStat> magicNameStats = new List<magicNameStat>();

    [HideInInspector]
    public List<itemStat> itemInfo = new List<itemStat>();

    [HideInInspector]
    public List<itemNameStat> itemNameInfo = new List<itemNameStat>();

    [HideInInspector]
    public List<StoryXMLField> storyXML = new List<StoryXMLField>();

    private List<string> storyTextList = new List<string>();
    public string nowMakingTarget;
    public int nowMakingCount;
    public XmlDocument dc_infoText = new XmlDocument();
    public XmlDocument dc_dollName = new XmlDocument();
    public XmlDocument dc_enemyName = new XmlDocument();
    public XmlDocument dc_itemName = new XmlDocument();
    public XmlDocument dc_magicName = new XmlDocument();
    public XmlDocument dc_nameList = new XmlDocument();
    public XmlDocument dc_story = new XmlDocument();
    public XmlDocument dc_talkList = new XmlDocument();
    public List<AudioClip> soundClips = new List<AudioClip>();
    private AudioSource myAudio;
    private AudioSource myBGM;
    /// <summary>
    /// Rebuilds every text and stat table from the XML files under the data path, using the current
    /// language suffix for localized files. Item names are read before the info and talk texts, so
    /// "#id$" markers in those texts can be replaced by item names.
    /// </summary>
    public void SetXMLFiles()
    {
        List<InfoXMLField> infoXML = InfoXML.Read(Application.dataPath + "/Resources/XML/infoTextXML_" + this.language + ".xml");
        this.infoText.Clear();
        this.infoTextID.Clear();
        this.itemInfo = ItemIO.Read(Application.dataPath + "/Resources/XML/itemInfoXML.xml");
        this.itemNameInfo = ItemNameIO.Read(Application.dataPath + "/Resources/XML/itemNameXML_" + this.language + ".xml");
        for (int i = 0; i < infoXML.Count; i++)
        {
            string text = infoXML[i].infoText.Replace("^n", "\n");
            // Replaces the first "#...$" marker in the text with the name of the matching item.
            // Example: "Find #herb$" becomes "Find " plus the name of item "herb". Any later
            // marker in the same text is left unchanged, and so is a marker with no matching item.
            if (text.Contains("#") && text.Contains("$"))
            {
                string marker = text.Substring(text.IndexOf("#"), text.IndexOf("$") - text.IndexOf("#")) + "$";
                string itemID = marker.Substring(1, marker.Length - 2);
                for (int j = 0; j < this.itemNameInfo.Count; j++)
                {
                    if (this.itemNameInfo[j].id == itemID)
                    {
                        text = text.Replace(marker, this.itemNameInfo[j].name);
                        break;
                    }
                }
            }
            this.infoText.Add(text);
            // IDs are parsed as integers, so a non-numeric ID throws and stops the rebuild.
            this.infoTextID.Add(int.Parse(infoXML[i].infoTextID));
        }
        List<RecTalk> talkList = TalkIO.Read(Application.dataPath + "/Resources/XML/talkListXML_" + this.language + ".xml");
        this.talkList_text.Clear();
        this.talkList_id.Clear();
        for (int k = 0; k < talkList.Count; k++)
        {
            string text = talkList[k].talkText.Replace("^n", "\n");
            if (text.Contains("#") && text.Contains("$"))
            {
                string marker = text.Substring(text.IndexOf("#"), text.IndexOf("$") - text.IndexOf("#")) + "$";
                string itemID = marker.Substring(1, marker.Length - 2);
                for (int l = 0; l < this.itemNameInfo.Count; l++)
                {
                    if (this.itemNameInfo[l].id == itemID)
                    {
                        text = text.Replace(marker, this.itemNameInfo[l].name);
                        break;
                    }
                }
            }
            this.talkList_text.Add(text);
            this.talkList_id.Add(int.Parse(talkList[k].talkID));
        }
        this.enemyStats = EnemyIO.Read(Application.dataPath + "/Resources/XML/enemyInfoXML.xml");
        this.enemyNameStat = EnemyNameIO.Read(Application.dataPath + "/Resources/XML/enemyNameXML_" + this.language + ".xml");
        this.dollStats = DollIO.Read(Application.dataPath + "/Resources/XML/dollInfoXML.xml");
        this.dollNameStat = DollNameIO.Read(Application.dataPath + "/Resources/XML/dollNameXML_" + this.language + ".xml");
        this.magicStats = MagicIO.Read(Application.dataPath + "/Resources/XML/magicInfoXML.xml");
        this.magicNameStats = MagicNameIO.Read(Application.dataPath + "/Resources/XML/magicNameXML_" + this.language + ".xml");
        this.storyXML = StoryXML.Read(Application.dataPath + "/Resources/XML/storyTextXML_" + this.language + ".xml");
        List<NameXMLField> nameList = NameXML.Read(Application.dataPath + "/Resources/XML/nameListXML_" + this.language + ".xml");
        this.nameList_text.Clear();
        this.nameList_id.Clear();
        for (int m = 0; m < nameList.Count; m++)
        {
            this.nameList_text.Add(nameList[m].nameText);
            this.nameList_id.Add(nameList[m].nameTextID);
        }
        // A stored reset flag of 1 is cleared and the current scene is reloaded after the tables
        // are built.
        if (PlayerPrefs.GetInt("reset") == 1)
        {
            PlayerPrefs.SetInt("reset", 0);
            SceneManager.LoadScene(Application.loadedLevelName);
        }
    }
    /// <summary>
    /// Coroutine that downloads the eight localized XML documents one after another into the dc_
    /// fields, then calls SetXMLFiles.
    /// </summary>
    public IEnumerator DownloadXML()
    {
        this.dc_infoText = new XmlDocument();
        this.dc_dollName = new XmlDocument();
        this.dc_enemyName = new XmlDocument();
        this.dc_itemName = new XmlDocument();
        this.dc_magicName = new XmlDocument();
        this.dc_nameList = new XmlDocument();
        this.dc_story = new XmlDocument();
        this.dc_talkList = new XmlDocument();
        // With a null XmlResolver, LoadXml does not fetch external DTDs or entities named in the
        // documents.
        this.dc_infoText.XmlResolver = null;
        this.dc_dollName.XmlResolver = null;
        this.dc_enemyName.XmlResolver = null;
        this.dc_itemName.XmlResolver = null;
        this.dc_magicName.XmlResolver = null;
        this.dc_nameList.XmlResolver = null;
        this.dc_story.XmlResolver = null;
        this.dc_talkList.XmlResolver = null;
        WWW www = new WWW("http://xmlhost.example/WS3XML/infoTextXML_" + this.language + ".xml");
        yield return www;
        // A response shorter than 100 characters sets "reset" to 0, but LoadXml still runs on it,
        // and badly formed text makes LoadXml throw and ends the coroutine.
        if (www.text.Trim().Length < 100)
        {
            PlayerPrefs.SetInt("reset", 0);
        }
        this.dc_infoText.LoadXml(www.text.Trim());
        www = new WWW("http://xmlhost.example/WS3XML/enemyNameXML_" + this.language + ".xml");
        yield return www;
        if (www.text.Trim().Length < 100)
        {
            PlayerPrefs.SetInt("reset", 0);
            UnityEngine.Debug.Log("n2");
        }
        this.dc_enemyName.LoadXml(www.text.Trim());
        www = new WWW("http://xmlhost.example/WS3XML/dollNameXML_" + this.language + ".xml");
        yield return www;
        if (www.text.Trim().Length < 100)
        {
            PlayerPrefs.SetInt("reset", 0);
            UnityEngine.Debug.Log("n3");
        }
        this.dc_dollName.LoadXml(www.text.Trim());
        www = new WWW("http://xmlhost.example/WS3XML/itemNameXML_" + this.language + ".xml");
        yield return www;
        if (www.text.Trim().Length < 100)
        {
            PlayerPrefs.SetInt("reset", 0);
            UnityEngine.Debug.Log("n4");
        }
        this.dc_itemName.LoadXml(www.text.Trim());
        www = new WWW("http://xmlhost.example/WS3XML/magicNameXML_" + this.language + ".xml");
        yield return www;
        if (www.text.Trim().Length < 100)
        {
            PlayerPrefs.SetInt("reset", 0);
            UnityEngine.Debug.Log("n5");
        }
        this.dc_magicName.LoadXml(www.text.Trim());
        www = new WWW("http://xmlhost.example/WS3XML/nameListXML_" + this.language + ".xml");
        yield return www;
        if (www.text.Trim().Length < 100)
        {
            PlayerPrefs.SetInt("reset", 0);
            UnityEngine.Debug.Log("n6");
        }
        this.dc_nameList.LoadXml(www.text.Trim());
        www = new WWW("http://xmlhost.example/WS3XML/StoryTextXML_" + this.language + ".xml");
        yield return www;
        if (www.text.Trim().Length < 100)
        {
            PlayerPrefs.SetInt("reset", 0);
            UnityEngine.Debug.Log("n7");
        }
        this.dc_story.LoadXml(www.text.Trim());
        www = new WWW("http://xmlhost.example/WS3XML/talkListXML_" + this.language + ".xml");
        yield return www;
        if (www.text.Trim().Length < 100)
        {
            PlayerPrefs.SetInt("reset", 0);
            UnityEngine.Debug.Log("n8");
        }
        this.dc_talkList.LoadXml(www.text.Trim());
        this.SetXMLFiles();
        yield break;
    }
    /// <summary>
    /// Looks up info text by numeric ID and returns an empty string when no entry has that ID.
    /// </summary>
    public string GetInfoText(int num)
    {
        string text = string.Empty;
        bool flag = false;
        if (num == 206)
        {
            // Text 206 takes text 222 in place of "#story", and is found by its ID like the rest.
            text = this.infoText[this.infoTextID.IndexOf(206)].Replace("#story", this.GetInfoText(222));
            flag = true;
        }
        if (!flag)
        {
            for (int i = 0; i < this.infoTextID.Count; i++)
            {
                if (this.infoTextID[i] == num)
                {
                    text = this.infoText[i];
                    break;
                }
            }
        }
        return text;
    }
    /// <summary>
    /// Returns the talk text with that ID with "^n" turned into newlines, or an empty string when
    /// the ID is not found.
    /// </summary>
    public string GetTalkText(int num)
    {
        string text = string.Empty;
        for (int i = 0; i < this.talkList_id.Count; i++)
        {
            if (this.talkList_id[i] == num)
            {
                text = this.talkList_text[i];
                break;
            }
        }
        return text.Replace("^n", "\n");
    }
    /// <summary>
    /// Looks up a display name by its string ID, such as a scene name in AddDays, and returns an
    /// empty string when none matches.
    /// </summary>
    public string GetName(string id)
    {
        string result = string.Empty;
        for (int i = 0; i < this.nameList_id.Count; i++)
        {
            if (this.nameList_id[i] == id)
            {
                result = this.nameList_text[i];
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Returns the historyTime at which the object comes back, or 0 when it is not waiting.
    /// Example: an entry "tree1234+150" at historyTime 120 returns 150; at 150 or later the entry
    /// is removed and 0 is returned. The key is the event name plus floor(x*100), matched with
    /// Contains.
    /// </summary>
    public float CheckRegenList(GameObject obj)
    {
        int num = 0;
        string text = obj.GetComponent<EventLoader>().eventName + Mathf.Floor(obj.transform.position.x * 100f);
        int index = 0;
        for (int i = 0; i < this.regenList.Count; i++)
        {
            if (this.regenList[i].Contains(text))
            {
                index = i;
                num = int.Parse(this.regenList[i].Split(new char[]
                {
                    '+'
                })[1]);
                break;
            }
        }
        // Both "no entry" and "time reached" give 0; only a reached time also removes the entry.
        if (num == 0 || num <= this.historyTime)
        {
            if (num > 0)
            {
                this.regenList.RemoveAt(index);
            }
            return 0f;
        }
        return num;
    }
    /// <summary>
    /// Advances the day count, shows the notice and refreshes the day, map and sport labels. It
    /// also adds num cloth while the player holds fewer than 30.
    /// </summary>
    public void AddDays(int num)
    {
        this.days += num;
        this.ui.ShowInfoText(203, "#days", num.ToString(), 0f);
        if (this.ui.mapNameText)
        {
            this.ui.mapNameText.text = this.GetName(this.nowSceneName);
        }
        if (this.ui.dayText)
        {
            this.ui.dayText.text = this.GetInfoText(202).Replace("#day", this.days.ToString());
        }
        if (this.ui.sportTimesText)
        {
            this.ui.sportTimesText.text = this.sportTimes.ToString();
        }
        // Cloth is capped at 30. Example: 28 cloth plus 5 gives 33, which is set back to
        // "cloth+30". At 30 or more no cloth is added.
        if (this.CountItem("cloth") < 30)
        {
            this.AddItem("cloth", num);
            int clothCount = this.CountItem("cloth");
            if (clothCount > 30)
            {
                for (int i = 0; i < this.myItemList.Count; i++)
                {
                    if (this.myItemList[i].Split(new char[]
                    {
                        '+'
                    })[0] == "cloth")
                    {
                        this.myItemList[i] = "cloth+30";
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// True when some entry for id holds at least count. A bare id entry counts as one, so it
    /// passes only when count is 1.
    /// </summary>
    public bool CheckItem(string id, int count)
    {
        bool result = false;
        int num = 0;
        for (int i = 0; i < this.myItemList.Count; i++)
        {
            if (this.myItemList[i].Split(new char[]
            {
                '+'
            })[0] == id)
            {
                if (this.myItemList[i].Contains("+"))
                {
                    if (int.Parse(this.myItemList[i].Split(new char[]
                    {
                        '+'
                    })[1]) >= count)
                    {
                        result = true;
                    }
                }
                else if (count == 1)
                {
                    result = true;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Records when the object should return: historyTime + rTime. Example: eventName "tree", x
    /// 12.345 and historyTime 100 with rTime 50 give "tree1234+150".
    /// </summary>
    public void AddRegenList(GameObject obj, int rTime)
    {
        this.regenList.Add(string.Concat(new object[]
        {
            obj.GetComponent<EventLoader>().eventName,
            Mathf.Floor(obj.transform.position.x * 100f),
            "+",
            this.historyTime + rTime
        }));
    }
    /// <summary>
    /// Adds s to the PlayerPrefs "illust" comma list unless an entry equals it exactly.
    /// </summary>
    public void AddIllustList(string s)
    {
        string illusts = PlayerPrefs.GetString("illust");
        if (illusts.Length == 0)
        {
            PlayerPrefs.SetString("illust", s);
        }
        else
        {
            string[] array = illusts.Split(new char[]
            {
                ','
            });
            bool flag = false;
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == s)
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                PlayerPrefs.SetString("illust", illusts + "," + s);
            }
        }
    }
    public string GetNowSceneName()
    {
        return SceneManager.GetActiveScene().name;
    }
    /// <summary>
    /// Moves to the matching "_under" scene, or "_inner" for Spring_Levgato, arriving at the root
    /// warp circle facing 180 degrees.
    /// </summary>
    private void GoToRoot()
    {
        this.startAngle = 180f;
        this.startPointName = "warpCircle_root";
        string text = this.nowSceneName + "_under";
        if (this.nowSceneName == "Spring_Levgato")
        {
            text = this.nowSceneName + "_inner";
        }
        this.ChangeScene(text);
    }
    /// <summary>
    /// Stores the target scene in nowSceneName and loads "LoadingScene" instead of sName. Leaving
    /// the house clears nowHome. Events and open panels are reset so they do not carry over.
    /// </summary>
    public void ChangeScene(string sName)
    {
        this.volumeDown = false;
        this.myBGM.volume = 1f;
        this.eo.eventOperating = false;
        if (!sName.Contains("WitchHouse"))
        {
            this.nowHome = false;
        }
        this.nowSceneName = sName;
        this.ui.panelList.Clear();
        SceneManager.LoadScene("LoadingScene");
    }
    /// <summary>
    /// Loads "LoadingScene" with nowSceneName unchanged. Unlike ChangeScene, nowHome is cleared
    /// when the current scene is a WitchHouse one.
    /// </summary>
    public void ReloadScene()
    {
        this.volumeDown = false;
        this.myBGM.volume = 1f;
        this.eo.eventOperating = false;
        if (this.nowSceneName.Contains("WitchHouse"))
        {
            this.nowHome = false;
        }
        this.ui.panelList.Clear();
        SceneManager.LoadScene("LoadingScene");
    }
    /// <summary>
    /// Loads sName directly. startPointName and startAngle are kept for SetScene's spawn step,
    /// which gives a named start point precedence only when startPoint is zero.
    /// </summary>
    public void ChangeScene(string sName, string stn, float sa)
    {
        this.ui.nowPanel = null;
        this.ui.panelList.Clear();
        this.eo.el = null;
        this.startPointName = stn;
        this.startAngle = sa;
        this.ui.panelList.Clear();
        SceneManager.LoadScene(sName);
    }
    /// <summary>
    /// Adds navigation, collision and attack components to the player and registers it in members.
    /// It must run after SetScene has cleared members, so the player lands at index 0.
    /// </summary>
    public void SetPlayerObjBasic()
    {
        this.playerObj.AddComponent<NavMeshAgent>();
        NavMeshAgent agent = this.playerObj.GetComponent<NavMeshAgent>();
        agent.speed = this.GetWalkSpeed();
        agent.angularSpeed = 3000f;
        agent.acceleration = 900f;
        agent.height = 170f;
        this.playerObj.AddComponent<CapsuleCollider>();
        CapsuleCollider capsule = this.playerObj.GetComponent<CapsuleCollider>();
        capsule.radius = 30f;
        capsule.height = 170f;
        capsule.center = new Vector3(0f, 80f, 0f);
        this.playerObj.AddComponent<Obj_basic>();
        Obj_basic objBasic = this.playerObj.GetComponent<Obj_basic>();
        objBasic.attackEffect = "attackEffect";
        objBasic.attackShakeTime = 0.5f;
        objBasic.attackSound = "attack_1";
        objBasic.attackStopDistance = 2f;
        objBasic.endTimingAfterAttack = 1f;
        // Player.SetStart has to run before its head is read as the attack point.
        this.playerObj.GetComponent<Player>().SetStart();
        objBasic.attackPoint = this.playerObj.GetComponent<Player>().head;
        // The head's "failureObj" child is removed when switch 1 is unset or switch 276 is set.
        if (!this.switchList[1] || this.switchList[276])
        {
            UnityEngine.Object.Destroy(this.playerObj.GetComponent<Player>().head.transform.Find("failureObj").gameObject);
        }
        this.members.Add(this.playerObj);
        // The event checker is parented to the player and given a fixed local offset and scale, so
        // it follows in front of the player.
        GameObject eventChecker = UnityEngine.Object.Instantiate(Resources.Load("eventChecker") as GameObject, this.playerObj.transform.position + this.playerObj.transform.forward, Quaternion.identity);
        eventChecker.transform.SetParent(this.playerObj.transform);
        eventChecker.name = "eventChecker";
        eventChecker.transform.localPosition = new Vector3(3.96f, 0f, 45.46f);
        eventChecker.transform.localScale = new Vector3(45.46f, 45.46f, 45.46f);
    }
    /// <summary>
    /// True when mapName is in areaList; SetScene adds each scene it enters.
    /// </summary>
    public bool CheckMap(string mapName)
    {
        bool result = false;
        for (int i = 0; i < this.areaList.Count; i++)
        {
            if (this.areaList[i] == mapName)
            {
                result = true;
            }
        }
        return result;
    }
    /// <summary>
    /// Sets up each scene. It fills save defaults, wires components on the first call, spawns or
    /// finds the player, leader, cameras and party, applies the arrival effect, and schedules music
    /// at 0.1 s, the data-ready flag at 0.2 s and autosave at 0.3 s. dataSetSetting stays false
    /// until the 0.2 s Invoke.
    /// </summary>
    public void SetScene(bool staticCamera, float view, Color cameraColor, bool noAutoSave)
    {
        this.nowMapBasicView = view;
        if (this.airuddyObjName.Length == 0)
        {
            this.airuddyObjName = "airuddy_0";
        }
        this.dataSetSetting = false;
        // Gives "+1" to doll entries saved without a '+' suffix.
        for (int i = 0; i < this.dollList.Count; i++)
        {
            if (!this.dollList[i].Contains("+"))
            {
                this.dollList[i] += "+1";
            }
        }
        if (this.nowStoryLine == 0)
        {
            this.nowStoryLine = 1;
        }
        // An empty party gets "playerObj" as entry 0, so the spawn loop below starts at index 1
        // and skips the player.
        if (this.memberNames.Count == 0)
        {
            this.memberNames.Add("playerObj");
        }
        this.nowSceneName = this.GetNowSceneName();
        if (!this.CheckMap(this.nowSceneName))
        {
            this.areaList.Add(this.nowSceneName);
        }
        // members is rebuilt for the new scene: SetPlayerObjBasic adds the player, then the party
        // spawn loop adds the rest.
        this.members.Clear();
        if (this.nowSceneName.Contains("WitchHouse"))
        {
            this.homeController = GameObject.Find("homeUI").GetComponent<HomeController>();
            this.nowHome = true;
        }
        // A null ui marks the first call. The sibling components and the BGM child source are
        // wired once, and the sound and XML tables are loaded once.
        if (this.ui == null)
        {
            this.ui = base.GetComponent<UIOperator>();
            this.eo = base.GetComponent<EventOperator>();
            this.bs = base.GetComponent<BattleSystem>();
            this.myAudio = base.GetComponent<AudioSource>();
            this.myBGM = base.transform.Find("BGM").GetComponent<AudioSource>();
            this.myBGM.loop = true;
            this.ReadDataSources();
        }
        if (!this.titleMode)
        {
            if (!this.nowHome)
            {
                GameObject miniMap = UnityEngine.Object.Instantiate(Resources.Load("Map/miniMap") as GameObject, new Vector3(0f, 0f, 0f), Quaternion.identity);
                miniMap.name = "miniMap";
            }
            if (this.playerObj == null)
            {
                if (GameObject.Find("playerObj"))
                {
                    this.playerObj = GameObject.Find("playerObj").gameObject;
                }
                else
                {
                    Vector3 position = new Vector3(0f, 0f, 0f);
                    // Spawn position precedence: a non-zero saved startPoint, then the named start
                    // object, then the scene's "startPoint" object, which also resets the angle to
                    // 180.
                    if (this.startPoint != new Vector3(0f, 0f, 0f))
                    {
                        position = this.startPoint;
                    }
                    else if (this.startPointName.Length > 0)
                    {
                        position = GameObject.Find(this.startPointName).transform.position;
                    }
                    else
                    {
                        position = GameObject.Find("startPoint").transform.position;
                        this.startAngle = 180f;
                    }
                    this.playerObj = UnityEngine.Object.Instantiate(Resources.Load("Character/" + this.airuddyObjName) as GameObject, position, Quaternion.Euler(0f, this.startAngle, 0f));
                    this.playerObj.name = "playerObj";
                }
            }
            // An empty leader name makes the player the leader; otherwise the named scene object
            // is used.
            if (this.leaderObjName.Length == 0)
            {
                this.leaderObj = this.playerObj;
            }
            else
            {
                this.leaderObj = GameObject.Find(this.leaderObjName).gameObject;
            }
            this.playerObj.tag = "characterObj";
            // The root and its body, hair and optional robe children are all set to layer 8.
            this.playerObj.layer = 8;
            this.playerObj.transform.Find("body").gameObject.layer = 8;
            this.playerObj.transform.Find("hair").gameObject.layer = 8;
            if (this.playerObj.transform.Find("robe"))
            {
                this.playerObj.transform.Find("robe").gameObject.layer = 8;
            }
            this.playerObj.AddComponent<Player>();
            if (!this.nowHome)
            {
                // Home scenes get no minimap. Elsewhere the icon is unparented so it does not turn
                // with the player, and the camera is tilted 27 degrees on its local z axis.
                GameObject miniMapCamera = UnityEngine.Object.Instantiate(Resources.Load("Map/miniMapCamera") as GameObject, this.playerObj.transform.position + new Vector3(0f, 50f, 0f), Quaternion.Euler(90f, 0f, 0f));
                this.playerObj.GetComponent<Player>().miniMapPoint = miniMapCamera.transform.Find("icon").transform;
                this.playerObj.GetComponent<Player>().miniMapPoint.transform.SetParent(null);
                miniMapCamera.transform.rotation = Quaternion.Euler(90f, 0f, 27f);
                miniMapCamera.name = "miniMapCamera";
                this.playerObj.GetComponent<Player>().miniMapCamera = miniMapCamera.transform;
            }
            // A main camera is created only when the scene lacks one, and its inner camera starts
            // disabled.
            if (!GameObject.Find("mainCamera"))
            {
                GameObject mainCamera = UnityEngine.Object.Instantiate(Resources.Load("Map/mainCamera") as GameObject, this.playerObj.transform.position + this.cameraBasicPosition, Quaternion.Euler(30.79f, -25.93f, 0.3f));
                mainCamera.name = "mainCamera";
                mainCamera.transform.Find("camera").GetComponent<Camera>().fieldOfView = view;
                mainCamera.transform.Find("camera").GetComponent<Camera>().backgroundColor = cameraColor;
                mainCamera.transform.Find("camera").GetComponent<Camera>().enabled = false;
            }
        }
        // UI and event setup run after the player exists and before camera placement.
        this.ui.SetStart();
        this.eo.SetStart();
        if (!this.titleMode)
        {
            if (!this.nowHome)
            {
                this.ui.SetPlayUI();
            }
            this.playerObj.AddComponent<BattleInfo>();
            this.SetPlayerObjBasic();
            // Clears the spawn data so the next scene load does not reuse this start point.
            this.startPointName = string.Empty;
            this.startPoint = new Vector3(0f, 0f, 0f);
            if (!staticCamera)
            {
                if (this.leaderObj)
                {
                    this.eo.SetCameraPosition(this.leaderObj, true);
                    this.eo.cameraTargetTrans = this.leaderObj.transform;
                }
                else
                {
                    this.eo.SetCameraPosition(this.playerObj, true);
                    this.eo.cameraTargetTrans = this.playerObj.transform;
                }
            }
            else
            {
                this.eo.SetCameraPosition(GameObject.Find("startPoint").gameObject, true);
            }
            this.ui.SetMapNamePanel();
        }
        this.ui.SetFadePanel(null, string.Empty, 0.5f, true);
        // Only one arrival effect applies, in this order: after sleeping, after a warp, house
        // entry with switch 46, or the underground camera move with switch 167. The one-shot flags
        // are cleared as they are used.
        if (this.afterSleep)
        {
            this.playerObj.transform.position = GameObject.Find("sleepPoint").transform.position;
            this.playerObj.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            this.afterSleep = false;
        }
        else if (this.warped)
        {
            this.PlaySound("warpSound");
            UnityEngine.Object.Instantiate(Resources.Load("Effect/warpEffect2") as GameObject, this.playerObj.transform.position, Quaternion.identity);
            this.playerObj.GetComponent<Player>().Animate("afterWarp", 0f);
            this.warped = false;
        }
        else if (this.switchList[46] && this.nowHome)
        {
            this.playerObj.transform.position = GameObject.Find("enterPoint").transform.position;
            this.playerObj.GetComponent<Player>().MoveToPoint(GameObject.Find("startPoint").transform.position, "run_step", "idle");
            this.switchList[46] = false;
        }
        else if (this.switchList[167])
        {
            this.eo.CameraMove(GameObject.Find("underStart").transform.position, false);
            this.switchList[167] = false;
        }
        if (this.ui.dayText)
        {
            this.ui.dayText.text = this.GetInfoText(202).Replace("#day", this.days.ToString());
        }
        if (this.ui.sportTimesText)
        {
            this.ui.sportTimesText.text = this.sportTimes.ToString();
        }
        // Spawns party members after index 0 in a line behind the player. Example: member 2
        // appears 6 units behind. Each clone is renamed to its party name so RemoveParty can find
        // it.
        if (this.memberNames.Count > 1)
        {
            for (int j = 1; j < this.memberNames.Count; j++)
            {
                string name = this.memberNames[j];
                // Switch 240 swaps in the "adrian4" prefab, but the object keeps the name
                // "adrian".
                if (name == "adrian" && this.switchList[240])
                {
                    name = "adrian4";
                }
                GameObject member = UnityEngine.Object.Instantiate(Resources.Load("Character/" + name) as GameObject, this.playerObj.transform.position - this.playerObj.transform.forward * 3f * j, this.playerObj.transform.rotation);
                member.name = this.memberNames[j];
                this.members.Add(member);
            }
        }
        this.triggerStaying = false;
        this.lastEventObj = null;
        // Invoke finds methods by name, so renaming PlayNowMapBGM, CheckAutoSave or
        // SetDataSettingOK stops these delayed calls.
        base.Invoke("PlayNowMapBGM", 0.1f);
        this.eo.eventOperating = false;
        if (!noAutoSave)
        {
            base.Invoke("CheckAutoSave", 0.3f);
        }
        base.Invoke("SetDataSettingOK", 0.2f);
        // The scene must have a "Canvas" object with a SceneStarter, or this step throws.
        SceneStarter starter = GameObject.Find("Canvas").GetComponent<SceneStarter>();
        if (!this.titleMode)
        {
            // Entering the house drops riding and resets the speed rate. Elsewhere the scene's
            // SceneStarter decides whether the riding doll is shown or put away.
            if (this.nowHome)
            {
                this.speedRateByDoll = 1f;
                this.ridingMode = false;
                this.ridingDollName = string.Empty;
            }
            else if (!starter.hideRidingDoll)
            {
                this.playerObj.GetComponent<Player>().SetRidingDoll(false);
            }
            else
            {
                this.playerObj.GetComponent<Player>().SetOffRidingDoll(false);
            }
        }
    }
    private void SetDataSettingOK()
    {
        this.dataSetSetting = true;
    }
    /// <summary>
    /// Drops everything from the first underscore on. Example: "slime_2" becomes "slime", and a
    /// name with no underscore is returned unchanged.
    /// </summary>
    public string GetSpriteName(string ids)
    {
        if (ids.Contains("_"))
        {
            ids = ids.Split(new char[]
            {
                '_'
            })[0];
        }
        return ids;
    }
    /// <summary>
    /// Autosaves only outside title mode, with no event running and no panel open.
    /// </summary>
    private void CheckAutoSave()
    {
        if (!this.titleMode && !this.eo.eventOperating && this.ui.panelList.Count == 0)
        {
            this.AutoSave();
        }
    }
    /// <summary>
    /// A comma list adds each entry. "soulStone6" replaces the first entry containing "soulStone"
    /// and adds nothing if none exists. Any other name is appended.
    /// </summary>
    private void AddMakingList(string list)
    {
        if (list.Contains(","))
        {
            string[] array = list.Split(new char[]
            {
                ','
            });
            for (int i = 0; i < array.Length; i++)
            {
                this.makingList.Add(array[i]);
            }
        }
        else if (list == "soulStone6")
        {
            for (int j = 0; j < this.makingList.Count; j++)
            {
                if (this.makingList[j].Contains("soulStone"))
                {
                    this.makingList[j] = list;
                    break;
                }
            }
        }
        else
        {
            this.makingList.Add(list);
        }
    }
    /// <summary>
    /// Each copy gets the next free number. Example: with "fire+0" and "fire+1" present, adding 2
    /// gives "fire+2" and "fire+3".
    /// </summary>
    public void AddMagic(string id, int count)
    {
        for (int i = 0; i < count; i++)
        {
            int next = 0;
            for (int j = 0; j < this.magicList.Count; j++)
            {
                if (this.magicList[j].Contains(id) && this.magicList[j].Contains("+"))
                {
                    int candidate = int.Parse(this.magicList[j].Split(new char[]
                    {
                        '+'
                    })[1]) + 1;
                    if (candidate > next)
                    {
                        next = candidate;
                    }
                }
            }
            this.magicList.Add(id + "+" + next.ToString());
        }
    }
    /// <summary>
    /// "gold" goes to the gold counter. Otherwise an existing entry's count is increased, or a new
    /// entry is put at the front. Example: with {"herb+2","stone"}, AddItem("herb",3) gives
    /// "herb+5", AddItem("stone",1) gives "stone+2", and AddItem("ore",4) puts "ore+4" first.
    /// </summary>
    public void AddItem(string id, int count)
    {
        if (id == "gold")
        {
            this.gold += count;
        }
        else
        {
            bool flag = false;
            for (int i = 0; i < this.myItemList.Count; i++)
            {
                if (this.myItemList[i].Split(new char[]
                {
                    '+'
                })[0] == id)
                {
                    string[] array = this.myItemList[i].Split(new char[]
                    {
                        '+'
                    });
                    if (array.Length > 1)
                    {
                        this.myItemList[i] = id + "+" + (int.Parse(array[1]) + count);
                    }
                    else
                    {
                        // A bare id already counts as one, so adding count gives count + 1.
                        this.myItemList[i] = id + "+" + (count + 1);
                    }
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                // The list is rebuilt so the new item sits at index 0; a single new item stays a
                // bare id, with no "+1".
                List<string> list = new List<string>();
                list.Add(id);
                for (int j = 0; j < this.myItemList.Count; j++)
                {
                    list.Add(this.myItemList[j]);
                }
                this.myItemList.Clear();
                for (int k = 0; k < list.Count; k++)
                {
                    this.myItemList.Add(list[k]);
                }
                if (count > 1)
                {
                    this.myItemList[0] = this.myItemList[0] + "+" + count;
                }
            }
        }
    }
    /// <summary>
    /// Mean of the player's six stats, truncated. Example: 600+300+120+200+80+50 = 1350 gives 225.
    /// </summary>
    public long GetAverage()
    {
        float sum = this.maxHp[0] + this.maxMp[0] + this.sp[0] + this.str[0] + this.agt[0] + this.def[0];
        return (long)(sum / 6f);
    }
    /// <summary>
    /// Returns the sprite name of the last matching item, or an empty string when none matches.
    /// </summary>
    public string GetItemImageNameByID(string targetID)
    {
        string result = string.Empty;
        for (int i = 0; i < this.itemInfo.Count; i++)
        {
            if (targetID == this.itemInfo[i].id)
            {
                result = this.itemInfo[i].spriteName;
            }
        }
        return result;
    }
    /// <summary>
    /// Builds the description of item num, with "#power" filled in. itemNameInfo and itemInfo are
    /// read at the same position, so both tables must list items in the same order.
    /// </summary>
    public string GetItemExplain(int num)
    {
        string text = this.itemNameInfo[num].explain;
        if (text.Contains("#id="))
        {
            // An explanation of the form "#id=otherId" is replaced by that item's explanation; the
            // whole text is taken as the ID.
            string id = text.Replace("#id=", string.Empty);
            for (int i = 0; i < this.itemNameInfo.Count; i++)
            {
                if (this.itemNameInfo[i].id == id)
                {
                    text = this.itemNameInfo[i].explain;
                    break;
                }
            }
        }
        // Power display: a negative value shows as its absolute value, a value below 1 as a
        // percentage, anything else unchanged. Example: -30 shows 30, 0.25 shows 25, 12 shows 12.
        float power = float.Parse(this.itemInfo[num].power);
        if (power < 0f)
        {
            power = -power;
        }
        else if (power < 1f)
        {
            power *= 100f;
        }
        text = text.Replace("#power", power.ToString());
        return text;
    }
    /// <summary>
    /// Like the numeric form, but finds the position by ID first. An unknown ID falls back to
    /// position 0, which gives the first item's text.
    /// </summary>
    public string GetItemExplain(string ids)
    {
        int num = 0;
        for (int i = 0; i < this.itemNameInfo.Count; i++)
        {
            if (this.itemNameInfo[i].id == ids)
            {
                num = i;
                break;
            }
        }
        string text = this.itemNameInfo[num].explain;
        if (text.Contains("#id="))
        {
            string id = text.Replace("#id=", string.Empty);
            for (int j = 0; j < this.itemNameInfo.Count; j++)
            {
                if (this.itemNameInfo[j].id == id)
                {
                    text = this.itemNameInfo[j].explain;
                    break;
                }
            }
        }
        float power = float.Parse(this.itemInfo[num].power);
        if (power < 0f)
        {
            power = -power;
        }
        else if (power < 1f)
        {
            power *= 100f;
        }
        text = text.Replace("#power", power.ToString());
        return text;
    }
    /// <summary>
    /// Same text as GetItemExplain(string), with the item name and a blank line in front.
    /// </summary>
    public string GetItemExplainWithName(string ids)
    {
        int num = 0;
        for (int i = 0; i < this.itemNameInfo.Count; i++)
        {
            if (this.itemNameInfo[i].id == ids)
            {
                num = i;
                break;
            }
        }
        string text = this.itemNameInfo[num].explain;
        if (text.Contains("#id="))
        {
            string id = text.Replace("#id=", string.Empty);
            for (int j = 0; j < this.itemNameInfo.Count; j++)
            {
                if (this.itemNameInfo[j].id == id)
                {
                    text = this.itemNameInfo[j].explain;
                    break;
                }
            }
        }
        float power = float.Parse(this.itemInfo[num].power);
        if (power < 0f)
        {
            power = -power;
        }
        else if (power < 1f)
        {
            power *= 100f;
        }
        text = text.Replace("#power", power.ToString());
        return this.itemNameInfo[num].name + "\n\n" + text;
    }
    /// <summary>
    /// Adds a list of area names after info text 80 when the item's area field is set and not
    /// "none". Area IDs are comma-separated and shown through GetName.
    /// </summary>
    public string GetItemExplainWithArea(int num)
    {
        string text = this.itemNameInfo[num].explain;
        if (text.Contains("#id="))
        {
            string id = text.Replace("#id=", string.Empty);
            for (int i = 0; i < this.itemNameInfo.Count; i++)
            {
                if (this.itemNameInfo[i].id == id)
                {
                    text = this.itemNameInfo[i].explain;
                    break;
                }
            }
        }
        float power = float.Parse(this.itemInfo[num].power);
        if (power < 0f)
        {
            power = -power;
        }
        else if (power < 1f)
        {
            power *= 100f;
        }
        text = text.Replace("#power", power.ToString());
        if (this.itemInfo[num].area.Length > 0 && this.itemInfo[num].area != "none")
        {
            string[] array = this.itemInfo[num].area.Split(new char[]
            {
                ','
            });
            text = text + "\n\n" + this.GetInfoText(80);
            for (int i = 0; i < array.Length; i++)
            {
                text = text + "\n" + this.GetName(array[i]);
            }
        }
        return text;
    }
    /// <summary>
    /// "innc4", "innc5" and "innc6" spells get info text 565 appended with 2, 3 or 4 in place of
    /// "#num". "innc7" and all other IDs get the plain explanation.
    /// </summary>
    public string GetMagicExplain(int num)
    {
        string result = string.Empty;
        string id = this.magicNameStats[num].id;
        if (id.Contains("innc"))
        {
            if (id.Contains("innc7"))
            {
                result = this.magicNameStats[num].explain;
            }
            else if (id.Contains("innc4"))
            {
                result = this.magicNameStats[num].explain + this.GetInfoText(565).Replace("#num", "2");
            }
            else if (id.Contains("innc5"))
            {
                result = this.magicNameStats[num].explain + this.GetInfoText(565).Replace("#num", "3");
            }
            else if (id.Contains("innc6"))
            {
                result = this.magicNameStats[num].explain + this.GetInfoText(565).Replace("#num", "4");
            }
            else
            {
                result = this.magicNameStats[num].explain;
            }
        }
        else
        {
            result = this.magicNameStats[num].explain;
        }
        return result;
    }
    /// <summary>
    /// Builds the full spell description. magicStats is read at the position where the ID is found
    /// in magicNameStats, so both tables must share their order. An unknown ID gives an empty
    /// string.
    /// </summary>
    public string GetMagicFullExplain(string ids)
    {
        string result = string.Empty;
        for (int i = 0; i < this.magicNameStats.Count; i++)
        {
            if (this.magicNameStats[i].id == ids)
            {
                string text = this.magicStats[i].power;
                if (text.Contains(","))
                {
                    string[] array = text.Split(new char[]
                    {
                        ','
                    });
                    if (!ids.Contains("7normal"))
                    {
                        // A "base,rate" power shows the base, then text 363 with the rate as a
                        // percentage. Example: "30,0.5" shows "30 + " followed by text 363 with
                        // 50.
                        text = array[0] + " + " + this.GetInfoText(363).Replace("#power", (float.Parse(array[1]) * 100f).ToString());
                    }
                    else
                    {
                        text = this.GetInfoText(624).Replace("#power", (float.Parse(array[1]) * 100f).ToString());
                    }
                }
                else if (ids.Contains("save"))
                {
                    // "save" spells show the reduction: a power of 0.8 shows 20. "double" spells
                    // show the power times 100.
                    text = this.GetInfoText(364).Replace("#power", ((1f - float.Parse(text)) * 100f).ToString());
                }
                else if (ids.Contains("double"))
                {
                    text = this.GetInfoText(366).Replace("#power", (float.Parse(text) * 100f).ToString());
                }
                if (ids.Contains("save") || ids.Contains("double"))
                {
                    result = this.GetMagicExplain(i) + "\n\n" + this.GetInfoText(365) + text;
                    break;
                }
                if (ids.Contains("7normal"))
                {
                    // "7normal" uses text 107 and text 623 with the MP value; other spells use
                    // text 106, and recover spells text 107, followed by text 109 and the raw MP
                    // value.
                    result = this.GetMagicExplain(i) + "\n\n" + this.GetInfoText(107) + text + "\n" + this.GetInfoText(109) + this.GetInfoText(623).Replace("#power", this.magicStats[i].needMp);
                }
                else
                {
                    if (!ids.Contains("recover"))
                    {
                        result = this.GetMagicExplain(i) + "\n\n" + this.GetInfoText(106) + text + "\n" + this.GetInfoText(109) + this.magicStats[i].needMp;
                        break;
                    }
                    result = this.GetMagicExplain(i) + "\n\n" + this.GetInfoText(107) + text + "\n" + this.GetInfoText(109) + this.magicStats[i].needMp;
                    break;
                }
            }
        }
        return result;
    }
    public string GetMagicName(string ids)
    {
        string result = string.Empty;
        for (int i = 0; i < this.magicNameStats.Count; i++)
        {
            if (this.magicNameStats[i].id == ids)
            {
                result = this.magicNameStats[i].name;
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Returns the position of the item in itemInfo; an unknown ID returns 0, the same as the first
    /// item.
    /// </summary>
    public int GetItemNumByID(string id)
    {
        int result = 0;
        for (int i = 0; i < this.itemInfo.Count; i++)
        {
            if (this.itemInfo[i].id == id)
            {
                result = i;
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Returns how many of an item the player holds, with a bare entry counting as one. IDs
    /// containing "m#" check magicList instead and return 1 if any entry contains the ID, otherwise
    /// 0.
    /// </summary>
    public int CountItem(string id)
    {
        int result = 0;
        if (!id.Contains("m#"))
        {
            for (int i = 0; i < this.myItemList.Count; i++)
            {
                if (id == this.myItemList[i].Split(new char[]
                {
                    '+'
                })[0])
                {
                    if (this.myItemList[i].Contains("+"))
                    {
                        result = int.Parse(this.myItemList[i].Split(new char[]
                        {
                            '+'
                        })[1]);
                    }
                    else
                    {
                        result = 1;
                    }
                }
            }
        }
        else
        {
            for (int j = 0; j < this.magicList.Count; j++)
            {
                if (this.magicList[j].Contains(id))
                {
                    result = 1;
                    break;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Takes "id,count" in one string. It removes count of the first entry for id, turns a
    /// remainder of one back into a bare id, and drops the entry at zero or below.
    /// </summary>
    private void RemoveItem(string s)
    {
        string[] parts = s.Split(new char[]
        {
            ','
        });
        string id = parts[0];
        int count = int.Parse(parts[1]);
        int stock = 0;
        for (int i = 0; i < this.myItemList.Count; i++)
        {
            if (this.myItemList[i].Split(new char[]
            {
                '+'
            })[0] == id)
            {
                string[] itemParts = this.myItemList[i].Split(new char[]
                {
                    '+'
                });
                if (itemParts.Length > 1)
                {
                    stock = int.Parse(itemParts[1]);
                    int left = stock - count;
                    if (left <= 0)
                    {
                        this.myItemList.Remove(this.myItemList[i]);
                    }
                    else if (left == 1)
                    {
                        this.myItemList[i] = id;
                    }
                    else
                    {
                        this.myItemList[i] = id + "+" + left;
                    }
                }
                else
                {
                    stock = 1;
                    this.myItemList.Remove(this.myItemList[i]);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Removes count of item id and returns stock minus count: negative means fewer were held.
    /// Example: "herb+5" minus 3 leaves "herb+2" and returns 2; minus 4 leaves bare "herb" and
    /// returns 1. A missing item returns -count.
    /// </summary>
    public int RemoveItem(string id, int count)
    {
        int stock = 0;
        for (int i = 0; i < this.myItemList.Count; i++)
        {
            if (this.myItemList[i].Split(new char[]
            {
                '+'
            })[0] == id)
            {
                string[] array = this.myItemList[i].Split(new char[]
                {
                    '+'
                });
                if (array.Length > 1)
                {
                    stock = int.Parse(array[1]);
                    int left = stock - count;
                    if (left <= 0)
                    {
                        this.myItemList.Remove(this.myItemList[i]);
                    }
                    else if (left == 1)
                    {
                        this.myItemList[i] = id;
                    }
                    else
                    {
                        this.myItemList[i] = id + "+" + left;
                    }
                }
                else
                {
                    stock = 1;
                    this.myItemList.Remove(this.myItemList[i]);
                }
                break;
            }
        }
        return stock - count;
    }
    /// <summary>
    /// Returns the position of the spell's stats in magicStats after removing any "+n" suffix, or
    /// -1 when the ID is unknown.
    /// </summary>
    public int GetMagicNum(string id)
    {
        id = id.Split(new char[]
        {
            '+'
        })[0];
        int result = -1;
        for (int i = 0; i < this.magicStats.Count; i++)
        {
            if (this.magicStats[i].ID == id)
            {
                result = i;
                break;
            }
        }
        return result;
    }
    public void SetMagicSlotStats(int targetSlotNum)
    {
    }
    /// <summary>
    /// Player SP with item, doll and weapon bonuses, doubled while the fire pendant is active at
    /// low HP. Example: sp 100, item rate 10, doll 5, weapon 1.2 and pendant 2 give 115 * 1.2 * 2 =
    /// 276. A negative result is replaced with int.MaxValue.
    /// </summary>
    public long GetSP()
    {
        long baseSP = (long)(this.sp[0] + (this.spPointByItem_rate + this.spEffect_lala));
        long result = (long)(baseSP * this.spEffect_weapon * this.CheckFirePendant());
        if (result < 0L)
        {
            result = int.MaxValue;
        }
        return result;
    }
    private void PlusAcientDragonKingAttackCount()
    {
        this.acientDragonKingAttackCount++;
    }
    /// <summary>
    /// Returns 2 when the fire pendant is worn and HP is at or below 30% of max; otherwise 1.
    /// Example: max 1000 and hp 300 gives 2.
    /// </summary>
    private float CheckFirePendant()
    {
        float result = 1f;
        if (this.firePendant && this.hp[0] <= this.maxHp[0] * 0.3f)
        {
            result = 2f;
        }
        return result;
    }
    /// <summary>
    /// Player strength. A negative weapon effect is subtracted, which adds its size as a flat
    /// amount; otherwise the sum is scaled by weapon effect plus plus-rate, 2 with the defaults.
    /// Each attackCount adds 0.6%. Example: weapon points 10, str 100 with doll 0.1, item 5 gives
    /// 125 * 2 = 250; attackCount 10 adds 15, so 265.
    /// </summary>
    public long GetSTR()
    {
        float baseSTR = 0f;
        if (this.strEffect_weapon < 0f)
        {
            baseSTR = this.strPoint_weapon + this.str[0] * (1f + this.strEffect_lala) + this.strPointByItem_rate - this.strEffect_weapon;
        }
        else
        {
            baseSTR = (this.strPoint_weapon + this.str[0] * (1f + this.strEffect_lala) + this.strPointByItem_rate) * (this.strEffect_weapon + this.strEffect_weapon_plusRate);
        }
        long result = (long)((baseSTR + (long)(0.006f * this.attackCount * baseSTR)) * this.wolfPlusStrRate * this.CheckFirePendant());
        if (result < 0L)
        {
            result = int.MaxValue;
        }
        return result;
    }
    /// <summary>
    /// Agility of member memberNum with doll, wolf and weapon rates, then flat pendant and riding
    /// bonuses, all scaled by the pendant rate. Example: agt 50, doll 0.2, pendant 5 and riding 3
    /// give 50 * 1.2 + 8 = 68.
    /// </summary>
    public long GetAgt(int memberNum)
    {
        long result = (long)((this.agt[memberNum] * (1f + this.agtEffect_lala) * this.wolfPlusAgtRate * this.weaponAgtRate + this.agtIntByPendant + this.agtIntByRiding) * this.agtRateByPendant);
        if (result < 0L)
        {
            result = int.MaxValue;
        }
        return result;
    }
    /// <summary>
    /// Player defence: the base scaled by the doll, wolf and armor rates, plus flat defence-mode,
    /// armor and riding bonuses. Example: def 20 with all rates 1, plus 10 and 5, gives 35.
    /// </summary>
    public long GetDef()
    {
        long result = (long)(this.def[0] * (1f + this.defEffect_lala) * this.wolfPlusDefRate * this.defRateByArmor + this.defenceModePlusDef + this.defByArmor + this.defIntByRiding);
        if (result < 0L)
        {
            result = int.MaxValue;
        }
        return result;
    }
    /// <summary>
    /// The new-content notice is shown only the first time an enemy ID is added to the list.
    /// </summary>
    public void AddEnemyInfo(string enemyID)
    {
        bool flag = true;
        for (int i = 0; i < this.enemyListForInfo.Count; i++)
        {
            if (this.enemyListForInfo[i] == enemyID)
            {
                flag = false;
                break;
            }
        }
        if (flag)
        {
            this.ui.MakeNewContentsText(this.GetInfoText(200), "icon_enemy");
            this.enemyListForInfo.Add(enemyID);
        }
    }
    private void ReadyForTitle()
    {
        this.eo.eventOperating = false;
        this.titleMode = true;
    }
    /// <summary>
    /// Changes the track of a scene already in listBGM; unlike ChangeBGM, an unknown scene is not
    /// added.
    /// </summary>
    public void SetBGM(string mapName, string BGMname)
    {
        for (int i = 0; i < this.listBGM.Length; i++)
        {
            if (this.listBGM[i].Split(new char[]
            {
                ':'
            })[0] == mapName)
            {
                this.listBGM[i] = mapName + ":" + BGMname;
                break;
            }
        }
    }
    /// <summary>
    /// Takes "scene,track" in one string and updates that scene's entry in the same way as SetBGM.
    /// </summary>
    private void SetBGM_eo(string mapNameAndBGM)
    {
        string[] array = mapNameAndBGM.Split(new char[]
        {
            ','
        });
        for (int i = 0; i < this.listBGM.Length; i++)
        {
            if (this.listBGM[i].Split(new char[]
            {
                ':'
            })[0] == array[0])
            {
                this.listBGM[i] = array[0] + ":" + array[1];
                break;
            }
        }
    }
    /// <summary>
    /// The ArrayToString and ListToString overloads join items with '$' and return an empty string
    /// for an empty collection; the Parse helpers below reverse this.
    /// </summary>
    private string ArrayToString(bool[] targetArray)
    {
        string text = string.Empty;
        if (targetArray.Length > 0)
        {
            text = targetArray[0].ToString();
            for (int i = 1; i < targetArray.Length; i++)
            {
                text = text + "$" + targetArray[i].ToString();
            }
        }
        return text;
    }
    private string ArrayToString(float[] targetArray)
    {
        string text = string.Empty;
        if (targetArray.Length > 0)
        {
            text = targetArray[0].ToString();
            for (int i = 1; i < targetArray.Length; i++)
            {
                text = text + "$" + targetArray[i];
            }
        }
        return text;
    }
    private string ArrayToString(int[] targetArray)
    {
        string text = string.Empty;
        if (targetArray.Length > 0)
        {
            text = targetArray[0].ToString();
            for (int i = 1; i < targetArray.Length; i++)
            {
                text = text + "$" + targetArray[i];
            }
        }
        return text;
    }
    private string ArrayToString(string[] targetArray)
    {
        string text = string.Empty;
        if (targetArray.Length > 0)
        {
            text = targetArray[0];
            for (int i = 1; i < targetArray.Length; i++)
            {
                text = text + "$" + targetArray[i];
            }
        }
        return text;
    }
    private string ListToString(List<string> targetList)
    {
        string text = string.Empty;
        if (targetList.Count > 0)
        {
            text = targetList[0];
            for (int i = 1; i < targetList.Count; i++)
            {
                text = text + "$" + targetList[i];
            }
        }
        return text;
    }
    private string ListToString(List<float> targetList)
    {
        string text = string.Empty;
        if (targetList.Count > 0)
        {
            text = targetList[0].ToString();
            for (int i = 1; i < targetList.Count; i++)
            {
                text = text + "$" + targetList[i];
            }
        }
        return text;
    }
    private string ListToString(List<bool> targetList)
    {
        string text = string.Empty;
        if (targetList.Count > 0)
        {
            text = targetList[0].ToString();
            for (int i = 1; i < targetList.Count; i++)
            {
                text = text + "$" + targetList[i];
            }
        }
        return text;
    }
    private string ListToString(List<int> targetList)
    {
        string text = string.Empty;
        if (targetList.Count > 0)
        {
            text = targetList[0].ToString();
            for (int i = 1; i < targetList.Count; i++)
            {
                text = text + "$" + targetList[i];
            }
        }
        return text;
    }
    private string ListToString(List<long> targetList)
    {
        string text = string.Empty;
        if (targetList.Count > 0)
        {
            text = targetList[0].ToString();
            for (int i = 1; i < targetList.Count; i++)
            {
                text = text + "$" + targetList[i];
            }
        }
        return text;
    }
    /// <summary>
    /// Splitting an empty string gives one empty item, so the empty-string check turns it into an
    /// empty result instead of a parse of "".
    /// </summary>
    public bool[] ParseArrayToBool(string tString)
    {
        string[] array = tString.Split(new char[]
        {
            '$'
        });
        if (tString.Length == 0)
        {
            array = new string[0];
        }
        bool[] result = new bool[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            result[i] = bool.Parse(array[i]);
        }
        return result;
    }
    private float[] ParseArrayToFloat(string tString)
    {
        string[] array = tString.Split(new char[]
        {
            '$'
        });
        if (tString.Length == 0)
        {
            array = new string[0];
        }
        float[] result = new float[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            result[i] = float.Parse(array[i]);
        }
        return result;
    }
    private int[] ParseArrayToInt(string tString)
    {
        string[] array = tString.Split(new char[]
        {
            '$'
        });
        if (tString.Length == 0)
        {
            array = new string[0];
        }
        int[] result = new int[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            result[i] = int.Parse(array[i]);
        }
        return result;
    }
    public List<string> ParseToStringList(string tString)
    {
        string[] array = tString.Split(new char[]
        {
            '$'
        });
        if (tString.Length == 0)
        {
            array = new string[0];
        }
        return new List<string>(array);
    }
    private List<float> ParseToFloatList(string tString)
    {
        string[] array = tString.Split(new char[]
        {
            '$'
        });
        if (tString.Length == 0)
        {
            array = new string[0];
        }
        return new List<float>(from str in array
                               select float.Parse(str));
    }
    private List<int> ParseToIntList(string tString)
    {
        string[] array = tString.Split(new char[]
        {
            '$'
        });
        if (tString.Length == 0)
        {
            array = new string[0];
        }
        return new List<int>(from str in array
                             select int.Parse(str));
    }
    private List<long> ParseToLongList(string tString)
    {
        string[] array = tString.Split(new char[]
        {
            '$'
        });
        if (tString.Length == 0)
        {
            array = new string[0];
        }
        return new List<long>(from str in array
                              select long.Parse(str));
    }
    public List<bool> ParseToBoolList(string tString)
    {
        string[] array = tString.Split(new char[]
        {
            '$'
        });
        if (tString.Length == 0)
        {
            array = new string[0];
        }
        return new List<bool>(from str in array
                              select bool.Parse(str));
    }
    private void SetMidPoint()
    {
        int num = 0;
        if (this.switchList[85])
        {
            num++;
        }
    }
    /// <summary>
    /// Sets up the post-ending state. It clears quests, remaps four scene tracks, sets eileenGoal
    /// to the current SP, adds six new scene tracks and gives the player outfit items.
    /// </summary>
    private void SetAfterEnding()
    {
        this.questList.Clear();
        this.simpleQuestList.Clear();
        this.ChangeBGM("Castle_prison", "BGM_warRoom");
        this.ChangeBGM("Village_Liat", "BGM_Liat");
        this.ChangeBGM("Spring_Mari", "BGM_Spring");
        this.ChangeBGM("Spring_Morell", "BGM_Spring");
        this.eileenGoal = this.GetSP();
        // The six pairs are appended without a duplicate check, so calling this twice adds them
        // twice.
        string[] array = new string[this.listBGM.Length + 6];
        int num = this.listBGM.Length;
        for (int i = 0; i < this.listBGM.Length; i++)
        {
            array[i] = this.listBGM[i];
        }
        array[num] = "SouthBeach_ship:BGM_wind";
        array[num + 1] = "Castle_king:BGM_wind";
        array[num + 2] = "House_gift:BGM_ending2";
        array[num + 3] = "House_doolRoom:BGM_AiruddyHouse";
        array[num + 4] = "ShubetVillage_door_2_new:BGM_ShubetRoad";
        array[num + 5] = "Castle_prison2:BGM_darkCave";
        // "airuddy_0" is added directly, so it goes to the end of the list as a bare id and can
        // sit next to an existing entry; the AddItem calls below put new items at the front.
        this.myItemList.Add("airuddy_0");
        if (this.switchList[170])
        {
            this.AddItem("airuddy_1", 1);
        }
        else
        {
            this.AddItem("airuddy_2", 1);
        }
        if (this.switchList[240])
        {
            this.switchList[445] = true;
        }
        this.listBGM = array;
    }
    /// <summary>
    /// Every doll entry containing "vernic" becomes "vernic2+1".
    /// </summary>
    private void UpgradeVernic()
    {
        for (int i = 0; i < this.dollList.Count; i++)
        {
            if (this.dollList[i].Contains("vernic"))
            {
                this.dollList[i] = "vernic2+1";
            }
        }
    }
}
