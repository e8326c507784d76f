using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Contains methods for the stat bars.
/// </summary>
public class StatLevel : MonoBehaviour
{
    private GameObject slider;

    /// <summary>
    /// Starts a stat bar.
    /// </summary>
    public void Start() {
        // The slider is looked up once here, so setStat depends on Start having run.
        slider = transform.Find("StatBarBacking").Find("Slider").gameObject;
    }

    /// <summary>
    /// Sets the stat to its correct display.
    /// </summary>
    /// <param name="myValue">the current value of said respective stat</param>
    public void setStat(float myValue) {
        slider.GetComponent<Slider>().value = myValue;
        // Color.Lerp clamps its factor to 0..1, so 0 is red, 1 is green and 0.5 is halfway. The
        // Slider also clamps its value to its range.
        slider.transform.Find("Fill Area").Find("Fill").GetComponent<Image>().color = Color.Lerp(Color.red, Color.green, myValue);
    }
}
