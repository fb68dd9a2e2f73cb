/*
 * Prefab kinds; LAST is 2, the count of kinds before it.
 */
using UnityEngine;

public enum TypePrefab
{
    Game = 0,
    Model = 1,
    LAST = 2
}
