// Working replacement for the PlayerPrefsX script: bool and int arrays kept in PlayerPrefs as
// comma-separated text. A missing key gives an empty array.
using System;
using UnityEngine;

public class PlayerPrefsX
{
	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key);
		return s == "" ? new int[0] : Array.ConvertAll(s.Split(','), int.Parse);
	}

	public static void SetIntArray(string key, int[] values) { PlayerPrefs.SetString(key, string.Join(",", values)); }
	public static bool[] GetBoolArray(string key) { return Array.ConvertAll(GetIntArray(key), v => v == 1); }
	public static void SetBoolArray(string key, bool[] values) { SetIntArray(key, Array.ConvertAll(values, v => v ? 1 : 0)); }
}
