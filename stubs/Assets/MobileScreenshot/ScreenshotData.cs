// Stand-in for the mobile screenshot asset's shot record: a plain stand-in.
using UnityEngine;

namespace MobileScreenshot
{
	public class ScreenshotData
	{
		public Camera camera;
	}
}
