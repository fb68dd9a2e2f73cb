/*
 * Rule options, either none or traffic light, with No as zero.
 */
using UnityEngine.Assertions;

public enum Rule
{
    No = 0,
    TraffLight,
}
