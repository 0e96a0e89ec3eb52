// The app's shared state: one instance (Default) that the pages and core classes read and set.
using System;
using System.Collections.Generic;

namespace MyIxmeRio
{
    public class ClassGlobal
    {
        public static ClassGlobal Default { get; } = new ClassGlobal();

        public bool Disconnessione, addAccount, isAuthenticated, test, generaCodice, firstTime, onresume, deviSalvare,
            isEnabledTouch, touchid, isVerifyCode, accountEnabled, PrimoAccesso;
        public string message, user, secureCode, secureCodePersonal, password, account, accountfavorites, tipoAttivazione,
            status, tokenStatus, acrVerifyCode, codiceSblocco, personalToken, identityfile;
        public int counterCode;
        /// <summary>Minutes away after which OnResume starts over at VerifyPage.</summary>
        public int session;
        public DateTime TimeBack;
        public Dictionary<string, string> responseAuth, dictNotifications;
        public string[] nameOnline;
        public string[] Color = { "#355596", "#0A7E8C", "#8E44AD", "#D35400", "#27AE60" };
        public RequestItem minorRequest;

        private ClassGlobal()
        {
            MethodReload();
        }

        /// <summary>Puts the state back to its start values.</summary>
        public void MethodReload()
        {
            Disconnessione = addAccount = isAuthenticated = test = generaCodice = firstTime = onresume = deviSalvare = false;
            isEnabledTouch = touchid = isVerifyCode = accountEnabled = false;
            PrimoAccesso = true;
            message = user = secureCode = secureCodePersonal = tipoAttivazione = status = tokenStatus = acrVerifyCode = "";
            codiceSblocco = personalToken = identityfile = "";
            password = null;
            account = "user.json";
            accountfavorites = "favorites.json";
            counterCode = 0;
            session = 5;
            TimeBack = DateTime.UtcNow;
            responseAuth = new Dictionary<string, string>();
            dictNotifications = new Dictionary<string, string>();
            nameOnline = new[] { "", "" };
            minorRequest = null;
        }
    }
}
