// Stand-in for the Master Audio asset (audio device): a plain stand-in that logs.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
		public static void PlaySound (string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
		{
			Say ("play " + sType, PersistentAudioSettings.MixerVolume);
		}

		public static void StartPlaylist (string playlistName) { Say ("start playlist " + playlistName, PersistentAudioSettings.MusicVolume); }
		public static void StopAllPlaylists () { Say ("stop all playlists", PersistentAudioSettings.MusicVolume); }
		public static void StopAllOfSound (string sType) { Say ("stop " + sType, PersistentAudioSettings.MixerVolume); }
		public static void StopEverything () { Say ("stop everything", PersistentAudioSettings.MixerVolume); }

		static void Say (string what, float volume)
		{
			// No sound is ever played here, only a log line, and not even that when the saved
			// volume is zero; Master Audio plays the sound.
			if (volume != 0) Debug.Log ("MasterAudio: " + what);
		}
	}
}
