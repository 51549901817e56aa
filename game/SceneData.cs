/*
 * Settings kept across scenes: ServerConfigC, SDKPlatformC, UrlManagerC and SceneBaseDll read and
 * write them here.
 */
using System.Reflection;

public class SceneData
{
    /// <summary>
    /// The code that a code update loaded; null until then, and SceneBaseDll then finds its scripts
    /// in the process.
    /// </summary>
    public static Assembly assembly;

    public static int CUR_PLATFORM;
    public static bool isPackageAll;
    public static string _channelID;
    public static string serverRootPath;

    public static string sId;
    public static string serverURL;
    public static string key;
    public static int market;
    public static string channel;
    public static string paltform;
    public static string sign;
    public static int isp;
    public static string ip;
    public static string flag;
    public static string time;
    public static int single_chatPort;
    public static int single_port;
    public static string single_chatServer;
    public static string single_server;
    public static string cdn_server;
    public static string center_server;
    public static string userID;
}
