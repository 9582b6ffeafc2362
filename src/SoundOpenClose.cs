/*
 * Enables or disables every AudioSource under this object. It reacts to the NotificationCenter
 * messages CloseAudioSource and OpenAudioSource, and one second after Start it applies the saved
 * mixer volume.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通过通知中心来关闭声音
/// </summary>
public class SoundOpenClose : MonoBehaviour {

	/// <summary>
	/// 声音数组
	/// </summary>
    public List<AudioSource> audioSource;
	/// <summary>
	/// 声音数组对应的声音大小
	/// </summary>
    public List<float> audioSourceValue;

	// Use this for initialization
	void Start()
	{
		// add observer
		NotificationCenter.DefaultCenter.AddObserver(this, "CloseAudioSource");
		// The notification names match the method names used to handle them.
		NotificationCenter.DefaultCenter.AddObserver(this, "OpenAudioSource");
		SearchAudioSources();

		// A saved mixer volume of exactly 0 mutes these sources; any other value unmutes them.
		if (PersistentAudioSettings.MixerVolume == 0)
		{
            Invoke("CloseAudioSource", 1f);
		}
		else
		{
			Invoke("OpenAudioSource", 1f);
		}

	}

	/// <summary>
	/// 搜寻AudioSource
	/// </summary>
	public void SearchAudioSources()
	{
		AudioSource[] all = transform.GetComponentsInChildren<AudioSource>();
		// Clearing before adding makes the list mirror the current children; the inspector list
		// must not be null.
		audioSource.Clear();
		audioSource.AddRange(all);
	}

	[ContextMenu("CloseAudioSource")]
	public void CloseAudioSource()
	{
		SearchAudioSources();
		for (int i = 0; i < audioSource.Count; i++)
		{
			audioSource[i].enabled = false;
		}
	}

	[ContextMenu("OpenAudioSource")]
	public void OpenAudioSource()
	{
		// Unlike CloseAudioSource, this does not rescan. It reuses the last list and skips entries
		// whose objects have been destroyed.
		for (int i = 0; i < audioSource.Count; i++)
		{
			if (audioSource[i] != null)
			{
				audioSource[i].enabled = true;
			}
		}
	}

}
