// Plain stand-in for the Unity engine (not Unity's code): typed prefs kept in a text file, one pref a line,
// at the path that the environment variable PLAYERPREFS names, else playerprefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, (string type, string value)> prefs;
        static string path => Environment.GetEnvironmentVariable("PLAYERPREFS") is string p && p != "" ? p : "playerprefs.txt";
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        // Line: key, type and value, separated by tabs.
        static Dictionary<string, (string type, string value)> all => prefs ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3).ToDictionary(f => f[0], f => (f[1], f[2].Replace("\\n", "\n")))
            : new Dictionary<string, (string, string)>();

        static string Get(string key, string type) => all.TryGetValue(key, out var v) && v.type == type ? v.value : null;

        static void Set(string key, string type, string value)
        {
            if (all.TryGetValue(key, out var old) && old == (type, value)) return;
            all[key] = (type, value);
            File.WriteAllLines(path, all.Select(p => $"{p.Key}\t{p.Value.type}\t{p.Value.value.Replace("\n", "\\n")}"));
        }

        public static int GetInt(string key, int defaultValue = 0) => Get(key, "int") is string s ? int.Parse(s, inv) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, "float") is string s ? float.Parse(s, inv) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, "string") ?? defaultValue;
        public static void SetInt(string key, int value) => Set(key, "int", value.ToString(inv));
        public static void SetFloat(string key, float value) => Set(key, "float", value.ToString("R", inv));
        public static void SetString(string key, string value) => Set(key, "string", value);

        internal static void Reload() => prefs = null;
    }
}
