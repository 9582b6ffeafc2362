// Stand-in for the ads and billing SDK's buyer base: a plain stand-in.
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
	public virtual void BuySucceeded () { }
}
