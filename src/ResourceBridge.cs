/*
 * Keeps a list of sound clips on a component, starting empty.
 */
using System.Collections.Generic;
using UnityEngine;
public class ResourceBridge : MonoBehaviour
{
    public List<AudioClip> soundList = new List<AudioClip>();
}
