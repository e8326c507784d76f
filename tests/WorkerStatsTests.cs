/*
 * Tests the worker's rolled stats and the rules on its interest, ideal, health and skill groups.
 * Every test begins with StartedWorker, which clears the shared engine scene and builds a fresh
 * worker, so no state carries over between tests. The tests then read a stat group straight off
 * the worker, or set its scores and check the clamped values and the yes-or-no checks.
 */
using System;
using UnityEngine;
using Xunit;

// The stand-in for the Unity engine keeps one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WorkerStatsTests
{
    /// <summary>
    /// Resets the engine before adding the component, so objects from earlier tests do not remain.
    /// It runs one frame before returning because the tests expect the stats to be rolled already.
    /// </summary>
    private static Worker StartedWorker()
    {
        Engine.Reset();
        Worker worker = new GameObject("Ada").AddComponent<Worker>();
        Engine.RunFrame(0);
        return worker;
    }

    [Fact]
    public void StartRollsEveryStatInRangeWithNoExposure()
    {
        Worker worker = StartedWorker();
        foreach (int score in new[] {
            worker.workerInterests.getGames(), worker.workerInterests.getMovies(), worker.workerInterests.getFood(),
            worker.workerIdeals.getResponsibility(), worker.workerIdeals.getOpportunity(), worker.workerIdeals.getInnovation(),
            worker.workerSkills.getCommunicationSkill(), worker.workerSkills.getPhysicalSkill(), worker.workerSkills.getTechSkill() }) {
            Assert.InRange(score, 0, 10);
        }
        foreach (int score in new[] { worker.workerHealth.getSocialHealth(), worker.workerHealth.getPhysicalHealth(), worker.workerHealth.getMentalHealth() }) {
            // Rolled health starts at 1 or higher. The setters still accept 0, as the clamp test
            // below shows.
            Assert.InRange(score, 1, 10);
        }
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] {
            worker.workerInterests.getExposureLevel(), worker.workerIdeals.getExposureLevel(),
            worker.workerHealth.getExposureLevel(), worker.workerSkills.getExposureLevel() });
    }

    [Fact]
    public void InterestAndHealthSettersPinToTheBounds()
    {
        Worker worker = StartedWorker();
        Worker.Interests interests = worker.workerInterests;
        Worker.Health health = worker.workerHealth;
        (Action<int>, Func<int>)[] scores = {
            (interests.setGames, interests.getGames), (interests.setMovies, interests.getMovies), (interests.setFood, interests.getFood),
            (health.setSocialHealth, health.getSocialHealth), (health.setPhysicalHealth, health.getPhysicalHealth), (health.setMentalHealth, health.getMentalHealth) };
        // Each setter is checked the same way: 15 reads back as 10 and -3 as 0, while 7 comes back
        // unchanged.
        foreach ((Action<int> set, Func<int> get) in scores) {
            set(15);
            Assert.Equal(10, get());
            set(-3);
            Assert.Equal(0, get());
            set(7);
            Assert.Equal(7, get());
        }
    }

    [Fact]
    public void BelievesIdealFromFiveForTheThreeLiteralsOnly()
    {
        Worker.Ideals ideals = StartedWorker().workerIdeals;
        // The threshold is 5. Opportunity at 4 is not believed, and the same ideal at 5 is.
        ideals.setResponsibility(5);
        ideals.setOpportunity(4);
        ideals.setInnovation(10);
        Assert.True(ideals.believesIdeal("Responsibility"));
        Assert.False(ideals.believesIdeal("Opportunity"));
        Assert.True(ideals.believesIdeal("Innovation"));
        ideals.setOpportunity(5);
        Assert.True(ideals.believesIdeal("Opportunity"));
        // Names must match exactly. A misspelling or a lowercase name returns false rather than
        // failing.
        Assert.False(ideals.believesIdeal("Oportunity"));
        Assert.False(ideals.believesIdeal("innovation"));
    }

    [Fact]
    public void IsHealthyNeedsAllThreeHealthScoresAtFive()
    {
        Worker.Health health = StartedWorker().workerHealth;
        health.setSocialHealth(5);
        health.setPhysicalHealth(5);
        health.setMentalHealth(5);
        Assert.True(health.isHealthy());
        // Each score is dropped to 4 one at a time and put back to 5 before the next. This shows
        // that any single score below 5 makes the worker unhealthy.
        foreach (Action<int> set in new Action<int>[] { health.setSocialHealth, health.setPhysicalHealth, health.setMentalHealth }) {
            set(4);
            Assert.False(health.isHealthy());
            set(5);
        }
    }
}
