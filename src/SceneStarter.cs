using UnityEngine;
/// <summary>
/// The scene's starter on its "Canvas": holds the scene's settings and sets the scene up through
/// the DataSet of "SystemManager".
/// </summary>
public class SceneStarter : MonoBehaviour
{
    public bool staticCamera;
    public float view = 60f;
    public Color cameraColor;
    public bool noAutoSave;
    public bool hideRidingDoll;
    private void Start()
    {
        GameObject.Find("SystemManager").GetComponent<DataSet>().SetScene(this.staticCamera, this.view, this.cameraColor, this.noAutoSave);
    }
}
