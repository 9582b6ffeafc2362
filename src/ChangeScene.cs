using UnityEngine.SceneManagement;

public class ChangeScene {

	/// <summary>
	/// A fade of time that loads scene at its dark middle.
	/// </summary>
	public static void StartChange (string scene, float time) {
		FadeEffect.DoFade (time, 0, () => {
			SceneManager.LoadScene (scene);
		});
	}
}
