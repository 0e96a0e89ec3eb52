// The server calls the pages make through one helper: APIClass's methods, and the user's request list.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace MyIxmeRio
{
    public class HttpClientHelper
    {
        public async Task<string> GetFavoritesAsync() => (string)await APIClass.Favorites();

        public Task<string> UnregisterDeviceAsync(string serial) => APIClass.DisableToken(serial);

        public async Task<string> PostGouvernanceApiToken() => (string)await APIClass.GenerateToken();

        /// <summary>The user's pending requests as a JSON array; null when the server answers an error.</summary>
        public async Task<string> GetRequestsAsync()
        {
            var requestContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("authToken", SecurityAuth.GetAuthToken()),
                new KeyValuePair<string, string>("username", ClassProfile.GetUserID()),
            });

            HttpClientHandler handler = new CertificateValidationHandler();

            var httpClient = new HttpClient(handler);
            httpClient.Timeout = TimeSpan.FromMinutes(1);
            var response = await httpClient.PostAsync(ClassProfile.GetURL_apiNot() + "getRequests", requestContent).ConfigureAwait(false);

            string contentResponse = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return JToken.Parse(contentResponse) is JArray ? contentResponse : null;
        }
    }
}
