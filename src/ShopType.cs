/*
 * Shop sections; LAST is 4, the count of sections before it.
 */
using UnityEngine;

public enum ShopType 
{
    WEAPONS = 0,
    CLOTHES = 1,
    CARS    = 2,
    GEMS    = 3,
    LAST    = 4

}
