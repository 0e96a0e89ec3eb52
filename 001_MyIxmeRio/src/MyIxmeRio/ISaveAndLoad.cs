/*
 * Declares string storage of credentials and favorites, either by default or by file name; writes
 * and deletes return a bool, and reads return strings, a count or file names.
 */
using System;

namespace MyIxmeRio
{
    public interface ISaveAndLoad
    {
        bool IsActive();

        /// <summary>
        /// Takes no file name, unlike SaveCredentialsFromFilename, so implementations choose the
        /// target.
        /// </summary>
        bool SaveCredentials(String text);

        bool SaveCredentialsFromFilename(String filename, String text);

        bool DeleteCredentials();

        bool DeleteAllCredentials();

        String GetCredentials();

        String GetFavorites();

        bool SaveFavorites(String text);

        int GetNumAccounts();

        String[] GetAllFiles();

        String GetFileNameFromUsername(String username);

        String GetFileNameDefault();

        String GetFileNameFavoritesDefault();

        String GetCredentialFromFileName(string filename);

        bool IdentityExists();

        bool FileExists(String filename);
    }
}
