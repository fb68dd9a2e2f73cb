using System.Collections;
using UnityEngine;

/// <summary>
/// The black screen over the game; Hide takes it away after the given seconds.
/// </summary>
public class BlackColScr : MonoBehaviour
{
    public static BlackColScr Instance;
    public GameObject BlackScreen;

    private void Awake()
    {
        Instance = this;
    }

    public void Hide(float time)
    {
        BlackScreen.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(HideAfter(time));
    }

    private IEnumerator HideAfter(float time)
    {
        yield return new WaitForSeconds(time);
        BlackScreen.SetActive(false);
    }
}
