// The endpoints the app posts its forms to (mobileapi/NAME and mobileapi/push/NAME): each answers the JSON its caller reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;

namespace MyIxmeRio.Server
{
    public partial class Store
    {
        const string Generic = "Si è verificato un errore, si prega di riprovare";

        // Answers one call; null for an unknown endpoint.
        public string Handle(string name, IDictionary<string, string> form)
        {
            Func<string, string> f = k => form.TryGetValue(k, out string v) ? v ?? "" : "";
            lock (this)
            {
                object answer;
                switch (name)
                {
                    case "verifyCredentials": answer = VerifyCredentials(f); break;
                    case "generateTokenByApp": answer = GenerateToken(f); break;
                    case "verifyQRCodeString": answer = VerifyQr(f); break;
                    case "sendOTPCode": answer = SendOtp(f); break;
                    case "verifyOTPCode": answer = VerifyOtp(f); break;
                    case "verifyAppMyIxmeRio": answer = VerifyApp(f); break;
                    case "verifyMessages": answer = new Dictionary<string, string> { { "mess", State.Message }, { "tipo", State.MessageType }, { "errore", "" } }; break;
                    case "getname": answer = GetName(f); break;
                    case "checkTokenByApp": answer = CheckToken(f); break;
                    case "favorites": answer = Favorites(f); break;
                    case "disableTokenByApp": answer = DisableToken(f); break;
                    case "support": answer = Support(f); break;
                    case "push/registerDevice": answer = RegisterDevice(f); break;
                    case "push/setRequestStatus": answer = SetRequestStatus(f); break;
                    case "push/getRequests": answer = GetRequests(f); break;
                    default: return null;
                }
                string json = answer as string ?? JsonSerializer.Serialize(answer, Json);
                string err = answer is Dictionary<string, string> d && d.TryGetValue("errore", out string e) ? e : "";
                Log("> " + name + " " + (f("fiscalNumber") + f("username")) + ": " + (err == "" ? "ok" : err));
                return json;
            }
        }

        static Dictionary<string, string> Err(string message, params string[] emptyFields)
        {
            var d = emptyFields.ToDictionary(k => k, k => "");
            d["errore"] = message;
            return d;
        }

        static Dictionary<string, string> Ok(params string[] pairs)
        {
            var d = new Dictionary<string, string> { { "errore", "" } };
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                d[pairs[i]] = pairs[i + 1];
            return d;
        }

        // The user named by the form, after checking its authToken; error is "" on success.
        User Authorized(Func<string, string> f, string userField, out string error)
        {
            User u = FindUser(f(userField));
            if (u == null)
            {
                error = "Utente non riconosciuto";
                return null;
            }
            error = CheckAuthToken(f("authToken"), StateOf(u).SecretKey, DateTime.UtcNow);
            return error == "" ? u : null;
        }

        object VerifyCredentials(Func<string, string> f)
        {
            User u = FindUser(f("fiscalNumber"));
            if (u == null || u.password != f("userPassword"))
                return Err("Codice fiscale o password errati");
            UserState s = StateOf(u);
            s.SecretKey = Random32(20);
            s.Activated = false;
            Save();
            return Ok("type", u.type, "companyName", u.companyName ?? "", "name", u.name, "familyName", u.familyName, "secretKey", s.SecretKey);
        }

        object VerifyQr(Func<string, string> f)
        {
            User u = Authorized(f, "fiscalNumber", out string err);
            if (u == null)
                return Err(err);
            UserState s = StateOf(u);
            if (s.Qr == null || s.Qr != f("code").Trim())
                return Err("Codice QR non valido");
            s.Qr = null;
            s.Activated = true;
            s.Model = f("model");
            Save();
            return Ok();
        }

        object SendOtp(Func<string, string> f)
        {
            User u = Authorized(f, "fiscalNumber", out string err);
            if (u == null)
                return Err(err);
            UserState s = StateOf(u);
            s.Sms = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
            s.SmsTime = DateTime.UtcNow;
            Save();
            Log("SMS a " + u.name + " " + u.familyName + " (" + u.fiscalNumber + "): MyIxmeRio, il tuo codice di attivazione è " + s.Sms);
            return Ok();
        }

        object VerifyOtp(Func<string, string> f)
        {
            User u = Authorized(f, "fiscalNumber", out string err);
            if (u == null)
                return Err(err);
            UserState s = StateOf(u);
            if (s.Sms == null || (DateTime.UtcNow - s.SmsTime).TotalMinutes > 5)
                return Err("Codice scaduto, richiedine uno nuovo");
            if (s.Sms != f("code").Trim())
                return Err("Codice non valido");
            s.Sms = null;
            s.Activated = true;
            Save();
            return Ok();
        }

        object GenerateToken(Func<string, string> f)
        {
            User u = Authorized(f, "fiscalNumber", out string err);
            if (u == null)
                return Err(err);
            if (u.password != f("userPassword"))
                return Err("Codice fiscale o password errati");
            UserState s = StateOf(u);
            if (!s.Activated)
                return Err("Dispositivo non attivato: verifica prima il codice QR o il codice SMS");
            s.Activated = false;
            s.OtpSecret = Random32(20);
            s.Serial = "MXR" + RandomNumberGenerator.GetInt32(0, 100000000).ToString("D8");
            s.TokenEnabled = true;
            s.Model = f("model") != "" ? f("model") : s.Model;
            Save();
            Log("Token " + s.Serial + " attivato per " + u.fiscalNumber + (s.Model == "" ? "" : " su " + s.Model));
            return Ok("data_protocollo_ws", s.OtpSecret, "porta_ws", s.Serial);
        }

        object VerifyApp(Func<string, string> f)
        {
            // The app sends Resources.version, "APPVERSION;BUILD" (e.g. "1.0.0.0;1.0.0.0"): its first part is compared.
            if (!Version.TryParse(f("version").Split(';')[0].Trim(), out Version v))
                return Err("Versione dell'app non riconosciuta");
            if (v < Version.Parse(MinVersion))
                return Err("Questa versione dell'app non è più supportata: aggiorna MyIxmeRio alla versione " + MinVersion + " o successiva");
            return Ok();
        }

        object GetName(Func<string, string> f)
        {
            User u = Authorized(f, "fiscalNumber", out string err);
            return u == null ? Err(err, "name", "familyName") : Ok("name", u.name, "familyName", u.familyName);
        }

        object CheckToken(Func<string, string> f)
        {
            User u = Authorized(f, "fiscalNumber", out string err);
            if (u == null)
                return Err(err);
            UserState s = StateOf(u);
            return s.TokenEnabled && s.Serial == f("serial") ? Ok() : Err("Il token di questo dispositivo non è più attivo");
        }

        object Favorites(Func<string, string> f)
        {
            User u = Authorized(f, "fiscalNumber", out string err);
            return u == null ? Err(err) : Services;
        }

        object DisableToken(Func<string, string> f)
        {
            User u = Authorized(f, "fiscalNumber", out string err);
            if (u == null)
                return Err(err);
            UserState s = StateOf(u);
            if (!s.TokenEnabled || s.Serial != f("serial"))
                return Err("Token non trovato o già disattivato");
            s.TokenEnabled = false;
            s.OtpSecret = null;
            State.Devices.RemoveAll(d => d.User == u.fiscalNumber);
            Save();
            Log("Token " + s.Serial + " disattivato per " + u.fiscalNumber);
            return Ok();
        }

        object Support(Func<string, string> f)
        {
            User u = Authorized(f, "fiscalNumber", out string err);
            if (u == null)
                return Err(err);
            if (f("message").Trim() == "")
                return Err("Il messaggio è vuoto");
            State.Support.Add(new SupportMessage { User = u.fiscalNumber, Message = f("message"), Date = DateTime.UtcNow });
            Save();
            Log("Assistenza, messaggio da " + u.fiscalNumber + ": " + f("message"));
            return Ok();
        }

        object RegisterDevice(Func<string, string> f)
        {
            User u = Authorized(f, "username", out string err);
            if (u == null)
                return Err(err);
            if (f("tokenPush") == "")
                return Err("Token push mancante");
            State.Devices.RemoveAll(d => d.User == u.fiscalNumber && (d.DeviceIMEI == f("deviceIMEI") || d.TokenPush == f("tokenPush")));
            State.Devices.Add(new Device { User = u.fiscalNumber, TokenPush = f("tokenPush"), Model = f("model"), DeviceOS = f("deviceOS"), DeviceIMEI = f("deviceIMEI"), Date = DateTime.UtcNow });
            Save();
            return Ok();
        }

        object SetRequestStatus(Func<string, string> f)
        {
            User u = Authorized(f, "username", out string err);
            if (u == null)
                return Err(err);
            if (!State.Devices.Any(d => d.User == u.fiscalNumber && d.TokenPush == f("token")))
                return Err("Dispositivo non registrato per le notifiche");
            Request r = State.Requests.FirstOrDefault(x => x.Id == f("id_request") && x.User == u.fiscalNumber);
            if (r == null)
                return Err("Richiesta inesistente");
            if (r.Status != "")
                return Err("Richiesta già gestita");
            if (f("status") == "")
                return Err("Stato mancante");
            r.Status = f("status");
            r.Value = f("value");
            r.DeviceIMEI = f("deviceIMEI");
            r.AnsweredAt = f("date");
            Save();
            Log("Richiesta " + r.Id + " di " + u.fiscalNumber + ": " + r.Status + (r.Value == "" ? "" : " (valore " + r.Value + ")"));
            return Ok();
        }

        object GetRequests(Func<string, string> f)
        {
            User u = Authorized(f, "username", out string err);
            if (u == null)
                return Err(err);
            return State.Requests.Where(r => r.User == u.fiscalNumber && r.Status == "").Select(r => new Dictionary<string, string>
            {
                { "numero", r.Id }, { "servizio", r.Service }, { "descrizione", r.Description },
                { "data", r.Date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) },
                { "colore", r.Kind == "myixmeriominor" ? "#E67E22" : "#2E86C1" }, { "tipo", r.Kind }, { "account", r.User }
            }).ToList();
        }
    }
}
