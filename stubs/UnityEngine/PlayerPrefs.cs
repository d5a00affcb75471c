// Stand-in for Unity's PlayerPrefs (UnityEngine.dll): the keys live in a JSON file at Path, written
// by Save, as the player does when it quits, so the next start reads what the last one saved.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static string path = "playerprefs.json";
        static Store store;
        static bool changed;

        /// <summary>Setting it rereads the keys from that file.</summary>
        public static string Path
        {
            get { return path; }
            set { path = value; store = null; changed = false; }
        }

        static Store Data => store ??= File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();

        public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Data.Floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.Strings.TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            Data.Ints[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            DeleteKey(key);
            Data.Floats[key] = value;
        }

        public static void SetString(string key, string value)
        {
            DeleteKey(key);
            Data.Strings[key] = value ?? "";
        }

        public static bool HasKey(string key)
        {
            return Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Data.Ints.Remove(key);
            Data.Floats.Remove(key);
            Data.Strings.Remove(key);
            changed = true;
        }

        public static void DeleteAll()
        {
            store = new Store();
            changed = true;
        }

        /// <summary>
        /// Nothing reaches the file unless Save is called, unlike Unity, which also writes the keys
        /// when the application quits.
        /// </summary>
        public static void Save()
        {
            if (changed)
                File.WriteAllText(path, JsonSerializer.Serialize(Data));
            changed = false;
        }
    }
}
