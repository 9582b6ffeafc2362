using UnityEngine;

public class SpeedArea : MonoBehaviour
{
    public Rigidbody rigidbody;
    public RCCCarControllerV2 rCCCarControllerV2;
    public bool boost;
    public float boostForce = 10.0f;
    public float boostSpeed = 200;

    public float oldSpeed = 100;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void FixedUpdate()
    {
        AddSpeed();
    }
    public void AddSpeed()
    {
        if (boost)
        {
            // Pushes along the car's current facing on each physics step while it stays inside.
            rigidbody.AddForce(rigidbody.transform.forward * boostForce);
        }
        else
        {
            if (rCCCarControllerV2 != null)
            {
                // The first physics step after the car leaves restores maxspeed once and lets the
                // car go, so later changes to its top speed stay.
                rCCCarControllerV2.maxspeed = oldSpeed;
                rCCCarControllerV2 = null;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            // Root lets a tagged child collider reach the controller on the car's top object.
            rCCCarControllerV2 = other.transform.root.GetComponent<RCCCarControllerV2>();
            rigidbody = rCCCarControllerV2.GetComponent<Rigidbody>();
            oldSpeed = rCCCarControllerV2.maxspeed;
            rCCCarControllerV2.maxspeed = boostSpeed;
            boost = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            boost = false;
            rCCCarControllerV2.maxspeed = oldSpeed;
        }
    }
}
