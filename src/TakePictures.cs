using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using MobileScreenshot;

/// <summary>
/// 照相
/// </summary>
public class TakePictures : MonoBehaviour
{
    /// <summary>
    /// 时间文本
    /// </summary>
    public Text timeText;
    /// <summary>
    /// 拍照按钮
    /// </summary>
    public Button takePictureButton;
    /// <summary>
    /// 照片浏览按钮
    /// </summary>
    public Button picturesViewButton;

    /// <summary>
    /// 相机列表
    /// </summary>
    public List<Camera> cameraList = new List<Camera>();

    // Use this for initialization
    void Start()
    {
    }

    public void DisableTakePictureFunction()
    {
        // Only the Button components are disabled. The buttons stay visible but cannot be clicked.
        takePictureButton.enabled = false;
        picturesViewButton.enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (timeText != null)
        {
            // Milliseconds are padded to three digits, e.g. 7 → "007". The time part follows the
            // current culture.
            timeText.text = System.DateTime.Now.ToLongTimeString() + "  " + System.DateTime.Now.Millisecond.ToString("D3");
        }
        // GetKeyUp fires once per release, so one press of Escape quits the app.
        if (Input.GetKeyUp(KeyCode.Escape))
        {//退出
            Application.Quit();
        }
    }

    /// <summary>
    /// 获取屏幕截图，通过一个监听者获取
    /// </summary>
    public void GetScreenshot()
    {
        //MobileScreenshotManager是一个截图工具，用于获取截图！(非必须，DEMO只是向你演示大致的工作原理)
        MobileScreenshotManager.Instance().GetScreenshot((Button)null, (Action<ScreenshotData>)null);
    }

    /// <summary>
    /// 获取屏幕截图，单个相机截图
    /// </summary>
    /// <param name="index"></param>
    public void GetScreenshotWithSingleCamera(int index)
    {
        // index must be inside cameraList, or the list indexer throws.
        MobileScreenshotManager.Instance().GetScreenshot(cameraList[index], (Button)null);
    }

    /// <summary>
    /// 获取屏幕截图，相机列表截图
    /// </summary>
    public void GetScreenshotWithCameraList()
    {
        MobileScreenshotManager.Instance().GetScreenshot(cameraList, (Button)null);
    }

    /// <summary>
    /// 清除所有屏幕截图
    /// </summary>
    public void ClearAllScreenshots()
    {
        MobileScreenshotManager.Instance().ClearAllScreenshots();
    }
}
