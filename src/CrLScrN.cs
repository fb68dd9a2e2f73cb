/*
 * Keeps a car's health and subtracts each hit. On the hit that brings it to zero or below, it
 * clamps health to zero and raises OnDeath.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A car's life; hits dealt by the player are reported to GlobalCarTakeDamage.
/// </summary>
public class CrLScrN : MonoBehaviour
{
    public static event UnityAction<float> GlobalCarTakeDamage;
    public event UnityAction<GameObject> OnDeath;

    public float MaxHealth = 1000;
    public float Health = 1000;

    public void TakeDamage(int damage, bool isImpact, GameObject attacker)
    {
        // Hits on a wrecked car are ignored, so OnDeath fires only once until SetDefault restores
        // health.
        if (Health <= 0) return;
        Health -= damage;
        if (attacker != null && attacker.CompareTag("Player") && GlobalCarTakeDamage != null) GlobalCarTakeDamage(damage);
        if (Health > 0) return;

        Health = 0;
        Debug.Log(name + " is wrecked");
        if (OnDeath != null) OnDeath(gameObject);
    }

    public void SetDefault()
    {
        Health = MaxHealth;
    }
}
