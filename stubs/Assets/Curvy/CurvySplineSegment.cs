// Stand-in for the Curvy spline asset's control point: a small working replacement.
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
	public class CurvySplineSegment : MonoBehaviour
	{
		List<CurvySplineSegment> Points { get { return transform.parent.GetComponent<CurvySpline> ().ControlPoints; } }

		public bool IsLastControlPoint { get { return Points[Points.Count - 1] == this; } }

		public CurvySplineSegment NextControlPoint {
			get {
				int i = Points.IndexOf (this) + 1;
				return i < Points.Count ? Points[i] : null;
			}
		}
	}
}
