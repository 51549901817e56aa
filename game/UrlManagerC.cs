/*
 * Builds the URLs and paths used to load resources. Per runtime platform it chooses among files
 * packed inside the build, a writable per-user folder, a folder two levels above the data folder,
 * or an HTTP path on the configured server. GetRealResourcesRootPath is the core: the typed
 * helpers below prepend a folder and usually a platform-picked extension, then pass the relative
 * part to it. The static serverRes flag overrides the platform choice. The server URL is cached in
 * serverResourcesPath until serverRootPath is set again.
 */
using UnityEngine;
using System;

/// <summary>
/// 资源路径
/// </summary>
public class UrlManagerC
{
    /// <summary>
    /// When true, both root methods return the server URL, and GetPath returns its input unchanged.
    /// </summary>
    public static bool serverRes = false;

    //声明全局变量判断是否为读取内嵌资源
    private static bool isLoadInlay = false;
    //判断是否有必要从外部资源包加载
    public UrlManagerC()
    {

    }

    private static string extensionName = ".unity3d";

    private static string sceneExtensionName = ".unity";

    //设置服务器资源根路径
    private static string serverResourcesPath = string.Empty;
    /// <summary>
    /// The value is stored in SceneData. Setting it clears the cached server URL, so the next
    /// getUrl call rebuilds it with the new root.
    /// </summary>
    public static string serverRootPath
    {
        set {
            SceneData.serverRootPath = value;
            serverResourcesPath = string.Empty;
        }
        get {
            return SceneData.serverRootPath;
        }
    }
    
    /// <summary>
    /// 获取服务器资源路径
    /// </summary>
    /// <returns></returns>
    public static string getUrl()
	{
        if (serverResourcesPath == string.Empty)
        {
            serverResourcesPath = "http://" + ServerConfigC.cdn_server + serverRootPath + "/3dResources";
        }
		return serverResourcesPath;
    }
    //处理不同平台的url路径（预留若有问题可处理）
	public static string GetPath(string path)
	{
		if (serverRes){
			return path;
		}
		String tpath = path;
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
			tpath = "file://" + path;
        }
		
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
			tpath = "file://" + path;
        }
		
        if (Application.platform == RuntimePlatform.Android)
        {
			tpath = "file://" + path;
        }
		
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
		{
			tpath = "file://" + path;
		}
		return tpath;
	}
    
    /// <summary>
    /// 获取不同平台资源的根路径
    /// </summary>
    /// <returns></returns>
    public static string GetRealResourcesRootPath(string fileName = "", bool isInlayPath = false)
    {
        // With an empty fileName the caller chooses the inlay root directly. Otherwise
        // isNewestFileInInlay decides, and the result is kept in the static isLoadInlay.
        if (fileName == string.Empty)
        {
            isLoadInlay = isInlayPath;
        }
        else
        {
            isLoadInlay = isNewestFileInInlay(fileName);
        }
        String url = string.Empty;
        // serverRes is checked first, so it wins on every platform. A platform not listed here
        // leaves url empty, and the result is just fileName.
        if (serverRes){
            url = getUrl();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Android 手机版
            if (isLoadInlay)
            {
                url = ("jar:file://" + Application.dataPath + "!/assets/" + "3dResources");
            }
            else
            {
                url = "file://" + Application.persistentDataPath + "/3dResources";
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // Windows 播放器
            if (isLoadInlay)
            {
                url = "file://" + Application.dataPath + "/3dResources";
            }
            else
            {
                // Bundled files are read from the data folder, while other files come from the
                // folder built by getLocalResourcePath.
                url = "file://" + getLocalResourcePath();
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            // Windows 网页版
            url = getUrl();
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Windows 编辑器
            if (isLoadInlay)
            {
                url = "file://" + Application.dataPath + "/StreamingAssets/3dResources";
            }
            else
            {
                url = "file://" + getLocalResourcePath();
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            // iOS平台、Mac OS X 编辑器
            if (isLoadInlay)
            {
                url = "file://" + Application.dataPath + "/Raw/" + "3dResources";
            }
            else
            {
                url = "file://" + Application.persistentDataPath + "/3dResources";
            }
        }

        // fileName is appended as is, so callers pass it with a leading slash, as the helpers
        // below do.
        return url + fileName;
    }
    public static string ResourcesRootPath(string url="")
    {
        if (serverRes)
        {
            url = getUrl();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Android 手机版
            url = Application.persistentDataPath + "/3dResources";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // Windows 播放器
            url = getLocalResourcePath();
        }
        else if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            // Windows 网页版
            url = getUrl();
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Windows 编辑器
            url = getLocalResourcePath();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            // iOS平台、Mac OS X 编辑器
            url = Application.persistentDataPath + "/3dResources";
        }
        return url;
    }
    /// <summary>
    /// 判断最新资源是否在内嵌目录
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static bool isNewestFileInInlay(string url)
    {
        // Returns true for any input, so every call to GetRealResourcesRootPath with a file name
        // selects the inlay root.
        return true;
    }
    /// <summary>
    /// 获得内嵌资源路径
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetInlayFilePath(string path)
    {

        String url = string.Empty;
        // Every platform other than Android and the iPhone player takes the StreamingAssets
        // branch, including the Windows player and the Mac editor.
        if (Application.platform == RuntimePlatform.Android)
        {
            // Android 手机版
            url = ("jar:file://" + Application.dataPath + "!/assets/" + path);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url = "file://" + Application.dataPath + "/Raw/" + path;
        }
        else
        {
            url = "file://" + Application.dataPath + "/StreamingAssets/" + path;
        }
        return url;
    }
    /// <summary>
    /// 获取共享目录
    /// </summary>
    /// <returns></returns>
    public static string getLocalResourcePath()
    {
        // Removes the last two segments of dataPath. For example, /a/b/c/Data becomes
        // /a/b/3dResources. dataPath needs at least two slashes; otherwise LastIndexOf returns -1
        // and Substring throws.
        String url = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/"));
        url = url.Substring(0, url.LastIndexOf("/")) + "/3dResources";
        return url;
    }

    /// <summary>
    /// 获取模型文件路径
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string ModelPath(string name, string type="roles")
    {
        
        // The extension depends on the platform: .os on the iPhone player, .web on the web player,
        // and .ab elsewhere. For example, name hero with the default type gives /roles/hero.ab
        // under the root.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return GetRealResourcesRootPath("/" + type + "/" + name + ".os");
        }
        if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            return GetRealResourcesRootPath("/" + type + "/" + name + ".web");
        }
        return GetRealResourcesRootPath("/" + type + "/" + name + ".ab");
        
    }

    /// <summary>
    /// 获取UIatlas文件路径
    /// </summary>
    /// <param name="atlasName"></param>
    /// <param name="spriteName"></param>
    /// <returns></returns>
    public static string ModuleAtlasPath(string atlasName, string spriteName, string type = "uiatlas")
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The sprite name follows a ? after the bundle path. For example, atlas main with
            // sprite icon gives .../uiatlas/main.ab?icon.
            return GetRealResourcesRootPath("/" + type + "/" + atlasName + ".os") + "?" + spriteName;
        }
        if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            return GetRealResourcesRootPath("/" + type + "/" + atlasName + ".web") + "?" + spriteName;
        }

        return GetRealResourcesRootPath("/" + type + "/" + atlasName + ".ab") + "?" + spriteName;
    }

    /// <summary>
    /// 获取地图数据路径
    /// </summary>
    /// <param name="folder"></param>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string GetMapPath(string folder, string fileName)
    {
        return GetRealResourcesRootPath("/maps/" + folder + "/" + fileName);
    }
    /// <summary>
    /// 获取声音路径
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string GetAudioPath(string id)
    {
        // The platform split differs from ModelPath: the Windows editor and Android get .ab, the
        // web player gets .web, and every other platform, including the Windows player, gets .os.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return GetRealResourcesRootPath("/audio/" + id + ".ab");
        }
        if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            return GetRealResourcesRootPath("/audio/" + id + ".web");
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            return GetRealResourcesRootPath("/audio/" + id + ".ab");
        }
        return GetRealResourcesRootPath("/audio/" + id + ".os");
    }
    public static string GetConfigPath(string path)
    {
        return GetRealResourcesRootPath("/configs/" + path);
    }
    public static string GetImagesPath(string path)
    {
        return GetRealResourcesRootPath("/images/" + path);
    }
    public static string GetRolesPath(string fileName)
    {
        return GetRealResourcesRootPath("/roles/" + fileName);
    }
    /// <summary>
    /// 获取服务器资源文件路径
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetServerFilePath(string path)
    {
        // Always resolves against the server URL, whatever serverRes says.
        return getUrl() + path;
    }
    public static string GetMptPath(string path)
    {
        return GetRealResourcesRootPath(path);
    }
    public static string getTypeByPlatForm(string name)
    {
        // Appends .ab on every platform.
        return name + ".ab";
    }
    //获取头像路径
    public static string GetHeadPath(int career, int gender, bool isBig)
    {
        // The career and gender numbers are joined after "u". For example, career 2, gender 1 and
        // isBig true give /images/u21_b.png.
        String s = isBig ? "_b.png" : ".png";
        return GetRealResourcesRootPath("/images/u" + career.ToString() + gender.ToString() + s);
    }
    //获取Npc大头路径
    public static string GetNpcHead(long id)
    {
        return GetRealResourcesRootPath("/images/icon/" + id.ToString() + ".png");
    }
    //获取法宝大头路径
    public static string GetPetHeadPath(string petID)
    {
        return GetRealResourcesRootPath("/images/icon/petIcon/" + petID + ".png");
    }
}
