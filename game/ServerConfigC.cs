/*
 * Gives static access to server, account and channel settings: every property except SdkConfig
 * reads and writes a same-named SceneData field and adds no logic of its own. initLocalTest fills
 * them with fixed test values. SdkConfig holds the raw SDK config text that SDKPlatformC.Init
 * reads and parses.
 */
using UnityEngine;

class ServerConfigC {

    /// <summary>
    /// Sets center_server before serverURL because the URL copies the host at that moment; changing
    /// center_server later leaves serverURL unchanged.
    /// </summary>
    public static void initLocalTest() {
		userID = "testuser";
        center_server = "center.example";
        cdn_server = "cdn.example";
        time = "1234214";
        flag = "hi";
        ip = "10.19.190.21";
        isp = 0;
        sign = "test";
        paltform = "test";
        channel = "test";
        market = 0;
        key = "YOUR_KEY_HERE";
        // Only the host is filled in here; {0} to {5} stay as format placeholders for platform,
        // channel, timestamp, openid, sign and flag, in that order.
        serverURL = "http://"+ center_server + "/hhsy/center/api.php?r=serverlist&platform={0}&channel={1}&timestamp={2}&openid={3}&sign={4}&flag={5}";
        sId = string.Empty;
    }
	
	public static string sId
	{
		get {
			return SceneData.sId;
		}
		set {
			SceneData.sId = value;
		}
	}
	
	public static string serverURL
	{
		get {
			return SceneData.serverURL;
		}
		set {
			SceneData.serverURL = value;
		}
	}
	
	public static string key
	{
		get {
			return SceneData.key;
		}
		set {
			SceneData.key = value;
		}
	}
	
	public static int market
	{
		get {
			return SceneData.market;
		}
		set {
			SceneData.market = value;
		}
	}
	
	public static string channel
	{
		get {
			return SceneData.channel;
		}
		set {
			SceneData.channel = value;
		}
	}
	
	public static string paltform
	{
		get {
			return SceneData.paltform;
		}
		set {
			SceneData.paltform = value;
		}
	}
	
	public static string sign
	{
		get {
			return SceneData.sign;
		}
		set {
			SceneData.sign = value;
		}
	}
	
	public static int isp
	{
		get {
			return SceneData.isp;
		}
		set {
			SceneData.isp = value;
		}
	}

    public static string ip
    {
        get
        {
            return SceneData.ip;
        }
        set
        {
			SceneData.ip = value;
        }
    }
	
	public static string flag
	{
		get {
			return SceneData.flag;
		}
		set {
			SceneData.flag = value;
		}
	}
	
	public static string time
	{
		get {
			return SceneData.time;
		}
		set {
			SceneData.time = value;
		}
	}
    
	public static int  single_chatPort
	{
		get {
			return SceneData.single_chatPort;
		}
		set {
			SceneData.single_chatPort =value;
		}
    }
    
	public static int single_port
	{
		get {
			return SceneData.single_port;
		}
		set {
			SceneData.single_port =value;
		}
    }
    
	public static string  single_chatServer
	{
		get {
			return SceneData.single_chatServer;
		}
		set {
			SceneData.single_chatServer =value;
		}
    }
    
	public static string single_server
	{
		get {
			return SceneData.single_server;
		}
		set {
			SceneData.single_server =value;
		}
    }

    public static string cdn_server
    {
        get {
			return SceneData.cdn_server;
        }
        set
        {
			SceneData.cdn_server = value;
        }
    }

    public static string center_server
    {
        get {
			return SceneData.center_server;
        }
        set
        {
			SceneData.center_server = value;
        }
    }
	
	public static string userID
	{
		get
		{
			return SceneData.userID;
		}
		set
		{
			SceneData.userID = value;
		}
	}
	
    /// <summary>
    /// Unlike the other settings, this is kept in a private field of this class rather than in
    /// SceneData; SDKPlatformC.Init writes it when the loaded resource text is non-empty.
    /// </summary>
    private static string sdkConfig;
    public static string SdkConfig
    {
        get {
            return sdkConfig;
        }
        set
        {
            sdkConfig = value;
        }
    }
}
