using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Weapon stats read by XmlSerializer; each field maps to the element of the same name, and missing
/// elements keep these defaults.
/// </summary>
[System.Serializable]
public class XmlWeaponInfo
{
    [XmlElementAttribute("MaxCountAmmoInCage")]
    public int MaxCountAmmoInCage;

    [XmlElementAttribute("MaxCountAmmo")]
    public int MaxCountAmmo;

    [XmlElementAttribute("DamageInOther")] public int DamageInOther = 1;

    [XmlElementAttribute("DamageInBody")] public int DamageInBody = 3;

    [XmlElementAttribute("ReloadTime")] public float ReloadTime = 3f;

    [XmlElementAttribute("BetweenShots")] public float BetweenShots = 1f;

    [XmlElementAttribute("WeaponName")]
    public string WeaponName = string.Empty;

}
