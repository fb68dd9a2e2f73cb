using UnityEngine;

/// <summary>
/// Keeps the car upright.
/// </summary>
public class StikCarRotate : MonoBehaviour
{
    private void Update()
    {
        transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0f);
    }
}
