using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The buttons of a panel: Callback gets (id, true) when button id is pressed and (id, false) when it
/// is released.
/// </summary>
public class UIPointerDownUpElements : MonoBehaviour
{
    public event UnityAction<int, bool> Callback;

    public void OnPointer(int id, bool state)
    {
        if (Callback != null) Callback(id, state);
    }
}
