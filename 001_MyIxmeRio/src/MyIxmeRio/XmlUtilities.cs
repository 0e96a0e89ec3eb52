// AES encryption of a text under a given key (the key derived as ClassSimmetricCriptography derives its own).
using System;
using System.Security.Cryptography;
using System.Text;

namespace MyIxmeRio
{
    public static class XmlUtilities
    {
        private static Aes CreateAes(string key)
        {
            var aes = Aes.Create();
            var derived = new Rfc2898DeriveBytes(key, SecureStoreClass.GetSalt(), 1000, HashAlgorithmName.SHA256);
            aes.Key = derived.GetBytes(32);
            aes.IV = derived.GetBytes(16);
            return aes;
        }

        public static string EncryptString(string text, string key)
        {
            using (var aes = CreateAes(key))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string DecryptString(string text, string key)
        {
            using (var aes = CreateAes(key))
            {
                byte[] cipher = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
