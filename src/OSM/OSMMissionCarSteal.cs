/*
 * Runs the car-stealing mission. AddMission subscribes to the player getting into a vehicle and to
 * his death, and in timed mode starts the shared timer and follows its ticks. Getting into any car
 * adds one to CurrentCount and completes the mission, while the player's death or a timer at zero
 * fails it. EndMission removes every handler that AddMission added, under the same timed
 * condition.
 */
using System;
using UnityEngine;

namespace OSM
{
    /// <summary>
    /// Completes when the player gets into a car.
    /// </summary>
    public class OSMMissionCarSteal : OSMMissionTemplate
    {
        public OSMMissionCarSteal(OSMMissionInfo _info)
        {
            info = _info;
        }

        private void CarStolen(VechInfN car)
        {
            info.CurrentCount++;
            OnChange();
            // No count is compared here, so a single car completes the mission whatever
            // TargetCount holds.
            CompleteMission();
        }

        protected override void AddMission()
        {
            if (info.TypeMissionMod == OSMTypeMissionMod.Timed)
            {
                OSMTimeController.I.ActivateTimer(info.CurrentTimer, false);
                OSMTimeController.I.TimedEvent += ChangeTime;
            }

            PlCtrl.I.CarControl.InVeh += CarStolen;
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
            PlCtrl.I.CarControl.InVeh -= CarStolen;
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
