using System;
using System.IO;
using MyIxmeRio;
using MyIxmeRio.Droid;
using Newtonsoft.Json.Linq;

[assembly: Xamarin.Forms.Dependency(typeof(SaveAndLoadAndroid))]
namespace MyIxmeRio.Droid
{
    /// <summary>
    /// Each account is one file whose name starts with "user" and one whose name starts with
    /// "favorites", both kept in the app's private Personal folder; every name check here
    /// lower-cases the file name first, so a "User" prefix also matches.
    /// </summary>
    public class SaveAndLoadAndroid : ISaveAndLoad
    {
        public bool IsActive()
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string[] files = Directory.GetFiles(documentsPath);

            foreach (var file in files)
            {
                // Stops at the first match, so this only tells whether at least one account file
                // exists.
                var filenameActual = Path.GetFileName(file).ToLower();
                // Inizia per user devo prendere solo quelli che iniziano con user, perchè i file sono user.txt e favorites.txt
                if (filenameActual.StartsWith("user"))
                {
                    return true;
                }
            }
            return false;
        }

        public bool FileExists(string filename)
        {      
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // A filename that is an absolute path replaces the folder in Path.Combine.
            string filePath = Path.Combine(documentsPath, filename);
            try
            {
                if (File.Exists(filePath))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Java.Lang.Exception)
            {
                return false;
            }
        }

        public bool SaveCredentials(string text)
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The target file name comes from the shared ClassGlobal.Default.account, so the
            // caller must set it before saving.
            string filePath = Path.Combine(documentsPath, ClassGlobal.Default.account);
            try
            {
                // WriteAllText creates the file or overwrites it completely.
                File.WriteAllText(filePath, text);
            }
            catch (Java.Lang.Exception)
            {
                return false;
            }
            return true;
        }

        public bool SaveCredentialsFromFilename(string filename, string text)
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filePath = Path.Combine(documentsPath, filename);
            try
            {
                File.WriteAllText(filePath, text);
            }
            catch (Java.Lang.Exception)
            {
                return false;
            }
            return true;
        }

        public bool SaveFavorites(string text)
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Writes to the current account's favourites file named in
            // ClassGlobal.Default.accountfavorites; any existing content is replaced, not
            // appended.
            string filePath = Path.Combine(documentsPath, ClassGlobal.Default.accountfavorites);
            try
            {
                File.WriteAllText(filePath, text);
            }
            catch (Java.Lang.Exception)
            {
                return false;
            }
            return true;
        }

        public bool DeleteCredentials()
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filePath = Path.Combine(documentsPath, ClassGlobal.Default.account);
            string fileFavoritesPath = Path.Combine(documentsPath, ClassGlobal.Default.accountfavorites);
            try
            {
                // The existence checks let a missing credentials or favourites file count as
                // deleted, so the method still returns true.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                // The favourites file is deleted after the credentials file, so if the first
                // delete throws, the favourites file is left in place.
                if (File.Exists(fileFavoritesPath))
                {
                    File.Delete(fileFavoritesPath);
                }
            }
            catch (Java.Lang.Exception)
            {
                return false;
            }
            return true;
        }

        public bool DeleteAllCredentials()
        {
            try
            {
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string[] files = Directory.GetFiles(documentsPath);
                foreach (var file in files)
                {
                    // GetFiles already returns full paths, and Path.Combine keeps a rooted second
                    // argument, so filePath is simply the file itself.
                    string filePath = Path.Combine(documentsPath, file);
                    var filenameActual = Path.GetFileName(file).ToLower();
                    // Solo i file user e favorites
                    if (File.Exists(filePath) && (filenameActual.StartsWith("user") || filenameActual.StartsWith("favorites")))
                    {
                        File.Delete(filePath);
                    }
                }
                return true;
            }
            catch (Java.Lang.Exception)
            {
                return false;
            }
        }

        public string GetCredentials()
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filePath = Path.Combine(documentsPath, ClassGlobal.Default.account);
            try
            {
                // A missing file and a failed read both give an empty string, so callers cannot
                // tell them apart.
                if (File.Exists(filePath))
                {
                    return File.ReadAllText(filePath);
                }
            }
            catch (Java.Lang.Exception)
            {
                return "";
            }
            return "";
        }

        public string GetFavorites()
        {
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filePath = Path.Combine(documentsPath, ClassGlobal.Default.accountfavorites);
            try
            {
                if (File.Exists(filePath))
                {
                    return File.ReadAllText(filePath);
                }
            }
            catch (Java.Lang.Exception)
            {
                return "";
            }
            return "";
        }

        public int GetNumAccounts()
        {
            try
            {
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string[] files = Directory.GetFiles(documentsPath);
                int accountNum = 0;
                foreach (var file in files)
                {
                    var filenameActual = Path.GetFileName(file).ToLower();
                    // Inizia per user devo prendere solo quelli che iniziano con user, perchè i file sono user.txt e favorites.txt
                    if (filenameActual.StartsWith("user"))
                    {
                        // Only "user" files are counted, so favourites files never change the
                        // account total.
                        accountNum = accountNum + 1;
                    }
                }
                return accountNum;
            }
            catch (Java.Lang.Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Restituisce i nomi dei file user e favorites
        /// </summary>
        public string[] GetAllFiles()
        {
            try
            {
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string[] files = Directory.GetFiles(documentsPath);
                // Stays null when no "user" or "favorites" file exists, and that null is what is
                // returned to the caller.
                string[] fileList = null;
                // Controllo quanti file user e favorites ci sono salvati
                int numFiles = Array.FindAll(files, f => Path.GetFileName(f).ToLower().StartsWith("user") || Path.GetFileName(f).ToLower().StartsWith("favorites")).Length;
                if (numFiles > 0)
                {
                    fileList = new string[numFiles];
                }
                int index = 0;
                foreach (var file in files)
                {
                    var filenameActual = Path.GetFileName(file).ToLower();
                    // Unlike the account count, this filter also takes "favorites" files, and only
                    // the lower-cased name, not the full path, is stored.
                    if (filenameActual.StartsWith("user") || filenameActual.StartsWith("favorites"))
                    {
                        fileList[index] = filenameActual;
                        index = index + 1;
                    }
                }
                return fileList;
            }
            catch (Java.Lang.Exception)
            {
                return null;
            }
        }

        //it returns the filename
        public string GetFileNameFromUsername(string username)
        {
            try
            {
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string[] files = Directory.GetFiles(documentsPath);
                foreach (var file in files)
                {
                    var filenameActual = Path.GetFileName(file).ToLower();
                    // Inizia per user devo prendere solo quelli che iniziano con user, perchè i file sono user.txt e favorites.txt
                    if (filenameActual.StartsWith("user"))
                    {
                        // Prendo il file completo
                        string fileContent = File.ReadAllText(file);
                        // Devo decriptare il file
                        string decryptedContent = ClassSimmetricCriptography.DecryptAes(fileContent);
                        // Converto in oggetto json
                        var credentials = JObject.Parse(decryptedContent);
                        // Prendo lo username
                        string fileUsername = (string)credentials["user"];
                        if (fileUsername.Equals(username))
                        {
                            // SE lo username è uguale rispetto a quello che c'è nel file, restituisco il nome del file per poter
                            // fare il set o get delle credenziali di quel file
                            return filenameActual;
                        }
                    }
                }
                // Null means no decrypted "user" field matched the given user name.
                return null;
            }
            catch (Java.Lang.Exception)
            {
                return null;
            }
        }

       

        /// <summary>
        /// Utilizzato se ci sono account sul terminale ma nessuno di quelli è quello di Default (identificato dalla Shadow in MainPage)
        /// </summary>
        public string GetFileNameDefault()
        {
            try
            {
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string[] files = Directory.GetFiles(documentsPath);
                foreach (var file in files)
                {
                    // The "first" file depends on the order Directory.GetFiles returns, which is
                    // not sorted.
                    var filenameActual = Path.GetFileName(file).ToLower();
                    // Inizia per user devo prendere solo quelli che iniziano con user, perchè i file sono user.txt e favorites.txt
                    if (filenameActual.StartsWith("user"))
                    {
                        //Ritorno il primo che trovo che inizia per user
                        return filenameActual;
                    }
                }
                return null;
            }
            catch (Java.Lang.Exception)
            {
                return null;
            }
        }

        public string GetFileNameFavoritesDefault()
        {
            try
            {
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string[] files = Directory.GetFiles(documentsPath);
                foreach (var file in files)
                {
                    // Chosen independently of GetFileNameDefault, so the two results need not
                    // belong to the same account.
                    var filenameActual = Path.GetFileName(file).ToLower();
                    if (filenameActual.StartsWith("favorites"))
                    {
                        //Ritorno il primo che trovo che inizia per favorites
                        return filenameActual;
                    }
                }
                return null;
            }
            catch (Java.Lang.Exception)
            {
                return null;
            }
        }

        public string GetCredentialFromFileName(string filename)
        {
            try
            {
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string filePath = Path.Combine(documentsPath, filename);
                // With no existence check, a missing file ends in the catch below and returns an
                // empty string.
                return File.ReadAllText(filePath);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public bool IdentityExists()
        {
            try
            {
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string[] files = Directory.GetFiles(documentsPath);
                foreach (var file in files)
                {
                    var filenameActual = Path.GetFileName(file).ToLower();
                    // Inizia per user devo prendere solo quelli che iniziano con user, perchè i file sono user.txt e favorites.txt
                    if (filenameActual.StartsWith("user"))
                    {
                        string fileContent = File.ReadAllText(file);
                        // Devo decriptare il file
                        var credentials = JObject.Parse(ClassSimmetricCriptography.DecryptAes(fileContent));
                        string typeAccount = credentials["tipoAccount"].ToString();
                        // Only the exact upper-case value "IDENTITY" counts; the first matching
                        // file ends the search.
                        if (typeAccount.Equals("IDENTITY"))
                        {
                            //Ritorno il primo che trovo che inizia per user e con tipo account identity
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Java.Lang.Exception)
            {
                // A failure while scanning reports that an identity exists rather than that none
                // does.
                return true;
            }
        }
    }
}
