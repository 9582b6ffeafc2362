/*
 * Sets the screen resolution in Awake when autoSet is true, using the mode chosen in setType.
 * Mobile mode widens or heightens the design size to match the device's aspect ratio. It applies
 * that size only when it is smaller than the native width, and caches it in scaleWidth and
 * scaleHeight. Design mode sets a 5:3 window from the screen height, then switches to the design
 * size if the screen is wider than designedWidth.
 */
using UnityEngine;

/// <summary>
/// 屏幕解析率设置
/// </summary>
public class SetScreen : MonoBehaviour
{
    public enum SetScreenType
    {
        DontSet,
        SetMobileResolutionScale,   //设置移动端分辨率缩放
        SetDesignResolutionScale,   //设置设计分辨率缩放

    };
    /// <summary>
    /// 设置屏示类型
    /// </summary>
    public SetScreenType setType = SetScreenType.SetMobileResolutionScale;
    /// <summary>
    /// 设计宽度
    /// </summary>
    public int designedWidth = 1280;
    /// <summary>
    /// 设计高度
    /// </summary>
    public int designedHight = 768;
    /// <summary>
    /// 自动设置
    /// </summary>
    public bool autoSet = true;

    private void Awake()
    {
        if (autoSet)
        {
            Set();
        }
    }
    /// <summary>
    /// 设置屏幕
    /// </summary>
    public void Set()
    {
        if (setType == SetScreenType.SetDesignResolutionScale)
        {
            //设计Scale分辨率
            SetDesignResolutionScale();
        }
        else if (setType == SetScreenType.SetMobileResolutionScale)
        {
            //设置移动分辨率
            SetMobileResolutionScale();
        }
        else
        {
            Debug.Log("Don't Set Screen Resolution!");
        }
    }

    /// <summary>
    /// Cached target size. Both at 0 means it has not been computed, or the device was not wider
    /// than the design size, in which case nothing is set.
    /// </summary>
    private int scaleWidth;
    private int scaleHeight;
    /// <summary>
    /// 设置移动分辨率缩放 设计宽度x高度
    /// </summary>
    public void SetMobileResolutionScale()
    {
        if (scaleWidth == 0 && scaleHeight == 0)
        {
            int curWidth, curHight;
            curWidth = Screen.currentResolution.width;
            curHight = Screen.currentResolution.height;
            int designWidth = designedWidth;
            int designHight = designedHight;
            float designR = (float)designWidth / (float)designHight; //设计比例
            float deviceR = (float)curWidth / (float)curHight; //当前比例
            // Example with the 1280x768 design (about 1.667) on a 1920x1080 device (about 1.778).
            // designR is less than deviceR, so designWidth becomes floor(768*1.778) = 1365. The
            // scale is 1365/1920 ≈ 0.71, so the target is 1365x768.
            if (designR < deviceR)
            {
                designWidth = Mathf.FloorToInt(designHight * deviceR);
            }
            else if (designR > deviceR)
            {
                designHight = Mathf.FloorToInt(designWidth / deviceR);
            }
            // A scale of 1 or more means the device is no larger than the design, so the cache
            // stays at 0 and the resolution is left as it is.
            float scale = (float)designWidth / (float)curWidth;//Scale
            if (scale < 1)
            {//计算降低后的分辨率
                scaleWidth = designWidth;
                scaleHeight = designHight;
            }
        }
        // The width moves by one to the other parity; in the example above, 1365 becomes 1364.
        if (scaleWidth > 0 && scaleHeight > 0)
        {
            //有的支持屏幕有bug，IOS就无问题
            if (scaleWidth % 2 == 0)
            {
                scaleWidth++;
            }
            else
            {
                scaleWidth--;
            }
            Debug.Log("SetMobileResolutionScale:" + scaleWidth + ":" + scaleHeight);
            Screen.SetResolution(scaleWidth, scaleHeight, true);
        }
    }
    /// <summary>
    /// 设置设计缩放分辨率，高度保持屏幕高度，宽度通过计算得出。 default 5：3
    /// </summary>
    public void SetDesignResolutionScale()
    {
        // 1.66667 is about 5:3. For example, a height of 1080 gives a 1800x1080 window, not
        // fullscreen.
        float rightScreenWidth = Screen.height * 1.66667f;//宽度适应高度
        Screen.SetResolution((int)rightScreenWidth, Screen.height, false);
        if (Screen.width > designedWidth)
        {//缩小到标准屏幕
            Screen.SetResolution(designedWidth, designedHight, true);
        }
    }

    void OnApplicationPause(bool paused)
    {
    }

}
