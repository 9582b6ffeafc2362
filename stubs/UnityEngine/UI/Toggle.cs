// Stand-in for the game engine's UI Toggle: a UI on/off switch.
namespace UnityEngine.UI
{
	public class Toggle : Behaviour
	{
		public bool isOn = true;
	}
}
