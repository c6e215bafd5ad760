using System.Collections.Generic;
using System.IO;
using System.Linq;

// Stand-in for UnityEngine.PlayerPrefs: saved settings, kept in PlayerPrefs.txt in the working directory.
namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, string> _values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FileName)
                        ? File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).ToDictionary(kv => kv[0], kv => kv[1])
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        public static int GetInt(string key)
        {
            return int.TryParse(GetString(key), out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            _values = new Dictionary<string, string>();
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}
