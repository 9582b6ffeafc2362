// Stand-in for the car physics asset's AI driver: a plain stand-in that keeps the state it was given.
using UnityEngine;

public class RCCAIControl : MonoBehaviour
{
	public bool aiState;

	public void SetAIState (bool state) { aiState = state; }
}
