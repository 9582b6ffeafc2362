/*
 * When a collider whose root object is tagged "Player" enters this trigger, each listed object
 * gets a Rigidbody if it has none, and its mass is set to 5.
 */
using UnityEngine;

public class rigidbodyCheck : MonoBehaviour {
    public GameObject[] childGameObjects;

    void OnTriggerEnter(Collider other) {
        if (other.transform.root.gameObject.tag == "Player") {
            for (int i=0; i < childGameObjects.Length; i++ ) {
                if (childGameObjects[i].GetComponent<Rigidbody>() == null)
                    childGameObjects[i].AddComponent<Rigidbody>();
                // This also overwrites the mass of bodies that already existed, and runs again on
                // every later entry.
                childGameObjects[i].GetComponent<Rigidbody>().mass = 5;
            }
        }
    }
}
