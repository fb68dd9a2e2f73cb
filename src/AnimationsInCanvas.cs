/*
 * Holds the TypeAnimation enum, whose only value is None.
 */
using UnityEngine;

public class AnimationsInCanvas : MonoBehaviour
{
    public enum TypeAnimation
    {
        None = 0,
    }
}
