// Stand-in for the Highlighting System asset's renderer: a plain stand-in (draws nothing).
using UnityEngine;

namespace HighlightingSystem
{
	public class HighlightingRenderer : MonoBehaviour
	{
	}
}
