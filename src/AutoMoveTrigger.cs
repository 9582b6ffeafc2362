/*
 * Keeps a count of Player-tagged colliders inside this trigger and holds the last one to enter as
 * target, clearing target once the count reaches zero.
 */
using UnityEngine;

public class AutoMoveTrigger : MonoBehaviour
{
	public int hitCount;

	public Transform target;

	public GameObject massageReceiver;


	private void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			hitCount ++;
			target = other.transform;
		}
	}


	private void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
			hitCount --;
			// Cleared once no Player collider is left inside.
			if(hitCount == 0)
			{
				target = null;
			}
		}
	}
}
