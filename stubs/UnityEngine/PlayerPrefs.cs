// Stands in for the game engine's PlayerPrefs: ints and strings kept in memory and, when the
// environment variable PLAYERPREFS_FILE names a file, loaded from it at start and written on each change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store = new Store();

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");

        internal static void Load()
        {
            string path = FilePath;
            store = !string.IsNullOrEmpty(path) && File.Exists(path)
                ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path))
                : new Store();
        }

        static void Save()
        {
            string path = FilePath;
            if (!string.IsNullOrEmpty(path)) File.WriteAllText(path, JsonSerializer.Serialize(store));
        }

        public static int GetInt(string key) => store.ints.TryGetValue(key, out int v) ? v : 0;
        public static string GetString(string key) => store.strings.TryGetValue(key, out string v) ? v : "";

        public static void SetInt(string key, int value)
        {
            store.ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            store.strings[key] = value;
            Save();
        }
    }
}
