/*
 * Static hub that turns a mission description into a running mission and relays its life cycle to
 * the rest of the game. GetNewMission picks a random mission type for a giver and builds its info.
 * StartMission maps the type to a mission class, hooks its Change and ChangeState events, and
 * starts it. State changes are translated into the static Start, Complete, Fail, Cancel and End
 * events. Completion pays out the reward, and both completion and failure set a UI panel. A single
 * static field holds the running mission and is cleared when the mission completes, fails or is
 * cancelled.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using OSM.Utility;

namespace OSM
{
    public class OSMMissionControl : MonoBehaviour
    {
        public static event UnityAction<OSMMissionInfo> MissionStart;
        public static event UnityAction<OSMMissionInfo> MissionUpdate;
        public static event UnityAction<OSMMissionInfo> MissionComplete;
        public static event UnityAction MissionFail;
        public static event UnityAction MissionCancel;
        public static event UnityAction MissionEnd;
        public static event UnityAction MissionPreStart;
        public static event UnityAction<int> MissionRestart;

        /// <summary>
        /// The running mission, or null once RemoveMission has run on complete, fail or cancel.
        /// </summary>
        private static OneShotMission mission;
        /// <summary>
        /// Giver of the mission last read by GetTaskInfo; RestartMission hands it to MissionRestart
        /// listeners.
        /// </summary>
        private static int giverID;
        /// <summary>
        /// Type picked by the last GetNewMission call.
        /// </summary>
        private static OSMTypeMission numMission;

        private void OnDestroy()
        {
            // Static fields and events outlive this component, so the mission and these events are
            // cleared here to drop handlers left by the destroyed scene.
            mission = null;
            MissionComplete = null;
            MissionUpdate = null;
            MissionStart = null;
            MissionEnd = null;
            MissionCancel = null;
            MissionFail = null;
        }

        /// <summary>
        /// Fills Info for display only while a mission is in the Start state; otherwise it returns
        /// false and leaves Info untouched.
        /// </summary>
        public static bool GetTaskInfo(ref MissionTaskInfo Info)
        {
            if (mission != null)
            {
                OSMMissionInfo _missionInfo = mission.Info;
                if (_missionInfo.State == OSMMissionState.Start)
                {
                    Info.ID = (int)_missionInfo.ID;

                    Info.icon = (int)_missionInfo.icon;

                    Info.Name = _missionInfo.Name;

                    Info.Giver = _missionInfo.Giver;
                    giverID = _missionInfo.GiverID;

                    Info.Description = _missionInfo.Description;

                    // Reward amounts are converted to text in the dictionary's enumeration order;
                    // the reward names are not copied.
                    int rewardListCount = _missionInfo.Reward.Rewards.Count;
                    Info.Reward = new string[rewardListCount];

                    if (rewardListCount > 0)
                    {
                        int i = 0;
                        foreach (string key in _missionInfo.Reward.Rewards.Keys)
                        {
                            Info.Reward[i] = _missionInfo.Reward.Rewards[key].ToString();
                            i++;
                        }
                    }

                    // The cast makes this a float division, so 3 of 10 gives 0.3 instead of the
                    // integer result 0.
                    Info.Progress = (float)_missionInfo.CurrentCount / _missionInfo.TargetCount;

                    Info.Timed = _missionInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
                    // The timer text is only written for timed missions, so an untimed mission
                    // keeps whatever Timer value Info already held.
                    if (_missionInfo.TypeMissionMod == OSMTypeMissionMod.Timed)
                        Info.Timer = OSMTimeController.TimeToString(_missionInfo.CurrentTimer);

                    return true;
                }
                else { return false; }
            }
            else { return false; }
        }

        public static void StartMission(OSMMissionInfo info)
        {
            if (MissionPreStart != null)
                MissionPreStart();

            // KillingPeople and CrushTruck both run as OSMMissionKillingPeople, with the kill
            // filter chosen by the numeric mission ID.
            switch (info.TypeMission)
            {
                case OSMTypeMission.KillingPeople:
                    mission = new OSMMissionKillingPeople(info, OSMMissionGeneration.GetConditionsPeopleKilling((int)info.ID));
                    break;
                case OSMTypeMission.CrushTruck:
                    mission = new OSMMissionKillingPeople(info, OSMMissionGeneration.GetConditionsPeopleKilling((int)info.ID));
                    break;
                case OSMTypeMission.StealingCars:
                    mission = new OSMMissionCarSteal(info);
                    break;
                case OSMTypeMission.Survival:
                    mission = new OSMMissionChaosWalker(info);
                    break;
                case OSMTypeMission.Courier:
                    mission = new OSMMissionCheckPoints(info);
                    break;
                case OSMTypeMission.Rampage:
                    mission = new OSMMissionRampage(info);
                    break;
            }

            // Handlers are attached before StartMission, so any Change or ChangeState raised while
            // starting is already relayed.
            mission.Change += OnChangeMission;
            mission.ChangeState += OnChangeMissionState;

            mission.StartMission();
        }

        public static void RestartMission()
        {
            // The current mission is cancelled before listeners receive the stored giver ID and
            // the quest giver control restarts the mission.
            mission.CancelMission();
            if (MissionRestart != null)
                MissionRestart(giverID);
            OSMQuestGiverControl.RestartMission();
        }

        public static void CancelMission()
        {
            mission.CancelMission();
        }

        private static void OnChangeMission()
        {
            if (MissionUpdate != null)
                MissionUpdate(mission.Info);
        }

        private static void OnChangeMissionState()
        {
            // The info is captured before RemoveMission nulls the field, so each branch can still
            // read it afterwards.
            OSMMissionInfo _missionInfo = mission.Info;
            switch (_missionInfo.State)
            {
                case OSMMissionState.Complete:

                    RemoveMission();

                    // The indexer requires a money entry; every builder in OSMMissionGeneration
                    // adds one.
                    int mon = _missionInfo.Reward.Rewards["money"];

                    QuestKosiliCtrl.I.MissionUI.Completed.Set(mon, 0);
                    // The reward is paid after the completion panel is set and before the Complete
                    // and End listeners run.
                    _missionInfo.Reward.Get();

                    if (MissionComplete != null)
                        MissionComplete(_missionInfo);

                    if (MissionEnd != null)
                        MissionEnd();

                    break;
                case OSMMissionState.Fail:
                    RemoveMission();

                    QuestKosiliCtrl.I.MissionUI.Failed.Set(string.Empty);
                    if (MissionFail != null)
                        MissionFail();

                    if (MissionEnd != null)
                        MissionEnd();

                    break;
                case OSMMissionState.Cancel:
                    RemoveMission();

                    if (MissionCancel != null)
                        MissionCancel();

                    if (MissionEnd != null)
                        MissionEnd();

                    break;
                case OSMMissionState.Start:

                    if (MissionStart != null)
                        MissionStart(mission.Info);

                    break;
            }
        }

        private static void RemoveMission()
        {
            mission.Change -= OnChangeMission;
            mission.ChangeState -= OnChangeMissionState;
            mission = null;
        }

        /// <summary>
        /// Returns new One-Shot mission
        /// </summary>
        /// <param name="type">Selects random family of missions from array</param>
        public static OSMMissionInfo GetNewMission(int IDgiver, OSMTypeMission[] type)
        {
            // Unity's integer Range excludes the upper bound, so the index runs from 0 to Length -
            // 1; an empty array yields index 0 and the lookup throws.
            int rand = UnityEngine.Random.Range(0, type.Length);

            numMission = type[rand];

            return OSMMissionGeneration.GetInfo(numMission, IDgiver);
        }
    }
}
