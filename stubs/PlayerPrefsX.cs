// Working replacement for the PlayerPrefsX helper that the scripts call: an int array is kept in
// PlayerPrefs as one comma-separated string.
using System;
using UnityEngine;

public class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		string saved = PlayerPrefs.GetString(key);
		return saved == "" ? new int[0] : Array.ConvertAll(saved.Split(','), int.Parse);
	}
}
