/*
 * Renders the attached camera into a new 256x256 texture shown by Img, then removes this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCameraCreateRT : MonoBehaviour
{
	public RawImage Img;
	void Awake()
	{
		RenderTexture rt = new RenderTexture(256, 256, 24);
		GetComponent<Camera>().targetTexture = rt;
		Img.texture = rt;
		Destroy(this);
	}
}
