/*
 * Win scene: setManPosition activates the cube and figure, parents the figure to the spot chosen
 * by number, resets its pose, plays applause and shows the star.
 */
using UnityEngine;

public class GameWinAnimation : MonoBehaviour {

	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Animator Man;
	public GameObject cube;
	public GameObject star;

	// Use this for initialization
	void Start () {
		star.SetActive (false);
	}

	public void setManPosition(int number){
		cube.SetActive (true);
		Man.gameObject.SetActive (true);
		// The mapping is reversed: 1 goes to pos3 and 3 to pos1, while any other number keeps the
		// current parent.
		switch (number) {
		case 1:
			Man.transform.parent = pos3;
			break;
		case 2:
			Man.transform.parent = pos2;
			break;
		case 3:
			Man.transform.parent = pos1;
			break;
		}
		Man.transform.localPosition = Vector3.zero;
		Man.transform.localRotation = Quaternion.Euler (new Vector3 (0, 270, 0));
		playManAnimation ();
		star.SetActive (true);
	}

	public void playManAnimation(){
		Man.Play ("applause3");
	}
}
