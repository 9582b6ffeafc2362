// Stand-in for the car physics asset's spline tracker: a plain stand-in.
using FluffyUnderware.Curvy;
using UnityEngine;

public class CurvyWaypointProgressTracker : MonoBehaviour
{
	public CurvySpline circuit;

	public void Reset () { Debug.Log ("CurvyWaypointProgressTracker: restart on " + circuit.name); }
}
