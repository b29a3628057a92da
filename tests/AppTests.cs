using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Mobile;
using Mobile.Droid;
using Mobile.Droid.Location;
using Mobile.Services;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class LaunchTests : DeviceTest
    {
        public LaunchTests(DeviceFixture server) : base(server)
        {
        }

        [Fact]
        public void Launch_LoadsTheAppAsAWebViewInASecureWindow()
        {
            // Set before the launch, so the density assertion below shows that the app read the
            // device's value rather than a default of 1.
            DeviceHost.Density = 2;

            // With no intent, Launch builds a MAIN/LAUNCHER intent, creates the activity marked
            // MainLauncher and runs the looper until idle, so the page is rendered before the
            // assertions.
            DeviceHost.Launch();

            Assert.Contains("window flags: Secure", DeviceHost.Log);
            Assert.Contains("theme set: 0x" + Resource.Style.MainTheme.ToString("x"), DeviceHost.Log);
            Assert.Equal(2, App.ScreenDensity);
            var page = Assert.IsType<ContentPage>(Xamarin.Forms.Application.Current.MainPage);
            Assert.IsType<Xamarin.Forms.WebView>(page.Content);
            // LoadApplication sets DeviceHost.WebView to the renderer's native Control, so this
            // checks the chrome client that the app's registered renderer put on it.
            Assert.IsType<CusWebChromeClient>(DeviceHost.WebView.WebChromeClient);
        }
    }

    public class AppLinkTests : DeviceTest
    {
        public AppLinkTests(DeviceFixture server) : base(server)
        {
        }

        [Fact]
        public void JoinLink_JoinsTheGameOnTheServer()
        {
            // A VIEW intent reaches only an activity whose IntentFilter matches the link's scheme,
            // host and path prefix, and LoadApplication then passes the link to the app.
            DeviceHost.Launch(View(JoinLink()));

            Assert.Equal(Guid.Parse(PlayerId), App.GameStatus.PlayerId);
            Assert.Equal(Guid.Parse(GameId), App.GameStatus.PlayerJoinResponse.GameId);
            Assert.Equal(1, App.GameStatus.PlayerJoinResponse.RefreshLocationPeriod);
            Assert.True(ServerPrinted($"join: player {PlayerId} game {GameId}"));
        }

        [Fact]
        public void JoinLink_RelaunchedFromHistoryIsDropped()
        {
            DeviceHost.Launch(View(JoinLink()));
            // RemoveTask clears the known activities, so the next Launch creates a fresh activity
            // instead of posting a new intent to the old one.
            DeviceHost.RemoveTask();
            // A fresh status makes the null check below show that the second link joined nothing.
            App.GameStatus = new GameStatus();

            DeviceHost.Launch(View(JoinLink()).SetFlags(ActivityFlags.LaunchedFromHistory));

            Assert.Null(App.GameStatus.PlayerJoinResponse);
            Assert.True(ServerPrinted("join: player " + PlayerId));
            // Exactly one join line since Mark, from the first launch, proves that the history
            // relaunch sent no second join.
            Assert.Single(Server.Lines(Mark), l => l.StartsWith("join: player " + PlayerId));
        }

        [Theory]
        [InlineData("https://bramero-alpha.com/show-qr/BRAMERO/LEAVE/{0}/{1}")]
        [InlineData("https://bramero-alpha.com/show-qr/BRAMERO/JOIN/{0}/not-a-game")]
        [InlineData("https://bramero-alpha.com/show-qr/BRAMERO/JOIN/{0}")]
        [InlineData("https://bramero-alpha.com/other/BRAMERO/JOIN/{0}/{1}")]
        [InlineData("https://elsewhere.example/show-qr/BRAMERO/JOIN/{0}/{1}")]
        public void OtherLinks_LeaveTheAppUnjoined(string link)
        {
            // Each case breaks the join link in one way: the wrong action word, a game that is not
            // a GUID, no game at all, another path, or another host.
            DeviceHost.Launch(View(string.Format(link, PlayerId, GameId)));

            Assert.Null(App.GameStatus.PlayerJoinResponse);
            Assert.DoesNotContain(Server.Lines(Mark), l => l.StartsWith("join: player " + PlayerId));
        }

        [Fact]
        public void JoinLink_ServerErrorLeavesTheAppUnjoined()
        {
            // Points the app at a local port where the join call fails, and the finally restores
            // the fixture's URL even if Launch throws, so later tests still reach the server.
            Environment.SetEnvironmentVariable("SERVER_URL", "http://127.0.0.1:9/");
            try
            {
                DeviceHost.Launch(View(JoinLink()));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SERVER_URL", Server.Url);
            }

            // A failed join must leave no player recorded, not just no join response.
            Assert.Null(App.GameStatus.PlayerId);
            Assert.Null(App.GameStatus.PlayerJoinResponse);
        }

        [Fact]
        public void JoinLink_WhileRunningComesThroughOnNewIntent()
        {
            var running = DeviceHost.Launch();

            // The second launch finds the running activity through the SingleTask branch of Launch
            // and posts PerformNewIntent, so the same instance comes back and the link still
            // joins.
            Assert.Same(running, DeviceHost.Launch(View(JoinLink())));
            Assert.Equal(Guid.Parse(GameId), App.GameStatus.PlayerJoinResponse.GameId);
        }
    }

    public class FileUploadTests : DeviceTest
    {
        public FileUploadTests(DeviceFixture server) : base(server)
        {
        }

        [Fact]
        public void PickedFile_ReachesThePage()
        {
            DeviceHost.Launch();
            // AskForFile posts OnShowFileChooser and runs until idle, so the chooser request is
            // stored before AnswerPick reads it; without one, resultRequest.Value throws.
            var page = DeviceHost.AskForFile();

            DeviceHost.AnswerPick("content://media/picked.jpg");

            Assert.Equal("[content://media/picked.jpg]", page.Value.ToString());
        }

        [Fact]
        public void CancelledPick_GivesNullAndTheNextRequestStillWorks()
        {
            DeviceHost.Launch();
            var cancelled = DeviceHost.AskForFile();
            // A null Uri is posted as Result.Canceled with null data, and AnswerPick clears the
            // stored request, so the next pick works only if the app opens a new chooser.
            DeviceHost.AnswerPick(null);
            var next = DeviceHost.AskForFile();
            DeviceHost.AnswerPick("content://media/second.jpg");

            Assert.True(cancelled.Answered);
            Assert.Null(cancelled.Value);
            Assert.Equal("[content://media/second.jpg]", next.Value.ToString());
        }
    }

    public class ForegroundServiceTests : DeviceTest
    {
        public ForegroundServiceTests(DeviceFixture server) : base(server)
        {
            // xUnit builds a new instance for each test, so every test here starts with this fix,
            // and Geolocation returns it; 45.5 and 9.25 reappear in the server's location line.
            DeviceHost.Fix = new Xamarin.Essentials.Location(45.5, 9.25);
        }

        [Fact]
        public void Loop_WaitsTenSecondsUnjoinedThenSendsEveryRefreshPeriod()
        {
            JoinWhileRunning();

            Assert.True(DeviceHost.Notifications.ContainsKey(1001));
            // Nine seconds stays under the ten-second unjoined wait, so nothing is sent; the next
            // three seconds cross it.
            DeviceHost.Run(TimeSpan.FromSeconds(9));
            Assert.Equal(0, Packets());
            DeviceHost.Run(TimeSpan.FromSeconds(3));
            // Two or three passes from each loop: this service's and LocationService's.
            Assert.InRange(Packets(), 4, 6);
            Assert.True(ServerPrinted($"location: player {PlayerId} game {GameId} latitude 45.5 longitude 9.25"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Loop_EndsOnStopAndOnTaskRemoval(bool stop)
        {
            var joinedBefore = LaunchJoined();
            DeviceHost.Run(TimeSpan.FromSeconds(1.5));
            // At the one-second period each of the two loops sends at its start and one second
            // later within 1.5 s, which gives 2 + 2 = 4.
            Assert.Equal(4, Packets() - joinedBefore);

            if (stop)
                DependencyService.Get<IForegroundService>().StopMyForegroundService();
            else
                DeviceHost.RemoveTask();
            // This first 1.5 s lets an ending loop finish its current wait, and only the following
            // two seconds are counted.
            DeviceHost.Run(TimeSpan.FromSeconds(1.5));
            var packets = Packets();
            DeviceHost.Run(TimeSpan.FromSeconds(2));

            // A stop leaves LocationService's loop alone; a task removal ends both.
            Assert.InRange(Packets() - packets, stop ? 1 : 0, stop ? 2 : 0);
            Assert.False(DeviceHost.Notifications.ContainsKey(1001));
            // A stop removes only this service's notification, while a task removal also takes
            // down LocationService's notification.
            Assert.Equal(stop, DeviceHost.Notifications.ContainsKey(Constants.SERVICE_RUNNING_NOTIFICATION_ID));
            // Short-circuit: only the task-removal case requires the printed line.
            Assert.True(stop || ServerPrinted("TASK REMOVED"));
        }
    }

    public class LocationServiceTests : DeviceTest
    {
        public LocationServiceTests(DeviceFixture server) : base(server)
        {
            DeviceHost.Fix = new Xamarin.Essentials.Location(45.5, 9.25);
        }

        /// <summary>
        /// Sends the action as a start command to LocationService through the application context,
        /// as another part of the app would.
        /// </summary>
        static void Send(string action)
        {
            var context = Android.App.Application.Context;
            context.StartService(new Intent(context, typeof(LocationService)).SetAction(action));
        }

        [Theory]
        [InlineData(BuildVersionCodes.O)]
        [InlineData(BuildVersionCodes.S)]
        public void Launch_StartsItShowingItsNotificationAndItSends(BuildVersionCodes sdk)
        {
            // Both SDK levels must give the same result, a notification and one packet from each
            // loop after half a second.
            DeviceHost.SdkInt = sdk;
            var joinedBefore = LaunchJoined();
            DeviceHost.Run(TimeSpan.FromSeconds(0.5));

            Assert.Contains("service created: LocationService", DeviceHost.Log);
            Assert.True(DeviceHost.Notifications.ContainsKey(Constants.SERVICE_RUNNING_NOTIFICATION_ID));
            // One pass from each loop: LocationService's and ForegroundService's.
            Assert.Equal(2, Packets() - joinedBefore);
            Assert.True(ServerPrinted("OnStartCommand: The service is starting."));
        }

        [Fact]
        public void RecreatedWithANullIntent_StartsItsLoopAgain()
        {
            DeviceHost.Launch(View(JoinLink()));
            DeviceHost.RemoveTask();
            // Baseline after the removal, which has ended both loops, so any packets counted next
            // come from the recreated service alone.
            var packets = Packets();

            // The recreated service gets a null intent and must still treat it as a start, which 1
            // or 2 packets in 1.5 s show.
            DeviceHost.RecreateService(typeof(LocationService));
            DeviceHost.Run(TimeSpan.FromSeconds(1.5));

            Assert.True(DeviceHost.Notifications.ContainsKey(Constants.SERVICE_RUNNING_NOTIFICATION_ID));
            Assert.InRange(Packets() - packets, 1, 2);
        }

        [Fact]
        public void StartAgain_RunsOneLoop_StopEndsItAndCancelsItsNotification()
        {
            var joinedBefore = LaunchJoined();

            Send(Constants.ACTION_START_SERVICE);
            DeviceHost.Run(TimeSpan.FromSeconds(1.5));
            // Still 4, not 6: a second start while running must not add a loop.
            Assert.Equal(4, Packets() - joinedBefore);
            Assert.True(ServerPrinted("OnStartCommand: The service is already running."));

            Send(Constants.ACTION_STOP_SERVICE);
            DeviceHost.Run(TimeSpan.FromSeconds(1.5));
            var packets = Packets();
            DeviceHost.Run(TimeSpan.FromSeconds(2));

            // Only ForegroundService's loop still sends.
            Assert.InRange(Packets() - packets, 1, 2);
            Assert.False(DeviceHost.Notifications.ContainsKey(Constants.SERVICE_RUNNING_NOTIFICATION_ID));
            // DeviceHost prints this only when StopService finds the type among the running
            // services.
            Assert.Contains("service destroyed: LocationService", DeviceHost.Log);
        }

        [Fact]
        public void StartForegroundServiceComapt_StartsTheServiceWithTheExtras()
        {
            var extras = new Bundle();
            extras.PutString("game", GameId);

            Android.App.Application.Context.StartForegroundServiceComapt<LocationService>(extras);

            // The expected line shows that the intent names LocationService as its component and
            // carries the game extra.
            Assert.Contains($"service started: LocationService with Intent {{ cmp=LocationService extras={{game={GameId}}} }}", DeviceHost.Log);
        }
    }

    public class PlatformServiceTests : DeviceTest
    {
        public PlatformServiceTests(DeviceFixture server) : base(server)
        {
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void BitmapFactory_PicksTheAssetForTheDensity(int density)
        {
            var assets = Directory.CreateDirectory(Path.Combine(DeviceHost.AppDirectory, "Assets")).FullName;
            foreach (var size in new[] { 1, 2, 3 })
            {
                using (var bitmap = new SKBitmap(size, size))
                using (var file = File.Create(Path.Combine(assets, "icon" + (size == 1 ? "" : $"@{size}x") + ".png")))
                {
                    bitmap.Encode(file, SKEncodedImageFormat.Png, 100);
                }
            }
            DeviceHost.Density = density;
            DeviceHost.Launch();
            var factory = DependencyService.Get<ISKBitmapFactory>();

            Assert.Equal(density, factory.GetBitmap("icon").Width);
            Assert.NotNull(factory.GetBitmapDescriptor("icon"));
            // A name with no asset gives null from both methods instead of throwing.
            Assert.Null(factory.GetBitmap("missing"));
            Assert.Null(factory.GetBitmapDescriptor("missing"));
        }

        [Fact]
        public void AppVersion_ReadsTheManifest()
        {
            DeviceHost.Launch();
            var version = DependencyService.Get<IAppVersion>();

            Assert.Equal("1.0", version.GetVersion());
            Assert.Equal(1, version.GetBuild());
        }
    }
}
