using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the dialogue tree.
/// </summary>
public class InteractionManager : MonoBehaviour
{
    public GameObject curOption;

    // on interaction menu enable, the first option is the entry point
    void OnEnable()
    {
        // Every opening restarts the tree at the root "Options" child.
        curOption = transform.Find("Options").gameObject;
        curOption.SetActive(true);
    }

    /// <summary>
    /// Handles the closing of the dialogue tree.
    /// </summary>
    void OnDisable()
    {
        // Hides whichever option highlight recorded last.
        curOption.SetActive(false);
    }
}
