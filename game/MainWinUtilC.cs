/*
 * Computes the scale that makes a fixed-size window fit the screen while keeping its aspect ratio.
 * Unless the window is full screen, a 100 by 86 margin is left free.
 */
using UnityEngine;

public class MainWinUtilC 
{
    private const int widthGap = 100;
    private const int heightGap = 86;
    /** 计算窗口的缩放比例。 */
    public static float calWinScale(int winW, int winH,bool isFullScreen,float screenW , float screenH)
    {
        float maxW = screenW - (isFullScreen?0:widthGap);
        float maxH = screenH - (isFullScreen?0:heightGap);
        float scale1 = maxH / winH;
        float newW = scale1 * winW;
        float newH = maxH;
        if(newW > maxW)
        {
            float s = maxW/newW;
            newW = maxW;
            newH *= s;
        }
        return newH/winH;
    }

    public static float calWinScaleDefault()
    {
        // A fit below 1 means the screen is smaller than 1136x640. The fit already equals the width
        // ratio where the width is the limit, and a larger scale would leave the screen.
        return calWinScale(MapConfigC.DEFAULT_WIDTH,MapConfigC.DEFAULT_HEIGHT,true,Screen.width,Screen.height);
    }
}
