using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Contains methods handling the player's proximity to thresholds.
/// </summary>
public class withinThreshold : MonoBehaviour
{
    public List<GameObject> workersWithin = new List<GameObject>();
    // Every NPC collider inside, so a worker with two colliders leaves with its last one.
    private List<Collider> collidersWithin = new List<Collider>();

    /// <summary>
    /// Collider class passively looking for player proximity.
    /// </summary>
    /// <param name="other">the collider</param>
    void OnTriggerEnter(Collider other) {
        // Tracks objects tagged NPC. The Contains check keeps a worker listed only once if Enter
        // fires again, for example from a second collider.
        if (other.CompareTag("NPC") && !collidersWithin.Contains(other)) {
            collidersWithin.Add(other);
        }
        if (other.CompareTag("NPC") && !workersWithin.Contains(other.gameObject)) {
            workersWithin.Add(other.gameObject);
        }
    }

    /// <summary>
    /// Collider class passively indicating the player's collider has exited a collider.
    /// </summary>
    /// <param name="other">the collider</param>
    void OnTriggerExit(Collider other) {
        collidersWithin.Remove(other);
        if (other.CompareTag("NPC") && !collidersWithin.Exists(inside => inside.gameObject == other.gameObject)) {
            // GameMaster reads this list on every tick as the room's occupants, so a removal takes
            // effect on the next award or decay.
            workersWithin.Remove(other.gameObject);
        }
    }
}
