// Stand-in for the Unity engine: the preferences store. Kept in the file that the host names, written
// on every change, so saved data survives a restart; in memory otherwise.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store = new Store();
        private static string file;

        /// <summary>Reads the file's store, or starts an empty one in memory when file is null.</summary>
        internal static void UseFile(string path)
        {
            file = path;
            store = path != null && File.Exists(path)
                ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path))
                : new Store();
        }

        private static void Save()
        {
            if (file != null)
            {
                File.WriteAllText(file, JsonSerializer.Serialize(store));
            }
        }

        public static bool HasKey(string key)
        {
            return store.Ints.ContainsKey(key) || store.Strings.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return store.Ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            store.Strings.Remove(key);
            store.Ints[key] = value;
            Save();
        }

        public static string GetString(string key)
        {
            string value;
            return store.Strings.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            store.Ints.Remove(key);
            store.Strings[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            store.Ints.Remove(key);
            store.Strings.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            store = new Store();
            Save();
        }
    }
}
