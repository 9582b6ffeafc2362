/*
 * Stores one Transform reference named target and has no behaviour.
 */
using UnityEngine;

public class SceneUIItem : MonoBehaviour {

	public Transform target;
}
