using UnityEngine;

/// <summary>
/// Displays NPC stats when a player character is within the proximity of an NPC.
/// </summary>
public class showStats : MonoBehaviour
{
    /// <summary>
    /// Displays stats if it the player is in range.
    /// </summary>
    /// <param name="other">the collider</param>
    public void OnTriggerStay(Collider other) {
        // OnTriggerStay repeats on every physics step while overlapping, which is why showNPCStats
        // skips work unless the nearest NPC changed. The player must carry a playerHUD.
        if (other.gameObject.CompareTag("Player")) {
            other.gameObject.GetComponent<playerHUD>().showNPCStats();
        }
    }

    /// <summary>
    /// Stops displaying stats if the player is not in range.
    /// </summary>
    /// <param name="other">the collider</param>
    public void OnTriggerExit(Collider other) {
        // Leaving any NPC's trigger hides the HUD.
        if (other.gameObject.CompareTag("Player")) {
            other.gameObject.GetComponent<playerHUD>().hideNPCStats();
        }
    }
}
