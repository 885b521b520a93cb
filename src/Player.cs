/*
 * Moves the player's object and keeps what depends on it in step: MoveToPoint hands the point to
 * the NavMeshAgent and marks the walk, and Update plays the arrival animation once the agent
 * reports no path. SetStart must run first, since the riding methods read the DataSet it finds on
 * "SystemManager". Each frame Update also copies the player's position to the mini-map point and
 * puts the mini-map camera 50 units above it.
 */
using UnityEngine;
using UnityEngine.AI;
/// <summary>
/// The player's character: its animations, walking to a point, the riding doll, and the mini-map
/// point and camera that follow it.
/// </summary>
public class Player : MonoBehaviour
{
    public GameObject head;
    public Transform miniMapPoint;
    public Transform miniMapCamera;
    private DataSet ds;
    private bool moving;
    /// <summary>
    /// Stays empty until the first MoveToPoint; moving is false until then, so Update never plays
    /// it early.
    /// </summary>
    private string arriveAnimation = string.Empty;
    private GameObject ridingDoll;
    public void SetStart()
    {
        this.ds = GameObject.Find("SystemManager").GetComponent<DataSet>();
        this.head = base.transform.Find("head").gameObject;
    }
    public void Animate(string animationName, float fadeTime)
    {
        Animation animation = base.GetComponent<Animation>();
        if (animation)
        {
            animation.CrossFade(animationName, fadeTime);
        }
    }
    /// <summary>
    /// Walks to the point playing moveAnimation, then plays arriveAnimation there.
    /// </summary>
    public void MoveToPoint(Vector3 point, string moveAnimation, string arriveAnimation)
    {
        base.GetComponent<NavMeshAgent>().SetDestination(point);
        this.Animate(moveAnimation, 0.1f);
        this.arriveAnimation = arriveAnimation;
        this.moving = true;
    }
    /// <summary>
    /// Puts the player on the doll named ridingDollName while ridingMode is set.
    /// </summary>
    public void SetRidingDoll(bool withAnimation)
    {
        // A doll is made only when riding is on, a name is set and none is already held, so
        // repeated calls never stack dolls.
        if (this.ds.ridingMode && this.ds.ridingDollName.Length > 0 && !this.ridingDoll)
        {
            // Placed at the player's position and rotation and parented to it, so it moves with
            // the player.
            this.ridingDoll = UnityEngine.Object.Instantiate(Resources.Load("Character/" + this.ds.ridingDollName) as GameObject, base.transform.position, base.transform.rotation);
            this.ridingDoll.name = this.ds.ridingDollName;
            this.ridingDoll.transform.SetParent(base.transform);
            if (withAnimation)
            {
                this.Animate("ride", 0.1f);
            }
        }
        // The speed is refreshed on every call, even when no doll was made.
        base.GetComponent<NavMeshAgent>().speed = this.ds.GetWalkSpeed();
    }
    public void SetOffRidingDoll(bool withAnimation)
    {
        if (this.ridingDoll)
        {
            UnityEngine.Object.Destroy(this.ridingDoll);
            if (withAnimation)
            {
                this.Animate("idle", 0.1f);
            }
        }
        base.GetComponent<NavMeshAgent>().speed = this.ds.GetWalkSpeed();
    }
    private void Update()
    {
        // Runs once per walk: moving is cleared here, so the arrival animation plays a single
        // time.
        if (this.moving && !base.GetComponent<NavMeshAgent>().hasPath)
        {
            this.moving = false;
            this.Animate(this.arriveAnimation, 0.1f);
        }
        if (this.miniMapPoint)
        {
            this.miniMapPoint.position = base.transform.position;
        }
        if (this.miniMapCamera)
        {
            this.miniMapCamera.position = base.transform.position + new Vector3(0f, 50f, 0f);
        }
    }
}
