using UnityEngine;

/// <summary>
/// Handles the dynamic highlighting of response options.
/// </summary>
public class highlight : MonoBehaviour
{
    public bool opensText;
    public GameObject option;
    public GameObject manager;

    // Function detects when mouse enters collider
    void OnMouseEnter() {
        // Needs a child named "Glimmer" with a ParticleSystem. Unity sends mouse events only to
        // objects with a collider.
        transform.Find("Glimmer").GetComponent<ParticleSystem>().Play();
    }

    // Function detects when mouse leaves collider
    void OnMouseExit() {
        transform.Find("Glimmer").GetComponent<ParticleSystem>().Stop();
    }

    // Function detects when mouse press happens on object with collider
    void OnMouseUpAsButton () {
        if (opensText) {
            // Record the option before showing it so that InteractionManager.OnDisable can hide it
            // when the dialogue closes.
            manager.GetComponent<InteractionManager>().curOption = option;
            // Disable all the other answer collider boxes
            transform.parent.gameObject.SetActive(false);
            // show the dialogue option
            option.SetActive(true);
        }
        else {
            // case it is the stat selection screen
            print("Selected other option");
            
            // Here option holds the worker. This object's tag picks which stat's exposure rises,
            // and only one tag can match.
            if (CompareTag("Interests")){
                option.GetComponent<Worker>().workerInterests.increaseExposure();
            }
            if (CompareTag("Ideals")){
                option.GetComponent<Worker>().workerIdeals.increaseExposure();
            }
            if (CompareTag("Health")){
                option.GetComponent<Worker>().workerHealth.increaseExposure();
            }
            if (CompareTag("Skills")){
                option.GetComponent<Worker>().workerSkills.increaseExposure();
            }

        }
    }
}
