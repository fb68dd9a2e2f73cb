/*
 * Builds randomized mission descriptions and the kill filters used by kill missions. GetInfo
 * starts from CreateMission, which rolls timed or untimed mode and a difficulty. It then hands the
 * info to one builder per mission type, which sets the target count, timer, rewards and texts.
 * Most builders derive k = 1 + difficulty / 10, scale money up with k squared and scale time down
 * with 1 / k, so harder missions pay more for less time. Chaoswalk instead grows time linearly
 * with difficulty.
 */
using System;
using UnityEngine;

namespace OSM
{
    public class OSMMissionGeneration
    {
        /// <summary>
        /// Returns a kill filter by numeric ID. ID 0 counts non-player victims killed by the player
        /// object when it has no AboutCar component. ID 1 counts non-player victims killed by the
        /// player's own car. Any other ID yields null.
        /// </summary>
        public static Predicate<InfoAboutDeathUnit> GetConditionsPeopleKilling(int ID)
        {
            Predicate<InfoAboutDeathUnit> p = null;
            switch (ID)
            {
                case 0:
                    p = delegate (InfoAboutDeathUnit arg)
                    {
                        return arg.Killer != null &&
                            !arg.Victim.CompareTag("Player") &&
                            arg.Killer.GetComponent<AboutCar>() == null &&
                            arg.Killer.CompareTag("Player");
                    };
                    break;
                case 1:
                    p = delegate (InfoAboutDeathUnit arg)
                    {
                        // The killer's AboutCar component is cast to VechInfN and must be the
                        // player's car for the kill to count.
                        return arg.Killer != null &&
                            !arg.Victim.CompareTag("Player") &&
                            PlCtrl.I.CarControl.IsPlayerCar((VechInfN)arg.Killer.GetComponent<AboutCar>()) &&
                            arg.Killer.CompareTag("Player");
                    };
                    break;
            }
            return p;
        }

        public static OSMMissionInfo GetInfo(OSMTypeMission ID, int GiverID)
        {
            // Common fields are set first; the builder for the type then fills in or overrides the
            // rest.
            OSMMissionInfo newInfo = CreateMission(ID, GiverID);

            switch (ID)
            {
                case OSMTypeMission.Courier:
                    CourierJob(ref newInfo);
                    break;
                case OSMTypeMission.StealingCars:
                    CarSteal(ref newInfo);
                    break;
                case OSMTypeMission.KillingPeople:
                    Massacre(ref newInfo);
                    break;
                case OSMTypeMission.Rampage:
                    Rampage(ref newInfo);
                    break;
                case OSMTypeMission.CrushTruck:
                    CrushTruck(ref newInfo);
                    break;
                case OSMTypeMission.Survival:
                    Chaoswalk(ref newInfo);
                    break;
            }

            return newInfo;
        }

        private static OSMMissionInfo CreateMission(OSMTypeMission ID, int GiverID)
        {
            OSMMissionInfo newInfo = new OSMMissionInfo();
            newInfo.GiverID = GiverID;
            newInfo.ID = ID;
            // Range(0, 2) yields 0 or 1, so the mode is one of the enum's first two values with
            // even odds.
            newInfo.TypeMissionMod = (OSMTypeMissionMod)UnityEngine.Random.Range(0, 2);
            // Untimed missions stay at difficulty 0; timed ones roll 0 to 10, because the upper
            // bound is excluded.
            newInfo.Difficulty = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed ? UnityEngine.Random.Range(0, 11) : 0;
            newInfo.Reward = new OSMReward();
            newInfo.State = OSMMissionState.Ready;

            return newInfo;
        }

        private static void Massacre(ref OSMMissionInfo newInfo)
        {
            newInfo.Giver = "X";
            newInfo.icon = OSMIconMission.Kill;
            newInfo.TypeMission = OSMTypeMission.KillingPeople;
            newInfo.IsTarget = true;
            bool timed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
            // Range(2, 5) gives 2 to 4, so the target is 10, 15 or 20 kills.
            newInfo.TargetCount = UnityEngine.Random.Range(2, 5) * 5;

            // Example: difficulty 5 gives k = 1.5. With 10 kills, money is ceil(10 * 10 * 2.25) =
            // 225 and time is ceil(10 / 1.5 * 10) + 30 = 67 + 30 = 97 seconds.
            float k = 1f + newInfo.Difficulty / 10f;

            int mon = Mathf.CeilToInt(10f * newInfo.TargetCount * k * k);
            int seconds = Mathf.CeilToInt(10f / k * newInfo.TargetCount) + 30;

            // Untimed missions get a zero timer; CurrentTimer starts equal to the target and is
            // the value the running mission updates.
            newInfo.TargetTimer = timed ? new TimeSpan(0, 0, seconds) : TimeSpan.Zero;
            newInfo.CurrentTimer = newInfo.TargetTimer;

            newInfo.Reward.Add("money", mon);
            if (timed)
            {
                // Ammo is a bonus for timed runs only; for example, difficulty 5 gives 20.
                newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);
            }

            newInfo.Name = LocalizeManager.GetText("OSM_MASSACRE");
            // The description shows the kill count and, when timed, the same seconds value used
            // for the timer.
            string dsc = LocalizeManager.GetText("KILL_N_MMISSION") + " " + newInfo.TargetCount + " " + LocalizeManager.GetText("MMISSION_PEOPLES");
            dsc += (timed ? (" " + LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_0")
                    + " " + seconds + " " + LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_1")) : string.Empty);

            newInfo.Description = dsc;
            newInfo.AddInfo = LocalizeManager.GetText("KILL_PEOPLES_MMISSION_INFO");
        }

        private static void CrushTruck(ref OSMMissionInfo newInfo)
        {
            newInfo.Giver = "X";
            newInfo.icon = OSMIconMission.Kill;
            newInfo.TypeMission = OSMTypeMission.CrushTruck;
            newInfo.IsTarget = true;
            bool timed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
            // The target is 20 to 50, because the upper bound is excluded.
            newInfo.TargetCount = UnityEngine.Random.Range(20, 51);

            float k = 1f + newInfo.Difficulty / 10f;

            int mon = Mathf.CeilToInt(10f * newInfo.TargetCount * k * k);
            // Example: difficulty 0 with 20 targets gives k = 1, money 200 and 5 * 20 + 60 = 160
            // seconds. Ammo here grows by 5 per difficulty level instead of 2.
            int seconds = Mathf.CeilToInt(5f / k * newInfo.TargetCount) + 60;

            newInfo.TargetTimer = timed ? new TimeSpan(0, 0, seconds) : TimeSpan.Zero;
            newInfo.CurrentTimer = newInfo.TargetTimer;

            newInfo.Reward.Add("money", mon);
            if (timed)
            {
                newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 5 + 10);
            }

            newInfo.Name = LocalizeManager.GetText("ROADMONSTER_MMISSION");
            string dsc = LocalizeManager.GetText("CRUSH_AUTO_MMISSION_0") + " " + newInfo.TargetCount + " " + LocalizeManager.GetText("CRUSH_AUTO_MMISSION_1");
            dsc += (timed ? (" " + LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_0")
                    + " " + seconds + " " + LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_1")) : string.Empty);

            newInfo.Description = dsc;
            newInfo.AddInfo = LocalizeManager.GetText("CRUSH_PEOPLES_MMISSION");
        }

        private static void CarSteal(ref OSMMissionInfo newInfo)
        {
            newInfo.Giver = "X";
            newInfo.TypeMission = OSMTypeMission.StealingCars;
            newInfo.icon = OSMIconMission.Car;
            newInfo.IsTarget = true;
            bool timed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
            // A single car is the target; iter only sizes money and time, and Range(6, 9) * 5
            // gives 30, 35 or 40.
            newInfo.TargetCount = 1;

            float k = 1f + newInfo.Difficulty / 10f;
            int iter = UnityEngine.Random.Range(6, 9) * 5;

            // Example: difficulty 10 gives k = 2. With iter 30, money is ceil(10 * 30 * 4) = 1200
            // and time is ceil(10 / 2 * 30) = 150 seconds.
            int mon = Mathf.CeilToInt(10f * iter * k * k);
            int seconds = Mathf.CeilToInt(10f / k * iter);
            // This is the same expression as seconds, and the description shows seconds, so the
            // two must stay equal.
            newInfo.TargetTimer = timed ? new TimeSpan(0, 0, Mathf.CeilToInt(10f / k * iter)) : TimeSpan.Zero;
            newInfo.CurrentTimer = newInfo.TargetTimer;

            newInfo.Reward.Add("money", mon);
            if (timed)
            {
                newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);
            }

            newInfo.Name = LocalizeManager.GetText("CAR_STEAL_MMISSION_0");
            string dsc = LocalizeManager.GetText("CAR_STEAL_MMISSION_1");
            // Untimed missions end the first sentence with a period instead of the timer text.
            newInfo.Description = dsc + (timed ? (" " + LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_0") +
                        " " + seconds + " " +
                        LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_1")) : ".");
            newInfo.Description += " " + LocalizeManager.GetText("CAR_STEAL_MMISSION_2");
            // AddInfo reuses the text key of the first description sentence.
            newInfo.AddInfo = LocalizeManager.GetText("CAR_STEAL_MMISSION_1");
        }

        private static void Chaoswalk(ref OSMMissionInfo newInfo)
        {
            newInfo.Giver = "X";
            // Survival has no counted target; TargetCount is the pursuit star level, from 2 to 5.
            newInfo.IsTarget = false;
            newInfo.TypeMission = OSMTypeMission.Survival;
            newInfo.icon = OSMIconMission.Cops;
            // Survival is always timed and re-rolls difficulty from 0 to 10, replacing the values
            // CreateMission set.
            newInfo.TypeMissionMod = OSMTypeMissionMod.Timed;
            newInfo.Difficulty = UnityEngine.Random.Range(0, 11);

            newInfo.TargetCount = UnityEngine.Random.Range(2, 6);

            // Time grows by 18 seconds per difficulty level on top of 120, so difficulty 10 gives
            // 300 seconds.
            int total = Mathf.CeilToInt(18 * newInfo.Difficulty + 120);
            newInfo.TargetTimer = new TimeSpan(0, 0, total);
            newInfo.CurrentTimer = newInfo.TargetTimer;

            // Example: 300 seconds at 3 stars pays 900 money and (10 + 1) * 3 * 3 = 99 ammo.
            newInfo.Reward.Add("money", total * newInfo.TargetCount);
            newInfo.Reward.Add("ammo_m16", (newInfo.Difficulty + 1) * newInfo.TargetCount * newInfo.TargetCount);

            // These texts are chosen directly between Russian and English by StaticData.RUL rather
            // than through LocalizeManager.
            bool rus = StaticData.RUL;
            newInfo.Name = rus ? "Прогулка под свинцовым дождём" : "It's raining lead";
            newInfo.Description = rus ? ("Продержись живым " + total + " секунд при приследовании в " + newInfo.TargetCount + " звездах") :
                ("Stay alive for " + total + " seconds under " + newInfo.TargetCount + "-star pursuit");
            newInfo.AddInfo = rus ? "Переживи полицейскую облаву" : "Survive the manhunt";
        }

        private static void CourierJob(ref OSMMissionInfo newInfo)
        {
            newInfo.Giver = "X";
            newInfo.TypeMission = OSMTypeMission.Courier;
            newInfo.icon = OSMIconMission.Car;
            // Courier is always timed, so OSMMissionCheckPoints always starts its timer;
            // difficulty is re-rolled from 0 to 10.
            newInfo.TypeMissionMod = OSMTypeMissionMod.Timed;
            newInfo.Difficulty = UnityEngine.Random.Range(0, 11);
            newInfo.TargetCount = 1;

            float k = 1f + newInfo.Difficulty / 10f;
            // Range(1, 2) only returns 1, so iter is always 4.
            int iter = UnityEngine.Random.Range(1, 2) * 4;

            // Example: difficulty 0 gives 200 money and 30 + 40 = 70 seconds. Difficulty 10 (k =
            // 2) gives 800 money and 30 + 20 = 50 seconds.
            int mon = Mathf.CeilToInt(50f * iter * k * k);
            int seconds = 30 + Mathf.CeilToInt(10f / k * iter);
            newInfo.TargetTimer = new TimeSpan(0, 0, seconds);
            newInfo.CurrentTimer = newInfo.TargetTimer;

            newInfo.Reward.Add("money", mon);
            newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);

            newInfo.Name = LocalizeManager.GetText("COURIER_JOB_MMISSION_0");
            string source = LocalizeManager.GetText("COURIER_JOB_MMISSION_1");
            // The timer seconds are recomputed for the text. Keep this identical to seconds.
            newInfo.Description = source + " " +
                LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_0") + " " +
                (30 + Mathf.CeilToInt(10f / k * iter)) + " " +
                LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_1") + " " +
                LocalizeManager.GetText("COURIER_JOB_MMISSION_2");
            newInfo.AddInfo = LocalizeManager.GetText("COURIER_JOB_MMISSION_3");
        }

        private static void Rampage(ref OSMMissionInfo newInfo)
        {
            newInfo.Giver = "X";
            newInfo.TypeMission = OSMTypeMission.Rampage;
            newInfo.icon = OSMIconMission.Kill;
            newInfo.IsTarget = true;
            bool timed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
            // The target is 900 to 1399 damage points, which OSMMissionRampage counts from damage
            // events.
            newInfo.TargetCount = UnityEngine.Random.Range(900, 1400);

            float k = 1f + newInfo.Difficulty / 10f;

            // The large target is scaled down in two places. CeilToInt runs before the integer
            // division by 82, and TargetCount / 32 is also an integer division. Example: 960 at
            // difficulty 0 gives 9600 / 82 = 117 money and 10 * 30 = 300 seconds.
            int mon = Mathf.CeilToInt(10f * newInfo.TargetCount * k * k) / 82;
            int seconds = Mathf.CeilToInt(10f / k * (newInfo.TargetCount / 32));
            newInfo.TargetTimer = timed ? new TimeSpan(0, 0, seconds) : TimeSpan.Zero;
            newInfo.CurrentTimer = newInfo.TargetTimer;

            newInfo.Reward.Add("money", mon);
            if (timed)
            {
                newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);
            }

            newInfo.Name = LocalizeManager.GetText("RAMPAGE_MMISSION_0");
            string dsc = LocalizeManager.GetText("RAMPAGE_MMISSION_1") + " " + newInfo.TargetCount + " " + LocalizeManager.GetText("RAMPAGE_MMISSION_2");
            dsc += (timed ? (" " + LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_0")
                    + " " + seconds + " " + LocalizeManager.GetText("TIMMER_SECONDS_MMISSION_1")) : string.Empty);

            newInfo.Description = dsc;
            newInfo.AddInfo = LocalizeManager.GetText("RAMPAGE_MMISSION_3");
        }
    }
}
