using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Reports who of TypeEnter enters or leaves the zone: the player on foot, the car he drives, or either.
/// </summary>
public class TriggerZone : MonoBehaviour
{
    public event UnityAction<GameObject> EnterSender;
    public event UnityAction Enter;
    public event UnityAction Exit;

    public TypeEnterTriggerZone TypeEnter;

    private void OnTriggerEnter(Collider other)
    {
        if (!MayEnter(other.gameObject)) return;
        if (Enter != null) Enter();
        if (EnterSender != null) EnterSender(other.gameObject);
    }

    private void OnTriggerExit(Collider other)
    {
        if (MayEnter(other.gameObject) && Exit != null) Exit();
    }

    private bool MayEnter(GameObject other)
    {
        if (!other.CompareTag("Player")) return false;
        bool isCar = other.GetComponent<AboutCar>() != null;
        switch (TypeEnter)
        {
            case TypeEnterTriggerZone.Player:
                return !isCar;
            case TypeEnterTriggerZone.PlayerCar:
                return isCar;
        }
        return true;
    }
}
