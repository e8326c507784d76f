using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handles game events related to the player's "towards" actions in the Theory section and the game's victory condition.
/// </summary>
public class GameMaster : MonoBehaviour
{
    public int idealismPoints;
    public int healthPoints;
    public int connectivityPoints;
    public int equalityPoints;
    public int optimizationPoints;

    /// <summary>
    /// Thresholds for the victory checks below.
    /// </summary>
    private static int TOTAL_CONDITION = 10;
    private static int HARD_CONDITION = 7;
    private static int MEDIUM_CONDITION = 5;
    private static int EASY_CONDITION = 3;

    /// <summary>
    /// WaitForSeconds uses scaled time, so a Time.timeScale of 0 halts both the award loop and the
    /// decay loop.
    /// </summary>
    private static int AWARD_PACE = 2; // in seconds

    private static int DECAY_PACE = 5; // in seconds

    // Group structure references
    public GameObject CommunicationsRoom;
    public GameObject OfficeRoom;
    public GameObject ResearchRoom;
    public GameObject ShippingRoom;
    
    /// <summary>
    /// selectedIdeal and companyIdeal change together. An empty companyIdeal means no ideal is
    /// chosen, and then no worker counts as a believer.
    /// </summary>
    public GameObject selectedIdeal;
    public string companyIdeal;

    public GameObject npcs;

    /// <summary>
    /// Handles the selection of a new ideal for the company
    /// </summary>
    /// <param name="newIdeal">The selected ideal object</param>
    public void selectIdeal (GameObject newIdeal)
    {
        // Pressing the selected button again goes through unpressButton instead, so this branch
        // handles only a first pick or a switch.
        if (newIdeal != selectedIdeal){
            // Unpress the old button before assigning. Its unpressButton calls unselectIdeal,
            // which would wipe the new choice if it ran after the assignments.
            if (selectedIdeal != null) {
                selectedIdeal.GetComponent<selectIdeal>().unpressButton();
            }

            companyIdeal = newIdeal.GetComponent<selectIdeal>().ideal;
            selectedIdeal = newIdeal;
        }
    }

    /// <summary>
    /// Handles the unselection of the current ideal for the company
    /// </summary>
    public void unselectIdeal ()
    {
        selectedIdeal = null;
        companyIdeal = string.Empty;
    }

    // Start is called before the first frame update
    public void Start()
    {
        print("Start");   
        // Both loops run until this GameObject is destroyed or deactivated. Each loop does its
        // work before its first wait, so the first award and decay happen on the first frame.
        StartCoroutine(growthIterator());
        StartCoroutine(decayIterator());
    }

    /// <summary>
    /// Runs the growth method that rewards the player with points according to player's conditions and checks for a victory condition.
    /// </summary>
    /// <returns>none</returns>
    private IEnumerator growthIterator ()
    {
        while(true) {
            flourish();
            // checkWin runs after flourish so points awarded in this tick are tested at once.
            checkWin();
            yield return new WaitForSeconds(AWARD_PACE);
        }
    }

    /// <summary>
    /// Runs the decay method that punishes the player for infringing on the "away" ways from the Theory employee management system.
    /// </summary>
    /// <returns>none</returns>
    private IEnumerator decayIterator ()
    {
        while(true) {
            decay();
            yield return new WaitForSeconds(DECAY_PACE);
        }
    }

    /// <summary>
    /// Every DECAY_PACE seconds each worker in a room may lose one point of one health and gain one
    /// in the other two. Communications drains social health, Research drains mental health and
    /// Shipping drains physical health. Room membership is each room's "Threshold" list, which
    /// changes as NPCs walk in and out.
    /// </summary>
    public void decay()
    {
        foreach (GameObject worker in CommunicationsRoom.transform.Find("Threshold").GetComponent<withinThreshold>().workersWithin)
        {
            // social
            if (Random.value >= worker.GetComponent<Worker>().workerSkills.getCommunicationSkill() / 10f) {
                worker.GetComponent<Worker>().workerHealth.setSocialHealth(worker.GetComponent<Worker>().workerHealth.getSocialHealth() - 1);
            }
            if (Random.value <= worker.GetComponent<Worker>().workerSkills.getPhysicalSkill() / 10f) {
                worker.GetComponent<Worker>().workerHealth.setPhysicalHealth(worker.GetComponent<Worker>().workerHealth.getPhysicalHealth() + 1);
            }
            if (Random.value <= worker.GetComponent<Worker>().workerSkills.getTechSkill() / 10f) {
                worker.GetComponent<Worker>().workerHealth.setMentalHealth(worker.GetComponent<Worker>().workerHealth.getMentalHealth() + 1);
            }
        }
        foreach (GameObject worker in ResearchRoom.transform.Find("Threshold").GetComponent<withinThreshold>().workersWithin)
        {
            if (Random.value <= worker.GetComponent<Worker>().workerSkills.getCommunicationSkill() / 10f) {
                worker.GetComponent<Worker>().workerHealth.setSocialHealth(worker.GetComponent<Worker>().workerHealth.getSocialHealth() + 1);
            }
            if (Random.value <= worker.GetComponent<Worker>().workerSkills.getPhysicalSkill() / 10f) {
                worker.GetComponent<Worker>().workerHealth.setPhysicalHealth(worker.GetComponent<Worker>().workerHealth.getPhysicalHealth() + 1);
            }
            if (Random.value >= worker.GetComponent<Worker>().workerSkills.getTechSkill() / 10f) {
                worker.GetComponent<Worker>().workerHealth.setMentalHealth(worker.GetComponent<Worker>().workerHealth.getMentalHealth() - 1);
            }
        }
        foreach (GameObject worker in ShippingRoom.transform.Find("Threshold").GetComponent<withinThreshold>().workersWithin)
        {
            if (Random.value <= worker.GetComponent<Worker>().workerSkills.getCommunicationSkill() / 10f) {
                worker.GetComponent<Worker>().workerHealth.setSocialHealth(worker.GetComponent<Worker>().workerHealth.getSocialHealth() + 1);
            }
            if (Random.value >= worker.GetComponent<Worker>().workerSkills.getPhysicalSkill() / 10f) {
                worker.GetComponent<Worker>().workerHealth.setPhysicalHealth(worker.GetComponent<Worker>().workerHealth.getPhysicalHealth() - 1);
            }
            if (Random.value <= worker.GetComponent<Worker>().workerSkills.getTechSkill() / 10f) {
                worker.GetComponent<Worker>().workerHealth.setMentalHealth(worker.GetComponent<Worker>().workerHealth.getMentalHealth() + 1);
            }
        }
    }

    /// <summary>
    /// Characterizes NPCs in rooms according to player policy decisions and increases the player's conditions towards victory based on these characterizations.
    /// </summary>
    public void flourish ()
    {
        // allHealthy stays true only if every NPC is healthy, and it also stays true when there
        // are no NPCs.
        int believers = 0;
        bool allHealthy = true;
        for (int i = 0; i < npcs.transform.childCount; i++)
        {
            // Each child of npcs must hold its Worker on its own first child.
            GameObject npc = npcs.transform.GetChild(i).GetChild(0).gameObject;

            // check how many workers believe the company ideal
            if (companyIdeal != string.Empty && npc.GetComponent<Worker>().workerIdeals.believesIdeal(companyIdeal)) {
                believers++;
            }

            // check if all workers are healthy for health condition
            if (!npc.GetComponent<Worker>().workerHealth.isHealthy()) {
                allHealthy = false;
            }
        }


        foreach (GameObject worker in CommunicationsRoom.transform.Find("Threshold").GetComponent<withinThreshold>().workersWithin)
        {
            // social
            if (Random.value >= worker.GetComponent<Worker>().workerSkills.getCommunicationSkill() / 10f) {
                worker.GetComponent<Worker>().workerSkills.setCommunicationSkill(worker.GetComponent<Worker>().workerSkills.getCommunicationSkill() + 1);
            }
        }
        foreach (GameObject worker in ResearchRoom.transform.Find("Threshold").GetComponent<withinThreshold>().workersWithin)
        {
            // mental
            if (Random.value >= worker.GetComponent<Worker>().workerSkills.getTechSkill() / 10f) {
                worker.GetComponent<Worker>().workerSkills.setTechSkill(worker.GetComponent<Worker>().workerSkills.getTechSkill() + 1);
            }
        }
        foreach (GameObject worker in ShippingRoom.transform.Find("Threshold").GetComponent<withinThreshold>().workersWithin)
        {
            // physical
            if (Random.value >= worker.GetComponent<Worker>().workerSkills.getPhysicalSkill() / 10f) {
                worker.GetComponent<Worker>().workerSkills.setPhysicalSkill(worker.GetComponent<Worker>().workerSkills.getPhysicalSkill() + 1);
            }
        }

        // Run the network rule check to increase connectivity condition
        if (checkConnected()) {
            connectivityPoints++;
        }

        // check how many workers believe the company ideal
        if (Random.value < (float)believers / npcs.transform.childCount) {
            idealismPoints++;
        }

        // check if all workers are healthy for health condition
        if (allHealthy) {
            healthPoints++;
        }
    
    }

    /// <summary>
    /// All possible avenues of victory upon fulfillment of specific player conditions are handled and considered.
    /// </summary>
    public void checkWin ()
    {
        // Every victory loads the same "GameOver" scene, so the order of the checks does not
        // change the outcome.
        transformationalVictory();
        lmxVictory();
        adaptiveVictory();
        strengthVictory();
        servantVictory();
    }

    /// <summary>
    /// Check if the player's progress toward connectivity is correct.
    /// </summary>
    /// <returns>whether all workers are inter-connected via the network rule or not</returns>
    public bool checkConnected ()
    {
        print("Checking rooms");
        if (!checkRoomConnected(CommunicationsRoom)) {
            return false;
        }
        // The other rooms must be linked too, but only while workers are in them.
        foreach (GameObject room in new GameObject[] { OfficeRoom, ResearchRoom, ShippingRoom }) {
            if (room.transform.Find("Threshold").GetComponent<withinThreshold>().workersWithin.Count > 0 && !checkRoomConnected(room)) {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Tries to connect all of the NPCs in a given room.
    /// </summary>
    /// <param name="room">the Room object</param>
    /// <returns>whether all workers are inter-connected via the network rule or not</returns>
    public bool checkRoomConnected (GameObject room)
    {
        // Work on a copy so that removing reached workers leaves the room's live workersWithin
        // list intact.
        List<GameObject> copy = new List<GameObject>();
        
        foreach (GameObject worker in room.transform.Find("Threshold").GetComponent<withinThreshold>().workersWithin)
        {
            copy.Add(worker);
        }

        // contains the NPC to process next
        List<GameObject> queue = new List<GameObject>();

        // the current node should be the first, so just add it
        if (copy.Count == 0) {
            return false;
        }
        // copy holds workers not yet reached, and queue holds reached workers waiting to be
        // expanded. New links go to the front, so the search runs depth-first.
        queue.Insert(0, copy[0]);

        // while there is something to process
        while(queue.Count > 0) {
            print("queue not empty yet");
            processSimilarities(copy, queue, queue[0]);
        }

        // if the copy list is empty, we are done
        if (copy.Count == 0) {
            print("We've got a connection");
            return true;
        }

        // otherwise, there is more people that needs to be connected
        return false;
    }

    /// <summary>
    /// Connects the workers via the network rule. 
    /// </summary>
    /// <param name="copy">list that is used to make the connection</param>
    /// <param name="queue">queue of those being processed for connectivity</param>
    /// <param name="personToProcess">object to be processed</param>
    public void processSimilarities (List<GameObject> copy, List<GameObject> queue, GameObject personToProcess)
    {
        // Removing from copy marks the person as reached. A person can be queued twice if two
        // workers link to them first; the second pass finds them already gone from copy.
        copy.Remove(personToProcess);
        queue.Remove(personToProcess);

        foreach (GameObject person in copy)
        {
            // Two workers link when both score 5 or more in the same interest. && binds before ||,
            // so each line tests one interest. Food scores of 6 and 5 link; 4 and 9 do not.
            if (person.GetComponent<Worker>().workerInterests.getFood() >= 5 && personToProcess.GetComponent<Worker>().workerInterests.getFood() >= 5 || 
                person.GetComponent<Worker>().workerInterests.getGames() >= 5 && personToProcess.GetComponent<Worker>().workerInterests.getGames() >= 5 || 
                person.GetComponent<Worker>().workerInterests.getMovies() >= 5 && personToProcess.GetComponent<Worker>().workerInterests.getMovies() >= 5) {
                    queue.Insert(0, person);
            }
        }
    }

    /// <summary>
    /// Transitions the player character to the victory screen if the victory conditions concerning focus on Feeling are met.
    /// </summary>
    public void transformationalVictory ()
    {
        // Needs idealism of at least 7 and health of at least 3.
        if (idealismPoints >= HARD_CONDITION && healthPoints >= EASY_CONDITION) {
            SceneManager.LoadScene("GameOver");
            return;
        }
    }

    /// <summary>
    /// Transitions the player character to the victory screen if the victory conditions concerning focus on Thinking are met.
    /// </summary>
    public void lmxVictory ()
    {
        // Connectivity rises by at most one per award tick, so the tenth point comes no sooner
        // than 18 seconds after Start.
        if (connectivityPoints >= TOTAL_CONDITION) {
            SceneManager.LoadScene("GameOver");
            return;
        }
    }

    /// <summary>
    /// Transitions the player character to the victory screen if the victory conditions concerning how the player balances Feeling and Thinking are met.
    /// </summary>
    public void adaptiveVictory ()
    {
        if (equalityPoints >= MEDIUM_CONDITION && idealismPoints >= MEDIUM_CONDITION) {
            SceneManager.LoadScene("GameOver");
            return;
        }
    }

    /// <summary>
    /// Transitions the player character to the victory screen if the victory conditions concerning focus on Things are met.
    /// </summary>
    public void strengthVictory ()
    {
        if (optimizationPoints >= TOTAL_CONDITION) {
            SceneManager.LoadScene("GameOver");
            return;
        }
    }

    /// <summary>
    /// Transitions the player character to the victory screen if the victory conditions concerning how the player balances Thinking and Things are met.
    /// </summary>
    public void servantVictory ()
    {
        if (healthPoints >= MEDIUM_CONDITION && connectivityPoints >= EASY_CONDITION) {
            SceneManager.LoadScene("GameOver");
            return;
        }
    }
}
