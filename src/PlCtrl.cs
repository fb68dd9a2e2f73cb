using UnityEngine;

/// <summary>
/// The player's money, weapons and car; HasWeapon and Ammo are indexed by WeaponsKinds.
/// </summary>
public class PlCtrl : MonoBehaviour
{
    public static PlCtrl I;

    public MoneyControl ControlMoney;
    public PlayerCarControl CarControl;
    public bool[] HasWeapon = new bool[(int)WeaponsKinds.LAST];
    public int[] Ammo = new int[(int)WeaponsKinds.LAST];

    private void Awake()
    {
        I = this;
    }
}
