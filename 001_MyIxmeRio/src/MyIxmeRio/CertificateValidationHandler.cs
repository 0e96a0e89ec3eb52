/*
 * An HTTP handler that pins server certificates by public key. Construction reads two embedded key
 * text resources and installs a validation callback that accepts a certificate only when its
 * public key string matches either one. The callback's chain and policy-error arguments are not
 * passed on, so the key match alone decides. SendAsync forwards requests unchanged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace MyIxmeRio
{
    public class CertificateValidationHandler : HttpClientHandler
    {
        private string YourPublicKey = "";

        private string YourPublicKeyOld = "";


        public CertificateValidationHandler()
        {
            var assembly = typeof(CertificateValidationHandler).GetTypeInfo().Assembly;
            // If this resource is absent the stream is null and the StreamReader constructor
            // throws, so construction fails.
            var stream = assembly.GetManifestResourceStream("MyIxmeRio.Publickey.txt");
            using (var reader = new System.IO.StreamReader(stream))
            {
               YourPublicKey  = reader.ReadToEnd();
            }
            stream = null;
            stream = assembly.GetManifestResourceStream("MyIxmeRio.Publickey_old.txt");
            using (var reader = new System.IO.StreamReader(stream))
            {
                YourPublicKeyOld = reader.ReadToEnd();
            }

            ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) =>
            {
                var response = ValidateServerCertificate(
                    sender,
                    cert);
                return response;
            };
        }

        private bool ValidateServerCertificate(
            object sender,
            X509Certificate certificate)
        {


            try {
                Console.WriteLine("YourPublicKey: " + YourPublicKey);
                Console.WriteLine("YourPublicKeyOld: " + YourPublicKeyOld);
                Console.WriteLine("validate: " + certificate?.GetPublicKeyString());
                // Stored text "ab cd" becomes "ABCD" before the exact string comparison, and a
                // null certificate compares as null, giving false.
                return YourPublicKey.Replace(" ", "").ToUpper(CultureInfo.InvariantCulture)== certificate?.GetPublicKeyString() ||
                    YourPublicKeyOld.Replace(" ", "").ToUpper(CultureInfo.InvariantCulture) == certificate?.GetPublicKeyString();
            }
            catch (Exception e) {
                Console.WriteLine("ValidateServerCertificate : " + e.Message);
            }

            // Reached only after an exception in the comparison, so any error rejects the
            // certificate.
            return false;

        }

        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            var result = await base.SendAsync(
                request,
                cancellationToken);

            return result;
        }
    }
}
