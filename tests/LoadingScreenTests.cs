/*
 * Exercises the loading overlay singleton: tests call it before or after Player runs frames and
 * check its parent, position, bar, timed hiding and disposal, including what calls made before its
 * first frame leave once it builds.
 */
using UnityEngine;
using Xunit;

public class LoadingScreenTests : SceneTest
{
    [Fact]
    public void ShowBeforeStartIsBuiltUnderAnchorWithFirstPictureAndText()
    {
        GameObject anchor = Anchor("AutoUpdate");
        LoadingScreenC overlay = LoadingScreenC.getInstance();
        overlay.show(LoadingScreenC.BEGIN_LOAD);
        Player.Run(0.1f);

        Assert.Same(anchor.transform, overlay.transform.parent);
        // Shown with BEGIN_LOAD it sits 500 in front; after changeScene it is at z -200.
        Assert.Equal(new Vector3(0, 0, -500), overlay.transform.localPosition);
        Assert.Equal("loading/loading1.jpg", Find<SimpleBgC>("bgs").Url);
        Assert.NotNull(Find<UITexture>("bgs/pic").mainTexture);
        Assert.Equal("正在检查更新.....", Find<UILabel>("loadBar/label").text);
        Assert.NotEmpty(Find<UILabel>("topContain/gameObject").text);
    }

    [Fact]
    public void ProgressIsClampedTruncatedAndKeptUntilStart()
    {
        Anchor("AutoUpdate");
        LoadingScreenC overlay = LoadingScreenC.getInstance();
        overlay.setPrgress("loading", 150f);
        Player.Run(0.1f);
        // 150 is clamped to 100, and a full bar is 1136 wide.
        Assert.Equal(100f, overlay.barValue);
        Assert.Equal(1136, Find<UISprite>("loadBar/bar").width);

        overlay.setPrgress("loading", 42.9f);
        // 42.9 is cut to 42 before scaling: 1136 * 42 / 100 = 477 in integer arithmetic; this call
        // comes after Start and updates the bar at once.
        Assert.Equal(1136 * 42 / 100, Find<UISprite>("loadBar/bar").width);
        Assert.Equal("loading", Find<UILabel>("loadBar/label").text);
    }

    [Fact]
    public void EarlyHideFinishesAtOneSecondAndRestoresMainUI()
    {
        Anchor("AutoUpdate");
        GameObject mainUI = new GameObject { name = "mainUI" };
        mainUI.transform.localPosition = new Vector3(10, 20, 0);
        LoadingScreenC overlay = LoadingScreenC.getInstance();
        overlay.show(LoadingScreenC.BEGIN_LOAD);
        Player.Frame();
        // Once built, mainUI is pushed to x 1500; hide restores (10, 20, 0) at once, before the
        // fade ends.
        Assert.Equal(new Vector3(1500, 0, 0), mainUI.transform.localPosition);

        overlay.hide();
        Assert.Equal(new Vector3(10, 20, 0), mainUI.transform.localPosition);
        Player.Run(0.9f);
        Assert.True(overlay.gameObject.activeSelf);
        // Still active after 0.9 s but gone 1 s later, so the fade ends within that span; the
        // first child's panel ends at alpha 0.
        Player.Run(1f);
        Assert.False(overlay.gameObject.activeSelf);
        Assert.Equal(0f, overlay.transform.GetChild(0).GetComponent<UIPanel>().alpha);
    }

    [Fact]
    public void EnterLoadHidesItselfButBeginLoadStays()
    {
        Anchor("AutoUpdate");
        LoadingScreenC overlay = LoadingScreenC.getInstance();
        overlay.show(LoadingScreenC.BEGIN_LOAD);
        Player.Run(14f);
        // BEGIN_LOAD is still up after 14 s, while ENTER_LOAD below stays past 12.5 s and hides
        // itself by 14 s.
        Assert.True(overlay.gameObject.activeSelf);
        overlay.dispose();

        overlay = LoadingScreenC.getInstance();
        overlay.show(LoadingScreenC.ENTER_LOAD);
        Player.Run(12.5f);
        Assert.True(overlay.gameObject.activeSelf);
        Player.Run(1.5f);
        Assert.False(overlay.gameObject.activeSelf);
    }

    [Fact]
    public void SecondShowIsIgnoredUnlessBeginLoad()
    {
        Anchor("AutoUpdate");
        LoadingScreenC overlay = LoadingScreenC.getInstance();
        overlay.show(LoadingScreenC.ENTER_LOAD, 0);
        overlay.show(LoadingScreenC.LOGIN, 50);
        // The LOGIN show is ignored, so its 50 never reaches the bar; BEGIN_LOAD is applied even
        // though the overlay is already shown.
        Assert.Equal(0f, overlay.barValue);
        overlay.show(LoadingScreenC.BEGIN_LOAD, 30);
        Assert.Equal(30f, overlay.barValue);
    }

    [Fact]
    public void StripsAppearOnceTheUpdateAtlasIsThere()
    {
        Anchor("AutoUpdate");
        LoadingScreenC.getInstance();
        Player.Run(0.1f);
        // No strips while the update atlas is null; the frame after it is set builds them.
        Assert.Null(GameObject.Find("barBg"));

        MyUISettingsC.atlasAutoUpdate = Atlas(new UISpriteData { name = "progressBar_di4", width = 10, height = 10 });
        Player.Frame();
        Assert.Equal(new Vector3(0, 272, 0), GameObject.Find("barBg").transform.localPosition);
        Assert.Equal(new Vector3(0, -237, 0), GameObject.Find("barBg2").transform.localPosition);
        Assert.Equal(UIBasicSprite.Flip.Vertically, Find<UISprite>("barBg2").flip);
        Assert.Equal(1138, Find<UISprite>("barBg").width);
    }

    [Fact]
    public void ChangeSceneFromCodeUpdateMovesItAndDestroysTheStageLeft()
    {
        Anchor("CodeUpdate");
        LoadingScreenC overlay = LoadingScreenC.getInstance();
        GameObject anchor = Anchor("AutoUpdate");
        // Made under CodeUpdate; changeScene moves it to the AutoUpdate anchor at z -200 and
        // destroys the CodeUpdate root.
        overlay.changeScene(LoadingScreenC.CODE_UPDATE, LoadingScreenC.BEGIN_LOAD);

        Assert.Same(anchor.transform, overlay.transform.parent);
        Assert.Equal(new Vector3(0, 0, -200), overlay.transform.localPosition);
        Assert.Null(GameObject.Find("CodeUpdate"));
        Assert.True(LoadingScreenC.isShow);
    }

    [Fact]
    public void DisposeDestroysItAndTheNextGetInstanceBuildsAnew()
    {
        Anchor("AutoUpdate");
        LoadingScreenC overlay = LoadingScreenC.getInstance();
        overlay.show(LoadingScreenC.BEGIN_LOAD);
        Player.Frame();
        overlay.dispose();

        // Unity's == reports a destroyed object as null though the reference remains, which
        // Assert.Null would not see.
        Assert.True(overlay == null);
        Assert.Null(GameObject.Find("LoadingScreenC"));
        Assert.NotSame(overlay, LoadingScreenC.getInstance());
    }
}
