/*
 * Manages the app's accounts on the device. Each user's credentials are stored as JSON in
 * SecureStoreClass under the user id, an "accounts" entry lists the users and the master, and each
 * user's favorites are stored under "favorites_" plus the user id. Most readers take the current
 * user from GetUserID, which falls back to the master from the accounts entry when
 * ClassGlobal.Default.user is empty, so that entry must exist before calls made without a user.
 * FileToSecureStorage moves older encrypted files, reached through the ISaveAndLoad platform
 * service, into the secure store and then deletes them. The file-name helpers compute the next
 * numbered file for a new account. The class also assigns colors, builds timestamps and OTP codes,
 * checks unlock codes and registers for push notifications.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MyIxmeRio {
    public static class ClassProfile {
        /// <summary>
        /// The default base URL ends with a slash, so paths such as "push/" are appended directly.
        /// An environment value is returned exactly as set.
        /// </summary>
        public static string GetURL_api() {
            // MYIXMERIO_API_URL points the app at another server, such as the local stand-in.
            return Environment.GetEnvironmentVariable("MYIXMERIO_API_URL") ?? @"https://identity.example/mobileapi/";
        }
        /// <summary>
        /// With the default base this gives ".../mobileapi/push/". An environment URL without a
        /// trailing slash would be joined without one.
        /// </summary>
        public static string GetURL_apiNot() {
            return GetURL_api() + "push/";
        }
        /// <summary>
        /// The master always gets Color[0]. Any other user gets the color at their position in
        /// accountList, with positions above 4 brought down in steps of 4. Any exception returns
        /// "#355596". That includes a missing accounts entry, where IsMaster dereferences null, and
        /// an index outside the Color array.
        /// </summary>
        public static String FormatColor(String user = null) {
            user = user ?? GetUserID();
            Accounts acc = GetAccounts();
            String color = String.Empty;
            try {
                if(IsMaster(user)) {
                    color = ClassGlobal.Default.Color[0];
                }
                else { 
                    // Array.IndexOf gives -1 for a user who is not in the list. Color[-1] then
                    // throws and the catch supplies the fallback color.
                    int index = Array.IndexOf(acc.accountList, user);
                    // Worked example: index 9 becomes 5 and then 1. Index 4 stays 4, so positions
                    // 1 to 4 repeat after the first four non-master users.
                    while(index > 4) { 
                        index = index - 4;
                    }

                    color = ClassGlobal.Default.Color[index];
                }
            }
            catch (Exception e) {
                color = "#355596";
            }
            return color;
        }

        
        /// <summary>
        /// Computes the color and stores it in the user's credentials. An exception from SaveColor,
        /// such as when the user has no stored credentials, is not caught here; GetColor catches
        /// it.
        /// </summary>
        public static String SetColor(String user = null) {
            user = user ?? GetUserID();
            var colore = FormatColor(user);
            SaveColor(colore, user);
            return colore;
        }

        /// <summary>
        /// Sets isAuthenticated before any check, so it is true even when there is no connection or
        /// registration fails. The push token is read on the calling thread. Registration is queued
        /// on the main thread, and the method returns without waiting for it. Its outcome is only
        /// written to the debug log.
        /// </summary>
        public static void VerifyAuthToken() {
            ClassGlobal.Default.isAuthenticated = true;
            try {
                if(ClassDeviceInfo.VerifyConn()) {
                    string pushToken = Xamarin.Forms.DependencyService.Get<IPushNotifications>().GetToken();

                    // The task returns true as soon as the work is queued. The try/catch around it
                    // does not cover exceptions raised later inside the main-thread lambda.
                    Task<bool> task = Task.Run<bool>(() => {

                        Device.BeginInvokeOnMainThread(async () => {
                            string reg = "";
                            // Registration is attempted only when a "blockedapi" value is stored
                            // or SecurityAuth has a secret. Otherwise reg stays empty and takes
                            // the success branch below.
                            if(GetBlocked() != null || SecurityAuth.GetSecret(null) != null) {
                                System.Diagnostics.Debug.WriteLine("GetBlocked");
                                reg = await ClassNotificationsAPI.RegisterForNotifications(pushToken);
                            } else {
                                reg = "";
                                System.Diagnostics.Debug.WriteLine("no secret");
                            }

                            // An empty string from RegisterForNotifications means success. Any
                            // other text is treated as an error message.
                            if (reg.Equals("")) {
                                System.Diagnostics.Debug.WriteLine("verify OK");
                            } else {
                                System.Diagnostics.Debug.WriteLine("verify not OK: " + reg);
                            }
                        });
                        return true;
                    });
                }
            }
            catch(Exception) { }
        }
        
        /// <summary>
        /// A push counts as fresh for less than one minute after its timestamp. Received 30 seconds
        /// ago, diff is 0.5 and the result is false. Exactly 60 seconds gives 1.0 and true. A
        /// timestamp in the future gives a negative diff and false. DateTime subtraction ignores
        /// Kind, so the timestamp must hold UTC clock values, as GetTimestamp produces.
        /// </summary>
        public static bool PushExpired(String timestampNot) {
            DateTime nowTimestamp = DateTime.UtcNow; //Data attuale
            DateTime pushTimestamp = Convert.ToDateTime(timestampNot); //Timestamp notifica
            double diff = 0;
            diff = (nowTimestamp-pushTimestamp).TotalMinutes;
            System.Diagnostics.Debug.WriteLine("DIFF TIMESTAMP",diff);
            if (diff < 1.0) { //Massimo 1 minuto dalla ricezione del push
                return false;
            } else
                return true;
        }

        /// <summary>
        /// Builds an ISO-like UTC timestamp "yyyy-MM-ddTHH:mm:ss.fff" without a zone suffix, the
        /// form PushExpired can parse.
        /// </summary>
        public static string GetTimestamp() {
            string timestamp = "";

            DateTime now = DateTime.UtcNow;
            timestamp = now.Date.ToString("yyyy-MM-dd");
            // The invariant culture keeps ":" literal, since in a custom format it is replaced by
            // the culture's time separator.
            timestamp = timestamp + "T" + now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);

            return timestamp;
        }

        /// <summary>
        /// Picks the file name for a newly added account. With no accounts it returns "user.json".
        /// With one account it returns "user1.json" unless that file exists. Otherwise it takes the
        /// number of the last user file and adds one.
        /// </summary>
        public static String FormatNameFileAccount() {
            String name = "";
            int numAccount = (DependencyService.Get<ISaveAndLoad>().GetNumAccounts());

            if (numAccount == 0) {
                name = "user.json";
            }
            else if (numAccount == 1) {
                if (!(DependencyService.Get<ISaveAndLoad>().FileExists("user1.json"))) {
                    name = "user1.json"; 
                }
                else {
                    var allFiles = Array.FindAll(DependencyService.Get<ISaveAndLoad>().GetAllFiles(), f => f.StartsWith("user"));
                    // Otherwise the name follows the highest-numbered user file: the user files
                    // sorted by number ("user.json" first, "user10.json" after "user9.json"), the
                    // entry at numAccount-1 drops its first 4 characters and its last 5 (".json"),
                    // and the remaining number is incremented: "user3.json" gives "user4.json".
                    Array.Sort(allFiles, (a, b) => a.Length != b.Length ? a.Length - b.Length : String.CompareOrdinal(a, b));
                    var num = allFiles[(numAccount - 1)].Remove(0, 4);
                    num = num.Remove(num.Length - 5);
                    var numInt = Int32.Parse(num) + 1;
                    name = "user" + numInt + ".json";  
                }
            }
            else {
                // Only names starting with "user" are counted. Index numAccount-1 is the last of
                // them when exactly numAccount such files exist.
                var allFiles = Array.FindAll(DependencyService.Get<ISaveAndLoad>().GetAllFiles(), f => f.StartsWith("user"));
                Array.Sort(allFiles, (a, b) => a.Length != b.Length ? a.Length - b.Length : String.CompareOrdinal(a, b));
                // Worked example with three accounts: the sorted files are user.json, user1.json
                // and user2.json. Index 2 gives "user2.json", which is trimmed to "2", parsed and
                // incremented, giving "user3.json".
                var num = allFiles[(numAccount - 1)].Remove(0, 4);
                num = num.Remove(num.Length - 5);
                var numInt = Int32.Parse(num) + 1;
                name = "user" + numInt + ".json";
            }
            return name;
        }

        /// <summary>
        /// Mirrors FormatNameFileAccount with a "favorites" prefix. It starts from
        /// "favorites.json", then "favorites1.json", so that an account and its favorites carry the
        /// same number.
        /// </summary>
        public static string FormatNameFileFavorites() {
            int numAccount = (DependencyService.Get<ISaveAndLoad>().GetNumAccounts());
            string fileName = "";

            if (numAccount == 0) {
                fileName = "favorites.json";
            } else if (numAccount == 1) {
                if (!(DependencyService.Get<ISaveAndLoad>().FileExists("favorites1.json"))) {
                    fileName = "favorites1.json";
                } else {
                    var allFiles = Array.FindAll(DependencyService.Get<ISaveAndLoad>().GetAllFiles(), f => f.StartsWith("user"));
                    Array.Sort(allFiles, (a, b) => a.Length != b.Length ? a.Length - b.Length : String.CompareOrdinal(a, b));
                    // Same numbering as the account file, taken from the same user files.
                    var num = allFiles[(numAccount - 1)].Remove(0, 4);
                    num = num.Remove(num.Length - 5);
                    var numInt = Int32.Parse(num) + 1;
                    fileName = "favorites" + numInt + ".json";
                }
            } else {
                var allFiles = Array.FindAll(DependencyService.Get<ISaveAndLoad>().GetAllFiles(), f => f.StartsWith("user"));
                Array.Sort(allFiles, (a, b) => a.Length != b.Length ? a.Length - b.Length : String.CompareOrdinal(a, b));
                var num = allFiles[(numAccount - 1)].Remove(0, 4);
                num = num.Remove(num.Length - 5);
                var numInt = Int32.Parse(num) + 1;
                fileName = "favorites" + numInt + ".json";
            }
            return fileName;
        }
        

        /// <summary>
        /// Sets the current user that GetUserID and every default-user overload in this class read.
        /// </summary>
        public static void SetAccount(string username) {
            ClassGlobal.Default.user = username;
        }

        /// <summary>
        /// A stored color without "#" is replaced. It is computed through SetColor, with "#355596"
        /// used if that throws. Credentials are read before the check, so the user must already
        /// have a stored entry.
        /// </summary>
        public static string GetColor(string user = null) {
            user = user ?? GetUserID();
            Credentials credentials = GetCredentials(user);
            if (credentials.color.IndexOf("#") < 0) {
                try {
                    credentials.color = SetColor(user);
                } catch {
                    credentials.color = "#355596";
                }
                // Saving here also persists the fallback color, which SetColor never stored when
                // it threw.
                SaveCredentials(credentials);
            }
            return credentials.color;
        }

        /// <summary>
        /// The username is upper-cased before the platform lookup, so the match ignores the
        /// caller's casing.
        /// </summary>
        public static string GetFileNameFromUsername(string username) {
            return DependencyService.Get<ISaveAndLoad>().GetFileNameFromUsername(username.ToUpper());
        }

        /// <summary>
        /// Replaces every "user" in the name: "user3.json" gives "favorites3.json", and "user.json"
        /// gives "favorites.json".
        /// </summary>
        public static string GetFavoritesFileFromFileName(string filename) {
            string nameFavorites = filename.Replace("user", "favorites");
            return nameFavorites;
        }

        /// <summary>
        /// On any exception the message and stack trace go to the console and a single space is
        /// returned, not null.
        /// </summary>
        public static string GetFileNameDefault() {
            try {
                string name = DependencyService.Get<ISaveAndLoad>().GetFileNameDefault();
                return name;
            } catch(Exception e) {
                Console.WriteLine("GetFileNameDefault message:" + e.Message);
                Console.WriteLine("GetFileNameDefault stacktrace:" + e.StackTrace);
            }
            return " ";
        }

        public static string GetFileNameFavoritesDefault() {
            string name = DependencyService.Get<ISaveAndLoad>().GetFileNameFavoritesDefault();
            return name;
        }

        /// <summary>
        /// Reads a file's stored text through the platform service and decrypts it with the AES
        /// helper. DecifraCredenziali does the same on a string already in hand.
        /// </summary>
        public static String GetContenutoFromFile(string filename) {
            String credenziali = DependencyService.Get<ISaveAndLoad>().GetCredentialFromFileName(filename);
            return ClassSimmetricCriptography.DecryptAes(credenziali);
        }

        /// <summary>
        /// When ClassGlobal.Default.test is set, "123456" passes without reading credentials.
        /// Otherwise the code must equal the current user's stored secureCode exactly, with ordinal
        /// and case-sensitive comparison. Missing credentials give false.
        /// </summary>
        public static bool VerifySecureCode(string secureCode) {
            if(ClassGlobal.Default.test && secureCode.Equals("123456")) {
                return true;
            }

            Credentials credentials = ClassProfile.GetCredentials();

            if(credentials == null)
                return false;

            if(secureCode.Equals(credentials.secureCode)) {
                return true;
            } else
                return false;
        }

        /// <summary>
        /// Same rules as VerifySecureCode, applied to the stored personalCode.
        /// </summary>
        public static bool VerifyPersonalCode(string personalCode) {
            if(ClassGlobal.Default.test && personalCode.Equals("123456")) {
                return true;
            }

            Credentials credentials = ClassProfile.GetCredentials();

            if(credentials == null)
                return false;

            if(personalCode.Equals(credentials.personalCode)) {
                return true;
            } else
                return false;
        }

        /// <summary>
        /// True for one or more ASCII digits and false for "" or "12a". In .NET, "$" also matches
        /// before a final newline, so "123\n" passes.
        /// </summary>
        public static bool Numeric(string compare) {
            System.Text.RegularExpressions.Regex IsNumeric = new System.Text.RegularExpressions.Regex("^[0-9]+$");
            if(IsNumeric.IsMatch(compare)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fractional days since the last code change. The stored date parses as midnight, so at
        /// noon on the following day the result is 1.5.
        /// </summary>
        public static double DifferenzaDate() {
            DateTime dataAttuale = DateTime.UtcNow;
            DateTime dataCambioCodice = ClassProfile.GetDataCambioCodice();
            TimeSpan differenza = dataAttuale - dataCambioCodice;

            return differenza.TotalDays;
        }

        /// <summary>
        /// ParseExact throws if the stored date is missing or not in exactly this form. A null
        /// credentials entry also throws.
        /// </summary>
        public static DateTime GetDataCambioCodice() {
            Credentials credentials = ClassProfile.GetCredentials();
            // The stored date is written as "dd/MM/yyyy" by CambioCodiceSblocco.
            return DateTime.ParseExact(credentials.dataCambioCodice, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns an Italian error message or "" on success. The current code is checked first,
        /// and then the new code must differ from it. Only then are the date and code updated and
        /// saved. The new code's format is not checked here.
        /// </summary>
        public static string CambioCodiceSblocco(string secureCode, string newSecureCode) {
            Credentials Credentials = ClassProfile.GetCredentials();

            if(!Credentials.secureCode.Equals(secureCode)) {
                return "Il codice attuale non è corretto!";
            }

            if(Credentials.secureCode.Equals(newSecureCode)) {
                return "Il nuovo codice deve essere diverso da quello attuale!";
            }

            // The invariant culture keeps "/" as a literal slash, so the value matches the
            // ParseExact format in GetDataCambioCodice.
            Credentials.dataCambioCodice = DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            Credentials.secureCode = newSecureCode;

            ClassProfile.SaveCredentials(Credentials);
            return "";
        }

        /// <summary>
        /// Runs only while no "accounts" entry exists. It decrypts every "user*" file along with
        /// its matching favorites file, rebuilds each Credentials, and stores them in the secure
        /// store. The user from "user.json" becomes master. It then writes the accounts list and
        /// deletes the old files. The number of user files must equal ContaAccount; otherwise an
        /// index or null error ends the attempt inside the catch.
        /// </summary>
        public static void FileToSecureStorage() {
            if(!ClassProfile.HasAccount()) {
                try {
                    int num = ClassProfile.ContaAccount();
                    

                    if(num > 0) {
                        var elements = ClassProfile.TuttiGliAccount();
                        string[][] cred = new string[num][];
                        int i = 0;
                        // The sort sets the order in which users enter accountList. FormatColor
                        // derives colors from those positions.
                        Array.Sort(elements);

                        foreach(var file in elements) {
                            if(file.StartsWith("user")) {
                                // Each row holds the decrypted user JSON, the file name, and the
                                // decrypted favorites, which stay null when there is no favorites
                                // file.
                                cred[i] = new string[3];
                                string userCred = ClassProfile.GetContenutoFromFile(file);
                                cred[i][0] = userCred;
                                cred[i][1] = file;

                                string numFile = "";
                                if(file.Equals("user.json"))
                                    numFile = "";
                                else
                                    numFile = file.Substring(4, file.IndexOf(".") - 4);

                                var fileFav = Array.Find(elements, o => o.Equals("favorites" + numFile + ".json"));
                                if(!String.IsNullOrEmpty(fileFav)) {
                                    cred[i][2] = ClassProfile.GetContenutoFromFile(fileFav);
                                }

                                i++;
                                    
                            }
                        }

                        Accounts accounts = new Accounts();
                        accounts.size = 0;
                        accounts.accountList = new string[num];
                        i = 0;

                        for(; i < cred.Length; i++) {
                            Credentials credAccount = new Credentials();

                            var json = Newtonsoft.Json.Linq.JObject.Parse(cred[i][0]);
                            credAccount.user = (string)json["user"];
                            if(json.ContainsKey("personalCode")) {
                                credAccount.personalCode = (string)json["personalCode"];
                            }
                            if(json.ContainsKey("color")) {
                                credAccount.color = (string)json["color"];
                            }
                            // The secret key is not part of the file. It is read from the secure
                            // store entry "secretKey_" plus the user.
                            credAccount.secretKey = SecureStoreClass.Get("secretKey_" + credAccount.user);
                            credAccount.secretOtp = (string)json["secret"];
                            credAccount.serialOtp = (string)json["serial"];
                            credAccount.touchID = (string)json["touchID"];
                            credAccount.secureCode = (string)json["secureCode"];
                            if(json.ContainsKey("tipoAccount")) {
                                // A missing or empty tipoAccount becomes "IDENTITY".
                                credAccount.tipoAccount = ((string)json["tipoAccount"] != "") ? (string)json["tipoAccount"] :("IDENTITY");
                            } else {
                                credAccount.tipoAccount = "IDENTITY";
                            }

                            if(json.ContainsKey("companyName")) {
                                credAccount.companyName = (string)json["companyName"];
                            }
                            if(json.ContainsKey("name")) {
                                credAccount.name = (string)json["name"];
                            }
                            if(json.ContainsKey("familyName")) {
                                credAccount.familyName = (string)json["familyName"];
                            }


                            // Keys read without ContainsKey, such as this one, come back null when
                            // absent instead of throwing.
                            credAccount.dataCambioCodice = (string)json["dataCambioCodice"];


                            accounts.size = accounts.size + 1;
                            if(cred[i][1] == "user.json") {
                                accounts.master = credAccount.user;
                            }

                            accounts.accountList[i] = credAccount.user;

                            if(!String.IsNullOrEmpty(cred[i][2])) { // salvataggio preferiti
                                // Favorites are stored under the user id taken from the parsed
                                // JSON, before the credentials themselves.
                                ClassProfile.SalvaPreferiti(cred[i][2], credAccount.user);
                            }
                            ClassProfile.SaveCredentials(credAccount);
                        }
                        // The accounts entry is saved only once every account parsed. Any exception
                        // skips it and the deletion, so the migration is retried next time, until
                        // the "accounts" entry makes HasAccount true.
                        ClassProfile.SaveAccounts(accounts);
                        // ContaAccount still sees the old files at this point, so with exactly one
                        // account the "secureCode" entry is also removed on iOS and Android.
                        ClassProfile.CancellaTutteCredenziali();
                    }

                } catch (Exception e) {

                }    
                
            }
        }

        /// <summary>
        /// Writes the same touch value into every listed user's credentials, one save per user.
        /// GetTouchID treats only "SI" as enabled.
        /// </summary>
        public static void CambioTouchID(string touch) {
            Accounts accounts = GetAccounts();
            foreach (string user in accounts.accountList) {
                Credentials c = GetCredentials(user);
                c.touchID = touch;
                SaveCredentials(c);
            }
        }

        public static void SaveColor(string color, string user) {
            Credentials c = GetCredentials(user);
            c.color = color;
            SaveCredentials(c);
        }

        public static string CifraCredenziali(string text) {
            return ClassSimmetricCriptography.EncryptAes(text);
        }

        /// <summary>
        /// Serializes a Credentials object built from the arguments. secretKey is not assigned
        /// here.
        /// </summary>
        public static string FormattaCredenziali(string user, string secureCode, string personalCode, string secret, string serial, 
                                                 string touch, string data, string tipoAccount, string companyName, string name, 
                                                 string familyName, string color) {
            Credentials crd = new Credentials();
            crd.user = user;
            crd.secureCode = secureCode;
            crd.personalCode = personalCode;
            crd.secretOtp = secret;
            crd.serialOtp = serial;
            crd.touchID = touch;
            crd.dataCambioCodice = data;
            crd.tipoAccount = tipoAccount;
            crd.companyName = companyName;
            crd.name = name;
            crd.familyName = familyName;
            crd.color = color;

            return Newtonsoft.Json.JsonConvert.SerializeObject(crd);
        }
        /// <summary>
        /// Returns null when serialization throws. SaveCredentials and SaveAccounts treat that as
        /// failure.
        /// </summary>
        public static string JsonConvertObject(object item) {
            string json = null;
            try {
                json = Newtonsoft.Json.JsonConvert.SerializeObject(item);
            } catch (Exception e) { }

            return json;
        }

        /// <summary>
        /// Stores the JSON under the user id itself. A failed write is retried once, and false is
        /// returned only if the retry also throws or serialization failed.
        /// </summary>
        public static bool SaveCredentials(Credentials credentials) {
            string json = JsonConvertObject(credentials);
            if(json == null)
                return false;
            try {
                SecureStoreClass.Set(credentials.user, json);
            } catch (Exception e) {
                try {
                    SecureStoreClass.Set(credentials.user, json);
                } catch(Exception ex) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null when deserialization throws. The Verify methods check for that; most other
        /// readers here dereference the result directly.
        /// </summary>
        public static Credentials GetCredentials(string user = null) {
            user = user ?? GetUserID();

            string credential = SecureStoreClass.Get(user);

            Credentials credentials = null;
            try {
                credentials = Newtonsoft.Json.JsonConvert.DeserializeObject<Credentials>(credential);
            } catch (Exception e) { }

            return credentials;
        }

        /// <summary>
        /// Hands the JSON from FormattaCredenziali to the platform file store rather than to
        /// SecureStoreClass. The FromFilename variant lets the caller choose the file, for example
        /// one named by FormatNameFileAccount.
        /// </summary>
        public static bool SalvaCredenziali(string user, string secureCode, string personalCode, string secret, string serial, string touch, string data, 
                                            string tipoAccount, string companyName, string name, string familyName, string color) {
            return DependencyService.Get<ISaveAndLoad>().SaveCredentials(ClassProfile.FormattaCredenziali(user, secureCode, personalCode, secret, serial, touch, data,
                                                                                                          tipoAccount, companyName, name, familyName, color));
        }

        public static bool SalvaCredenzialiFromFilename(string filename, string user, string secureCode, string personalCode, string secret, string serial, string touch, string data,
                                            string tipoAccount, string companyName, string name, string familyName, string color) {

            return DependencyService.Get<ISaveAndLoad>().SaveCredentialsFromFilename(filename, ClassProfile.FormattaCredenziali(user, secureCode, personalCode, secret, serial, touch, data,
                                                                                                          tipoAccount, companyName, name, familyName, color));
        }

        /// <summary>
        /// The iOS and Android variants read and write the same "secureCode" entry.
        /// </summary>
        public static void SalvaSecureCodeIOS(String secureCode) {
            SecureStoreClass.Set("secureCode", secureCode);
        }

        public static String GetSecureCodeIOS() {
            return SecureStoreClass.Get("secureCode");
        }

        public static void SalvaSecureCodeAndroid(string secureCode) {
            SecureStoreClass.Set("secureCode", secureCode);
        }

        public static String GetSecureCodeAndroid() {
            return SecureStoreClass.Get("secureCode");
        }

        /// <summary>
        /// Drops the current user from accountList, lowers size by one, then deletes the user's
        /// favorites and credentials entries. Neither master nor ClassGlobal.Default.user is
        /// changed here.
        /// </summary>
        public static bool DeleteCredentials() {
            Accounts accounts = GetAccounts();
            accounts.accountList = Array.FindAll<string>(accounts.accountList, (obj) => !obj.Equals(ClassGlobal.Default.user));
            accounts.size = accounts.size - 1;
            SaveAccounts(accounts);

            SecureStoreClass.Delete("favorites_" + ClassGlobal.Default.user);
            SecureStoreClass.Delete(ClassGlobal.Default.user);
            return true;
        }

        /// <summary>
        /// Deletes the favorites and credentials of each listed user, then the accounts entry,
        /// which makes HasAccount false. Entries such as "secureCode" and "secretKey_" are left in
        /// place.
        /// </summary>
        public static bool DeleteAllCredentials() {
            Accounts accounts = GetAccounts();
            Array.ForEach<string>(accounts.accountList, (user) => {
                SecureStoreClass.Delete("favorites_" + user);
                SecureStoreClass.Delete(user);
            });
            SecureStoreClass.Delete("accounts");
            return true;
        }

        /// <summary>
        /// Removes all SecurityAuth secrets, then the stored "secureCode" when only one account
        /// file is counted, and finally every credential file on the platform side.
        /// </summary>
        public static bool CancellaTutteCredenziali() {
            SecurityAuth.DeleteAllSecret();
            if (ClassProfile.ContaAccount() == 1) {
                if (Device.OS == TargetPlatform.iOS || Device.OS == TargetPlatform.Android)
                    SecureStoreClass.Delete("secureCode");
            }
            return DependencyService.Get<ISaveAndLoad>().DeleteAllCredentials();
        }

        public static bool HasAccount() {
            return SecureStoreClass.HasVal("accounts");
        }

        /// <summary>
        /// Counts accounts from the platform file store, whereas GetAccountSize reads the size
        /// field of the secure-store entry.
        /// </summary>
        public static int ContaAccount() {
            return DependencyService.Get<ISaveAndLoad>().GetNumAccounts();
        }

        /// <summary>
        /// Dereferences the accounts entry directly, so it throws when none is stored. FormatColor
        /// relies on its own catch for that case.
        /// </summary>
        public static bool IsMaster(string user = null) {
            Accounts acc = GetAccounts();
            user = user ?? GetUserID();
            return acc.master == user;
        }

        public static int GetAccountSize() {
            Accounts accounts = GetAccounts();
            if(accounts != null)
                return accounts.size;
            return 0;
        }

        /// <summary>
        /// The first account becomes master in a one-element list. Later accounts are appended by
        /// growing the array by one; for example, size 2 with [A,B] becomes size 3 with [A,B,C].
        /// size must match the list length for Array.Copy to succeed. Duplicates are not checked
        /// here; CheckAccountAlreadyConfigured does that.
        /// </summary>
        public static void AddAccount(string user = null) {
            Accounts accounts = GetAccounts();

            user = user ?? ClassGlobal.Default.user;

            if (accounts == null) {
                accounts = new Accounts();
                accounts.size = 1;
                accounts.accountList = new string[1];
                accounts.accountList[0] = user;
                accounts.master = user;
            } else {
                accounts.size++;

                string[] newList = new string[accounts.size];
                Array.Copy(accounts.accountList, newList, accounts.size - 1);
                accounts.accountList = newList;
                accounts.accountList[accounts.size - 1] = user; //aggiunta account alla lista
            }
            SaveAccounts(accounts);
        }

        /// <summary>
        /// Same single-retry pattern as SaveCredentials, under the fixed key "accounts".
        /// </summary>
        public static bool SaveAccounts(Accounts accounts) {
            string Accs = JsonConvertObject(accounts);
            if(Accs == null)
                return false;
            try {
                SecureStoreClass.Set("accounts", Accs);
            } catch (Exception e) {
                try {
                    SecureStoreClass.Set("accounts", Accs);
                } catch(Exception ex) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null both when no entry exists and when its JSON cannot be deserialized.
        /// </summary>
        public static Accounts GetAccounts() {
            if(!SecureStoreClass.HasVal("accounts"))
                return null;
            string accStr = SecureStoreClass.Get("accounts");
            try {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<Accounts>(accStr);
            } catch(Exception e) {
                return null;
            }
        }

        /// <summary>
        /// The user must match a list entry exactly, with case-sensitive comparison.
        /// </summary>
        public static bool CheckAccountAlreadyConfigured(string user) {
            Accounts accounts = ClassProfile.GetAccounts();
            if (accounts == null)
                return false;

            var accUser = Array.Find<string>(accounts.accountList, u => u.Equals(user));
            return !string.IsNullOrEmpty(accUser);
        }

        /// <summary>
        /// Returns every stored file name, not only account files. Callers filter by prefix.
        /// </summary>
        public static String[] TuttiGliAccount() {
            return DependencyService.Get<ISaveAndLoad>().GetAllFiles();
        }

        /// <summary>
        /// In test mode, fixed credentials and codes are written first, so the read that follows
        /// returns them.
        /// </summary>
        public static String GetCredenziali() {
            if (ClassGlobal.Default.test) {
                SalvaCredenziali("RSXSAW17R24N466W", "123456", "123456", "PLACEHOLDERSECRETPLACEHOLDERSECR", "SERIALPLACEHOLDER0000000", "NO", "11/08/1990", "IDENTITY", "", "Mario", "Rossi", "");
                SecureStoreClass.Set("secureCode", "123456");
                SecureStoreClass.Set("personalCode", "123456");
            }
            return DependencyService.Get<ISaveAndLoad>().GetCredentials();
        }

        public static String GetSecret() {
            Credentials credentials = GetCredentials();
            return credentials.secretOtp;
        }

        /// <summary>
        /// Only the exact value "SI" counts as enabled. Any other stored value is false.
        /// </summary>
        public static bool GetTouchID(string user = null) {
            user = user ?? GetUserID();
            Credentials credentials = GetCredentials(user);
            return (credentials.touchID.Equals("SI"));
        }

        public static String GetPersonalCode() {
            Credentials credentials = ClassProfile.GetCredentials();
            return credentials.personalCode;
        }

        public static String GetSerial() {
            Credentials credentials = ClassProfile.GetCredentials();
            return credentials.serialOtp;
        }

        public static void SaveBlocked(string blocked) {
            SecureStoreClass.Set("blockedapi", blocked);
        }

        public static string GetBlocked() {
            return SecureStoreClass.Get("blockedapi");
        }

        /// <summary>
        /// Only an empty string triggers the fallback to the master, which is then cached in
        /// ClassGlobal.Default.user. A null user is returned as is. Without an accounts entry the
        /// fallback throws.
        /// </summary>
        public static String GetUserID() {
            if (ClassGlobal.Default.user == "") {
                Accounts accounts = ClassProfile.GetAccounts();
                ClassGlobal.Default.user = accounts.master;
            }

            return ClassGlobal.Default.user;
        }

        public static string GetTipoAccount() {
            Credentials credentials = ClassProfile.GetCredentials();
            return (credentials.tipoAccount != null) ? credentials.tipoAccount : "IDENTITY";
        }

        /// <summary>
        /// Company accounts return companyName. Others return "name familyName". If either part is
        /// empty, the name is fetched online, saved, and then returned. When offline, when the
        /// fetched first name is empty, or on any exception, it returns the user id.
        /// </summary>
        public static string GetNomeAccount(string user = null) {
            Credentials credentials = ClassProfile.GetCredentials(user);
            if(credentials.tipoAccount == "COMPANY") {
                return credentials.companyName;
            }

            try {
                if(credentials.name.Equals("") || credentials.familyName.Equals("")) {
                    if(!ClassDeviceInfo.VerifyConn()) {
                        return credentials.user;
                    }

                    // Blocks until the shared ClassGlobal.Default.nameOnline array is filled.
                    // Index 0 is read as the name and index 1 as the family name.
                    ClassProfile.GetNomeOnline(credentials.user).Wait();
                    if (!ClassGlobal.Default.nameOnline[0].Equals("")) {
                        credentials.name = ClassGlobal.Default.nameOnline[0];
                        credentials.familyName = ClassGlobal.Default.nameOnline[1];
                        ClassProfile.SaveCredentials(credentials);
                    } else {
                        return credentials.user;
                    }
                }
                return credentials.name + " " + credentials.familyName;
            } catch(Exception e) { }

            return credentials.user;
        }

        /// <summary>
        /// The result is left in shared global state instead of being returned.
        /// ConfigureAwait(false) keeps this method's continuation off the context blocked by
        /// GetNomeAccount's Wait.
        /// </summary>
        public async static Task GetNomeOnline(string user) {
            string[] name = await APIClass.GetNameUser(user).ConfigureAwait(false);
            ClassGlobal.Default.nameOnline = name;
        }

        public static String GetCodiceSblocco() {
            Credentials credentials = ClassProfile.GetCredentials();
            return credentials.secureCode;
        }

        public static string DecifraCredenziali(string text) {
            return ClassSimmetricCriptography.DecryptAes(text);
        }

        public static void TerminaApp() {  
            Xamarin.Forms.DependencyService.Get<IDeviceInfo>().TerminateApp();  
        }

        public static void BackgroundApp() {  
            Xamarin.Forms.DependencyService.Get<IDeviceInfo>().GoBackgroundApp();  
        }

        public static void CopiaTesto(string testo) {
            Xamarin.Forms.DependencyService.Get<IClipboardManager>().Copy(testo);
        }

        /// <summary>
        /// Favorites are stored per user under "favorites_" plus the user id, with one retry after
        /// a failed write.
        /// </summary>
        public static bool SalvaPreferiti(string preferiti, string user = null) {
            user = user ?? GetUserID();
            try {
                SecureStoreClass.Set("favorites_" + user, preferiti);
            } catch (Exception e) {
                try {
                    SecureStoreClass.Set("favorites_" + user, preferiti);
                } catch(Exception ex) {
                    return false;
                }
            }
            return true;
        }

        public static String GetPreferiti() {
            return SecureStoreClass.Get("favorites_" + GetUserID());
        }

        /// <summary>
        /// Decodes the current user's Base32 secret and computes the one-time password. It then
        /// pads it to six digits, so 4321 becomes "004321". While an account is being added it
        /// returns "000000" instead.
        /// </summary>
        public static string GenerateOTP() {
            if(!ClassGlobal.Default.addAccount) {
                OneTimeClass oneTime = new OneTimeClass();
                oneTime.Secret = Base32.ToBytes(ClassProfile.GetSecret());
                oneTime.CalculateOneTimePassword();
                String toReturn = oneTime.OneTimePassword.ToString();
                toReturn = toReturn.PadLeft(6, '0');
                return toReturn;
            } else {
                return "000000";
            }
        }

        public static string GetSecretKeyUser(string username) {
            Credentials c = GetCredentials(username);
            return c.secretKey;
        }

        /// <summary>
        /// Writes the key into the current user's credentials and returns the save result. The user
        /// must already have stored credentials.
        /// </summary>
        public static bool SaveSecretKeyUser(string secretKey) {
            Credentials c = GetCredentials();
            c.secretKey = secretKey;
            return SaveCredentials(c);
        }

        public static void SetModel(string model) {
            SecureStoreClass.Set("phoneModel", model);
        }
        public static string GetModel() {
            return SecureStoreClass.Get("phoneModel");
        }
        public static void SetNotificationPermission(string notifyPermission) {
            SecureStoreClass.Set("notifyPermission", notifyPermission);
        }
        public static string GetNotificationPermission() {
            return SecureStoreClass.Get("notifyPermission");
        }

    }
}
