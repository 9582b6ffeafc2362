// Stand-in for the Highlighting System's controller base: a plain stand-in.
using HighlightingSystem;
using UnityEngine;

public class HighlighterController : MonoBehaviour
{
	protected Highlighter h;

	protected void Awake () { h = gameObject.AddComponent<Highlighter> (); }

	protected void Update () { }
}
