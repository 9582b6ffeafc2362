// Stand-in for the mobile screenshot asset: a plain stand-in (records shots, renders nothing).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MobileScreenshot
{
	public class MobileScreenshotManager
	{
		static MobileScreenshotManager instance = new MobileScreenshotManager ();
		public List<ScreenshotData> screenshots = new List<ScreenshotData> ();

		public static MobileScreenshotManager Instance () { return instance; }

		public void GetScreenshot (Button button, Action<ScreenshotData> callback = null) { Take (null, callback); }
		public void GetScreenshot (Camera camera, Button button, Action<ScreenshotData> callback = null) { Take (camera, callback); }

		public void GetScreenshot (List<Camera> cameras, Button button, Action<ScreenshotData> callback = null)
		{
			foreach (Camera camera in cameras) Take (camera, callback);
		}

		public void ClearAllScreenshots () { screenshots.Clear (); }

		void Take (Camera camera, Action<ScreenshotData> callback)
		{
			ScreenshotData data = new ScreenshotData { camera = camera };
			screenshots.Add (data);
			Debug.Log ("MobileScreenshotManager: screenshot of " + (camera == null ? "the screen" : camera.name));
			if (callback != null) callback (data);
		}
	}
}
