// Plain stand-in for the Unity engine, which can't be had here: saved preferences kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every change is written at once to the file at path, so a save survives a restart. Floats are
    /// kept as their bits, so a value reads back exactly as it was written.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>The save file; a test points it elsewhere so the example's saved game stays untouched.</summary>
        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (!File.Exists(file)) return;
                foreach (string line in File.ReadAllLines(file))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            }
        }

        static PlayerPrefs()
        {
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn", "PlayerPrefs.txt");
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue("i:" + key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value) { Set("i:" + key, value.ToString(CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue("f:" + key, out string v) ? BitConverter.Int32BitsToSingle(int.Parse(v, CultureInfo.InvariantCulture)) : defaultValue;
        }

        public static void SetFloat(string key, float value) { Set("f:" + key, BitConverter.SingleToInt32Bits(value).ToString(CultureInfo.InvariantCulture)); }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue("s:" + key, out string v) ? Uri.UnescapeDataString(v) : defaultValue;
        }

        public static void SetString(string key, string value) { Set("s:" + key, Uri.EscapeDataString(value)); }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            values[key] = value;
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
        }
    }
}
