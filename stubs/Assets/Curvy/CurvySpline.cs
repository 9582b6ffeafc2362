// Stand-in for the Curvy spline asset's spline: a small working replacement.
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
	public class CurvySpline : MonoBehaviour
	{
		List<CurvySplineSegment> points;

		// The child CurvySplineSegments, in child order.
		public List<CurvySplineSegment> ControlPoints {
			get {
				if (points == null) Refresh ();
				return points;
			}
		}

		public int ControlPointCount { get { return ControlPoints.Count; } }

		public void Refresh ()
		{
			points = new List<CurvySplineSegment> ();
			for (int i = 0; i < transform.childCount; i++) {
				CurvySplineSegment point = transform.GetChild (i).GetComponent<CurvySplineSegment> ();
				if (point != null) points.Add (point);
			}
		}
	}
}
