/*
 * Loops the renderer's material color through half-brightness red, green and yellow, 0.3 seconds
 * each.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour {

    Material mat;

	// Use this for initialization
	void Start () {
        mat = GetComponent<Renderer>().material;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(mat.DOColor(Color.red * 0.5f, 0.3f));
        sequence.Append(mat.DOColor(Color.green * 0.5f, 0.3f));
        sequence.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));
        // A loop count of -1 repeats the sequence without end.
        sequence.SetLoops(-1).SetEase(Ease.Linear);
	}
}
