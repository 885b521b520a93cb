using UnityEngine;
/// <summary>
/// Runs the game's events and the main camera, which stays at cameraBasicPosition from its target.
/// </summary>
public class EventOperator : MonoBehaviour
{
    public bool eventOperating;
    public bool making;
    public EventLoader el;
    public Transform cameraTargetTrans;
    private DataSet ds;
    private UIOperator ui;
    private Vector3 cameraGoal;
    private bool cameraGliding;
    public void SetStart()
    {
        this.ds = base.GetComponent<DataSet>();
        this.ui = base.GetComponent<UIOperator>();
    }
    public void SetCameraPosition(GameObject target, bool atOnce)
    {
        this.CameraMove(target.transform.position, atOnce);
    }
    /// <summary>
    /// Stops following a target and looks at the point, at once or gliding over the next frames.
    /// </summary>
    public void CameraMove(Vector3 point, bool atOnce)
    {
        this.cameraTargetTrans = null;
        this.cameraGoal = point + this.ds.cameraBasicPosition;
        this.cameraGliding = !atOnce;
        if (atOnce)
        {
            this.MoveCamera(1f);
        }
    }
    private void Update()
    {
        if (this.cameraTargetTrans)
        {
            this.cameraGoal = this.cameraTargetTrans.position + this.ds.cameraBasicPosition;
            this.MoveCamera(1f);
        }
        else if (this.cameraGliding)
        {
            this.MoveCamera(Time.deltaTime * 3f);
        }
    }
    private void MoveCamera(float rate)
    {
        GameObject mainCamera = GameObject.Find("mainCamera");
        if (mainCamera)
        {
            mainCamera.transform.position = mainCamera.transform.position + (this.cameraGoal - mainCamera.transform.position) * rate;
        }
    }
}
