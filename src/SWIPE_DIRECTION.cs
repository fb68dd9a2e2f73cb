/*
 * Swipe directions, where NONE is zero and so the default value.
 */
using UnityEngine;

public enum SWIPE_DIRECTION
{
    NONE = 0,
    RIGHT,
    LEFT,
    UP,
    DOWN 
}
