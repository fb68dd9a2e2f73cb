using UnityEngine;

namespace OSM
{
    /// <summary>
    /// A quest giver: when the player enters its zone and no mission runs, it gives him one of its
    /// missions.
    /// </summary>
    public class OSMQuestGiverControl : MonoBehaviour
    {
        public OSMQuestGiverInfo Info;

        /// <summary>
        /// The last mission given, as it was before it started.
        /// </summary>
        private static OSMMissionInfo lastMission;

        private void Awake()
        {
            GetComponent<TriggerZone>().EnterSender += GiveMission;
        }

        private void GiveMission(GameObject sender)
        {
            MissionTaskInfo running = new MissionTaskInfo();
            if (OSMMissionControl.GetTaskInfo(ref running)) return;

            Info.MissionInfo = OSMMissionControl.GetNewMission(Info.ID, Info.OSMMiniMissionList);
            lastMission = Info.MissionInfo;
            OSMMissionControl.StartMission(lastMission);
        }

        /// <summary>
        /// Starts the last mission again, afresh.
        /// </summary>
        public static void RestartMission()
        {
            OSMMissionControl.StartMission(lastMission);
        }
    }
}
