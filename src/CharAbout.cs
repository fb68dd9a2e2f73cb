using UnityEngine;

/// <summary>
/// A character: its object, its life and its body; a car that runs into it is handed to
/// CollisionManager.
/// </summary>
public class CharAbout : MonoBehaviour
{
    public GameObject GO { get { return gameObject; } }
    public HealScr LifeControl { get { return GetComponent<HealScr>(); } }
    public CharacterControl Character { get { return GetComponent<CharacterControl>(); } }

    private void OnCollisionEnter(Collision coll)
    {
        CollisionManager.CollisionEnterCharacter(this, coll);
    }
}
