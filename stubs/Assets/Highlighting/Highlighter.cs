// Stand-in for the Highlighting System asset's highlighter: a plain stand-in (keeps the colour).
using UnityEngine;

namespace HighlightingSystem
{
	public class Highlighter : MonoBehaviour
	{
		public bool constantly;
		public Color constantColor;

		public void ConstantOnImmediate (Color color)
		{
			constantly = true;
			constantColor = color;
		}
	}
}
