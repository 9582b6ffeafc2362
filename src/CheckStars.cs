using UnityEngine;

public class CheckStars : MonoBehaviour {

	public static CheckStars single;

	void Awake () {
		single = this;
	}

	/// <summary>
	/// The three stars of the running level start unlit.
	/// </summary>
	public void InitStars () {
		UITween.SetTweenHide ("NowStar1");
		UITween.SetTweenHide ("NowStar2");
		UITween.SetTweenHide ("NowStar3");
	}
}
