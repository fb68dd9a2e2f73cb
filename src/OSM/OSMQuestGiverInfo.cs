using UnityEngine;
using System;

namespace OSM
{
    [System.Serializable]
    public struct OSMQuestGiverInfo
    {
        public int ID; //8 - Prisoner
        public Sprite FaceImage; //лицо дающего миссию (в обводке кружка в иконке)

        public float SecondsDelay; //время до заспавнивания
        /// <summary>
        /// Unity skips DateTime, so BeginTimeDelay exists only at runtime.
        /// </summary>
        public DateTime BeginTimeDelay; //начало
        
        /// <summary>
        /// NonSerialized, so MissionInfo holds defaults until code fills it.
        /// </summary>
        [System.NonSerialized]
        public OSMMissionInfo MissionInfo; //инфа о миссии

        public OSMQuestGiverState State; //состояние

        public OSMTypeMission[] OSMMiniMissionList;
    }
}
