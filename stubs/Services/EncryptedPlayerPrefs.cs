// Replaces EncryptedPlayerPrefs: ints kept in PlayerPrefs with a check value derived from key, value and keys,
// so that a value changed behind its back (or a missing check) reads as unset (0).
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static string[] keys;

	static string Check(string key, int value)
	{
		string text = key + "|" + value + "|" + string.Join("|", keys ?? new string[0]);
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString(key + "_check", Check(key, value));
	}

	public static int GetInt(string key)
	{
		int value = PlayerPrefs.GetInt(key, 0);
		return PlayerPrefs.GetString(key + "_check", "") == Check(key, value) ? value : 0;
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
		PlayerPrefs.DeleteKey(key + "_check");
	}
}
