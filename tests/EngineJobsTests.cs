/*
 * Checks engine-side helpers: renderers turned on and off by distance to the player, the render
 * texture the shop camera makes for its preview, and weapon data read from XML.
 */
using System.IO;
using System.Xml.Serialization;
using OptimizeOnDistance;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineJobsTests
{
    [Fact]
    public void RenderOnDistanceDrawsTheTreeOnlyNearThePlayer()
    {
        Play play = new Play();
        Renderer tree = Engine.Find("tree").GetComponent<Renderer>();
        Assert.False(tree.enabled);
        // The tree is drawn only while the player is near it at z 250, and hidden again at the
        // origin.
        Assert.Contains("tree drawn", play.Run("move 0 0 250"));
        Assert.Contains("tree not drawn", play.Run("move 0 0 0"));
    }

    [Fact]
    public void RenderOnDistanceNotRegisteredSetsTheRendererAndGoes()
    {
        Play play = new Play();
        GameObject bush = new GameObject("bush");
        bush.transform.position = new Vector3(0, 0, 500);
        bush.AddComponent<Renderer>();
        bush.AddComponent<RenderOnDistance>();
        play.Run("wait 1");
        // On an object the scene never registered, RenderOnDistance enables the renderer and
        // removes itself within the waited second.
        Assert.Null(bush.GetComponent<RenderOnDistance>());
        Assert.True(bush.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void ShopCameraRendersIntoTheRawImage()
    {
        new Play();
        GameObject shopCamera = Engine.Find("ShopCamera");
        RenderTexture texture = shopCamera.GetComponent<Camera>().targetTexture;
        Assert.Equal(new[] { 256, 256, 24 }, new[] { texture.width, texture.height, texture.depth });
        Assert.Same(texture, Engine.Find("ShopPreview").GetComponent<RawImage>().texture);
        // The 256 by 256 texture with a 24-bit depth buffer is shared with the ShopPreview image,
        // and the component that made it is gone.
        Assert.Null(shopCamera.GetComponent<ShopCameraCreateRT>());
    }

    [Fact]
    public void XmlWeaponInfoReadsItsElementsAndKeepsDefaults()
    {
        string xml = "<XmlWeaponInfo><MaxCountAmmo>90</MaxCountAmmo><WeaponName>Pistol</WeaponName></XmlWeaponInfo>";
        XmlWeaponInfo info = (XmlWeaponInfo)new XmlSerializer(typeof(XmlWeaponInfo)).Deserialize(new StringReader(xml));
        Assert.Equal(90, info.MaxCountAmmo);
        Assert.Equal("Pistol", info.WeaponName);
        // DamageInBody is absent from the XML, so it keeps its default of 3.
        Assert.Equal(3, info.DamageInBody);
    }
}
