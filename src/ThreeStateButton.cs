/*
 * Keeps references to a Button, a red-dot Image and a selected marker, and toggles them.
 * SetChoosed shows the marker and disables the dot's Image component. SetResPoint and SetLight
 * toggle the dot's GameObject instead. These are separate switches, so the dot shows only when
 * both are on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 3种模式的按钮，Enable，Disable，Pressed
/// 
/// </summary>
public class ThreeStateButton : MonoBehaviour
{

    public Button _button;

    public Image redPoint;

    public GameObject selectedObj;

    /// <summary>
    /// 是否选过
    /// </summary>
    public bool choosed;

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor. It finds children
    /// named exactly "RedPoint" and "SelectedImage".
    /// </summary>
    public void Reset()
    {
        _button = GetComponent<Button>();
        redPoint = transform.FindChild("RedPoint").GetComponent<Image>();
        selectedObj = transform.FindChild("SelectedImage").gameObject;
    }

    [ContextMenu("SetChoosed")]
    public void SetChoosed(bool setChoosed = true)
    {
        selectedObj.SetActive(setChoosed);
        if (redPoint)
        {
            // This hides the dot through the Image component, not the GameObject, so SetLight or
            // SetResPoint cannot bring it back while the button is chosen.
            redPoint.enabled = !setChoosed;
        }
        choosed = setChoosed;
    }

    /// <summary>
    /// 设置显示红点
    /// </summary>
    /// <param name="setEnable"></param>
    public void SetResPoint(bool setEnable)
    {
        if (redPoint)
        {
            redPoint.gameObject.SetActive(setEnable);
        }
    }

    /// <summary>
    /// 开启闪烁之后，使用SetLight，不会覆盖对象状态，false，只隐藏点
    /// </summary>
    /// <param name="isLight"></param>
    public void SetLight(bool isLight = true)
    {
        // SetActive is called only when the active state actually changes.
        if (isLight)
        {
            if (!redPoint.gameObject.activeSelf)
            {
                redPoint.gameObject.SetActive(isLight);
            }
        }
        else
        {
            if (redPoint.gameObject.activeSelf)
            {
                redPoint.gameObject.SetActive(isLight);
            }
        }
    }
}
