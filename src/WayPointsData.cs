/*
 * Serializable waypoint holding a world position and its maximum speed.
 */
using System;
using UnityEngine;

[Serializable]
public struct WayPointsData
{
    public float MaxSpeed;
    public Vector3 Position;
}
