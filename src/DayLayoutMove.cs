/*
 * Scrolls a horizontal strip of daily-bonus items so the current day's item sits near a fixed
 * position. Start fills in missing references and records the root's starting x. It then defers
 * FreshPosition by 0.2 s, which lerps the root toward the target. When the list fits within
 * showNumber items, it disables any child ScrollRect instead. Update can pin the root to the same
 * target on every frame, measured from the recorded start rather than the current position.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DayLayoutMove : MonoBehaviour {
    public RectTransform LayoutRoot;
    public DailyBonusControl dailyBonusControl;
    public HorizontalLayoutGroup horizontalLayoutGroup;
    public float offset_XX;
    public int showNumber = 5;
    float LayoutRootX;
    public bool AlwaysUpdatePosition;
    void Start() {
        if (dailyBonusControl == null) {
            dailyBonusControl = GetComponent<DailyBonusControl>();
        }
        if (horizontalLayoutGroup == null) {
            horizontalLayoutGroup = GetComponentInChildren<HorizontalLayoutGroup>();
        }

        Invoke("FreshPosition", 0.2f);
        LayoutRootX = LayoutRoot.anchoredPosition.x;
    }
    public void FreshPosition() {
        if (doFresh()) {

            float x = horizontalLayoutGroup.padding.left;
            // The item's x minus the left padding gives its offset within the layout. Example:
            // padding 10, item x 310, root x 0, offset_XX 0 gives day = 300 and target ss = -300.
            float day = (dailyBonusControl.dayList[Daynumber()].GetComponent<RectTransform>().anchoredPosition.x - x);
            float x1 = offset_XX;
            float ss = LayoutRoot.anchoredPosition.x - day + x1;
            StartCoroutine(DoLerp(LayoutRoot, ss, 1, () => { }));

        } else {
            //防止出现mask之外的区域滚动等问题
            if (GetComponentInChildren<ScrollRect>() != null) {
                GetComponentInChildren<ScrollRect>().enabled = false;

            }

        }
    }
    /// <summary>
    /// Returns true only when the list holds more than showNumber items.
    /// </summary>
    public bool doFresh() {
        int number = PlayerPrefs.GetInt(dailyBonusControl.DayNumber);

        if (dailyBonusControl.dayList.Count <= showNumber) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Raises the stored day to at least showNumber / 2, using integer division, so the first days
    /// keep the strip unscrolled. With showNumber 5, stored days 0, 1 and 2 all give index 2, and
    /// day 4 gives 4.
    /// </summary>
    public int Daynumber() {
        int number = PlayerPrefs.GetInt(dailyBonusControl.DayNumber);
        if (number <= 0) {
            number = 0;
        }
        if (number <= showNumber / 2) {
            number = showNumber / 2;
        }
        return number;
    }
    public void Update() {
        if (AlwaysUpdatePosition) {
            float x = horizontalLayoutGroup.padding.left;
            float day = (dailyBonusControl.dayList[Daynumber()].GetComponent<RectTransform>().anchoredPosition.x - x);
            float x1 = offset_XX;
            // Uses LayoutRootX, the position saved in Start, so repeating this every frame gives
            // the same result instead of drifting.
            float ss = LayoutRootX - day + x1;
            LayoutRoot.anchoredPosition = new Vector2(ss, LayoutRoot.anchoredPosition.y);

        }
    }
    /// <summary>
    /// Each frame lerps from the current x with t = timer / time, so motion slows as it nears the
    /// target. After the loop, x is set exactly to the target and the callback runs.
    /// </summary>
    public IEnumerator DoLerp(RectTransform c, float to, float time, Action callback) {
        float timer = 0;
        while (timer <= time) {
            timer += Time.deltaTime;
            c.anchoredPosition = new Vector2(Mathf.Lerp(c.anchoredPosition.x, to, timer / time), c.anchoredPosition.y);
            yield return null;
        }
        c.anchoredPosition = new Vector2(to, c.anchoredPosition.y);
        if (callback != null) {
            callback();
        }
    }
}
