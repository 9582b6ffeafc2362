// Stand-in for the game engine's RectTransform: a UI transform placed by its anchored position.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
