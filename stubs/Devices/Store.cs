// Key/value JSON files in the app's Personal folder, read and written on every call (shared by the storage stand-ins).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Devices.Stubs
{
    internal static class Store
    {
        private static readonly object Gate = new object();

        public static string PathOf(string file)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify), file);
        }

        public static Dictionary<string, string> Read(string file)
        {
            lock (Gate)
            {
                string path = PathOf(file);
                return File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>() : new Dictionary<string, string>();
            }
        }

        public static void Change(string file, Action<Dictionary<string, string>> change)
        {
            lock (Gate)
            {
                var values = Read(file);
                change(values);
                string path = PathOf(file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonConvert.SerializeObject(values, Formatting.Indented));
            }
        }
    }
}
