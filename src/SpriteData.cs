using UnityEngine;

public class SpriteData : MonoBehaviour
{
    public static SpriteData I;
    public Sprite AdVideoWatch;

    private void Awake()
    {
        I = this;
    }
}
