using UnityEngine;

/// <summary>
/// The wanted level: 20 crime points make one star, five stars at most.
/// </summary>
public class CopContrlN : MonoBehaviour
{
    public static CopContrlN Instance;

    public int CrimePoints;
    public int Stars { get { return CrimePoints / 20; } }

    private void Awake()
    {
        Instance = this;
    }

    public void AddCrimeStar(int points)
    {
        int stars = Stars;
        CrimePoints = (int)Mathf.Clamp(CrimePoints + points, 0, 100);
        if (Stars != stars) Debug.Log("Wanted stars: " + Stars);
    }

    public void SetStarsToZero()
    {
        AddCrimeStar(-CrimePoints);
    }
}
