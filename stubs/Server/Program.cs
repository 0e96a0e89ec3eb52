// The server stand-in's console: starts the ServerHost and reads the operator's commands from standard input.
using System;
using System.Linq;
using System.Text.Json;
using System.Threading;

namespace MyIxmeRio.Server
{
    public static class Program
    {
        const string Commands = "Comandi: qr USER | otp USER | check USER CODE | request USER SERVICE DESCRIPTION... | minor USER SERVICE DESCRIPTION... | info TEXT | message [errore|successo] TEXT | minversion V | users | quit";

        static readonly JsonSerializerOptions Line = new JsonSerializerOptions { Encoder = Store.Json.Encoder };

        public static int Main(string[] args)
        {
            int port = 5443;
            string data = ServerHost.DefaultDataDir;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port")
                    port = int.Parse(args[++i]);
                else if (args[i] == "--data")
                    data = args[++i];
            }
            using (ServerHost host = ServerHost.Start(port, data))
            {
                Console.WriteLine("MyIxmeRio server stand-in on " + host.BaseUrl + " (data: " + host.Store.DataDir + ")");
                Console.WriteLine("MYIXMERIO_API_URL=" + host.BaseUrl);
                Console.WriteLine(Commands);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.Trim() == "quit")
                        return 0;
                    try
                    {
                        Console.WriteLine(Run(host.Store, line));
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Errore: " + e.Message);
                    }
                }
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        // Runs one console command on the store and returns what to print.
        public static string Run(Store store, string line)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
                return "";
            string rest(int from) => string.Join(" ", w.Skip(from));
            switch (w[0])
            {
                case "qr" when w.Length == 2:
                    return store.Qr(w[1]) is string qr ? "QR di attivazione per " + w[1].ToUpper() + ": " + qr : "Utente sconosciuto";
                case "otp" when w.Length == 2:
                    return store.Otp(w[1]) ?? "Nessun token attivo per " + w[1];
                case "check" when w.Length == 3:
                    return store.Check(w[1], w[2]) ? "Codice valido" : "Codice non valido";
                case "request" when w.Length >= 4:
                case "minor" when w.Length >= 4:
                    var push = store.CreateRequest(w[1], w[2], rest(3), w[0] == "minor");
                    return push == null ? "Utente sconosciuto" : "Messaggio push: " + JsonSerializer.Serialize(push, Line);
                case "info" when w.Length >= 2:
                    return "Messaggio push: " + JsonSerializer.Serialize(store.Info(rest(1)), Line);
                case "message":
                    bool typed = w.Length > 1 && (w[1] == "errore" || w[1] == "successo");
                    store.SetMessage(rest(typed ? 2 : 1), typed ? w[1] : "successo");
                    return store.State.Message == "" ? "Messaggio rimosso" : "Messaggio impostato";
                case "minversion" when w.Length == 2:
                    store.SetMinVersion(w[1]);
                    return "Versione minima: " + w[1];
                case "users":
                    return store.ListUsers();
            }
            return Commands;
        }
    }
}
