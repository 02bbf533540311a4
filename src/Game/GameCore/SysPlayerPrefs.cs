/*
 * Keeps string preferences in a single JSON object file. Every read loads the whole file and every
 * save reads it and writes it back, so nothing is cached in memory. The bool and int saves store
 * ToString text, and GetValue<T> converts that text back with Convert.ChangeType.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Game.GameCore
{
    /// <summary>
    /// Player preferences kept as JSON in prefs.json under GameConfig.dataDir. A missing key reads
    /// as "" (GetValue) or default(T) (GetValue&lt;T&gt;).
    /// </summary>
    public static class SysPlayerPrefs
    {
        private static string file
        {
            get { return Path.Combine(GameConfig.dataDir, "prefs.json"); }
        }

        private static Dictionary<string, string> load()
        {
            // A missing file reads as an empty set of preferences.
            return File.Exists(file)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file))
                : new Dictionary<string, string>();
        }

        private static void write(Dictionary<string, string> values)
        {
            // The directory is created first so that the first save succeeds when it does not
            // exist yet.
            Directory.CreateDirectory(GameConfig.dataDir);
            File.WriteAllText(file, JsonConvert.SerializeObject(values));
        }

        public static string GetValue(string key)
        {
            string value;
            // A stored empty string and a missing key both give "".
            return load().TryGetValue(key, out value) ? value : "";
        }

        public static T GetValue<T>(string key)
        {
            string value = GetValue(key);
            // For example, Save(key, true) stores "True" and GetValue<bool> returns true, while ""
            // gives default(T) such as 0 or false. Text that cannot be converted makes ChangeType
            // throw.
            return value == "" ? default(T) : (T) Convert.ChangeType(value, typeof(T));
        }

        public static void Save(string key, string value)
        {
            var values = load();
            values[key] = value;
            write(values);
        }

        public static void Save(string key, bool value)
        {
            Save(key, value.ToString());
        }

        public static void Save(string key, int value)
        {
            Save(key, value.ToString());
        }

        public static void ClearAll()
        {
            // This writes an empty object rather than deleting the file, so every key then reads
            // as "".
            write(new Dictionary<string, string>());
        }
    }
}
