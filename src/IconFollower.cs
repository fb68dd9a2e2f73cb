using UnityEngine;

/// <summary>
/// An icon that floats above its target, and goes when the target goes.
/// </summary>
public class IconFollower : MonoBehaviour
{
    public float Height = 5f;
    private Transform target;

    public void InitScr(Transform targetTF)
    {
        target = targetTF;
    }

    private void Update()
    {
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }
        transform.position = target.position + Vector3.up * Height;
    }
}
