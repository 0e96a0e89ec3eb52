/*
 * Each static async method wraps one server endpoint. It builds a form-encoded POST, sends it
 * through a new HttpClient over a CertificateValidationHandler, and parses the reply as a JSON
 * object read through dynamic. The address is ClassProfile.GetURL_api() with the endpoint name
 * appended. Most methods treat an empty errore field as success. Auth stores account fields in
 * ClassGlobal.Default.responseAuth, and GenerateToken sends the user and password held in
 * ClassGlobal.Default, then clears the password. Every method except Auth, VerifyVersion and
 * VerifyMessages attaches a JWT from SecurityAuth.GetAuthToken, so those calls need a signing
 * secret to be available for the current user.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using MyIxmeRio.Properties;
using System.Collections.Generic;
using Plugin.Fingerprint;
using Plugin.SecureStorage;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public static class APIClass
    {

        /// <summary>
        /// Returns the server's errore text, typed as object. An empty string means the credentials
        /// were accepted and the account fields have been stored. A body that is not a JSON object
        /// makes JObject.Parse throw, and nothing in this method catches it.
        /// </summary>
        public async static Task<object> Auth(string cf, string password)
        {
            
            // The fiscal number is upper-cased before sending, so "abc" and "ABC" reach the server
            // as the same value.
            var requestContent = new FormUrlEncodedContent(new[]
           {
                new KeyValuePair<string, string>("fiscalNumber", cf.ToUpper()),
                new KeyValuePair<string, string>("userPassword", password),
            });

            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            // Each call gets its own client and handler with a one-minute timeout. A slower server
            // makes PostAsync throw a TaskCanceledException, which propagates out of Auth.
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            string err = "";
            // ConfigureAwait(false) lets the rest of the method resume off the calling context, so
            // code after this point must not touch UI elements directly.
            var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "verifyCredentials", requestContent).ConfigureAwait(false);

            if (response != null)
            {
                // The dictionary is replaced on every reply, even a failed one, so fields from an
                // earlier login never survive a new attempt.
                ClassGlobal.Default.responseAuth = new Dictionary<string, string>();
                // PostAsync buffers the body by default, so Result only returns text that has
                // already been received.
                string contentResponse = response.Content.ReadAsStringAsync().Result;

                dynamic data = JObject.Parse(contentResponse);


                err = data.errore.ToString();

                // Only an empty errore leads to storing the account fields; any other text is
                // returned as the failure message.
                if (err.Equals(""))
                {
                    string tipoAccount = (string)data.type;
                    string companyName = (string)data.companyName;
                    string name = (string)data.name;
                    string familyName = (string)data.familyName;

                    // secretKey is stored only if reading and adding it succeed. An exception here
                    // is swallowed, and the four remaining fields are still added.
                    try
                    {
                        string secretKey = (string)data.secretKey;
                        ClassGlobal.Default.responseAuth.Add("secretKey", secretKey);
                    }
                    catch (Exception exc)
                    { }
                    // These keys go into a freshly created dictionary, so Add cannot hit a
                    // duplicate key.
                    ClassGlobal.Default.responseAuth.Add("tipoAccount", tipoAccount);
                    ClassGlobal.Default.responseAuth.Add("companyName", companyName);
                    ClassGlobal.Default.responseAuth.Add("name", name);
                    ClassGlobal.Default.responseAuth.Add("familyName", familyName);

                }
            }

            return err;
        }

        /// <summary>
        /// Returns the raw JSON text when errore is empty and null otherwise, leaving the caller to
        /// read the token fields. ClassGlobal.Default.user and password must be set before the
        /// call.
        /// </summary>
        public async static Task<object> GenerateToken()
        {
            var requestContent = new FormUrlEncodedContent(new[]
           {
                new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                new KeyValuePair<string, string>("fiscalNumber", ClassGlobal.Default.user),
                new KeyValuePair<string, string>("userPassword", ClassGlobal.Default.password),
                new KeyValuePair<string, string>("model", ClassDeviceInfo.GetModel()),
            });

            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            string err = "";
            var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "generateTokenByApp", requestContent).ConfigureAwait(false);
            // The password is cleared as soon as the post returns, before the reply is checked, so
            // a retry needs it set again. If PostAsync throws, this line is not reached and the
            // password stays.
            ClassGlobal.Default.password = null;

            if (response != null)
            {
                string contentResponse = response.Content.ReadAsStringAsync().Result;

                // Converting string to JObject
                dynamic data = JObject.Parse(contentResponse);

                err = data.errore.ToString();

                if (err.Equals(""))
                    return contentResponse;
            }
            return null;
        }

        /// <summary>
        /// Posts the code with the upper-cased user and the device model to verifyQRCodeString, and
        /// returns true only when errore is empty. A null user makes ToUpper throw before any
        /// request is sent.
        /// </summary>
        public async static Task<bool> CheckVerificationCode(string code)
        {
            var requestContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                new KeyValuePair<string, string>("fiscalNumber", ClassGlobal.Default.user.ToUpper()),
                new KeyValuePair<string, string>("code", code),
                new KeyValuePair<string, string>("model", ClassDeviceInfo.GetModel()),
            });

            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "verifyQRCodeString", requestContent).ConfigureAwait(false);

            if (response != null)
            {
                string contentResponse = response.Content.ReadAsStringAsync().Result;

                // Converting string to JObject
                dynamic data = JObject.Parse(contentResponse);

                string err = data.errore.ToString();

                if (err.Equals(""))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the whole parsed reply instead of a flag, so the caller decides how to read
        /// errore and any other fields. The result is null only when no response object arrives.
        /// </summary>
        public async static Task<JObject> CheckOTPCode(string code)
        {
            var requestContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                new KeyValuePair<string, string>("fiscalNumber", ClassGlobal.Default.user.ToUpper()),
                new KeyValuePair<string, string>("code", code),
            });

            JObject jsonObject = null;

            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "verifyOTPCode", requestContent).ConfigureAwait(false);

            if (response != null)
            {
                string contentResponse = response.Content.ReadAsStringAsync().Result;

                // Converting string to JObject
                jsonObject = JObject.Parse(contentResponse);
            }

            return jsonObject;
        }

        /// <summary>
        /// Posts the current user to sendOTPCode and returns true only for an empty errore. The
        /// user is sent as stored, without the ToUpper that CheckOTPCode applies.
        /// </summary>
        public async static Task<bool> SendOTPCode()
        {
            var requestContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                new KeyValuePair<string, string>("fiscalNumber", ClassGlobal.Default.user),
            });

            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "sendOTPCode", requestContent).ConfigureAwait(false);

            if (response != null)
            {
                string contentResponse = response.Content.ReadAsStringAsync().Result;

                // Converting string to JObject
                dynamic data = JObject.Parse(contentResponse);

                string err = data.errore.ToString();

                if (err.Equals(""))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the version resource with a shorter 20-second timeout. The method returns false
        /// only when the server replies with a non-empty errore. Any exception, such as a timeout,
        /// no network or a body that is not JSON, is caught and gives true.
        /// </summary>
        public async static Task<bool> VerifyVersion()
        {
            try
            {
                var requestContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("version",Properties.Resources.version),
                });

                HttpClientHandler handler = new CertificateValidationHandler();

                var httpClient = new HttpClient(handler);
                httpClient.Timeout = TimeSpan.FromSeconds(20);
                var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "verifyAppMyIxmeRio", requestContent).ConfigureAwait(false);

                if (response != null)
                {
                    string contentResponse = response.Content.ReadAsStringAsync().Result;

                    // Converting string to JObject
                    dynamic data = JObject.Parse(contentResponse);

                    string err = data.errore.ToString();

                    if (err.Equals(""))
                        return true;
                }
            }
            catch (Exception exc)
            {
                return true;
            }
            return false;
        }

        public async static Task<string[]> VerifyMessages()
        {
            // Slot 0 receives mess and slot 1 receives tipo.
            string[] ar = new string[2];
            try
            {
                // The fiscal number is sent empty, so this query does not depend on who is logged
                // in.
                var requestContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("fiscalNumber", ""),
                });

                HttpClientHandler handler = new CertificateValidationHandler();

                var httpClient = new HttpClient(handler);
                httpClient.Timeout = TimeSpan.FromMinutes(1);
                string mess = "";
                string tipo = "";
                var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "verifyMessages", requestContent).ConfigureAwait(false);

                if (response != null)
                {
                    string contentResponse = response.Content.ReadAsStringAsync().Result;

                    // Converting string to JObject
                    dynamic data = JObject.Parse(contentResponse);
                    
                    mess = data.mess.ToString();
                    ar[0] = mess;

                    tipo = data.tipo.ToString();
                    ar[1] = tipo;

                    return ar;
                }
            }
            catch (Exception exc)
            { }

            // On any failure the result is ["", null]. Only slot 0 is reset, and slot 1 keeps the
            // array's default null.
            ar[0] = "";
            return ar;
        }

        /// <summary>
        /// Returns [name, familyName] for the given fiscal number. A failure gives ["", null], in
        /// the same way as VerifyMessages.
        /// </summary>
        public async static Task<string[]> GetNameUser(string username)
        {
            string[] ar = new string[2];
            try
            {
                var requestContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                    new KeyValuePair<string, string>("fiscalNumber", username),
                });

                HttpClientHandler handler = new CertificateValidationHandler();

                var httpClient = new HttpClient(handler);
                httpClient.Timeout = TimeSpan.FromMinutes(1);
                string name = "";
                string familyName = "";
                var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "getname", requestContent).ConfigureAwait(false);

                if (response != null)
                {
                    string contentResponse = response.Content.ReadAsStringAsync().Result;

                    // Converting string to JObject
                    dynamic data = JObject.Parse(contentResponse);

                    name = data.name.ToString();
                    ar[0] = name;

                    familyName = data.familyName.ToString();
                    ar[1] = familyName;

                    return ar;
                }
            }
            catch (Exception exc)
            { }

            ar[0] = "";
            return ar;
        }

        /// <summary>
        /// Returns the errore text for the given serial under the current user ID. Any exception
        /// also yields "", the same value as an empty errore, so the result cannot tell the two
        /// cases apart.
        /// </summary>
        public async static Task<string> CheckToken(string serial)
        {
            try
            {
                var requestContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                    new KeyValuePair<string, string>("fiscalNumber", ClassProfile.GetUserID()),
                    new KeyValuePair<string, string>("serial", serial),
                });

                HttpClientHandler handler = new CertificateValidationHandler();

                var httpClient = new HttpClient(handler);
                httpClient.Timeout = TimeSpan.FromMinutes(1);
                string err = "";
                var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "checkTokenByApp", requestContent).ConfigureAwait(false);

                if (response != null)
                {
                    string contentResponse = response.Content.ReadAsStringAsync().Result;

                    // Converting string to JObject
                    dynamic data = JObject.Parse(contentResponse);

                    err = data.errore.ToString();

                    return err;
                }
            }
            catch (Exception exc)
            { }

            return "";
        }

        /// <summary>
        /// A body that parses as a JSON object is treated as an error reply and gives null. A body
        /// that JObject.Parse rejects, such as a JSON array, is returned as raw text.
        /// </summary>
        public async static Task<object> Favorites()
        {
            try
            {
                var requestContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                    new KeyValuePair<string, string>("fiscalNumber", ClassProfile.GetUserID()),
                });

                HttpClientHandler handler = new CertificateValidationHandler();

                var httpClient = new HttpClient(handler);
                httpClient.Timeout = TimeSpan.FromMinutes(1);
                var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "favorites", requestContent).ConfigureAwait(false);

                if (response != null)
                {
                    string contentResponse = response.Content.ReadAsStringAsync().Result;

                    try
                    {
                        // Converting string to JObject
                        dynamic data = JObject.Parse(contentResponse);

                        // Reading errore sits inside the inner try, so an object without that
                        // field also ends in the catch and is returned as raw text.
                        string err = data.errore.ToString();

                        // Example: {"errore":"x"} reaches this line and yields null, while
                        // [{"id":1}] throws in Parse and is returned unchanged.
                        return null;
                    }
                    catch (Exception exc)
                    {
                        if (contentResponse != null)
                            return contentResponse;
                    }
                }
            }
            catch (Exception exc)
            { }

            return null;
        }

        /// <summary>
        /// Returns the errore text for disabling the given serial. The fixed message below is used
        /// only when no response object arrives, and parse errors are not caught.
        /// </summary>
        public async static Task<string> DisableToken(string serial)
        {
            var requestContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                new KeyValuePair<string, string>("fiscalNumber", ClassProfile.GetUserID()),
                new KeyValuePair<string, string>("serial", serial),
            });

            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            string err = "";
            var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "disableTokenByApp", requestContent).ConfigureAwait(false);

            if (response != null)
            {
                string contentResponse = response.Content.ReadAsStringAsync().Result;

                // Converting string to JObject
                dynamic data = JObject.Parse(contentResponse);

                err = data.errore.ToString();

                return err;
            }
            return "Si è verificato un errore, si prega di riprovare";
        }

        /// <summary>
        /// Posts a free-text message for the current user and returns errore in the same way as
        /// DisableToken.
        /// </summary>
        public async static Task<string> Support(string message)
        {
            var requestContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                new KeyValuePair<string, string>("fiscalNumber", ClassProfile.GetUserID()),
                new KeyValuePair<string, string>("message", message),
            });

            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            string err = "";
            var response = await httpClient.PostAsync(ClassProfile.GetURL_api() + "support", requestContent).ConfigureAwait(false);

            if (response != null)
            {
                string contentResponse = response.Content.ReadAsStringAsync().Result;

                // Converting string to JObject
                dynamic data = JObject.Parse(contentResponse);

                err = data.errore.ToString();

                return err;
            }
            return "Si è verificato un errore, si prega di riprovare";
        }
    }
}
