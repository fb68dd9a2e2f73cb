/*
 * Plays each kind of street mission through the scene and checks what counts toward it, when it
 * completes or fails, and what the task panel shows. The helpers read a UI text, its first run of
 * digits, and whether an object is active. Targets, timers and rewards are read back from the
 * panel and not fixed, because the generator's picks vary.
 */
using System.Text.RegularExpressions;
using OSM;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
    static string Shown(string name)
    {
        return Engine.Find(name).GetComponent<Text>().text;
    }

    static int FirstNumber(string name)
    {
        // Takes only the first run of digits, so "10 kills in 120 s" gives 10.
        return int.Parse(Regex.Match(Shown(name), "[0-9]+").Value);
    }

    static bool Active(string name)
    {
        return Engine.Find(name).activeSelf;
    }

    [Fact]
    public void MassacreCountsKillsOnFoot()
    {
        Play play = new Play();
        play.Run("enter massacre");
        Assert.Equal("Massacre", Shown("TaskName"));
        int target = FirstNumber("TaskDescription");
        // The car kill of ped1 does not count; the loop then makes target - 1 kills on foot, one
        // short, and the next kill completes.
        play.Run("getin car1", "speed 30", "hit ped1", "getout");
        for (int i = 2; i <= target; i++) play.Run("shoot ped" + i + " 100");
        Assert.False(Active("CompletedPanel"));
        Assert.Contains("CompletedPanel shown", play.Run("shoot ped" + (target + 1) + " 100"));
    }

    [Fact]
    public void RoadMonsterCountsKillsWithThePlayersCar()
    {
        Play play = new Play();
        play.Run("enter roadmonster");
        Assert.Equal("Road monster", Shown("TaskName"));
        int target = FirstNumber("TaskDescription");
        play.Run("shoot ped1 100", "getin car1", "speed 30");
        for (int i = 2; i <= target; i++) play.Run("hit ped" + i);
        Assert.False(Active("CompletedPanel"));
        // ped1, killed on foot and so not counted, is revived so that a car hit can make the final
        // kill.
        Engine.Find("ped1").GetComponent<HealScr>().Health = 100;
        Assert.Contains("CompletedPanel shown", play.Run("hit ped1"));
    }

    [Fact]
    public void CarStealCompletesInACar()
    {
        Play play = new Play();
        play.Run("enter carsteal");
        Assert.Equal("Car thief", Shown("TaskName"));
        Assert.Contains("CompletedPanel shown", play.Run("getin car2"));
    }

    [Fact]
    public void SurvivalRaisesTheWantedLevelUntilTheTimerEnds()
    {
        Play play = new Play();
        play.Run("enter survival");
        int seconds = FirstNumber("TaskDescription");
        // The description gives both the duration and the star level held while the mission runs.
        int stars = int.Parse(Regex.Match(Shown("TaskDescription"), "([0-9]+)-star").Groups[1].Value);
        Assert.Equal(stars, CopContrlN.Instance.Stars);
        play.Run("wait " + (seconds - 1));
        Assert.True(Active("TaskPanel"));
        Assert.Equal("00:01", Shown("TaskTimer"));
        Assert.Contains("CompletedPanel shown", play.Run("wait 1"));
        Assert.Equal(0, CopContrlN.Instance.Stars);
    }

    [Fact]
    public void RampageAddsUpDamageOnFootAndByCar()
    {
        Play play = new Play();
        play.Run("enter rampage");
        Assert.Equal("Rampage", Shown("TaskName"));
        int target = FirstNumber("TaskDescription");
        play.Run("shoot ped1 50", "getin car1", "speed 4", "hit ped2");
        // 50 from the shot plus 20 from the car hit make 70, so with a target of 200 the panel
        // shows 35%; damage to a car counts too.
        Assert.Equal(Mathf.RoundToInt(70f / target * 100) + "%", Shown("TaskProgress"));
        Assert.Contains("CompletedPanel shown", play.Run("shoot car2 " + (target - 70)));
    }

    [Fact]
    public void TakeCancelRestartAndGetTheReward()
    {
        Play play = new Play();
        play.Run("enter carsteal", "tap task 0");
        Assert.False(Active("TaskPanel"));
        // While the massacre runs, entering the rampage point does not replace it.
        play.Run("enter massacre", "shoot ped1 100", "enter rampage");
        Assert.Equal("Massacre", Shown("TaskName"));
        string description = Shown("TaskDescription");
        Assert.NotEqual("0%", Shown("TaskProgress"));

        play.Run("tap task 1");
        Assert.Equal("0%", Shown("TaskProgress"));
        Assert.Equal(description, Shown("TaskDescription"));
        int reward = FirstNumber("TaskReward");
        // Restarting keeps the same mission but resets progress, so all target kills are needed
        // again, ped2 through ped(target + 1).
        for (int i = 2; i <= FirstNumber("TaskDescription") + 1; i++) play.Run("shoot ped" + i + " 100");
        Assert.Equal("+" + reward, Shown("CompletedMoney"));
        // The reward is added to the starting 900.
        Assert.Equal(900 + reward, PlCtrl.I.ControlMoney.Money);
        Assert.False(Active("TaskPanel"));
    }

    [Fact]
    public void TimeOutAndDeathFailMissions()
    {
        Play play = new Play();
        OSMMissionInfo timed;
        // Draws missions until one is timed, because the mode varies between draws.
        do timed = OSMMissionGeneration.GetInfo(OSMTypeMission.KillingPeople, 1);
        while (timed.TypeMissionMod != OSMTypeMissionMod.Timed);
        OSMMissionControl.StartMission(timed);
        play.Run("wait " + (timed.TargetTimer.TotalSeconds - 1));
        Assert.False(Active("FailedPanel"));
        Assert.Contains("FailedPanel shown", play.Run("wait 1"));

        play = new Play();
        play.Run("enter survival");
        Assert.Contains("FailedPanel shown", play.Run("shoot player 100"));
        // Death fails survival and also drops its stars to 0.
        Assert.Equal(0, CopContrlN.Instance.Stars);
        Assert.False(Active("TaskPanel"));
    }
}
