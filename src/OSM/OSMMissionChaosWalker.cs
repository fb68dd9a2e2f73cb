using System;
using UnityEngine;

namespace OSM
{
    /// <summary>
    /// Survival: the wanted level rises to TargetCount stars, and the mission completes when its timer
    /// runs out. The stars are cleared at the end.
    /// </summary>
    public class OSMMissionChaosWalker : OSMMissionTemplate
    {
        public OSMMissionChaosWalker(OSMMissionInfo _info)
        {
            info = _info;
        }

        protected override void AddMission()
        {
            OSMTimeController.I.ActivateTimer(info.CurrentTimer, false);
            OSMTimeController.I.TimedEvent += ChangeTime;

            CopContrlN.Instance.AddCrimeStar(Mathf.Max(0, info.TargetCount * 20 - CopContrlN.Instance.CrimePoints));
            PlScrN.Info.LifeControl.OnDeath += PlayerIsDead;

            OnChange();
        }

        private void ChangeTime(TimeSpan newTimer)
        {
            info.CurrentTimer = newTimer;
            OnChange();
            if (info.CurrentTimer.TotalSeconds <= 0)
                CompleteMission();
        }

        protected override void EndMission()
        {
            CopContrlN.Instance.SetStarsToZero();
            PlScrN.Info.LifeControl.OnDeath -= PlayerIsDead;

            OSMTimeController.I.DeactivateTimer();
            OSMTimeController.I.TimedEvent -= ChangeTime;
        }

        private void PlayerIsDead(GameObject sender)
        {
            FailMission();
        }
    }
}
