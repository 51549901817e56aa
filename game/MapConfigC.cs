/*
 * Sets the NGUI root's scaling from the screen aspect and derives the virtual resolution V_width
 * by V_height that the other layout code uses, plus scaleRatio and whether the height matches 640.
 */
using UnityEngine;

public class MapConfigC
{
    public const int DEFAULT_WIDTH = 1136;
    public const int DEFAULT_HEIGHT = 640;
    public static int __originResolutionW = 0;//程序第一次运行时候的分辨率
    public static int __originResolutionH = 0;//程序第一次运行时候的分辨率

    public static int V_width = DEFAULT_WIDTH;
    public static int V_height = DEFAULT_HEIGHT;
    public static bool isNormalWin = true;
    public static float scaleRatio = 1.0f;

    public static void updateScreen()
    {
        // Uses the first of these roots that exists. Without one, or without a UIRoot on it,
        // nothing changes.
        string[] goArr = { "UI Root (2D)", "CodeUpdate", "AutoUpdate" };
        GameObject uiRoot = null;
        for (int i = 0; i < goArr.Length; ++i)
        {
            uiRoot = GameObject.Find(goArr[i]);
            if (uiRoot != null)
            {
                break;
            }
        }
        if (uiRoot == null)
        {
            return;
        }

        UIRoot uir = uiRoot.GetComponent<UIRoot>();
        if (uir == null)
        {
            return;
        }
        float textRate = (Screen.width * 1f) / Screen.height;
        // Wide screens keep the height at 640: 1920x1080 gives scaleRatio 1.6875, V_width 1137,
        // V_height 640 and isNormalWin true. Narrower screens keep the width at 1136: 960x640
        // gives scaleRatio about 0.845 and a height of 757, so isNormalWin is false.
        if (textRate >= 1.77f)
        {
            uir.scalingStyle = UIRoot.Scaling.Flexible;
            uir.manualHeight = DEFAULT_HEIGHT;
            uir.minimumHeight = DEFAULT_HEIGHT;
            uir.maximumHeight = DEFAULT_HEIGHT;
            scaleRatio = (Screen.height * 1f / DEFAULT_HEIGHT);
        }
        else
        {
            uir.scalingStyle = UIRoot.Scaling.Flexible;
            scaleRatio = (Screen.width * 1f / DEFAULT_WIDTH);
            int _manualHeight = (int)(Screen.height / scaleRatio);
            uir.manualHeight = _manualHeight;
            uir.minimumHeight = _manualHeight;
            uir.maximumHeight = _manualHeight;
        }

        V_width = (int)(Screen.width / scaleRatio);
        V_height = (int)(Screen.height / scaleRatio);
        
        isNormalWin = Mathf.Abs(V_height - MapConfigC.DEFAULT_HEIGHT) <= 1;
        Debug.Log(Time.time + "   w:" + V_width + "        h:" + V_height
            + "    textRate" + textRate.ToString("f3") + "    Screen.width:" + Screen.width
            + "    " + Screen.height + "   isNormalWin:" + isNormalWin);
    }

    //初始化分辨率
    public static void InitResolution()
    {
        // Zero in both fields means nothing is recorded yet, so only the first call stores the
        // resolution.
        if ( (__originResolutionW == 0) && (__originResolutionH == 0) )
        {
            __originResolutionW = Screen.currentResolution.width;
            __originResolutionH = Screen.currentResolution.height;
        }
    }
}
