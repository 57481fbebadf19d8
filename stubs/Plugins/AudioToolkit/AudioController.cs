// Stand-in of ClockStone's Audio Toolkit (global namespace: AudioController, AudioObject,
// SingletonMonoBehaviour<T>): plays nothing. Which audio IDs are playing and each category's volume are kept
// where a caller can read them back (AudioController.PlayingAudioIDs, AudioController.GetCategoryVolume).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A MonoBehaviour of which one instance is registered when it wakes and unregistered when destroyed.
/// </summary>
public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	/// <summary>The registered instance, or null when there is none.</summary>
	public static T Instance
	{
		get { return _instance != null ? _instance : null; }
	}

	public static bool DoesInstanceExist()
	{
		return _instance != null;
	}

	protected virtual void Awake()
	{
		if (_instance == null)
		{
			_instance = this as T;
		}
	}

	protected virtual void OnDestroy()
	{
		if (ReferenceEquals(_instance, this))
		{
			_instance = null;
		}
	}
}

/// <summary>
/// One playing sound as Play returns it.
/// </summary>
public class AudioObject
{
	internal AudioObject(string audioID, float volume)
	{
		this.audioID = audioID;
		this.volume = volume;
	}

	public string audioID { get; private set; }

	public float volume { get; set; }

	public float fadeInTime { get; private set; }

	public void FadeIn(float fadeInTime)
	{
		this.fadeInTime = fadeInTime;
	}
}

public class AudioController : SingletonMonoBehaviour<AudioController>
{
	private static readonly List<string> _playing = new List<string>();
	private static readonly Dictionary<string, float> _categoryVolumes = new Dictionary<string, float>();

	/// <summary>The audio IDs started and not stopped yet, oldest first.</summary>
	public static IList<string> PlayingAudioIDs
	{
		get { return _playing.AsReadOnly(); }
	}

	public static AudioObject Play(string audioID)
	{
		return Play(audioID, 1f, 0f, 0f);
	}

	public static AudioObject Play(string audioID, Transform parentObj)
	{
		return Play(audioID, 1f, 0f, 0f);
	}

	public static AudioObject Play(string audioID, float volume, float delay = 0f, float startTime = 0f)
	{
		if (!_playing.Contains(audioID))
		{
			_playing.Add(audioID);
		}
		return new AudioObject(audioID, volume);
	}

	public static bool Stop(string audioID)
	{
		return _playing.Remove(audioID);
	}

	public static void StopAll()
	{
		_playing.Clear();
	}

	public static void SetCategoryVolume(string name, float volume)
	{
		_categoryVolumes[name] = volume;
	}

	/// <summary>The volume last set for the category, 1 when none was set.</summary>
	public static float GetCategoryVolume(string name)
	{
		float volume;
		return _categoryVolumes.TryGetValue(name, out volume) ? volume : 1f;
	}
}
