// Stand-in for the engine's PlayerPrefs: kept in memory and in a file (JSON), by default
// <temp>/QuavaVan/PlayerPrefs.json; env STANDIN_PLAYERPREFS may name another file. Written at the end of
// a frame that changed it, and on Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> values; // key -> { "int" | "float" | "string", value }
        static bool changed;

        static string FilePath
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("STANDIN_PLAYERPREFS");
                return string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "QuavaVan", "PlayerPrefs.json") : env;
            }
        }

        static Dictionary<string, string[]> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string[]>();
                try
                {
                    if (File.Exists(FilePath))
                        values = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)) ?? values;
                }
                catch (Exception e) { Console.WriteLine("PlayerPrefs: cannot read " + FilePath + ": " + e.Message); }
                // A file that cannot be read or parsed leaves the prefs empty, and the next save
                // writes over that file.
                return values;
            }
        }

        static void Set(string key, string kind, string value)
        {
            Values[key] = new[] { kind, value };
            changed = true;
        }

        static string Get(string key, string kind)
        {
            return Values.TryGetValue(key, out string[] v) && v.Length == 2 && v[0] == kind ? v[1] : null;
        }

        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, "int");
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, "float");
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key) { if (Values.Remove(key)) changed = true; }

        public static void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
                changed = false;
            }
            catch (Exception e) { Console.WriteLine("PlayerPrefs: cannot write " + FilePath + ": " + e.Message); }
        }

        internal static void SaveIfChanged() { if (changed) Save(); }
    }
}
