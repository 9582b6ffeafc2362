/*
 * AICarComponentCollect gathers the RCC AI, car controller and Curvy waypoint tracker of one car.
 * AutoMoveControl takes over a Player car between a start and an end trigger: on entry it points
 * the car's tracker at path, saves the car's own speed and steer limits and applies AicarValues,
 * and on exit restores them. Each frame Update turns the AI and tracker on only while autoMove is
 * set and areaTrigger holds a Player.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class AICarComponentCollect : MonoBehaviour
{
	public RCCAIControl           rCCAIControl;
	public CurvyWaypointProgressTracker curvyWaypointProgressTracker;
	public RCCCarControllerV2     rCCCarControllerV2;
	
	/// <summary>
	/// Reset runs in the editor when the component is added or reset, filling the fields from the
	/// same GameObject.
	/// </summary>
	private void Reset()
	{
		rCCAIControl                  = GetComponent<RCCAIControl>();
		curvyWaypointProgressTracker  = GetComponent<CurvyWaypointProgressTracker>();
		rCCCarControllerV2            = GetComponent<RCCCarControllerV2>();
	}
}

public class AutoMoveControl : MonoBehaviour
{
	public bool                 useAI = true;

	public CurvySpline          path;

	public AutoMoveTrigger      areaTrigger;

	public carValue             OldcarValues = new carValue();

	public carValue             AicarValues = new carValue();

	public bool                 autoMove;

	public AICarComponentCollect   aICarComponentCollect;

	[System.Serializable]
	public class carValue
	{
		/// <summary>
		/// Defaults apply until set in the inspector; of the two instances, only OldcarValues is
		/// written by code.
		/// </summary>
		public float maxSpeed                     = 200f;
		public float maxSteerAngle                = 80f;
		public float maxSteerAngleAtHighestSpeed  = 80f;
	}
	void Start ()
	{
	}



	void Update ()
	{
		if(!useAI)
		{return;}
		// Stays null until a Player enters the start trigger, so nothing is toggled before that.
		if(aICarComponentCollect == null)
		{return;}
		if(autoMove && areaTrigger.target != null)
		{
			aICarComponentCollect.rCCAIControl.SetAIState(true);
			aICarComponentCollect.rCCAIControl.enabled = true;
			aICarComponentCollect.curvyWaypointProgressTracker.enabled = true;
		}
		else
		{
			aICarComponentCollect.rCCAIControl.enabled = false;
			aICarComponentCollect.curvyWaypointProgressTracker.enabled = false;
			aICarComponentCollect.rCCAIControl.SetAIState(false);
		}
	}

	private void OnTriggerEnter_Start(Collider collider)
	{
		if(!useAI)
		{return;}
		if(collider.tag == "Player")
		{
			Debug.Log("OnTriggerEnter_StartTrigger");
			// Searched from the collider upward, so the collider may sit on a child of the car.
			aICarComponentCollect = collider.GetComponentInParent<AICarComponentCollect>();
			
			aICarComponentCollect.curvyWaypointProgressTracker.circuit = path;
			aICarComponentCollect.curvyWaypointProgressTracker.Reset();
			// A second entry before an exit keeps the car's own values saved at the first.
			if(!autoMove)
			{
				OldcarValues.maxSpeed         = aICarComponentCollect.rCCCarControllerV2.maxspeed;
				OldcarValues.maxSteerAngle    = aICarComponentCollect.rCCCarControllerV2.steerAngle;
				OldcarValues.maxSteerAngleAtHighestSpeed = aICarComponentCollect.rCCCarControllerV2.highspeedsteerAngle;
			}
			autoMove = true;
			SetCarValue(AicarValues.maxSpeed, AicarValues.maxSteerAngle, AicarValues.maxSteerAngleAtHighestSpeed);
			
		}

	}

	private void OnTriggerExit_End(Collider collider)
	{
		if(!useAI)
		{return;}
		// A car that never entered the start zone has nothing to restore.
		if(collider.tag == "Player" && aICarComponentCollect != null)
		{
			Debug.Log("OnTriggerEnter_End");
			autoMove = false;
			SetCarValue(OldcarValues.maxSpeed, OldcarValues.maxSteerAngle, OldcarValues.maxSteerAngleAtHighestSpeed);
		}

	}
		
	/// <summary>
	/// Writes to the car held in aICarComponentCollect, the one that last entered the start
	/// trigger.
	/// </summary>
	public void SetCarValue(float _maxSpeed, float _steerAngle, float _highspeedsteerAngle)
	{
		aICarComponentCollect.rCCCarControllerV2.maxspeed              = _maxSpeed;
		aICarComponentCollect.rCCCarControllerV2.steerAngle            = _steerAngle;
		aICarComponentCollect.rCCCarControllerV2.highspeedsteerAngle   = _highspeedsteerAngle;
	}
}
