using UnityEngine;

public class PrefabsData : MonoBehaviour
{
    private static PrefabsData I;
    public GameObject[] Prefabs;

    private void Awake()
    {
        I = this;
    }

    public static GameObject Get(string name)
    {
        // The first match by name wins, and null comes back when nothing matches. Awake must have
        // run first.
        foreach (GameObject prefab in I.Prefabs)
            if (prefab.name == name) return prefab;
        return null;
    }
}
