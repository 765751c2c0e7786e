using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using AndroidHost;
using Newtonsoft.Json.Linq;
using Prilarex.Droid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Prilarex.Tests
{
    /// <summary>
    /// Starts the back end's stand-in once on a free loopback port, and phones running MainActivity
    /// against it, each on its own fresh data folder unless one is given.
    /// </summary>
    public static class Device
    {
        static readonly Process server;

        static Device()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Prilarex.sln")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            var configuration = Path.GetFileName(Path.GetDirectoryName(AppContext.BaseDirectory.TrimEnd('/')));
            var dll = Path.Combine(root, "stubs/Server/bin", configuration, "net10.0/Server.dll");
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls http://127.0.0.1:{port}")
            {
                RedirectStandardOutput = true,
            });
            server.BeginOutputReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill();
            var started = Stopwatch.StartNew();
            while (true)
            {
                try { new TcpClient("127.0.0.1", port).Dispose(); break; }
                catch (SocketException) when (started.Elapsed < TimeSpan.FromSeconds(30)) { System.Threading.Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable("PRILAREX_URL", $"http://127.0.0.1:{port}/webservices/");
        }

        public static string NewDataFolder() => Directory.CreateTempSubdirectory("prilarex").FullName;

        /// <summary>Launches the app on a phone whose data folder is the one given, or a new one.</summary>
        public static Phone Start(out string screen, string dataFolder = null)
        {
            Environment.SetEnvironmentVariable("PRILAREX_DATA", dataFolder ?? NewDataFolder());
            var phone = new Phone(() => new MainActivity());
            screen = phone.Start();
            return phone;
        }

        /// <summary>Launches the app on a new (or the given) data folder and, as a new customer would, registers with a
        /// unique e-mail and CPF, passes the help guide and saves the first market; the phone is left on the main page's route.</summary>
        public static Phone StartRegistered(out string screen, string dataFolder = null)
        {
            var phone = Start(out screen, dataFolder);
            foreach (var line in new[] { "type Nome Cliente Teste", "type CPF " + NewCpf(), $"type E-mail {Guid.NewGuid():N}@example.com",
                "type CEP 01310100", "tap toggleAccept", "tap Entrar", "OK", "tap Continuar", "tap ☐", "tap Salvar" })
                screen = phone.Send(line);
            return phone;
        }

        /// <summary>The screen once it shows the text: loads that no touch started (the first page, a menu tap) are not
        /// waited for by the device.</summary>
        public static string WaitFor(Phone phone, string screen, string expected)
        {
            for (var tries = 0; tries < 50 && !screen.Contains(expected); tries++)
            {
                System.Threading.Thread.Sleep(100);
                screen = phone.Send("");
            }
            return screen;
        }

        /// <summary>Runs with the device's setting given (position, network, photo, beacons), put back afterwards.</summary>
        public static void With(string name, string value, Action action)
        {
            var before = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
            try { action(); }
            finally { Environment.SetEnvironmentVariable(name, before); }
        }

        /// <summary>The customer that the phone with this data folder has stored.</summary>
        public static string Customer(string dataFolder) =>
            (string)JObject.Parse(File.ReadAllText(Path.Combine(dataFolder, "PropertyStore.json")))["idcript"]["value"];

        static readonly HttpClient http = new HttpClient();

        /// <summary>Posts to the back end's stand-in, as another device of the customer would; the answer as JSON text.</summary>
        public static string PostText(string endpoint, params (string Key, string Value)[] fields) =>
            http.PostAsync(Environment.GetEnvironmentVariable("PRILAREX_URL") + endpoint,
                new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)))).Result.Content.ReadAsStringAsync().Result;

        public static JObject Post(string endpoint, params (string Key, string Value)[] fields) => JObject.Parse(PostText(endpoint, fields));

        /// <summary>A new CPF with valid check digits.</summary>
        internal static string NewCpf()
        {
            var digits = new List<int>();
            while (digits.Count < 9) digits.Add(Random.Shared.Next(10));
            while (digits.Count < 11) digits.Add(digits.Select((d, i) => d * (digits.Count + 1 - i)).Sum() * 10 % 11 % 10);
            return string.Concat(digits);
        }
    }
}
