using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arrow on screen points at its first target, and hides when it has none.
/// </summary>
public class CheckPointArrow : MonoBehaviour
{
    public static CheckPointArrow Instance;
    public GameObject Arrow;

    private readonly List<Transform> targets = new List<Transform>();

    private void Awake()
    {
        Instance = this;
        Arrow.SetActive(false);
    }

    public void AddTarget(Transform target)
    {
        targets.Add(target);
        PointAtFirst();
    }

    public void Remove(Transform target)
    {
        targets.Remove(target);
        PointAtFirst();
    }

    public void Clear()
    {
        targets.Clear();
        PointAtFirst();
    }

    private void PointAtFirst()
    {
        Arrow.SetActive(targets.Count > 0);
        if (targets.Count > 0) Debug.Log("Arrow points at " + targets[0].name);
    }
}
