/*
 * Repaints a car body with a random colour and logs the new colour.
 */
using UnityEngine;

public class CarDetails : MonoBehaviour
{
    public Color BodyColor;

    public void ChangeRandomColor()
    {
        BodyColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        Debug.Log(name + " is painted " + BodyColor);
    }
}
