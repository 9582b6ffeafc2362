/*
 * Spawns a reset trigger at every control point of the Curvy splines under this object. It also
 * keeps one stored position and rotation that ResetCar moves the player's car back to. Start waits
 * 0.1 s and then calls SetAllRoadNoActive, which creates the triggers and then deactivates the
 * spline objects. Each spawned trigger gets rootSystem set to this component. FreashPoint stores
 * the reset pose and ResetCar applies it to CarParkGameRule.single.userCar.
 */
using FluffyUnderware.Curvy;
using UnityEngine;
using DG.Tweening;
using GameDataEditor;

/// <summary>
/// 比较复杂的道路，使用他可以自动生成赛车复位触发器 
/// </summary>
public class ResetCarContrl : MonoBehaviour
{
    /// <summary>
    /// 全部的道路，包括子物体里的在内
    /// </summary>
    public CurvySpline[] roads;

    /// <summary>
    /// Reset pose; CreatPoints first sets it to the first control point of roads[0].
    /// </summary>
    public Vector3 oldCarPosition;
    public Vector3 oldCarAngle;

    public float creatPointDistance = 10f;

    // Use this for initialization
    void Start()
    {
        Invoke("SetAllRoadNoActive", 0.1f);
    }

    private void SetAllRoadNoActive()
    {
        CreatPoints();
        // By now roads holds the splines that CreatPoints found under this transform, so these are
        // the ones deactivated.
        for (int i = 0; i < roads.Length; i++)
        {
            roads[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 清除点
    /// </summary>
    private void ClearPoints()
    {
        ResetPointTrigger[] resetPoints = transform.GetComponentsInChildren<ResetPointTrigger>();
        for (int i = 0; i < resetPoints.Length; i++)
        {
            // DestroyImmediate removes old triggers at once, so it also works when CreatPoints is
            // run from the context menu in edit mode.
            DestroyImmediate(resetPoints[i].gameObject);
        }
    }

    /// <summary>
    /// 根据道路生成点
    /// </summary>
    [ContextMenu("CreatPoint")]
    private void CreatPoints()
    {
        ClearPoints();

        // This reads the inspector-assigned roads array before it is replaced on the next line, so
        // roads[0] must exist and have at least one control point.
        FreashPoint(roads[0].ControlPoints[0].transform.position, roads[0].ControlPoints[0].transform.eulerAngles);

        // GetComponentsInChildren is called without includeInactive here, so only active splines
        // are collected.
        roads = transform.GetComponentsInChildren<CurvySpline>();

        for (int k = 0; k < roads.Length; k++)
        {
            roads[k].Refresh();
            for (int p = 0; p < roads[k].ControlPointCount; p++)
            {
                // One trigger per control point, loaded from the Resources prefab
                // "CarTriggerPoint". It is parented to this transform so that ClearPoints finds it
                // next time, and it copies the control point's position and forward direction.
                GameObject tempPoint = (GameObject)Instantiate(Resources.Load("CarTriggerPoint"));
                tempPoint.name = "CarTriggerPoint";
                tempPoint.transform.parent = this.transform;
                tempPoint.GetComponent<ResetPointTrigger>().rootSystem = this;
                tempPoint.transform.position = roads[k].ControlPoints[p].transform.position;
                tempPoint.transform.forward = roads[k].ControlPoints[p].transform.forward;
            }
        }
    }

    /// <summary>
    /// 刷新重置点
    /// </summary>
    /// <param name="targetPosition"></param>
    /// <param name="targetAngle"></param>
    public void FreashPoint(Vector3 targetPosition, Vector3 targetAngle)
    {
        oldCarPosition = targetPosition;
        oldCarAngle = targetAngle;
    }

    public void ResetCar()
    {
        Transform car = CarParkGameRule.single.userCar.transform;
        car.position = oldCarPosition;
        car.eulerAngles = oldCarAngle;
    }
}
