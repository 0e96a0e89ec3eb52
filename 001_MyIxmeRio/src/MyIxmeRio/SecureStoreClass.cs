/*
 * Wraps CrossSecureStorage so that storage failures never reach callers. Writes and deletes fail
 * silently, and reads fall back to "" or false.
 */
using System;
using Plugin.SecureStorage;

namespace MyIxmeRio
{
    public static class SecureStoreClass
    {
        private static byte[] salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        public static byte[] GetSalt()
        {
            return salt;
        }

        /// <summary>
        /// Any exception from the store is swallowed, so the caller gets no signal whether the
        /// value was saved.
        /// </summary>
        public static void Set(string key, string val)
        {
            try
            {
                CrossSecureStorage.Current.SetValue(key, val);
            }
            catch(Exception exc)
            { }
        }

        public static void Delete(string key)
        {
            try
            {
                CrossSecureStorage.Current.DeleteKey(key);
            }
            catch (Exception exc)
            { }
        }
        
        /// <summary>
        /// A missing key returns null, because null is passed as the default. A missing storage
        /// instance or an exception returns "" instead, so callers need to handle both values.
        /// </summary>
        public static string Get(string key)
        {
            try
            {
                if (CrossSecureStorage.Current != null)
                {
                    string val = CrossSecureStorage.Current.GetValue(key, null);
                    return val;
                }
                else
                {
                    return "";
                }
            }
            catch(Exception exc)
            { }
            return "";
        }

        /// <summary>
        /// Returns false both when the key is absent and when the lookup throws.
        /// </summary>
        public static bool HasVal(string key)
        {
            try
            {
                return CrossSecureStorage.Current.HasKey(key);
            }
            catch(Exception exc)
            { }
            return false;
        }
    }
}
