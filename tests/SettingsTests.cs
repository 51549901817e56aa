/*
 * Checks path, screen, window-scale, SDK and server settings as plain calls that set the platform,
 * screen or a static field and compare the result; SceneTest starts each on WindowsPlayer at 1136
 * by 640.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
    [Fact]
    public void RootPathFollowsPlatformAndInlay()
    {
        string data = Application.dataPath;
        Assert.Equal("file://" + data + "/3dResources", UrlManagerC.GetRealResourcesRootPath("", true));
        Assert.Equal("file://" + UrlManagerC.getLocalResourcePath(), UrlManagerC.GetRealResourcesRootPath("", false));
        Assert.Equal("file://" + data + "/3dResources/maps/m/f", UrlManagerC.GetMapPath("m", "f"));
        Application.platform = RuntimePlatform.WindowsEditor;
        Assert.Equal("file://" + data + "/StreamingAssets/3dResources", UrlManagerC.GetRealResourcesRootPath("", true));
        Application.platform = RuntimePlatform.Android;
        Assert.Equal("jar:file://" + data + "!/assets/3dResources", UrlManagerC.GetRealResourcesRootPath("", true));
        Assert.Equal("file://" + Application.persistentDataPath + "/3dResources", UrlManagerC.GetRealResourcesRootPath("", false));
        Assert.Equal(Application.persistentDataPath + "/3dResources", UrlManagerC.ResourcesRootPath());
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Equal("file://" + data + "/Raw/3dResources", UrlManagerC.GetRealResourcesRootPath("", true));
        Assert.Equal("file://" + data + "/Raw/x", UrlManagerC.GetInlayFilePath("x"));
    }

    [Fact]
    public void ServerUrlIsRenewedWithServerRootPath()
    {
        ServerConfigC.cdn_server = "cdn.test";
        UrlManagerC.serverRootPath = "/a";
        UrlManagerC.serverRes = true;
        // With serverRes on, the root is the CDN host plus serverRootPath; the /b below shows a
        // later change is picked up.
        Assert.Equal("http://cdn.test/a/3dResources", UrlManagerC.GetRealResourcesRootPath("", true));
        Application.platform = RuntimePlatform.WindowsWebPlayer;
        UrlManagerC.serverRootPath = "/b";
        Assert.Equal("http://cdn.test/b/3dResources/audio/7.web", UrlManagerC.GetAudioPath("7"));
    }

    [Fact]
    public void FileEndingsFollowPlatform()
    {
        Assert.EndsWith("/roles/hero.ab", UrlManagerC.ModelPath("hero"));
        Assert.EndsWith("/uiatlas/main.ab?icon", UrlManagerC.ModuleAtlasPath("main", "icon"));
        // WindowsPlayer and Android take .ab and iPhone .os; the atlas path carries the sprite
        // name after the ?.
        Assert.EndsWith("/audio/7.os", UrlManagerC.GetAudioPath("7"));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.EndsWith("/roles/hero.os", UrlManagerC.ModelPath("hero"));
        Assert.EndsWith("/uiatlas/main.os?icon", UrlManagerC.ModuleAtlasPath("main", "icon"));
        Application.platform = RuntimePlatform.Android;
        Assert.EndsWith("/audio/7.ab", UrlManagerC.GetAudioPath("7"));
    }

    [Fact]
    public void UpdateScreenScalesByAspect()
    {
        new GameObject { name = "AutoUpdate" }.AddComponent<UIRoot>();
        Screen.SetResolution(1920, 1080, true);
        MapConfigC.updateScreen();
        // scaleRatio is 1080 / 640 = 1.6875, and 1920 / 1.6875 = 1137.8 is cut to 1137, with
        // height kept at 640.
        Assert.Equal(1.6875f, MapConfigC.scaleRatio);
        Assert.Equal(1137, MapConfigC.V_width);
        Assert.Equal(640, MapConfigC.V_height);
        Assert.True(MapConfigC.isNormalWin);

        Screen.SetResolution(960, 640, true);
        MapConfigC.updateScreen();
        // At 960 by 640 the height grows to 1136 * 640 / 960 = 757.3, cut to 757, and the UIRoot
        // gets it too.
        Assert.Equal(757, MapConfigC.V_height);
        Assert.Equal(757, GameObject.Find("AutoUpdate").GetComponent<UIRoot>().manualHeight);
        Assert.False(MapConfigC.isNormalWin);

        Player.Reset();
        Screen.SetResolution(1136, 640, true);
        MapConfigC.updateScreen();
        Assert.Equal(757, MapConfigC.V_height);
    }

    [Fact]
    public void InitResolutionRecordsTheFirstOnly()
    {
        // Zeroed so the first call records; the 1024 by 768 call then changes nothing.
        MapConfigC.__originResolutionW = MapConfigC.__originResolutionH = 0;
        Screen.SetResolution(800, 600, false);
        MapConfigC.InitResolution();
        Screen.SetResolution(1024, 768, false);
        MapConfigC.InitResolution();
        Assert.Equal(800, MapConfigC.__originResolutionW);
        Assert.Equal(600, MapConfigC.__originResolutionH);
    }

    [Fact]
    public void WindowScaleFitsScreenWithMargin()
    {
        // Full screen takes the smaller of 1920 / 1136 = 1.690 and 1080 / 640 = 1.6875; the
        // windowed case fits 994 of the 1080 rows.
        Assert.Equal(1.6875f, MainWinUtilC.calWinScale(1136, 640, true, 1920, 1080));
        Assert.Equal(994f / 640, MainWinUtilC.calWinScale(1136, 640, false, 1920, 1080), 4);
        Assert.Equal(1800f / 1136, MainWinUtilC.calWinScale(1136, 640, true, 1800, 1080), 4);
        Screen.SetResolution(1100, 600, true);
        // Uses the current screen: 600 / 640 = 0.9375 is below 1100 / 1136 = 0.968.
        Assert.Equal(600f / 640, MainWinUtilC.calWinScaleDefault());
    }

    [Fact]
    public void SdkConfigSetsPlatformChannelAndMarket()
    {
        string path = Application.dataPath + "/Resources/loading/sdkConfig.txt";
        string shipped = File.ReadAllText(path);
        try
        {
            SceneData.market = 5;
            // The shipped file leaves IsPackageAll false, and ChannelID then follows
            // SceneData.market.
            SDKPlatformC.Init();
            Assert.False(SDKPlatformC.IsPackageAll);
            Assert.Equal("5", SDKPlatformC.ChannelID);

            // Fields are space separated: package flag, platform, channel, channel ID and version.
            File.WriteAllText(path, "true uc test 12 1.0.2");
            SDKPlatformC.Init();
            Assert.True(SDKPlatformC.IsPackageAll);
            Assert.Equal(SDKPlatformCType.uc, SDKPlatformC.CUR_PLATFORM);
            Assert.Equal("test", ServerConfigC.channel);
            Assert.Equal("1.0.2", SDKPlatformC.version);
            Assert.Equal("12", SDKPlatformC.ChannelID);

            // A line with three fields still sets the channel.
            File.WriteAllText(path, "true uc three");
            SDKPlatformC.Init();
            Assert.Equal("three", ServerConfigC.channel);

            File.WriteAllText(path, "false nosdk\n");
            SDKPlatformC.Init();
            Assert.False(SDKPlatformC.IsPackageAll);

            // For yijie the channel ID is asked of the Android activity, and
            // AndroidJavaObject.asked keeps the call made.
            File.WriteAllText(path, "false yijie");
            SDKPlatformC.Init();
            Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.GetChannelID", AndroidJavaObject.asked[AndroidJavaObject.asked.Count - 1]);
            Assert.Equal("12", SDKPlatformC.ChannelID);

            // An empty file with SdkConfig cleared logs the message below and leaves the platform
            // from the previous Init.
            File.WriteAllText(path, "");
            ServerConfigC.SdkConfig = null;
            SDKPlatformC.Init();
            Assert.Contains("未读取到sdkConfig配置文件", logs);
            Assert.Equal(SDKPlatformCType.yijie, SDKPlatformC.CUR_PLATFORM);
        }
        finally
        {
            File.WriteAllText(path, shipped);
            // SceneTest resets neither, so they are cleared here as the file is restored.
            SceneData.CUR_PLATFORM = SceneData.market = 0;
        }
    }

    [Fact]
    public void LocalTestFillsServerSettings()
    {
        ServerConfigC.initLocalTest();
        Assert.Equal("center.example", SceneData.center_server);
        Assert.Equal("testuser", SceneData.userID);
        Assert.StartsWith("http://center.example/hhsy/center/api.php?r=serverlist", ServerConfigC.serverURL);
        Assert.Equal(string.Empty, SceneData.sId);
    }

    [Fact]
    public void AssetBundleLookupByTypeComponentAllAndUnload()
    {
        TextAsset config = new TextAsset { name = "config" };
        GameObject model = new GameObject { name = "model" };
        BoxCollider box = model.AddComponent<BoxCollider>();
        AssetBundle bundle = new AssetBundle(model, config);

        // ABLoad matches both name and type, so config is not found as a BoxCollider, and for a
        // GameObject asset it returns the named component.
        Assert.Same(config, UtilsC.ABLoad(bundle, "config", typeof(TextAsset)));
        Assert.Null(UtilsC.ABLoad(bundle, "config", typeof(BoxCollider)));
        Assert.Same(box, UtilsC.ABLoad(bundle, "model", typeof(BoxCollider)));
        // With an empty name, the extra true returns the first asset of the type; without it
        // nothing is found.
        Assert.Same(config, UtilsC.ABLoad(bundle, "", typeof(TextAsset), true));
        Assert.Null(UtilsC.ABLoad(bundle, "", typeof(TextAsset)));
    }
}
