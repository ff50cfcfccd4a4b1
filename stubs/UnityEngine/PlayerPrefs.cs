// Stand-in for UnityEngine.PlayerPrefs (the engine is not available here): the saved settings live in
// PlayerPrefs.json under Application.persistentDataPath, written on each change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";
        static readonly object _lock = new object();
        static Dictionary<string, object> _values;
        static string _loadedFrom;

        static string FilePath { get { return Path.Combine(Engine.PersistentDataPath, FileName); } }

        // The values of the current persistent folder (read again when the folder changes).
        static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null || _loadedFrom != FilePath) Load();
                return _values;
            }
        }

        internal static void Reload()
        {
            lock (_lock)
            {
                _values = null;
            }
        }

        static void Load()
        {
            _loadedFrom = FilePath;
            _values = new Dictionary<string, object>();
            if (!File.Exists(_loadedFrom)) return;
            JObject root = JObject.Parse(File.ReadAllText(_loadedFrom));
            foreach (JProperty p in root.Properties())
            {
                switch (p.Value.Type)
                {
                    case JTokenType.Integer: _values[p.Name] = (int)p.Value; break;
                    case JTokenType.Float: _values[p.Name] = (float)p.Value; break;
                    default: _values[p.Name] = (string)p.Value; break;
                }
            }
        }

        static void Write()
        {
            string dir = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            JObject root = new JObject();
            foreach (KeyValuePair<string, object> kv in _values)
            {
                if (kv.Value is float) root[kv.Key] = new JValue((double)(float)kv.Value);
                else root[kv.Key] = JToken.FromObject(kv.Value);
            }
            File.WriteAllText(FilePath, root.ToString(Formatting.Indented));
        }

        static void Set(string key, object value)
        {
            lock (_lock)
            {
                Values[key] = value;
                // Unity keeps changes in memory until PlayerPrefs.Save or a normal quit. Here the
                // whole file is rewritten on every set, so a value survives even if the program
                // stops right after it is set.
                Write();
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            lock (_lock)
            {
                object v;
                return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static bool HasKey(string key)
        {
            lock (_lock)
            {
                return Values.ContainsKey(key);
            }
        }

        public static void DeleteAll()
        {
            lock (_lock)
            {
                Values.Clear();
                Write();
            }
        }
    }
}
