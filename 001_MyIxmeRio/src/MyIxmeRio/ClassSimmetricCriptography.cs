// AES encryption of the stored credential files and the MD5 digest of the codes.
using System;
using System.Security.Cryptography;
using System.Text;

namespace MyIxmeRio
{
    public static class ClassSimmetricCriptography
    {
        private const string Passphrase = "MyIxmeRio";

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            var key = new Rfc2898DeriveBytes(Passphrase, SecureStoreClass.GetSalt(), 1000, HashAlgorithmName.SHA256);
            aes.Key = key.GetBytes(32);
            aes.IV = key.GetBytes(16);
            return aes;
        }

        public static string EncryptAes(string text)
        {
            using (var aes = CreateAes())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string DecryptAes(string text)
        {
            using (var aes = CreateAes())
            {
                byte[] cipher = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        public static string MD5Enc(string text)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
