/*
 * Runs the courier job to its end and through its three ways to fail. Entering the courier point
 * spawns a car at the checkpoint, with a map icon and an arrow pointing at it. Getting in shows
 * the checkpoint and turns the arrow to it, and each checkpoint reached moves it on and adds time
 * to the countdown.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CourierTests
{
    /// <summary>
    /// Reads the TaskTimer text as minutes:seconds, so "01:30" gives 90.
    /// </summary>
    static int TimerSeconds()
    {
        string[] parts = Engine.Find("TaskTimer").GetComponent<Text>().text.Split(':');
        return int.Parse(parts[0]) * 60 + int.Parse(parts[1]);
    }

    [Fact]
    public void CourierDrivesTheCourseToTheEnd()
    {
        Play play = new Play();
        string start = play.Run("enter courier");
        Transform checkpoint = Engine.Find("checkpoint").transform;
        GameObject car = Engine.Find("car5(Clone)");
        Assert.Equal(checkpoint.position.ToString(), car.transform.position.ToString());
        Assert.Contains("Icon(Clone) appears", start);
        Assert.Contains("Arrow points at car5(Clone)", start);

        string getIn = play.Run("getin car5(Clone)");
        Assert.Contains("checkpoint shown", getIn);
        Assert.Contains("Arrow points at checkpoint", getIn);
        for (int leg = 2; leg <= 3; leg++)
        {
            Vector3 before = checkpoint.position;
            int timer = TimerSeconds();
            play.Run("enter checkpoint", "wait 1");
            // A leg adds a tenth of its length in whole seconds, e.g. 250 units gives 25; after
            // the waited second, plus up to one more, the timer reads old + 24 or old + 23.
            int legSeconds = (int)(Vector3.Distance(before, checkpoint.position) / 10f);
            Assert.True(legSeconds > 0);
            Assert.InRange(TimerSeconds(), timer + legSeconds - 2, timer + legSeconds - 1);
        }

        string end = play.Run("enter checkpoint", "wait 0.1");
        Assert.Contains("CompletedPanel shown", end);
        Assert.Contains("car5(Clone) is gone", end);
        Assert.Contains("Icon(Clone) is gone", end);
        Assert.Contains("Arrow hidden", end);
        Assert.False(checkpoint.gameObject.activeSelf);
        Assert.Same(Engine.Find("player").transform, PlScrN.CurrentObjectPlayerControl);
    }

    [Fact]
    public void CourierFailsOnTheCarTheDeathOrTheTime()
    {
        Play play = new Play();
        play.Run("enter courier", "getin car5(Clone)");
        string getOut = play.Run("getout");
        Assert.Contains("checkpoint hidden", getOut);
        Assert.Contains("Arrow points at car5(Clone)", getOut);
        string wrecked = play.Run("shoot car5(Clone) 1000");
        Assert.Contains("FailedPanel shown", wrecked);
        Assert.Contains("car5(Clone) is gone", wrecked);

        play.Run("enter courier", "getin car5(Clone)");
        Assert.Contains("FailedPanel shown", play.Run("shoot player 100"));
        Assert.Same(Engine.Find("player").transform, PlScrN.CurrentObjectPlayerControl);
        // After the player dies, the mission's private Finish field, read by reflection, must be
        // null.
        Assert.Null(typeof(CheckpointsCars).GetField("Finish", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CheckpointsCars.I));

        play = new Play();
        play.Run("enter courier");
        int seconds = TimerSeconds();
        // A new scene, so the timer starts full; the job fails on the last second, not before.
        play.Run("wait " + (seconds - 1));
        Assert.False(Engine.Find("FailedPanel").activeSelf);
        Assert.Contains("FailedPanel shown", play.Run("wait 1"));
    }
}
