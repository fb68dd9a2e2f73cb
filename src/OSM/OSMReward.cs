/*
 * Holds a mission's rewards as name-to-amount pairs and pays them out to the player.
 */
using System.Collections.Generic;
using UnityEngine;

namespace OSM
{
    public class OSMReward
    {
        /// <summary>
        /// (Reward name, Reward count)
        /// </summary>
        public Dictionary<string, int> Rewards;

        public OSMReward()
        {
            Rewards = new Dictionary<string, int>();
        }

        public void Get()
        {
            // Only money is credited, to the player's money total; the gold, weapon_ and car_
            // cases and any other key, such as ammo_m16, change nothing here.
            foreach (string key in Rewards.Keys)
            {
                switch (key)
                {
                    case "money":
                        PlCtrl.I.ControlMoney.Money += Rewards[key];
                        break;
                    case "gold":
                        break;
                    case "weapon_":
                        break;
                    case "car_":
                        break;
                }
            }
        }

        public void Add(string name, int count)
        {
            // Dictionary.Add throws on a repeated name, so each reward name can be added only
            // once.
            Rewards.Add(name, count);
        }
    }
}
