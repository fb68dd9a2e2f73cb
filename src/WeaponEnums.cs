/*
 * Weapon enums: specific weapon kinds, weapon sub-types, hand usage, and a mode.
 */
using UnityEngine;

public enum WeaponsKinds
{
    DefaultPistol = 0,
    PistolWithSilencer,
    DefaultShotgun,
    RifleM16,            //AssaultRifle
    SniperRifle,            //SniperRifle
    Grenade,

    /// <summary>
    /// LAST is 6, the count of kinds above it.
    /// </summary>
    LAST
}

public enum WeaponsSubTypes
{
    FISTS = 0,
    MELEE,
    PISTOLS,
    SHOTGUNS,
    RIFLES,
    SNIPER_RIFLES,
    GRENADES,
    LAUNCHER,
    SPECIAL,

    /// <summary>
    /// LAST is 9, the count of sub-types above it.
    /// </summary>
    LAST

}

public enum WeaponType
{
    ONE_HANDED = 0,
    TWO_HANDED,
    SPECIFIC,
}

public enum WeaponMode
{
    CUSTOM = 0,
    HALLWAY
}
