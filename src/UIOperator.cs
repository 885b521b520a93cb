using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The game's screen: the play texts (day, sport times, map name), fades, info texts, notices and
/// question panels, each shown as a Text object under the scene's Canvas.
/// </summary>
public class UIOperator : MonoBehaviour
{
    public List<GameObject> panelList = new List<GameObject>();
    public GameObject nowPanel;
    public GameObject signObj;
    public Text dayText;
    public Text sportTimesText;
    public Text mapNameText;
    private DataSet ds;
    private GameObject canvas;
    private GameObject infoTextObj;
    private GameObject fadePanel;
    private GameObject fadeTarget;
    private string fadeMethod = string.Empty;
    private GameObject questionTarget;
    private string questionMethod = string.Empty;
    public void SetStart()
    {
        this.ds = base.GetComponent<DataSet>();
        this.canvas = GameObject.Find("Canvas");
    }
    public void SetPlayUI()
    {
        this.dayText = this.MakeText("dayText", string.Empty, 0f).GetComponent<Text>();
        this.sportTimesText = this.MakeText("sportTimesText", string.Empty, 0f).GetComponent<Text>();
        this.mapNameText = this.MakeText("mapNameText", this.ds.GetName(this.ds.nowSceneName), 0f).GetComponent<Text>();
    }
    public void SetMapNamePanel()
    {
        this.MakeText("mapNamePanel", this.ds.GetName(this.ds.nowSceneName), 3f);
    }
    /// <summary>
    /// A fade-in panel goes when the time is over; a fade-out panel stays dark. Then the method, if
    /// one is given, is sent to the target.
    /// </summary>
    public void SetFadePanel(GameObject target, string method, float time, bool fadeIn)
    {
        if (this.fadePanel)
        {
            UnityEngine.Object.Destroy(this.fadePanel);
        }
        this.fadePanel = this.MakeText(fadeIn ? "fadeInPanel" : "fadeOutPanel", string.Empty, fadeIn ? time : 0f);
        this.fadeTarget = target;
        this.fadeMethod = method;
        base.Invoke("EndFade", time);
    }
    private void EndFade()
    {
        if (this.fadeTarget)
        {
            this.fadeTarget.SendMessage(this.fadeMethod);
        }
    }
    public void ShowInfoText(int id, float time)
    {
        this.ShowInfoText(id, string.Empty, string.Empty, time);
    }
    /// <summary>
    /// Shows info text id with key replaced by value, in place of the one shown before. A time of 0
    /// keeps it until the next one.
    /// </summary>
    public void ShowInfoText(int id, string key, string value, float time)
    {
        string text = this.ds.GetInfoText(id);
        if (key.Length > 0)
        {
            text = text.Replace(key, value);
        }
        if (this.infoTextObj)
        {
            UnityEngine.Object.Destroy(this.infoTextObj);
        }
        this.infoTextObj = this.MakeText("infoText", text, time);
    }
    public void ShowAutoSaveText()
    {
        this.MakeText("autoSaveIcon", string.Empty, 1.5f);
    }
    public void MakeNewContentsText(string text, string iconName)
    {
        GameObject notice = this.MakeText("newContentsText", text, 3f);
        new GameObject(iconName).transform.SetParent(notice.transform);
    }
    /// <summary>
    /// Opens a question with info text id on top of the other panels. Its answer closes it, and a
    /// yes sends the method to the target.
    /// </summary>
    public void MakeQuestionPanel_top(int id, GameObject target, string method)
    {
        this.nowPanel = this.MakeText("questionPanel", this.ds.GetInfoText(id), 0f);
        this.panelList.Add(this.nowPanel);
        this.questionTarget = target;
        this.questionMethod = method;
    }
    public void AnswerQuestion(bool yes)
    {
        this.panelList.Remove(this.nowPanel);
        UnityEngine.Object.Destroy(this.nowPanel);
        this.nowPanel = this.panelList.Count > 0 ? this.panelList[this.panelList.Count - 1] : null;
        if (yes && this.questionTarget)
        {
            this.questionTarget.SendMessage(this.questionMethod);
        }
    }
    private GameObject MakeText(string objName, string text, float time)
    {
        GameObject obj = new GameObject(objName);
        obj.AddComponent<Text>().text = text;
        obj.transform.SetParent(this.canvas.transform);
        if (time > 0f)
        {
            UnityEngine.Object.Destroy(obj, time);
        }
        return obj;
    }
}
