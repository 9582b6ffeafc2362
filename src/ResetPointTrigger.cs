/*
 * Reports this trigger's pose to rootSystem.FreashPoint when a Player-tagged collider enters,
 * flipped 180 degrees about Y if the player faces against the trigger's forward.
 */
using UnityEngine;

public class ResetPointTrigger : MonoBehaviour
{
   public ResetCarContrl rootSystem;
	// Use this for initialization
	void Start () {
	
	}
    void OnTriggerEnter(Collider other)
    {       
        if (other.gameObject.tag == "Player")
        {
            if (transform.InverseTransformDirection(other.transform.forward).z > 0f)
            {
                rootSystem.FreashPoint(transform.position, transform.eulerAngles);
            }
            else {

                // The flip is undone afterwards so later entries test against the original facing.
                transform.Rotate(0, 180, 0);
                rootSystem.FreashPoint(transform.position, transform.eulerAngles);
                transform.Rotate(0, 180, 0);

            }
                
        }

    }
}
