// Stand-in for the game engine's Gizmos: editor drawing, draws nothing.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
