// Stand-in for UnityEngine: PlayerPrefs kept in PlayerPrefs.json in Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, float> Floats = new Dictionary<string, float>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        private static Store _store = new Store();

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return _store.Ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// Every setter and DeleteKey writes the whole store to PlayerPrefs.json at once, while
        /// Unity keeps changes in memory until PlayerPrefs.Save or quit; Save is also private here,
        /// unlike Unity's public one.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Remove(key);
            _store.Ints[key] = value;
            Save();
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return _store.Floats.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Remove(key);
            _store.Floats[key] = value;
            Save();
        }

        public static string GetString(string key)
        {
            return _store.Strings.TryGetValue(key, out var value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Remove(key);
            _store.Strings[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            Remove(key);
            Save();
        }

        private static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(_store, Formatting.Indented));
        }

        internal static void Load()
        {
            _store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) ?? new Store() : new Store();
        }

        private static void Remove(string key)
        {
            _store.Ints.Remove(key);
            _store.Floats.Remove(key);
            _store.Strings.Remove(key);
        }
    }
}
