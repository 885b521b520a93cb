/*
 * An empty component; it adds nothing to MonoBehaviour but its type.
 */
using UnityEngine;
public class BattleInfo : MonoBehaviour
{
}
