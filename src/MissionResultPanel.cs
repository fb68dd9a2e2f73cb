using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel shown at a mission's end: the money paid on completion, or why it failed.
/// </summary>
public class MissionResultPanel : MonoBehaviour
{
    public GameObject Panel;
    public Text ResultText;

    public void Set(int money, int gold)
    {
        ResultText.text = "+" + money;
        Panel.SetActive(true);
    }

    public void Set(string reason)
    {
        ResultText.text = reason;
        Panel.SetActive(true);
    }
}
