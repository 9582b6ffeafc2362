// Stand-in for the car physics asset's spline tracker: a plain stand-in.
using FluffyUnderware.Curvy;
using UnityEngine;

public class CurvyWaypointProgressTracker : MonoBehaviour
{
	public CurvySpline circuit;
	public float progress;

	public void Reset ()
	{
		progress = 0;
		Debug.Log ("CurvyWaypointProgressTracker: restart");
	}
}
