/*
 * Checks the phone. Callers wait in a queue, one rings after 30 seconds, answering plays its
 * dialog and rejecting sends it to the back. Conditions on money, weapons and completed missions
 * also queue callers, as does CondContrlScr.Instance.Action. Rings and AnswerAndListen read the
 * printed CallerName lines and drive one call through its dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PhoneTests
{
    /// <summary>
    /// The names that ring while the commands run.
    /// </summary>
    static List<string> Rings(string shown)
    {
        List<string> names = new List<string>();
        // A name of "-" is skipped, and Trim strips trailing whitespace such as \r before the
        // prefix is cut off.
        foreach (string line in shown.Split('\n'))
            if (line.StartsWith("[screen] CallerName: ") && line.Trim() != "[screen] CallerName: -")
                names.Add(line.Trim().Substring("[screen] CallerName: ".Length));
        return names;
    }

    static void AnswerAndListen(Play play)
    {
        // Waits out the 30 s ring, answers, then taps through the dialog until its panel closes.
        play.Run("wait 30", "tap phone 0");
        while (Engine.Find("DialogPanel").activeSelf) play.Run("tap dialog 0");
    }

    [Fact]
    public void AnsweredCallPlaysItsDialogAndTheNextCallerRings()
    {
        Play play = new Play();
        Assert.Equal(new[] { "Gun N0 -> OK!" }, Rings(play.Run("wait 30")));
        string answer = play.Run("tap phone 0");
        Assert.Contains("[sound] phone stops", answer);
        Assert.Contains("PhonePanel hidden", answer);
        Assert.Contains("DialogPanel shown", answer);
        Assert.Contains("DialogPanel hidden", play.Run("tap dialog 0"));
        // The next call comes 30 s after the dialog ends: none at 29.5, one at 30.
        Assert.Empty(Rings(play.Run("wait 29.5")));
        Assert.Equal(new[] { "Gun & ammo N0 -> OK!" }, Rings(play.Run("wait 0.5")));

        // Rejected callers go to the back; the answered one has left the queue.
        Assert.Equal(new[] { "Missions N0 -> OK!" }, Rings(play.Run("tap phone 1", "wait 30")));
        Assert.Equal(new[] { "Y" }, Rings(play.Run("tap phone 1", "wait 30")));
        Assert.Contains("DialogText: You have a pistol!", play.Run("tap phone 0"));
        Assert.Contains("DialogText: Now go and get some ammo for it.", play.Run("tap dialog 0"));
        Assert.Equal(new[] { "Gun & ammo N0 -> OK!" }, Rings(play.Run("tap dialog 0", "wait 30")));
    }

    [Fact]
    public void TestConditionsSendTheirCallersAndMoneyCallsOnce()
    {
        Play play = new Play();
        // Money goes from the starting 900 to 999, and reaches 1000 only after 29 s, which queues
        // X behind the four others.
        PlCtrl.I.ControlMoney.Money += 99;
        Assert.Empty(Rings(play.Run("wait 29")));
        PlCtrl.I.ControlMoney.Money += 1;
        List<string> rings = Rings(play.Run("wait 1"));
        for (int i = 0; i < 4; i++) rings.AddRange(Rings(play.Run("tap phone 1", "wait 30")));
        Assert.Equal(new[] { "Gun N0 -> OK!", "Gun & ammo N0 -> OK!", "Missions N0 -> OK!", "Y", "X" }, rings);

        Assert.Contains("DialogText: You has one thousand!", play.Run("tap phone 0"));
        play.Run("tap dialog 0", "tap dialog 0");
        PlCtrl.I.ControlMoney.Money += 100;
        rings.Clear();
        for (int i = 0; i < 5; i++) rings.AddRange(Rings(play.Run("wait 30", "tap phone 1")));
        // After X is answered, a further 100 brings no second X, so the money caller rings once.
        Assert.Equal(new[] { "Gun N0 -> OK!", "Gun & ammo N0 -> OK!", "Missions N0 -> OK!", "Y", "Gun N0 -> OK!" }, rings);
    }

    [Fact]
    public void LoneCallerQuestDialogAndPlayerDeath()
    {
        Play play = new Play();
        for (int i = 0; i < 4; i++) AnswerAndListen(play);
        CondContrlScr.Instance.Action(new Caller("Q") { ID = 3, Part = 1 });
        // With the four starting callers answered, Q is alone, so rejecting it makes it ring
        // again; its dialog text is built from ID 3 and Part 1.
        Assert.Equal(new[] { "Q", "Q" }, Rings(play.Run("wait 30", "tap phone 1", "wait 30")));
        Assert.Contains("DialogText: QUEST_3_1", play.Run("tap phone 0"));
        play.Run("tap dialog 0");

        CondContrlScr.Instance.Action(new Caller("Z") { dialogText = new[] { "z" } });
        Assert.Equal(new[] { "Z" }, Rings(play.Run("wait 30")));
        // The player's death rejects the ringing call, and no caller rings in the next 60 s.
        Assert.Contains("PhoneCall reject", play.Run("shoot player 100"));
        Assert.Empty(Rings(play.Run("wait 60")));
    }

    [Fact]
    public void ConditionsReadMoneyWeaponsAndCompletedMissions()
    {
        new Play();
        CondContrlScr conditions = CondContrlScr.Instance;
        // MONEY holds when money is at least the argument: true at 900, false at 901.
        Assert.True(conditions.GetCondition(ConditionType.MONEY)(900));
        Assert.False(conditions.GetCondition(ConditionType.MONEY)(901));
        Assert.False(conditions.GetCondition(ConditionType.GUN_AVAILABLE)((int)WeaponsKinds.DefaultShotgun));
        PlCtrl.I.Ammo[0] = 0;
        // Weapon 0 counts as available even with no ammo, but then HAS_GUN_AND_AMMO fails.
        Assert.True(conditions.GetCondition(ConditionType.GUN_AVAILABLE)(0));
        Assert.False(conditions.GetCondition(ConditionType.HAS_GUN_AND_AMMO)(0));

        Assert.True(conditions.GetCondition(ConditionType.ZERO_MISSIONS_COMPLETE)(0));
        // With flags 1, 0, 1, two missions are done, so the count check holds for 2 but not 3;
        // MISSION_COMPLETE reads the flag at the index: true at 2, false at 1.
        StaticData.PD.CompletedMissions[0] = 1;
        StaticData.PD.CompletedMissions[1] = 0;
        StaticData.PD.CompletedMissions[2] = 1;
        try
        {
            Assert.True(conditions.GetCondition(ConditionType.CURRENT_NUMBER_MISSION_COMPLETE)(2));
            Assert.False(conditions.GetCondition(ConditionType.CURRENT_NUMBER_MISSION_COMPLETE)(3));
            Assert.True(conditions.GetCondition(ConditionType.MISSION_COMPLETE)(2));
            Assert.False(conditions.GetCondition(ConditionType.MISSION_COMPLETE)(1));
            Assert.False(conditions.GetCondition(ConditionType.ALL_MISSIONS_COMPLETE)(0));
            Assert.False(conditions.GetCondition(ConditionType.ZERO_MISSIONS_COMPLETE)(0));
        }
        finally
        {
            // StaticData.PD is static, so the list is cleared even when a check fails, keeping
            // these flags out of later tests.
            StaticData.PD.CompletedMissions.Clear();
        }
    }
}
