using UnityEngine;

public class PlScrN : MonoBehaviour
{
    public static CharAbout Info;
    /// <summary>
    /// What the player moves now: himself, or the car he drives.
    /// </summary>
    public static Transform CurrentObjectPlayerControl;

    private void Awake()
    {
        Info = GetComponent<CharAbout>();
        CurrentObjectPlayerControl = transform;
    }
}
