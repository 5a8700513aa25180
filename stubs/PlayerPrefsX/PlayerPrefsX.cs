// Stand-in for the PlayerPrefsX array-prefs script: int and string arrays kept as one PlayerPrefs string.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    // A string array is stored as its count and its items, each item prefixed by its length.
    public static bool SetStringArray(string key, string[] value)
    {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        // The real PlayerPrefsX stores arrays as Base64 data, so this plain-text format can't read
        // keys it saved.
        text.Append(value.Length).Append(';');
        foreach (string item in value)
        {
            string s = item ?? string.Empty;
            text.Append(s.Length).Append(':').Append(s);
        }
        PlayerPrefs.SetString(key, text.ToString());
        return true;
    }

    public static string[] GetStringArray(string key)
    {
        string text = PlayerPrefs.GetString(key);
        if (text.Length == 0)
        {
            return new string[0];
        }
        int pos = text.IndexOf(';');
        string[] result = new string[int.Parse(text.Substring(0, pos))];
        pos++;
        for (int i = 0; i < result.Length; i++)
        {
            int colon = text.IndexOf(':', pos);
            int length = int.Parse(text.Substring(pos, colon - pos));
            result[i] = text.Substring(colon + 1, length);
            pos = colon + 1 + length;
        }
        return result;
    }

    public static bool SetIntArray(string key, int[] value)
    {
        PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(value, v => v.ToString(System.Globalization.CultureInfo.InvariantCulture))));
        return true;
    }

    public static int[] GetIntArray(string key)
    {
        string text = PlayerPrefs.GetString(key);
        if (text.Length == 0)
        {
            return new int[0];
        }
        return Array.ConvertAll(text.Split(','), s => int.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
    }
}
