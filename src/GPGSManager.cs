using UnityEngine;
/// <summary>
/// Posts achievements to the game service through Social, with full progress.
/// </summary>
public class GPGSManager : MonoBehaviour
{
    public void PostAchievement(string id)
    {
        Social.ReportProgress(id, 100.0, delegate (bool success)
        {
            if (!success)
            {
                Debug.Log("Achievement not posted: " + id);
            }
        });
    }
}
