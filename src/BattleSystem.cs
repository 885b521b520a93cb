/*
 * Holds whether a battle started and the last magic's property and damage.
 */
using UnityEngine;
public class BattleSystem : MonoBehaviour
{
    public string lastMagicProp;
    public bool battleStart;
    public long lastMagicDamage_sub;
}
