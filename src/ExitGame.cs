/*
 * Exit prompt buttons: Yes quits, No destroys the prompt, and ShowMoreGame opens more games, then
 * destroys it.
 */
using UnityEngine;
using ZenmerexGames.Common;

public class ExitGame : MonoBehaviour {
    public ExitGame() {
        
    }
	// Use this for initialization
	void Start () {
	}

    public void Yes()
    {
        Application.Quit();
        Debug.Log("Application.Quit ();");
    }
    public void No()
    {
        Destroy(this.gameObject);
    }
    public void ShowMoreGame()
    {
        MoreGamesManager.GetInstance().Show();
        Destroy(this.gameObject);
    }
}
