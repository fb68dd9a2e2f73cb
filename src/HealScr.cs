using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A character's health. Hits dealt by the player, or the car he drives (both tagged "Player"), are
/// reported to GlobalTakeDamage; a death is reported to OnDeath and UnitDeath.
/// </summary>
public class HealScr : MonoBehaviour
{
    public static event UnityAction<float> GlobalTakeDamage;
    public static event UnityAction<InfoAboutDeathUnit> UnitDeath;
    public event UnityAction<GameObject> OnDeath;

    public float Health = 100;

    public void TakeDamage(int damage, bool isImpact, GameObject attacker)
    {
        if (Health <= 0) return;
        Health -= damage;
        if (attacker != null && attacker.CompareTag("Player") && GlobalTakeDamage != null) GlobalTakeDamage(damage);
        if (Health > 0) return;

        Health = 0;
        Debug.Log(name + " dies");
        if (OnDeath != null) OnDeath(gameObject);
        if (UnitDeath != null) UnitDeath(new InfoAboutDeathUnit { Killer = attacker, Victim = gameObject });
    }
}
