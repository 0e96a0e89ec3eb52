// Hosts the Store on Kestrel over HTTPS at 127.0.0.1 with the fixed certificate server.pfx; usable in-process by tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace MyIxmeRio.Server
{
    public sealed class ServerHost : IDisposable
    {
        public const string CertificatePassword = "myixmerio";
        public readonly Store Store;
        public readonly int Port;
        public string BaseUrl => "https://127.0.0.1:" + Port + "/mobileapi/";
        readonly WebApplication app;
        bool stopped;

        public static string DefaultDataDir => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".myixmerio-server");

        public static X509Certificate2 Certificate()
        {
            return X509CertificateLoader.LoadPkcs12(Store.Resource("server.pfx"), CertificatePassword);
        }

        // Starts serving on 127.0.0.1:port (0 = a free port) with the state kept in dataDir.
        public static ServerHost Start(int port, string dataDir)
        {
            return new ServerHost(port, dataDir);
        }

        ServerHost(int port, string dataDir)
        {
            Store = new Store(dataDir);
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = new string[0], ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            builder.Services.AddSingleton<IHostLifetime, NoLifetime>();
            X509Certificate2 cert = Certificate();
            builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l => l.UseHttps(cert)));
            app = builder.Build();
            app.MapPost("/mobileapi/{name}", c => Answer(c, (string)c.Request.RouteValues["name"]));
            app.MapPost("/mobileapi/push/{name}", c => Answer(c, "push/" + (string)c.Request.RouteValues["name"]));
            app.StartAsync().GetAwaiter().GetResult();
            string address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            Port = new Uri(address).Port;
        }

        async Task Answer(HttpContext c, string name)
        {
            var form = new Dictionary<string, string>();
            if (c.Request.HasFormContentType)
                foreach (var kv in await c.Request.ReadFormAsync())
                    form[kv.Key] = kv.Value.ToString();
            string json = Store.Handle(name, form);
            if (json == null)
            {
                c.Response.StatusCode = 404;
                return;
            }
            c.Response.ContentType = "application/json; charset=utf-8";
            await c.Response.WriteAsync(json);
        }

        public void Stop()
        {
            if (stopped)
                return;
            stopped = true;
            app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)app).Dispose();
        }

        public void Dispose()
        {
            Stop();
        }

        // No console lifetime: the console program and tests decide when to stop.
        class NoLifetime : IHostLifetime
        {
            public Task WaitForStartAsync(CancellationToken cancellationToken) => Task.CompletedTask;
            public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
        }
    }
}
