/*
 * Runs a killing mission. AddMission listens to every unit death reported by HealScr, to the
 * player's death and, in timed mode, to the shared timer. Each death that passes the predicate
 * given to the constructor adds one to CurrentCount, and reaching TargetCount completes the
 * mission; the player's death or a timer at zero fails it. EndMission detaches the same handlers
 * that AddMission attached.
 */
using System;
using UnityEngine;

namespace OSM
{
    /// <summary>
    /// Completes once TargetCount deaths that the predicate accepts are counted.
    /// </summary>
    public class OSMMissionKillingPeople : OSMMissionTemplate
    {
        Predicate<InfoAboutDeathUnit> ConditionsForKill;

        public OSMMissionKillingPeople(OSMMissionInfo _info, Predicate<InfoAboutDeathUnit> conditions)
        {
            info = _info;
            ConditionsForKill = conditions;
        }

        private void KillSecured(InfoAboutDeathUnit death)
        {
            // A rejected death changes nothing and raises no OnChange.
            if (!ConditionsForKill(death)) return;
            info.CurrentCount++;
            OnChange();
            // With TargetCount 10 the tenth accepted death completes the mission; a TargetCount of
            // zero still needs one accepted death, because the check runs only after a count.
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

            HealScr.UnitDeath += KillSecured;
            PlScrN.Info.LifeControl.OnDeath += PlayerIsDead;

            OnChange();
        }

        private void ChangeTime(TimeSpan newTimer)
        {
            info.CurrentTimer = newTimer;
            OnChange();
            if (info.CurrentTimer.TotalSeconds <= 0)
                FailMission();
        }

        protected override void EndMission()
        {
            HealScr.UnitDeath -= KillSecured;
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
}
