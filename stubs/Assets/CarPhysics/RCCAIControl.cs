// Stand-in for the car physics asset's AI driver: a plain stand-in.
using UnityEngine;

public class RCCAIControl : MonoBehaviour
{
	public void SetAIState (bool state) { Debug.Log ("RCCAIControl: AI " + (state ? "on" : "off")); }
}
