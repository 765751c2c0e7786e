// Stand-in for Akavache: an object cache with expiry, kept as JSON in a file in the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Akavache
{
    /// <summary>
    /// These methods return Task here; Akavache's return IObservable.
    /// </summary>
    public interface IBlobCache
    {
        Task InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null);
        Task<T> GetObject<T>(string key);
        Task InvalidateAll();
    }

    /// <summary>
    /// Each read of LocalMachine builds a new cache from the file, whereas Akavache keeps one
    /// instance.
    /// </summary>
    public static class BlobCache
    {
        /// <summary>The cache of the app's current data folder, read from its file.</summary>
        public static IBlobCache LocalMachine =>
            new FileBlobCache(Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "blobcache.json"));
    }

    class FileBlobCache : IBlobCache
    {
        class Entry
        {
            public string Value { get; set; }
            public DateTimeOffset? Expiration { get; set; }
        }

        readonly string path;
        readonly Dictionary<string, Entry> entries;

        public FileBlobCache(string path)
        {
            this.path = path;
            entries = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, Entry>>(File.ReadAllText(path))
                : new Dictionary<string, Entry>();
        }

        public Task InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            lock (entries)
            {
                entries[key] = new Entry { Value = JsonConvert.SerializeObject(value), Expiration = absoluteExpiration };
                Save();
            }
            return Task.CompletedTask;
        }

        public Task<T> GetObject<T>(string key)
        {
            lock (entries)
            {
                if (!entries.TryGetValue(key, out var entry) || entry.Expiration <= DateTimeOffset.Now)
                    return Task.FromException<T>(new KeyNotFoundException("The given key '" + key + "' was not present in the cache."));
                return Task.FromResult(JsonConvert.DeserializeObject<T>(entry.Value));
            }
        }

        public Task InvalidateAll()
        {
            lock (entries)
            {
                entries.Clear();
                Save();
            }
            return Task.CompletedTask;
        }

        void Save() => File.WriteAllText(path, JsonConvert.SerializeObject(entries));
    }
}
