// Stands in for UnityEngine.PlayerPrefs: kept in memory, saved to the file the host names (PlayerLoop.PrefsFile).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values = new Dictionary<string, string>();
        internal static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out string v) ? v : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static void SetString(string key, string value) => Set(key, value);

        /// <summary>
        /// Every set rewrites the whole file at once, whereas Unity writes to disk on quit or on
        /// PlayerPrefs.Save.
        /// </summary>
        static void Set(string key, string value)
        {
            values[key] = value;
            Save();
        }

        internal static void Load(string path)
        {
            file = path;
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                    values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1).Replace("\\n", "\n");
        }

        static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value.Replace("\n", "\\n")));
        }
    }
}
