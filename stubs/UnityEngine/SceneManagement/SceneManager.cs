// Stand-in for the game engine's SceneManager: loads a scene at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
	}
}
