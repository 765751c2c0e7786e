// Stand-in for Plugin.Settings: app settings kept as JSON in a file in the app's data folder, so they survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
        void AddOrUpdateValue(string key, string value);
        void AddOrUpdateValue(string key, bool value);
    }
}

namespace Plugin.Settings
{
    /// <summary>
    /// Each read of Current builds a new settings object from the file, whereas the plugin keeps
    /// one instance.
    /// </summary>
    public static class CrossSettings
    {
        /// <summary>The settings of the app's current data folder, read from its file.</summary>
        public static ISettings Current =>
            new FileSettings(Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "settings.json"));
    }

    class FileSettings : ISettings
    {
        readonly string path;
        readonly Dictionary<string, JToken> values;

        public FileSettings(string path)
        {
            this.path = path;
            values = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(path))
                : new Dictionary<string, JToken>();
        }

        public string GetValueOrDefault(string key, string defaultValue) => Get(key, defaultValue);
        public bool GetValueOrDefault(string key, bool defaultValue) => Get(key, defaultValue);
        public void AddOrUpdateValue(string key, string value) => Set(key, value);
        public void AddOrUpdateValue(string key, bool value) => Set(key, value);

        T Get<T>(string key, T defaultValue)
        {
            lock (values)
                return values.TryGetValue(key, out var value) ? value.ToObject<T>() : defaultValue;
        }

        void Set(string key, JToken value)
        {
            lock (values)
            {
                values[key] = value;
                File.WriteAllText(path, JsonConvert.SerializeObject(values));
            }
        }
    }
}
