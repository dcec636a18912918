using UnityEngine;

/// <summary>
/// Named timers that count whole seconds since they started. The start time is kept in
/// PlayerPrefs, so time while the game is closed counts too.
/// </summary>
public static class BMRegenTimer {

	const string KEY_PREFIX = "regen_";

	public static void Add (string key)
	{
		SetStart(key, Now());
	}

	public static void Remove (string key)
	{
		PlayerPrefs.DeleteKey(KEY_PREFIX + key);
	}

	public static bool HasKey (string key)
	{
		return PlayerPrefs.HasKey(KEY_PREFIX + key);
	}

	public static int GetRemainSeconds (string key)
	{
		if (!HasKey(key)) {
			return 0;
		}
		return (int) ((Now() - GetStart(key)) / 1000);
	}

	/// <summary>
	/// Moves the start by seconds: a negative value makes the timer read that much more.
	/// </summary>
	public static void AddSeconds (string key, int seconds)
	{
		if (HasKey(key)) {
			SetStart(key, GetStart(key) + seconds * 1000L);
		}
	}

	static long GetStart (string key)
	{
		return long.Parse(PlayerPrefs.GetString(KEY_PREFIX + key));
	}

	static void SetStart (string key, long milliseconds)
	{
		PlayerPrefs.SetString(KEY_PREFIX + key, milliseconds.ToString());
	}

	static long Now ()
	{
		return System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}
}
