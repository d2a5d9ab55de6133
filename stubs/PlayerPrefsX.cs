// A small working replacement for the community script PlayerPrefsX, which no registry serves,
// written from its callers: int arrays saved through PlayerPrefs as comma-separated text.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {

	public static void SetIntArray(string key, int[] intArray) {
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	/// <summary>The array saved under key, or a new one of defaultSize filled with defaultValue.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) {
		if (!PlayerPrefs.HasKey(key)) {
			return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		}
		return PlayerPrefs.GetString(key).Split(',').Select(int.Parse).ToArray();
	}
}
