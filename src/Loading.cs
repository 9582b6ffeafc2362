using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives in the loading scene and loads the scene asked for by LoadScene shortly after it starts.
/// </summary>
public class Loading : MonoBehaviour {

	private static string nextScene;

	public float delay = 0.5f;

	private float timer;

	/// <summary>
	/// Time goes back to normal: a scene never starts frozen (OnNextLevel leaves the win panel's
	/// frozen time as it is).
	/// </summary>
	public static void LoadScene (string scene, string loadingScene) {
		nextScene = scene;
		TimeManager.scale = 1;
		SceneManager.LoadScene (loadingScene);
	}

	// Counted in unscaled time, so a late tween that freezes time cannot stop the load.
	void Update () {
		timer += Time.unscaledDeltaTime;
		if (timer >= delay && !string.IsNullOrEmpty (nextScene)) {
			string scene = nextScene;
			nextScene = null;
			SceneManager.LoadScene (scene);
		}
	}
}
