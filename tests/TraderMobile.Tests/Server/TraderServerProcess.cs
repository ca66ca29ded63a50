using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis.Interface;
using TraderMobilePortableLib.Auth.Model;
using WebApiCommon.Models;
using Xunit;

namespace TraderMobile.Tests.Server
{
    /// <summary>
    /// The backend stand-in started as its README says, with the sample data file, on free
    /// loopback ports; its console output is kept for the verification codes it prints.
    /// </summary>
    public class TraderServerProcess : IDisposable
    {
        readonly ProcessStartInfo _start;
        Process _process;
        readonly List<string> _lines = new List<string>();
        public readonly int TokenPort, ApiPort, HubPort, WebPort;
        public readonly string SampleData;

        public TraderServerProcess() : this(7200)
        {
        }

        /// <summary>
        /// Ports in the order TOKEN, API, HUB, WEB; none given: free ones.
        /// </summary>
        internal TraderServerProcess(int tokenSeconds, params int[] ports)
        {
            if (ports.Length == 0)
            {
                var listeners = Enumerable.Range(0, 4).Select(_ => new TcpListener(IPAddress.Loopback, 0)).ToList();
                listeners.ForEach(l => l.Start());
                ports = listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
                listeners.ForEach(l => l.Stop());
            }
            (TokenPort, ApiPort, HubPort, WebPort) = (ports[0], ports[1], ports[2], ports[3]);

            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "TraderMobile.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            SampleData = Path.Combine(root, "stubs/TraderServer/sample-data.json");
            _start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (var arg in new[] { Path.Combine(AppContext.BaseDirectory, "TraderServer.dll"), SampleData,
                "--ports", string.Join(",", ports), "--token-seconds", tokenSeconds.ToString() })
                _start.ArgumentList.Add(arg);
            Start();
        }

        /// <summary>
        /// Starts the server again after Stop (its users, codes and tokens are gone), on the
        /// sample or on another data file.
        /// </summary>
        internal void Start(string data = null)
        {
            _start.ArgumentList[1] = data ?? SampleData;
            lock (_lines) _lines.Clear();
            _process = Process.Start(_start);
            _process.OutputDataReceived += (s, e) =>
            {
                lock (_lines)
                {
                    _lines.Add(e.Data ?? "");
                    Monitor.PulseAll(_lines);
                }
            };
            _process.BeginOutputReadLine();
            WaitForLine("TraderServer listening");
        }

        /// <summary>
        /// The last console line that starts with the prefix, waiting for it up to 10 s.
        /// </summary>
        public string WaitForLine(string prefix)
        {
            var until = DateTime.UtcNow.AddSeconds(10);
            lock (_lines)
            {
                while (!_lines.Any(l => l.StartsWith(prefix)))
                {
                    var left = until - DateTime.UtcNow;
                    Assert.True(left > TimeSpan.Zero && !_process.HasExited, "no console line: " + prefix);
                    Monitor.Wait(_lines, left);
                }
                return _lines.Last(l => l.StartsWith(prefix));
            }
        }

        public string Code(string purpose, string phone)
        {
            return WaitForLine($"verification code for {purpose} {phone}: ").Split(' ').Last();
        }

        public string Url(int port, string path)
        {
            return $"http://127.0.0.1:{port}{path}";
        }

        /// <summary>
        /// The API client as App.OnCreate builds it, with its own token file (in files, or a new
        /// temporary folder), initialised.
        /// </summary>
        public ApiRequest NewClient(IFileOperation files = null)
        {
            var api = new ApiRequest(Url(ApiPort, "/"), "/api/data/GetApiUrl", Url(TokenPort, "/token"),
                new FileTokenManager(files ?? new TempFiles(), "tokenstore"), new HttpClientRequestBase(null));
            api.InitAsync().Wait();
            return api;
        }

        /// <summary>
        /// Registers the phone with the code the server printed, and logs in.
        /// </summary>
        public ApiRequest SignedInClient(string phone, string password = "secret1", IFileOperation files = null)
        {
            var api = NewClient(files);
            api.RequestVerificationCodeForRegisterAsync(phone).Wait();
            api.RegisterByPhoneNumberAsync(phone, password, Code("register", phone)).Wait();
            api.LoginByPhoneNumberAsync(phone, password).Wait();
            return api;
        }

        internal void Stop()
        {
            _process.Kill();
            _process.WaitForExit();
        }

        public void Dispose()
        {
            Stop();
        }
    }

    [CollectionDefinition("TraderServer")]
    public class TraderServerCollection : ICollectionFixture<TraderServerProcess>
    {
    }
}
