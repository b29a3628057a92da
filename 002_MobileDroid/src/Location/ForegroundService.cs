/*
 * Runs a repeating location push as an Android foreground service and lets shared code start or
 * stop it through the Xamarin.Forms DependencyService. OnCreate builds a main-looper Handler and a
 * callback that awaits PushLocation.Send and then posts itself again. OnStartCommand shows an
 * ongoing notification, enters the foreground and posts the first pass once per instance.
 * OnTaskRemoved and OnDestroy remove the queued pass, and OnDestroy also sets forceStop so that a
 * pass still awaiting its send does not post another. The Constants class holds the action names,
 * extra keys and ids that both services use.
 */
using System;
using Android.App;
using Mobile.Services;
using Mobile.Droid;
using Android.Content;
using Android.OS;
using Android.Runtime;
using static Android.OS.PowerManager;
using static Android.App.ActivityManager;
using AndroidX.Core.App;
using Android.Graphics;

[assembly: Xamarin.Forms.Dependency(typeof(Mobile.Droid.Location.ForegroundService))]
namespace Mobile.Droid.Location
{
    [Service]
    public class ForegroundService : Service, IForegroundService
    {
        /// <summary>
        /// Read by the callback after each awaited send to decide whether to post the next pass;
        /// only OnDestroy sets it.
        /// </summary>
        volatile bool forceStop = false;
        /// <summary>
        /// Guards against a second chain of passes when the start command arrives more than once on
        /// the same instance; it is never reset.
        /// </summary>
        bool loopPosted = false;
        /// <summary>
        /// Static, so it is shared by every instance while the process lives; OnCreate sets it
        /// last, and OnTaskRemoved and OnDestroy clear it.
        /// </summary>
        public static bool IsForegroundServiceRunning =  false;
        Action runnable;
        Handler handler;

        /// <summary>
        /// Returning null means clients cannot bind; the service is only started and stopped.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        [return: GeneratedEnum]
        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            string CHANNEL_ID = "ForeGroundServiceChannel";
            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            // Notification channels exist only from Android 8.0 (API 26), so no channel is created
            // below that.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationChannel channel = new NotificationChannel(CHANNEL_ID, CHANNEL_ID, NotificationImportance.Low);
                notificationManager.CreateNotificationChannel(channel);
            }
            
            // On 8.0 and later the Low channel importance sets how the notification is shown;
            // SetPriority applies only to older versions. SetOngoing keeps the user from swiping
            // it away.
            NotificationCompat.Builder builder = new NotificationCompat.Builder(this, CHANNEL_ID)
                .SetContentTitle("Bramero Alpha")
                .SetContentIntent(BuildIntentToShowMainActivity())
                .SetSmallIcon(Resource.Drawable.small_noti_icon)
                .SetColor(Color.Red.ToArgb())
                .SetContentText("Bramero Alpha location service")
                .SetPriority(NotificationCompat.PriorityHigh)
                .SetOngoing(true)
                .SetChannelId(CHANNEL_ID)
                .SetAutoCancel(true);

            // On 8.0 and later a service started with StartForegroundService must call
            // StartForeground soon after, so this runs on every start command, before the loop is
            // posted.
            StartForeground(1001, builder.Build());
            // The first send runs after 1 ms. A repeated start command leaves the loop that is
            // already posted alone.
            if (!loopPosted)
            {
                loopPosted = true;
                handler.PostDelayed(runnable, 1);
            }
            // Sticky asks the system to recreate the service after it is killed, calling
            // OnStartCommand again with a null intent.
            return StartCommandResult.Sticky;
        }

        public override void OnCreate()
        {
            base.OnCreate();

            if (IsForegroundServiceRunning)
            {
                return;
            }

            // Posting to the main looper runs each pass on the UI thread.
            handler = new Handler(Looper.MainLooper);
            // Each pass posts the next one only after its send completes, so passes never overlap;
            // with RefreshLocationPeriod 30 the next send starts 30000 ms after the previous one
            // finished.
            runnable = async () =>
            {
                await PushLocation.Send(false, true);
                if (!forceStop)
                {
                    // Until a join response exists, a fixed 10000 ms gap is used.
                    if (App.GameStatus.PlayerJoinResponse != null)
                    {
                        handler.PostDelayed(runnable, App.GameStatus.PlayerJoinResponse.RefreshLocationPeriod * 1000);
                    }
                    else
                    {
                        handler.PostDelayed(runnable, 10000);
                    }
                }
                else
                {
                    ApiFactory.SendDebugMessage("SERVICE WAS FORCED STOPPED !!!!!");
                }
            };
            // Set only after the handler and callback exist.
            IsForegroundServiceRunning = true;
        }

        /// <summary>
        /// Runs when the app's task is removed from recents; it drops the queued pass, removes the
        /// notification and stops the service, which leads to OnDestroy.
        /// </summary>
        public override void OnTaskRemoved(Intent rootIntent)
        {
            IsForegroundServiceRunning = false;
            handler.RemoveCallbacks(runnable);
            base.OnTaskRemoved(rootIntent);

            ApiFactory.SendDebugMessage("TASK REMOVED");
            StopForeground(true);
            StopSelf();
        }

        public override void OnDestroy()
        {
            // Set before base teardown, so a send that completes later does not reschedule; the
            // queued pass is dropped, so no send runs once the service is gone.
            forceStop = true;
            handler.RemoveCallbacks(runnable);
            base.OnDestroy();
            IsForegroundServiceRunning = false;
        }

        /// <summary>
        /// Tapping the notification opens MainActivity, reusing it if it is on top, with the
        /// SERVICE_STARTED_KEY extra set to true. Immutable is used on 8.0 and later and
        /// UpdateCurrent below that.
        /// </summary>
        PendingIntent BuildIntentToShowMainActivity()
        {
            var notificationIntent = new Intent(this, typeof(MainActivity));
            notificationIntent.SetAction(Constants.ACTION_MAIN_ACTIVITY);
            notificationIntent.SetFlags(ActivityFlags.SingleTop);
            notificationIntent.PutExtra(Constants.SERVICE_STARTED_KEY, true);
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
            {
                return PendingIntent.GetActivity(this, 0, notificationIntent, PendingIntentFlags.Immutable);
            }
            else
                return PendingIntent.GetActivity(this, 0, notificationIntent, PendingIntentFlags.UpdateCurrent);
        }

        /// <summary>
        /// On 8.0 and later a background start must use StartForegroundService, which
        /// OnStartCommand satisfies by calling StartForeground.
        /// </summary>
        public void StartMyForegroundService()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var intent = new Intent(Android.App.Application.Context, typeof(ForegroundService));
                Android.App.Application.Context.StartForegroundService(intent);
            }
            else
            {
                var intent = new Intent(Android.App.Application.Context, typeof(ForegroundService));
                Android.App.Application.Context.StartService(intent);
            }
        }

        /// <summary>
        /// StopService ends the service and leads to OnDestroy, which halts the loop.
        /// </summary>
        public void StopMyForegroundService()
        {
            var intent = new Intent(Android.App.Application.Context, typeof(ForegroundService));
            Android.App.Application.Context.StopService(intent);
        }
    }

    /// <summary>
    /// Shared by ForegroundService and LocationService; SERVICE_RUNNING_NOTIFICATION_ID and
    /// CHANNEL_ID are used only by LocationService.
    /// </summary>
    public static class Constants
    {
        public const int SERVICE_RUNNING_NOTIFICATION_ID = 10000;

        public const string SERVICE_STARTED_KEY = "has_service_been_started";

        public const string BROADCAST_MESSAGE_KEY = "broadcast_message";
        public const string NOTIFICATION_BROADCAST_ACTION = "bramero.Notification.Action";

        public const string ACTION_START_SERVICE = "bramero.action.START_SERVICE";
        public const string ACTION_STOP_SERVICE = "bramero.action.STOP_SERVICE";
        public const string ACTION_MAIN_ACTIVITY = "bramero.action.MAIN_ACTIVITY";

        public const string CHANNEL_ID = "bramero.channelid";
    }
}
