using UnityEngine;

namespace PowerEngine
{
	/// <summary>
	/// Booleans kept in PlayerPrefs as 1 or 0; a missing key reads as false.
	/// </summary>
	public class PlayerPreferences
	{
		public static bool GetBool(string key)
		{
			return PlayerPrefs.GetInt(key) == 1;
		}

		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}
	}
}
