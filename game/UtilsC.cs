/*
 * Loads one object of a requested type from an asset bundle, and declares an SDK platform enum and
 * a parameterless callback delegate.
 */
using UnityEngine;
using System;

public class UtilsC
{
    public UtilsC()
    {
    }

    /// <summary>
    /// Scans the named asset and its sub-assets, or every asset when name is empty. It returns the
    /// first object whose exact type equals type, so subclasses do not match directly, or the first
    /// GameObject that carries a component of that type. It returns null if nothing matches or the
    /// bundle is null. Unload(false) releases the bundle but keeps loaded objects, so the returned
    /// object stays usable.
    /// </summary>
    public static UnityEngine.Object ABLoad(AssetBundle assetBundle, string name, System.Type type, bool isUnloadMirrorImage=false)
    {
        UnityEngine.Object obj = null;
        if (null != assetBundle)
        {
            UnityEngine.Object[] objList = null;
            if (!string.IsNullOrEmpty(name))
            {
                objList = assetBundle.LoadAssetWithSubAssets(name);
            }
            else
            {
                objList = assetBundle.LoadAllAssets();
            }
            foreach (UnityEngine.Object o in objList)
            {
                if (o.GetType() == type)
                {
                    obj = o;
                }
                else if (o is GameObject)
                {
                    obj = ((GameObject)o).GetComponent(type);
                }
                if (null != obj)
                {
                    break;
                }
            }
            if (isUnloadMirrorImage)
            {
                assetBundle.Unload(false);
            }
        }
        return obj;
    }

    
}

/// <summary>
/// SDK平台类型
/// 为兼容老代码，数据库中的类型值使用已经定义好的，
/// 修改为1开始的数不影响数据库
/// </summary>
[Flags]
public enum SDKPlatformCType
{
    yijie = 1,   //混服SDK(一界)
    uc = 2,      //UC平台
    tanwan = 3,  //潭湾平台
    YSDK = 4,    //应用宝
    dabaisha = 5,//搭白沙平台
    linyou = 6,  //邻友平台
    yunwa = 7,   //云蛙平台
    maowanand = 8, //猫玩android
    qitianld = 9,   //齐天连动
}

public delegate void VoidCallback();
