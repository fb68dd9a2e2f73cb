using System.Collections;
using UnityEngine;

public class CharacterControl : MonoBehaviour
{
    private readonly YieldInstruction getUpDelay = new WaitForSeconds(2f);

    /// <summary>
    /// Knocks the character down; it gets up again after a moment if it is still alive.
    /// </summary>
    public void FallBackAndGetUp()
    {
        StopAllCoroutines();
        StartCoroutine(FallAndGetUp());
    }

    private IEnumerator FallAndGetUp()
    {
        Debug.Log(name + " falls");
        yield return getUpDelay;
        if (GetComponent<HealScr>().Health > 0) Debug.Log(name + " gets up");
    }
}
