using UnityEngine;

public class StaticCarData : MonoBehaviour
{
    private static StaticCarData I;
    public GameObject[] CarPrefabs;

    private void Awake()
    {
        I = this;
    }

    public static GameObject CreateCarByIDAtPosition(int id, Vector3 position, Quaternion rotation)
    {
        // id indexes CarPrefabs directly; an id past its end throws IndexOutOfRangeException.
        return Instantiate(I.CarPrefabs[id], position, rotation);
    }
}
