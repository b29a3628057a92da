/*
 * Runs the same self-posting location push loop as a foreground service, but driven by start and
 * stop intent actions. OnCreate builds the main-looper Handler and the callback, which awaits
 * PushLocation.Send and posts itself again after the game's refresh period or 10 seconds. A start
 * command enters the foreground through registerForService and posts the first pass, unless the
 * static isRunning flag shows the loop is already running. A stop command clears the flag and
 * stops the service. OnDestroy sets forceStop, drops the queued pass, clears the flag and cancels
 * the notification.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Mobile.Droid;
using Mobile.Services;

namespace Mobile.Droid.Location
{
    /// <summary>
    /// Exported = false keeps apps other than this one from starting the service.
    /// </summary>
    [Service(Exported = false)]
    public class LocationService : Service
    {
        private static readonly string TAG = typeof(LocationService).FullName;

        /// <summary>
        /// Static, so it holds across service instances for the life of the process; it is set only
        /// after registerForService has succeeded and cleared on stop and destroy.
        /// </summary>
        static volatile bool isRunning = false;
        volatile bool forceStop = false;
        Action runnable;
        Handler handler;

        public override void OnCreate()
        {
            base.OnCreate();
            handler = new Handler(Looper.MainLooper);
            // A pass is posted again only after its send completes, so passes never overlap; with
            // RefreshLocationPeriod 15 the next send starts 15000 ms after the previous one ends.
            runnable = async () =>
            {
                await PushLocation.Send(false, true);
                if (!forceStop)
                {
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
        }

        /// <summary>
        /// Every path, including a failed start, returns Sticky.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            try
            {
                // The null-conditional is needed because a sticky restart delivers a null intent.
                ApiFactory.SendDebugMessage("SERVICE COMMAND:" + intent?.Action);
                // Only the start and stop actions are handled; the null intent of a restart starts
                // the service again. Any other action just returns Sticky.
                if (intent == null || intent.Action.Equals(Constants.ACTION_START_SERVICE))
                {
                    // Prevents a second chain of passes when a start arrives while the loop runs.
                    if (isRunning)
                    {
                        ApiFactory.SendDebugMessage("OnStartCommand: The service is already running." + intent?.Action);
                    }
                    else
                    {
                        ApiFactory.SendDebugMessage("OnStartCommand: The service is starting.");
                        registerForService();
                        isRunning = true;
                        handler.PostDelayed(runnable, 1);
                    }
                }
                else if (intent.Action.Equals(Constants.ACTION_STOP_SERVICE))
                {
                    ApiFactory.SendDebugMessage("OnStartCommand: The service is stopping.");
                    // StopForeground(true) removes the notification, then StopSelf ends the
                    // service and OnDestroy runs.
                    isRunning = false;
                    StopForeground(true);
                    StopSelf();
                }
            }
            catch(Exception ex)
            {
            }
            return StartCommandResult.Sticky;
        }

        /// <summary>
        /// Runs when the app's task is swiped away; it drops the queued pass and stops the service.
        /// forceStop and isRunning are left to the OnDestroy that follows StopSelf.
        /// </summary>
        public override void OnTaskRemoved(Intent rootIntent)
        {
            handler.RemoveCallbacks(runnable);
            base.OnTaskRemoved(rootIntent);

            ApiFactory.SendDebugMessage("TASK REMOVED");
            StopForeground(true);
            StopSelf();
        }

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override void OnDestroy()
        {
            // Set first, so a send still awaiting does not post another pass; the queued pass is
            // dropped, so no send runs once the service is gone.
            forceStop = true;
            handler.RemoveCallbacks(runnable);
            isRunning = false;
            // The cancel uses SERVICE_RUNNING_NOTIFICATION_ID, the same id registerForService
            // passes to StartForeground.
            ApiFactory.SendDebugMessage("SERVICE STOP");
            (GetSystemService(Context.NotificationService) as NotificationManager).Cancel(Constants.SERVICE_RUNNING_NOTIFICATION_ID);

            base.OnDestroy();
        }

        /// <summary>
        /// On 8.0 and later it creates the CHANNEL_ID channel at Default importance and builds the
        /// notification on it; below that it builds without a channel. Creating a channel that
        /// already exists keeps the existing one, so repeated starts are harmless. Both branches
        /// enter the foreground under SERVICE_RUNNING_NOTIFICATION_ID.
        /// </summary>
        void registerForService()
        {
            try
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    var notificationChannel = new NotificationChannel(Constants.CHANNEL_ID, "Channel", NotificationImportance.Default)
                    {
                        Description = "Foreground Service Channel"
                    };
                    (GetSystemService(Context.NotificationService) as NotificationManager).CreateNotificationChannel(notificationChannel);
                    // Only an icon, a red accent colour and the tap action are set; there is no
                    // title or text.
                    var notification = new Notification.Builder(this, Constants.CHANNEL_ID)
                    .SetSmallIcon(Resource.Drawable.small_noti_icon)
                    .SetColor(Color.Red.ToArgb())
                    .SetContentIntent(BuildIntentToShowMainActivity())
                    .SetOngoing(true)
                    .Build();

                    // Enlist this instance of the service as a foreground service
                    StartForeground(Constants.SERVICE_RUNNING_NOTIFICATION_ID, notification);
                }
                else
                {
                    var notification = (new Notification.Builder(this))
                    .SetSmallIcon(Resource.Drawable.small_noti_icon)
                    .SetColor(Color.Red.ToArgb())
                    .SetContentIntent(BuildIntentToShowMainActivity())
                    .SetOngoing(true)
                    .Build();

                    // Enlist this instance of the service as a foreground service
                    StartForeground(Constants.SERVICE_RUNNING_NOTIFICATION_ID, notification);
                }
            }
            catch (Exception ex)
            {
                // Passed on, so OnStartCommand neither marks the service running nor posts the loop.
                ApiFactory.SendDebugMessage("registerForService: " + ex.Message);
                throw;
            }


        }

        /// <summary>
        /// SingleTop reuses MainActivity if it is already on top. UpdateCurrent replaces the extras
        /// on an existing PendingIntent that has request code 0. Android 12 and later require
        /// Immutable or Mutable.
        /// </summary>
        PendingIntent BuildIntentToShowMainActivity()
        {
            var notificationIntent = new Intent(this, typeof(MainActivity));
            notificationIntent.SetAction(Constants.ACTION_MAIN_ACTIVITY);
            notificationIntent.SetFlags(ActivityFlags.SingleTop);
            notificationIntent.PutExtra(Constants.SERVICE_STARTED_KEY, true);

            return PendingIntent.GetActivity(this, 0, notificationIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
        }

        /// <summary>
        /// Builds a notification button whose PendingIntent sends ACTION_STOP_SERVICE back to this
        /// service; OnStartCommand handles that action by stopping.
        /// </summary>
        Notification.Action BuildStopServiceAction()
        {
            var stopServiceIntent = new Intent(this, this.GetType());
            stopServiceIntent.SetAction(Constants.ACTION_STOP_SERVICE);
            var stopServicePendingIntent = PendingIntent.GetService(this, 0, stopServiceIntent, 0);

            return new Notification.Action.Builder(17301539, "Stop Service", stopServicePendingIntent).Build();
        }
    }
}
