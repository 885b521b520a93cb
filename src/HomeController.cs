/*
 * An empty component; LoadScene adds it to "homeUI" in WitchHouse scenes.
 */
using UnityEngine;
public class HomeController : MonoBehaviour
{
}
