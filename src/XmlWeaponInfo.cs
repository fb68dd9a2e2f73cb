/*
 * Weapon settings read from and written to XML by element name; when XmlSerializer finds no
 * element, the field keeps its default, such as DamageInBody 3 or ReloadTime 3 seconds.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class XmlWeaponInfo
{
    [XmlElement("MaxCountAmmoInCage")]
    public int MaxCountAmmoInCage;

    [XmlElement("MaxCountAmmo")]
    public int MaxCountAmmo;

    [XmlElement("DamageInOther")] public int DamageInOther = 1;

    [XmlElement("DamageInBody")] public int DamageInBody = 3;

    [XmlElement("ReloadTime")] public float ReloadTime = 3f;

    [XmlElement("BetweenShots")] public float BetweenShots = 1f;

    [XmlElement("WeaponName")]
    public string WeaponName = string.Empty;

}
