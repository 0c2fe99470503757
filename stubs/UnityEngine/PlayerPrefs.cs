// Stand-in for the Unity engine's PlayerPrefs: keys and values kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Nothing here is written to disk, so every value is gone when the process ends, unlike
        /// Unity, which keeps PlayerPrefs between runs.
        /// </summary>
        private static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            return s_values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return s_values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key)
        {
            return Get(key, 0f);
        }

        public static string GetString(string key)
        {
            return Get(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            s_values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            s_values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            s_values[key] = value;
        }
    }
}
