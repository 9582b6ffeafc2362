/*
 * Every 0.3 seconds, checks the page index on the scene's SelectType1; when it changes, shows and
 * colors a difficulty name on a UI Text and replays an elastic grow-in tween.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class LevelEasyHard : MonoBehaviour
{
	/// <summary>
	/// Defaults to 0, so page 0 at startup shows no change until the page moves away and back.
	/// </summary>
	int prePageNum;
	public Text text;
	SelectType1 selectType;
	Vector3 textScale;

	// Use this for initialization
	void Start ()
	{
		selectType = FindObjectOfType<SelectType1> ();
		// The scale at startup is the tween target, so repeated plays always return to it.
		textScale = text.transform.localScale;
		StartCoroutine ("easyHardChange");
	}

	IEnumerator easyHardChange ()
	{
		while (true) {
			if (selectType.nowPage != prePageNum) {
				prePageNum = selectType.nowPage;
				changeText (prePageNum);
				playAnimation ();

			}
			yield return new WaitForSeconds (0.3f);
		}
	}

	[ContextMenu("playAnimation")]
	public void playAnimation ()
	{
		text.transform.localScale = textScale* 0.5f;
		text.transform.DOScale (textScale , 0.5f).SetEase (Ease.OutElastic);
	}

	void changeText (int Num)
	{
		// Pages outside 0–3 leave the text unchanged but still animate.
		switch (Num) {
		case 0:
			text.text = "easy";
			text.color = Color.white;
			break;
		case 1:
			text.text = "hard";
			text.color = Color.green;
			break;
		case 2:
			text.text = "nightmare";
			text.color = Color.yellow;
			break;
		case 3:
			text.text = "hell";
			text.color = Color.red;
			break;
		}
	}
}
