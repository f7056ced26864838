// Replacement for the PlayerPrefsX helper script (bool values over PlayerPrefs; the helper is not on this machine). Written from its callers in src.
using UnityEngine;

/// <summary>
/// Booleans kept in PlayerPrefs as the int 1 (true) or 0 (false) under the same key.
/// </summary>
public static class PlayerPrefsX
{
    /// <summary>False when the key is missing.</summary>
    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name, 0) == 1;
    }

    /// <summary>The default when the key is missing, otherwise whether the stored int is 1.</summary>
    public static bool GetBool(string name, bool defaultValue)
    {
        if (!PlayerPrefs.HasKey(name))
        {
            return defaultValue;
        }
        return PlayerPrefs.GetInt(name, 0) == 1;
    }

    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }
}
