/*
 * Value-type pair of a stat's name and its float value.
 */
using UnityEngine;

public struct Stats
{
    public string Name;
    public float Value;
}
