using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test plays the example's office scene, one fresh scene a test.
/// </summary>
public class OfficeTests
{
    private readonly Office office = new Office();
    private GameMaster master => office.gameMaster;
    private Worker ada => office.workers["Ada"];
    private Worker ben => office.workers["Ben"];
    private Worker cy => office.workers["Cy"];

    private void Click(string path) => office.Find(path).SendMessage("OnMouseUpAsButton");

    private void WalkIntoTheThreeRooms()
    {
        office.Walk(ada, office.rooms["Communications"]);
        office.Walk(ben, office.rooms["Research"]);
        office.Walk(cy, office.rooms["Shipping"]);
    }

    [Fact]
    public void AwardLoopRaisesEachRoomsSkillEveryTwoSeconds()
    {
        WalkIntoTheThreeRooms();
        ada.workerSkills.setCommunicationSkill(0);
        ben.workerSkills.setTechSkill(0);
        cy.workerSkills.setPhysicalSkill(0);
        office.Wait(1.5f);
        Assert.Equal(0, ada.workerSkills.getCommunicationSkill());
        office.Wait(0.5f);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { ada.workerSkills.getCommunicationSkill(), ben.workerSkills.getTechSkill(), cy.workerSkills.getPhysicalSkill() });
    }

    [Fact]
    public void HealthPointsRiseOnlyWhileEveryWorkerIsHealthy()
    {
        foreach (Worker worker in office.workers.Values) {
            worker.workerHealth.setSocialHealth(5);
            worker.workerHealth.setPhysicalHealth(5);
            worker.workerHealth.setMentalHealth(5);
        }
        int before = master.healthPoints;
        office.Wait(2);
        Assert.Equal(before + 1, master.healthPoints);
        ben.workerHealth.setMentalHealth(4);
        office.Wait(2);
        Assert.Equal(before + 1, master.healthPoints);
    }

    [Fact]
    public void ConnectivityRisesWhenTheWorkersOfEachRoomAreAllLinked()
    {
        office.Wait(2);
        Assert.Equal(0, master.connectivityPoints);
        foreach (Worker worker in office.workers.Values) {
            worker.workerInterests.setGames(0);
            worker.workerInterests.setMovies(0);
            worker.workerInterests.setFood(0);
            office.Walk(worker, office.rooms["Communications"]);
        }
        // Ada and Cy share no interest; both link to Ben.
        ada.workerInterests.setGames(5);
        ben.workerInterests.setGames(5);
        ben.workerInterests.setFood(6);
        cy.workerInterests.setFood(5);
        office.Wait(2);
        Assert.Equal(1, master.connectivityPoints);
        cy.workerInterests.setFood(4);
        office.Wait(2);
        Assert.Equal(1, master.connectivityPoints);
        // Ada is linked alone in Communications, but Ben and Cy share no interest in Research.
        office.Walk(ben, office.rooms["Research"]);
        office.Walk(cy, office.rooms["Research"]);
        office.Wait(2);
        Assert.Equal(1, master.connectivityPoints);
    }

    [Fact]
    public void IdealismRisesWhenEveryWorkerBelievesTheSelectedIdeal()
    {
        foreach (Worker worker in office.workers.Values) {
            worker.workerIdeals.setInnovation(5);
        }
        office.Wait(2);
        Assert.Equal(0, master.idealismPoints);
        Click("GameMaster/Innovation");
        office.Wait(2);
        Assert.Equal(1, master.idealismPoints);
    }

    [Fact]
    public void DecayDrainsEachRoomsHealthEveryFiveSecondsDownToZero()
    {
        WalkIntoTheThreeRooms();
        // Awards raise the skill by one every 2 s; from -10 it stays below 0, so every drain is certain.
        ada.workerSkills.setCommunicationSkill(-10);
        ben.workerSkills.setTechSkill(-10);
        cy.workerSkills.setPhysicalSkill(-10);
        ada.workerHealth.setSocialHealth(1);
        ben.workerHealth.setMentalHealth(5);
        cy.workerHealth.setPhysicalHealth(5);
        int[] Drained() => new[] { ada.workerHealth.getSocialHealth(), ben.workerHealth.getMentalHealth(), cy.workerHealth.getPhysicalHealth() };
        office.Wait(5);
        Assert.Equal(new[] { 0, 4, 4 }, Drained());
        office.Wait(4.5f);
        Assert.Equal(new[] { 0, 4, 4 }, Drained());
        office.Wait(0.5f);
        Assert.Equal(new[] { 0, 3, 3 }, Drained());
    }

    [Theory]
    [InlineData(7, 3, 0, 0, 0, true)]  // transformational
    [InlineData(6, 3, 0, 0, 0, false)]
    [InlineData(7, 2, 0, 0, 0, false)]
    [InlineData(0, 0, 10, 0, 0, true)] // lmx
    [InlineData(0, 0, 9, 0, 0, false)]
    [InlineData(5, 0, 0, 5, 0, true)]  // adaptive
    [InlineData(4, 0, 0, 5, 0, false)]
    [InlineData(5, 0, 0, 4, 0, false)]
    [InlineData(0, 0, 0, 0, 10, true)] // strength
    [InlineData(0, 0, 0, 0, 9, false)]
    [InlineData(0, 5, 3, 0, 0, true)]  // servant
    [InlineData(0, 4, 3, 0, 0, false)]
    [InlineData(0, 5, 2, 0, 0, false)]
    public void CheckWinLoadsGameOverForEachVictory(int idealism, int health, int connectivity, int equality, int optimization, bool won)
    {
        master.idealismPoints = idealism;
        master.healthPoints = health;
        master.connectivityPoints = connectivity;
        master.equalityPoints = equality;
        master.optimizationPoints = optimization;
        master.checkWin();
        Assert.Equal(won, office.GameOver);
    }

    [Fact]
    public void IdealButtonsSwitchAndClearTheCompanyIdeal()
    {
        Transform innovation = office.Find("GameMaster/Innovation").transform;
        Vector3 scale = innovation.localScale;
        Vector3 position = innovation.localPosition;
        Click("GameMaster/Innovation");
        Assert.Equal("Innovation", master.companyIdeal);
        Assert.Equal(scale.y / 2, innovation.localScale.y);
        Click("GameMaster/Responsibility");
        Assert.Equal("Responsibility", master.companyIdeal);
        Assert.Equal(scale, innovation.localScale);
        Assert.Equal(position, innovation.localPosition);
        Click("GameMaster/Responsibility");
        Assert.Equal(string.Empty, master.companyIdeal);
    }

    [Fact]
    public void ThresholdListsAnNpcOnceAndDropsItWhenItLeaves()
    {
        withinThreshold threshold = Office.Threshold(office.rooms["Office"]);
        Collider body = ada.GetComponent<Collider>();
        threshold.gameObject.SendMessage("OnTriggerEnter", body);
        threshold.gameObject.SendMessage("OnTriggerEnter", body);
        threshold.gameObject.SendMessage("OnTriggerEnter", office.player.GetComponent<Collider>());
        Assert.Equal(new[] { ada.gameObject }, threshold.workersWithin);
        threshold.gameObject.SendMessage("OnTriggerExit", body);
        Assert.Empty(threshold.workersWithin);
    }

    [Fact]
    public void DialogueOpensAtOptionsAndTalkLeadsToStats()
    {
        bool[] Shown() => new[] { "Panel", "Panel/Options", "Panel/Stats" }.Select(node => ada.transform.Find(node).gameObject.activeSelf).ToArray();
        Click("Ada");
        Assert.Equal(new[] { true, true, false }, Shown());
        Click("Ada/Panel/Options/Talk");
        Assert.Equal(new[] { true, false, true }, Shown());
        Click("Ada");
        Assert.Equal(new[] { false, false, false }, Shown());
        Click("Ada");
        Assert.Equal(new[] { true, true, false }, Shown());
    }

    [Fact]
    public void EachStatOptionRaisesItsOwnExposureUpToTwo()
    {
        Click("Ada");
        Click("Ada/Panel/Options/Talk");
        Func<int>[] exposures = { ada.workerInterests.getExposureLevel, ada.workerIdeals.getExposureLevel, ada.workerHealth.getExposureLevel, ada.workerSkills.getExposureLevel };
        for (int stat = 0; stat < Office.StatNames.Length; stat++) {
            for (int click = 0; click < 3; click++) {
                Click("Ada/Panel/Stats/" + Office.StatNames[stat]);
            }
            Assert.Equal(Enumerable.Range(0, 4).Select(other => other <= stat ? 2 : 0), exposures.Select(exposure => exposure()));
        }
    }

    [Fact]
    public void HoverPlaysTheGlimmerAndUnhoverStopsIt()
    {
        Click("Ada");
        GameObject talk = office.Find("Ada/Panel/Options/Talk");
        ParticleSystem glimmer = talk.transform.Find("Glimmer").GetComponent<ParticleSystem>();
        talk.SendMessage("OnMouseEnter");
        Assert.True(glimmer.isPlaying);
        talk.SendMessage("OnMouseExit");
        Assert.False(glimmer.isPlaying);
    }

    private void GetToKnowAdaBetter()
    {
        foreach (string stat in Office.StatNames) {
            Click("Ada/Panel/Stats/" + stat);
        }
        office.Leave(ada);
        office.Approach(ada);
    }

    [Fact]
    public void HudTellsHowWellTheWorkerIsKnownAndFillsTheBars()
    {
        office.Approach(ada);
        Assert.True(office.player.hud.enabled);
        Assert.False(office.player.statPanel.enabled);
        Assert.Equal(new[] { "Ada" }.Concat(Office.StatNames.Select(stat => $"Get to know this worker's {stat.ToLower()} more")), office.HudTexts());

        Click("Ada");
        Click("Ada/Panel/Options/Talk");
        GetToKnowAdaBetter();
        Assert.Equal(new[] { "Ada" }.Concat(Office.StatNames.Select(stat => $"You're starting to get to know Ada's {stat.ToLower()}")), office.HudTexts());
        Assert.True(office.player.statPanel.enabled);
        float[] averages = { ada.workerInterests.averageInterests(), ada.workerIdeals.averageIdeals(), ada.workerHealth.averageHealth(), ada.workerSkills.averageSkill() };
        for (int stat = 0; stat < Office.StatNames.Length; stat++) {
            Transform slider = office.Slider(Office.StatNames[stat]);
            Assert.Equal(averages[stat], slider.GetComponent<Slider>().value);
            Assert.Equal(Color.Lerp(Color.red, Color.green, averages[stat]), slider.Find("Fill Area/Fill").GetComponent<Image>().color);
        }

        GetToKnowAdaBetter();
        Assert.Equal(new[] { "Ada" }.Concat(Office.StatNames.Select(stat => $"You know Ada's {stat.ToLower()} well")), office.HudTexts());

        office.Leave(ada);
        Assert.False(office.player.hud.enabled);
        Assert.False(office.player.statPanel.enabled);
    }

    [Fact]
    public void HudShowsTheNearerOfTwoWorkers()
    {
        ada.workerInterests.increaseExposure();
        office.Approach(ada);
        ben.gameObject.SendMessage("OnTriggerStay", office.player.GetComponent<Collider>());
        Assert.Equal("Ada", office.HudTexts()[0]);
        Assert.True(office.player.statPanel.enabled);
        office.Approach(ben);
        Assert.Equal("Ben", office.HudTexts()[0]);
        // Nothing of Ben is known yet, so Ada's bars are not left shown.
        Assert.False(office.player.statPanel.enabled);
    }

    [Fact]
    public void NavigationAgentHeadsForItsTargetAndFollowsIt()
    {
        NavMeshAgent agent = ada.GetComponent<NavMeshAgent>();
        Assert.Equal(ada.transform.parent.position, agent.destination);
        Transform research = office.rooms["Research"].transform;
        office.Walk(ada, research.gameObject);
        office.Wait(0.5f);
        Assert.Equal(research.position, agent.destination);
        research.position = new Vector3(1, 2, 3);
        office.Wait(0.5f);
        Assert.Equal(new Vector3(1, 2, 3), agent.destination);
    }
}
