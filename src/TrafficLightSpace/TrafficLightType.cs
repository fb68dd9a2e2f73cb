/*
 * Traffic light colors, with NoLights as the fourth value, 3.
 */
using UnityEngine;

namespace TrafficLightSpace
{
    public enum TrafficLightType
    {
        Red = 0,
        Yellow,
        Green,
        NoLights,

    }
}
