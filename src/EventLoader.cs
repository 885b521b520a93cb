/*
 * A component that holds a single event name, set from outside.
 */
using UnityEngine;
public class EventLoader : MonoBehaviour
{
    public string eventName;
}
