using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.Content;
using Android.Host;
using Android.OS;
using Mobile;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The server stand-in on a free loopback port, with RefreshLocationPeriod 1 s, and the app
    /// installed on the stand-in device.
    /// </summary>
    public sealed class DeviceFixture : IDisposable
    {
        readonly Process server;
        readonly List<string> lines = new List<string>();

        public DeviceFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
            listener.Stop();
            server = new Process()
            {
                StartInfo = new ProcessStartInfo("dotnet", $"Server.dll --urls {Url} --RefreshLocationPeriod 1")
                {
                    WorkingDirectory = AppContext.BaseDirectory,
                    RedirectStandardOutput = true
                }
            };
            server.OutputDataReceived += (sender, e) =>
            {
                lock (lines)
                {
                    lines.Add(e.Data ?? "");
                }
            };
            server.Start();
            server.BeginOutputReadLine();
            Assert.True(WaitFor(() => Lines(0).Any(l => l.Contains("Now listening on"))), "server stand-in did not start");
            Environment.SetEnvironmentVariable("SERVER_URL", Url);
            DeviceHost.App = typeof(Mobile.Droid.MainActivity).Assembly;
        }

        public string Url { get; }

        public int Mark
        {
            get
            {
                lock (lines)
                {
                    return lines.Count;
                }
            }
        }

        /// <summary>
        /// What the server printed since the mark.
        /// </summary>
        public List<string> Lines(int mark)
        {
            lock (lines)
            {
                return lines.Skip(mark).ToList();
            }
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
        }
    }

    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<DeviceFixture>
    {
    }

    /// <summary>
    /// Each test starts on a device without the app running, not joined, without a fix.
    /// </summary>
    [Collection("device")]
    public abstract class DeviceTest : IDisposable
    {
        protected readonly DeviceFixture Server;
        protected readonly int Mark;
        protected readonly string PlayerId = Guid.NewGuid().ToString();
        protected readonly string GameId = Guid.NewGuid().ToString();

        protected DeviceTest(DeviceFixture server)
        {
            Server = server;
            Mark = server.Mark;
            App.GameStatus = new GameStatus();
            DeviceHost.Fix = null;
            DeviceHost.Density = 1;
            DeviceHost.SdkInt = BuildVersionCodes.O;
        }

        protected string JoinLink(string qr = null) => "https://bramero-alpha.com/show-qr/" + (qr ?? $"BRAMERO/JOIN/{PlayerId}/{GameId}");

        protected static Intent View(string link) => new Intent(Intent.ActionView, Android.Net.Uri.Parse(link));

        protected int Packets() => Server.Lines(Mark).Count(l => l.StartsWith("location: player " + PlayerId));

        protected bool ServerPrinted(string text) => DeviceFixture.WaitFor(() => Server.Lines(Mark).Any(l => l.Contains(text)));

        /// <summary>
        /// A plain launch whose first location pass finds nothing joined, then the join link
        /// through the running activity: the foreground service waits 10 s before its next pass.
        /// </summary>
        protected void JoinWhileRunning()
        {
            DeviceHost.Launch();
            DeviceHost.Run(TimeSpan.FromMilliseconds(100));
            DeviceHost.Launch(View(JoinLink()));
            Assert.NotNull(App.GameStatus.PlayerJoinResponse);
        }

        /// <summary>
        /// A plain launch while joined: both services' loops send at once, then every second.
        /// Returns the packets sent before it.
        /// </summary>
        protected int LaunchJoined()
        {
            DeviceHost.Launch(View(JoinLink()));
            DeviceHost.RemoveTask();
            var packets = Packets();
            DeviceHost.Launch();
            return packets;
        }

        public void Dispose()
        {
            DeviceHost.RemoveTask();
        }
    }
}
