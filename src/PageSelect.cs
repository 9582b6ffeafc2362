/*
 * Stores a current page index and a highest page, with no behaviour of its own.
 */
using UnityEngine;

public class PageSelect : MonoBehaviour {

	public int nowPage;

	public int maxPage;
}
