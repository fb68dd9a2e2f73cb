using UnityEngine;

/// <summary>
/// A UI panel that shows or hides its own object.
/// </summary>
public abstract class IPanelElementUI : MonoBehaviour
{
    public void Active(bool state)
    {
        gameObject.SetActive(state);
    }
}
