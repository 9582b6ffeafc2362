// Stand-in for the Highlighting System's highlighter: a plain stand-in (keeps the colour).
using UnityEngine;

namespace HighlightingSystem
{
	public class Highlighter : MonoBehaviour
	{
		public Color constantColor;

		public void ConstantOnImmediate (Color color) { constantColor = color; }
	}
}
