// The server stand-in's data: users, kept state (saved to state.json), the TOTP and JWT checks and the console actions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MyIxmeRio.Server
{
    public class User
    {
        public string fiscalNumber { get; set; }
        public string password { get; set; }
        public string name { get; set; }
        public string familyName { get; set; }
        public string type { get; set; }
        public string companyName { get; set; }
    }

    public class UserData
    {
        public string minVersion { get; set; }
        public List<User> users { get; set; } = new List<User>();
    }

    public class UserState
    {
        public string SecretKey { get; set; }
        public string OtpSecret { get; set; }
        public string Serial { get; set; }
        public bool TokenEnabled { get; set; }
        public string Model { get; set; }
        public string Qr { get; set; }
        public string Sms { get; set; }
        public DateTime SmsTime { get; set; }
        public bool Activated { get; set; }
    }

    public class Device
    {
        public string User { get; set; }
        public string TokenPush { get; set; }
        public string Model { get; set; }
        public string DeviceOS { get; set; }
        public string DeviceIMEI { get; set; }
        public DateTime Date { get; set; }
    }

    public class Request
    {
        public string Id { get; set; }
        public string User { get; set; }
        public string Kind { get; set; }
        public string Service { get; set; }
        public string Description { get; set; }
        public DateTime Date { get; set; }
        public string Status { get; set; } = "";
        public string Value { get; set; }
        public string DeviceIMEI { get; set; }
        public string AnsweredAt { get; set; }
    }

    public class SupportMessage
    {
        public string User { get; set; }
        public string Message { get; set; }
        public DateTime Date { get; set; }
    }

    public class StateData
    {
        public Dictionary<string, UserState> Users { get; set; } = new Dictionary<string, UserState>();
        public List<Device> Devices { get; set; } = new List<Device>();
        public List<Request> Requests { get; set; } = new List<Request>();
        public List<SupportMessage> Support { get; set; } = new List<SupportMessage>();
        public string Message { get; set; } = "";
        public string MessageType { get; set; } = "";
        public string MinVersion { get; set; }
        public int NextRequest { get; set; } = 1;
    }

    public partial class Store
    {
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        public readonly string DataDir;
        public readonly UserData Users;
        public readonly string Services;
        public readonly StateData State;
        public Action<string> Log = Console.WriteLine;
        readonly string statePath;

        public Store(string dataDir)
        {
            DataDir = dataDir;
            Directory.CreateDirectory(dataDir);
            string own = Path.Combine(dataDir, "users.json");
            Users = JsonSerializer.Deserialize<UserData>(File.Exists(own) ? File.ReadAllText(own) : Encoding.UTF8.GetString(Resource("users.json")));
            Services = Encoding.UTF8.GetString(Resource("services.json"));
            statePath = Path.Combine(dataDir, "state.json");
            State = File.Exists(statePath) ? JsonSerializer.Deserialize<StateData>(File.ReadAllText(statePath)) : new StateData();
        }

        public static byte[] Resource(string name)
        {
            using (var s = typeof(Store).Assembly.GetManifestResourceStream(name))
            using (var m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        public void Save()
        {
            File.WriteAllText(statePath, JsonSerializer.Serialize(State, Json));
        }

        public User FindUser(string fiscalNumber)
        {
            return Users.users.FirstOrDefault(u => u.fiscalNumber.Equals((fiscalNumber ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public UserState StateOf(User u)
        {
            if (!State.Users.TryGetValue(u.fiscalNumber, out UserState s))
                State.Users[u.fiscalNumber] = s = new UserState();
            return s;
        }

        public string MinVersion => State.MinVersion ?? Users.minVersion ?? "0.0";

        // RFC 4648 Base32, no padding.
        const string B32 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        public static string ToBase32(byte[] data)
        {
            var sb = new StringBuilder();
            int buffer = 0, bits = 0;
            foreach (byte b in data)
            {
                buffer = (buffer << 8) | b;
                bits += 8;
                while (bits >= 5)
                {
                    sb.Append(B32[(buffer >> (bits - 5)) & 31]);
                    bits -= 5;
                }
            }
            if (bits > 0)
                sb.Append(B32[(buffer << (5 - bits)) & 31]);
            return sb.ToString();
        }

        public static byte[] FromBase32(string text)
        {
            var bytes = new List<byte>();
            int buffer = 0, bits = 0;
            foreach (char c in text.TrimEnd('=').ToUpperInvariant())
            {
                int v = B32.IndexOf(c);
                if (v < 0)
                    throw new FormatException("Base32");
                buffer = (buffer << 5) | v;
                bits += 5;
                if (bits >= 8)
                {
                    bytes.Add((byte)(buffer >> (bits - 8)));
                    bits -= 8;
                }
            }
            return bytes.ToArray();
        }

        // The app's OneTimeClass: HMAC-SHA1 over the big-endian minute counter, dynamic truncation, 6 digits.
        public static string ComputeOtp(string base32Secret, DateTime utc, int stepOffset = 0)
        {
            long seconds = Convert.ToInt64(Math.Round((utc - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds));
            byte[] counter = BitConverter.GetBytes(seconds / 60 + stepOffset);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(counter);
            byte[] h = new HMACSHA1(FromBase32(base32Secret)).ComputeHash(counter);
            int o = h[h.Length - 1] & 0xf;
            int code = ((h[o] & 0x7f) << 24 | h[o + 1] << 16 | h[o + 2] << 8 | h[o + 3]) % 1000000;
            return code.ToString("D6");
        }

        static string Base64Url(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        static byte[] FromBase64Url(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='));
        }

        // Checks the app's HS256 authToken: signature with the user's secret key and a "str" UTC time within 5 minutes. Returns "" or the error.
        public static string CheckAuthToken(string token, string key, DateTime utcNow)
        {
            string[] p = (token ?? "").Split('.');
            if (p.Length != 3 || string.IsNullOrEmpty(key))
                return "Token di autenticazione non valido";
            try
            {
                byte[] sig = new HMACSHA256(Encoding.UTF8.GetBytes(key)).ComputeHash(Encoding.UTF8.GetBytes(p[0] + "." + p[1]));
                if (!CryptographicOperations.FixedTimeEquals(sig, FromBase64Url(p[2])))
                    return "Token di autenticazione non valido";
                using (var doc = JsonDocument.Parse(FromBase64Url(p[1])))
                {
                    DateTime t = DateTime.ParseExact(doc.RootElement.GetProperty("str").GetString(), "dd/MM/yyyy H:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                    if (Math.Abs((utcNow - t).TotalMinutes) > 5)
                        return "Token di autenticazione scaduto";
                }
                return "";
            }
            catch (Exception)
            {
                return "Token di autenticazione non valido";
            }
        }

        static string Random32(int bytes)
        {
            return ToBase32(RandomNumberGenerator.GetBytes(bytes));
        }

        // Console actions.
        public string Qr(string user)
        {
            lock (this)
            {
                User u = FindUser(user);
                if (u == null)
                    return null;
                string qr = "MYIXMERIO-" + Random32(15);
                StateOf(u).Qr = qr;
                Save();
                return qr;
            }
        }

        public string Otp(string user)
        {
            lock (this)
            {
                User u = FindUser(user);
                UserState s = u == null ? null : StateOf(u);
                return s == null || !s.TokenEnabled || s.OtpSecret == null ? null : ComputeOtp(s.OtpSecret, DateTime.UtcNow);
            }
        }

        // The web site's check of a typed one-time code (one minute either side).
        public bool Check(string user, string code)
        {
            lock (this)
            {
                User u = FindUser(user);
                UserState s = u == null ? null : StateOf(u);
                if (s == null || !s.TokenEnabled || s.OtpSecret == null)
                    return false;
                DateTime now = DateTime.UtcNow;
                return new[] { 0, -1, 1 }.Any(d => ComputeOtp(s.OtpSecret, now, d) == (code ?? "").Trim());
            }
        }

        // Creates a request to approve; returns the push message data (key myixmerioauth, or myixmeriominor when minor).
        public Dictionary<string, string> CreateRequest(string user, string service, string description, bool minor = false)
        {
            lock (this)
            {
                User u = FindUser(user);
                if (u == null)
                    return null;
                var r = new Request { Id = State.NextRequest++.ToString(), User = u.fiscalNumber, Kind = minor ? "myixmeriominor" : "myixmerioauth", Service = service, Description = description, Date = DateTime.UtcNow };
                State.Requests.Add(r);
                Save();
                return new Dictionary<string, string>
                {
                    { r.Kind, r.Id }, { "account", r.User }, { "id_request", r.Id }, { "servizio", r.Service },
                    { "descrizione", r.Description }, { "data", r.Date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) },
                    { "body", r.Service + ": " + r.Description }
                };
            }
        }

        public Dictionary<string, string> Info(string text)
        {
            return new Dictionary<string, string> { { "myixmerioinfo", text }, { "body", text } };
        }

        public void SetMessage(string text, string tipo = "successo")
        {
            lock (this)
            {
                State.Message = text ?? "";
                State.MessageType = State.Message == "" ? "" : tipo;
                Save();
            }
        }

        public void SetMinVersion(string version)
        {
            Version.Parse(version);
            lock (this)
            {
                State.MinVersion = version;
                Save();
            }
        }

        public string ListUsers()
        {
            lock (this)
            {
                var sb = new StringBuilder();
                foreach (User u in Users.users)
                {
                    UserState s = StateOf(u);
                    sb.AppendLine(u.fiscalNumber + "  " + u.password + "  " + u.name + " " + u.familyName + "  " + u.type + (u.companyName == "" ? "" : " (" + u.companyName + ")")
                        + "  token: " + (s.TokenEnabled ? s.Serial : "-") + "  dispositivi: " + State.Devices.Count(d => d.User == u.fiscalNumber)
                        + "  richieste in attesa: " + State.Requests.Count(r => r.User == u.fiscalNumber && r.Status == ""));
                }
                sb.Append("Versione minima: " + MinVersion + (State.Message == "" ? "" : "  Messaggio (" + State.MessageType + "): " + State.Message));
                return sb.ToString();
            }
        }
    }
}
