/*
 * Keeps string keys mapped to the text form of values and flattens them into one string: keys
 * joined by "&", then "%", then values joined by "&" in the same order. StringToMap splits that
 * string back into a new map through Add. Because both separators act as delimiters, Add refuses
 * keys or values that contain either one. For missing keys the getters fall back to 0, 0f or an
 * empty string. TestMap runs a round trip and logs each step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class SerializableMap
    {
        const string SerializeSeparatorTag = "&";
        const string SerializeMapSeparatorTag = "%";
        private Dictionary<string, string> _map;

        public SerializableMap()
        {
            _map = new Dictionary<string, string>();
        }

        /// <summary>
        /// Rejects separators in the key or in the value's ToString text, since they would split
        /// the entry wrongly on reload. A key already present makes Dictionary.Add throw.
        /// </summary>
        public void Add(string key, object value)
        {
            if (key.Contains(SerializeSeparatorTag) || key.Contains(SerializeMapSeparatorTag))
            {
                throw new Exception(key + " key contains serialization seperator.");
            }
            string valueString = value.ToString();
            if (valueString.Contains(SerializeSeparatorTag) || valueString.Contains(SerializeMapSeparatorTag))
            {
                throw new Exception(valueString + " value contains serialization seperator.");
            }
            _map.Add(key, valueString);
        }

        /// <summary>
        /// Overwrites an existing key in place; otherwise adds the key through Add.
        /// </summary>
        public void Modify(string key, object value)
        {
            if (_map.ContainsKey(key))
            {
                _map[key] = value.ToString();
            }
            else
            {
                Add(key, value);
            }
        }

        /// <summary>
        /// Returns false when the key is absent and true once it is removed.
        /// </summary>
        public bool Remove(string key)
        {
            if (!_map.ContainsKey(key))
            {
                return false;
            }
            bool ret = _map.Remove(key);
            
            return true;
        }

        public int GetInt(string key)
        {
            if (!_map.ContainsKey(key))
            {
                return 0;
            }
            // A stored value that is not an integer, such as "baz", makes int.Parse throw.
            int value = int.Parse(_map[key]);

            return value;
        }

        public float GetFloat(string key)
        {
            if (!_map.ContainsKey(key))
            {
                return 0f;
            }
            float value = float.Parse(_map[key]);

            return value;
        }

        public string GetString(string key)
        {
            if (!_map.ContainsKey(key))
            {
                return string.Empty;
            }

            string value = _map[key];

            return value;
        }

        public string MapToString()
        {
            string[] keys = new string[_map.Keys.Count];
            // Keys and Values of a Dictionary enumerate in matching order, so the i-th value
            // string belongs to the i-th key: { foo: 1, foobar: bar } gives "foo&foobar%1&bar".
            _map.Keys.CopyTo(keys, 0);
            string keyTag = String.Join(SerializeSeparatorTag, keys);
            string[] values = new string[_map.Values.Count];
            _map.Values.CopyTo(values, 0);
            string valueTag = String.Join(SerializeSeparatorTag, values);
            return keyTag + SerializeMapSeparatorTag + valueTag;
        }

        public static SerializableMap StringToMap(string source)
        {
            SerializableMap ret = new SerializableMap();
            // Needs at least one "%": without it results has one element and results[1] throws
            // IndexOutOfRangeException.
            string[] results = source.Split(SerializeMapSeparatorTag.ToCharArray());
            string[] keys = results[0].Split(SerializeSeparatorTag.ToCharArray());
            string[] values = results[1].Split(SerializeSeparatorTag.ToCharArray());

            // Pairs keys and values by position. A value list shorter than the key list throws,
            // and extra values are ignored.
            for (int i = 0; i < keys.Length; ++i)
            {
                ret.Add(keys[i].ToString(), values[i]);
            }

            return ret;
        }

        /// <summary>
        /// Builds a map with an int, a float and a string, and round-trips it through MapToString
        /// and StringToMap. It then logs reads, Modify overwrites, reads of missing keys and two
        /// Remove calls.
        /// </summary>
        public static void TestMap()
        {
            SerializableMap testMap = new SerializableMap();
            testMap.Add("foo", 1);
            testMap.Add("foot", 1f);
            testMap.Add("foobar", "bar");
            SuperDebug.Log(DebugModule.Common, testMap.MapToString());
            SerializableMap result = StringToMap(testMap.MapToString());
            SuperDebug.Log(DebugModule.Common, result.MapToString());

            SuperDebug.Log(DebugModule.Common, result.GetInt("foo") + "");
            SuperDebug.Log(DebugModule.Common, result.GetFloat("foot") + "");
            SuperDebug.Log(DebugModule.Common, result.GetString("foobar") + "");

            result.Modify("foobar", 1 + "");
            result.Modify("foo", "baz");
            result.Modify("foot", 7.9f + "");

            SuperDebug.Log(DebugModule.Common, result.GetInt("foobar") + "");
            SuperDebug.Log(DebugModule.Common, result.GetString("foo"));
            SuperDebug.Log(DebugModule.Common, result.GetFloat("foot") + "");
            SuperDebug.Log(DebugModule.Common, result.MapToString());
            SuperDebug.Log(DebugModule.Common, result.GetInt("foobar") + "");
            SuperDebug.Log(DebugModule.Common, result.GetFloat("foot") + "");
            SuperDebug.Log(DebugModule.Common, result.GetInt("NoInt") + "");
            SuperDebug.Log(DebugModule.Common, result.GetFloat("NoFloat") + "");
            SuperDebug.Log(DebugModule.Common, result.GetString("NoString"));
            SuperDebug.Log(DebugModule.Common, result.Remove("NoInt") + "");
            SuperDebug.Log(DebugModule.Common, result.Remove("foobar") + "");
            SuperDebug.Log(DebugModule.Common, result.MapToString());
        }
    }
}
