using UnityEngine;

/// <summary>
/// Player prefs util.
/// </summary>
public static class PlayerPrefsUtil {

	static string lastLoginKey = "lastLogin";

	/// <summary>
	/// Saves the last login.
	/// </summary>
	/// <param name="name">Name.</param>
	public static void SaveLastLogin(string name)
	{
		PlayerPrefs.SetString(lastLoginKey, name);
	}

	/// <summary>
	/// Gets the last login.
	/// </summary>
	/// <returns>The last login.</returns>
	public static string GetLastLogin()
	{
		// PlayerPrefs returns an empty string for a missing key; either way callers never get
		// null.
		string result = PlayerPrefs.GetString(lastLoginKey);
		if (result == null) {
			return string.Empty;
		}
		return result;
	}
}
