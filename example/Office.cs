using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the office scene in code, laid out as src/ looks it up, and passes the
/// player's actions on as the engine's messages.
/// </summary>
public class Office
{
    public static readonly string[] RoomNames = { "Communications", "Office", "Research", "Shipping" };
    public static readonly string[] WorkerNames = { "Ada", "Ben", "Cy" };
    public static readonly string[] IdealNames = { "Responsibility", "Opportunity", "Innovation" };
    public static readonly string[] StatNames = { "Interests", "Ideals", "Health", "Skills" };
    public static readonly string[] HudTextNames = { "Name", "Interests", "Ideals", "Health", "Skills" };

    public readonly GameMaster gameMaster;
    public readonly playerHUD player;
    public readonly Dictionary<string, GameObject> rooms = new Dictionary<string, GameObject>();
    public readonly Dictionary<string, Worker> workers = new Dictionary<string, Worker>();

    /// <summary>
    /// Builds the scene and runs a first frame of length 0, so every Start has run.
    /// </summary>
    public Office()
    {
        Engine.Reset();
        GameObject playerObject = new GameObject("Player") { tag = "Player" };
        playerObject.AddComponent<Collider>();
        player = playerObject.AddComponent<playerHUD>();
        player.hud = new GameObject("HUD").AddComponent<Canvas>();
        player.hud.enabled = false;
        foreach (string text in HudTextNames) {
            Child(player.hud.gameObject, text).AddComponent<Text>();
        }
        player.statPanel = new GameObject("StatPanel").AddComponent<Canvas>();
        player.statPanel.enabled = false;
        GameObject bars = Child(player.statPanel.gameObject, "Panel");
        foreach (string stat in StatNames) {
            GameObject bar = Child(bars, stat + "Bar");
            bar.AddComponent<StatLevel>();
            GameObject slider = Child(Child(bar, "StatBarBacking"), "Slider");
            slider.AddComponent<Slider>();
            Child(Child(slider, "Fill Area"), "Fill").AddComponent<Image>();
        }

        // The workers come before GameMaster, so they roll their stats before its first award.
        GameObject npcs = new GameObject("NPCs");
        for (int i = 0; i < WorkerNames.Length; i++) {
            GameObject holder = Child(npcs, WorkerNames[i] + "Desk");
            holder.transform.localPosition = new Vector3(4 * i, 0, -10);
            GameObject worker = Child(holder, WorkerNames[i]);
            worker.tag = "NPC";
            worker.AddComponent<Collider>();
            Worker stats = worker.AddComponent<Worker>();
            stats.workerName = WorkerNames[i];
            stats.playerCharacter = playerObject;
            stats.interactionOptions = Panel(worker);
            worker.AddComponent<showStats>();
            worker.AddComponent<NavMeshAgent>();
            worker.AddComponent<navigationAgent>().target = holder.transform;
            workers[WorkerNames[i]] = stats;
        }

        for (int i = 0; i < RoomNames.Length; i++) {
            GameObject room = new GameObject(RoomNames[i]);
            room.transform.position = new Vector3(20 * i, 0, 20);
            GameObject threshold = Child(room, "Threshold");
            threshold.AddComponent<withinThreshold>();
            threshold.AddComponent<Collider>();
            rooms[RoomNames[i]] = room;
        }

        GameObject master = new GameObject("GameMaster");
        gameMaster = master.AddComponent<GameMaster>();
        gameMaster.CommunicationsRoom = rooms["Communications"];
        gameMaster.OfficeRoom = rooms["Office"];
        gameMaster.ResearchRoom = rooms["Research"];
        gameMaster.ShippingRoom = rooms["Shipping"];
        gameMaster.npcs = npcs;
        for (int i = 0; i < IdealNames.Length; i++) {
            GameObject button = Child(master, IdealNames[i]);
            button.transform.localPosition = new Vector3(2 * i, 0, 0);
            button.AddComponent<selectIdeal>().ideal = IdealNames[i];
            button.AddComponent<Collider>();
        }

        Engine.RunFrame(0);
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// The worker's dialogue: "Options" holds "Talk", which opens "Stats" and its four stat options.
    /// </summary>
    private static GameObject Panel(GameObject worker)
    {
        GameObject panel = Child(worker, "Panel");
        panel.SetActive(false);
        panel.AddComponent<InteractionManager>();
        GameObject options = Child(panel, "Options");
        options.SetActive(false);
        GameObject stats = Child(panel, "Stats");
        stats.SetActive(false);
        highlight talk = Answer(options, "Talk", stats);
        talk.opensText = true;
        talk.manager = panel;
        foreach (string stat in StatNames) {
            Answer(stats, stat, worker).gameObject.tag = stat;
        }
        return panel;
    }

    private static highlight Answer(GameObject parent, string name, GameObject option)
    {
        GameObject answer = Child(parent, name);
        highlight glow = answer.AddComponent<highlight>();
        glow.option = option;
        answer.AddComponent<Collider>();
        Child(answer, "Glimmer").AddComponent<ParticleSystem>();
        return glow;
    }

    /// <summary>
    /// A worker's name, or a slash path from a worker or from GameMaster; null when there is none.
    /// </summary>
    public GameObject Find(string path)
    {
        string[] parts = path.Split('/', 2);
        GameObject root = parts[0] == "GameMaster" ? gameMaster.gameObject : workers.TryGetValue(parts[0], out Worker worker) ? worker.gameObject : null;
        return root == null || parts.Length == 1 ? root : root.transform.Find(parts[1])?.gameObject;
    }

    /// <summary>
    /// The HUD's texts, in the order of HudTextNames.
    /// </summary>
    public string[] HudTexts() => HudTextNames.Select(text => player.hud.transform.Find(text).GetComponent<Text>().text).ToArray();

    /// <summary>
    /// The slider of a stat's bar on the stat panel; its child "Fill Area/Fill" holds the bar's colour.
    /// </summary>
    public Transform Slider(string stat) => player.statPanel.transform.Find("Panel/" + stat + "Bar/StatBarBacking/Slider");

    public static withinThreshold Threshold(GameObject room) => room.transform.Find("Threshold").GetComponent<withinThreshold>();

    /// <summary>
    /// The worker leaves the room it was in and stands in the new one, at a spot of its own.
    /// </summary>
    public void Walk(Worker worker, GameObject room)
    {
        Collider body = worker.GetComponent<Collider>();
        foreach (GameObject other in rooms.Values) {
            if (Threshold(other).workersWithin.Contains(worker.gameObject)) {
                Threshold(other).gameObject.SendMessage("OnTriggerExit", body);
            }
        }
        worker.GetComponent<navigationAgent>().target = room.transform;
        worker.transform.position = room.transform.position + new Vector3(Array.IndexOf(WorkerNames, worker.workerName), 0, 0);
        Threshold(room).gameObject.SendMessage("OnTriggerEnter", body);
    }

    /// <summary>
    /// The player stands at the worker, inside its trigger.
    /// </summary>
    public void Approach(Worker worker)
    {
        player.transform.position = worker.transform.position;
        worker.gameObject.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
    }

    public void Leave(Worker worker) => worker.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());

    /// <summary>
    /// Runs frames of 0.5 s of game time, until the game is over.
    /// </summary>
    public void Wait(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / 0.5f) && !GameOver; frame++) {
            Engine.RunFrame(0.5f);
        }
    }

    public bool GameOver => UnityEngine.SceneManagement.SceneManager.loadedScene == "GameOver";
}
