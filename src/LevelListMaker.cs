using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes a list of buttons from an inactive template.
/// </summary>
public class LevelListMaker : MonoBehaviour {

	public GameObject template;

	public Transform root;

	/// <summary>
	/// Copies of template under root in order, named template name + index (e.g. CarButton0).
	/// </summary>
	public List<GameObject> MakeList (int count) {
		List<GameObject> list = new List<GameObject> ();
		template.SetActive (false);
		for (int i = 0; i < count; i++) {
			GameObject item = Instantiate (template);
			item.name = template.name + i;
			item.transform.SetParent (root != null ? root : transform, false);
			item.SetActive (true);
			list.Add (item);
		}
		return list;
	}
}
