// One account's stored record (kept as JSON in the secure store under the user's name).
using Newtonsoft.Json;

namespace MyIxmeRio
{
    public class Credentials
    {
        public string user, secureCode, personalCode, secretOtp, serialOtp, touchID, dataCambioCodice, tipoAccount,
            companyName, name, familyName, color, secretKey, imgType;

        /// <summary>The OTP secret under another name.</summary>
        [JsonIgnore]
        public string OtpSecret { get => secretOtp; set => secretOtp = value; }

        /// <summary>The OTP serial under another name.</summary>
        [JsonIgnore]
        public string OtpSerial { get => serialOtp; set => serialOtp = value; }
    }
}
