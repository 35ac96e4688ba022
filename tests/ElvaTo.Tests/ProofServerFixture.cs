using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ElvaTo.Core;
using ElvaTo.Definitions;
using ElvaTo.Models.Configuration.Entities;
using ElvaTo.Util;
using Xunit;

namespace ElvaTo.Tests
{
    /// <summary>
    /// Starts stubs/ProofServer on a free loopback port, points the settings at it and maps every
    /// api name of APPSettingsKey to itself; stops it after the tests.
    /// </summary>
    public class ProofServerFixture : IDisposable
    {
        public static readonly string RepoRoot = FindRepoRoot();
        private readonly Process server;
        public string BaseUrl { get; }

        public ProofServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUrl = $"http://127.0.0.1:{port}";
            var dll = Path.Combine(RepoRoot, "stubs", "ProofServer", "bin", "Debug", "net10.0", "ProofServer.dll");
            var start = new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {BaseUrl}") { UseShellExecute = false, RedirectStandardOutput = true };
            server = Process.Start(start);
            server.OutputDataReceived += (s, e) => { if (e.Data != null) ServerOutput += e.Data + "\n"; };
            server.BeginOutputReadLine();
            WaitUntilListening(port);
            Reset();
        }

        /// <summary>What the stand-in printed, such as the codes it would send.</summary>
        public string ServerOutput { get; private set; } = "";

        public static SettingRoot Setting => (SettingRoot)SettingHelper.setting;

        /// <summary>
        /// Fresh default settings on the stand-in, with the medium line that sends the token
        /// fields; nobody signed in.
        /// </summary>
        public void Reset()
        {
            SettingHelper.setting = new SettingRoot();
            Setting.Systemd.Network.ApiEndPoint.Values = BaseUrl;
            Setting.Systemd.MediumLine.Values = MediumLines.JAS.ToString();
            Service.ApiMapping = typeof(APPSettingsKey).GetFields()
                .Where(f => f.Name.StartsWith("Api"))
                .Select(f => (string)f.GetRawConstantValue())
                .ToDictionary(x => x, x => x);
            AppStatus.ApiFrom = "10";
            Service.LoginedUser = null;
        }

        private static void WaitUntilListening(int port)
        {
            for (var i = 0; i < 300; i++)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("ProofServer did not start");
        }

        private static string FindRepoRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "ElvaTo.slnx")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }

        public void Dispose()
        {
            if (!server.HasExited)
            {
                server.Kill();
            }
            server.Dispose();
        }
    }

    /// <summary>
    /// Every test that uses Service or the settings runs in this collection, one at a time, since
    /// both are static.
    /// </summary>
    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ProofServerFixture>
    {
    }
}
