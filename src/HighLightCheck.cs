using UnityEngine;

public class HighLightCheck : MonoBehaviour {
	
	void Awake() {
		if(ModeInfo.GetSington().IsInFreeMode()) {
			// Done in Awake so the renderer is off before the first frame.
			this.GetComponent<HighlightingSystem.HighlightingRenderer>().enabled=false;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
