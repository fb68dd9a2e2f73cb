/*
 * Value struct holding a lane, a current point index and a reversal flag.
 */
using UnityEngine;

public struct WalkerDirectionInfo
{
    public LaneController lane;
    public int curPoint;
    public bool inverseDirection;
}
