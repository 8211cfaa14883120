// Stand-in for the Unity engine API: PlayerPrefs, kept in memory and saved to playerprefs.json.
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

        private static Store store;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        // Read from the file at first use after a start or a Reload.
        private static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        // Stand-in only: drops the in-memory values, so the next access reads the saved file as a new start would.
        public static void Reload()
        {
            store = null;
        }

        public static bool HasKey(string key) =>
            Data.Ints.ContainsKey(key) || Data.Strings.ContainsKey(key);

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Data.Ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Data.Strings.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            Data.Ints[key] = value;
        }

        public static void SetString(string key, string value)
        {
            DeleteKey(key);
            Data.Strings[key] = value;
        }

        public static void DeleteKey(string key)
        {
            Data.Ints.Remove(key);
            Data.Strings.Remove(key);
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }
    }
}
