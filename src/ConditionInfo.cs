/*
 * Holds a single integer value for a condition.
 */
using UnityEngine;

public class ConditionInfo
{
    public int Value;
}
