/*
 * Builds the JWT that APIClass and ClassNotificationsAPI attach to requests, and manages the
 * per-user secrets that sign it. Those secrets are kept through ClassProfile and SecureStoreClass.
 * The token payload holds the current UTC time and is signed with HS256 using the current user's
 * secret.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Acr.DeviceInfo;
using JWT;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public static class SecurityAuth
    {
        /// <summary>
        /// Tries twice; if both attempts fail, it returns "", and that empty value is what the
        /// requests then send.
        /// </summary>
        public static string GetAuthToken()
        {
            string authToken = CreateAPIToken();

            if (!authToken.Equals(""))
                return authToken;

            authToken = CreateAPIToken();
            return authToken;
        }

        public static string CreateAPIToken()
        {
            string authToken = "";

            string userEncoded = ClassProfile.GetUserID();

            try
            {
                // The time uses the pattern dd/MM/yyyy H:mm:ss with the invariant culture, so the
                // device locale cannot change separators or digits. Hours carry no leading zero.
                Dictionary<string, string> payload = new Dictionary<string, string> { { "str", DateTime.UtcNow.ToString("dd/MM/yyyy H:mm:ss", CultureInfo.InvariantCulture) }, { "usetz", "True" } };

                // Any failure while encoding is swallowed and leaves the token empty.
                authToken = JsonWebToken.Encode(payload, GetSecret(userEncoded), JwtHashAlgorithm.HS256);
            }
            catch (Exception exc)
            { }
            return authToken;
        }

        public static bool SaveSecret(string secret)
        {
            return ClassProfile.SaveSecretKeyUser(secret);
        }

        /// <summary>
        /// A null user falls back to the current user ID from ClassProfile.
        /// </summary>
        public static string GetSecret(string user = null)
        {
            user = (user == null) ? ClassProfile.GetUserID() : user;
            string val = ClassProfile.GetSecretKeyUser(user);

            return val;
        }

        public static void DeleteAllSecret()
        {
            Accounts account = ClassProfile.GetAccounts();
            if (account != null)
            {
                // Removes the stored key "secretKey_" plus each listed account, so account X loses
                // secretKey_X. Keys that are absent are skipped.
                foreach (string item in account.accountList)
                {
                    if (SecureStoreClass.HasVal("secretKey_" + item))
                    {
                        SecureStoreClass.Delete("secretKey_" + item);
                    }
                }
            }
        }
    }
}
