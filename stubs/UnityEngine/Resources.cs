// Stand-in for the game engine's Resources: the host's prefabs, a blank object for missing art.
namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			if (!Engine.Prefabs.TryGetValue(path, out prefab)) Engine.Prefab(path, prefab = new GameObject(path));
			return prefab;
		}
	}
}
