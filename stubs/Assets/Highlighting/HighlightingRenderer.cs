// Stand-in for the Highlighting System's renderer: a plain stand-in (draws nothing).
using UnityEngine;

namespace HighlightingSystem
{
	public class HighlightingRenderer : MonoBehaviour { }
}
