// Stand-in for Unity's engine: PlayerPrefs, kept as a readable text file in Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // File format, one pref a line: "int<TAB>key<TAB>value", "float<TAB>key<TAB>value" or
    // "string<TAB>key<TAB>value".
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

        internal static void Load()
        {
            prefs.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                var parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = parts[1], value = parts[2];
                switch (parts[0])
                {
                    case "int": if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) prefs[key] = i; break;
                    case "float": if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) prefs[key] = f; break;
                    case "string": prefs[key] = value; break;
                }
            }
        }

        public static void Save()
        {
            // While persistentDataPath is empty, this stub's Save writes nothing and the prefs
            // stay only in memory, unlike Unity, which always writes them to its own store.
            if (string.IsNullOrEmpty(Application.persistentDataPath)) return;
            var sb = new StringBuilder();
            foreach (var kv in prefs)
            {
                string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
                string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(kv.Key).Append('\t').Append(value).Append('\n');
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
        }

        // As in Unity, a key stored with another type reads as the default.
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value ?? "";

        public static void DeleteKey(string key) => prefs.Remove(key);
    }
}
