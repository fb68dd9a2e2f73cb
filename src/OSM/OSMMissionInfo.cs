/*
 * Declares the mission categories and marker icons, and a serializable struct carrying one
 * mission's type, giver, timer, progress counter, reward, state, texts and a generation callback.
 * Callers read and update the struct as a value; it holds no logic of its own.
 */
using System;
using UnityEngine;

namespace OSM
{
    public enum OSMTypeMission
    {
        /// <summary>
        /// Later members count up from zero, so Rampage is 5; inserting or reordering members
        /// shifts the numbers of those after them.
        /// </summary>
        KillingPeople = 0,  
        CrushTruck,         
        StealingCars, 
        Survival,
        Courier,
        Rampage
    }

    public enum OSMIconMission
    {
        Kill = 0,
        Car,
        Cops,
    }

    [System.Serializable]
    public struct OSMMissionInfo
    {
        public OSMTypeMission                           ID; //айди миссии
        public OSMTypeMission                           TypeMission; //тип миссии
        public OSMIconMission                           icon; //иконка на маркере

        public int                                      GiverID; //айди какой дал

        public TimeSpan                                 TargetTimer; //сколько длиться миссия (таймер)
        public TimeSpan                                 CurrentTimer; //сколько осталось

        public int                                      TargetCount; //сколько всего завершить подсечей миссии
        public int                                      CurrentCount; //нынешний счетчик
        public OSMTypeMissionMod                        TypeMissionMod; //тип модификации



        public bool                                     IsTarget; //позиция отображается на карте или нет
        public int                                      Difficulty; //сложность
        public OSMReward                                Reward; //награда

        public OSMMissionState                          State;

        public string                                   Name;
        public string                                   Description;
        public string                                   AddInfo;
        public string                                   Giver;


        public Action                                   Generation;
    }

}
