using UnityEngine;

/// <summary>
/// Controls which ideals are active for the player character.
/// </summary>
public class selectIdeal : MonoBehaviour
{
    public string ideal;
    private bool isUnpressed = true;

    /// <summary>
    /// Toggles and pops the ideal out of the ideals block.
    /// </summary>
    public void OnMouseUpAsButton () {
        if (isUnpressed) {
            pressButton();
        }
        else {
            unpressButton();
        }
    }

    /// <summary>
    /// Indents the selected ideal.
    /// </summary>
    public void pressButton()
    {
        Vector3 localScale = transform.localScale;
        Vector3 localPosition = transform.localPosition;

        // Halve the height, then move back by the new height. For example, a y scale of 2 becomes
        // 1 and z drops by 1.
        localScale.y /= 2;
        localPosition.z -= localScale.y;

        transform.localScale = localScale;
        transform.localPosition = localPosition;
        isUnpressed = false;
        // The button must be a direct child of the GameMaster object.
        transform.parent.GetComponent<GameMaster>().selectIdeal(gameObject);
    }

    /// <summary>
    /// Pops the selected ideal.
    /// </summary>
    public void unpressButton()
    {
        Vector3 localScale = transform.localScale;
        Vector3 localPosition = transform.localPosition;

        // Move by the current, halved height before doubling so that position and scale return
        // exactly to their unpressed values.
        localPosition.z += localScale.y;
        localScale.y *= 2;

        transform.localScale = localScale;
        transform.localPosition = localPosition;
        isUnpressed = true;
        transform.parent.GetComponent<GameMaster>().unselectIdeal();
    }
}
