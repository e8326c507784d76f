/*
 * Fills a HUD canvas with the name of the NPC nearest the player and a line of text per stat
 * category, and turns on a separate stat panel with coloured bars for the categories the player
 * has begun to learn. showNPCStats is driven repeatedly from a trigger while the player stays near
 * an NPC, so it redraws only when the nearest NPC differs from the one last drawn. hideNPCStats
 * switches both canvases off and forgets that NPC, so the next show call redraws from scratch.
 * FindClosestNPC picks the target by scanning every NPC-tagged object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Contains methods concerning the player's head-up display.
/// </summary>
public class playerHUD : MonoBehaviour
{
    /// <summary>
    /// The NPC whose stats are currently drawn; comparing against it keeps showNPCStats from
    /// rebuilding all the text on every call.
    /// </summary>
    private GameObject previousClosestNPC;
    public Canvas hud;
    public Canvas statPanel;
    private GameObject closestNPC;

    /// <summary>
    /// Displays relevant NPC stats to the player's HUD.
    /// </summary>
    public void showNPCStats ()
    {
        // Returns null when no object is tagged NPC; if the previous NPC is also null, the whole
        // block below is skipped.
        closestNPC = FindClosestNPC();
        if (closestNPC != previousClosestNPC){
            previousClosestNPC = closestNPC;
            hud.enabled = true;
            // Off until a stat of this NPC is known, so no bar of the previous NPC stays shown.
            statPanel.enabled = false;
            Text nameText = hud.transform.Find("Name").GetComponent<Text>();
            nameText.text = closestNPC.GetComponent<Worker>().workerName;

            Text interestText = hud.transform.Find("Interests").GetComponent<Text>();
            // Exposure level 0 shows only a prompt, 1 and 2 also turn on the stat panel and set
            // the bar, and any other value shows the error text.
            switch(closestNPC.GetComponent<Worker>().workerInterests.getExposureLevel()){
                case 0:
                print("case 0");
                    interestText.text = "Get to know this worker's interests more";
                    break;
                case 1:
                print("case 1");
                    interestText.text = "You're starting to get to know " + nameText.text + "'s interests";
                    // The stat panel is switched on here, once a stat of this NPC is known.
                    statPanel.enabled = true;
                    // setStat feeds this average both to the slider and to a red-to-green colour
                    // blend, so 0 draws a red bar and 1 a green one.
                    statPanel.transform.Find("Panel").Find("InterestsBar").GetComponent<StatLevel>().setStat(closestNPC.GetComponent<Worker>().workerInterests.averageInterests());
                    break;
                case 2:
                print("case 2");
                    interestText.text = "You know " + nameText.text + "'s interests well";
                    statPanel.enabled = true;
                    statPanel.transform.Find("Panel").Find("InterestsBar").GetComponent<StatLevel>().setStat(closestNPC.GetComponent<Worker>().workerInterests.averageInterests());
                    break;
                default:
                    interestText.text = "interest error";
                    break;
            }
            Text idealText = hud.transform.Find("Ideals").GetComponent<Text>();
            // Same three-level pattern as interests, writing to the IdealsBar.
            switch(closestNPC.GetComponent<Worker>().workerIdeals.getExposureLevel()){
                case 0:
                    idealText.text = "Get to know this worker's ideals more";
                    break;
                case 1:
                    idealText.text = "You're starting to get to know " + nameText.text + "'s ideals"; 
                    statPanel.enabled = true;
                    statPanel.transform.Find("Panel").Find("IdealsBar").GetComponent<StatLevel>().setStat(closestNPC.GetComponent<Worker>().workerIdeals.averageIdeals());
                    break;
                case 2:
                    idealText.text = "You know " + nameText.text + "'s ideals well";
                    statPanel.enabled = true;
                    statPanel.transform.Find("Panel").Find("IdealsBar").GetComponent<StatLevel>().setStat(closestNPC.GetComponent<Worker>().workerIdeals.averageIdeals());
                    break;
                default:
                    idealText.text = "ideals error";
                    break;
            }
            Text healthText = hud.transform.Find("Health").GetComponent<Text>();
            // Same pattern again for health, using averageHealth for the HealthBar.
            switch(closestNPC.GetComponent<Worker>().workerHealth.getExposureLevel()){
                case 0:
                    healthText.text = "Get to know this worker's health more";
                    break;
                case 1:
                    healthText.text = "You're starting to get to know " + nameText.text + "'s health"; 
                    statPanel.enabled = true;
                    statPanel.transform.Find("Panel").Find("HealthBar").GetComponent<StatLevel>().setStat(closestNPC.GetComponent<Worker>().workerHealth.averageHealth());
                    break;
                case 2:
                    healthText.text = "You know " + nameText.text + "'s health well";
                    statPanel.enabled = true;
                    statPanel.transform.Find("Panel").Find("HealthBar").GetComponent<StatLevel>().setStat(closestNPC.GetComponent<Worker>().workerHealth.averageHealth());
                    break;
                default:
                    healthText.text = "health error";
                    break;
            }
            Text skillsText = hud.transform.Find("Skills").GetComponent<Text>();
            // Same pattern for skills; after all four switches the panel is on if any one category
            // reached level 1 or 2.
            switch(closestNPC.GetComponent<Worker>().workerSkills.getExposureLevel()){
                case 0:
                    skillsText.text = "Get to know this worker's skills more";
                    break;
                case 1:
                    skillsText.text = "You're starting to get to know " + nameText.text + "'s skills"; 
                    statPanel.enabled = true;
                    statPanel.transform.Find("Panel").Find("SkillsBar").GetComponent<StatLevel>().setStat(closestNPC.GetComponent<Worker>().workerSkills.averageSkill());
                    break;
                case 2:
                    skillsText.text = "You know " + nameText.text + "'s skills well";
                    statPanel.enabled = true;
                    statPanel.transform.Find("Panel").Find("SkillsBar").GetComponent<StatLevel>().setStat(closestNPC.GetComponent<Worker>().workerSkills.averageSkill());
                    break;
                default:
                    skillsText.text = "skills error";
                    break;
            }
        }
    }

    /// <summary>
    /// Hides NPC stats on the player's HUD.
    /// </summary>
    public void hideNPCStats ()
    {
        // Acts only while the HUD is shown; resetting previousClosestNPC to null makes the next
        // showNPCStats call treat any NPC as new and redraw.
        if (hud.enabled){
            hud.enabled = false;
            if (statPanel.enabled) {
                statPanel.enabled = false;
            }
            closestNPC = null;
            previousClosestNPC = null;
        }
    }

    /// <summary>
    /// Determines the closest NPC when approached by the player.
    /// Source: https://forum.unity.com/threads/closest-object-in-array.203046/
    /// </summary>
    /// <returns>the closest NPC game object</returns>
    public GameObject FindClosestNPC ()
    {
        // Searches the whole scene for NPC-tagged objects on every call.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("NPC");
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            // Squared distance keeps the same order as true distance without a square root, e.g.
            // distances 3 and 4 compare as 9 and 16.
            float curDistance = diff.sqrMagnitude;
            // The strict comparison keeps the first object found when two are equally close.
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
        return closest;
    }

}
