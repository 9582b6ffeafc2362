// Stand-in for the Master Audio asset's saved volumes: a plain stand-in.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class PersistentAudioSettings
	{
		public static float MixerVolume { get { return PlayerPrefs.GetFloat ("MixerVolume", 1f); } set { PlayerPrefs.SetFloat ("MixerVolume", value); } }
		public static float MusicVolume { get { return PlayerPrefs.GetFloat ("MusicVolume", 1f); } set { PlayerPrefs.SetFloat ("MusicVolume", value); } }
	}
}
