// Stand-in for the ride-on vehicle controller asset: a plain stand-in.
using UnityEngine;

public class VehicleController : MonoBehaviour
{
	public bool isCanUse = true;
}
