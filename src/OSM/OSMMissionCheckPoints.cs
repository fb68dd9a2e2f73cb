/*
 * Runs a timed courier mission through a chain of checkpoints. AddMission starts the timer, spawns
 * a mission car at the main checkpoint, and subscribes to checkpoint, vehicle, death and timer
 * events. While the player sits in that car the main checkpoint is active and the arrow points to
 * it; when the player leaves, the arrow points back at the car. Each checkpoint entered adds time,
 * the course's Finish event completes the mission, and the car's death, the player's death or the
 * timer running out fails it. EndMission removes these handlers, ejects the player, destroys the
 * car and requests a new course.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace OSM
{
    public class OSMMissionCheckPoints : OSMMissionTemplate
    {
        /// <summary>
        /// The mission car, created by CreateAuto and destroyed in EndMission.
        /// </summary>
        private VechInfN curVeh;
        private IconFollower iconFollower;

        public OSMMissionCheckPoints(OSMMissionInfo _info) { info = _info; }

        private void CreateAuto()
        {
            Vector3 pos = Vector3.zero;

            Quaternion rot = new Quaternion();
            rot.eulerAngles = new Vector3(0, 270, 0);

            // Spawns car ID 5 at the origin facing 270 degrees; it is moved onto the main
            // checkpoint a few lines below.
            curVeh = StaticCarData.CreateCarByIDAtPosition(5, pos, rot).GetComponent<VechInfN>();

            // For cars, the traffic navigation and AI components are switched off so the mission
            // car is not run as traffic.
            if (curVeh.VehicleType == VechInfN.TypeVehicle.Car)
            {
                TsNavN tsnav = curVeh.GO.GetComponent<TsNavN>();
                TScarsAITraff tsait = curVeh.GO.GetComponent<TScarsAITraff>();
                tsnav.enabled = false;
                tsait.enabled = false;
            }

            curVeh.transform.position = CheckpointsCars.I.MainCheckPoint.transform.position;

            // A follower icon at 30 times scale is bound to the car's transform to mark it in the
            // world.
            Transform iconTransform = UnityEngine.Object.Instantiate(PrefabsData.Get("Icon")).transform;
            iconTransform.localScale = Vector3.one * 30;
            iconFollower = iconTransform.gameObject.GetComponent<IconFollower>();
            iconFollower.InitScr(curVeh.transform);

            if (!curVeh.GO.activeSelf)
            {
                curVeh.GO.SetActive(true);
            }

            curVeh.GO.AddComponent<StikCarRotate>();
        }

        protected override void AddMission()
        {
            if (info.TypeMissionMod == OSMTypeMissionMod.Timed)
            {
                OSMTimeController.I.ActivateTimer(info.CurrentTimer, false);
                OSMTimeController.I.TimedEvent += ChangeTime;
            }

            CreateAuto();
            // The arrow first points at the car; EnterVeh removes that target once the player gets
            // in.
            CheckPointArrow.Instance.AddTarget(curVeh.TF);

            curVeh.LifeControlVehicle.OnDeath += CarDestroyed;

            CheckpointsCars.I.MainCheckPoint.Enter += AddTime;
            CheckpointsCars.I.Finish += CompleteMission;
            PlCtrl.I.CarControl.InVeh += EnterVeh;
            PlCtrl.I.CarControl.OutVeh += ExitVeh;

            PlScrN.Info.LifeControl.OnDeath += PlayerIsDead;

            OnChange();
        }

        private void AddTime()
        {
            // The handler removes itself before advancing the course and re-adds itself only while
            // the course is not finished. This means entries after the last checkpoint add no
            // time, and the handler is never subscribed twice.
            CheckpointsCars.I.MainCheckPoint.Enter -= AddTime;
            CheckpointsCars.I.ReachedActiveMainCheckPoint();
            // The time to the next checkpoint is truncated to whole seconds before it is added to
            // the running timer, so 12.8 adds 12.
            OSMTimeController.I.AddTimeToTimer(new TimeSpan(0, 0, (int)CheckpointsCars.I.GetTimeToNextCheckPoint()));
            if (!CheckpointsCars.I.IsFinish())
                CheckpointsCars.I.MainCheckPoint.Enter += AddTime;
        }

        private void PlayerIsDead(GameObject sender)
        {
            FailMission();
        }

        private void ExitVeh(VechInfN sender)
        {
            // Only the mission car matters: leaving it swaps the arrow from the checkpoint back to
            // the car and deactivates the main checkpoint.
            if (sender == curVeh)
            {
                CheckPointArrow.Instance.Remove(CheckpointsCars.I.MainCheckPoint.transform);
                CheckPointArrow.Instance.AddTarget(sender.TF);

                CheckpointsCars.I.DeactivateMainCheckPoint();
            }
        }

        private void EnterVeh(VechInfN sender)
        {
            // Getting back into the mission car drops the car as an arrow target and reactivates
            // the main checkpoint.
            if (sender == curVeh)
            {
                CheckPointArrow.Instance.Remove(sender.TF);

                CheckpointsCars.I.ActivateMainCheckPoint();
            }
        }

        private void CarDestroyed(GameObject sender)
        { FailMission(); }

        private void ChangeTime(TimeSpan newTimer)
        {
            info.CurrentTimer = newTimer;
            OnChange();
            // OnChange runs before the check, so the final value is published before a timer at
            // zero or below fails the mission.
            if (info.CurrentTimer.TotalSeconds <= 0)
                FailMission();
        }

        protected override void EndMission()
        {
            if (curVeh != null)
                curVeh.LifeControlVehicle.OnDeath -= CarDestroyed;

            CheckPointArrow.Instance.Clear();

            CheckpointsCars.I.MainCheckPoint.Enter -= AddTime;
            CheckpointsCars.I.Finish -= CompleteMission;
            PlCtrl.I.CarControl.InVeh -= EnterVeh;
            PlCtrl.I.CarControl.OutVeh -= ExitVeh;
            // The player is taken out of the vehicle before the mission car is destroyed below.
            PlCtrl.I.CarControl.GetOutOfVehicle();

            PlScrN.Info.LifeControl.OnDeath -= PlayerIsDead;

            UnityEngine.Object.Destroy(curVeh.GO);

            if (info.TypeMissionMod == OSMTypeMissionMod.Timed)
            {
                OSMTimeController.I.DeactivateTimer();
                OSMTimeController.I.TimedEvent -= ChangeTime;
            }

            // A new course is requested so the next checkpoint mission does not reuse the finished
            // one.
            CheckpointsCars.I.GetNewCourse();
        }
    }
}
