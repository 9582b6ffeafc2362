using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example host does (its scenes and prefabs on the engine stand-in) and
/// plays it: frames, clicks and the log.
/// </summary>
public static class Play
{
	public static List<string> log = new List<string> ();

	static Play ()
	{
		Application.logMessageReceived += (message, stackTrace, type) => log.Add (type == LogType.Exception ? "exception: " + message + stackTrace : message);
	}

	/// <summary>
	/// A fresh start at the Cover scene, or at scene when given, with empty saved values.
	/// </summary>
	public static void Start (string scene = null)
	{
		Engine.Reset ();
		ZallalinSDK.Instance ().testBuySucceeds = false;
		log.Clear ();
		Scenes.Start ();
		Wait (0.04f);
		if (scene != null)
			Load (scene);
	}

	public static void Load (string scene)
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene (scene);
		Wait (0.04f);
	}

	public static void Wait (float seconds)
	{
		Engine.Run (seconds);
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	public static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// A click: the message to the active object of that name, then one frame.
	/// </summary>
	public static void Click (string name, string method, object value = null)
	{
		GameObject.Find (name).SendMessage (method, value);
		Wait (0.02f);
	}

	public static bool Visible (string name)
	{
		GameObject go = GameObject.Find (name);
		if (go == null)
			return false;
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.localScale.x == 0)
				return false;
		return true;
	}

	public static string Text (string name)
	{
		return Find<UnityEngine.UI.Text> (name).text;
	}

	public static int Money ()
	{
		return Main.Sington ().GetUserData ().money;
	}

	public static void NoException ()
	{
		Assert.DoesNotContain (log, line => line.StartsWith ("exception"));
	}
}
