// Stands in for the EXTIO3 receiver: an HTTPS server on 127.0.0.1 with a certificate made at start, answering
// the four requests that Extio3API.SwapConnections sends from a JSON data file, read again on every request.
// Start: dotnet run --project stubs/Extio3Receiver -- <port> <data file>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Extio3Receiver
{
    public class Receiver
    {
        public record Aggregation(string Key, string Value);

        public record Data(string ProductName, string FriendlyName, string SerialNumber, string Username, string Password,
            string[] FastSwitchUnits, Aggregation[] Aggregations)
        {
            public bool Authorized(HttpRequest request)
            {
                return request.Headers.Authorization == "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(Username + ":" + Password));
            }
        }

        public readonly WebApplication App;
        public string CurrentConnection { get; private set; }

        public static void Main(string[] args)
        {
            new Receiver(int.Parse(args[0]), args[1]).App.Run();
        }

        public Receiver(int port, string dataFile)
        {
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(Certificate())));
            App = builder.Build();
            Func<Data> data = () => JsonSerializer.Deserialize<Data>(File.ReadAllText(dataFile), JsonSerializerOptions.Web);

            App.MapGet("/api/rx/autologin", (HttpRequest request) => data().Authorized(request) ? Results.Ok() : Results.Unauthorized());
            App.MapGet("/api/context", () =>
            {
                Data device = data();
                return Results.Json(new
                {
                    context = new
                    {
                        commonInformation = new { device.ProductName, device.SerialNumber },
                        commonSettings = new { device.FriendlyName },
                        rxSettings = new { device.FastSwitchUnits }
                    }
                });
            });
            App.MapGet("/api/rx/aggregations", () => Results.Json(new { summarizedList = data().Aggregations }));
            App.MapPost("/api/rx/connect/switch/{id}", (HttpRequest request, string id) =>
            {
                Data device = data();
                if (!device.Authorized(request))
                    return Results.Unauthorized();
                if (!device.FastSwitchUnits.Contains(id) && !device.Aggregations.Any(aggregation => aggregation.Key == id))
                    return Results.NotFound();
                CurrentConnection = id;
                Console.WriteLine("Receiver: connected to " + id);
                return Results.Ok();
            });
        }

        static X509Certificate2 Certificate()
        {
            using (ECDsa key = ECDsa.Create())
            {
                return new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256).CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddYears(1));
            }
        }
    }
}
