// Stand-in for the game engine's Material: colour and texture offset.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}
}
