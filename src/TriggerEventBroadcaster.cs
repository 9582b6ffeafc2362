/*
 * Relays this object's trigger enter, stay and exit events to target through SendMessage, using
 * configurable method names so a receiver can tell several relayed triggers apart; nothing is sent
 * while target is null and a missing method is ignored.
 */
using UnityEngine;

public class TriggerEventBroadcaster : MonoBehaviour
{
	public GameObject target;
	public string _OnTriggerEnter = "OnTriggerEnter";
	public string _OnTriggerStay = "OnTriggerStay";
	public string _OnTriggerExit = "OnTriggerExit";

	private void OnTriggerEnter(Collider collider)
	{
		if(target != null)
		{
			target.SendMessage(_OnTriggerEnter,collider,SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnTriggerStay(Collider collider)
	{
		if(target != null)
		{
			target.SendMessage(_OnTriggerStay,collider,SendMessageOptions.DontRequireReceiver);
		}
	}

	private void OnTriggerExit(Collider collider)
	{
		if(target != null)
		{
			target.SendMessage(_OnTriggerExit,collider,SendMessageOptions.DontRequireReceiver);
		}
	}
}
