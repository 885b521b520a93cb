/*
 * Holds one object's attack settings: effect and sound names, timings, stop distance and attack
 * point.
 */
using UnityEngine;
public class Obj_basic : MonoBehaviour
{
    public string attackEffect;
    public string attackSound;
    public float attackShakeTime;
    public float attackStopDistance;
    public float endTimingAfterAttack;
    public GameObject attackPoint;
}
