/*
 * Checks widgets made by UICreateC: sprites looked up across the shared atlases, clickable
 * sprites, style lookup and SimpleBgC backgrounds that load a picture from the local folder or the
 * inlaid copy, retry when it is missing and pass their setters on to it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class WidgetTests : SceneTest
{
    [Fact]
    public void SpriteTakesFirstAtlasHoldingItSlicedWhenBordered()
    {
        GameObject anchor = Anchor("AutoUpdate");
        // a is in atlas and atlas2, and the first one wins; its width 10 comes from the atlas
        // data.
        MyUISettingsC.atlas = Atlas(new UISpriteData { name = "a", width = 10, height = 20 });
        // b is first found in atlas2, where borderTop 2 makes it Sliced.
        MyUISettingsC.atlas2 = Atlas(new UISpriteData { name = "a" }, new UISpriteData { name = "b", width = 30, height = 40, borderTop = 2 });
        MyUISettingsC.atlas3 = Atlas(new UISpriteData { name = "b" });

        UISprite a = UICreateC.createUISprite(anchor, "a");
        Assert.Same(MyUISettingsC.atlas, a.atlas);
        Assert.Equal(UIBasicSprite.Type.Simple, a.type);
        Assert.Equal(10, a.width);

        UISprite b = UICreateC.createUISprite(anchor, "b", 1, 2);
        Assert.Same(MyUISettingsC.atlas2, b.atlas);
        Assert.Equal(UIBasicSprite.Type.Sliced, b.type);
        Assert.Equal(new Vector3(1, 2, 0), b.transform.localPosition);
        Assert.Same(anchor.transform, b.transform.parent);
    }

    [Fact]
    public void SpriteWithHandlerGetsColliderAndListenerThatClickReaches()
    {
        GameObject anchor = Anchor("AutoUpdate");
        // Only atlas4 holds c, so the lookup reaches the fourth atlas; the handler adds a collider
        // sized 30 by 40 from the sprite.
        MyUISettingsC.atlas4 = Atlas(new UISpriteData { name = "c", width = 30, height = 40 });
        GameObject clicked = null;
        UISprite c = UICreateC.createUISprite(anchor, "c", 0, 0, go => clicked = go);

        Assert.Equal(new Vector3(30, 40, 0), c.GetComponent<BoxCollider>().size);
        c.gameObject.SendMessage("OnClick");
        Assert.Same(c.gameObject, clicked);
        // Without a handler no collider is added.
        Assert.Null(UICreateC.createUISprite(anchor, "c").GetComponent<BoxCollider>());
    }

    [Fact]
    public void SkinLookupFindsKnownPairAndThrowsOnUnknown()
    {
        Assert.Equal("realm_time_bar", StyleC.getValue("ProgressBar", "barSkin"));
        // An unknown skin pair is not defaulted; the lookup throws.
        Assert.Throws<KeyNotFoundException>(() => StyleC.getValue("ProgressBar", "upSkin"));
    }

    [Fact]
    public void BackgroundLoadsLocalFileElseInlaidCopy()
    {
        GameObject anchor = Anchor("AutoUpdate");
        string local = UrlManagerC.getLocalResourcePath() + "/images/test/";
        Directory.CreateDirectory(local);
        File.WriteAllBytes(local + "loading1.jpg", new byte[] { 1, 2, 3 });
        try
        {
            // The local file wins, and the 20 given as width reaches the picture; the second has
            // no local copy and loads the shipped StreamingAssets file.
            SimpleBgC fromLocal = UICreateC.createSimpleBgC(anchor, "test/loading1.jpg", 0, 0, 20, 30);
            SimpleBgC inlaid = UICreateC.createSimpleBgC(anchor, "loading/loading1.jpg");
            Player.Run(0.1f);

            UITexture pic = fromLocal.transform.GetChild(0).GetComponent<UITexture>();
            Assert.Equal(new byte[] { 1, 2, 3 }, ((Texture2D)pic.mainTexture).bytes);
            Assert.Equal(20, pic.width);
            byte[] shipped = File.ReadAllBytes(Application.dataPath + "/StreamingAssets/3dResources/images/loading/loading1.jpg");
            Assert.Equal(shipped, ((Texture2D)inlaid.transform.GetChild(0).GetComponent<UITexture>().mainTexture).bytes);
        }
        finally
        {
            Directory.Delete(local, true);
        }
    }

    [Fact]
    public void MissingBackgroundIsTriedAgainUntilItLoads()
    {
        GameObject anchor = Anchor("AutoUpdate");
        string local = UrlManagerC.getLocalResourcePath() + "/images/late/";
        SimpleBgC bg = UICreateC.createSimpleBgC(anchor, "late/pic.png");
        Player.Run(0.1f);
        UITexture pic = bg.transform.GetChild(0).GetComponent<UITexture>();
        Assert.Null(pic.mainTexture);

        Directory.CreateDirectory(local);
        File.WriteAllBytes(local + "pic.png", new byte[] { 7 });
        try
        {
            Player.Run(0.1f);
            // No retry happens within the next 0.1 s, but one does within the following second.
            Assert.Null(pic.mainTexture);
            Player.Run(1f);
            Assert.NotNull(pic.mainTexture);
        }
        finally
        {
            Directory.Delete(local, true);
        }
    }

    [Fact]
    public void BackgroundSettersReachThePictureUntilUnload()
    {
        GameObject anchor = Anchor("AutoUpdate");
        SimpleBgC bg = UICreateC.createSimpleBgC(anchor, "loading/loading2.jpg");
        Player.Run(0.1f);
        UITexture pic = bg.transform.GetChild(0).GetComponent<UITexture>();

        bg.setSize(50, 60);
        bg.border = new Vector4(1, 1, 1, 1);
        Player.Frame();
        Assert.Equal(50, pic.width);
        // The border is not passed on while the type is not Advanced; once it is, the next set
        // reaches the picture without a frame.
        Assert.Equal(new Vector4(), pic.border);
        bg.type = UIBasicSprite.Type.Advanced;
        bg.border = new Vector4(1, 1, 1, 1);
        Assert.Equal(new Vector4(1, 1, 1, 1), pic.border);
        bg.setGray(true);
        // Gray is shown as black.
        Assert.Equal(Color.black, pic.color);

        bg.Unload();
        Assert.Equal(string.Empty, bg.Url);
        bg.setGray(false);
        // After Unload the Url is empty and setGray no longer reaches the picture, which stays
        // black.
        Assert.Equal(Color.black, pic.color);
    }
}
