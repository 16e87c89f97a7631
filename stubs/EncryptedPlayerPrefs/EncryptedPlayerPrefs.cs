// Stand-in for EncryptedPlayerPrefs: each value sits in PlayerPrefs under its own key, with a check value
// (HMAC of key, type and value, keyed by a secret made when the program starts) under "<key>__check"; a value
// changed or written behind its back reads as the default.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	// Accepted and not used: the scripts set different placeholder tables.
	public static string[] keys;

	static readonly byte[] secret = RandomNumberGenerator.GetBytes(32);

	static string Check(string key, string type, string value)
	{
		byte[] hash = HMACSHA256.HashData(secret, Encoding.UTF8.GetBytes(key + "\n" + type + "\n" + value));
		return System.Convert.ToHexString(hash);
	}

	static void Sign(string key, string type, string value) { PlayerPrefs.SetString(key + "__check", Check(key, type, value)); }

	static bool Valid(string key, string type, string value)
	{
		return PlayerPrefs.HasKey(key) && PlayerPrefs.GetString(key + "__check") == Check(key, type, value);
	}

	static string F(float v) { return v.ToString("R", CultureInfo.InvariantCulture); }

	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); Sign(key, "int", value.ToString(CultureInfo.InvariantCulture)); }

	public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); Sign(key, "float", F(value)); }

	public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); Sign(key, "string", value ?? ""); }

	public static int GetInt(string key)
	{
		int v = PlayerPrefs.GetInt(key);
		return Valid(key, "int", v.ToString(CultureInfo.InvariantCulture)) ? v : 0;
	}

	public static float GetFloat(string key)
	{
		float v = PlayerPrefs.GetFloat(key);
		return Valid(key, "float", F(v)) ? v : 0f;
	}

	public static string GetString(string key)
	{
		string v = PlayerPrefs.GetString(key);
		return Valid(key, "string", v ?? "") ? v : "";
	}
}
