// Stand-in of Plugin.SecureStorage: a key/value store persisted in one JSON file in the Personal folder.
using Devices.Stubs;

namespace Plugin.SecureStorage
{
    public static class CrossSecureStorage
    {
        public static SecureStorageImplementation Current { get; } = new SecureStorageImplementation();
    }

    public class SecureStorageImplementation
    {
        private const string File = "Plugin.SecureStorage.json";

        public static string StoragePassword { get; set; }

        public string GetValue(string key, string defaultValue)
        {
            return Store.Read(File).TryGetValue(key, out var value) ? value : defaultValue;
        }

        public bool SetValue(string key, string value)
        {
            Store.Change(File, values => values[key] = value);
            return true;
        }

        public bool DeleteKey(string key)
        {
            bool found = false;
            Store.Change(File, values => found = values.Remove(key));
            return found;
        }

        public bool HasKey(string key)
        {
            return Store.Read(File).ContainsKey(key);
        }
    }
}
