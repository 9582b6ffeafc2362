// Stand-in for the game engine's SerializeField attribute: a private field that is copied.
namespace UnityEngine
{
	public class SerializeField : System.Attribute
	{
	}
}
