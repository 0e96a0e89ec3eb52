/*
 * Registers the device and its push token with a separate notification base address,
 * ClassProfile.GetURL_apiNot(), and posts status updates for request identifiers. Both methods
 * send form fields with a JWT from SecurityAuth.GetAuthToken and the current user ID. Each uses a
 * new HttpClient with a one-minute timeout, and each returns the server's errore text.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace MyIxmeRio
{
    public static class ClassNotificationsAPI
    {
        /// <summary>
        /// OS, model and device id are gathered before the form is built, so each falls back as
        /// ClassDeviceInfo defines: an empty OS on other platforms, or NOTDEFINED for the id.
        /// </summary>
        public async static Task<string> RegisterForNotifications(string token)
        {
            string deviceOS = ClassDeviceInfo.GetDeviceOS();
            string model = ClassDeviceInfo.GetModel();
            string deviceIMEI = ClassDeviceInfo.GetDeviceIMEI();

            var requestContent = new FormUrlEncodedContent(new[]
           {
                new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                new KeyValuePair<string, string>("username", ClassProfile.GetUserID()),
                new KeyValuePair<string, string>("tokenPush", token),
                new KeyValuePair<string, string>("model", model),
                new KeyValuePair<string, string>("deviceOS", deviceOS),
                new KeyValuePair<string, string>("deviceIMEI", deviceIMEI),
            });

            string err = "";
            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            var response = await httpClient.PostAsync(ClassProfile.GetURL_apiNot() + "registerDevice", requestContent).ConfigureAwait(false);

            if (response != null)
            {
                string contentResponse = response.Content.ReadAsStringAsync().Result;

                // A body that is not a JSON object, or that lacks errore, gives "Errore" instead
                // of an exception. A non-empty result therefore covers both server errors and
                // parse failures.
                try
                {
                    // Converting string to JObject
                    dynamic data = JObject.Parse(contentResponse);
                    err = data.errore.ToString();
                }
                catch (Exception exc)
                {
                    err = "Errore";
                }
            }
            return err;
        }

        /// <summary>
        /// Posts a status for a request id together with the request token, a value and the
        /// timestamp from ClassProfile. Unlike RegisterForNotifications, parse failures here are
        /// not caught and propagate to the caller.
        /// </summary>
        public async static Task<string> LogNotifications(string status, string id_request, string token_Request, string value)
        {
            string deviceIMEI = ClassDeviceInfo.GetDeviceIMEI();

            var requestContent = new FormUrlEncodedContent(new[]
           {
                new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                new KeyValuePair<string, string>("username", ClassProfile.GetUserID()),
                new KeyValuePair<string, string>("status", status),
                new KeyValuePair<string, string>("id_request", id_request),
                new KeyValuePair<string, string>("date", ClassProfile.GetTimestamp()),
                new KeyValuePair<string, string>("deviceIMEI", deviceIMEI),
                new KeyValuePair<string, string>("token", token_Request),
                new KeyValuePair<string, string>("value", value),
            });

            string err = "";
            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            var response = await httpClient.PostAsync(ClassProfile.GetURL_apiNot() + "setRequestStatus", requestContent).ConfigureAwait(false);

            if (response != null)
            {
                string contentResponse = response.Content.ReadAsStringAsync().Result;

                // Converting string to JObject
                dynamic data = JObject.Parse(contentResponse);

                err = data.errore.ToString();
            }
            return err;
        }

    }
}
