using UnityEngine;

/// <summary>
/// Plays the game's sounds while they are on; the choice is kept in PlayerPrefs.
/// </summary>
public static class BMSoundHelper {

	const string ENABLE_SFX_KEY = "EnableSFX";
	static AudioSource source;

	public static bool EnableSFX {
		get { return PlayerPrefs.GetInt(ENABLE_SFX_KEY, 1) == 1; }
		set {
			PlayerPrefs.SetInt(ENABLE_SFX_KEY, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public static void Play (string name, bool loop = false, float volume = 1f)
	{
		if (!EnableSFX) {
			return;
		}

		if (source == null) {
			source = new GameObject("BMSoundHelper").AddComponent<AudioSource>();
		}
		source.clip = Resources.Load<AudioClip>(name);
		source.loop = loop;
		source.volume = volume;
		source.Play();
	}
}
