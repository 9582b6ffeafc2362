// Stand-in for the game engine's UI Image: a UI picture.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public float fillAmount = 1;
	}
}
