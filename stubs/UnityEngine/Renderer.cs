// Stand-in for the game engine's Renderer: holds its own material, draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material _material;

		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}
}
