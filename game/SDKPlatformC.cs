/*
 * Loads a space-separated SDK config text, parses it into the platform type, package flag,
 * channel, market and version, and keeps the platform, package flag and channel ID in SceneData
 * through static properties; before Init runs, those properties hold whatever SceneData already
 * holds.
 */
using System;
using UnityEngine;

public class SDKPlatformC
{
    #region 初始化
    public static void Init()
    {
        TextAsset res = Resources.Load<TextAsset> ("loading/sdkConfig");
        if(res != null && !string.IsNullOrEmpty(res.text))
        {
            ServerConfigC.SdkConfig = res.text;
        }
        if(string.IsNullOrEmpty(ServerConfigC.SdkConfig))
        {
            NGUIDebug.Log("未读取到sdkConfig配置文件");
            return;
        }
        // Tokens by position: 0 is a bool for IsPackageAll, 1 is a platform name or "nosdk", then
        // an optional channel, integer market and version. For example, "true yijie ch1 3 1.0"
        // gives channel "ch1", market 3 and version "1.0". bool.Parse, int.Parse and Enum.Parse
        // throw on tokens they cannot read.
        string[] arr = ServerConfigC.SdkConfig.Trim().Split(' ');
        IsPackageAll = bool.Parse(arr[0]);
        // With "nosdk" the remaining tokens are ignored and CUR_PLATFORM keeps its current
        // SceneData value.
        if(arr[1].ToLower().Equals("nosdk") == false)
        {
            CUR_PLATFORM = (SDKPlatformCType)Enum.Parse(typeof(SDKPlatformCType), arr[1], true);
			if(arr.Length > 2)
			{
				ServerConfigC.channel = arr[2];
                if(arr.Length > 3) {
                    ServerConfigC.market = int.Parse(arr[3]);
                }
                if(arr.Length > 4) {
                    version = arr[4];
                }
			}
		}
        // Except for yijie, the channel ID is the market number as text, so market 3 gives "3";
        // yijie asks the Android activity instead.
        if (CUR_PLATFORM != SDKPlatformCType.yijie) {
			ChannelID = ServerConfigC.market + string.Empty;
		} else {
			GetChannelID ();
		}
    }
    
    public static SDKPlatformCType CUR_PLATFORM
    {
        get {
            return (SDKPlatformCType)SceneData.CUR_PLATFORM;
        }
        set {
            SceneData.CUR_PLATFORM = (int)value;
        }
    }
    
    public static bool IsPackageAll
    {
        get {
            return SceneData.isPackageAll;
        }
        set {
            SceneData.isPackageAll = value;
        }
    }
    public static string ChannelID
    {
        get {
            return SceneData._channelID;
        }
        set {
            SceneData._channelID = value;
        }
    }
    #endregion
    
    /// <summary>
    /// Calls GetChannelID on the current Unity Android activity; nothing is returned here, and both
    /// Java handles are disposed after the call.
    /// </summary>
    public static void GetChannelID()
    {
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using(cls_UnityPlayer)
        {
            AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            using(obj_Activity)
            {
                obj_Activity.Call("GetChannelID");
            }
        }
    }
    public static string version;
}
