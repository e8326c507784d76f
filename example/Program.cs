// The host's part: plays the office scene from typed commands, one a line, and prints the state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Office office = new Office();
Dictionary<string, string> mouseMessages = new Dictionary<string, string> { ["click/2"] = "OnMouseUpAsButton", ["hover/2"] = "OnMouseEnter", ["unhover/2"] = "OnMouseExit" };
string[] nodes = { "Panel", "Panel/Options", "Panel/Stats" };
string[] answers = new[] { "Panel/Options/Talk" }.Concat(Office.StatNames.Select(stat => "Panel/Stats/" + stat)).ToArray();
string line;
while (!office.GameOver && (line = Console.ReadLine()) != null) {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) {
        continue;
    }
    string error = Run(words);
    Console.WriteLine(error ?? State());
}
if (office.GameOver) {
    Console.WriteLine("GameMaster loaded \"GameOver\": the game is won.");
}

string Run(string[] words)
{
    string command = words[0] + "/" + words.Length;
    string message = mouseMessages.GetValueOrDefault(command);
    if (message != null) {
        GameObject target = office.Find(words[1]);
        if (target == null) {
            return "unknown path: " + words[1];
        }
        target.SendMessage(message);
        return null;
    }
    if (command == "wait/2") {
        if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
            return "not a number of seconds: " + words[1];
        }
        office.Wait(seconds);
        return null;
    }
    if (command != "walk/3" && command != "approach/2" && command != "leave/2") {
        return "unknown command: " + line + " (click|hover|unhover PATH, walk WORKER ROOM, approach|leave WORKER, wait SECONDS)";
    }
    if (!office.workers.TryGetValue(words[1], out Worker worker)) {
        return "unknown worker: " + words[1];
    }
    if (command == "approach/2") {
        office.Approach(worker);
    } else if (command == "leave/2") {
        office.Leave(worker);
    } else if (office.rooms.TryGetValue(words[2], out GameObject room)) {
        office.Walk(worker, room);
    } else {
        return "unknown room: " + words[2];
    }
    return null;
}

string State()
{
    GameMaster master = office.gameMaster;
    List<string> lines = new List<string> {
        $"time {Engine.time:0.0} s, scene: {SceneManager.loadedScene ?? "-"}",
        $"points: idealism {master.idealismPoints}, health {master.healthPoints}, connectivity {master.connectivityPoints}, equality {master.equalityPoints}, optimization {master.optimizationPoints}; ideal: {(string.IsNullOrEmpty(master.companyIdeal) ? "-" : master.companyIdeal)}",
        "rooms: " + string.Join(", ", office.rooms.Select(room => room.Key + " [" + string.Join(" ", Office.Threshold(room.Value).workersWithin.Select(go => go.name)) + "]"))
    };
    foreach (Worker worker in office.workers.Values) {
        Worker.Interests i = worker.workerInterests;
        Worker.Ideals d = worker.workerIdeals;
        Worker.Health h = worker.workerHealth;
        Worker.Skills s = worker.workerSkills;
        lines.Add($"{worker.workerName}: interests {i.getGames()} {i.getMovies()} {i.getFood()}, ideals {d.getResponsibility()} {d.getOpportunity()} {d.getInnovation()}, "
            + $"health {h.getSocialHealth()} {h.getPhysicalHealth()} {h.getMentalHealth()}, skills {s.getCommunicationSkill()} {s.getPhysicalSkill()} {s.getTechSkill()}; "
            + $"exposure {i.getExposureLevel()} {d.getExposureLevel()} {h.getExposureLevel()} {s.getExposureLevel()}; "
            + "shown: " + string.Join(" ", nodes.Where(node => worker.transform.Find(node).gameObject.activeInHierarchy).Select(node => node.Split('/').Last())) + "; "
            + "glimmers: " + string.Join(" ", answers.Where(answer => worker.transform.Find(answer + "/Glimmer").GetComponent<ParticleSystem>().isPlaying).Select(answer => answer.Split('/').Last())));
    }
    if (office.player.hud.enabled) {
        lines.Add("HUD: " + string.Join(" | ", office.HudTexts()));
        lines.Add("stat panel " + (office.player.statPanel.enabled ? "on" : "off") + ": " + string.Join(", ", Office.StatNames.Select(stat => {
            Transform slider = office.Slider(stat);
            Color color = slider.Find("Fill Area/Fill").GetComponent<Image>().color;
            return $"{stat} {slider.GetComponent<Slider>().value:0.00} (r {color.r:0.00} g {color.g:0.00} b {color.b:0.00})";
        })));
    }
    return string.Join(Environment.NewLine, lines);
}
