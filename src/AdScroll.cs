/*
 * Scrolls a material's texture upward by one fixed UV step on a repeating timer, easing each step
 * with DOTween and copying the tweened value into the material's offset.
 */
using UnityEngine;
using DG.Tweening;

public class AdScroll : MonoBehaviour {
	public Material adMatrial;
	
	float nowYOffset;
	public float changeInterval=2f;
	public float changeIntervalLeft=2,adUnitUvOffset = 0.2f;
	public DG.Tweening.Ease easyType = DG.Tweening.Ease.InOutBack;
	Vector2 currentOffset = Vector2.zero;
	Tween slide;
	void Start () {
	
	
	}
	
	
	void Update () {
	
		// A negative changeInterval makes this check fail after the next step, so scrolling stops.
		if (adMatrial != null && changeIntervalLeft >= 0) {
		
			changeIntervalLeft -= Time.deltaTime;

			if(changeIntervalLeft <= 0f){
			
				AddOffset(); 
				changeIntervalLeft = changeInterval;


			}
		}
	}
	[ContextMenu("AddOffset")]
	void AddOffset(){
		// The offset is wrapped into 0–1 and snapped down to a step boundary: y 1.05 with step 0.2
		// gives 0.05, then 0, so the slide runs from 0 to 0.2.
		nowYOffset = Mathf.Repeat (currentOffset.y, 1f);
		nowYOffset = (int)(nowYOffset / adUnitUvOffset) * adUnitUvOffset;

		slide = DOTween.To (() => {
			return nowYOffset;
		} , ( x) => {
			nowYOffset = x;
		} , nowYOffset + adUnitUvOffset, 1f).SetEase (easyType).OnUpdate(UpdateOffset);
	}
	public void UpdateOffset(){

		// Runs on every tween update. The x offset is never changed.
		currentOffset.y = nowYOffset;
		adMatrial.mainTextureOffset = currentOffset;

	}
	void OnDisable(){
		// A slide under way stops here; once enabled again the next one starts from an image boundary.
		if (slide != null)
			slide.Kill ();
		if (adMatrial != null) {
			adMatrial.mainTextureOffset = Vector2.zero;
		}
	}
		
	

}
