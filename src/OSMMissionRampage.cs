/*
 * Runs a rampage mission that adds the damage reported by the global HealScr and CrLScrN events to
 * a running count and completes once the count reaches the target. Timed runs also follow the
 * shared timer and fail at zero, and the player's death fails the mission in either mode.
 * EndMission removes the handlers that AddMission attached.
 */
using System;
using UnityEngine;
using OSM;
using OSM.Utility;

public class OSMMissionRampage : OSMMissionTemplate
{
    Predicate<InfoAboutDeathUnit> ConditionsForKill;

    public OSMMissionRampage(OSMMissionInfo _info)
    {
        info = _info;
    }


    private void AddDamage(float dmg)
    {
        // Damage is truncated to whole points before it is added, so 25.7 adds 25 and a hit of 0.9
        // adds nothing.
        info.CurrentCount += (int)dmg;
        OnChange();
        if (info.CurrentCount >= info.TargetCount)
            CompleteMission();
    }

    protected override void AddMission()
    {
        if (info.TypeMissionMod == OSMTypeMissionMod.Timed)
        {
            OSMTimeController.I.ActivateTimer(info.CurrentTimer, false);
            OSMTimeController.I.TimedEvent += ChangeTime;
        }

        HealScr.GlobalTakeDamage += AddDamage;
        CrLScrN.GlobalCarTakeDamage += AddDamage;
        PlScrN.Info.LifeControl.OnDeath += PlayerIsDead;

        OnChange();
    }

    private void ChangeTime(TimeSpan newTimer)
    {
        info.CurrentTimer = newTimer;
        OnChange();
        // OnChange publishes the final timer value before a timer at zero or below fails the
        // mission.
        if (info.CurrentTimer.TotalSeconds <= 0)
            FailMission();
    }

    protected override void EndMission()
    {
        HealScr.GlobalTakeDamage -= AddDamage;
        CrLScrN.GlobalCarTakeDamage -= AddDamage;
        PlScrN.Info.LifeControl.OnDeath -= PlayerIsDead;

        if (info.TypeMissionMod == OSMTypeMissionMod.Timed)
        {
            OSMTimeController.I.DeactivateTimer();
            OSMTimeController.I.TimedEvent -= ChangeTime;
        }
    }

    private void PlayerIsDead(GameObject sender)
    {
        FailMission();
    }
}
