// Stand-in for the Windows Phone 8 platform: IsolatedStorageSettings, kept in the app's isolated store
// so that what Save wrote is read back on the first use in a later run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private const string FileName = "__ApplicationSettings";
        private static IsolatedStorageSettings applicationSettings;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return applicationSettings ??= Load(); }
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            bool found = values.TryGetValue(key, out object stored) && stored is T;
            value = found ? (T)stored : default;
            return found;
        }

        public void Add(string key, object value)
        {
            values.Add(key, value);
        }

        public bool Remove(string key)
        {
            return values.Remove(key);
        }

        /// <summary>Writes each value with its type's name, so that Load can create it again.</summary>
        public void Save()
        {
            var saved = new Dictionary<string, string[]>();
            foreach (var pair in values)
                saved[pair.Key] = new[] { pair.Value.GetType().AssemblyQualifiedName, JsonSerializer.Serialize(pair.Value, pair.Value.GetType()) };
            byte[] json = JsonSerializer.SerializeToUtf8Bytes(saved);
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (Stream file = store.CreateFile(FileName))
                file.Write(json, 0, json.Length);
        }

        private static IsolatedStorageSettings Load()
        {
            var settings = new IsolatedStorageSettings();
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!store.FileExists(FileName))
                    return settings;
                using (Stream file = store.OpenFile(FileName, FileMode.Open))
                    foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string[]>>(file))
                        settings.values[pair.Key] = JsonSerializer.Deserialize(pair.Value[1], Type.GetType(pair.Value[0], true));
            }
            return settings;
        }
    }
}
